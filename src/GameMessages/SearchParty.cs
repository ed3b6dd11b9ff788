/*
 * Defines a request holding one string and a nested reply holding a status, a text and a repeated
 * list of Party2 messages. Both are protobuf-net contracts keyed by field number, each with its
 * own extension object for unrecognized fields.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchParty")]
    public class SearchParty : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The name starts as the GetString34 result; a null name is not written, and a decode
        /// without field 1 keeps the initial value.
        /// </summary>
        private string _name = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class SearchPartyResult : global::ProtoBuf.IExtensible
        {
            private int _status = default(int);

            /// <summary>
            /// A status of 0 is omitted on encode and reads back as 0 when absent.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValueAttribute(default(int))]
            public int status
            {
                get { return _status; }
                set { _status = value; }
            }
            private string _message = global::Localization.StringTable.GetString34();

            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValueAttribute("")]
            public string message
            {
                get { return _message; }
                set { _message = value; }
            }
            private readonly global::System.Collections.Generic.List<global::Game.Messages.Party2> _party = new global::System.Collections.Generic.List<global::Game.Messages.Party2>();

            /// <summary>
            /// A repeated field: each Party2 goes out as its own length-prefixed entry under tag 3,
            /// and decoding appends to the list the getter returns, so an empty result list
            /// contributes no field 3 bytes at all.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, Name=@"party", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<global::Game.Messages.Party2> party
            {
                get { return _party; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
