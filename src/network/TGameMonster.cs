/*
 * Describes one monster for protobuf-net: combat stats, a level range, drop rewards and movement
 * and attack settings, each kept in a private field behind a tagged property. Writing emits every
 * property whose value differs from its DefaultValue, ordered by tag; reading starts from the
 * field initializers, so any tag absent from the data keeps its initializer. The two lists,
 * dropItems and traits, are get-only and filled by appending. Fields whose tags the class does not
 * declare are kept in the extension object so they pass through a read and rewrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace network
{
    [ProtoContract(Name = @"TGameMonster")]
    [Serializable]
    public class TGameMonster : IExtensible
    {
        private string _name = "";
        private LString _l_name;
        private string _imageID = "";
        /// <summary>
        /// Readonly and created here, so dropItems is never null; each TGameDropItem arrives as its
        /// own length-prefixed sub-message under tag 4 and is appended in the order read.
        /// </summary>
        private readonly List<TGameDropItem> _dropItems = new List<TGameDropItem>();
        private long _dropMinGameMoney;
        private long _dropMaxGameMoney;
        private long _dropEXP;
        private string _memo = "";
        private int _maxHP;
        private int _maxMP;
        private int _attack;
        private int _defense;
        private int _magicAttack;
        private int _magicDefense;
        private int _agility;
        private int _lucky;
        private int _minLevel;
        private int _maxLevel;
        private int _attackType;
        private int _moveSpeed;
        private int _respawnTime;
        private int _moveStyle;
        private bool _collision;
        private readonly List<TGameMapEventCommand> _traits = new List<TGameMapEventCommand>();
        private float _attackTime;
        private uint _teamTag;
        private long _consumeFatigue;
        /// <summary>
        /// Starts at 32 to match DefaultValue(32): a range of 32 is not written, and data without
        /// tag 29 reads back as 32, not 0. Changing only one of the two would make an unwritten
        /// range read back as a different value.
        /// </summary>
        private int _attackRange = 32;
        private int _attackOffsetX;
        private int _attackOffsetY;
        /// <summary>
        /// Initialized to true alongside DefaultValue(true), so only a false collisionWithMap is
        /// written; an absent tag 33 means true.
        /// </summary>
        private bool _collisionWithMap = true;
        private bool _isDirectGiveItem;

        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Tag 34 is above 15, so its key takes two bytes: (34 &lt;&lt; 3) | 2 = 274, which as a
        /// varint is 0x92 0x02. A null l_name is skipped, and data without this tag leaves it null.
        /// </summary>
        [ProtoMember(34, IsRequired = false, Name = @"l_name", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public LString l_name
        {
            get { return _l_name; }
            set { _l_name = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = @"imageID", DataFormat = DataFormat.Default)]
        public string imageID
        {
            get { return _imageID; }
            set { _imageID = value; }
        }

        [ProtoMember(4, Name = @"dropItems", DataFormat = DataFormat.Default)]
        public List<TGameDropItem> dropItems
        {
            get { return _dropItems; }
        }

        /// <summary>
        /// TwosComplement on a long is a plain varint, so a drop of 1000 costs two bytes while a
        /// negative amount costs ten. The setters accept any pair, so no ordering between
        /// dropMinGameMoney and dropMaxGameMoney is kept here.
        /// </summary>
        [DefaultValue((long)0)]
        [ProtoMember(5, IsRequired = false, Name = @"dropMinGameMoney", DataFormat = DataFormat.TwosComplement)]
        public long dropMinGameMoney
        {
            get { return _dropMinGameMoney; }
            set { _dropMinGameMoney = value; }
        }

        [DefaultValue((long)0)]
        [ProtoMember(6, IsRequired = false, Name = @"dropMaxGameMoney", DataFormat = DataFormat.TwosComplement)]
        public long dropMaxGameMoney
        {
            get { return _dropMaxGameMoney; }
            set { _dropMaxGameMoney = value; }
        }

        [DefaultValue((long)0)]
        [ProtoMember(7, IsRequired = false, Name = @"dropEXP", DataFormat = DataFormat.TwosComplement)]
        public long dropEXP
        {
            get { return _dropEXP; }
            set { _dropEXP = value; }
        }

        [DefaultValue("")]
        [ProtoMember(8, IsRequired = false, Name = @"memo", DataFormat = DataFormat.Default)]
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

        /// <summary>
        /// Zero is the default and is not written, so a maxHP of 0 and data lacking tag 9 read back
        /// the same.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = @"maxHP", DataFormat = DataFormat.TwosComplement)]
        public int maxHP
        {
            get { return _maxHP; }
            set { _maxHP = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(10, IsRequired = false, Name = @"maxMP", DataFormat = DataFormat.TwosComplement)]
        public int maxMP
        {
            get { return _maxMP; }
            set { _maxMP = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(11, IsRequired = false, Name = @"attack", DataFormat = DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack; }
            set { _attack = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(12, IsRequired = false, Name = @"defense", DataFormat = DataFormat.TwosComplement)]
        public int defense
        {
            get { return _defense; }
            set { _defense = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(13, IsRequired = false, Name = @"magicAttack", DataFormat = DataFormat.TwosComplement)]
        public int magicAttack
        {
            get { return _magicAttack; }
            set { _magicAttack = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(14, IsRequired = false, Name = @"magicDefense", DataFormat = DataFormat.TwosComplement)]
        public int magicDefense
        {
            get { return _magicDefense; }
            set { _magicDefense = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(15, IsRequired = false, Name = @"agility", DataFormat = DataFormat.TwosComplement)]
        public int agility
        {
            get { return _agility; }
            set { _agility = value; }
        }

        /// <summary>
        /// Tags above 15 need a two-byte key, so every nonzero value from lucky onward costs one
        /// byte more than the same value under tags 1 to 15.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(17, IsRequired = false, Name = @"lucky", DataFormat = DataFormat.TwosComplement)]
        public int lucky
        {
            get { return _lucky; }
            set { _lucky = value; }
        }

        /// <summary>
        /// minLevel and maxLevel are stored as given; no check here relates one to the other.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(18, IsRequired = false, Name = @"minLevel", DataFormat = DataFormat.TwosComplement)]
        public int minLevel
        {
            get { return _minLevel; }
            set { _minLevel = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(19, IsRequired = false, Name = @"maxLevel", DataFormat = DataFormat.TwosComplement)]
        public int maxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(20, IsRequired = false, Name = @"attackType", DataFormat = DataFormat.TwosComplement)]
        public int attackType
        {
            get { return _attackType; }
            set { _attackType = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(21, IsRequired = false, Name = @"moveSpeed", DataFormat = DataFormat.TwosComplement)]
        public int moveSpeed
        {
            get { return _moveSpeed; }
            set { _moveSpeed = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(22, IsRequired = false, Name = @"respawnTime", DataFormat = DataFormat.TwosComplement)]
        public int respawnTime
        {
            get { return _respawnTime; }
            set { _respawnTime = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(23, IsRequired = false, Name = @"moveStyle", DataFormat = DataFormat.TwosComplement)]
        public int moveStyle
        {
            get { return _moveStyle; }
            set { _moveStyle = value; }
        }

        /// <summary>
        /// Declared before collision although its tag, 25, is higher than collision's 24; writing
        /// follows tag number, so traits goes out after collision. Like dropItems, the list is
        /// readonly and filled by appending.
        /// </summary>
        [ProtoMember(25, Name = @"traits", DataFormat = DataFormat.Default)]
        public List<TGameMapEventCommand> traits
        {
            get { return _traits; }
        }

        [DefaultValue(false)]
        [ProtoMember(24, IsRequired = false, Name = @"collision", DataFormat = DataFormat.Default)]
        public bool collision
        {
            get { return _collision; }
            set { _collision = value; }
        }

        /// <summary>
        /// Stored as a four-byte fixed float; 0 is the default and is left out, so a zero
        /// attackTime and a missing tag 26 read back the same.
        /// </summary>
        [DefaultValue((float)0)]
        [ProtoMember(26, IsRequired = false, Name = @"attackTime", DataFormat = DataFormat.FixedSize)]
        public float attackTime
        {
            get { return _attackTime; }
            set { _attackTime = value; }
        }

        /// <summary>
        /// Written as an unsigned varint: 0 is skipped, and values above int.MaxValue still encode,
        /// taking five bytes.
        /// </summary>
        [DefaultValue((uint)0)]
        [ProtoMember(27, IsRequired = false, Name = @"teamTag", DataFormat = DataFormat.TwosComplement)]
        public uint teamTag
        {
            get { return _teamTag; }
            set { _teamTag = value; }
        }

        [DefaultValue(0L)]
        [ProtoMember(28, IsRequired = false, Name = @"consumeFatigue", DataFormat = DataFormat.TwosComplement)]
        public long consumeFatigue
        {
            get { return _consumeFatigue; }
            set { _consumeFatigue = value; }
        }

        [DefaultValue(32)]
        [ProtoMember(29, IsRequired = false, Name = @"attackRange", DataFormat = DataFormat.TwosComplement)]
        public int attackRange
        {
            get { return _attackRange; }
            set { _attackRange = value; }
        }

        /// <summary>
        /// A negative offset such as -4 is written as a ten-byte varint under TwosComplement,
        /// against one byte for 4.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(31, IsRequired = false, Name = @"attackOffsetX", DataFormat = DataFormat.TwosComplement)]
        public int attackOffsetX
        {
            get { return _attackOffsetX; }
            set { _attackOffsetX = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(32, IsRequired = false, Name = @"attackOffsetY", DataFormat = DataFormat.TwosComplement)]
        public int attackOffsetY
        {
            get { return _attackOffsetY; }
            set { _attackOffsetY = value; }
        }

        [DefaultValue(true)]
        [ProtoMember(33, IsRequired = false, Name = @"collisionWithMap", DataFormat = DataFormat.Default)]
        public bool collisionWithMap
        {
            get { return _collisionWithMap; }
            set { _collisionWithMap = value; }
        }

        [DefaultValue(false)]
        [ProtoMember(35, IsRequired = false, Name = @"isDirectGiveItem", DataFormat = DataFormat.Default)]
        public bool isDirectGiveItem
        {
            get { return _isDirectGiveItem; }
            set { _isDirectGiveItem = value; }
        }

        #region IExtensible Members

        private IExtension extensionObject;

        /// <summary>
        /// Hands protobuf-net the lazily created extension store; with createIfMissing false it can
        /// return null when no unknown fields were read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
