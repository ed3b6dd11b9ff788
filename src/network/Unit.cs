/*
 * Declares TUnit, a protobuf-net message that describes one unit through scalar fields plus three
 * nested messages (TUnitClothes, TUnitBase, TUnitBuffs), which stay null until assigned or read.
 * The class has no behaviour: the protobuf-net runtime reads and writes each property through its
 * ProtoMember tag. It skips optional values equal to their DefaultValue, and when a tag is absent
 * it leaves the initializer value in place. Property order in the class does not follow tag order.
 * Tags run from 1 to 52 with gaps, and the wire uses only the tag, so a tag must never be changed
 * or reused.
 */
namespace network
{
    using global::System;
    using global::System.ComponentModel;

    [Serializable(), global::ProtoBuf.ProtoContract(Name=@"TUnit")]
    public class TUnit : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// id and playerID are longs written as TwosComplement varints: values up to 127 fit in one
        /// byte, and any negative id takes ten bytes.
        /// </summary>
        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _state = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private string _name = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// A uint with TwosComplement is a plain unsigned varint: 0 is the default and is omitted,
        /// values up to 127 take one byte, and the top of the 32-bit range takes five.
        /// </summary>
        private uint _nameColor = default(uint);
        /// <summary>
        /// Declared after name but bound to tag 14; its place in the class has no effect on the
        /// wire, which identifies it only by that tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"nameColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint nameColor
        {
            get { return _nameColor; }
            set { _nameColor = value; }
        }
        private float _posX = default(float);
        /// <summary>
        /// Position and direction use FixedSize, so each non-zero value always costs four bytes
        /// plus its tag; a value of exactly 0 is the default and is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float posX
        {
            get { return _posX; }
            set { _posX = value; }
        }
        private float _posY = default(float);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        private float _dirX = default(float);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dirX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float dirX
        {
            get { return _dirX; }
            set { _dirX = value; }
        }
        private float _dirY = default(float);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dirY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float dirY
        {
            get { return _dirY; }
            set { _dirY = value; }
        }
        private int _hp = default(int);
        /// <summary>
        /// hp and maxHP, like mp and maxMP, are independent fields with no check between them in
        /// this class, so a read can yield hp greater than maxHP or a negative hp.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        private int _maxHP = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxHP
        {
            get { return _maxHP; }
            set { _maxHP = value; }
        }
        private int _mp = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"mp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mp
        {
            get { return _mp; }
            set { _mp = value; }
        }
        private int _maxMP = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"maxMP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxMP
        {
            get { return _maxMP; }
            set { _maxMP = value; }
        }
        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _enemyTag = default(int);
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"enemyTag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int enemyTag
        {
            get { return _enemyTag; }
            set { _enemyTag = value; }
        }
        private int _moveSpeed = default(int);
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moveSpeed
        {
            get { return _moveSpeed; }
            set { _moveSpeed = value; }
        }
        private long _playerID = default(long);
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }
        private int _dataEventX = default(int);
        /// <summary>
        /// dataEventX and dataEventY use tags 32 and 33, while oldDataCharID and oldDataNPCID
        /// further down use 30 and 31, so reading the class top to bottom does not give the tag
        /// sequence.
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"dataEventX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dataEventX
        {
            get { return _dataEventX; }
            set { _dataEventX = value; }
        }
        private int _dataEventY = default(int);
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"dataEventY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dataEventY
        {
            get { return _dataEventY; }
            set { _dataEventY = value; }
        }
        private int _dataCharID = default(int);
        /// <summary>
        /// Separate from oldDataCharID at tag 30, which is a string; the two are distinct fields on
        /// the wire, and a reader fills only the tag that was sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"dataCharID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dataCharID
        {
            get { return _dataCharID; }
            set { _dataCharID = value; }
        }
        private uint _imagePartX = default(uint);
        /// <summary>
        /// The four imagePart values are uints, so they cannot hold a negative number; each is an
        /// unsigned varint that is omitted when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"imagePartX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint imagePartX
        {
            get { return _imagePartX; }
            set { _imagePartX = value; }
        }
        private uint _imagePartY = default(uint);
        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"imagePartY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint imagePartY
        {
            get { return _imagePartY; }
            set { _imagePartY = value; }
        }
        private uint _imagePartWidth = default(uint);
        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"imagePartWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint imagePartWidth
        {
            get { return _imagePartWidth; }
            set { _imagePartWidth = value; }
        }
        private uint _imagePartHeight = default(uint);
        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"imagePartHeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint imagePartHeight
        {
            get { return _imagePartHeight; }
            set { _imagePartHeight = value; }
        }
        private uint _collisionTag = default(uint);
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"collisionTag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint collisionTag
        {
            get { return _collisionTag; }
            set { _collisionTag = value; }
        }
        private bool _autoMove = default(bool);
        /// <summary>
        /// Each bool is written as a one-byte varint only when true; false is the default and is
        /// left out, so a reader cannot tell an explicit false from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"autoMove", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool autoMove
        {
            get { return _autoMove; }
            set { _autoMove = value; }
        }
        private bool _fixDirection = default(bool);
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"fixDirection", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool fixDirection
        {
            get { return _fixDirection; }
            set { _fixDirection = value; }
        }
        private bool _idleAction = default(bool);
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"idleAction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool idleAction
        {
            get { return _idleAction; }
            set { _idleAction = value; }
        }
        private bool _walkAction = default(bool);
        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"walkAction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool walkAction
        {
            get { return _walkAction; }
            set { _walkAction = value; }
        }
        private TUnitClothes _clothes = null;
        /// <summary>
        /// Nested message field: it stays null when tag 44 is absent and is not written while null,
        /// so a consumer must check for null before reading any of its slots. When present it is
        /// length-prefixed and decoded as a TUnitClothes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"clothes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TUnitClothes clothes
        {
            get { return _clothes; }
            set { _clothes = value; }
        }
        private uint _teamTag = default(uint);
        [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"teamTag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint teamTag
        {
            get { return _teamTag; }
            set { _teamTag = value; }
        }
        private bool _dead = default(bool);
        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"dead", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool dead
        {
            get { return _dead; }
            set { _dead = value; }
        }
        private bool _enableTouch = default(bool);
        [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"enableTouch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool enableTouch
        {
            get { return _enableTouch; }
            set { _enableTouch = value; }
        }
        private long _partyID = default(long);
        [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"partyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long partyID
        {
            get { return _partyID; }
            set { _partyID = value; }
        }
        private string _oldDataCharID = "";
        /// <summary>
        /// oldDataCharID, oldDataNPCID and imageID default to an empty string; an empty value is
        /// not sent, and an absent tag leaves the empty initializer value in place.
        /// </summary>
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"oldDataCharID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string oldDataCharID
        {
            get { return _oldDataCharID; }
            set { _oldDataCharID = value; }
        }
        private string _oldDataNPCID = "";
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"oldDataNPCID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string oldDataNPCID
        {
            get { return _oldDataNPCID; }
            set { _oldDataNPCID = value; }
        }
        private string _imageID = "";
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"imageID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string imageID
        {
            get { return _imageID; }
            set { _imageID = value; }
        }
        private TUnitBase _base = null;
        [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"base", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TUnitBase @base
        {
            get { return _base; }
            set { _base = value; }
        }
        private TUnitBuffs _buffs = null;
        /// <summary>
        /// Holds a TUnitBuffs wrapper instead of a list, so null means no buffs message was sent,
        /// while a non-null wrapper is written as its own nested message even when its list is
        /// empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TUnitBuffs buffs
        {
            get { return _buffs; }
            set { _buffs = value; }
        }
        /// <summary>
        /// The only negative default in this class: -1 is omitted on write, so a unit left at -1
        /// sends nothing for tag 52, 0 is written as one byte, and any other negative value, such
        /// as -2, takes ten bytes as a sign-extended varint.
        /// </summary>
        private int _startCondition = (int)-1;
        [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"startCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)-1)]
        public int startCondition
        {
            get { return _startCondition; }
            set { _startCondition = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Same lazily created unknown-field store as the other messages; if a peer sends a tag
            // this class does not declare, such as 4 or 15, protobuf-net keeps it here.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
