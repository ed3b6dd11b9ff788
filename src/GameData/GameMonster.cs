/*
 * Declares two protobuf-net messages built the same way: GameMonster in the GameData namespace and
 * TGameItem in the network namespace. Each public property wraps a private field and is keyed on
 * the wire by its ProtoMember tag. protobuf-net writes members in tag order, so where a property
 * sits in the source has no effect on the bytes. Members whose value equals their DefaultValue are
 * skipped when writing, and a missing member leaves the field at its initializer. Undeclared tags
 * are captured in each type's extension object so they survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GameData;
using log4net;
using ProtoBuf;

namespace GameData
{
    /// <summary>
    /// The schema name TGameMonster is independent of the C# class name. protobuf-net matches data
    /// only by tag number, so the tags in this class must stay fixed once data has been written
    /// with them.
    /// </summary>
    [ProtoContract(Name = "TGameMonster")]
    [Serializable]
    public class GameMonster : IExtensible
    {
        /// <summary>
        /// The plain name (tag 2) and l_name (tag 34) are separate members and nothing here links
        /// them, so a message may carry either, both or neither. This initializer is what the name
        /// holds when tag 2 is missing.
        /// </summary>
        private string _name = Localization.StringTable.GetString34();

        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Null is the declared default and a null reference is not written. A record without a
        /// localized name therefore costs no bytes and reads back as null.
        /// </summary>
        private LocalizedString _localizedName;

        [DefaultValue(null)]
        [ProtoMember(34, IsRequired = false, Name = "l_name", DataFormat = DataFormat.Default)]
        public LocalizedString l_name
        {
            get { return this._localizedName; }
            set { this._localizedName = value; }
        }

        private string _imageID = Localization.StringTable.GetString34();

        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = "imageID", DataFormat = DataFormat.Default)]
        public string imageID
        {
            get { return this._imageID; }
            set { this._imageID = value; }
        }

        /// <summary>
        /// Read-only list filled by Add during deserialization. Each DropItem on the wire becomes
        /// one entry in arrival order. Reading into an existing instance appends rather than
        /// replaces, so a reused object accumulates entries.
        /// </summary>
        private readonly List<DropItem> _dropItems = new List<DropItem>();

        [ProtoMember(4, Name = "dropItems", DataFormat = DataFormat.Default)]
        public List<DropItem> dropItems
        {
            get { return this._dropItems; }
        }

        /// <summary>
        /// TwosComplement encodes the long as a plain varint. For example, 500 takes 2 bytes
        /// because it is below 16384, while any negative value is widened to 64 bits and takes 10
        /// bytes. Nothing in this class checks that this bound is not above dropMaxGameMoney; that
        /// pairing is left to the code reading the values.
        /// </summary>
        private long _dropMinGameMoney;

        [DefaultValue((long)0L)]
        [ProtoMember(5, IsRequired = false, Name = "dropMinGameMoney", DataFormat = DataFormat.TwosComplement)]
        public long dropMinGameMoney
        {
            get { return this._dropMinGameMoney; }
            set { this._dropMinGameMoney = value; }
        }

        /// <summary>
        /// The declared default 0 matches the field's starting value, so 0 is omitted when writing
        /// and is also what an absent tag 6 reads back as.
        /// </summary>
        private long _dropMaxGameMoney;

        [DefaultValue(0L)]
        [ProtoMember(6, IsRequired = false, Name = "dropMaxGameMoney", DataFormat = DataFormat.TwosComplement)]
        public long dropMaxGameMoney
        {
            get { return this._dropMaxGameMoney; }
            set { this._dropMaxGameMoney = value; }
        }

        /// <summary>
        /// Stored as a 64-bit varint like the money bounds. A value such as 3,000,000 lies below
        /// 2^28 and so fits in 4 bytes.
        /// </summary>
        private long _dropEXP;

        [DefaultValue(0L)]
        [ProtoMember(7, IsRequired = false, Name = "dropEXP", DataFormat = DataFormat.TwosComplement)]
        public long dropEXP
        {
            get { return this._dropEXP; }
            set { this._dropEXP = value; }
        }

        private string _memo = Localization.StringTable.GetString34();

        [DefaultValue("")]
        [ProtoMember(8, IsRequired = false, Name = "memo", DataFormat = DataFormat.Default)]
        public string memo
        {
            get { return this._memo; }
            set { this._memo = value; }
        }

        /// <summary>
        /// Int members marked TwosComplement are varints too. For example, 120 fits in 1 byte
        /// (below 128) and 200 needs 2. A negative int still takes 10 bytes because protobuf widens
        /// it to 64 bits before encoding.
        /// </summary>
        private int _maxHP;

        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = "maxHP", DataFormat = DataFormat.TwosComplement)]
        public int maxHP
        {
            get { return this._maxHP; }
            set { this._maxHP = value; }
        }

        private int _maxMP;

        [DefaultValue(0)]
        [ProtoMember(10, IsRequired = false, Name = "maxMP", DataFormat = DataFormat.TwosComplement)]
        public int maxMP
        {
            get { return this._maxMP; }
            set { this._maxMP = value; }
        }

        /// <summary>
        /// The stats from attack through lucky share one pattern: int, default 0, varint encoding
        /// and no range check. Any int, including a negative one, round-trips unchanged.
        /// </summary>
        private int _attack;

        [DefaultValue(0)]
        [ProtoMember(11, IsRequired = false, Name = "attack", DataFormat = DataFormat.TwosComplement)]
        public int attack
        {
            get { return this._attack; }
            set { this._attack = value; }
        }

        private int _defense;

        [DefaultValue(0)]
        [ProtoMember(12, IsRequired = false, Name = "defense", DataFormat = DataFormat.TwosComplement)]
        public int defense
        {
            get { return this._defense; }
            set { this._defense = value; }
        }

        private int _magicAttack;

        [DefaultValue(0)]
        [ProtoMember(13, IsRequired = false, Name = "magicAttack", DataFormat = DataFormat.TwosComplement)]
        public int magicAttack
        {
            get { return this._magicAttack; }
            set { this._magicAttack = value; }
        }

        private int _magicDefense;

        [DefaultValue(0)]
        [ProtoMember(14, IsRequired = false, Name = "magicDefense", DataFormat = DataFormat.TwosComplement)]
        public int magicDefense
        {
            get { return this._magicDefense; }
            set { this._magicDefense = value; }
        }

        private int _agility;

        [DefaultValue(0)]
        [ProtoMember(15, IsRequired = false, Name = "agility", DataFormat = DataFormat.TwosComplement)]
        public int agility
        {
            get { return this._agility; }
            set { this._agility = value; }
        }

        private int _lucky;

        [DefaultValue(0)]
        [ProtoMember(17, IsRequired = false, Name = "lucky", DataFormat = DataFormat.TwosComplement)]
        public int lucky
        {
            get { return this._lucky; }
            set { this._lucky = value; }
        }

        /// <summary>
        /// minLevel and maxLevel are stored independently with no check between them. A 0 in either
        /// is simply omitted on the wire.
        /// </summary>
        private int _minLevel;

        [DefaultValue(0)]
        [ProtoMember(18, IsRequired = false, Name = "minLevel", DataFormat = DataFormat.TwosComplement)]
        public int minLevel
        {
            get { return this._minLevel; }
            set { this._minLevel = value; }
        }

        private int _maxLevel;

        [DefaultValue(0)]
        [ProtoMember(19, IsRequired = false, Name = "maxLevel", DataFormat = DataFormat.TwosComplement)]
        public int maxLevel
        {
            get { return this._maxLevel; }
            set { this._maxLevel = value; }
        }

        /// <summary>
        /// Kept as a plain int, so any value round-trips. Interpreting it is left entirely to the
        /// code that reads it.
        /// </summary>
        private int _attackType;

        [DefaultValue(0)]
        [ProtoMember(20, IsRequired = false, Name = "attackType", DataFormat = DataFormat.TwosComplement)]
        public int attackType
        {
            get { return this._attackType; }
            set { this._attackType = value; }
        }

        private int _moveSpeed;

        [DefaultValue(0)]
        [ProtoMember(21, IsRequired = false, Name = "moveSpeed", DataFormat = DataFormat.TwosComplement)]
        public int moveSpeed
        {
            get { return this._moveSpeed; }
            set { this._moveSpeed = value; }
        }

        /// <summary>
        /// Stored as a plain int with no unit attached in this class; the default 0 is not written.
        /// </summary>
        private int _respawnTime;

        [DefaultValue(0)]
        [ProtoMember(22, IsRequired = false, Name = "respawnTime", DataFormat = DataFormat.TwosComplement)]
        public int respawnTime
        {
            get { return this._respawnTime; }
            set { this._respawnTime = value; }
        }

        /// <summary>
        /// Like attackType, a plain int whose meaning is left to its readers; every value
        /// round-trips.
        /// </summary>
        private int _moveStyle;

        [DefaultValue(0)]
        [ProtoMember(23, IsRequired = false, Name = "moveStyle", DataFormat = DataFormat.TwosComplement)]
        public int moveStyle
        {
            get { return this._moveStyle; }
            set { this._moveStyle = value; }
        }

        /// <summary>
        /// Only true is written for this flag; false is the default and is omitted.
        /// </summary>
        private bool _collision;

        [DefaultValue(false)]
        [ProtoMember(24, IsRequired = false, Name = "collision", DataFormat = DataFormat.Default)]
        public bool collision
        {
            get { return this._collision; }
            set { this._collision = value; }
        }

        /// <summary>
        /// Same append-on-read list pattern as dropItems, under tag 25. The element type matches
        /// GameCharacter.traits, so both classes encode their entries the same way.
        /// </summary>
        private readonly List<GameMapEventCommand> _traits = new List<GameMapEventCommand>();

        [ProtoMember(25, Name = "traits", DataFormat = DataFormat.Default)]
        public List<GameMapEventCommand> traits
        {
            get { return this._traits; }
        }

        /// <summary>
        /// FixedSize floats take 4 bytes regardless of value; 0 is the default and is not written.
        /// </summary>
        private float _attackTime;

        [DefaultValue(0f)]
        [ProtoMember(26, IsRequired = false, Name = "attackTime", DataFormat = DataFormat.FixedSize)]
        public float attackTime
        {
            get { return this._attackTime; }
            set { this._attackTime = value; }
        }

        /// <summary>
        /// Being unsigned, the varint never takes the 10-byte negative form: it needs at most 5
        /// bytes, and uint.MaxValue uses all 5.
        /// </summary>
        private uint _teamTag;

        [DefaultValue((uint)0L)]
        [ProtoMember(27, IsRequired = false, Name = "teamTag", DataFormat = DataFormat.TwosComplement)]
        public uint teamTag
        {
            get { return this._teamTag; }
            set { this._teamTag = value; }
        }

        /// <summary>
        /// A 64-bit varint like dropEXP; only a non-zero value is written.
        /// </summary>
        private long _consumeFatigue;

        [DefaultValue(0L)]
        [ProtoMember(28, IsRequired = false, Name = "consumeFatigue", DataFormat = DataFormat.TwosComplement)]
        public long consumeFatigue
        {
            get { return this._consumeFatigue; }
            set { this._consumeFatigue = value; }
        }

        /// <summary>
        /// Initializer and DefaultValue are both 32. A monster with range 32 writes nothing for tag
        /// 29 and reads back as 32. Setting the range to 0 does get written, since 0 is not the
        /// default here.
        /// </summary>
        private int _attackRange = 32;

        [DefaultValue(32)]
        [ProtoMember(29, IsRequired = false, Name = "attackRange", DataFormat = DataFormat.TwosComplement)]
        public int attackRange
        {
            get { return this._attackRange; }
            set { this._attackRange = value; }
        }

        /// <summary>
        /// The offsets may be negative. Each negative int costs 10 bytes on the wire, while a small
        /// positive value such as 16 takes 1.
        /// </summary>
        private int _attackOffsetX;

        [DefaultValue(0)]
        [ProtoMember(31, IsRequired = false, Name = "attackOffsetX", DataFormat = DataFormat.TwosComplement)]
        public int attackOffsetX
        {
            get { return this._attackOffsetX; }
            set { this._attackOffsetX = value; }
        }

        private int _attackOffsetY;

        [DefaultValue(0)]
        [ProtoMember(32, IsRequired = false, Name = "attackOffsetY", DataFormat = DataFormat.TwosComplement)]
        public int attackOffsetY
        {
            get { return this._attackOffsetY; }
            set { this._attackOffsetY = value; }
        }

        /// <summary>
        /// Defaults to true on both the initializer and the attribute, so only false is written. A
        /// record missing tag 33 reads back as true, not false.
        /// </summary>
        private bool _collisionWithMap = true;

        [DefaultValue(true)]
        [ProtoMember(33, IsRequired = false, Name = "collisionWithMap", DataFormat = DataFormat.Default)]
        public bool collisionWithMap
        {
            get { return this._collisionWithMap; }
            set { this._collisionWithMap = value; }
        }

        /// <summary>
        /// Tag 35 is the highest tag in this class, so a new member needs a tag number not already
        /// used here.
        /// </summary>
        private bool _isDirectGiveItem;

        [DefaultValue(false)]
        [ProtoMember(35, IsRequired = false, Name = "isDirectGiveItem", DataFormat = DataFormat.Default)]
        public bool isDirectGiveItem
        {
            get { return this._isDirectGiveItem; }
            set { this._isDirectGiveItem = value; }
        }

        private IExtension _extensionObject;

        /// <summary>
        /// protobuf-net calls this to store or fetch unknown fields. The helper creates the
        /// extension lazily into the field only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
        }
    }
}


namespace network
{
    /// <summary>
    /// Lives in the network namespace, so its members name GameData.LocalizedString, GameData.Trait
    /// and GameData.GameMapEventCommand in full. Each of tags 1 to 33 is used exactly once. These
    /// numbers are scoped to this message and carry no link to the same numbers in GameMonster.
    /// </summary>
    [ProtoContract(Name = "TGameItem")]
    [Serializable]
    public class TGameItem : IExtensible
    {
        private string _name = Localization.StringTable.GetString34();

        [ProtoMember(1, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Tag 28 is separate from the plain name at tag 1. Null is the default and is not written,
        /// so an absent tag 28 reads back as null.
        /// </summary>
        private GameData.LocalizedString _localizedName;

        [DefaultValue(null)]
        [ProtoMember(28, IsRequired = false, Name = "l_name", DataFormat = DataFormat.Default)]
        public GameData.LocalizedString l_name
        {
            get { return this._localizedName; }
            set { this._localizedName = value; }
        }

        private string _imageID = Localization.StringTable.GetString34();

        [ProtoMember(2, IsRequired = false, Name = "imageID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string imageID
        {
            get { return this._imageID; }
            set { this._imageID = value; }
        }

        /// <summary>
        /// spineImageID is stored apart from imageID and nothing here derives one from the other.
        /// Each string keeps its own initializer when its tag is missing.
        /// </summary>
        private string _spineImageID = Localization.StringTable.GetString34();

        [DefaultValue("")]
        [ProtoMember(31, IsRequired = false, Name = "spineImageID", DataFormat = DataFormat.Default)]
        public string spineImageID
        {
            get { return this._spineImageID; }
            set { this._spineImageID = value; }
        }

        private int _animationID;

        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "animationID", DataFormat = DataFormat.TwosComplement)]
        public int animationID
        {
            get { return this._animationID; }
            set { this._animationID = value; }
        }

        private bool _canTrade;

        [DefaultValue(false)]
        [ProtoMember(4, IsRequired = false, Name = "canTrade", DataFormat = DataFormat.Default)]
        public bool canTrade
        {
            get { return this._canTrade; }
            set { this._canTrade = value; }
        }

        private bool _canDrop;

        [DefaultValue(false)]
        [ProtoMember(5, IsRequired = false, Name = "canDrop", DataFormat = DataFormat.Default)]
        public bool canDrop
        {
            get { return this._canDrop; }
            set { this._canDrop = value; }
        }

        private bool _canSell;

        [ProtoMember(6, IsRequired = false, Name = "canSell", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool canSell
        {
            get { return this._canSell; }
            set { this._canSell = value; }
        }

        /// <summary>
        /// Defaults to true in both places, so only false is written. An item read without tag 30
        /// comes back with canStorage true.
        /// </summary>
        private bool _canStorage = true;

        [DefaultValue(true)]
        [ProtoMember(30, IsRequired = false, Name = "canStorage", DataFormat = DataFormat.Default)]
        public bool canStorage
        {
            get { return this._canStorage; }
            set { this._canStorage = value; }
        }

        private bool _canExchangeTrade;

        [DefaultValue(false)]
        [ProtoMember(32, IsRequired = false, Name = "canExchangeTrade", DataFormat = DataFormat.Default)]
        public bool canExchangeTrade
        {
            get { return this._canExchangeTrade; }
            set { this._canExchangeTrade = value; }
        }

        /// <summary>
        /// A maxCount of 1 is the default and is not written. Any other value, including 0, is
        /// written, and a missing tag 7 reads back as 1.
        /// </summary>
        private int _maxCount = 1;

        [DefaultValue(1)]
        [ProtoMember(7, IsRequired = false, Name = "maxCount", DataFormat = DataFormat.TwosComplement)]
        public int maxCount
        {
            get { return this._maxCount; }
            set { this._maxCount = value; }
        }

        /// <summary>
        /// buyerPrice (tag 8) and sellerPrice (tag 27) are independent ints. Nothing in this class
        /// computes one from the other or checks their order.
        /// </summary>
        private int _buyerPrice;

        [ProtoMember(8, IsRequired = false, Name = "buyerPrice", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int buyerPrice
        {
            get { return this._buyerPrice; }
            set { this._buyerPrice = value; }
        }

        private int _sellerPrice;

        [DefaultValue(0)]
        [ProtoMember(27, IsRequired = false, Name = "sellerPrice", DataFormat = DataFormat.TwosComplement)]
        public int sellerPrice
        {
            get { return this._sellerPrice; }
            set { this._sellerPrice = value; }
        }

        private int _type;

        [ProtoMember(9, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private string _desc = Localization.StringTable.GetString34();

        [ProtoMember(10, IsRequired = false, Name = "desc", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string desc
        {
            get { return this._desc; }
            set { this._desc = value; }
        }

        /// <summary>
        /// The localized description at tag 29 is independent of desc at tag 10. When absent it
        /// stays null, because the field has no initializer.
        /// </summary>
        private GameData.LocalizedString _localizedDesc;

        [DefaultValue(null)]
        [ProtoMember(29, IsRequired = false, Name = "l_desc", DataFormat = DataFormat.Default)]
        public GameData.LocalizedString l_desc
        {
            get { return this._localizedDesc; }
            set { this._localizedDesc = value; }
        }

        private string _memo = Localization.StringTable.GetString34();

        [ProtoMember(11, IsRequired = false, Name = "memo", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string memo
        {
            get { return this._memo; }
            set { this._memo = value; }
        }

        private int _damageType;

        [DefaultValue(0)]
        [ProtoMember(12, IsRequired = false, Name = "damageType", DataFormat = DataFormat.TwosComplement)]
        public int damageType
        {
            get { return this._damageType; }
            set { this._damageType = value; }
        }

        /// <summary>
        /// Held as text only. This class neither parses nor validates the formula, so any string
        /// round-trips as written.
        /// </summary>
        private string _damageFormula = Localization.StringTable.GetString34();

        [ProtoMember(13, IsRequired = false, Name = "damageFormula", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string damageFormula
        {
            get { return this._damageFormula; }
            set { this._damageFormula = value; }
        }

        private bool _hasCritical;

        [ProtoMember(14, IsRequired = false, Name = "hasCritical", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool hasCritical
        {
            get { return this._hasCritical; }
            set { this._hasCritical = value; }
        }

        /// <summary>
        /// oldTraits (tag 15, GameData.Trait) and traits (tag 25, GameMapEventCommand) are separate
        /// lists. Both are filled by appending, and neither is converted into the other here.
        /// </summary>
        private readonly List<GameData.Trait> _oldTraits = new List<GameData.Trait>();

        [ProtoMember(15, Name = "oldTraits", DataFormat = DataFormat.Default)]
        public List<GameData.Trait> oldTraits
        {
            get { return this._oldTraits; }
        }

        private readonly List<GameData.GameMapEventCommand> _traits = new List<GameData.GameMapEventCommand>();

        [ProtoMember(25, Name = "traits", DataFormat = DataFormat.Default)]
        public List<GameData.GameMapEventCommand> traits
        {
            get { return this._traits; }
        }

        private int _attack;

        [ProtoMember(16, IsRequired = false, Name = "attack", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int attack
        {
            get { return this._attack; }
            set { this._attack = value; }
        }

        private int _defense;

        [DefaultValue(0)]
        [ProtoMember(17, IsRequired = false, Name = "defense", DataFormat = DataFormat.TwosComplement)]
        public int defense
        {
            get { return this._defense; }
            set { this._defense = value; }
        }

        private int _magicAttack;

        [DefaultValue(0)]
        [ProtoMember(18, IsRequired = false, Name = "magicAttack", DataFormat = DataFormat.TwosComplement)]
        public int magicAttack
        {
            get { return this._magicAttack; }
            set { this._magicAttack = value; }
        }

        private int _magicDefense;

        [DefaultValue(0)]
        [ProtoMember(19, IsRequired = false, Name = "magicDefense", DataFormat = DataFormat.TwosComplement)]
        public int magicDefense
        {
            get { return this._magicDefense; }
            set { this._magicDefense = value; }
        }

        private int _agility;

        [ProtoMember(20, IsRequired = false, Name = "agility", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int agility
        {
            get { return this._agility; }
            set { this._agility = value; }
        }

        private int _lucky;

        [ProtoMember(21, IsRequired = false, Name = "lucky", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int lucky
        {
            get { return this._lucky; }
            set { this._lucky = value; }
        }

        private int _maxHP;

        [DefaultValue(0)]
        [ProtoMember(22, IsRequired = false, Name = "maxHP", DataFormat = DataFormat.TwosComplement)]
        public int maxHP
        {
            get { return this._maxHP; }
            set { this._maxHP = value; }
        }

        private int _maxMP;

        [ProtoMember(23, IsRequired = false, Name = "maxMP", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int maxMP
        {
            get { return this._maxMP; }
            set { this._maxMP = value; }
        }

        private string _actionName = Localization.StringTable.GetString34();

        [DefaultValue("")]
        [ProtoMember(24, IsRequired = false, Name = "actionName", DataFormat = DataFormat.Default)]
        public string actionName
        {
            get { return this._actionName; }
            set { this._actionName = value; }
        }

        /// <summary>
        /// Written as 4 fixed bytes when non-zero; 0 matches the default and is skipped.
        /// </summary>
        private float _coolTime;

        [DefaultValue(0f)]
        [ProtoMember(26, IsRequired = false, Name = "coolTime", DataFormat = DataFormat.FixedSize)]
        public float coolTime
        {
            get { return this._coolTime; }
            set { this._coolTime = value; }
        }

        /// <summary>
        /// Only true is written for this flag; a missing tag 33 reads back as false.
        /// </summary>
        private bool _notConsumed;

        [ProtoMember(33, IsRequired = false, Name = "notConsumed", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool notConsumed
        {
            get { return this._notConsumed; }
            set { this._notConsumed = value; }
        }

        private IExtension _extensionObject;

        /// <summary>
        /// Same lazy extension hookup as GameMonster, so unknown item fields are carried through a
        /// read and write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
        }
    }
}
