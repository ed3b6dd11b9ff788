/*
 * Describes one drop entry as a protobuf-net message: an item data id, an item level, a float
 * named percent, and a minimum and a maximum count. Each is an optional field that is left off the
 * wire when it equals its zero default. The class only stores and serializes these values; it
 * checks no ranges and no relations between them.
 */
using System;

namespace network
{
    /// <summary>
    /// 드롭아이템 정보
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TGameDropItem")]
    public partial class TGameDropItem : global::ProtoBuf.IExtensible
    {
        private int _itemDataID = default(int);

        private int _itemLevel = default(int);

        /// <summary>
        /// Serialized with FixedSize as a 4-byte float, so every nonzero value costs the same. 0.0
        /// equals the default and is not sent, so a reader cannot tell an explicit 0 from a missing
        /// field.
        /// </summary>
        private float _percent = default(float);

        /// <summary>
        /// minCount and maxCount are separate varint fields with no order enforced between them, so
        /// a minCount above maxCount is stored and sent as given.
        /// </summary>
        private int _minCount = default(int);

        private int _maxCount = default(int);

        /// <summary>
        /// 아이템 데이터 고유ID
        /// </summary>
      
      
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="itemDataID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemDataID
        {
            get { return _itemDataID; }
            set { _itemDataID = value; }
        }

        /// <summary>
        /// 아이템 레벨
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="itemLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemLevel
        {
            get { return _itemLevel; }
            set { _itemLevel = value; }
        }
      
        /// <summary>
        /// 확률
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="percent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float percent
        {
            get { return _percent; }
            set { _percent = value; }
        }

        /// <summary>
        /// 최소 획득 갯수
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="minCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int minCount
        {
            get { return _minCount; }
            set { _minCount = value; }
        }
      
        /// <summary>
        /// 최대 획득 갯수
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="maxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxCount
        {
            get { return _maxCount; }
            set { _maxCount = value; }
        }
        /// <summary>
        /// Keeps fields numbered outside 1 to 5, so a message from a peer with extra fields
        /// round-trips through this class.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
