/*
 * Defines the protobuf-net message contracts for a game project document. The root TGameProject
 * holds scalar settings, optional nested messages and many repeated lists. Smaller messages cover
 * player slots, teams, plugins and their arguments, map tiles, and event command arguments and
 * branches. Serialization is driven entirely by attributes: each ProtoMember tag is the member's
 * identity on the wire, and DefaultValue marks values that protobuf-net leaves out when they equal
 * the default, so the field initializer must supply them again on read. Collections are exposed
 * only through getters, so the deserializer appends into the list made at construction. Every
 * class implements IExtensible, so fields with unknown tags survive a read-then-write cycle.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace network
{
    /// <summary>
    /// Root message of a project. The ProtoContract Name and the tag numbers fix the encoding, so
    /// renaming the C# class or its properties does not change stored data, but changing a Name or
    /// a tag does. Members are declared in no tag order, and declaration order has no effect on
    /// what is written.
    /// </summary>
    [ProtoContract(Name = "TGameProject")]
    [Serializable()]
    public class TGameProject : IExtensible
    {
        /// <summary>
        /// The "" initializer matches DefaultValue(""). An empty id is therefore not written, and
        /// because the reader leaves absent fields untouched, it comes back as "" from this
        /// initializer. A null id is not written either, so it also reads back as "".
        /// </summary>
        private string _id = "";
        [ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private string _name = "";
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        /// <summary>
        /// Tag 57 sits among low-numbered members; only the tag decides where it is stored. With no
        /// initializer, an absent l_name leaves the property null, so readers of it must allow for
        /// null.
        /// </summary>
        private LString _l_name;
        [ProtoMember(57, IsRequired = false, Name = "l_name", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public LString l_name
        {
            get { return this._l_name; }
            set { this._l_name = value; }
        }
        private string _creator = "";
        [ProtoMember(6, IsRequired = false, Name = "creator", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string creator
        {
            get { return this._creator; }
            set { this._creator = value; }
        }
        /// <summary>
        /// This string (tag 3) and the int startMapID (tag 25) are separate fields. Nothing in this
        /// class converts between them, so each keeps whatever was set on it.
        /// </summary>
        private string _oldStartMapID = "";
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = "oldStartMapID", DataFormat = DataFormat.Default)]
        public string oldStartMapID
        {
            get { return this._oldStartMapID; }
            set { this._oldStartMapID = value; }
        }
        /// <summary>
        /// TwosComplement writes the int as a varint: 5 takes one byte, while a negative value such
        /// as -1 is sign-extended to ten bytes. Zero equals DefaultValue and is not written at all.
        /// </summary>
        private int _startMapID;
        [ProtoMember(25, IsRequired = false, Name = "startMapID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int startMapID
        {
            get { return this._startMapID; }
            set { this._startMapID = value; }
        }
        /// <summary>
        /// Both tile coordinates default to 0. A start tile of (0, 0) writes neither field and
        /// reads back as (0, 0) from the unset int fields, while (3, 0) writes only startMapTileX.
        /// </summary>
        private int _startMapTileX;
        [ProtoMember(4, IsRequired = false, Name = "startMapTileX", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int startMapTileX
        {
            get { return this._startMapTileX; }
            set { this._startMapTileX = value; }
        }
        private int _startMapTileY;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = "startMapTileY", DataFormat = DataFormat.TwosComplement)]
        public int startMapTileY
        {
            get { return this._startMapTileY; }
            set { this._startMapTileY = value; }
        }
        private string _titleImageID = "";
        [ProtoMember(7, IsRequired = false, Name = "titleImageID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string titleImageID
        {
            get { return this._titleImageID; }
            set { this._titleImageID = value; }
        }
        private int _defaultCharacterID;
        [ProtoMember(8, IsRequired = false, Name = "defaultCharacterID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int defaultCharacterID
        {
            get { return this._defaultCharacterID; }
            set { this._defaultCharacterID = value; }
        }
        /// <summary>
        /// This member (tag 9) and editorVersion (tag 50) are independent ints; no code here
        /// compares or updates one from the other.
        /// </summary>
        private int _version;
        [ProtoMember(9, IsRequired = false, Name = "version", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int version
        {
            get { return this._version; }
            set { this._version = value; }
        }
        private string _windowSkinID = "";
        [DefaultValue("")]
        [ProtoMember(20, IsRequired = false, Name = "windowSkinID", DataFormat = DataFormat.Default)]
        public string windowSkinID
        {
            get { return this._windowSkinID; }
            set { this._windowSkinID = value; }
        }
        private string _buttonSkinID = "";
        [ProtoMember(33, IsRequired = false, Name = "buttonSkinID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string buttonSkinID
        {
            get { return this._buttonSkinID; }
            set { this._buttonSkinID = value; }
        }
        private string _buttonSE = "";
        [DefaultValue("")]
        [ProtoMember(27, IsRequired = false, Name = "buttonSE", DataFormat = DataFormat.Default)]
        public string buttonSE
        {
            get { return this._buttonSE; }
            set { this._buttonSE = value; }
        }
        private string _damageSE = "";
        [ProtoMember(28, IsRequired = false, Name = "damageSE", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string damageSE
        {
            get { return this._damageSE; }
            set { this._damageSE = value; }
        }
        private string _criticalDamageSE = "";
        [DefaultValue("")]
        [ProtoMember(29, IsRequired = false, Name = "criticalDamageSE", DataFormat = DataFormat.Default)]
        public string criticalDamageSE
        {
            get { return this._criticalDamageSE; }
            set { this._criticalDamageSE = value; }
        }
        /// <summary>
        /// Stored as a raw int with no range check, so any value, including a negative one,
        /// round-trips unchanged.
        /// </summary>
        private int _gameType;
        [ProtoMember(64, IsRequired = false, Name = "gameType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int gameType
        {
            get { return this._gameType; }
            set { this._gameType = value; }
        }
        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net calls Add on this instance for
        /// each element it reads. Deserializing into an object that already has maps therefore
        /// appends to them rather than replacing them. An empty list writes nothing, an absent
        /// field leaves the list empty rather than null, and elements keep their list order.
        /// </summary>
        private readonly List<TGameMapStub> _maps = new List<TGameMapStub>();
        [ProtoMember(10, Name = "maps", DataFormat = DataFormat.Default)]
        public List<TGameMapStub> maps
        {
            get { return _maps; }
        }
        private readonly List<TGameResource> _resources = new List<TGameResource>();
        [ProtoMember(11, Name = "resources", DataFormat = DataFormat.Default)]
        public List<TGameResource> resources
        {
            get { return _resources; }
        }
        private readonly List<TGameCharacter> _characters = new List<TGameCharacter>();
        [ProtoMember(12, Name = "characters", DataFormat = DataFormat.Default)]
        public List<TGameCharacter> characters
        {
            get { return _characters; }
        }
        private readonly List<TGameItem> _items = new List<TGameItem>();
        [ProtoMember(13, Name = "items", DataFormat = DataFormat.Default)]
        public List<TGameItem> items
        {
            get { return _items; }
        }
        private readonly List<TGameTileset> _tilesets = new List<TGameTileset>();
        [ProtoMember(14, Name = "tilesets", DataFormat = DataFormat.Default)]
        public List<TGameTileset> tilesets
        {
            get { return _tilesets; }
        }
        private readonly List<TGameAnimation> _animations = new List<TGameAnimation>();
        [ProtoMember(15, Name = "animations", DataFormat = DataFormat.Default)]
        public List<TGameAnimation> animations
        {
            get { return _animations; }
        }
        private readonly List<TGameJob> _jobs = new List<TGameJob>();
        [ProtoMember(16, Name = "jobs", DataFormat = DataFormat.Default)]
        public List<TGameJob> jobs
        {
            get { return _jobs; }
        }
        private readonly List<TGameSkill> _skills = new List<TGameSkill>();
        [ProtoMember(17, Name = "skills", DataFormat = DataFormat.Default)]
        public List<TGameSkill> skills
        {
            get { return _skills; }
        }
        private readonly List<TGameCommonEvent> _commonEvents = new List<TGameCommonEvent>();
        [ProtoMember(18, Name = "commonEvents", DataFormat = DataFormat.Default)]
        public List<TGameCommonEvent> commonEvents
        {
            get { return _commonEvents; }
        }
        /// <summary>
        /// The variables (19), worldVariables (24) and fieldVariables (31) lists share the element
        /// type TGameVariable. Only the tag decides which list an element lands in, so the three
        /// must keep distinct tags.
        /// </summary>
        private readonly List<TGameVariable> _variables = new List<TGameVariable>();
        [ProtoMember(19, Name = "variables", DataFormat = DataFormat.Default)]
        public List<TGameVariable> variables
        {
            get { return _variables; }
        }
        private readonly List<TGameMonster> _monsters = new List<TGameMonster>();
        [ProtoMember(21, Name = "monsters", DataFormat = DataFormat.Default)]
        public List<TGameMonster> monsters
        {
            get { return _monsters; }
        }
        /// <summary>
        /// DefaultValue(null) means a null value is not written, and an absent field leaves it
        /// null. A non-null value is written as a length-prefixed nested message.
        /// </summary>
        private TGameStrings _strings;
        [ProtoMember(22, IsRequired = false, Name = "strings", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public TGameStrings strings
        {
            get { return this._strings; }
            set { this._strings = value; }
        }
        private readonly List<TGameBuff> _buffs = new List<TGameBuff>();
        [ProtoMember(23, Name = "buffs", DataFormat = DataFormat.Default)]
        public List<TGameBuff> buffs
        {
            get { return _buffs; }
        }
        private readonly List<TGameVariable> _worldVariables = new List<TGameVariable>();
        [ProtoMember(24, Name = "worldVariables", DataFormat = DataFormat.Default)]
        public List<TGameVariable> worldVariables
        {
            get { return _worldVariables; }
        }
        private readonly List<TGameLayoutPage> _layoutPages = new List<TGameLayoutPage>();
        [ProtoMember(26, Name = "layoutPages", DataFormat = DataFormat.Default)]
        public List<TGameLayoutPage> layoutPages
        {
            get { return _layoutPages; }
        }
        /// <summary>
        /// This member is serialized on its own, apart from layoutPages. protobuf-net does not
        /// track references by default, so an object placed both here and in layoutPages is written
        /// twice and reads back as two separate objects.
        /// </summary>
        private TGameLayoutPage _defaultPage;
        [ProtoMember(65, IsRequired = false, Name = "defaultPage", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public TGameLayoutPage defaultPage
        {
            get { return this._defaultPage; }
            set { this._defaultPage = value; }
        }
        private readonly List<TGameEventPage> _eventPages = new List<TGameEventPage>();
        [ProtoMember(67, Name = "eventPages", DataFormat = DataFormat.Default)]
        public List<TGameEventPage> eventPages
        {
            get { return _eventPages; }
        }
        private readonly List<TGameCollection> _collection = new List<TGameCollection>();
        [ProtoMember(30, Name = "collection", DataFormat = DataFormat.Default)]
        public List<TGameCollection> collection
        {
            get { return _collection; }
        }
        private readonly List<TGameVariable> _fieldVariables = new List<TGameVariable>();
        [ProtoMember(31, Name = "fieldVariables", DataFormat = DataFormat.Default)]
        public List<TGameVariable> fieldVariables
        {
            get { return _fieldVariables; }
        }
        private readonly List<TGameAchievement> _achievements = new List<TGameAchievement>();
        [ProtoMember(32, Name = "achievements", DataFormat = DataFormat.Default)]
        public List<TGameAchievement> achievements
        {
            get { return _achievements; }
        }
        private TGameGUIViewSettingData _guiViewSettings;
        [DefaultValue(null)]
        [ProtoMember(66, IsRequired = false, Name = "guiViewSettings", DataFormat = DataFormat.Default)]
        public TGameGUIViewSettingData guiViewSettings
        {
            get { return this._guiViewSettings; }
            set { this._guiViewSettings = value; }
        }
        private int _editorVersion;
        [DefaultValue(0)]
        [ProtoMember(50, IsRequired = false, Name = "editorVersion", DataFormat = DataFormat.TwosComplement)]
        public int editorVersion
        {
            get { return this._editorVersion; }
            set { this._editorVersion = value; }
        }
        /// <summary>
        /// Initializer and DefaultValue are both true. A true value is omitted on write and
        /// restored by the initializer on read, while false is written explicitly. If only the
        /// initializer changed to false, a saved true would be omitted and come back false.
        /// </summary>
        private bool _landscape = true;
        [ProtoMember(51, IsRequired = false, Name = "landscape", DataFormat = DataFormat.Default)]
        [DefaultValue(true)]
        public bool landscape
        {
            get { return this._landscape; }
            set { this._landscape = value; }
        }
        private int _dpadType;
        [ProtoMember(52, IsRequired = false, Name = "dpadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int dpadType
        {
            get { return this._dpadType; }
            set { this._dpadType = value; }
        }
        /// <summary>
        /// FixedSize stores the float as four fixed bytes. 0f equals the default and is not
        /// written.
        /// </summary>
        private float _defaultJumpForce;
        [DefaultValue(0f)]
        [ProtoMember(53, IsRequired = false, Name = "defaultJumpForce", DataFormat = DataFormat.FixedSize)]
        public float defaultJumpForce
        {
            get { return this._defaultJumpForce; }
            set { this._defaultJumpForce = value; }
        }
        /// <summary>
        /// A long varint: small positive values are short, and any negative value takes ten bytes.
        /// </summary>
        private long _maxFatigue;
        [DefaultValue(0L)]
        [ProtoMember(54, IsRequired = false, Name = "maxFatigue", DataFormat = DataFormat.TwosComplement)]
        public long maxFatigue
        {
            get { return this._maxFatigue; }
            set { this._maxFatigue = value; }
        }
        /// <summary>
        /// The flag and maxFatigue are stored independently; nothing here keeps them consistent.
        /// </summary>
        private bool _isFatigue;
        [DefaultValue(false)]
        [ProtoMember(55, IsRequired = false, Name = "isFatigue", DataFormat = DataFormat.Default)]
        public bool isFatigue
        {
            get { return this._isFatigue; }
            set { this._isFatigue = value; }
        }
        private bool _useNewStatSystem;
        [DefaultValue(false)]
        [ProtoMember(56, IsRequired = false, Name = "useNewStatSystem", DataFormat = DataFormat.Default)]
        public bool useNewStatSystem
        {
            get { return this._useNewStatSystem; }
            set { this._useNewStatSystem = value; }
        }
        private string _defaultLanguage = "";
        [DefaultValue("")]
        [ProtoMember(58, IsRequired = false, Name = "defaultLanguage", DataFormat = DataFormat.Default)]
        public string defaultLanguage
        {
            get { return this._defaultLanguage; }
            set { this._defaultLanguage = value; }
        }
        private bool _autoRotation;
        [DefaultValue(false)]
        [ProtoMember(59, IsRequired = false, Name = "autoRotation", DataFormat = DataFormat.Default)]
        public bool autoRotation
        {
            get { return this._autoRotation; }
            set { this._autoRotation = value; }
        }
        /// <summary>
        /// TGameTeam.playerSlots holds int values, while playerSlots below holds TGamePlayerSlot
        /// objects. These classes do not link the two, so code that edits one has to keep the other
        /// in step.
        /// </summary>
        private readonly List<TGameTeam> _teams = new List<TGameTeam>();
        [ProtoMember(61, Name = "teams", DataFormat = DataFormat.Default)]
        public List<TGameTeam> teams
        {
            get { return _teams; }
        }
        private readonly List<TGamePlayerSlot> _playerSlots = new List<TGamePlayerSlot>();
        [ProtoMember(62, Name = "playerSlots", DataFormat = DataFormat.Default)]
        public List<TGamePlayerSlot> playerSlots
        {
            get { return _playerSlots; }
        }
        private int _maxPlayers;
        [ProtoMember(63, IsRequired = false, Name = "maxPlayers", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int maxPlayers
        {
            get { return this._maxPlayers; }
            set { this._maxPlayers = value; }
        }
        /// <summary>
        /// Tag 68 is the highest in this class, and tags 34 through 49 and 60 belong to no member
        /// here. A new member needs a tag that no member already uses, or older data would be read
        /// into the wrong field.
        /// </summary>
        private int _initTime;
        [DefaultValue(0)]
        [ProtoMember(68, IsRequired = false, Name = "initTime", DataFormat = DataFormat.TwosComplement)]
        public int initTime
        {
            get { return this._initTime; }
            set { this._initTime = value; }
        }
        /// <summary>
        /// Holds fields whose tags this class does not map. Extensible.GetExtensionObject creates
        /// the holder lazily only when createIfMissing is true. The explicit interface
        /// implementation keeps the method off the class's public members.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Per-slot settings. Its start map and tile fields reuse the names of the project's fields but
    /// are separate, and their tags 3 to 5 are this message's own.
    /// </summary>
    [ProtoContract(Name = "TGamePlayerSlot")]
    [Serializable()]
    public class TGamePlayerSlot : IExtensible
    {
        private int _owner;
        [ProtoMember(1, IsRequired = false, Name = "owner", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int owner
        {
            get { return this._owner; }
            set { this._owner = value; }
        }
        /// <summary>
        /// The uint initializer and the long literal in DefaultValue hold the same number. A slot
        /// whose color is 0xFFFFFFFF writes nothing and reads back 0xFFFFFFFF, while any other
        /// value, such as 0, is written explicitly. Written as a varint, 0xFFFFFFFF takes five
        /// bytes.
        /// </summary>
        private uint _color = 0xFFFFFFFF;
        [DefaultValue(0xFFFFFFFFL)]
        [ProtoMember(2, IsRequired = false, Name = "color", DataFormat = DataFormat.TwosComplement)]
        public uint color
        {
            get { return this._color; }
            set { this._color = value; }
        }
        private int _startMapID;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = "startMapID", DataFormat = DataFormat.TwosComplement)]
        public int startMapID
        {
            get { return this._startMapID; }
            set { this._startMapID = value; }
        }
        private int _startMapTileX;
        [ProtoMember(4, IsRequired = false, Name = "startMapTileX", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int startMapTileX
        {
            get { return this._startMapTileX; }
            set { this._startMapTileX = value; }
        }
        private int _startMapTileY;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = "startMapTileY", DataFormat = DataFormat.TwosComplement)]
        public int startMapTileY
        {
            get { return this._startMapTileY; }
            set { this._startMapTileY = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Team definition. Its members use tags 1, 2 and 4 to 7; tag 3 belongs to no member here.
    /// </summary>
    [ProtoContract(Name = "TGameTeam")]
    [Serializable()]
    public class TGameTeam : IExtensible
    {
        private string _name = "";
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        /// <summary>
        /// A repeated int without IsPacked, so each entry is written as its own tagged varint in
        /// list order, and each negative entry costs ten bytes. Like the other getter-only lists,
        /// reading appends, and duplicate values are kept as they are.
        /// </summary>
        private readonly List<int> _playerSlots = new List<int>();
        [ProtoMember(2, Name = "playerSlots", DataFormat = DataFormat.TwosComplement)]
        public List<int> playerSlots
        {
            get { return _playerSlots; }
        }
        private bool _randomizeStartLocation;
        [DefaultValue(false)]
        [ProtoMember(4, IsRequired = false, Name = "randomizeStartLocation", DataFormat = DataFormat.Default)]
        public bool randomizeStartLocation
        {
            get { return this._randomizeStartLocation; }
            set { this._randomizeStartLocation = value; }
        }
        private bool _enableAlliedVictory;
        [DefaultValue(false)]
        [ProtoMember(5, IsRequired = false, Name = "enableAlliedVictory", DataFormat = DataFormat.Default)]
        public bool enableAlliedVictory
        {
            get { return this._enableAlliedVictory; }
            set { this._enableAlliedVictory = value; }
        }
        /// <summary>
        /// For a uint, TwosComplement is a plain varint with no sign extension, so even 0xFFFFFFFF
        /// takes at most five bytes. Zero is not written.
        /// </summary>
        private uint _teamTag;
        [ProtoMember(6, IsRequired = false, Name = "teamTag", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public uint teamTag
        {
            get { return this._teamTag; }
            set { this._teamTag = value; }
        }
        private int _minPlayers;
        [DefaultValue(0)]
        [ProtoMember(7, IsRequired = false, Name = "minPlayers", DataFormat = DataFormat.TwosComplement)]
        public int minPlayers
        {
            get { return this._minPlayers; }
            set { this._minPlayers = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A key/value pair of strings, both defaulting to "". An argument with both empty serializes
    /// to an empty message.
    /// </summary>
    [ProtoContract(Name = "TGamePluginArgument")]
    [Serializable()]
    public class TGamePluginArgument : IExtensible
    {
        private string _key = "";
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = "key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return this._key; }
            set { this._key = value; }
        }
        private string _value = "";
        [ProtoMember(2, IsRequired = false, Name = "value", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string value
        {
            get { return this._value; }
            set { this._value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A plugin entry with its arguments in a list. The list keeps duplicates and order as given,
    /// and nothing here turns it into a lookup.
    /// </summary>
    [ProtoContract(Name = "TGamePlugin")]
    [Serializable()]
    public class TGamePlugin : IExtensible
    {
        private string _name = "";
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        private readonly List<TGamePluginArgument> _args = new List<TGamePluginArgument>();
        /// <summary>
        /// Declared between the args field and its property, and tagged 2 while args is 3; the
        /// field order in source has no bearing on the encoding.
        /// </summary>
        private bool _unload;
        [ProtoMember(3, Name = "args", DataFormat = DataFormat.Default)]
        public List<TGamePluginArgument> args
        {
            get { return _args; }
        }
        [ProtoMember(2, IsRequired = false, Name = "unload", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool unload
        {
            get { return this._unload; }
            set { this._unload = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A map tile of four uints. A tile with zero IDs and an aioAniCount of 1 matches every
    /// default, so its message body is empty and only its tag and a zero length appear in the
    /// enclosing data.
    /// </summary>
    [ProtoContract(Name = "TGameMapTile")]
    [Serializable()]
    public class TGameMapTile : IExtensible
    {
        private uint _sourceID;
        [ProtoMember(1, IsRequired = false, Name = "sourceID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public uint sourceID
        {
            get { return this._sourceID; }
            set { this._sourceID = value; }
        }
        private uint _tileID;
        [DefaultValue(0L)]
        [ProtoMember(2, IsRequired = false, Name = "tileID", DataFormat = DataFormat.TwosComplement)]
        public uint tileID
        {
            get { return this._tileID; }
            set { this._tileID = value; }
        }
        private uint _aioTileID;
        [DefaultValue(0L)]
        [ProtoMember(3, IsRequired = false, Name = "aioTileID", DataFormat = DataFormat.TwosComplement)]
        public uint aioTileID
        {
            get { return this._aioTileID; }
            set { this._aioTileID = value; }
        }
        /// <summary>
        /// Default is 1, not 0. The value is written only when it differs from 1, and an absent
        /// field reads back as 1. Setting it to 0 makes it appear explicitly on the wire.
        /// </summary>
        private uint _aioAniCount = 1;
        [ProtoMember(4, IsRequired = false, Name = "aioAniCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(1L)]
        public uint aioAniCount
        {
            get { return this._aioAniCount; }
            set { this._aioAniCount = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same key/value shape and tags as TGamePluginArgument but a separate contract with its own
    /// name, so the two are not interchangeable as C# types.
    /// </summary>
    [ProtoContract(Name = "TGameMapEventCommandArgs")]
    [Serializable()]
    public class TGameMapEventCommandArgs : IExtensible
    {
        private string _key = "";
        [ProtoMember(1, IsRequired = false, Name = "key", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string key
        {
            get { return this._key; }
            set { this._key = value; }
        }
        private string _value = "";
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = "value", DataFormat = DataFormat.Default)]
        public string value
        {
            get { return this._value; }
            set { this._value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds an ordered list of commands, each written as a nested message in list order. An empty
    /// branch writes nothing for tag 1, and reading appends to the existing children.
    /// </summary>
    [ProtoContract(Name = "TGameMapEventCommandBranch")]
    [Serializable()]
    public class TGameMapEventCommandBranch : IExtensible
    {
        private readonly List<TGameMapEventCommand> _children = new List<TGameMapEventCommand>();
        [ProtoMember(1, Name = "children", DataFormat = DataFormat.Default)]
        public List<TGameMapEventCommand> children
        {
            get { return _children; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
