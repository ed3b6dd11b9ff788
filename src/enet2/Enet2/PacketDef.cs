using System;
using System.Collections.Generic;

namespace network
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOnlinePlayerData")]
    public class TOnlinePlayerData : global::ProtoBuf.IExtensible
    {
        public TOnlinePlayerData() {}
        
        private int _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private long _gameMoney;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gameMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gameMoney
        {
            get { return _gameMoney; }
            set { _gameMoney = value; }
        }
        private readonly global::System.Collections.Generic.List<TOnlinePlayerDataStore> _dataStore = new global::System.Collections.Generic.List<TOnlinePlayerDataStore>();
        [global::ProtoBuf.ProtoMember(3, Name=@"dataStore")]
        public global::System.Collections.Generic.List<TOnlinePlayerDataStore> dataStore
        {
            get { return _dataStore; }
        }

        private readonly global::System.Collections.Generic.List<TOnlinePlayerVariable> _variables = new global::System.Collections.Generic.List<TOnlinePlayerVariable>();
        [global::ProtoBuf.ProtoMember(4, Name=@"variables")]
        public global::System.Collections.Generic.List<TOnlinePlayerVariable> variables
        {
            get { return _variables; }
        }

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

        private readonly global::System.Collections.Generic.List<TItem> _equipSlots = new global::System.Collections.Generic.List<TItem>();
        [global::ProtoBuf.ProtoMember(12, Name=@"equipSlots")]
        public global::System.Collections.Generic.List<TItem> equipSlots
        {
            get { return _equipSlots; }
        }

        private readonly global::System.Collections.Generic.List<TCollection> _collections = new global::System.Collections.Generic.List<TCollection>();
        [global::ProtoBuf.ProtoMember(18, Name=@"collections")]
        public global::System.Collections.Generic.List<TCollection> collections
        {
            get { return _collections; }
        }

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
        private long _fatigue;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"fatigue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long fatigue
        {
            get { return _fatigue; }
            set { _fatigue = value; }
        }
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

        private readonly global::System.Collections.Generic.List<TOnlinePetData> _petData = new global::System.Collections.Generic.List<TOnlinePetData>();
        [global::ProtoBuf.ProtoMember(24, Name=@"petData")]
        public global::System.Collections.Generic.List<TOnlinePetData> petData
        {
            get { return _petData; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOnlineRoomData")]
    public class TOnlineRoomData : global::ProtoBuf.IExtensible
    {
        public TOnlineRoomData() {}
        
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

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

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

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TGameLayoutControl")]
    public class TGameLayoutControl : global::ProtoBuf.IExtensible
    {
        public TGameLayoutControl() {}
        
        private string _id = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private float _x;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float x
        {
            get { return _x; }
            set { _x = value; }
        }
        private float _y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float y
        {
            get { return _y; }
            set { _y = value; }
        }
        private float _width;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"width", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float width
        {
            get { return _width; }
            set { _width = value; }
        }
        private float _height;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float height
        {
            get { return _height; }
            set { _height = value; }
        }
        private uint _anchor;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"anchor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint anchor
        {
            get { return _anchor; }
            set { _anchor = value; }
        }
        private string _tag = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private readonly global::System.Collections.Generic.List<TGameLayoutControl> _children = new global::System.Collections.Generic.List<TGameLayoutControl>();
        [global::ProtoBuf.ProtoMember(9, Name=@"children")]
        public global::System.Collections.Generic.List<TGameLayoutControl> children
        {
            get { return _children; }
        }

        private readonly global::System.Collections.Generic.List<TGameMapEventCommandArgs> _args = new global::System.Collections.Generic.List<TGameMapEventCommandArgs>();
        [global::ProtoBuf.ProtoMember(11, Name=@"args")]
        public global::System.Collections.Generic.List<TGameMapEventCommandArgs> args
        {
            get { return _args; }
        }

        private float _pivotX = 0.5f;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"pivotX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(0.5f)]
        public float pivotX
        {
            get { return _pivotX; }
            set { _pivotX = value; }
        }
        private float _pivotY = 0.5f;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"pivotY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(0.5f)]
        public float pivotY
        {
            get { return _pivotY; }
            set { _pivotY = value; }
        }
        private bool _showOnTop;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"showOnTop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool showOnTop
        {
            get { return _showOnTop; }
            set { _showOnTop = value; }
        }
        private bool _isXPercent;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"isXPercent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isXPercent
        {
            get { return _isXPercent; }
            set { _isXPercent = value; }
        }
        private bool _isYPercent;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"isYPercent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isYPercent
        {
            get { return _isYPercent; }
            set { _isYPercent = value; }
        }
        private bool _isWidthPercent;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"isWidthPercent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isWidthPercent
        {
            get { return _isWidthPercent; }
            set { _isWidthPercent = value; }
        }
        private bool _isHeightPercent;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"isHeightPercent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isHeightPercent
        {
            get { return _isHeightPercent; }
            set { _isHeightPercent = value; }
        }
        private bool _specifyRotated;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"specifyRotated", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool specifyRotated
        {
            get { return _specifyRotated; }
            set { _specifyRotated = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TGameGUIViewSettingData")]
    public class TGameGUIViewSettingData : global::ProtoBuf.IExtensible
    {
        public TGameGUIViewSettingData() {}

        private bool _viewItemType = true;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"viewItemType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewItemType
        {
            get { return _viewItemType; }
            set { _viewItemType = value; }
        }
        private bool _viewItemCooldown = true;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"viewItemCooldown", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewItemCooldown
        {
            get { return _viewItemCooldown; }
            set { _viewItemCooldown = value; }
        }
        private bool _viewItemCanTrade = true;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"viewItemCanTrade", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewItemCanTrade
        {
            get { return _viewItemCanTrade; }
            set { _viewItemCanTrade = value; }
        }
        private bool _viewItemCanDrop = true;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"viewItemCanDrop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewItemCanDrop
        {
            get { return _viewItemCanDrop; }
            set { _viewItemCanDrop = value; }
        }
        private bool _viewItemCanStorage = true;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"viewItemCanStorage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewItemCanStorage
        {
            get { return _viewItemCanStorage; }
            set { _viewItemCanStorage = value; }
        }
        private bool _viewItemSellPrice = true;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"viewItemSellPrice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewItemSellPrice
        {
            get { return _viewItemSellPrice; }
            set { _viewItemSellPrice = value; }
        }
        private bool _viewItemLimitJobs = true;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"viewItemLimitJobs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewItemLimitJobs
        {
            get { return _viewItemLimitJobs; }
            set { _viewItemLimitJobs = value; }
        }
        private bool _viewItemAllowJobs = true;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"viewItemAllowJobs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewItemAllowJobs
        {
            get { return _viewItemAllowJobs; }
            set { _viewItemAllowJobs = value; }
        }
        private bool _viewItemDesc = true;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"viewItemDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewItemDesc
        {
            get { return _viewItemDesc; }
            set { _viewItemDesc = value; }
        }

        private bool _viewGUIStatusBar = true;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"viewGUIStatusBar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewGUIStatusBar
        {
            get { return _viewGUIStatusBar; }
            set { _viewGUIStatusBar = value; }
        }
        private bool _viewGUIChatList = true;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"viewGUIChatList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewGUIChatList
        {
            get { return _viewGUIChatList; }
            set { _viewGUIChatList = value; }
        }
        private bool _viewGUIGameMoney = true;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"viewGUIGameMoney", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewGUIGameMoney
        {
            get { return _viewGUIGameMoney; }
            set { _viewGUIGameMoney = value; }
        }
        private bool _viewGUIInventory = true;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"viewGUIInventory", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewGUIInventory
        {
            get { return _viewGUIInventory; }
            set { _viewGUIInventory = value; }
        }
        private bool _viewGUIExpBar = true;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"viewGUIExpBar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewGUIExpBar
        {
            get { return _viewGUIExpBar; }
            set { _viewGUIExpBar = value; }
        }
        private bool _viewGUIChatInputField = true;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"viewGUIChatInputField", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool viewGUIChatInputField
        {
            get { return _viewGUIChatInputField; }
            set { _viewGUIChatInputField = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TGameLayoutPage")]
    public class TGameLayoutPage : global::ProtoBuf.IExtensible
    {
        public TGameLayoutPage() {}
        
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private readonly global::System.Collections.Generic.List<TGameLayoutControl> _controls = new global::System.Collections.Generic.List<TGameLayoutControl>();
        [global::ProtoBuf.ProtoMember(3, Name=@"controls")]
        public global::System.Collections.Generic.List<TGameLayoutControl> controls
        {
            get { return _controls; }
        }

        private int _width;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }
        private int _height;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }
        private bool _autoRun;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"autoRun", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool autoRun
        {
            get { return _autoRun; }
            set { _autoRun = value; }
        }
        private bool _landscape = true;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"landscape", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool landscape
        {
            get { return _landscape; }
            set { _landscape = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TGameEventPage")]
    public class TGameEventPage : global::ProtoBuf.IExtensible
    {
        public TGameEventPage() {}
        
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _title = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private readonly global::System.Collections.Generic.List<TGameLayoutControl> _controls = new global::System.Collections.Generic.List<TGameLayoutControl>();
        [global::ProtoBuf.ProtoMember(4, Name=@"controls")]
        public global::System.Collections.Generic.List<TGameLayoutControl> controls
        {
            get { return _controls; }
        }

        private bool _activated = true;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"activated", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool activated
        {
            get { return _activated; }
            set { _activated = value; }
        }
        private bool _landscape = true;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"landscape", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool landscape
        {
            get { return _landscape; }
            set { _landscape = value; }
        }
        private readonly global::System.Collections.Generic.List<TGameMapEventCommandArgs> _args = new global::System.Collections.Generic.List<TGameMapEventCommandArgs>();
        [global::ProtoBuf.ProtoMember(7, Name=@"args")]
        public global::System.Collections.Generic.List<TGameMapEventCommandArgs> args
        {
            get { return _args; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
