/*
 * Defines the protobuf-net message for one pet entry: integer id, level, job and character fields,
 * a long experience value and a name. PlayerData keeps these entries in its petData list under tag
 * 24, and each is nested there as its own length-delimited message. Every field is optional. A
 * field that equals its DefaultValue is left out when writing, and a field missing on read keeps
 * the value it received when the object was constructed.
 */
using System;
using System.ComponentModel;

using ProtoBuf;

namespace Core
{
    /// <summary>
    /// The ProtoContract Name gives this type its schema name, and renaming the C# class does not
    /// change data that is already stored.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOnlinePetData")]
    public class PetData : global::ProtoBuf.IExtensible
    {
        private int _id;
        /// <summary>
        /// An Id of 0 equals the declared default and is not written, so a reader cannot tell an
        /// explicit 0 from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _jobID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"jobID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int jobID
        {
            get { return _jobID; }
            set { _jobID = value; }
        }

        private int _characterID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"characterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int characterID
        {
            get { return _characterID; }
            set { _characterID = value; }
        }

        private long _exp;
        /// <summary>
        /// A long with TwosComplement is a varint of up to ten bytes, and an Exp above int.MaxValue
        /// round-trips without loss.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long Exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        /// <summary>
        /// The field starts from a string table value, not from the attribute's empty-string
        /// default. When writing, only a value equal to the empty string is skipped. When reading,
        /// a missing name field leaves this starting value in place.
        /// </summary>
        private string _name = Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Stores fields with unknown tags so that they survive a read-then-write round trip, and
        /// the storage is created lazily on request.
        /// </summary>
        private global::ProtoBuf.IExtension _extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref
        _extensionObject, createIfMissing); }
    }
}
