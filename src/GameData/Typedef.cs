/*
 * Defines protobuf-net data contracts for tilesets, animations and their per-step commands, and
 * traits. These are plain property bags that only store values. Each property maps to a numbered
 * protobuf field, and the number, not the property name, identifies it on the wire, so numbers
 * must stay fixed while names can change. An Animation holds an ordered list of AnimationCommand
 * sub-messages, and a Tileset holds GamePanorama and LocalizedString sub-messages. Each of the
 * four classes keeps an extension object, so fields it doesn't declare are kept through a read
 * followed by a write.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace GameData
{
    /// <summary>
    /// The contract name sets the message name in a generated .proto schema; the binary encoding
    /// uses only the field numbers below. System.Serializable also allows .NET runtime serializers
    /// to handle the type.
    /// </summary>
    [ProtoContract(Name = @"TGameTileset")]
    [System.Serializable]
    public class Tileset : IExtensible
    {
        /// <summary>
        /// Starts as the value returned by Localization.StringTable.GetString34(), not a literal.
        /// If the stream has no field 2, this initializer value is what the reader sees, because
        /// protobuf-net only assigns fields that are present.
        /// </summary>
        private string _name = global::Localization.StringTable.GetString34();

        /// <summary>
        /// Field numbers in this class start at 2. A field 1 found in incoming data has no member
        /// here, so it goes into the extension object instead of being lost.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// A nested LocalizedString sub-message. While it is null, nothing is written for field 27,
        /// and reading data without that field leaves it null.
        /// </summary>
        private LocalizedString _l_name = null;

        /// <summary>
        /// Field 27 comes after the other scalar members in numbering but sits here in the class.
        /// Declaration order has no effect on the encoding, which protobuf-net writes by field
        /// number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public LocalizedString l_name
        {
            get
            {
                return _l_name;
            }

            set
            {
                _l_name = value;
            }
        }

        /// <summary>
        /// Same pattern as the name field. With DefaultValue(""), a value equal to "" is left out
        /// of the output, and a missing field keeps the initializer's value.
        /// </summary>
        private string _imageID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"imageID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string imageID
        {
            get
            {
                return _imageID;
            }

            set
            {
                _imageID = value;
            }
        }

        /// <summary>
        /// The seven autoTileNID properties (fields 4 to 10) are independent string slots with
        /// identical serialization rules. Nothing here checks or links their contents.
        /// </summary>
        private string _autoTile1ID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"autoTile1ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string autoTile1ID
        {
            get
            {
                return _autoTile1ID;
            }

            set
            {
                _autoTile1ID = value;
            }
        }

        private string _autoTile2ID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"autoTile2ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string autoTile2ID
        {
            get
            {
                return _autoTile2ID;
            }

            set
            {
                _autoTile2ID = value;
            }
        }

        private string _autoTile3ID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"autoTile3ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string autoTile3ID
        {
            get
            {
                return _autoTile3ID;
            }

            set
            {
                _autoTile3ID = value;
            }
        }

        private string _autoTile4ID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"autoTile4ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string autoTile4ID
        {
            get
            {
                return _autoTile4ID;
            }

            set
            {
                _autoTile4ID = value;
            }
        }

        private string _autoTile5ID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"autoTile5ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string autoTile5ID
        {
            get
            {
                return _autoTile5ID;
            }

            set
            {
                _autoTile5ID = value;
            }
        }

        private string _autoTile6ID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"autoTile6ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string autoTile6ID
        {
            get
            {
                return _autoTile6ID;
            }

            set
            {
                _autoTile6ID = value;
            }
        }

        private string _autoTile7ID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"autoTile7ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string autoTile7ID
        {
            get
            {
                return _autoTile7ID;
            }

            set
            {
                _autoTile7ID = value;
            }
        }

        /// <summary>
        /// Read-only, created by the initializer, so it is never null. protobuf-net fills it
        /// through the getter by adding items. Reading into an instance that already holds items
        /// appends to them rather than replacing them.
        /// </summary>
        private readonly List<bool> _movables = new List<bool>();

        /// <summary>
        /// No IsPacked is set, so each bool is written as its own key and value. For example, 100
        /// entries cost 100 × (1-byte key + 1-byte value) = 200 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"movables", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<bool> movables
        {
            get
            {
                return _movables;
            }
        }

        /// <summary>
        /// Another getter-only list with the same append-on-read behaviour as movables. Nothing in
        /// this class ties its length to the other per-tile lists; any matching of indexes is up to
        /// the code that uses them.
        /// </summary>
        private readonly List<uint> _movables4Ways = new List<uint>();

        /// <summary>
        /// TwosComplement on a uint writes each element as a plain varint. Small values take fewer
        /// bytes: 5 takes one byte, 300 takes two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"movables4Ways", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> movables4Ways
        {
            get
            {
                return _movables4Ways;
            }
        }

        /// <summary>
        /// Getter-only, so a caller replaces contents with Clear and AddRange, not by assignment.
        /// Element order is preserved across a write and a read.
        /// </summary>
        private readonly List<uint> _priorities = new List<uint>();

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"priorities", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> priorities
        {
            get
            {
                return _priorities;
            }
        }

        /// <summary>
        /// Encoded like priorities: one key plus a varint per element, since the list isn't packed.
        /// </summary>
        private readonly List<uint> _bushes = new List<uint>();

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"bushes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> bushes
        {
            get
            {
                return _bushes;
            }
        }

        /// <summary>
        /// The property is Tag while the wire name stays "tag". Only the number 15 matters for the
        /// binary form, so renaming the property leaves stored data readable.
        /// </summary>
        private readonly List<uint> _tag = new List<uint>();

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"tag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> Tag
        {
            get
            {
                return _tag;
            }
        }

        /// <summary>
        /// Field 16 is the first number here that needs a two-byte key on the wire. Fields 1 to 15
        /// fit in one byte, so the higher-numbered fields cost one byte more each.
        /// </summary>
        private string _fogID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"fogID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string FogId
        {
            get
            {
                return _fogID;
            }

            set
            {
                _fogID = value;
            }
        }

        /// <summary>
        /// Each panorama slot has a string id field and a separate GamePanorama sub-message field.
        /// Both are read and written independently; nothing in this class keeps them consistent.
        /// </summary>
        private string _panorama1ID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"panorama1ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string panorama1ID
        {
            get
            {
                return _panorama1ID;
            }

            set
            {
                _panorama1ID = value;
            }
        }

        /// <summary>
        /// Null by default and then not written. A non-null value is encoded as a length-prefixed
        /// nested message under field 18.
        /// </summary>
        private GamePanorama _panorama1 = null;

        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"panorama1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public GamePanorama panorama1
        {
            get
            {
                return _panorama1;
            }

            set
            {
                _panorama1 = value;
            }
        }

        /// <summary>
        /// Second id/object pair (fields 19 and 20), handled the same way as the first.
        /// </summary>
        private string _panorama2ID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"panorama2ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string panorama2ID
        {
            get
            {
                return _panorama2ID;
            }

            set
            {
                _panorama2ID = value;
            }
        }

        private GamePanorama _panorama2 = null;

        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"panorama2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public GamePanorama panorama2
        {
            get
            {
                return _panorama2;
            }

            set
            {
                _panorama2 = value;
            }
        }

        /// <summary>
        /// Third id/object pair, fields 21 and 22.
        /// </summary>
        private string _panorama3ID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"panorama3ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string panorama3ID
        {
            get
            {
                return _panorama3ID;
            }

            set
            {
                _panorama3ID = value;
            }
        }

        private GamePanorama _panorama3 = null;

        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"panorama3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public GamePanorama panorama3
        {
            get
            {
                return _panorama3;
            }

            set
            {
                _panorama3 = value;
            }
        }

        /// <summary>
        /// Fourth id/object pair, fields 23 and 24.
        /// </summary>
        private string _panorama4ID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"panorama4ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string panorama4ID
        {
            get
            {
                return _panorama4ID;
            }

            set
            {
                _panorama4ID = value;
            }
        }

        private GamePanorama _panorama4 = null;

        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"panorama4", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public GamePanorama panorama4
        {
            get
            {
                return _panorama4;
            }

            set
            {
                _panorama4 = value;
            }
        }

        /// <summary>
        /// Fifth id/object pair, fields 25 and 26. The numbers continue in steps of one from
        /// panorama1ID, which leaves 27 for l_name.
        /// </summary>
        private string _panorama5ID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"panorama5ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string panorama5ID
        {
            get
            {
                return _panorama5ID;
            }

            set
            {
                _panorama5ID = value;
            }
        }

        private GamePanorama _panorama5 = null;

        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"panorama5", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public GamePanorama panorama5
        {
            get
            {
                return _panorama5;
            }

            set
            {
                _panorama5 = value;
            }
        }
        /// <summary>
        /// Created lazily by protobuf-net when it meets an unknown field or a caller asks with
        /// createIfMissing true. It holds that raw field data so it can be written back out
        /// unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is hidden from the public surface of Tileset.
        /// It delegates to Extensible.GetExtensionObject, which allocates the backing store only
        /// when createIfMissing is true and otherwise may return null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Fields 1 to 39 are all used here, but not in declaration order. For example, 36 and 37 sit
    /// between 12 and 13, and 30 follows 27. New members need an unused number, never a reused one.
    /// </summary>
    [ProtoContract(Name = @"TGameAnimationCommand")]
    [System.Serializable]
    public class AnimationCommand : IExtensible
    {
        /// <summary>
        /// FixedSize on a float writes exactly four bytes after the key, so any value other than
        /// the default 0 costs five bytes with its one-byte key.
        /// </summary>
        private float _time;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float Time
        {
            get
            {
                return _time;
            }

            set
            {
                _time = value;
            }
        }

        /// <summary>
        /// Written as a varint with TwosComplement. Zero is omitted by the default. A negative
        /// value is sign-extended to 64 bits and takes ten bytes, while 3 takes one.
        /// </summary>
        private int _type;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Like the other float members, it defaults to 0 with no initializer; a missing field
        /// reads back as 0.
        /// </summary>
        private float _moveSpeedX;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"moveSpeedX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float moveSpeedX
        {
            get
            {
                return _moveSpeedX;
            }

            set
            {
                _moveSpeedX = value;
            }
        }

        private float _moveSpeedY;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"moveSpeedY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float moveSpeedY
        {
            get
            {
                return _moveSpeedY;
            }

            set
            {
                _moveSpeedY = value;
            }
        }

        /// <summary>
        /// The gravity pair follows the same four-byte float encoding as the speeds.
        /// </summary>
        private float _gravityX;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"gravityX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float gravityX
        {
            get
            {
                return _gravityX;
            }

            set
            {
                _gravityX = value;
            }
        }

        private float _gravityY;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"gravityY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float gravityY
        {
            get
            {
                return _gravityY;
            }

            set
            {
                _gravityY = value;
            }
        }

        /// <summary>
        /// An unsigned varint with a default of 0. The attribute uses the long literal 0L while the
        /// property is uint, so the default is expressed as a long here.
        /// </summary>
        private uint _startColor;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"startColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0L)]
        public uint startColor
        {
            get
            {
                return _startColor;
            }

            set
            {
                _startColor = value;
            }
        }

        /// <summary>
        /// Same encoding and default as startColor. The two are stored as separate fields 7 and 8
        /// with no relationship enforced.
        /// </summary>
        private uint _endColor;

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"endColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0L)]
        public uint endColor
        {
            get
            {
                return _endColor;
            }

            set
            {
                _endColor = value;
            }
        }

        /// <summary>
        /// Two float offsets, fields 9 and 10. They are only written when they differ from 0.
        /// </summary>
        private float _startDirOffsetX;

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"startDirOffsetX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float startDirOffsetX
        {
            get
            {
                return _startDirOffsetX;
            }

            set
            {
                _startDirOffsetX = value;
            }
        }

        private float _startDirOffsetY;

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"startDirOffsetY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float startDirOffsetY
        {
            get
            {
                return _startDirOffsetY;
            }

            set
            {
                _startDirOffsetY = value;
            }
        }

        /// <summary>
        /// A second offset pair stored the same way; nothing here combines it with the others.
        /// </summary>
        private float _randomOffsetX;

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"randomOffsetX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float randomOffsetX
        {
            get
            {
                return _randomOffsetX;
            }

            set
            {
                _randomOffsetX = value;
            }
        }

        private float _randomOffsetY;

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"randomOffsetY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float randomOffsetY
        {
            get
            {
                return _randomOffsetY;
            }

            set
            {
                _randomOffsetY = value;
            }
        }

        /// <summary>
        /// Numbered 36 but declared next to the other offsets. As a field above 15, it needs a
        /// two-byte key, so a nonzero value costs 2 + 4 = 6 bytes.
        /// </summary>
        private float _collisionOffsetX;

        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name = @"collisionOffsetX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float collisionOffsetX
        {
            get
            {
                return _collisionOffsetX;
            }

            set
            {
                _collisionOffsetX = value;
            }
        }

        /// <summary>
        /// Paired with collisionOffsetX under number 37, with the same six-byte cost when nonzero.
        /// </summary>
        private float _collisionOffsetY;

        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = @"collisionOffsetY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float collisionOffsetY
        {
            get
            {
                return _collisionOffsetY;
            }

            set
            {
                _collisionOffsetY = value;
            }
        }

        /// <summary>
        /// Field 13, a one-byte key float. A radius of exactly 0 is omitted and reads back as 0.
        /// </summary>
        private float _collisionRadius;

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"collisionRadius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float collisionRadius
        {
            get
            {
                return _collisionRadius;
            }

            set
            {
                _collisionRadius = value;
            }
        }

        /// <summary>
        /// A plain int reference stored as a varint. A default of 0 means an absent field and an
        /// explicit 0 cannot be told apart after reading.
        /// </summary>
        private int _collisionAnimationID;

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"collisionAnimationID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int collisionAnimationID
        {
            get
            {
                return _collisionAnimationID;
            }

            set
            {
                _collisionAnimationID = value;
            }
        }

        /// <summary>
        /// All four scale floats default to 0, not 1. A command read from data without these fields
        /// therefore holds 0 for each one.
        /// </summary>
        private float _startScaleX;

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"startScaleX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float startScaleX
        {
            get
            {
                return _startScaleX;
            }

            set
            {
                _startScaleX = value;
            }
        }

        private float _startScaleY;

        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"startScaleY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float startScaleY
        {
            get
            {
                return _startScaleY;
            }

            set
            {
                _startScaleY = value;
            }
        }

        private float _endScaleX;

        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"endScaleX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float endScaleX
        {
            get
            {
                return _endScaleX;
            }

            set
            {
                _endScaleX = value;
            }
        }

        private float _endScaleY;

        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"endScaleY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float endScaleY
        {
            get
            {
                return _endScaleY;
            }

            set
            {
                _endScaleY = value;
            }
        }

        /// <summary>
        /// Initialized from the same StringTable call as the other string members, with a
        /// DefaultValue of "" deciding when the field is skipped on write.
        /// </summary>
        private string _actionName = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"actionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string actionName
        {
            get
            {
                return _actionName;
            }

            set
            {
                _actionName = value;
            }
        }

        /// <summary>
        /// A float like time. Being 0 by default, it is not written unless set.
        /// </summary>
        private float _lifetime;

        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"lifetime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float lifetime
        {
            get
            {
                return _lifetime;
            }

            set
            {
                _lifetime = value;
            }
        }

        /// <summary>
        /// A colour-like uint at field 21, with the same varint encoding and zero default as
        /// startColor.
        /// </summary>
        private uint _targetFlashColor;

        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"targetFlashColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0L)]
        public uint targetFlashColor
        {
            get
            {
                return _targetFlashColor;
            }

            set
            {
                _targetFlashColor = value;
            }
        }

        /// <summary>
        /// A four-byte float at field 22, written only when nonzero.
        /// </summary>
        private float _targetFlashTime;

        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"targetFlashTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float targetFlashTime
        {
            get
            {
                return _targetFlashTime;
            }

            set
            {
                _targetFlashTime = value;
            }
        }

        /// <summary>
        /// A string reference at field 23. When set to null, protobuf-net writes nothing for it,
        /// and a reader then keeps the initializer value.
        /// </summary>
        private string _soundID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"soundID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string soundID
        {
            get
            {
                return _soundID;
            }

            set
            {
                _soundID = value;
            }
        }

        /// <summary>
        /// Field 24 and 25 floats, distinct from startDirOffsetX/Y and randomOffsetX/Y; each pair
        /// is stored under its own numbers.
        /// </summary>
        private float _startOffsetX;

        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"startOffsetX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float startOffsetX
        {
            get
            {
                return _startOffsetX;
            }

            set
            {
                _startOffsetX = value;
            }
        }

        private float _startOffsetY;

        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"startOffsetY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float startOffsetY
        {
            get
            {
                return _startOffsetY;
            }

            set
            {
                _startOffsetY = value;
            }
        }

        /// <summary>
        /// A bool stored as a one-byte varint. Only true is written, since false matches the
        /// default.
        /// </summary>
        private bool _deleteOnCollision = false;

        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"deleteOnCollision", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(false)]
        public bool deleteOnCollision
        {
            get
            {
                return _deleteOnCollision;
            }

            set
            {
                _deleteOnCollision = value;
            }
        }

        /// <summary>
        /// Same rules as deleteOnCollision: false by default and omitted when false.
        /// </summary>
        private bool _collisionWall = false;

        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"collisionWall", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(false)]
        public bool collisionWall
        {
            get
            {
                return _collisionWall;
            }

            set
            {
                _collisionWall = value;
            }
        }

        /// <summary>
        /// The initializer and DefaultValue both use 1, so a value of 1 is not written and a
        /// missing field reads back as 1. A 0 or any other value is written explicitly.
        /// </summary>
        private int _maxCollisions = 1;

        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"maxCollisions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(1)]
        public int maxCollisions
        {
            get
            {
                return _maxCollisions;
            }

            set
            {
                _maxCollisions = value;
            }
        }

        /// <summary>
        /// A bool at field 28 that is written only when true.
        /// </summary>
        private bool _rotationToDir = false;

        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"rotationToDir", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(false)]
        public bool rotationToDir
        {
            get
            {
                return _rotationToDir;
            }

            set
            {
                _rotationToDir = value;
            }
        }

        /// <summary>
        /// Field 34 float. Declared after rotationToDir but numbered six higher, so it needs a
        /// two-byte key.
        /// </summary>
        private float _rotationByFront;

        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name = @"rotationByFront", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        public float rotationByFront
        {
            get
            {
                return _rotationByFront;
            }

            set
            {
                _rotationByFront = value;
            }
        }

        /// <summary>
        /// Defaults to -1 in both the initializer and the attribute, so -1 is not written and
        /// absent data reads as -1. Any other negative value, for example -2, is sign-extended and
        /// takes ten bytes as a varint.
        /// </summary>
        private int _playCommonEventID = -1;

        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"playCommonEventID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(-1)]
        public int playCommonEventID
        {
            get
            {
                return _playCommonEventID;
            }

            set
            {
                _playCommonEventID = value;
            }
        }

        /// <summary>
        /// The three include flags (fields 31 to 33) are independent bools. Each is written only
        /// when it differs from its own default.
        /// </summary>
        private bool _includeSelf = false;

        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"includeSelf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(false)]
        public bool includeSelf
        {
            get
            {
                return _includeSelf;
            }

            set
            {
                _includeSelf = value;
            }
        }

        private bool _includeSameTeam = false;

        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"includeSameTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(false)]
        public bool includeSameTeam
        {
            get
            {
                return _includeSameTeam;
            }

            set
            {
                _includeSameTeam = value;
            }
        }

        /// <summary>
        /// Unlike the other flags, this one defaults to true. True is omitted on write, false is
        /// written, and a missing field reads back as true.
        /// </summary>
        private bool _includeEnemy = true;

        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"includeEnemy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(true)]
        public bool includeEnemy
        {
            get
            {
                return _includeEnemy;
            }

            set
            {
                _includeEnemy = value;
            }
        }

        /// <summary>
        /// Field 35, false by default, so it is written only when true.
        /// </summary>
        private bool _followUnit = false;

        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name = @"followUnit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(false)]
        public bool followUnit
        {
            get
            {
                return _followUnit;
            }

            set
            {
                _followUnit = value;
            }
        }

        /// <summary>
        /// Field 38, with the same bool rules and a two-byte key.
        /// </summary>
        private bool _sortingBack = false;

        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name = @"sortingBack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(false)]
        public bool sortingBack
        {
            get
            {
                return _sortingBack;
            }

            set
            {
                _sortingBack = value;
            }
        }

        /// <summary>
        /// Field 39, the highest number in this contract. A new member should take 40 or above.
        /// </summary>
        private bool _directionSync = false;

        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name = @"directionSync", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(false)]
        public bool directionSync
        {
            get
            {
                return _directionSync;
            }

            set
            {
                _directionSync = value;
            }
        }
        /// <summary>
        /// Holds fields this contract doesn't declare, exactly as in Tileset, so unknown data on a
        /// command survives being read and written.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries a name, an image reference and an ordered list of AnimationCommand entries. Field 1
    /// has no member here, so data under that number lands in the extension object.
    /// </summary>
    [ProtoContract(Name = @"TGameAnimation")]
    [System.Serializable]
    public class Animation : IExtensible
    {
        /// <summary>
        /// Same string pattern as Tileset: the initializer supplies the value when field 2 is
        /// absent, and DefaultValue("") controls omission on write.
        /// </summary>
        private string _name = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Numbered 6 here but 27 in Tileset. Field numbers belong to each message separately, so
        /// the two never conflict.
        /// </summary>
        private LocalizedString _l_name = null;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public LocalizedString l_name
        {
            get
            {
                return _l_name;
            }

            set
            {
                _l_name = value;
            }
        }

        /// <summary>
        /// String id at field 3, stored the same way as in Tileset.
        /// </summary>
        private string _imageID = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"imageID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string imageID
        {
            get
            {
                return _imageID;
            }

            set
            {
                _imageID = value;
            }
        }

        /// <summary>
        /// Each AnimationCommand is written as its own length-prefixed sub-message under field 4,
        /// in list order. Reading appends them in the same order, so index positions are preserved.
        /// The getter-only list is never null.
        /// </summary>
        private readonly List<AnimationCommand> _commands = new List<AnimationCommand>();

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"commands", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AnimationCommand> commands
        {
            get
            {
                return _commands;
            }
        }

        /// <summary>
        /// A bool at field 5, written only when true.
        /// </summary>
        private bool _persistentTeleport = false;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"persistentTeleport", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(false)]
        public bool persistentTeleport
        {
            get
            {
                return _persistentTeleport;
            }

            set
            {
                _persistentTeleport = value;
            }
        }
        /// <summary>
        /// Unknown fields of an Animation are kept here. Those of its nested commands are held by
        /// each command's own extension object.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A type and stat pair of ints plus a list of float values. How many values a trait carries is
    /// not limited here.
    /// </summary>
    [ProtoContract(Name = @"TGameTrait")]
    [System.Serializable]
    public class Trait : IExtensible
    {
        /// <summary>
        /// A varint int. Negative values take ten bytes, and zero is omitted as the default.
        /// </summary>
        private int _type;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Same encoding and zero default as Type.
        /// </summary>
        private int _stat;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"stat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        public int Stat
        {
            get
            {
                return _stat;
            }

            set
            {
                _stat = value;
            }
        }

        /// <summary>
        /// Getter-only and never null; reading appends to any existing items. Each float is written
        /// with its own key because the list isn't packed, so 3 values take 3 × (1 + 4) = 15 bytes.
        /// </summary>
        private readonly List<float> _values = new List<float>();

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"values", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public List<float> values
        {
            get
            {
                return _values;
            }
        }
        /// <summary>
        /// The extension store for fields that Trait doesn't declare, created on demand through the
        /// explicit GetExtensionObject below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
