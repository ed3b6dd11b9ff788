/*
 * Declares protobuf-net contracts for a job and a skill, both pure data holders with no behaviour
 * beyond their properties. Each constructor seeds the string fields from
 * StringTable.GetString34(), so values missing from the input are not null. GameJob keeps its
 * per-stat values as separate integer lists, each on its own tag, alongside a skill list and two
 * trait lists. GameSkill is a flat set of scalar settings plus two trait lists. Both keep
 * unrecognised wire fields in an extension object so they survive a read and a re-write.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Localization;

namespace GameData
{
	/// <summary>
	/// Contract TGameJob; the tags below, not declaration order, define the stored layout, and a
	/// new member needs a tag not already used here.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TGameJob")]
	[global::System.Serializable]
	public class GameJob : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Only name and memo are strings, so only these two are seeded; the lists come from their
		/// field initializers and maxLevel from its own.
		/// </summary>
		public GameJob() {
			_name = StringTable.GetString34();
			_memo = StringTable.GetString34();
		}
		
		/// <summary>
		/// Localized name under tag 17; null is its default and is not written.
		/// </summary>
		private LocalizedString _lName;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
		/// Repeated ints, not packed: every element gets its own tag-3 key plus a varint, so ten
		/// entries cost at least twenty bytes. The list is created once, never reassigned, and the
		/// reader appends into it.
		/// </summary>
		private readonly List<int> _exps = new List<int>();
		[global::ProtoBuf.ProtoMember(3, Name="exps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> exps
		{
			get { return _exps; }
		}
		
		/// <summary>
		/// The stat lists at tags 4–11 are separate from each other and from exps; nothing here
		/// makes their lengths agree, so code that indexes them together must check bounds itself.
		/// </summary>
		private readonly List<int> _maxHPs = new List<int>();
		[global::ProtoBuf.ProtoMember(4, Name="maxHPs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> maxHPs
		{
			get { return _maxHPs; }
		}
		
		private readonly List<int> _maxMPs = new List<int>();
		[global::ProtoBuf.ProtoMember(5, Name="maxMPs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> maxMPs
		{
			get { return _maxMPs; }
		}
		
		private readonly List<int> _attacks = new List<int>();
		[global::ProtoBuf.ProtoMember(6, Name="attacks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> attacks
		{
			get { return _attacks; }
		}
		
		private readonly List<int> _defenses = new List<int>();
		[global::ProtoBuf.ProtoMember(7, Name="defenses", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> defenses
		{
			get { return _defenses; }
		}
		
		private readonly List<int> _magicAttacks = new List<int>();
		[global::ProtoBuf.ProtoMember(8, Name="magicAttacks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> magicAttacks
		{
			get { return _magicAttacks; }
		}
		
		private readonly List<int> _magicDefenses = new List<int>();
		[global::ProtoBuf.ProtoMember(9, Name="magicDefenses", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> magicDefenses
		{
			get { return _magicDefenses; }
		}
		
		private readonly List<int> _agilities = new List<int>();
		[global::ProtoBuf.ProtoMember(10, Name="agilities", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> agilities
		{
			get { return _agilities; }
		}
		
		private readonly List<int> _luckies = new List<int>();
		[global::ProtoBuf.ProtoMember(11, Name="luckies", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> luckies
		{
			get { return _luckies; }
		}
		
		/// <summary>
		/// Nested messages under tag 12, each written as its own length-prefixed record; an empty
		/// list writes nothing.
		/// </summary>
		private readonly List<SkillData> _learnSkills = new List<SkillData>();
		[global::ProtoBuf.ProtoMember(12, Name="learnSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SkillData> learnSkills
		{
			get { return _learnSkills; }
		}
		
		/// <summary>
		/// oldTraits (tag 13) and traits (tag 15) hold different element types and are serialized
		/// independently.
		/// </summary>
		private readonly List<Trait> _oldTraits = new List<Trait>();
		[global::ProtoBuf.ProtoMember(13, Name="oldTraits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Trait> oldTraits
		{
			get { return _oldTraits; }
		}
		
		private readonly List<GameMapEventCommand> _traits = new List<GameMapEventCommand>();
		[global::ProtoBuf.ProtoMember(15, Name="traits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GameMapEventCommand> traits
		{
			get { return _traits; }
		}


		/// <summary>
		/// Memo is tagged 14 although it appears after the tag-15 list; only the tag number counts.
		/// </summary>
		private string _memo;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="memo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string memo
		{
			get { return _memo; }
			set { _memo = value; }
		}

		/// <summary>
		/// Starts at 99 from the initializer and declares 99 as its default, so 99 is never written
		/// and an absent field reads back as 99. The two numbers must stay equal, or a stored 99
		/// would be dropped yet read back as the initializer's value. A value such as 50 is written
		/// after the two-byte key 0x80 0x01.
		/// </summary>
		private int _maxLevel = 99;
		[global::System.ComponentModel.DefaultValueAttribute(99)]
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxLevel
		{
			get { return _maxLevel; }
			set { _maxLevel = value; }
		}

		/// <summary>
		/// Same unknown-field store as the other contracts; it is created lazily only when asked
		/// with createIfMissing.
		/// </summary>
		private global::ProtoBuf.IExtension _extension;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref _extension, createIfMissing); }
	}
	
	
	
	/// <summary>
	/// Contract TGameSkill, with tags running up to 26; several late tags (19–26) sit among earlier
	/// ones in declaration order.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TGameSkill")]
	[global::System.Serializable]
	public class GameSkill : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Seeds all six string fields, so none of them is null after construction or after reading
		/// input that omits them.
		/// </summary>
		public GameSkill() {
			_name = StringTable.GetString34();
			_iconID = StringTable.GetString34();
			_desc = StringTable.GetString34();
			_memo = StringTable.GetString34();
			_damageFormula = StringTable.GetString34();
			_actionName = StringTable.GetString34();
		}
		
		
		/// <summary>
		/// Localized name under tag 20 and localized description under tag 21 both default to null
		/// and are omitted when unset.
		/// </summary>
		private LocalizedString _lName;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name="l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
		/// Plain varint under tag 3; 0 is omitted, so an unset animationID and an explicit 0 are
		/// indistinguishable after reading.
		/// </summary>
		private int _animationID;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="animationID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int animationID
		{
			get { return _animationID; }
			set { _animationID = value; }
		}
		
		private string _iconID;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="iconID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string iconID
		{
			get { return _iconID; }
			set { _iconID = value; }
		}

		private LocalizedString _lDesc;
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name="l_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
		/// consumeHP and consumeMP are independent varints; the code sets no range, and a negative
		/// value is stored as a ten-byte varint.
		/// </summary>
		private int _consumeHP;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="consumeHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int consumeHP
		{
			get { return _consumeHP; }
			set { _consumeHP = value; }
		}
		
		private int _consumeMP;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="consumeMP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int consumeMP
		{
			get { return _consumeMP; }
			set { _consumeMP = value; }
		}
		
		private int _type;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private int _damageType;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="damageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int damageType
		{
			get { return _damageType; }
			set { _damageType = value; }
		}
		private string _damageFormula;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="damageFormula", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string damageFormula
		{
			get { return _damageFormula; }
			set { _damageFormula = value; }
		}

		private bool _hasCritical;
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="hasCritical", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool hasCritical
		{
			get { return _hasCritical; }
			set { _hasCritical = value; }
		}
		
		/// <summary>
		/// Four-byte float under tag 19, stored whatever hasCritical holds; the two are independent
		/// on the wire.
		/// </summary>
		private float _criticalPercent;
		[global::System.ComponentModel.DefaultValueAttribute(0f)]
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="criticalPercent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float criticalPercent
		{
			get { return _criticalPercent; }
			set { _criticalPercent = value; }
		}
		
		/// <summary>
		/// sturnEnable, sturnTarget and sturnTime (tags 24–26) are stored separately; nothing here
		/// ties the target or time to the flag.
		/// </summary>
		private bool _sturnEnable;
		[global::System.ComponentModel.DefaultValueAttribute(false)]
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name="sturnEnable", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool sturnEnable
		{
			get { return _sturnEnable; }
			set { _sturnEnable = value; }
		}
		
		private int _sturnTarget;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name="sturnTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sturnTarget
		{
			get { return _sturnTarget; }
			set { _sturnTarget = value; }
		}
		
		private float _sturnTime;
		[global::System.ComponentModel.DefaultValueAttribute(0f)]
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name="sturnTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float sturnTime
		{
			get { return _sturnTime; }
			set { _sturnTime = value; }
		}

		/// <summary>
		/// oldTraits (tag 15) and traits (tag 18) hold different element types, are never null and
		/// are serialized independently.
		/// </summary>
		private readonly List<Trait> _oldTraits = new List<Trait>();
		[global::ProtoBuf.ProtoMember(15, Name="oldTraits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Trait> oldTraits
		{
			get { return _oldTraits; }
		}
		
		private readonly List<GameMapEventCommand> _traits = new List<GameMapEventCommand>();
		[global::ProtoBuf.ProtoMember(18, Name="traits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GameMapEventCommand> traits
		{
			get { return _traits; }
		}


		/// <summary>
		/// Four-byte float under tag 16; 0f is the default and is omitted.
		/// </summary>
		private float _coolTime;
		[global::System.ComponentModel.DefaultValueAttribute(0f)]
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="coolTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float coolTime
		{
			get { return _coolTime; }
			set { _coolTime = value; }
		}
		
		/// <summary>
		/// Seeded in the constructor like the other strings and stored under tag 17 as given.
		/// </summary>
		private string _actionName;
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="actionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string actionName
		{
			get { return _actionName; }
			set { _actionName = value; }
		}

		/// <summary>
		/// useType and useTarget use tags 22 and 23 as plain varints; 0 is their default and is
		/// omitted.
		/// </summary>
		private int _useType;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name="useType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int useType
		{
			get { return _useType; }
			set { _useType = value; }
		}

		private int _useTarget;
		[global::System.ComponentModel.DefaultValueAttribute(0)]
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name="useTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int useTarget
		{
			get { return _useTarget; }
			set { _useTarget = value; }
		}

		/// <summary>
		/// Keeps wire fields with no matching member, such as tags this class does not declare, so
		/// they are written back out on re-serialization.
		/// </summary>
		private global::ProtoBuf.IExtension _extension;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref _extension, createIfMissing); }
	}
}
