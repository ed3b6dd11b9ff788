/*
 * Defines a request carrying a 64-bit party ID and a string, and a nested reply carrying a status,
 * a text and an optional Party2 message from the Game.Messages namespace. protobuf-net encodes
 * each property under the field number in its attribute and keeps unrecognized fields in each
 * class's extension object.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JoinParty")]
    public class JoinParty : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Optional with default 0, so party ID 0 is omitted from the encoding.
        /// </summary>
        private long _partyID = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"partyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long partyID
        {
            get { return _partyID; }
            set { _partyID = value; }
        }
        /// <summary>
        /// Starts with the value GetString34 returns; when field 2 is absent on decode that value
        /// remains, and on encode a null secret is skipped.
        /// </summary>
        private string _secret = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"secret", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string secret
        {
            get { return _secret; }
            set { _secret = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class JoinPartyResult : global::ProtoBuf.IExtensible
        {
            private int _status = default(int);

            /// <summary>
            /// Status is an int varint, so a negative code costs ten bytes on the wire while 0 is
            /// not sent at all.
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
            /// <summary>
            /// Party2 comes from Game.Messages, not GameMessages, so both namespaces must be
            /// present for this contract to compile; null leaves field 3 out.
            /// </summary>
            private global::Game.Messages.Party2 _party = null;

            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"party", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValueAttribute(null)]
            public global::Game.Messages.Party2 party
            {
                get { return _party; }
                set { _party = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
