/*
 * Asks to swap the game items at two integer indices. It is a reply-less protobuf-net contract
 * whose fields are optional varints omitted when 0, so swapping from or to slot 0 sends no bytes
 * for that index.
 */
namespace Game.Messages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SwapGameItem")]
    public class SwapGameItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both indices read back as 0 when absent. Setting srcIndex equal to destIndex is allowed
        /// here and is encoded like any other pair.
        /// </summary>
        private int _srcIndex = default(int);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"srcIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int srcIndex
        {
            get { return _srcIndex; }
            set { _srcIndex = value; }
        }
        private int _destIndex = default(int);
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"destIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int destIndex
        {
            get { return _destIndex; }
            set { _destIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
