/*
 * Defines the protobuf-net contracts that store map and sprite animation data. A GameMap owns a
 * MapLayer list, where each layer holds GameMapTile entries, and a MapEvent list. Each MapEvent
 * owns MapEventPage entries, and each page carries condition fields and a GameMapEventCommand
 * list. SpriteAction groups SpriteActionCell frame rectangles. The classes hold no logic beyond
 * field-backed properties. Protobuf-net reads and writes them by ProtoMember tag number, fills the
 * get-only lists in place, and keeps undeclared tags in each class's extension slot. Field
 * initializers and DefaultValue attributes together decide what is left out on write and what a
 * missing field reads back as.
 */
using System.Collections.Generic;

namespace GameData
{
    /// <summary>
    /// 地图的单个事件页
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"TGameMapEventPage")]
    public class MapEventPage : ProtoBuf.IExtensible
    {
        /// <summary>
        /// 开关条件1的编号
        /// </summary>
        private int _conditionSwitch1ID;

        /// <summary>
        /// 开关条件2的编号
        /// </summary>
        private int _conditionSwitch2ID;

        /// <summary>
        /// 自身开关的编号
        /// </summary>
        private int _conditionSelfSwitchID;

        /// <summary>
        /// 世界开关的编号
        /// </summary>
        private int _conditionWorldSwitch1ID;

        /// <summary>
        /// 开关要求1
        /// </summary>
        private bool _conditionSwitch1;

        /// <summary>
        /// 开关要求2
        /// </summary>
        private bool _conditionSwitch2;

        /// <summary>
        /// 自身开关要求
        /// </summary>
        private bool _conditionSelfSwitch;

        /// <summary>
        /// 世界开关要求
        /// </summary>
        private bool _conditionWorldSwitch1;

        /// <summary>
        /// 开关1的要求值
        /// </summary>
        private int _conditionSwitch1Value;

        /// <summary>
        /// 开关2的要求值
        /// </summary>
        private int _conditionSwitch2Value;

        /// <summary>
        /// 世界开关的要求值
        /// </summary>
        private int _conditionWorldSwitch1Value;

        /// <summary>
        /// Lazily created store for fields in the incoming stream whose tag numbers this class does
        /// not declare. Protobuf-net writes them back out on save, so a read-modify-write cycle
        /// keeps them intact. Only the explicit IExtensible method at the end of the class touches
        /// it.
        /// </summary>
        private ProtoBuf.IExtension _extensionObject;

        /// <summary>
        /// 条件开关1的编号
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"conditionSwitch1ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int conditionSwitch1ID
        {
            // Tag 3, encoded as a varint because of TwosComplement. A value of 5 takes one byte
            // after its tag, while any negative ID takes ten. 0 matches the DefaultValue, so it is
            // omitted on write and reads back as 0 from the field's default.
            get { return this._conditionSwitch1ID; }
            // No range check happens here: any int, including 0 or a negative number, is stored
            // exactly as given.
            set { this._conditionSwitch1ID = value; }
        }
        /// <summary>
        /// 条件开关2的编号
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"conditionSwitch2ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int conditionSwitch2ID
        {
            // Tag 4. The tag number, not the property name, identifies this value in stored data.
            // Renaming the property leaves existing data readable, but renumbering the tag sends
            // old bytes to another member or into the extension slot.
            get { return this._conditionSwitch2ID; }
            set { this._conditionSwitch2ID = value; }
        }
        /// <summary>
        /// 自身开关编号
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"conditionSelfSwitchID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int conditionSelfSwitchID
        {
            // Tag 12 is declared third in this class. Protobuf-net matches members by tag, not by
            // declaration order, so reordering the properties changes nothing in the stored bytes.
            get { return this._conditionSelfSwitchID; }
            set { this._conditionSelfSwitchID = value; }
        }
        /// <summary>
        /// 世界开关1的编号
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"conditionWorldSwitch1ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int conditionWorldSwitch1ID
        {
            // Tag 18, read and written independently of the world-switch flag (tag 19) and its
            // value (tag 21). Nothing here keeps the three consistent.
            get { return this._conditionWorldSwitch1ID; }
            set { this._conditionWorldSwitch1ID = value; }
        }
        /// <summary>
        /// 条件开关1
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"conditionSwitch1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool conditionSwitch1
        {
            // Tag 13, a bool. False equals the DefaultValue and is skipped on write. True is
            // written as a one-byte varint 1. When tag 13 is absent on read, the field keeps its
            // default of false.
            get { return this._conditionSwitch1; }
            set { this._conditionSwitch1 = value; }
        }
        /// <summary>
        /// 条件开关2
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"conditionSwitch2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool conditionSwitch2
        {
            // Tag 14. Like the other flags, it is set without touching the matching ID or value
            // property.
            get { return this._conditionSwitch2; }
            set { this._conditionSwitch2 = value; }
        }
        /// <summary>
        /// 自身开关
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"conditionSelfSwitch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool conditionSelfSwitch
        {
            // Tag 15. The self-switch condition has a flag (tag 15) and an ID (tag 12) but, unlike
            // the others, no value property in this contract.
            get { return this._conditionSelfSwitch; }
            set { this._conditionSelfSwitch = value; }
        }
        /// <summary>
        /// 世界开关1
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"conditionWorldSwitch1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool conditionWorldSwitch1
        {
            // Tag 19, stored whether or not conditionWorldSwitch1ID is nonzero.
            get { return this._conditionWorldSwitch1; }
            set { this._conditionWorldSwitch1 = value; }
        }
        /// <summary>
        /// 条件开关1的值
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"conditionSwitch1Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int conditionSwitch1Value
        {
            // Tag 16, an int varint. Setting it to 0 omits it on write, just as with the IDs, so 0
            // and "never set" look the same once loaded.
            get { return this._conditionSwitch1Value; }
            set { this._conditionSwitch1Value = value; }
        }
        /// <summary>
        /// 条件开关2的值
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"conditionSwitch2Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int conditionSwitch2Value
        {
            // Tag 17. Negative values are accepted and cost ten bytes each on the wire.
            get { return this._conditionSwitch2Value; }
            set { this._conditionSwitch2Value = value; }
        }
        /// <summary>
        /// 世界开关1的值
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"conditionWorldSwitch1Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int conditionWorldSwitch1Value
        {
            // Tag 21 is the highest tag in this contract. The tags in use are 3, 4, 5, 12–19 and
            // 21, so a new member must take a number outside that set.
            get { return this._conditionWorldSwitch1Value; }
            set { this._conditionWorldSwitch1Value = value; }
        }
        /// <summary>
        /// 命令列表
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"commands", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GameMapEventCommand> commands
        {
            // Tag 5, a repeated field with no setter. On read, protobuf-net appends each decoded
            // command to this existing list. Deserializing into a page that already has commands
            // therefore adds to them rather than replacing them. Commands are written in list
            // order.
            get { return this._commands; }
        }

        /// <summary>
        /// Marked readonly, so the list instance stays the same for the life of the page; callers
        /// change it only through Add, Remove or Clear. It is never null on a constructed page, and
        /// an empty list writes no tag 5 at all.
        /// </summary>
        private readonly List<GameMapEventCommand> _commands = new List<GameMapEventCommand>();

        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls. With true,
        /// Extensible.GetExtensionObject creates the store in _extensionObject on first use. With
        /// false, it returns whatever exists, which may be null when no unknown tags were read.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool a) => ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
    }
    /// <summary>
    /// 地图的事件
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"TGameMapEvent")]
    public class MapEvent : ProtoBuf.IExtensible
    {
        /// <summary>
        /// 多语言
        /// </summary>
        private LocalizedString _localizedName;

        /// <summary>
        /// 名字
        /// </summary>
        private string _name = Localization.StringTable.GetString34();

        /// <summary>
        /// 页面列表
        /// </summary>
        private readonly List<MapEventPage> _pages = new List<MapEventPage>();

        /// <summary>
        /// 编号
        /// </summary>
        private string _id = Localization.StringTable.GetString34();

        /// <summary>
        /// 说明
        /// </summary>
        private string _memo = Localization.StringTable.GetString34();

        /// <summary>
        /// 移动方式
        /// </summary>
        private int _moveStyle;

        /// <summary>
        /// 启动条件
        /// </summary>
        private int _startCondition;

        /// <summary>
        /// 图像名
        /// </summary>
        private string _imageID = Localization.StringTable.GetString34();

        /// <summary>
        /// 图像X相对坐标
        /// </summary>
        private uint _imagePartX;

        /// <summary>
        /// 图像Y相对坐标
        /// </summary>
        private uint _imagePartY;

        /// <summary>
        /// 图像宽度
        /// </summary>
        private uint _imagePartWidth;

        /// <summary>
        /// 图像高度
        /// </summary>
        private uint _imagePartHeight;

        /// <summary>
        /// 地图固定
        /// </summary>
        private bool _static;

        /// <summary>
        /// 碰撞
        /// </summary>
        private bool _collision;

        /// <summary>
        /// 踩踏事件
        /// </summary>
        private bool _walkAction;

        /// <summary>
        /// 执行站立动画
        /// </summary>
        private bool _idleAction;

        /// <summary>
        /// 固定朝向
        /// </summary>
        private bool _fixedDirection;

        /// <summary>
        /// 可触发
        /// </summary>
        private bool _enableTouch;

        /// <summary>
        /// 移动速度
        /// </summary>
        private int _moveSpeed;

        /// <summary>
        /// 移动频度
        /// </summary>
        private int _moveFrequency;

        /// <summary>
        /// 自定义移动路线
        /// </summary>
        private GameMapEventCommand _customMovePath;

        /// <summary>
        /// Extension store for undeclared tags read into this event, written back unchanged when
        /// the event is saved again.
        /// </summary>
        private ProtoBuf.IExtension _extensionObject;


        /// <summary>
        /// 名字
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
        {
            // Tag 1. A fresh MapEvent starts with the field initializer's string. A name equal to
            // the DefaultValue is omitted on write, and a missing tag 1 on read leaves the
            // initializer's value in place.
            get { return this._name; }
            // Null is accepted. Protobuf-net writes nothing for a null string, so after a save and
            // load the name comes back as the initializer value, not null.
            set { this._name = value; }
        }
        /// <summary>
        /// 多语言
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public LocalizedString l_name
        {
            // Tag 21, a nested LocalizedString message. Its default is null, so an event without
            // localized names writes no tag 21 and reads back with l_name null. Code reading
            // l_name has to cope with null alongside name.
            get { return this._localizedName; }
            set { this._localizedName = value; }
        }
        /// <summary>
        /// 页面列表
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"pages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MapEventPage> pages
        {
            // Tag 2, a repeated MapEventPage where each page is a nested message. Pages keep their
            // list order through save and load. A read appends to this existing list, so loading
            // into an event that already has pages adds to them.
            get { return this._pages; }
        }

        /// <summary>
        /// 编号
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string id
        {
            // Tag 3, stored as text rather than a number. Values such as "1" and "01" are
            // therefore distinct ids.
            get { return this._id; }
            set { this._id = value; }
        }
        /// <summary>
        /// 说明
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"memo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string memo
        {
            // Tag 4. Free text with no length limit in this class.
            get { return this._memo; }
            set { this._memo = value; }
        }
        /// <summary>
        /// 移动方式
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"moveStyle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int moveStyle
        {
            // Tag 5, a plain int with no enum attached. Any value, including one no reader
            // recognises, survives a round trip unchanged.
            get { return this._moveStyle; }
            set { this._moveStyle = value; }
        }
        /// <summary>
        /// 启动条件
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"startCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int startCondition
        {
            // Tag 6. Like moveStyle, it is a raw int, and 0 is the omitted default.
            get { return this._startCondition; }
            set { this._startCondition = value; }
        }
        /// <summary>
        /// 图像名
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"imageID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string imageID
        {
            // Tag 7. Stored independently of the four image-part fields (tags 16–19) that follow.
            get { return this._imageID; }
            set { this._imageID = value; }
        }
        /// <summary>
        /// 图像X相对坐标
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"imagePartX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0L)]
        public uint imagePartX
        {
            // Tag 16. For a uint, TwosComplement means a plain varint: values up to 127 take one
            // byte, and the full unsigned 32-bit range fits. Negative numbers cannot be held.
            get { return this._imagePartX; }
            set { this._imagePartX = value; }
        }
        /// <summary>
        /// 图像Y相对坐标
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"imagePartY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0L)]
        public uint imagePartY
        {
            // Tag 17. Its value is stored separately from imagePartX, with no combined rectangle
            // type.
            get { return this._imagePartY; }
            set { this._imagePartY = value; }
        }
        /// <summary>
        /// 图像宽度
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"imagePartWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0L)]
        public uint imagePartWidth
        {
            // Tag 18. Nothing in this class checks that imagePartX plus imagePartWidth stays
            // within any image size.
            get { return this._imagePartWidth; }
            set { this._imagePartWidth = value; }
        }
        /// <summary>
        /// 图像高度
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"imagePartHeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(0L)]
        public uint imagePartHeight
        {
            // Tag 19. A height of 0 matches the default and is omitted on write.
            get { return this._imagePartHeight; }
            set { this._imagePartHeight = value; }
        }
        /// <summary>
        /// 地图固定
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"static", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool @static
        {
            // The @ prefix lets the C# keyword static serve as the property name. On the wire it
            // is tag 8 under the contract name "static".
            get { return this._static; }
            set { this._static = value; }
        }
        /// <summary>
        /// 碰撞
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"collision", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool collision
        {
            // Tag 9. Tags 8–12 and 20 are plain bools, each written as a one-byte varint 1 when
            // true and skipped when false.
            get { return this._collision; }
            set { this._collision = value; }
        }
        /// <summary>
        /// 踩踏事件
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"walkAction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool walkAction
        {
            // Tag 10, independent of collision and enableTouch; any combination of the three flags
            // can be stored.
            get { return this._walkAction; }
            set { this._walkAction = value; }
        }
        /// <summary>
        /// 执行站立动画
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"idleAction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool idleAction
        {
            // Tag 11. False is the omitted default.
            get { return this._idleAction; }
            set { this._idleAction = value; }
        }
        /// <summary>
        /// 固定朝向
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"fixedDirection", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool fixedDirection
        {
            // Tag 12. In this class tag 12 means fixedDirection, whereas in MapEventPage it means
            // conditionSelfSwitchID. Tags are scoped per contract.
            get { return this._fixedDirection; }
            set { this._fixedDirection = value; }
        }
        /// <summary>
        /// 可触发
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"enableTouch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool enableTouch
        {
            // Tag 20 appears out of sequence after tag 19, which again shows that numbering, not
            // position, defines the contract.
            get { return this._enableTouch; }
            set { this._enableTouch = value; }
        }
        /// <summary>
        /// 移动速度
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int moveSpeed
        {
            // Tag 13, a raw int with no range enforced here.
            get { return this._moveSpeed; }
            set { this._moveSpeed = value; }
        }
        /// <summary>
        /// 移动频度
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"moveFrequency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int moveFrequency
        {
            // Tag 14. The default is 0, so a frequency of 0 is never written.
            get { return this._moveFrequency; }
            set { this._moveFrequency = value; }
        }
        /// <summary>
        /// 自定义移动路线
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"customMovePath", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public GameMapEventCommand customMovePath
        {
            // Tag 15 holds a single nested GameMapEventCommand, unlike the command lists inside
            // pages. Its default is null, so events without a custom path write nothing and load
            // with null here.
            get { return this._customMovePath; }
            set { this._customMovePath = value; }
        }

        /// <summary>
        /// Same lazy extension lookup as in MapEventPage, backed by this event's own
        /// _extensionObject.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool a) => ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
    }
    /// <summary>
    /// 地图的单个图层
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"TGameMapLayer")]
    public class MapLayer : ProtoBuf.IExtensible
    {
        /// <summary>
        /// 类型
        /// </summary>
        private int _type;

        /// <summary>
        /// 地块列表
        /// </summary>
        private readonly List<GameMapTile> _tiles = new List<GameMapTile>();

        /// <summary>
        /// Extension store for undeclared tags read into this layer.
        /// </summary>
        private ProtoBuf.IExtension _extensionObject;

        /// <summary>
        /// 类型
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            // Tag 1, a bare int. Layer kinds are not validated here, and unknown values round-trip
            // unchanged.
            get { return this._type; }
            set { this._type = value; }
        }
        /// <summary>
        /// 地块列表
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"tiles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GameMapTile> tiles
        {
            // Tag 2, repeated GameMapTile written in list order. This class stores no grid size
            // and no per-tile index, and reads append to the existing list.
            get { return this._tiles; }
        }

        /// <summary>
        /// Same lazy extension lookup, backed by this layer's _extensionObject.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool a) => ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
    }
    /// <summary>
    /// 地图信息
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"TGameMap")]
    public class GameMap : ProtoBuf.IExtensible
    {
        /// <summary>
        /// 多语言
        /// </summary>
        private LocalizedString _localizedName;

        /// <summary>
        /// 名称，系统使用
        /// </summary>
        private string _name = Localization.StringTable.GetString34();

        /// <summary>
        /// 宽度
        /// </summary>
        private int _width;

        /// <summary>
        /// 高度
        /// </summary>
        private int _height;

        /// <summary>
        /// 地图图层列表
        /// </summary>
        private readonly List<MapLayer> _layers = new List<MapLayer>();

        /// <summary>
        /// 地图事件列表
        /// </summary>
        private readonly List<MapEvent> _events = new List<MapEvent>();

        /// <summary>
        /// 视野图片
        /// </summary>
        private string _fogImageID = Localization.StringTable.GetString34();

        /// <summary>
        /// bgm
        /// </summary>
        private string _bgmID = Localization.StringTable.GetString34();

        /// <summary>
        /// bgs
        /// </summary>
        private string _bgsID = Localization.StringTable.GetString34();

        /// <summary>
        /// 图块集编号
        /// </summary>
        private int _tilesetID;

        /// <summary>
        /// 天气类型
        /// </summary>
        private int _weatherType;

        /// <summary>
        /// 使用重力
        /// </summary>
        private bool _useGravity;

        /// <summary>
        /// 重力X
        /// </summary>
        private float _gravityX;

        /// <summary>
        /// 重力Y
        /// </summary>
        private float _gravityY;

        /// <summary>
        /// 只播放一次背景音乐
        /// </summary>
        private bool _singlePlay;

        /// <summary>
        /// 是否切换地图背景音乐
        /// </summary>
        private bool _changeBGM;

        /// <summary>
        /// 是否切换地图背景声音
        /// </summary>
        private bool _changeBGS;

        /// <summary>
        /// 是否启用PVP
        /// </summary>
        private bool _enablePVP;

        /// <summary>
        /// 启用即时战斗
        /// </summary>
        private bool _instant;

        /// <summary>
        /// Extension store for undeclared tags read into this map.
        /// </summary>
        private ProtoBuf.IExtension _extensionObject;

        /// <summary>
        /// bgm播放音量
        /// </summary>
        private float _bgmVolume = 1f;

        /// <summary>
        /// bgs播放音量
        /// </summary>
        private float _bgsVolume = 1f;

        /// <summary>
        /// 名称，系统使用
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
        {
            // Tag 1. The same initializer-versus-DefaultValue rule as MapEvent.name applies: an
            // omitted tag leaves the initializer's string.
            get { return this._name; }
            // A null name is accepted and is not written, so it reloads as the initializer value.
            set { this._name = value; }
        }
        /// <summary>
        /// 多语言
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public LocalizedString l_name
        {
            // Tag 24, a nested LocalizedString. It is null by default and omitted when null.
            get { return this._localizedName; }
            set { this._localizedName = value; }
        }
        /// <summary>
        /// 宽度
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int width
        {
            // Tag 2. Width and height are independent ints, checked neither against each other nor
            // against the tile counts in layers, so 0 or negative values are stored as given.
            get { return this._width; }
            set { this._width = value; }
        }
        /// <summary>
        /// 高度
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int height
        {
            // Tag 3, a varint. A height of 0 is not written at all.
            get { return this._height; }
            set { this._height = value; }
        }
        /// <summary>
        /// 地图图层列表
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"layers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MapLayer> layers
        {
            // Tag 4, repeated. Layer order is list order and is preserved across save and load.
            get { return this._layers; }
        }

        /// <summary>
        /// 地图事件列表
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"events", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MapEvent> events
        {
            // Tag 6; tag 5 here is tilesetID. Reads append to this list, so loading the same data
            // twice into one GameMap leaves two copies of every event.
            get { return this._events; }
        }

        /// <summary>
        /// 视野图片
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"fogImageID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string fogImageID
        {
            // Tag 7. Stored as an identifier string only; nothing here loads or checks the image.
            get { return this._fogImageID; }
            set { this._fogImageID = value; }
        }
        /// <summary>
        /// bgm
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"bgmID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string bgmID
        {
            // Tag 8. Stored whether changeBGM is true or false, so turning that flag off keeps the
            // chosen track.
            get { return this._bgmID; }
            set { this._bgmID = value; }
        }
        /// <summary>
        /// bgs
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"bgsID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string bgsID
        {
            // Tag 9, the counterpart of bgmID for the changeBGS flag and bgsVolume.
            get { return this._bgsID; }
            set { this._bgsID = value; }
        }
        /// <summary>
        /// 图块集编号
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"tilesetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int tilesetID
        {
            // Tag 5, declared after the string ids but numbered before them. It is stored as a
            // varint.
            get { return this._tilesetID; }
            set { this._tilesetID = value; }
        }
        /// <summary>
        /// 天气类型
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"weatherType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int weatherType
        {
            // Tag 10, a raw int. Weather kinds are not checked here.
            get { return this._weatherType; }
            set { this._weatherType = value; }
        }
        /// <summary>
        /// 使用重力
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"useGravity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool useGravity
        {
            // Tag 14. gravityX and gravityY are written whenever they are nonzero, even while this
            // is false, so switching gravity off keeps the vector for later.
            get { return this._useGravity; }
            set { this._useGravity = value; }
        }
        /// <summary>
        /// 重力X
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"gravityX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float gravityX
        {
            // Tag 11 with FixedSize, so a nonzero float always takes four bytes after its tag. 0
            // is the default and is omitted.
            get { return this._gravityX; }
            set { this._gravityX = value; }
        }
        /// <summary>
        /// 重力Y
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"gravityY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float gravityY
        {
            // Tag 12, encoded like gravityX. A value of -9.8f, for example, is written as its four
            // raw bytes.
            get { return this._gravityY; }
            set { this._gravityY = value; }
        }
        /// <summary>
        /// 只播放一次背景音乐
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"singlePlay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool singlePlay
        {
            // Tag 13. A false value is omitted.
            get { return this._singlePlay; }
            set { this._singlePlay = value; }
        }
        /// <summary>
        /// 是否切换地图背景音乐
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"changeBGM", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool changeBGM
        {
            // Tag 16, independent of bgmID and bgmVolume, which are both kept regardless of this
            // flag.
            get { return this._changeBGM; }
            set { this._changeBGM = value; }
        }
        /// <summary>
        /// 是否切换地图背景声音
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"changeBGS", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool changeBGS
        {
            // Tag 17. The matching bgsID and bgsVolume are stored whatever this flag says.
            get { return this._changeBGS; }
            set { this._changeBGS = value; }
        }
        /// <summary>
        /// 是否启用PVP
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"enablePVP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool enablePVP
        {
            // Tag 18. False is the omitted default.
            get { return this._enablePVP; }
            set { this._enablePVP = value; }
        }
        /// <summary>
        /// 启用即时战斗
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"instant", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool instant
        {
            // Tag 19. False is the omitted default.
            get { return this._instant; }
            set { this._instant = value; }
        }
        /// <summary>
        /// bgm播放音量
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"bgmVolume", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(1f)]
        public float bgmVolume
        {
            // Tag 21. The initializer and the DefaultValue are both 1f, so full volume is never
            // written and a missing tag reads back as 1. A volume of 0.5f is written as four fixed
            // bytes. No clamp limits the range.
            get { return this._bgmVolume; }
            set { this._bgmVolume = value; }
        }
        /// <summary>
        /// bgs播放音量
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"bgsVolume", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(1f)]
        public float bgsVolume
        {
            // Tag 22, with the same 1f rule as bgmVolume. The tags in use are 1–14, 16–19, 21, 22
            // and 24, so a new member must avoid all of them.
            get { return this._bgsVolume; }
            set { this._bgsVolume = value; }
        }

        /// <summary>
        /// Same lazy extension lookup, backed by this map's _extensionObject.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool a) => ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
    }

    /// <summary>
    /// 图片精灵的行动帧
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"TGameSpriteActionCell")]
    public class SpriteActionCell : ProtoBuf.IExtensible
    {
        /// <summary>
        /// x轴起始坐标
        /// </summary>
        private int _x;

        /// <summary>
        /// y轴起始坐标
        /// </summary>
        private int _y;

        /// <summary>
        /// 宽度
        /// </summary>
        private int _width;

        /// <summary>
        /// 高度
        /// </summary>
        private int _height;

        /// <summary>
        /// Extension store for undeclared tags read into this frame.
        /// </summary>
        private ProtoBuf.IExtension _extensionObject;

        /// <summary>
        /// x轴起始坐标
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int x
        {
            // Tag 1. x, y, width and height are plain ints describing one frame's rectangle.
            get { return this._x; }
            set { this._x = value; }
        }
        /// <summary>
        /// y轴起始坐标
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int y
        {
            // Tag 2. Negative coordinates are accepted as given.
            get { return this._y; }
            set { this._y = value; }
        }
        /// <summary>
        /// 宽度
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int width
        {
            // Tag 3. Nothing here requires a positive width, and a width of 0 is omitted on write.
            get { return this._width; }
            set { this._width = value; }
        }
        /// <summary>
        /// 高度
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int height
        {
            // Tag 4, with the same unchecked, omit-on-zero rule as width.
            get { return this._height; }
            set { this._height = value; }
        }

        /// <summary>
        /// Same lazy extension lookup, backed by this cell's _extensionObject.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool a) => ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
    }
    /// <summary>
    /// 图片人物精灵行为集合
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"TGameSpriteAction")]
    public class SpriteAction : ProtoBuf.IExtensible
    {
        /// <summary>
        /// 行为集合名字
        /// </summary>
        private string _name = Localization.StringTable.GetString34();

        /// <summary>
        /// 帧延迟
        /// </summary>
        private int _delay;

        /// <summary>
        /// 帧列表
        /// </summary>
        private readonly List<SpriteActionCell> _nodes = new List<SpriteActionCell>();

        /// <summary>
        /// 循环
        /// </summary>
        private bool _loop = true;

        /// <summary>
        /// Extension store for undeclared tags read into this action.
        /// </summary>
        private ProtoBuf.IExtension _extensionObject;

        /// <summary>
        /// 行为集合名字
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
        {
            // Tag 1. The initializer sets the starting name, and an omitted tag on read leaves
            // that value.
            get { return this._name; }
            set { this._name = value; }
        }
        /// <summary>
        /// 帧延迟
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"delay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int delay
        {
            // Tag 2, a raw int whose unit is not fixed in this class. 0 is the default and is
            // omitted on write.
            get { return this._delay; }
            set { this._delay = value; }
        }
        /// <summary>
        /// 帧列表
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"nodes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SpriteActionCell> nodes
        {
            // Tag 3, repeated SpriteActionCell. Frame order is list order, an empty list writes
            // nothing, and reads append to the existing list.
            get { return this._nodes; }
        }

        /// <summary>
        /// 循环
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"loop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(true)]
        public bool loop
        {
            // Tag 4. The initializer and the DefaultValue are both true, so a looping action
            // writes no tag 4 and a missing tag reads back as true. Only loop = false is stored,
            // as a one-byte varint 0.
            get { return this._loop; }
            set { this._loop = value; }
        }

        /// <summary>
        /// Same lazy extension lookup, backed by this action's _extensionObject.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool a) => ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
    }
}
