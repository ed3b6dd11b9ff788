/*
 * Defines protobuf-net messages for creating or editing a party: the request carries a party
 * record and an edit flag, and a nested Result returns a status code and a message text. Default
 * values are not written, so a null party or a false edit sends nothing for that field.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CreateParty")]
    public class CreateParty : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null by default and left off the wire when null. A request read without field 1 has
        /// party null.
        /// </summary>
        private global::Game.Messages.Party2 _party = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"party", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public global::Game.Messages.Party2 party
        {
            get { return _party; }
            set { _party = value; }
        }
        /// <summary>
        /// Only true is written. A missing field 2 reads back as false.
        /// </summary>
        private bool _edit = default(bool);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"edit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool edit
        {
            get { return _edit; }
            set { _edit = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class CreatePartyResult : global::ProtoBuf.IExtensible
        {
            private int _status = default(int);

            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValueAttribute(default(int))]
            public int status
            {
                get { return _status; }
                set { _status = value; }
            }
            /// <summary>
            /// The initial text comes from StringTable.GetString34(), so a reply without field 2
            /// keeps that text.
            /// </summary>
            private string _message = global::Localization.StringTable.GetString34();

            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValueAttribute("")]
            public string message
            {
                get { return _message; }
                set { _message = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
