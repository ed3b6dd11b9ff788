/*
 * Defines two protobuf-net message contracts. TGameAnimation carries a name, an LString l_name, an
 * image ID, a persistentTeleport flag and an ordered list of TGameAnimationCommand entries. Each
 * command holds timing, motion, color, scale, collision, targeting and sound settings. Neither
 * class has logic: protobuf-net reads and writes them by the numeric tags in their ProtoMember
 * attributes, so those tags, not declaration order or property names, define the wire layout. A
 * member whose value equals its DefaultValue is left off the wire and takes its field initializer
 * when read, so each initializer and DefaultValue pair must agree.
 */
using network;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace network
{
    /// <summary>
    /// The command class enforces no ranges and no relations between its fields, such as start
    /// versus end scale or a collision radius against a collision count. Every setter stores
    /// exactly the value it is given.
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"TGameAnimationCommand")]
    public class TGameAnimationCommand : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Floats use DataFormat.FixedSize, so a non-default value always costs a key plus 4 bytes.
        /// For tag 1 the key is (1&lt;&lt;3)|5 = 13, one byte, so a time of 0.5 encodes in 5 bytes
        /// while 0 is skipped entirely.
        /// </summary>
        private float _time = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(1, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float time
        {
            get { return _time; }
            set { _time = value; }
        }
        /// <summary>
        /// Ints with TwosComplement are varints: values 0 to 127 take one byte after the key, but
        /// any negative value takes 10 bytes because it is sign-extended to 64 bits.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private float _moveSpeedX = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(3, IsRequired = false, Name = @"moveSpeedX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float moveSpeedX
        {
            get { return _moveSpeedX; }
            set { _moveSpeedX = value; }
        }
        private float _moveSpeedY = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(4, IsRequired = false, Name = @"moveSpeedY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float moveSpeedY
        {
            get { return _moveSpeedY; }
            set { _moveSpeedY = value; }
        }
        private float _gravityX = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(5, IsRequired = false, Name = @"gravityX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float gravityX
        {
            get { return _gravityX; }
            set { _gravityX = value; }
        }
        private float _gravityY = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(6, IsRequired = false, Name = @"gravityY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float gravityY
        {
            get { return _gravityY; }
            set { _gravityY = value; }
        }
        /// <summary>
        /// Colors are uint varints, so small values stay compact but a value with its top bits set
        /// takes 5 bytes. The default 0 is not written.
        /// </summary>
        private uint _startColor = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMember(7, IsRequired = false, Name = @"startColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint startColor
        {
            get { return _startColor; }
            set { _startColor = value; }
        }
        private uint _endColor = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMember(8, IsRequired = false, Name = @"endColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint endColor
        {
            get { return _endColor; }
            set { _endColor = value; }
        }
        private float _startDirOffsetX = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(9, IsRequired = false, Name = @"startDirOffsetX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float startDirOffsetX
        {
            get { return _startDirOffsetX; }
            set { _startDirOffsetX = value; }
        }
        private float _startDirOffsetY = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(10, IsRequired = false, Name = @"startDirOffsetY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float startDirOffsetY
        {
            get { return _startDirOffsetY; }
            set { _startDirOffsetY = value; }
        }
        private float _randomOffsetX = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(11, IsRequired = false, Name = @"randomOffsetX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float randomOffsetX
        {
            get { return _randomOffsetX; }
            set { _randomOffsetX = value; }
        }
        private float _randomOffsetY = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(12, IsRequired = false, Name = @"randomOffsetY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float randomOffsetY
        {
            get { return _randomOffsetY; }
            set { _randomOffsetY = value; }
        }
        /// <summary>
        /// collisionOffsetX and collisionOffsetY use tags 36 and 37 although they are declared
        /// between tags 12 and 13. Only the tag identifies a member, so moving the declaration is
        /// harmless but renumbering breaks existing data. Tags above 15 need a two-byte key:
        /// (36&lt;&lt;3)|5 = 293.
        /// </summary>
        private float _collisionOffsetX = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(36, IsRequired = false, Name = @"collisionOffsetX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float collisionOffsetX
        {
            get { return _collisionOffsetX; }
            set { _collisionOffsetX = value; }
        }
        private float _collisionOffsetY = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(37, IsRequired = false, Name = @"collisionOffsetY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float collisionOffsetY
        {
            get { return _collisionOffsetY; }
            set { _collisionOffsetY = value; }
        }
        private float _collisionRadius = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(13, IsRequired = false, Name = @"collisionRadius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float collisionRadius
        {
            get { return _collisionRadius; }
            set { _collisionRadius = value; }
        }
        /// <summary>
        /// Because 0 is the default and is omitted, a reader cannot tell an explicit 0 from an
        /// absent field; both read back as 0.
        /// </summary>
        private int _collisionAnimationID = default(int);
        [ProtoMember(14, IsRequired = false, Name = @"collisionAnimationID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int collisionAnimationID
        {
            get { return _collisionAnimationID; }
            set { _collisionAnimationID = value; }
        }
        /// <summary>
        /// Start and end scales default to 0 like every float here, not to 1, and nothing in this
        /// class substitutes another value when they are absent.
        /// </summary>
        private float _startScaleX = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(15, IsRequired = false, Name = @"startScaleX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float startScaleX
        {
            get { return _startScaleX; }
            set { _startScaleX = value; }
        }
        private float _startScaleY = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(16, IsRequired = false, Name = @"startScaleY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float startScaleY
        {
            get { return _startScaleY; }
            set { _startScaleY = value; }
        }
        private float _endScaleX = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(17, IsRequired = false, Name = @"endScaleX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float endScaleX
        {
            get { return _endScaleX; }
            set { _endScaleX = value; }
        }
        private float _endScaleY = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(18, IsRequired = false, Name = @"endScaleY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float endScaleY
        {
            get { return _endScaleY; }
            set { _endScaleY = value; }
        }
        /// <summary>
        /// protobuf-net does not write a null string, so a null assigned here reads back as the
        /// initializer value, not as null.
        /// </summary>
        private string _actionName = "";
        [DefaultValue("")]
        [ProtoMember(19, IsRequired = false, Name = @"actionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string actionName
        {
            get { return _actionName; }
            set { _actionName = value; }
        }
        private float _lifetime = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(20, IsRequired = false, Name = @"lifetime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float lifetime
        {
            get { return _lifetime; }
            set { _lifetime = value; }
        }
        private uint _targetFlashColor = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMember(21, IsRequired = false, Name = @"targetFlashColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint targetFlashColor
        {
            get { return _targetFlashColor; }
            set { _targetFlashColor = value; }
        }
        private float _targetFlashTime = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(22, IsRequired = false, Name = @"targetFlashTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float targetFlashTime
        {
            get { return _targetFlashTime; }
            set { _targetFlashTime = value; }
        }
        private string _soundID = "";
        [DefaultValue("")]
        [ProtoMember(23, IsRequired = false, Name = @"soundID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string soundID
        {
            get { return _soundID; }
            set { _soundID = value; }
        }
        private float _startOffsetX = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(24, IsRequired = false, Name = @"startOffsetX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float startOffsetX
        {
            get { return _startOffsetX; }
            set { _startOffsetX = value; }
        }
        private float _startOffsetY = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(25, IsRequired = false, Name = @"startOffsetY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float startOffsetY
        {
            get { return _startOffsetY; }
            set { _startOffsetY = value; }
        }
        /// <summary>
        /// Bools are one-byte varints, and with a false default only true is written. For tag 26
        /// the key (26&lt;&lt;3)|0 = 208 needs two bytes, so true costs 3 bytes.
        /// </summary>
        private bool _deleteOnCollision = default(bool);
        [DefaultValue(default(bool))]
        [ProtoMember(26, IsRequired = false, Name = @"deleteOnCollision", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool deleteOnCollision
        {
            get { return _deleteOnCollision; }
            set { _deleteOnCollision = value; }
        }
        private bool _collisionWall = default(bool);
        [DefaultValue(default(bool))]
        [ProtoMember(27, IsRequired = false, Name = @"collisionWall", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool collisionWall
        {
            get { return _collisionWall; }
            set { _collisionWall = value; }
        }
        /// <summary>
        /// The default of 1 appears in both the initializer and DefaultValue: 1 is left off the
        /// wire, and a reader that finds no tag 30 keeps the initializer's 1. If only one of the
        /// two changed, a value equal to the new DefaultValue would be skipped on write and read
        /// back as the old initializer.
        /// </summary>
        private int _maxCollisions = (int)1;
        [ProtoMember(30, IsRequired = false, Name = @"maxCollisions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)1)]
        public int maxCollisions
        {
            get { return _maxCollisions; }
            set { _maxCollisions = value; }
        }
        private bool _rotationToDir = default(bool);
        [ProtoMember(28, IsRequired = false, Name = @"rotationToDir", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool rotationToDir
        {
            get { return _rotationToDir; }
            set { _rotationToDir = value; }
        }
        /// <summary>
        /// rotationByFront is a float at tag 34, stored independently of the bool rotationToDir at
        /// tag 28; neither setter touches the other.
        /// </summary>
        private float _rotationByFront = default(float);
        [DefaultValue(default(float))]
        [ProtoMember(34, IsRequired = false, Name = @"rotationByFront", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float rotationByFront
        {
            get { return _rotationByFront; }
            set { _rotationByFront = value; }
        }
        /// <summary>
        /// With -1 as the default, the common value costs nothing on the wire. Any other negative
        /// value is written as a 10-byte varint plus a two-byte key, since tag 29 gives
        /// (29&lt;&lt;3)|0 = 232.
        /// </summary>
        private int _playCommonEventID = (int)-1;
        [DefaultValue((int)-1)]
        [ProtoMember(29, IsRequired = false, Name = @"playCommonEventID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playCommonEventID
        {
            get { return _playCommonEventID; }
            set { _playCommonEventID = value; }
        }
        /// <summary>
        /// The three include flags are independent. Only includeEnemy defaults to true, so for it
        /// false is what gets written and true is skipped. Any other reader of this message must
        /// use the same default, or an absent tag 33 will be read as false.
        /// </summary>
        private bool _includeSelf = default(bool);
        [DefaultValue(default(bool))]
        [ProtoMember(31, IsRequired = false, Name = @"includeSelf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool includeSelf
        {
            get { return _includeSelf; }
            set { _includeSelf = value; }
        }
        private bool _includeSameTeam = default(bool);
        [DefaultValue(default(bool))]
        [ProtoMember(32, IsRequired = false, Name = @"includeSameTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool includeSameTeam
        {
            get { return _includeSameTeam; }
            set { _includeSameTeam = value; }
        }
        private bool _includeEnemy = (bool)true;
        [DefaultValue((bool)true)]
        [ProtoMember(33, IsRequired = false, Name = @"includeEnemy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool includeEnemy
        {
            get { return _includeEnemy; }
            set { _includeEnemy = value; }
        }
        private bool _followUnit = default(bool);
        [DefaultValue(default(bool))]
        [ProtoMember(35, IsRequired = false, Name = @"followUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool followUnit
        {
            get { return _followUnit; }
            set { _followUnit = value; }
        }
        private bool _sortingBack = default(bool);
        [DefaultValue(default(bool))]
        [ProtoMember(38, IsRequired = false, Name = @"sortingBack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool sortingBack
        {
            get { return _sortingBack; }
            set { _sortingBack = value; }
        }
        private bool _directionSync = default(bool);
        [DefaultValue(default(bool))]
        [ProtoMember(39, IsRequired = false, Name = @"directionSync", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool directionSync
        {
            get { return _directionSync; }
            set { _directionSync = value; }
        }
        /// <summary>
        /// extensionObject starts null and is created through Extensible.GetExtensionObject only
        /// when createIfMissing is true. protobuf-net asks for this when it meets a tag this class
        /// does not declare, and it writes those stored bytes back on serialization.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// No member of TGameAnimation uses tag 1, so any tag 1 found in incoming data is kept in the
    /// extension object rather than dropped.
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"TGameAnimation")]
    public class TGameAnimation : global::ProtoBuf.IExtensible
    {
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// l_name is null by default, and a null LString is not written. It sits at tag 6 beside
        /// the plain string name at tag 2, and this class does not keep the two in step.
        /// </summary>
        private LString _l_name = null;
        [DefaultValue(null)]
        [ProtoMember(6, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LString l_name
        {
            get { return _l_name; }
            set { _l_name = value; }
        }
        private string _imageID = "";
        [ProtoMember(3, IsRequired = false, Name = @"imageID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string imageID
        {
            get { return _imageID; }
            set { _imageID = value; }
        }
        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net fills it by appending to the
        /// existing instance; merging into an object that already holds commands adds to them. Each
        /// element is written as its own length-prefixed tag-4 entry, in list order.
        /// </summary>
        private readonly List<TGameAnimationCommand> _commands = new List<TGameAnimationCommand>();
        [ProtoMember(4, Name = @"commands", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TGameAnimationCommand> commands
        {
            get { return _commands; }
        }

        private bool _persistentTeleport = default(bool);
        [ProtoMember(5, IsRequired = false, Name = @"persistentTeleport", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool persistentTeleport
        {
            get { return _persistentTeleport; }
            set { _persistentTeleport = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
