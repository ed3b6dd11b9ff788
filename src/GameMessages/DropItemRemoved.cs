/*
 * A protobuf-net message carrying one 64-bit ID as a varint, plus an extension object that keeps
 * unread fields so a re-encode writes them back.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropItemRemoved")]
    public class DropItemRemoved : global::ProtoBuf.IExtensible
    {
        private long _dropItemID = default(long);

        /// <summary>
        /// The member is optional with default 0, so an ID of 0 is not written and decodes the same
        /// as an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dropItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long dropItemID
        {
            get { return _dropItemID; }
            set { _dropItemID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
