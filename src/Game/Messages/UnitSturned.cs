/*
 * Reports that a unit, named by its 64-bit ID, is stunned for a float time. It is a protobuf-net
 * contract with no reply type, and both fields are omitted when 0.
 */
namespace Game.Messages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnitSturned")]
    public class UnitSturned : global::ProtoBuf.IExtensible
    {
        private long _unitID = default(long);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unitID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long unitID
        {
            get { return _unitID; }
            set { _unitID = value; }
        }
        /// <summary>
        /// A non-zero time is written as a four-byte fixed value under field 2. A time of 0.0 is
        /// not sent and reads back as 0.
        /// </summary>
        private float _time = default(float);
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float time
        {
            get { return _time; }
            set { _time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
