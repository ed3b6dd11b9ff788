/*
 * Declares a request contract holding an integer selector and three flags, and a nested reply
 * contract holding a status code, a text and a repeated list of PartyRanking entries. Both classes
 * are property bags that protobuf-net serializes by field number, and each keeps unknown wire
 * fields in its own extension object. Only the field numbers and formats in the attributes decide
 * the wire layout, so renaming a property leaves the bytes unchanged, while renumbering one breaks
 * peers built with the old numbers.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRankings")]
    public class GetRankings : global::ProtoBuf.IExtensible
    {
        private int _type = default(int);

        /// <summary>
        /// TwosComplement is a plain varint: 5 takes one byte after the tag, 300 takes two, and any
        /// negative value takes ten because it is sign-extended to 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private bool _weekly = default(bool);

        /// <summary>
        /// Bools go out as varint 0 or 1; with the default false, only a true flag is written, so
        /// false costs no bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"weekly", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool weekly
        {
            get { return _weekly; }
            set { _weekly = value; }
        }
        private bool _desc = default(bool);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private bool _isClanRankings = default(bool);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isClanRankings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool isClanRankings
        {
            get { return _isClanRankings; }
            set { _isClanRankings = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// The contract name Result is shared by several nested reply classes; it matters only for
        /// schema output, since the wire carries field numbers, not names.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class GetRankingsResult : global::ProtoBuf.IExtensible
        {
            private int _status = default(int);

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
            /// There is no setter, so protobuf-net adds decoded entries to the list the getter
            /// returns; each entry is written as its own length-prefixed sub-message under tag 3,
            /// and an empty list writes nothing.
            /// </summary>
            private readonly global::System.Collections.Generic.List<global::GameMessages.PartyRanking> _rankings = new global::System.Collections.Generic.List<global::GameMessages.PartyRanking>();

            [global::ProtoBuf.ProtoMember(3, Name=@"rankings", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<global::GameMessages.PartyRanking> rankings
            {
                get { return _rankings; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
