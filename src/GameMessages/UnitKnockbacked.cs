/*
 * Declares a protobuf-net contract of four floats, each stored as a fixed 32-bit value under its
 * own field number, with an extension object holding unknown fields.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnitKnockbacked")]
    public class UnitKnockbacked : global::ProtoBuf.IExtensible
    {
        private float _time = default(float);

        /// <summary>
        /// FixedSize makes each float a four-byte little-endian value after a one-byte tag, so a
        /// message with all four set is 20 bytes; a value of 0 equals the default and is left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float time
        {
            get { return _time; }
            set { _time = value; }
        }
        private float _distance = default(float);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"distance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float distance
        {
            get { return _distance; }
            set { _distance = value; }
        }
        private float _distanceX = default(float);

        /// <summary>
        /// Each component is encoded independently of distance; the class computes nothing from one
        /// field to another, so senders must fill each one themselves.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"distanceX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float distanceX
        {
            get { return _distanceX; }
            set { _distanceX = value; }
        }
        private float _distanceY = default(float);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"distanceY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float distanceY
        {
            get { return _distanceY; }
            set { _distanceY = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
