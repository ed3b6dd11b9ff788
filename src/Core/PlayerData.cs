/*
 * Defines the protobuf-net message for one player's saved state. It holds scalar progress,
 * position and vital values, plus repeated lists of nested messages that are defined in the other
 * files, such as DataStoreEntry, PlayerVariable, PlayerEventData, CollectionRecord and PetData.
 * Scalars have setters. Each list is a readonly field exposed only through a getter, so callers
 * and the deserializer fill the existing lists instead of replacing them. Tags 1 to 24 are each
 * used exactly once but are not declared in numeric order, and only the numbers decide the wire
 * format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ProtoBuf;
using network;
using Game.Messages;
using GameMessages;
using GameData;

namespace Core
{
    /// <summary>
    /// Renaming this class or its properties leaves stored data readable, because each field is
    /// found by its tag number and not by its name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOnlinePlayerData")]
    public class PlayerData : global::ProtoBuf.IExtensible
    {
        private int _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// gameMoney is a long varint. A balance of 0 is omitted, and a negative balance would cost
        /// ten bytes on the wire.
        /// </summary>
        private long _gameMoney;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gameMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gameMoney
        {
            get { return _gameMoney; }
            set { _gameMoney = value; }
        }

        /// <summary>
        /// protobuf-net fills a getter-only list by adding to the instance it finds there.
        /// Deserializing into an object that already holds entries therefore appends to them
        /// instead of replacing them, and the list is never null. An empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DataStoreEntry> _dataStore = new global::System.Collections.Generic.List<DataStoreEntry>();
        /// <summary>
        /// Each element is written as its own length-delimited entry under tag 3, and order on the
        /// wire follows list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"dataStore", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DataStoreEntry> dataStore
        {
            get { return _dataStore; }
        }

        /// <summary>
        /// Entries are PlayerVariable messages, which carry only a value, so a variable is
        /// identified by its position in this list and nothing else.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PlayerVariable> _variables = new global::System.Collections.Generic.List<PlayerVariable>();
        [global::ProtoBuf.ProtoMember(4, Name=@"variables", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerVariable> variables
        {
            get { return _variables; }
        }

        private readonly global::System.Collections.Generic.List<TItem> _items = new global::System.Collections.Generic.List<TItem>();
        /// <summary>
        /// items and equipSlots both hold TItem messages, under tags 5 and 12, and only the tag
        /// decides which list a decoded item is added to.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TItem> items
        {
            get { return _items; }
        }

        private readonly global::System.Collections.Generic.List<QuickSlot> _quickSlots = new global::System.Collections.Generic.List<QuickSlot>();
        [global::ProtoBuf.ProtoMember(6, Name=@"quickSlots", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<QuickSlot> quickSlots
        {
            get { return _quickSlots; }
        }

        private readonly global::System.Collections.Generic.List<SkillData> _skills = new global::System.Collections.Generic.List<SkillData>();
        [global::ProtoBuf.ProtoMember(7, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SkillData> skills
        {
            get { return _skills; }
        }

        private int _job;
        /// <summary>
        /// A Job of 0 is the default and is not written, so it reads back as 0 whether or not it
        /// was ever set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Job
        {
            get { return _job; }
            set { _job = value; }
        }

        private int _characterID;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"characterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int characterID
        {
            get { return _characterID; }
            set { _characterID = value; }
        }

        private long _exp;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long Exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private readonly global::System.Collections.Generic.List<PlayerEventData> _eventData = new global::System.Collections.Generic.List<PlayerEventData>();
        /// <summary>
        /// Each PlayerEventData entry nests its own list of flags and is written as one
        /// length-delimited entry under tag 11.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name=@"eventData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerEventData> eventData
        {
            get { return _eventData; }
        }

        private readonly global::System.Collections.Generic.List<TItem> _equipSlots = new global::System.Collections.Generic.List<TItem>();
        [global::ProtoBuf.ProtoMember(12, Name=@"equipSlots", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TItem> equipSlots
        {
            get { return _equipSlots; }
        }

        private readonly global::System.Collections.Generic.List<CollectionRecord> _collections = new global::System.Collections.Generic.List<CollectionRecord>();
        /// <summary>
        /// Tag 18 appears between tags 12 and 13 in the source. protobuf-net matches fields by
        /// number, so moving this property changes nothing, but changing the 18 would orphan stored
        /// collections.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, Name=@"collections", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CollectionRecord> collections
        {
            get { return _collections; }
        }

        private int _homeMapID;
        /// <summary>
        /// homeMapID, homeMapTileX and homeMapTileY are three independent optional ints. A tile
        /// coordinate of 0 is not written and reads back as 0, so the position survives a round
        /// trip but its presence on the wire does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"homeMapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int homeMapID
        {
            get { return _homeMapID; }
            set { _homeMapID = value; }
        }

        private int _homeMapTileX;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"homeMapTileX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int homeMapTileX
        {
            get { return _homeMapTileX; }
            set { _homeMapTileX = value; }
        }

        private int _homeMapTileY;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"homeMapTileY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int homeMapTileY
        {
            get { return _homeMapTileY; }
            set { _homeMapTileY = value; }
        }

        private long _hp;
        /// <summary>
        /// Hp and Mp are long varints under tags 16 and 17, and nothing in this class keeps them
        /// within a range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long Hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        private long _mp;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"mp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long Mp
        {
            get { return _mp; }
            set { _mp = value; }
        }

        private long _fatigue;
        /// <summary>
        /// Tags 22 and 23 come before 19 to 21 in the source, and only the numbers matter to the
        /// serializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"fatigue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long fatigue
        {
            get { return _fatigue; }
            set { _fatigue = value; }
        }

        private uint _lastFatigueTime;
        /// <summary>
        /// A uint is written as an unsigned varint, so the largest value, 4294967295, takes five
        /// bytes and 0 is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"lastFatigueTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint lastFatigueTime
        {
            get { return _lastFatigueTime; }
            set { _lastFatigueTime = value; }
        }

        private readonly global::System.Collections.Generic.List<Buff> _buffs = new global::System.Collections.Generic.List<Buff>();
        /// <summary>
        /// Each Buff is nested as its own message under tag 19, and deserializing appends to
        /// whatever buffs are already in the list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Buff> buffs
        {
            get { return _buffs; }
        }

        private readonly global::System.Collections.Generic.List<PlayerCoolTime> _skillCoolTimes = new global::System.Collections.Generic.List<PlayerCoolTime>();
        /// <summary>
        /// skillCoolTimes and itemCoolTimes hold the same PlayerCoolTime message under tags 20 and
        /// 21, so only the tag tells which list an entry belongs to.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, Name=@"skillCoolTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerCoolTime> skillCoolTimes
        {
            get { return _skillCoolTimes; }
        }

        private readonly global::System.Collections.Generic.List<PlayerCoolTime> _itemCoolTimes = new global::System.Collections.Generic.List<PlayerCoolTime>();
        [global::ProtoBuf.ProtoMember(21, Name=@"itemCoolTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerCoolTime> itemCoolTimes
        {
            get { return _itemCoolTimes; }
        }

        private readonly global::System.Collections.Generic.List<PetData> _petData = new global::System.Collections.Generic.List<PetData>();
        /// <summary>
        /// petData nests whole PetData messages from this namespace, one length-delimited entry per
        /// pet under tag 24.
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, Name=@"petData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PetData> petData
        {
            get { return _petData; }
        }
        /// <summary>
        /// Keeps fields with tags not declared above so that rewriting a PlayerData does not drop
        /// them.
        /// </summary>
        private global::ProtoBuf.IExtension _extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref
        _extensionObject, createIfMissing); }
    }
}
