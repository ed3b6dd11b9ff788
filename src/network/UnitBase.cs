/*
 * Declares TUnitBase, a protobuf-net message with one optional float, mass, carried as a four-byte
 * FixedSize value under tag 1 and omitted when it is 0; TUnit holds it as its nested base field.
 */
namespace network
{
    using global::System;
    using global::System.ComponentModel;

    [Serializable(), global::ProtoBuf.ProtoContract(Name=@"TUnitBase")]
    public class TUnitBase : global::ProtoBuf.IExtensible
    {
        private float _mass = default(float);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mass", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float mass
        {
            get { return _mass; }
            set { _mass = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
