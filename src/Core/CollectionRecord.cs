/*
 * Defines a protobuf-net message that carries one integer id, a state and two integer parameters,
 * and PlayerData holds these records in its collections list under tag 18.
 */
using System;
using System.ComponentModel;

using ProtoBuf;

namespace Core
{
    /// <summary>
    /// The Name in ProtoContract is the message name protobuf-net uses for this type in a schema,
    /// while the wire format identifies fields only by their tag numbers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TCollection")]
    public class CollectionRecord : global::ProtoBuf.IExtensible
    {
        private int _id;
        /// <summary>
        /// Tags 1 to 4 fix each field's identity on the wire, so changing a number makes data that
        /// was already written land in another field. TwosComplement writes a plain varint: 300
        /// takes two bytes, and -1 is sign-extended and takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        private int _param1;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }

        private int _param2;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }
        /// <summary>
        /// Holds any fields read from the wire whose tags this class does not declare, so they are
        /// written back out when the object is serialized again; the holder is created only on a
        /// call with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension _extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref
        _extensionObject, createIfMissing); }
    }
}
