/*
 * Carries one integer event number as a protobuf-net varint field, plus an extension object for
 * unrecognized fields.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayCommonEvent")]
    public class PlayCommonEvent : global::ProtoBuf.IExtensible
    {
        private int _commonEventID = default(int);

        /// <summary>
        /// An ID of 0 matches the default and is not written; IDs 1 to 127 take one byte after the
        /// tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commonEventID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int commonEventID
        {
            get { return _commonEventID; }
            set { _commonEventID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
