/*
 * Defines a protobuf-net message holding a single optional long, which PlayerData.variables and
 * RoomData.worldVariables use as list elements.
 */
using System;
using System.ComponentModel;

using ProtoBuf;

namespace Core
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOnlinePlayerVariable")]
    public class PlayerVariable : global::ProtoBuf.IExtensible
    {
        private long _value;
        /// <summary>
        /// A value of 0 is not written, so that element becomes an empty nested message but still
        /// keeps its place in the enclosing list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long value
        {
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension _extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref
        _extensionObject, createIfMissing); }
    }
}
