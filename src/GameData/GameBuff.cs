/*
 * Declares four protobuf-net data contracts, for a buff, a common event, a game variable and a
 * collection entry, each a bag of properties with no logic beyond get and set. protobuf-net maps
 * each property to its numbered ProtoMember tag, so the tag, not the declaration order or property
 * name, identifies a field in stored data. Each constructor fills its string fields from
 * StringTable.GetString34(), and protobuf-net runs that constructor before reading into the
 * instance, so a field missing from the input keeps that value. Lists live in readonly fields
 * exposed only by getters, so the reader adds into them. Each class keeps unrecognised wire fields
 * in an extension object so they survive a read and a re-write.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Localization;

namespace GameData
{
	/// <summary>
	/// Wire contract named TGameBuff; the Name sets the message name used for schemas, while the
	/// tags below fix the binary layout. A new member needs a tag not already used in this class,
	/// because reusing one would make existing data load into the wrong property.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TGameBuff")]
	[global::System.Serializable]
	public class GameBuff : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Assigns the string fields before any input is read into the instance, so a string field
		/// absent from the input keeps this value instead of being null.
		/// </summary>
		public GameBuff() {
			_name = StringTable.GetString34();
			_iconID = StringTable.GetString34();
			_desc = StringTable.GetString34();
			_memo = StringTable.GetString34();
			_damageFormula = StringTable.GetString34();
		}
		
		/// <summary>
		/// Localized form of the name under tag 19; null is its declared default and is not
		/// written, so a buff stored without one reads back with this property null.
		/// </summary>
		private LocalizedString _lName;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LocalizedString l_name
		{
			get { return _lName; }
			set { _lName = value; }
		}
    		
		/// <summary>
		/// Plain name under tag 2, stored separately from l_name; the two are read and written
		/// independently and nothing here keeps them in step.
		/// </summary>
		private string _name;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		private string _iconID;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="iconID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string iconID
		{
			get { return _iconID; }
			set { _iconID = value; }
		}

		/// <summary>
		/// Localized description under tag 20, with the same null-default behaviour as l_name.
		/// </summary>
		private LocalizedString _lDesc;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name="l_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LocalizedString l_desc
		{
			get { return _lDesc; }
			set { _lDesc = value; }
		}

		private string _desc;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}
		
		private string _memo;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="memo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string memo
		{
			get { return _memo; }
			set { _memo = value; }
		}
		
		/// <summary>
		/// Integer members use TwosComplement, which writes a plain varint: type = 3 becomes the
		/// key byte (7 &lt;&lt; 3) | 0 = 0x38 followed by 0x03. A value of 0 matches the
		/// DefaultValue and is omitted, so 0 and absent read back the same.
		/// </summary>
		private int _type;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private int _debuffCondition;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="debuffCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int debuffCondition
		{
			get { return _debuffCondition; }
			set { _debuffCondition = value; }
		}
		
		/// <summary>
		/// Same varint encoding under tag 9; a negative value is still accepted but costs ten bytes
		/// as a plain varint.
		/// </summary>
		private int _debuffTime;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="debuffTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int debuffTime
		{
			get { return _debuffTime; }
			set { _debuffTime = value; }
		}

		/// <summary>
		/// The field is never reassigned, so the getter never returns null and the reader appends
		/// decoded items to this same list. Each item is written as its own tag-10 record, and an
		/// empty list writes nothing at all.
		/// </summary>
		private readonly List<Trait> _oldTraits = new List<Trait>();
		[global::ProtoBuf.ProtoMember(10, Name="oldTraits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Trait> oldTraits
		{
			get { return _oldTraits; }
		}
		
		/// <summary>
		/// Second list, tag 14, with a different element type from oldTraits; the two are
		/// serialized independently and neither is derived from the other.
		/// </summary>
		private readonly List<GameMapEventCommand> _traits = new List<GameMapEventCommand>();
		[global::ProtoBuf.ProtoMember(14, Name="traits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GameMapEventCommand> traits
		{
			get { return _traits; }
		}

		private int _damageType;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="damageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int damageType
		{
			get { return _damageType; }
			set { _damageType = value; }
		}
		
		/// <summary>
		/// Formula text under tag 12, seeded by the constructor like the other strings and stored
		/// as-is; nothing here parses or checks it.
		/// </summary>
		private string _damageFormula;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="damageFormula", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string damageFormula
		{
			get { return _damageFormula; }
			set { _damageFormula = value; }
		}

		/// <summary>
		/// Booleans go out as a varint 0 or 1; false is the declared default and is not written, so
		/// a buff with every flag off adds no bytes for them.
		/// </summary>
		private bool _hasCritical;
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="hasCritical", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool hasCritical
		{
			get { return _hasCritical; }
			set { _hasCritical = value; }
		}
		
		private bool _showAnimation;
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="showAnimation", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool showAnimation
		{
			get { return _showAnimation; }
			set { _showAnimation = value; }
		}
		
		/// <summary>
		/// Declared before showAnimationID (16) and tickTime (17) yet tagged 18; only the tag
		/// numbers matter on the wire, so reordering declarations does not change the encoding, but
		/// renumbering does.
		/// </summary>
		private bool _isRemoveBuff;
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="isRemoveBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isRemoveBuff
		{
			get { return _isRemoveBuff; }
			set { _isRemoveBuff = value; }
		}
		
		private int _showAnimationID;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="showAnimationID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int showAnimationID
		{
			get { return _showAnimationID; }
			set { _showAnimationID = value; }
		}
		
		/// <summary>
		/// FixedSize stores the float as four raw bytes after the key: tag 17 with wire type 5
		/// gives (17 &lt;&lt; 3) | 5 = 141, the two-byte varint 0x8D 0x01, so a non-zero tickTime
		/// costs six bytes; 0f is omitted.
		/// </summary>
		private float _tickTime;
		[global::System.ComponentModel.DefaultValueAttribute(0f)]
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="tickTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float tickTime
		{
			get { return _tickTime; }
			set { _tickTime = value; }
		}

		/// <summary>
		/// Holds wire fields that match no member here; GetExtensionObject creates it only when
		/// createIfMissing is true, and keeping it lets those fields be written back out unchanged.
		/// </summary>
		private global::ProtoBuf.IExtension _extension;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref _extension, createIfMissing); }
	}
	
	/// <summary>
	/// Contract TGameCommonEvent; the constructor prepares only name, and every other member starts
	/// at its type's default.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TGameCommonEvent")]
	[global::System.Serializable]
	public class CommonEvent : global::ProtoBuf.IExtensible
	{
		public CommonEvent() {
			_name = StringTable.GetString34();
		}
		
		/// <summary>
		/// Localized name under tag 6, the highest tag in this class; null is not written.
		/// </summary>
		private LocalizedString _lName;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LocalizedString l_name
		{
			get { return _lName; }
			set { _lName = value; }
		}
    		
		private string _name;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		/// <summary>
		/// Nested message under tag 3 whose default is null, so no page is written when unset and
		/// the property stays null after reading input without one; callers must check for null
		/// before use.
		/// </summary>
		private MapEventPage _page;
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="page", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public MapEventPage page
		{
			get { return _page; }
			set { _page = value; }
		}
		
		/// <summary>
		/// startCondition and conditionSwitch1ID are independent varints; 0 is their default and is
		/// omitted.
		/// </summary>
		private int _startCondition;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="startCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int startCondition
		{
			get { return _startCondition; }
			set { _startCondition = value; }
		}
		
		private int _conditionSwitch1ID;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="conditionSwitch1ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int conditionSwitch1ID
		{
			get { return _conditionSwitch1ID; }
			set { _conditionSwitch1ID = value; }
		}
		
		/// <summary>
		/// Repeated ints without packing: each element gets its own tag-7 key and varint, so three
		/// entries cost at least six bytes. The list object is created once and is never null.
		/// </summary>
		private readonly List<int> _targetPlayerSelector = new List<int>();
		[global::ProtoBuf.ProtoMember(7, Name="targetPlayerSelector", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> targetPlayerSelector
		{
			get { return _targetPlayerSelector; }
		}
		
		private global::ProtoBuf.IExtension _extension;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref _extension, createIfMissing); }
	}
	
	/// <summary>
	/// Smallest contract here: a name under tag 1 and a localized name under tag 7, plus the
	/// extension store.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TGameVariable")]
	[global::System.Serializable]
	public class GameVariable : global::ProtoBuf.IExtensible
	{
		public GameVariable() {
			_name = StringTable.GetString34();
		}
		
		private LocalizedString _lName;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LocalizedString l_name
		{
			get { return _lName; }
			set { _lName = value; }
		}
    		
		private string _name;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		private global::ProtoBuf.IExtension _extension;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref _extension, createIfMissing); }
	}
	
	/// <summary>
	/// Contract TGameCollection; four item id/count pairs, two reward id/count pairs and a money
	/// amount are separate scalar members rather than lists, so adding a fifth pair means new
	/// properties and new tags.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TGameCollection")]
	[global::System.Serializable]
	public class GameCollection : global::ProtoBuf.IExtensible
	{
		public GameCollection() {
			_name = StringTable.GetString34();
			_iconID = StringTable.GetString34();
			_desc = StringTable.GetString34();
			_memo = StringTable.GetString34();
		}
		
		private LocalizedString _lName;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LocalizedString l_name
		{
			get { return _lName; }
			set { _lName = value; }
		}
    		
		private string _name;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		private string _iconID;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="iconID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string iconID
		{
			get { return _iconID; }
			set { _iconID = value; }
		}
		
		/// <summary>
		/// Description sits at tag 18, after the numeric members, although it is declared among the
		/// strings.
		/// </summary>
		private string _desc;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}

		private LocalizedString _lDesc;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name="l_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LocalizedString l_desc
		{
			get { return _lDesc; }
			set { _lDesc = value; }
		}

		/// <summary>
		/// Item id slots use tags 3–6 and the matching count slots tags 7–10; the code does not
		/// check that a non-zero id has a non-zero count, and both default to 0, which is omitted.
		/// </summary>
		private int _itemID1;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="itemID1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemID1
		{
			get { return _itemID1; }
			set { _itemID1 = value; }
		}
		
		private int _itemID2;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="itemID2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemID2
		{
			get { return _itemID2; }
			set { _itemID2 = value; }
		}
		
		private int _itemID3;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="itemID3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemID3
		{
			get { return _itemID3; }
			set { _itemID3 = value; }
		}
		
		private int _itemID4;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="itemID4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemID4
		{
			get { return _itemID4; }
			set { _itemID4 = value; }
		}
		
		private int _itemCount1;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="itemCount1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemCount1
		{
			get { return _itemCount1; }
			set { _itemCount1 = value; }
		}
		
		private int _itemCount2;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="itemCount2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemCount2
		{
			get { return _itemCount2; }
			set { _itemCount2 = value; }
		}
		
		private int _itemCount3;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="itemCount3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemCount3
		{
			get { return _itemCount3; }
			set { _itemCount3 = value; }
		}
		
		private int _itemCount4;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="itemCount4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemCount4
		{
			get { return _itemCount4; }
			set { _itemCount4 = value; }
		}
		
		/// <summary>
		/// Reward ids use tags 11–12 and their counts tags 13–14, following the same pattern and
		/// the same unchecked pairing as the item slots.
		/// </summary>
		private int _rewardItemID1;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="rewardItemID1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rewardItemID1
		{
			get { return _rewardItemID1; }
			set { _rewardItemID1 = value; }
		}
		
		private int _rewardItemID2;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="rewardItemID2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rewardItemID2
		{
			get { return _rewardItemID2; }
			set { _rewardItemID2 = value; }
		}
		
		private int _rewardItemCount1;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="rewardItemCount1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rewardItemCount1
		{
			get { return _rewardItemCount1; }
			set { _rewardItemCount1 = value; }
		}
		
		private int _rewardItemCount2;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="rewardItemCount2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rewardItemCount2
		{
			get { return _rewardItemCount2; }
			set { _rewardItemCount2 = value; }
		}
		
		/// <summary>
		/// The only long member; TwosComplement still writes a varint, so small amounts take one or
		/// two bytes and large ones up to ten.
		/// </summary>
		private long _rewardGameMoney;
		[global::System.ComponentModel.DefaultValueAttribute(0L)]
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="rewardGameMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long rewardGameMoney
		{
			get { return _rewardGameMoney; }
			set { _rewardGameMoney = value; }
		}
		
		/// <summary>
		/// Trait list under tag 16, never null, with each element written as its own record.
		/// </summary>
		private readonly List<GameMapEventCommand> _traits = new List<GameMapEventCommand>();
		[global::ProtoBuf.ProtoMember(16, Name="traits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GameMapEventCommand> traits
		{
			get { return _traits; }
		}
		
		/// <summary>
		/// Memo is declared last but tagged 17; the order of declarations has no effect on the
		/// encoding.
		/// </summary>
		private string _memo;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="memo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string memo
		{
			get { return _memo; }
			set { _memo = value; }
		}
		
		private global::ProtoBuf.IExtension _extension;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref _extension, createIfMissing); }
	}
}
