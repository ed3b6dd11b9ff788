/*
 * Defines the protobuf-net message for a clan's summary: a long id, rank, name and name colour,
 * level, member counts, a description, a join type, the master player's name and a disallowed
 * flag. Every field is optional. A value equal to its DefaultValue is skipped when writing, and
 * any field missing on read keeps the value set when the object was constructed. The string fields
 * start from a string table value, while their declared default is the empty string.
 */
using System;
using System.ComponentModel;

using ProtoBuf;

namespace Game.Messages
{
    /// <summary>
    /// The schema name comes from ProtoContract and not from the class name, and the wire format
    /// uses only tag numbers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TClanStub")]
    public class ClanStub : global::ProtoBuf.IExtensible
    {
        private long _id;
        /// <summary>
        /// The id is a long varint, and an id of 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _rank;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// Only an empty name is omitted on write. A name absent on read keeps this starting value,
        /// which can differ from the empty default.
        /// </summary>
        private string _name = Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private uint _nameColor;
        /// <summary>
        /// nameColor is an unsigned varint, so values with the top bit set take five bytes and 0 is
        /// omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nameColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nameColor
        {
            get { return _nameColor; }
            set { _nameColor = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _players;
        /// <summary>
        /// players and maxPlayers are separate fields, and nothing in this class keeps players at
        /// or below maxPlayers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int players
        {
            get { return _players; }
            set { _players = value; }
        }

        private int _maxPlayers;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"maxPlayers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxPlayers
        {
            get { return _maxPlayers; }
            set { _maxPlayers = value; }
        }

        private string _description = Localization.StringTable.GetString34();

        /// <summary>
        /// The schema field name is desc while the property is Description. Only tag 8 identifies
        /// the field on the wire, so neither name affects stored data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private int _joinType;
        /// <summary>
        /// joinType is a plain int, and this class does not limit it to any set of values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"joinType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int joinType
        {
            get { return _joinType; }
            set { _joinType = value; }
        }

        private string _masterPlayerName = Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"masterPlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string masterPlayerName
        {
            get { return _masterPlayerName; }
            set { _masterPlayerName = value; }
        }

        private bool _disallowed;
        /// <summary>
        /// A bool with DataFormat.Default is a varint of 0 or 1. False matches the default and is
        /// not written, so an absent field reads back as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"disallowed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool disallowed
        {
            get { return _disallowed; }
            set { _disallowed = value; }
        }
        /// <summary>
        /// Keeps unknown-tag fields so they are written back out, and the holder is created lazily.
        /// </summary>
        private global::ProtoBuf.IExtension _extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref
        _extensionObject, createIfMissing); }
    }
}
