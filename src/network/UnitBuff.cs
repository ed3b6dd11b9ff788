/*
 * Declares TBuff, one entry holding an int dataID and a uint untilAt, and TUnitBuffs, which wraps
 * a repeated list of TBuff under tag 1 so that TUnit can carry every buff as one nested message.
 */
namespace network
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;

    [Serializable(), global::ProtoBuf.ProtoContract(Name=@"TBuff")]
    public class TBuff : global::ProtoBuf.IExtensible
    {
        private int _dataID = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dataID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dataID
        {
            get { return _dataID; }
            set { _dataID = value; }
        }
        private uint _untilAt = default(uint);
        /// <summary>
        /// untilAt is an unsigned varint; 0 is its default and is not written, so a buff with
        /// untilAt 0 and one sent without the field read back the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"untilAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint untilAt
        {
            get { return _untilAt; }
            set { _untilAt = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable(), global::ProtoBuf.ProtoContract(Name=@"TUnitBuffs")]
    public class TUnitBuffs : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Read-only list that protobuf-net fills by Add; each TBuff on the wire is one
        /// length-prefixed tag-1 entry, and reading into an instance that already holds buffs
        /// appends to them.
        /// </summary>
        private readonly List<TBuff> _buffs = new List<TBuff>();
        [global::ProtoBuf.ProtoMember(1, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TBuff> buffs
        {
            get { return _buffs; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
