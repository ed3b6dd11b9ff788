/*
 * Pairs an integer index with an optional TItem sub-message in a protobuf-net contract; unknown
 * fields go to the extension object.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradePutItem")]
    public class TradePutItem : global::ProtoBuf.IExtensible
    {
        private int _idx = default(int);

        /// <summary>
        /// Index 0 is the default and is not written, so an absent field 1 also reads as index 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int idx
        {
            get { return _idx; }
            set { _idx = value; }
        }
        private global::network.TItem _item = null;

        /// <summary>
        /// A null item is left out; otherwise the TItem is written as a length-prefixed message
        /// under tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public global::network.TItem item
        {
            get { return _item; }
            set { _item = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
