/*
 * Declares protobuf-net message contracts for screen layouts: a recursive control tree, GUI
 * visibility switches, layout pages and event pages. LayoutPage and EventPageData each hold a list
 * of top-level ControlData, and each control may nest more through children. Every scalar member
 * is optional and carries a DefaultValue that matches its field initializer, so values equal to
 * the default are left off the wire and come back from the initializer on read. Each class keeps
 * an extension object so fields it does not declare survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;

namespace Core
{
    /// <summary>
    /// On the wire, fields are identified by the numbers in ProtoMember, not by property names. The
    /// Name values only feed schema output, so a property can be renamed without breaking stored
    /// data, but renumbering one cannot.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TGameLayoutControl")]
    public class ControlData : global::ProtoBuf.IExtensible
    {
        public ControlData() {}
        
        /// <summary>
        /// Starts as "" to match DefaultValue(""), so an empty id is never written and reads back
        /// as "" rather than null.
        /// </summary>
        private string _id = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private float _x;
        /// <summary>
        /// FixedSize stores the float as four bytes, which is the only encoding protobuf has for a
        /// float.
        /// </summary>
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
        /// <summary>
        /// Sent as a plain varint: codes 0 to 127 take one byte, and larger codes take two or more.
        /// </summary>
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
        /// <summary>
        /// TwosComplement on an int is a plain varint, so a negative type code costs ten bytes,
        /// while small positive codes take one.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// The list is read-only and getter-only, so protobuf-net adds decoded items to this
        /// existing list instead of assigning a new one. Deserializing into an instance that
        /// already has children therefore appends to them. An empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ControlData> _children = new global::System.Collections.Generic.List<ControlData>();
        [global::ProtoBuf.ProtoMember(9, Name=@"children")]
        public global::System.Collections.Generic.List<ControlData> children
        {
            get { return _children; }
        }

        /// <summary>
        /// The number goes from 9 to 11. Data carrying field 10 is kept in extensionObject rather
        /// than read into a property.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GameData.GameMapEventCommandArgs> _args = new global::System.Collections.Generic.List<GameData.GameMapEventCommandArgs>();
        [global::ProtoBuf.ProtoMember(11, Name=@"args")]
        public global::System.Collections.Generic.List<GameData.GameMapEventCommandArgs> args
        {
            get { return _args; }
        }

        /// <summary>
        /// The initializer must stay equal to DefaultValue. A stored 0.5 is never written, so on
        /// read only the initializer restores it. If the initializer were 0 while the attribute
        /// said 0.5, a saved pivot of 0.5 would load as 0.
        /// </summary>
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
        /// <summary>
        /// This flag and those at 15 to 19 default to false, so only true is written. A control
        /// message with none of them reads back with all six false.
        /// </summary>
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
        /// <summary>
        /// Holds fields this class does not declare, exactly as read, so that serializing the
        /// instance again writes them back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds visibility switches that all default to true: item-detail flags at numbers 1 to 9 and
    /// GUI-panel flags at 20 to 25. Because the default is true, only false is ever written, and an
    /// empty message reads back with every switch on.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TGameGUIViewSettingData")]
    public class GuiViewSettings : global::ProtoBuf.IExtensible
    {
        public GuiViewSettings() {}

        /// <summary>
        /// The initializer and DefaultValue must both stay true. If the initializer became false
        /// while the attribute stayed true, a saved true would never be written and would then load
        /// as false.
        /// </summary>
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

        /// <summary>
        /// Numbering jumps from 9 to 20 for the GUI group. Numbers 10 to 19 are not declared here,
        /// so any data carrying them ends up in extensionObject.
        /// </summary>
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

    /// <summary>
    /// A page of top-level controls with an id, name and size. Width and height here are varint
    /// ints, not the fixed four-byte floats ControlData uses, so fractional sizes cannot be stored
    /// at page level.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TGameLayoutPage")]
    public class LayoutPage : global::ProtoBuf.IExtensible
    {
        public LayoutPage() {}
        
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
        /// <summary>
        /// Appends on read in the same way as ControlData.children. Repeated fields keep their
        /// order, so controls come back in the order they were written.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ControlData> _controls = new global::System.Collections.Generic.List<ControlData>();
        [global::ProtoBuf.ProtoMember(3, Name=@"controls")]
        public global::System.Collections.Generic.List<ControlData> controls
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
        /// <summary>
        /// Defaults to true, so only false is written, and a page message without field 7 reads
        /// back as landscape.
        /// </summary>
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

    /// <summary>
    /// Has the same shape as LayoutPage plus a title, a type code, an activated flag and its own
    /// args list. Activated and landscape both default to true and are written only when false.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TGameEventPage")]
    public class EventPageData : global::ProtoBuf.IExtensible
    {
        public EventPageData() {}
        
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
        private readonly global::System.Collections.Generic.List<ControlData> _controls = new global::System.Collections.Generic.List<ControlData>();
        [global::ProtoBuf.ProtoMember(4, Name=@"controls")]
        public global::System.Collections.Generic.List<ControlData> controls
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
        /// <summary>
        /// Uses the same element type as ControlData.args, so arguments serialize the same way at
        /// page level and at control level.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GameData.GameMapEventCommandArgs> _args = new global::System.Collections.Generic.List<GameData.GameMapEventCommandArgs>();
        [global::ProtoBuf.ProtoMember(7, Name=@"args")]
        public global::System.Collections.Generic.List<GameData.GameMapEventCommandArgs> args
        {
            get { return _args; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
