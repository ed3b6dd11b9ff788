/*
 * Defines three protobuf-net message contracts that carry online game state: one player's full
 * snapshot, a room's shared variables and data store, and a storage holding items. Each class is a
 * plain container with no logic. Scalar members are optional and default to zero, and repeated
 * members are read-only lists created at construction. The wire tag in each ProtoMember attribute
 * identifies a field, not its position in the class. Each class keeps unrecognised fields in an
 * extension object, so data written with tags it does not declare can still round-trip.
 */
using System;
using System.Collections.Generic;

namespace network
{
    /// <summary>
    /// Snapshot of one player: level, money, experience, vitals, home position and job, plus
    /// repeated sub-messages for items, equipment, skills, quick slots, buffs, cooldowns,
    /// variables, data store, event data, collections and pets. Tags 1 to 24 are each used exactly
    /// once.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOnlinePlayerData")]
    public class TOnlinePlayerData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A parameterless constructor lets the serializer create an empty instance before filling
        /// its members from the stream.
        /// </summary>
        public TOnlinePlayerData() {}
        
        /// <summary>
        /// Tag 1. IsRequired = false with a zero DefaultValue means protobuf-net omits the field
        /// when it is zero, and a missing field reads back as zero, so zero and "not sent" look the
        /// same.
        /// </summary>
        private int _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Tag 2, encoded as a plain varint. A negative amount is legal but takes ten bytes on the
        /// wire, unlike a ZigZag encoding.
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
        /// Repeated fields are read-only and exposed through getter-only properties, so the list is
        /// never null. On deserialization protobuf-net adds elements to this existing instance
        /// instead of replacing it. Callers who need to reset the list must call Clear.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TOnlinePlayerDataStore> _dataStore = new global::System.Collections.Generic.List<TOnlinePlayerDataStore>();
        [global::ProtoBuf.ProtoMember(3, Name=@"dataStore")]
        public global::System.Collections.Generic.List<TOnlinePlayerDataStore> dataStore
        {
            get { return _dataStore; }
        }

        /// <summary>
        /// Tag 4. The same variable element type is reused by the room contract below, where it
        /// carries world variables.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TOnlinePlayerVariable> _variables = new global::System.Collections.Generic.List<TOnlinePlayerVariable>();
        [global::ProtoBuf.ProtoMember(4, Name=@"variables")]
        public global::System.Collections.Generic.List<TOnlinePlayerVariable> variables
        {
            get { return _variables; }
        }

        /// <summary>
        /// Tag 5. The same element type is also used by equipSlots (tag 12) and by the storage
        /// contract, so the tag alone tells inventory items apart from equipped ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TItem> _items = new global::System.Collections.Generic.List<TItem>();
        [global::ProtoBuf.ProtoMember(5, Name=@"items")]
        public global::System.Collections.Generic.List<TItem> items
        {
            get { return _items; }
        }

        private readonly global::System.Collections.Generic.List<TQuickSlot> _quickSlots = new global::System.Collections.Generic.List<TQuickSlot>();
        [global::ProtoBuf.ProtoMember(6, Name=@"quickSlots")]
        public global::System.Collections.Generic.List<TQuickSlot> quickSlots
        {
            get { return _quickSlots; }
        }

        private readonly global::System.Collections.Generic.List<TSkill> _skills = new global::System.Collections.Generic.List<TSkill>();
        [global::ProtoBuf.ProtoMember(7, Name=@"skills")]
        public global::System.Collections.Generic.List<TSkill> skills
        {
            get { return _skills; }
        }

        /// <summary>
        /// Tag 8. This field and characterID (tag 9) are plain ints with the same zero-omitted
        /// default as level.
        /// </summary>
        private int _job;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int job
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
        /// <summary>
        /// Tag 10. Experience is a long, like money and the vitals, so it is not limited to the int
        /// range.
        /// </summary>
        private long _exp;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private readonly global::System.Collections.Generic.List<TOnlinePlayerEventData> _eventData = new global::System.Collections.Generic.List<TOnlinePlayerEventData>();
        [global::ProtoBuf.ProtoMember(11, Name=@"eventData")]
        public global::System.Collections.Generic.List<TOnlinePlayerEventData> eventData
        {
            get { return _eventData; }
        }

        /// <summary>
        /// Tag 12. It uses the same element type as items, but a separate tag and list keep
        /// equipped entries apart from the inventory.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TItem> _equipSlots = new global::System.Collections.Generic.List<TItem>();
        [global::ProtoBuf.ProtoMember(12, Name=@"equipSlots")]
        public global::System.Collections.Generic.List<TItem> equipSlots
        {
            get { return _equipSlots; }
        }

        /// <summary>
        /// Tag 18, declared between tags 12 and 13. Declaration order has no effect on the wire.
        /// Changing any tag number would make previously serialized data decode into the wrong
        /// member or into the extension object.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TCollection> _collections = new global::System.Collections.Generic.List<TCollection>();
        [global::ProtoBuf.ProtoMember(18, Name=@"collections")]
        public global::System.Collections.Generic.List<TCollection> collections
        {
            get { return _collections; }
        }

        /// <summary>
        /// Tags 13 to 15 together give a map and a tile coordinate. Each one defaults to zero
        /// independently, so a snapshot that sends none of them decodes as map 0, tile (0, 0).
        /// </summary>
        private int _homeMapID;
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
        /// <summary>
        /// Tags 16 and 17 store hp and mp as longs with zero defaults. A player at zero hp sends no
        /// hp field at all.
        /// </summary>
        private long _hp;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        private long _mp;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"mp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long mp
        {
            get { return _mp; }
            set { _mp = value; }
        }
        /// <summary>
        /// Tag 22 is declared before tags 19 to 21. The gap in numbering is harmless because
        /// protobuf matches fields by tag.
        /// </summary>
        private long _fatigue;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"fatigue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long fatigue
        {
            get { return _fatigue; }
            set { _fatigue = value; }
        }
        /// <summary>
        /// Tag 23, an unsigned int written as a varint. Values above the int range still encode
        /// correctly because the property type is uint.
        /// </summary>
        private uint _lastFatigueTime;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"lastFatigueTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public uint lastFatigueTime
        {
            get { return _lastFatigueTime; }
            set { _lastFatigueTime = value; }
        }
        private readonly global::System.Collections.Generic.List<TBuff> _buffs = new global::System.Collections.Generic.List<TBuff>();
        [global::ProtoBuf.ProtoMember(19, Name=@"buffs")]
        public global::System.Collections.Generic.List<TBuff> buffs
        {
            get { return _buffs; }
        }

        /// <summary>
        /// Skill and item cooldowns share one element type and differ only by tag (20 and 21).
        /// Entries are routed to their list by tag, not by anything inside the element.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TPlayerCoolTime> _skillCoolTimes = new global::System.Collections.Generic.List<TPlayerCoolTime>();
        [global::ProtoBuf.ProtoMember(20, Name=@"skillCoolTimes")]
        public global::System.Collections.Generic.List<TPlayerCoolTime> skillCoolTimes
        {
            get { return _skillCoolTimes; }
        }

        private readonly global::System.Collections.Generic.List<TPlayerCoolTime> _itemCoolTimes = new global::System.Collections.Generic.List<TPlayerCoolTime>();
        [global::ProtoBuf.ProtoMember(21, Name=@"itemCoolTimes")]
        public global::System.Collections.Generic.List<TPlayerCoolTime> itemCoolTimes
        {
            get { return _itemCoolTimes; }
        }

        /// <summary>
        /// Tag 24, the highest tag in this class. A new member needs an unused number above it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TOnlinePetData> _petData = new global::System.Collections.Generic.List<TOnlinePetData>();
        [global::ProtoBuf.ProtoMember(24, Name=@"petData")]
        public global::System.Collections.Generic.List<TOnlinePetData> petData
        {
            get { return _petData; }
        }

        /// <summary>
        /// Holds fields read from the stream that match no declared tag. It stays null until the
        /// serializer or a caller asks for it to be created.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IExtensible. With
        /// createIfMissing false it does not allocate when no unknown fields were seen.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Room-wide state. It reuses the player variable and data-store element types under tags 1 and
    /// 2, so the same handling code can read either level.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOnlineRoomData")]
    public class TOnlineRoomData : global::ProtoBuf.IExtensible
    {
        public TOnlineRoomData() {}
        
        /// <summary>
        /// Tag 1. Like all repeated fields here, this list is read-only and filled in place during
        /// deserialization.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TOnlinePlayerVariable> _worldVariables = new global::System.Collections.Generic.List<TOnlinePlayerVariable>();
        [global::ProtoBuf.ProtoMember(1, Name=@"worldVariables")]
        public global::System.Collections.Generic.List<TOnlinePlayerVariable> worldVariables
        {
            get { return _worldVariables; }
        }

        private readonly global::System.Collections.Generic.List<TOnlinePlayerDataStore> _dataStore = new global::System.Collections.Generic.List<TOnlinePlayerDataStore>();
        [global::ProtoBuf.ProtoMember(2, Name=@"dataStore")]
        public global::System.Collections.Generic.List<TOnlinePlayerDataStore> dataStore
        {
            get { return _dataStore; }
        }

        /// <summary>
        /// Same lazily created unknown-field store as the player contract. This lets room data
        /// written with newer tags pass through unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Storage contents: a single repeated item list under tag 1, using the same item element as a
    /// player's inventory and equipment.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOnlineStorageData")]
    public class TOnlineStorageData : global::ProtoBuf.IExtensible
    {
        public TOnlineStorageData() {}
        
        private readonly global::System.Collections.Generic.List<TItem> _items = new global::System.Collections.Generic.List<TItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"items")]
        public global::System.Collections.Generic.List<TItem> items
        {
            get { return _items; }
        }

        /// <summary>
        /// Keeps unknown fields for the storage message in the same way as the other two contracts.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
