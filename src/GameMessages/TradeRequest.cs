/*
 * Holds two 64-bit IDs and a string in a protobuf-net contract with optional fields and an
 * extension object for unrecognized data.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradeRequest")]
    public class TradeRequest : global::ProtoBuf.IExtensible
    {
        private long _targetID = default(long);

        /// <summary>
        /// Both IDs are long varints whose default 0 is not written, so an ID of 0 reads the same
        /// as a missing one; a negative ID costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        private long _senderID = default(long);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"senderID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long senderID
        {
            get { return _senderID; }
            set { _senderID = value; }
        }
        /// <summary>
        /// Begins as the GetString34 result and keeps it when field 3 is absent on decode; a null
        /// name is skipped on encode.
        /// </summary>
        private string _senderName = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"senderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string senderName
        {
            get { return _senderName; }
            set { _senderName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
