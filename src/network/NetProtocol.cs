/*
 * Defines the protobuf-net message classes that describe a game map and its sprite animations, for
 * encoding and decoding with protobuf-net. A TGameMap holds layers of tiles and a list of events.
 * Each event holds pages, and each page holds switch-condition fields and an ordered list of
 * commands. Commands carry a type, args, branches and a player-selector list, and the same command
 * type is reused as an event's custom move path. TGameSpriteAction is a separate tree: a named,
 * timed list of rectangular cells. Every class reads and writes through its tagged properties,
 * exposes its collections get-only, and keeps an extension slot for fields it does not declare.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace network
{
    #region TGameMapEventCommand
    /// <summary>
    /// One event command: an int type plus three repeated members. TGameMapEvent also uses this
    /// class as its single customMovePath, so any change here alters both the command lists and the
    /// move path.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"TGameMapEventCommand")]
    public class TGameMapEventCommand : IExtensible
    {
        /// <summary>
        /// With no initializer this starts at 0, which equals its DefaultValue. protobuf-net
        /// therefore never writes a 0, and a reader that sees no tag 1 keeps the 0.
        /// </summary>
        private int _type;
        /// <summary>
        /// The list is created once and is never replaced. protobuf-net appends decoded items to
        /// the existing instance, so a new object starts empty, and merging into an object that
        /// already holds items adds to them rather than overwriting.
        /// </summary>
        private readonly System.Collections.Generic.List<TGameMapEventCommandArgs> _args = new System.Collections.Generic.List<TGameMapEventCommandArgs>();
        private readonly global::System.Collections.Generic.List<TGameMapEventCommandBranch> _branches = new global::System.Collections.Generic.List<TGameMapEventCommandBranch>();
        /// <summary>
        /// This is a repeated int with TwosComplement and IsPacked unset, so each element is
        /// written with its own key byte, 48 for tag 6. A value of 3 costs 2 bytes, but -1 costs
        /// 11, because a negative int becomes a 10-byte varint.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::System.Int32> _targetPlayerSelector = new global::System.Collections.Generic.List<global::System.Int32>();
        /// <summary>
        /// Tag 1 is a varint with key byte 8, so type 5 encodes as the two bytes 0x08 0x05. A
        /// negative type takes 10 bytes after the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// List members have no DefaultValue. An empty list writes nothing, so on the reading side
        /// an empty list and an absent one both come back as an empty list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"args", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<TGameMapEventCommandArgs> args
        {
            // The property is get-only, so callers fill or clear the list in place, and the
            // serializer has to reuse this same instance.
            get { return _args; }
        }
        /// <summary>
        /// This class uses tags 1, 2, 5 and 6. A new member needs a number outside that set, and
        /// renumbering an existing member makes data encoded under the old number decode into the
        /// wrong field or into the extension slot.
        /// </summary>
        [ProtoBuf.ProtoMember(5, Name = @"branches", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<TGameMapEventCommandBranch> branches
        {
            get { return _branches; }
        }
        [ProtoBuf.ProtoMember(6, Name = @"targetPlayerSelector", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> targetPlayerSelector
        {
            get { return _targetPlayerSelector; }
        }
        /// <summary>
        /// Holds any decoded fields whose tags this class does not declare. Because they are kept
        /// here, a message that is read and then written again carries them through unchanged. The
        /// slot stays null until the helper creates it.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IExtensible reference. It delegates to the Extensible helper, which creates the backing
        /// object on demand when createIfMissing is true and otherwise may return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion
    #region TGameMapEventPage
    /// <summary>
    /// One page of an event. Switch1, Switch2 and WorldSwitch1 each have an ID, a bool flag and an
    /// int value. The self switch has only an ID and a flag, with no value member. The page's
    /// commands sit in a list at tag 5.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"TGameMapEventPage")]
    public class TGameMapEventPage : IExtensible
    {
        /// <summary>
        /// Every initializer here equals the DefaultValue on its property, and that match matters.
        /// protobuf-net skips writing a value equal to its DefaultValue and does not assign it on
        /// read, so the reader's initializer supplies it. If the two ever disagreed, a skipped
        /// value would decode as the initializer's value instead.
        /// </summary>
        private int _conditionSwitch1ID = default(int);
        private int _conditionSwitch2ID = default(int);
        private int _conditionSelfSwitchID = default(int);
        private int _conditionWorldSwitch1ID = default(int);
        /// <summary>
        /// Bools follow the same default rule: false is never written. A true in conditionSwitch1
        /// costs two bytes, the key byte 104 for tag 13 followed by the varint 1.
        /// </summary>
        private bool _conditionSwitch1 = default(bool);
        private bool _conditionSwitch2 = default(bool);
        private bool _conditionSelfSwitch = default(bool);
        private bool _conditionWorldSwitch1 = default(bool);
        private int _conditionSwitch1Value = default(int);
        private int _conditionSwitch2Value = default(int);
        private int _conditionWorldSwitch1Value = default(int);
        private readonly System.Collections.Generic.List<TGameMapEventCommand> _commands = new System.Collections.Generic.List<TGameMapEventCommand>();
        /// <summary>
        /// Tags in this class are 3, 4, 5, 12 through 19, and 21. They do not follow declaration
        /// order, so look up each member's number here before adding one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"conditionSwitch1ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int conditionSwitch1ID
        {
            get { return _conditionSwitch1ID; }
            set { _conditionSwitch1ID = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"conditionSwitch2ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int conditionSwitch2ID
        {
            get { return _conditionSwitch2ID; }
            set { _conditionSwitch2ID = value; }
        }
        /// <summary>
        /// At tag 12, this ID is paired with the flag at tag 15. Unlike the other three conditions,
        /// it has no value member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"conditionSelfSwitchID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int conditionSelfSwitchID
        {
            get { return _conditionSelfSwitchID; }
            set { _conditionSelfSwitchID = value; }
        }
        /// <summary>
        /// The world switch's three members are spread across tags 18, 19 and 21, so its parts do
        /// not sit together on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"conditionWorldSwitch1ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int conditionWorldSwitch1ID
        {
            get { return _conditionWorldSwitch1ID; }
            set { _conditionWorldSwitch1ID = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"conditionSwitch1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool conditionSwitch1
        {
            get { return _conditionSwitch1; }
            set { _conditionSwitch1 = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"conditionSwitch2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool conditionSwitch2
        {
            get { return _conditionSwitch2; }
            set { _conditionSwitch2 = value; }
        }
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"conditionSelfSwitch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool conditionSelfSwitch
        {
            get { return _conditionSelfSwitch; }
            set { _conditionSelfSwitch = value; }
        }
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"conditionWorldSwitch1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool conditionWorldSwitch1
        {
            get { return _conditionWorldSwitch1; }
            set { _conditionWorldSwitch1 = value; }
        }
        /// <summary>
        /// Like the other condition values, this is a TwosComplement varint. A negative value takes
        /// 10 bytes after the 2-byte key, because its tag is 16 or higher.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"conditionSwitch1Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int conditionSwitch1Value
        {
            get { return _conditionSwitch1Value; }
            set { _conditionSwitch1Value = value; }
        }
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"conditionSwitch2Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int conditionSwitch2Value
        {
            get { return _conditionSwitch2Value; }
            set { _conditionSwitch2Value = value; }
        }
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"conditionWorldSwitch1Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int conditionWorldSwitch1Value
        {
            get { return _conditionWorldSwitch1Value; }
            set { _conditionWorldSwitch1Value = value; }
        }
        /// <summary>
        /// Commands keep their list order through encoding and decoding. This is the only member of
        /// the page that nests other messages.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"commands", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<TGameMapEventCommand> commands
        {
            get { return _commands; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion
    #region TGameMapEvent
    /// <summary>
    /// One placed event. It holds identity strings, a localized-name slot, an image source
    /// rectangle, movement and behaviour settings, its pages, and an optional custom move path.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"TGameMapEvent")]
    public class TGameMapEvent : IExtensible
    {
        /// <summary>
        /// String fields start as "" and declare DefaultValue(""), so an empty string is never
        /// written. A null is not written either, so a name set to null before sending arrives as
        /// "" from the reader's initializer.
        /// </summary>
        private string _name = "";
        /// <summary>
        /// This starts as null with DefaultValue(null), so an unset l_name is omitted from the
        /// output and reads back as null.
        /// </summary>
        private LString _l_name = default(LString);
        /// <summary>
        /// Pages keep their list order on the wire. Nothing in this class picks among them.
        /// </summary>
        private readonly System.Collections.Generic.List<TGameMapEventPage> _pages = new System.Collections.Generic.List<TGameMapEventPage>();
        private string _id = "";
        private string _memo = "";
        private int _moveStyle = default(int);
        private int _startCondition = default(int);
        private string _imageID = "";
        /// <summary>
        /// These uints use varints, and there is no sign cost because they are unsigned. A value of
        /// 300 becomes 0xAC 0x02. Their tags are 16 through 19, which means each key needs two
        /// bytes; tag 16 gives key 128, encoded as 0x80 0x01.
        /// </summary>
        private uint _imagePartX = default(uint);
        private uint _imagePartY = default(uint);
        private uint _imagePartWidth = default(uint);
        private uint _imagePartHeight = default(uint);
        /// <summary>
        /// Both _static and the property use an escaped name because static is a C# keyword. The
        /// wire Name stays "static", so the escape has no effect on encoding.
        /// </summary>
        private bool _static = default(bool);
        private bool _collision = default(bool);
        private bool _walkAction = default(bool);
        private bool _idleAction = default(bool);
        private bool _fixedDirection = default(bool);
        private bool _enableTouch = default(bool);
        /// <summary>
        /// These move settings are signed ints encoded as plain varints. Any negative value takes
        /// 10 bytes.
        /// </summary>
        private int _moveSpeed = default(int);
        private int _moveFrequency = default(int);
        /// <summary>
        /// This holds a single nested command, not a list. While it is null nothing is written.
        /// When it is set, it is written length-delimited under key byte 122 (tag 15, wire type 2).
        /// </summary>
        private TGameMapEventCommand _customMovePath = default(TGameMapEventCommand);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public LString l_name
        {
            get { return _l_name; }
            set { _l_name = value; }
        }
        /// <summary>
        /// As with the other lists, there is no setter, and decoded pages are appended to the
        /// existing list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"pages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<TGameMapEventPage> pages
        {
            get { return _pages; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"memo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"moveStyle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int moveStyle
        {
            get { return _moveStyle; }
            set { _moveStyle = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"startCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int startCondition
        {
            get { return _startCondition; }
            set { _startCondition = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"imageID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string imageID
        {
            get { return _imageID; }
            set { _imageID = value; }
        }
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"imagePartX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint imagePartX
        {
            get { return _imagePartX; }
            set { _imagePartX = value; }
        }
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"imagePartY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint imagePartY
        {
            get { return _imagePartY; }
            set { _imagePartY = value; }
        }
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"imagePartWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint imagePartWidth
        {
            get { return _imagePartWidth; }
            set { _imagePartWidth = value; }
        }
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"imagePartHeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint imagePartHeight
        {
            get { return _imagePartHeight; }
            set { _imagePartHeight = value; }
        }
        /// <summary>
        /// The C# name needs the @ escape, but the Name in the ProtoMember attribute is what
        /// protobuf-net puts in the schema, and it is written without one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"static", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool @static
        {
            get { return _static; }
            set { _static = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"collision", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool collision
        {
            get { return _collision; }
            set { _collision = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"walkAction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool walkAction
        {
            get { return _walkAction; }
            set { _walkAction = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"idleAction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool idleAction
        {
            get { return _idleAction; }
            set { _idleAction = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"fixedDirection", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool fixedDirection
        {
            get { return _fixedDirection; }
            set { _fixedDirection = value; }
        }
        /// <summary>
        /// enableTouch has tag 20 even though it sits among members tagged 8 to 14. The event's
        /// tags run from 1 to 21 with no gaps, so any new member here needs 22 or higher.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"enableTouch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool enableTouch
        {
            get { return _enableTouch; }
            set { _enableTouch = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int moveSpeed
        {
            get { return _moveSpeed; }
            set { _moveSpeed = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"moveFrequency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int moveFrequency
        {
            get { return _moveFrequency; }
            set { _moveFrequency = value; }
        }
        /// <summary>
        /// This reuses the command message type, so fields added to TGameMapEventCommand also
        /// appear inside every move path.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"customMovePath", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TGameMapEventCommand customMovePath
        {
            get { return _customMovePath; }
            set { _customMovePath = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion
    #region TGameMapLayer
    /// <summary>
    /// One map layer: an int type and an ordered list of tiles.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"TGameMapLayer")]
    public class TGameMapLayer : IExtensible
    {
        private int _type = default(int);
        /// <summary>
        /// The tile list is never replaced, so decoded tiles are appended. Nothing in this class
        /// checks the count against the map's width and height.
        /// </summary>
        private readonly System.Collections.Generic.List<TGameMapTile> _tiles = new System.Collections.Generic.List<TGameMapTile>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"tiles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<TGameMapTile> tiles
        {
            get { return _tiles; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion
    #region TGameMap
    /// <summary>
    /// The root map message. It holds size, layers, the tileset ID and events, plus audio, weather,
    /// gravity and play-mode settings.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"TGameMap")]
    public class TGameMap : IExtensible
    {
        private string _name = "";
        private LString _l_name = default(LString);
        /// <summary>
        /// Width and height are independent varints. Nothing in this class ties them to the number
        /// of tiles in any layer.
        /// </summary>
        private int _width = default(int);
        private int _height = default(int);
        private readonly System.Collections.Generic.List<TGameMapLayer> _layers = new System.Collections.Generic.List<TGameMapLayer>();
        private int _tilesetID = default(int);
        private readonly System.Collections.Generic.List<TGameMapEvent> _events = new System.Collections.Generic.List<TGameMapEvent>();
        private string _fogImageID = "";
        private string _bgmID = "";
        private string _bgsID = "";
        private int _weatherType = default(int);
        private bool _useGravity = default(bool);
        private float _gravityX = default(float);
        private float _gravityY = default(float);
        private bool _singlePlay = default(bool);
        private bool _changeBGM = default(bool);
        private bool _changeBGS = default(bool);
        private bool _enablePVP = default(bool);
        private bool _instant = default(bool);
        /// <summary>
        /// Both volumes start at 1F and declare DefaultValue(1F), so a volume of exactly 1.0 is
        /// never written and the reader's initializer restores it. A volume of 0 is written,
        /// because 0 is not the declared default.
        /// </summary>
        private float _bgmVolume = 1F;
        private float _bgsVolume = 1F;
        /// <summary>
        /// The map's tags are 1 to 14, 16 to 19, 21, 22 and 24. Tags 15, 20 and 23 are not assigned
        /// here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public LString l_name
        {
            get { return _l_name; }
            set { _l_name = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }
        [global::ProtoBuf.ProtoMember(4, Name = @"layers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<TGameMapLayer> layers
        {
            get { return _layers; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"tilesetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int tilesetID
        {
            get { return _tilesetID; }
            set { _tilesetID = value; }
        }
        [global::ProtoBuf.ProtoMember(6, Name = @"events", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<TGameMapEvent> events
        {
            get { return _events; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"fogImageID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string fogImageID
        {
            get { return _fogImageID; }
            set { _fogImageID = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"bgmID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string bgmID
        {
            get { return _bgmID; }
            set { _bgmID = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"bgsID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string bgsID
        {
            get { return _bgsID; }
            set { _bgsID = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"weatherType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int weatherType
        {
            get { return _weatherType; }
            set { _weatherType = value; }
        }
        /// <summary>
        /// useGravity is a separate flag. The two gravity floats are written whenever they are
        /// non-zero, whatever the flag holds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"useGravity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool useGravity
        {
            get { return _useGravity; }
            set { _useGravity = value; }
        }
        /// <summary>
        /// FixedSize stores the float as 4 raw bytes under wire type 5. For gravityX at tag 11 the
        /// key byte is 93, so a non-zero gravityX costs 5 bytes, and 0 costs none because it equals
        /// the default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"gravityX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float gravityX
        {
            get { return _gravityX; }
            set { _gravityX = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"gravityY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float gravityY
        {
            get { return _gravityY; }
            set { _gravityY = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"singlePlay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool singlePlay
        {
            get { return _singlePlay; }
            set { _singlePlay = value; }
        }
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"changeBGM", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool changeBGM
        {
            get { return _changeBGM; }
            set { _changeBGM = value; }
        }
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"changeBGS", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool changeBGS
        {
            get { return _changeBGS; }
            set { _changeBGS = value; }
        }
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"enablePVP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool enablePVP
        {
            get { return _enablePVP; }
            set { _enablePVP = value; }
        }
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"instant", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool instant
        {
            get { return _instant; }
            set { _instant = value; }
        }
        /// <summary>
        /// At tag 21 with wire type 5, the key is 173, which needs two varint bytes. A non-default
        /// bgmVolume therefore costs 6 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"bgmVolume", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(1F)]
        public float bgmVolume
        {
            get { return _bgmVolume; }
            set { _bgmVolume = value; }
        }
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"bgsVolume", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(1F)]
        public float bgsVolume
        {
            get { return _bgsVolume; }
            set { _bgsVolume = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion
    #region TGameSpriteActionCell
    /// <summary>
    /// A sprite cell given as an int rectangle. Each backing field is declared next to its property
    /// rather than at the top.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"TGameSpriteActionCell")]
    public class TGameSpriteActionCell : IExtensible
    {
        /// <summary>
        /// x and y use TwosComplement, not ZigZag, so an offset of -1 costs 11 bytes (the key plus
        /// 10), while 1 costs 2.
        /// </summary>
        private int _x = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        private int _width = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }
        private int _height = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Like every class here, a cell keeps unknown tags in its own extension slot, so each
        /// nested message round-trips its extra fields independently.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion
    #region TGameSpriteAction
    /// <summary>
    /// A named sprite action: a delay, an ordered list of cells called nodes, and a loop flag.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"TGameSpriteAction")]
    public class TGameSpriteAction : IExtensible
    {
        private string _name = "";
        private int _delay = default(int);
        private readonly System.Collections.Generic.List<TGameSpriteActionCell> _nodes = new System.Collections.Generic.List<TGameSpriteActionCell>();
        /// <summary>
        /// _loop starts as true and declares DefaultValue(true), so true is never written and only
        /// false reaches the wire. If a reader sees no tag 4, it keeps true. Changing the
        /// initializer without changing the attribute would change what an absent tag decodes to.
        /// </summary>
        private bool _loop = true;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// delay is a plain int varint. Nothing in this class limits its sign or range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"delay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int delay
        {
            get { return _delay; }
            set { _delay = value; }
        }
        /// <summary>
        /// Cells keep their list order through encoding. Like the other lists, this one is get-only
        /// and is filled in place.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"nodes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<TGameSpriteActionCell> nodes
        {
            get { return _nodes; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"loop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool loop
        {
            get { return _loop; }
            set { _loop = value; }
        }
        /// <summary>
        /// The extension slot is null until something asks IExtensible to create it. It preserves
        /// unknown tags when an action is decoded and encoded again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion

}
