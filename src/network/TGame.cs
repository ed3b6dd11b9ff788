/*
 * Defines six protobuf-net message contracts for game records: skills, buffs, common events,
 * variables, collections and achievements. Each is a bag of properties whose ProtoMember tag
 * numbers decide the wire layout; property names and declaration order do not. The types never
 * call one another. They link only through member types such as LString, TGameMapEventCommand,
 * TGameTrait and TGameMapEventPage, which the serializer walks as nested messages. Every class
 * implements IExtensible by passing its private extensionObject to Extensible.GetExtensionObject.
 * Scalar field initializers match their DefaultValue attributes, so members still at default are
 * left off the wire and read back with the same value.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace network
{
	/// <summary>
	/// Skill record: display text as plain strings and LStrings, HP and MP costs, damage and
	/// critical settings, cooldown, stun settings, use settings and two trait lists. Its assigned
	/// tags run from 2 to 26 but are not contiguous (1, 13 and 14 are not used by this class).
	/// Before giving a new member a tag, check the whole list, because tags and declaration order
	/// do not line up.
	/// </summary>
	[ProtoContract(Name = @"TGameSkill")]
	[Serializable]
	public class TGameSkill : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backing field for l_name, declared here but wired to the property further down. It
		/// starts null, and DefaultValue(null) keeps it off the wire until a caller sets it.
		/// </summary>
		private LString _l_name;
		/// <summary>
		/// Holds fields the reader met under tags this class does not declare, so they can be
		/// written back out. It starts null and is only allocated by Extensible.GetExtensionObject
		/// when that method is called with createIfMissing true.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Parameterless constructor the serializer uses to create an instance before filling it.
		/// Field initializers run first, so strings start as "" and lists start empty before any
		/// payload is applied.
		/// </summary>
		public TGameSkill() { }

		/// <summary>
		/// Starts as "" to match DefaultValue(""), so a new or freshly read skill has a non-null
		/// name unless a caller assigns null. Assigning null and serializing omits the field, and
		/// reading that payload back yields "" again.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// LString counterpart of name, carried as a nested message under tag 20. Nothing in this
		/// class keeps name and l_name in step; each is written and read on its own.
		/// </summary>
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LString l_name
		{
			get { return _l_name; }
			set { _l_name = value; }
		}

		private int _animationID;
		/// <summary>
		/// TwosComplement writes the int as a plain varint. A value of 0 is omitted, 100 takes one
		/// byte, and any negative such as -1 takes ten bytes because it is sign-extended to 64
		/// bits.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"animationID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int animationID
		{
			get { return _animationID; }
			set { _animationID = value; }
		}

		private string _iconID = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iconID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string iconID
		{
			get { return _iconID; }
			set { _iconID = value; }
		}

		private string _desc = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}

		private LString _l_desc;
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"l_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LString l_desc
		{
			get { return _l_desc; }
			set { _l_desc = value; }
		}

		private string _memo = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"memo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string memo
		{
			get { return _memo; }
			set { _memo = value; }
		}

		/// <summary>
		/// Plain int cost. The setter applies no range check, so negative or very large values pass
		/// through it and through the serializer unchanged.
		/// </summary>
		private int _consumeHP;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"consumeHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int consumeHP
		{
			get { return _consumeHP; }
			set { _consumeHP = value; }
		}

		private int _consumeMP;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"consumeMP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int consumeMP
		{
			get { return _consumeMP; }
			set { _consumeMP = value; }
		}

		/// <summary>
		/// Stored as a raw int. No code in this class gives meaning to particular values or
		/// restricts them.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private int _damageType;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"damageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int damageType
		{
			get { return _damageType; }
			set { _damageType = value; }
		}

		/// <summary>
		/// Kept as text only. This class neither parses nor validates it, so a malformed formula
		/// round-trips as written.
		/// </summary>
		private string _damageFormula = "";
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"damageFormula", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string damageFormula
		{
			get { return _damageFormula; }
			set { _damageFormula = value; }
		}

		/// <summary>
		/// false is the default, so only true reaches the wire. A stored false and an absent field
		/// read back the same.
		/// </summary>
		private bool _hasCritical;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"hasCritical", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool hasCritical
		{
			get { return _hasCritical; }
			set { _hasCritical = value; }
		}

		/// <summary>
		/// Both list fields are readonly and their properties have no setters. protobuf-net
		/// therefore fills the existing list by adding to it, so reading into an instance that
		/// already holds items appends rather than replaces. Callers change the contents through
		/// the list itself.
		/// </summary>
		private readonly List<TGameTrait> _oldTraits = new List<TGameTrait>();

		private readonly List<TGameMapEventCommand> _traits = new List<TGameMapEventCommand>();
		/// <summary>
		/// The two lists have different element types and separate tags, 15 and 18, so each
		/// round-trips independently. An empty list writes nothing and reads back empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, Name = @"oldTraits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<TGameTrait> oldTraits
		{
			get { return _oldTraits; }
		}
		[global::ProtoBuf.ProtoMember(18, Name = @"traits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<TGameMapEventCommand> traits
		{
			get { return _traits; }
		}

		/// <summary>
		/// FixedSize keeps the standard four-byte float encoding whatever the value.
		/// criticalPercent is stored apart from hasCritical, and nothing here ties the two
		/// together.
		/// </summary>
		private float _criticalPercent;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"criticalPercent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float criticalPercent
		{
			get { return _criticalPercent; }
			set { _criticalPercent = value; }
		}
		/// <summary>
		/// Tag 16 appears after tag 19 in source order. Moving declarations is harmless, but
		/// changing a tag number makes payloads written under the old number land in the extension
		/// storage instead of this member.
		/// </summary>
		private float _coolTime;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"coolTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float coolTime
		{
			get { return _coolTime; }
			set { _coolTime = value; }
		}

		private string _actionName = "";
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"actionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string actionName
		{
			get { return _actionName; }
			set { _actionName = value; }
		}

		/// <summary>
		/// sturnEnable, sturnTarget and sturnTime (tags 24 to 26) are independent members. A true
		/// flag paired with a zero time can be stored, and no code here rejects that combination.
		/// </summary>
		private bool _sturnEnable;
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"sturnEnable", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool sturnEnable
		{
			get { return _sturnEnable; }
			set { _sturnEnable = value; }
		}

		private int _sturnTarget;
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"sturnTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int sturnTarget
		{
			get { return _sturnTarget; }
			set { _sturnTarget = value; }
		}

		private float _sturnTime;
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"sturnTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float sturnTime
		{
			get { return _sturnTime; }
			set { _sturnTime = value; }
		}

		/// <summary>
		/// useType and useTarget take tags 22 and 23, declared after 24 to 26. Both are raw varint
		/// ints with no checks.
		/// </summary>
		private int _useType;
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"useType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int useType
		{
			get { return _useType; }
			set { _useType = value; }
		}

		private int _useTarget;
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"useTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int useTarget
		{
			get { return _useTarget; }
			set { _useTarget = value; }
		}

		/// <summary>
		/// Explicit interface implementation, so it is reachable only through an IExtensible
		/// reference. Passing the field by ref lets the helper allocate and store the extension
		/// object on first use and return that same object afterwards. With createIfMissing false
		/// and nothing stored, the helper returns null.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Buff record that shares much of the skill's member set but numbers its tags separately. desc
	/// is tag 5 in both classes, but hasCritical is 12 in TGameSkill and 13 here. A skill payload
	/// read as a buff would therefore put values into the wrong members.
	/// </summary>
	[ProtoContract(Name = @"TGameBuff")]
	[Serializable]
	public class TGameBuff : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backing field for l_name. It starts null and is only written once a caller sets it.
		/// </summary>
		private LString _l_name;
		private ProtoBuf.IExtension extensionObject;

		public TGameBuff() { }

		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Uses tag 19 here, whereas TGameSkill uses tag 20 for its l_name.
		/// </summary>
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LString l_name
		{
			get { return _l_name; }
			set { _l_name = value; }
		}

		private string _iconID = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"iconID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string iconID
		{
			get { return _iconID; }
			set { _iconID = value; }
		}

		private string _desc = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}

		private LString _l_desc;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"l_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LString l_desc
		{
			get { return _l_desc; }
			set { _l_desc = value; }
		}
		private string _memo = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"memo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string memo
		{
			get { return _memo; }
			set { _memo = value; }
		}

		private int _type;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Raw int read as a varint. Like the other ints, it is omitted when 0.
		/// </summary>
		private int _debuffCondition;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"debuffCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int debuffCondition
		{
			get { return _debuffCondition; }
			set { _debuffCondition = value; }
		}
		/// <summary>
		/// debuffTime is an int varint, while tickTime below is a four-byte float. The two timing
		/// values differ in both type and encoding.
		/// </summary>
		private int _debuffTime;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"debuffTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int debuffTime
		{
			get { return _debuffTime; }
			set { _debuffTime = value; }
		}

		/// <summary>
		/// Same readonly, append-on-read pattern as in TGameSkill, but here oldTraits uses tag 10
		/// and traits uses tag 14.
		/// </summary>
		private readonly List<TGameTrait> _oldTraits = new List<TGameTrait>();

		private readonly List<TGameMapEventCommand> _traits = new List<TGameMapEventCommand>();
		[global::ProtoBuf.ProtoMember(10, Name = @"oldTraits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<TGameTrait> oldTraits
		{
			get { return _oldTraits; }
		}
		[global::ProtoBuf.ProtoMember(14, Name = @"traits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<TGameMapEventCommand> traits
		{
			get { return _traits; }
		}

		private int _damageType;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"damageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int damageType
		{
			get { return _damageType; }
			set { _damageType = value; }
		}

		private string _damageFormula = "";
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"damageFormula", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string damageFormula
		{
			get { return _damageFormula; }
			set { _damageFormula = value; }
		}

		private bool _hasCritical;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"hasCritical", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool hasCritical
		{
			get { return _hasCritical; }
			set { _hasCritical = value; }
		}

		/// <summary>
		/// showAnimation and showAnimationID are independent members. An ID can be stored while the
		/// flag is false, and the reverse is also possible.
		/// </summary>
		private bool _showAnimation;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"showAnimation", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool showAnimation
		{
			get { return _showAnimation; }
			set { _showAnimation = value; }
		}
		private int _showAnimationID;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"showAnimationID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int showAnimationID
		{
			get { return _showAnimationID; }
			set { _showAnimationID = value; }
		}

		/// <summary>
		/// Four-byte float that is omitted only when exactly 0.
		/// </summary>
		private float _tickTime;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"tickTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float tickTime
		{
			get { return _tickTime; }
			set { _tickTime = value; }
		}
		/// <summary>
		/// Omitted while false, so only a true value is carried in the payload.
		/// </summary>
		private bool _isRemoveBuff;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"isRemoveBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool isRemoveBuff
		{
			get { return _isRemoveBuff; }
			set { _isRemoveBuff = value; }
		}

		/// <summary>
		/// Same lazy extension hook as TGameSkill, working on this instance's own extensionObject.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Common event record: one TGameMapEventPage, a start condition, one switch ID, a list of int
	/// selectors and name text. Tag 1 is not used by this class.
	/// </summary>
	[ProtoContract(Name = @"TGameCommonEvent")]
	[Serializable]
	public class TGameCommonEvent : global::ProtoBuf.IExtensible
	{
		private LString _l_name;
		private ProtoBuf.IExtension extensionObject;

		public TGameCommonEvent() { }

		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Repeated int under tag 7 without IsPacked, so each element is written with its own
		/// one-byte key and a varint. The list {1, 2} takes four bytes, and a single -1 element
		/// costs eleven. The list is readonly, so reading appends to it.
		/// </summary>
		private readonly List<int> _targetPlayerSelector = new List<int>();
		[global::ProtoBuf.ProtoMember(7, Name = @"targetPlayerSelector", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> targetPlayerSelector
		{
			get { return _targetPlayerSelector; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LString l_name
		{
			get { return _l_name; }
			set { _l_name = value; }
		}

		/// <summary>
		/// Nested message under tag 3. It starts null and is left off the wire while null, so a
		/// read-back event has a null page unless the payload carried one. Code that reads page has
		/// to allow for null.
		/// </summary>
		private TGameMapEventPage _page;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"page", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public TGameMapEventPage page
		{
			get { return _page; }
			set { _page = value; }
		}

		/// <summary>
		/// Raw int with no range check. 0 is the default and is omitted.
		/// </summary>
		private int _startCondition;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"startCondition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int startCondition
		{
			get { return _startCondition; }
			set { _startCondition = value; }
		}

		/// <summary>
		/// Only one switch ID is stored, as a varint that is omitted when 0.
		/// </summary>
		private int _conditionSwitch1ID;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"conditionSwitch1ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int conditionSwitch1ID
		{
			get { return _conditionSwitch1ID; }
			set { _conditionSwitch1ID = value; }
		}

		/// <summary>
		/// Lazy extension hook, identical in form to the other classes.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Smallest record in this group: a name under tag 1, an LString under tag 7 and the extension
	/// storage.
	/// </summary>
	[ProtoContract(Name = @"TGameVariable")]
	[Serializable]
	public class TGameVariable : global::ProtoBuf.IExtensible
	{
		private LString _l_name;
		private ProtoBuf.IExtension extensionObject;

		public TGameVariable() { }

		/// <summary>
		/// Starts as "" so it is never null after construction or reading unless a caller assigns
		/// null.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LString l_name
		{
			get { return _l_name; }
			set { _l_name = value; }
		}

		/// <summary>
		/// Same extension hook as the other classes. The global:: qualifier on the interface name
		/// has no effect at runtime.
		/// </summary>
		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Collection record with four item slots, two reward-item slots and a money reward. Each slot
	/// is split across an ID member and a count member, paired by the trailing digit. Both LString
	/// backing fields are declared together at the top.
	/// </summary>
	[ProtoContract(Name = @"TGameCollection")]
	[Serializable]
	public class TGameCollection : global::ProtoBuf.IExtensible
	{
		private LString _l_name;
		private LString _l_desc;
		private ProtoBuf.IExtension extensionObject;

		public TGameCollection() { }

		/// <summary>
		/// Tag 1 here. desc, declared just below, uses tag 18, so tags follow no order tied to the
		/// source.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LString l_name
		{
			get { return _l_name; }
			set { _l_name = value; }
		}

		private string _iconID = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iconID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string iconID
		{
			get { return _iconID; }
			set { _iconID = value; }
		}

		private string _desc = "";
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}

		/// <summary>
		/// Tag 20 sits next to l_name's 19. Both LStrings start null and are omitted until set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"l_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LString l_desc
		{
			get { return _l_desc; }
			set { _l_desc = value; }
		}

		/// <summary>
		/// itemID1 to itemID4 take tags 3 to 6, and itemCount1 to itemCount4 take tags 7 to 10.
		/// Slot n therefore uses tag 2+n for its ID and 6+n for its count; slot 3, for example,
		/// uses tags 5 and 9.
		/// </summary>
		private int _itemID1;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"itemID1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int itemID1
		{
			get { return _itemID1; }
			set { _itemID1 = value; }
		}

		private int _itemID2;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"itemID2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int itemID2
		{
			get { return _itemID2; }
			set { _itemID2 = value; }
		}

		private int _itemID3;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"itemID3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int itemID3
		{
			get { return _itemID3; }
			set { _itemID3 = value; }
		}

		private int _itemID4;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"itemID4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int itemID4
		{
			get { return _itemID4; }
			set { _itemID4 = value; }
		}

		/// <summary>
		/// Counts are separate members that the type does not tie to their IDs. A slot with ID 0
		/// and count 0 writes nothing, and an unset slot reads back as ID 0, count 0.
		/// </summary>
		private int _itemCount1;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"itemCount1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int itemCount1
		{
			get { return _itemCount1; }
			set { _itemCount1 = value; }
		}

		private int _itemCount2;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"itemCount2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int itemCount2
		{
			get { return _itemCount2; }
			set { _itemCount2 = value; }
		}

		private int _itemCount3;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"itemCount3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int itemCount3
		{
			get { return _itemCount3; }
			set { _itemCount3 = value; }
		}

		private int _itemCount4;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"itemCount4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int itemCount4
		{
			get { return _itemCount4; }
			set { _itemCount4 = value; }
		}

		/// <summary>
		/// Reward pairs use tags 11 and 12 for the IDs and 13 and 14 for the counts. Slot n's ID
		/// and count therefore sit two tags apart.
		/// </summary>
		private int _rewardItemID1;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"rewardItemID1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int rewardItemID1
		{
			get { return _rewardItemID1; }
			set { _rewardItemID1 = value; }
		}

		private int _rewardItemID2;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"rewardItemID2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int rewardItemID2
		{
			get { return _rewardItemID2; }
			set { _rewardItemID2 = value; }
		}

		private int _rewardItemCount1;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"rewardItemCount1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int rewardItemCount1
		{
			get { return _rewardItemCount1; }
			set { _rewardItemCount1 = value; }
		}

		private int _rewardItemCount2;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"rewardItemCount2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int rewardItemCount2
		{
			get { return _rewardItemCount2; }
			set { _rewardItemCount2 = value; }
		}

		/// <summary>
		/// A long holds amounts beyond int's limit of 2,147,483,647. As a TwosComplement varint,
		/// 1,000,000 takes three bytes, and any negative value takes ten.
		/// </summary>
		private long _rewardGameMoney;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"rewardGameMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long rewardGameMoney
		{
			get { return _rewardGameMoney; }
			set { _rewardGameMoney = value; }
		}

		/// <summary>
		/// The only trait list in this class, under tag 16. It is readonly, so reading appends to
		/// whatever it already holds.
		/// </summary>
		private readonly List<TGameMapEventCommand> _traits = new List<TGameMapEventCommand>();
		[global::ProtoBuf.ProtoMember(16, Name = @"traits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<TGameMapEventCommand> traits
		{
			get { return _traits; }
		}

		/// <summary>
		/// Tag 17. Like the other strings, it starts as "" and is omitted while equal to "".
		/// </summary>
		private string _memo = "";
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"memo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string memo
		{
			get { return _memo; }
			set { _memo = value; }
		}

		/// <summary>
		/// Lazy extension hook, identical in form to the other classes.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Achievement record: name, icon, description as strings and LStrings, one trait list under
	/// tag 20 and a memo under tag 21.
	/// </summary>
	[ProtoContract(Name = @"TGameAchievement")]
	[Serializable]
	public class TGameAchievement : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Both LString backing fields start null and are only serialized once a caller sets them.
		/// </summary>
		private LString _l_name;
		private LString _l_desc;
		private ProtoBuf.IExtension extensionObject;
		public TGameAchievement() { }

		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LString l_name
		{
			get { return _l_name; }
			set { _l_name = value; }
		}

		private string _iconID = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"iconID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string iconID
		{
			get { return _iconID; }
			set { _iconID = value; }
		}

		private string _desc = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"l_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public LString l_desc
		{
			get { return _l_desc; }
			set { _l_desc = value; }
		}

		/// <summary>
		/// Readonly list under tag 20. Reading fills it by appending, and an empty list writes
		/// nothing.
		/// </summary>
		private readonly List<TGameMapEventCommand> _traits = new List<TGameMapEventCommand>();
		[global::ProtoBuf.ProtoMember(20, Name = @"traits", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<TGameMapEventCommand> traits
		{
			get { return _traits; }
		}

		/// <summary>
		/// Starts as "" to match its DefaultValue, so a default memo is not written.
		/// </summary>
		private string _memo = "";
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"memo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string memo
		{
			get { return _memo; }
			set { _memo = value; }
		}

		/// <summary>
		/// Same extension hook as the other classes. The helper allocates extensionObject only when
		/// createIfMissing is true.
		/// </summary>
		ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
