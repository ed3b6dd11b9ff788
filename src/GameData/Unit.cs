/*
 * Declares the protobuf-net messages for a unit and its nested data: Unit, UnitBase, UnitClothes,
 * Buff, UnitBuffs and DropItem2, whose wire name is TDropItem. Unit refers to UnitClothes,
 * UnitBase and UnitBuffs as nullable nested messages, UnitBuffs holds a list of Buff, and
 * UnitClothes and DropItem2 hold network.TItem values. Every property is a bare field accessor, so
 * no setter checks ranges or relates one field to another. Values equal to DefaultValue are not
 * written, omitted values keep their field initializer, and each class keeps unknown tags in its
 * own extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Collections.Generic;
namespace GameData
{
	/// <summary>
	/// Tags are not in declaration order and some numbers are unused here (4, 15 to 19, 24 to 29);
	/// a new member needs a tag not already taken, and changing an existing tag makes previously
	/// encoded data decode into the wrong member or into the extension object.
	/// </summary>
	[Serializable(), ProtoContract(Name = @"TUnit")]
	public class Unit : IExtensible
	{
		/// <summary>
		/// An id of 0 matches DefaultValue and is not written; larger ids use a varint of up to 10
		/// bytes, and negative ids always take the full 10.
		/// </summary>
		private long _id = default(long);
		[DefaultValue(default(long))]
		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _type = 0;
		[DefaultValue(0)]
		[ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _state = 0;
		[DefaultValue(0)]
		[ProtoMember(3, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private string _name = @"";
		[DefaultValue("")]
		[ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Placed after tag 5 but numbered 14; only the tag matters on the wire. As a uint varint
		/// it takes 1 to 5 bytes, so values of 2^28 or more cost the full 5.
		/// </summary>
		private uint _nameColor = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(14, IsRequired = false, Name = @"nameColor", DataFormat = DataFormat.TwosComplement)]
		public uint nameColor
		{
			get { return _nameColor; }
			set { _nameColor = value; }
		}
		/// <summary>
		/// Each FixedSize float costs a fixed 5 bytes when written: a one-byte key (6&lt;&lt;3|5 =
		/// 53) plus 4 raw bytes. Only 0f is omitted.
		/// </summary>
		private float _posX = 0f;
		[DefaultValue(0f)]
		[ProtoMember(6, IsRequired = false, Name = @"posX", DataFormat = DataFormat.FixedSize)]
		public float posX
		{
			get { return _posX; }
			set { _posX = value; }
		}
		private float _posY = 0f;
		[DefaultValue(0f)]
		[ProtoMember(7, IsRequired = false, Name = @"posY", DataFormat = DataFormat.FixedSize)]
		public float posY
		{
			get { return _posY; }
			set { _posY = value; }
		}
		private float _dirX = 0f;
		[DefaultValue(0f)]
		[ProtoMember(8, IsRequired = false, Name = @"dirX", DataFormat = DataFormat.FixedSize)]
		public float dirX
		{
			get { return _dirX; }
			set { _dirX = value; }
		}
		private float _dirY = 0f;
		[DefaultValue(0f)]
		[ProtoMember(9, IsRequired = false, Name = @"dirY", DataFormat = DataFormat.FixedSize)]
		public float dirY
		{
			get { return _dirY; }
			set { _dirY = value; }
		}
		/// <summary>
		/// hp, maxHP, mp and maxMP are independent ints; nothing here keeps hp within maxHP, and
		/// each 0 is left off the wire.
		/// </summary>
		private int _hp = 0;
		[DefaultValue(0)]
		[ProtoMember(10, IsRequired = false, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}
		private int _maxHP = 0;
		[DefaultValue(0)]
		[ProtoMember(11, IsRequired = false, Name = @"maxHP", DataFormat = DataFormat.TwosComplement)]
		public int maxHP
		{
			get { return _maxHP; }
			set { _maxHP = value; }
		}
		private int _mp = 0;
		[DefaultValue(0)]
		[ProtoMember(12, IsRequired = false, Name = @"mp", DataFormat = DataFormat.TwosComplement)]
		public int mp
		{
			get { return _mp; }
			set { _mp = value; }
		}
		private int _maxMP = 0;
		[DefaultValue(0)]
		[ProtoMember(13, IsRequired = false, Name = @"maxMP", DataFormat = DataFormat.TwosComplement)]
		public int maxMP
		{
			get { return _maxMP; }
			set { _maxMP = value; }
		}
		/// <summary>
		/// Tags 16 and above take a two-byte key; level uses key 160 (20&lt;&lt;3), so level 5
		/// costs 3 bytes.
		/// </summary>
		private int _level = 0;
		[DefaultValue(0)]
		[ProtoMember(20, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _enemyTag = 0;
		[DefaultValue(0)]
		[ProtoMember(21, IsRequired = false, Name = @"enemyTag", DataFormat = DataFormat.TwosComplement)]
		public int enemyTag
		{
			get { return _enemyTag; }
			set { _enemyTag = value; }
		}
		private int _moveSpeed = 0;
		[DefaultValue(0)]
		[ProtoMember(22, IsRequired = false, Name = @"moveSpeed", DataFormat = DataFormat.TwosComplement)]
		public int moveSpeed
		{
			get { return _moveSpeed; }
			set { _moveSpeed = value; }
		}
		private long _playerID = default(long);
		[DefaultValue(default(long))]
		[ProtoMember(23, IsRequired = false, Name = @"playerID", DataFormat = DataFormat.TwosComplement)]
		public long playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		/// <summary>
		/// Empty strings match DefaultValue and are omitted; a null assigned here is also skipped
		/// and reads back as the empty initializer.
		/// </summary>
		private string _oldDataCharID = @"";
		[DefaultValue("")]
		[ProtoMember(30, IsRequired = false, Name = @"oldDataCharID", DataFormat = DataFormat.Default)]
		public string oldDataCharID
		{
			get { return _oldDataCharID; }
			set { _oldDataCharID = value; }
		}
		private string _oldDataNPCID = @"";
		[DefaultValue("")]
		[ProtoMember(31, IsRequired = false, Name = @"oldDataNPCID", DataFormat = DataFormat.Default)]
		public string oldDataNPCID
		{
			get { return _oldDataNPCID; }
			set { _oldDataNPCID = value; }
		}
		private int _dataEventX = 0;
		[DefaultValue(0)]
		[ProtoMember(32, IsRequired = false, Name = @"dataEventX", DataFormat = DataFormat.TwosComplement)]
		public int dataEventX
		{
			get { return _dataEventX; }
			set { _dataEventX = value; }
		}
		private int _dataEventY = 0;
		[DefaultValue(0)]
		[ProtoMember(33, IsRequired = false, Name = @"dataEventY", DataFormat = DataFormat.TwosComplement)]
		public int dataEventY
		{
			get { return _dataEventY; }
			set { _dataEventY = value; }
		}
		/// <summary>
		/// Numbered 49 but declared between tags 33 and 34; its key (49&lt;&lt;3 = 392) takes two
		/// bytes.
		/// </summary>
		private int _dataCharID = 0;
		[DefaultValue(0)]
		[ProtoMember(49, IsRequired = false, Name = @"dataCharID", DataFormat = DataFormat.TwosComplement)]
		public int dataCharID
		{
			get { return _dataCharID; }
			set { _dataCharID = value; }
		}
		private string _imageID = @"";
		[DefaultValue("")]
		[ProtoMember(34, IsRequired = false, Name = @"imageID", DataFormat = DataFormat.Default)]
		public string imageID
		{
			get { return _imageID; }
			set { _imageID = value; }
		}
		/// <summary>
		/// The four imagePart values are unsigned and default to 0, so a zero coordinate or size is
		/// not written and reads back as 0.
		/// </summary>
		private uint _imagePartX = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(40, IsRequired = false, Name = @"imagePartX", DataFormat = DataFormat.TwosComplement)]
		public uint imagePartX
		{
			get { return _imagePartX; }
			set { _imagePartX = value; }
		}
		private uint _imagePartY = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(41, IsRequired = false, Name = @"imagePartY", DataFormat = DataFormat.TwosComplement)]
		public uint imagePartY
		{
			get { return _imagePartY; }
			set { _imagePartY = value; }
		}
		private uint _imagePartWidth = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(42, IsRequired = false, Name = @"imagePartWidth", DataFormat = DataFormat.TwosComplement)]
		public uint imagePartWidth
		{
			get { return _imagePartWidth; }
			set { _imagePartWidth = value; }
		}
		private uint _imagePartHeight = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(43, IsRequired = false, Name = @"imagePartHeight", DataFormat = DataFormat.TwosComplement)]
		public uint imagePartHeight
		{
			get { return _imagePartHeight; }
			set { _imagePartHeight = value; }
		}
		private uint _collisionTag = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(35, IsRequired = false, Name = @"collisionTag", DataFormat = DataFormat.TwosComplement)]
		public uint collisionTag
		{
			get { return _collisionTag; }
			set { _collisionTag = value; }
		}
		/// <summary>
		/// Each bool costs nothing when false; true is written as a two-byte key plus one value
		/// byte.
		/// </summary>
		private bool _autoMove = false;
		[DefaultValue(false)]
		[ProtoMember(36, IsRequired = false, Name = @"autoMove", DataFormat = DataFormat.Default)]
		public bool autoMove
		{
			get { return _autoMove; }
			set { _autoMove = value; }
		}
		private bool _fixDirection = false;
		[DefaultValue(false)]
		[ProtoMember(37, IsRequired = false, Name = @"fixDirection", DataFormat = DataFormat.Default)]
		public bool fixDirection
		{
			get { return _fixDirection; }
			set { _fixDirection = value; }
		}
		private bool _idleAction = false;
		[DefaultValue(false)]
		[ProtoMember(38, IsRequired = false, Name = @"idleAction", DataFormat = DataFormat.Default)]
		public bool idleAction
		{
			get { return _idleAction; }
			set { _idleAction = value; }
		}
		private bool _walkAction = false;
		[DefaultValue(false)]
		[ProtoMember(39, IsRequired = false, Name = @"walkAction", DataFormat = DataFormat.Default)]
		public bool walkAction
		{
			get { return _walkAction; }
			set { _walkAction = value; }
		}
		/// <summary>
		/// Null by default and skipped when null, so after deserializing a message without clothes
		/// this stays null and readers must check it. A non-null but empty UnitClothes is still
		/// written as a zero-length nested message and reads back non-null.
		/// </summary>
		private UnitClothes _clothes = null;
		[DefaultValue(null)]
		[ProtoMember(44, IsRequired = false, Name = @"clothes", DataFormat = DataFormat.Default)]
		public UnitClothes clothes
		{
			get { return _clothes; }
			set { _clothes = value; }
		}
		private uint _teamTag = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(45, IsRequired = false, Name = @"teamTag", DataFormat = DataFormat.TwosComplement)]
		public uint teamTag
		{
			get { return _teamTag; }
			set { _teamTag = value; }
		}
		private bool _dead = false;
		[DefaultValue(false)]
		[ProtoMember(46, IsRequired = false, Name = @"dead", DataFormat = DataFormat.Default)]
		public bool dead
		{
			get { return _dead; }
			set { _dead = value; }
		}
		private bool _enableTouch = false;
		[DefaultValue(false)]
		[ProtoMember(47, IsRequired = false, Name = @"enableTouch", DataFormat = DataFormat.Default)]
		public bool enableTouch
		{
			get { return _enableTouch; }
			set { _enableTouch = value; }
		}
		private long _partyID = default(long);
		[DefaultValue(default(long))]
		[ProtoMember(48, IsRequired = false, Name = @"partyID", DataFormat = DataFormat.TwosComplement)]
		public long partyID
		{
			get { return _partyID; }
			set { _partyID = value; }
		}
		/// <summary>
		/// The verbatim identifier lets the keyword base serve as the property name; the wire name
		/// stays "base". Like clothes it may be null after deserializing.
		/// </summary>
		private UnitBase _base = null;
		[DefaultValue(null)]
		[ProtoMember(50, IsRequired = false, Name = @"base", DataFormat = DataFormat.Default)]
		public UnitBase @base
		{
			get { return _base; }
			set { _base = value; }
		}
		private UnitBuffs _buffs = null;
		[DefaultValue(null)]
		[ProtoMember(51, IsRequired = false, Name = @"buffs", DataFormat = DataFormat.Default)]
		public UnitBuffs buffs
		{
			get { return _buffs; }
			set { _buffs = value; }
		}
		/// <summary>
		/// The only member whose default is negative: -1 is omitted, 0 is written as 3 bytes
		/// (two-byte key for tag 52 plus one value byte), and any other negative value, such as -2,
		/// needs a 10-byte varint.
		/// </summary>
		private int _startCondition = -1;
		[DefaultValue(-1)]
		[ProtoMember(52, IsRequired = false, Name = @"startCondition", DataFormat = DataFormat.TwosComplement)]
		public int startCondition
		{
			get { return _startCondition; }
			set { _startCondition = value; }
		}
		/// <summary>
		/// Keeps tags that Unit does not declare, including any sent under the unused numbers, so
		/// they survive a read-then-write cycle.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A single float; a mass of 0f is not written, so a present UnitBase with zero mass serializes
	/// as an empty nested message, which still reads back as a non-null UnitBase rather than null.
	/// </summary>
	[Serializable(), ProtoContract(Name = @"TUnitBase")]
	public class UnitBase : IExtensible
	{
		private float _mass = 0f;
		[DefaultValue(0f)]
		[ProtoMember(1, IsRequired = false, Name = @"mass", DataFormat = DataFormat.FixedSize)]
		public float mass
		{
			get { return _mass; }
			set { _mass = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Eleven equipment slots, each an independent nullable network.TItem; an empty slot is null
	/// and not written, and readers must null-check every slot they use.
	/// </summary>
	[Serializable(), ProtoContract(Name = @"TUnitClothes")]
	public class UnitClothes : IExtensible
	{
		private network.TItem _hat = null;
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name = @"hat", DataFormat = DataFormat.Default)]
		public network.TItem hat
		{
			get { return _hat; }
			set { _hat = value; }
		}
		private network.TItem _armor = null;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name = @"armor", DataFormat = DataFormat.Default)]
		public network.TItem armor
		{
			get { return _armor; }
			set { _armor = value; }
		}
		private network.TItem _weapon = null;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name = @"weapon", DataFormat = DataFormat.Default)]
		public network.TItem weapon
		{
			get { return _weapon; }
			set { _weapon = value; }
		}
		private network.TItem _shield = null;
		[DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name = @"shield", DataFormat = DataFormat.Default)]
		public network.TItem shield
		{
			get { return _shield; }
			set { _shield = value; }
		}
		private network.TItem _shoes = null;
		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name = @"shoes", DataFormat = DataFormat.Default)]
		public network.TItem shoes
		{
			get { return _shoes; }
			set { _shoes = value; }
		}
		private network.TItem _ring1 = null;
		[DefaultValue(null)]
		[ProtoMember(6, IsRequired = false, Name = @"ring1", DataFormat = DataFormat.Default)]
		public network.TItem ring1
		{
			get { return _ring1; }
			set { _ring1 = value; }
		}
		private network.TItem _ring2 = null;
		[DefaultValue(null)]
		[ProtoMember(7, IsRequired = false, Name = @"ring2", DataFormat = DataFormat.Default)]
		public network.TItem ring2
		{
			get { return _ring2; }
			set { _ring2 = value; }
		}
		private network.TItem _acc1 = null;
		[DefaultValue(null)]
		[ProtoMember(8, IsRequired = false, Name = @"acc1", DataFormat = DataFormat.Default)]
		public network.TItem acc1
		{
			get { return _acc1; }
			set { _acc1 = value; }
		}
		private network.TItem _acc2 = null;
		[DefaultValue(null)]
		[ProtoMember(9, IsRequired = false, Name = @"acc2", DataFormat = DataFormat.Default)]
		public network.TItem acc2
		{
			get { return _acc2; }
			set { _acc2 = value; }
		}
		private network.TItem _wing = null;
		[DefaultValue(null)]
		[ProtoMember(10, IsRequired = false, Name = @"wing", DataFormat = DataFormat.Default)]
		public network.TItem wing
		{
			get { return _wing; }
			set { _wing = value; }
		}
		private network.TItem _avatar = null;
		[DefaultValue(null)]
		[ProtoMember(11, IsRequired = false, Name = @"avatar", DataFormat = DataFormat.Default)]
		public network.TItem avatar
		{
			get { return _avatar; }
			set { _avatar = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Both members default to 0 and are then omitted; untilAt is unsigned, so it cannot hold
	/// negative values and is encoded as a varint of 1 to 5 bytes.
	/// </summary>
	[Serializable(), ProtoContract(Name = @"TBuff")]
	public class Buff : IExtensible
	{
		private int _dataID = 0;
		[DefaultValue(0)]
		[ProtoMember(1, IsRequired = false, Name = @"dataID", DataFormat = DataFormat.TwosComplement)]
		public int dataID
		{
			get { return _dataID; }
			set { _dataID = value; }
		}
		private uint _untilAt = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(2, IsRequired = false, Name = @"untilAt", DataFormat = DataFormat.TwosComplement)]
		public uint untilAt
		{
			get { return _untilAt; }
			set { _untilAt = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Wraps the buff list in its own message so Unit can hold it as one nullable member; a Unit
	/// with no buffs object and one with an empty UnitBuffs are distinct after a round trip.
	/// </summary>
	[Serializable(), ProtoContract(Name = @"TUnitBuffs")]
	public class UnitBuffs : IExtensible
	{
		/// <summary>
		/// The list has no setter; deserializing fills this instance, and merging into an existing
		/// object appends buffs. Duplicate Buff entries with the same dataID are kept as separate
		/// items.
		/// </summary>
		private readonly List<Buff> _buffs = new List<Buff>();
		[ProtoMember(1, Name = @"buffs", DataFormat = DataFormat.Default)]
		public List<Buff> buffs
		{
			get { return _buffs; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// The wire name TDropItem differs from the class name DropItem2; only the contract name and
	/// tags matter to the encoded data.
	/// </summary>
	[Serializable(), ProtoContract(Name = @"TDropItem")]
	public class DropItem2 : IExtensible
	{
		private long _id = 0L;
		[DefaultValue(0L)]
		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private float _posX = 0f;
		[DefaultValue(0f)]
		[ProtoMember(2, IsRequired = false, Name = @"posX", DataFormat = DataFormat.FixedSize)]
		public float posX
		{
			get { return _posX; }
			set { _posX = value; }
		}
		private float _posY = 0f;
		[DefaultValue(0f)]
		[ProtoMember(3, IsRequired = false, Name = @"posY", DataFormat = DataFormat.FixedSize)]
		public float posY
		{
			get { return _posY; }
			set { _posY = value; }
		}
		/// <summary>
		/// Null when absent; a null item is not written, so readers must check it before use.
		/// </summary>
		private network.TItem _item = null;
		[DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name = @"item", DataFormat = DataFormat.Default)]
		public network.TItem item
		{
			get { return _item; }
			set { _item = value; }
		}
		/// <summary>
		/// A value of 0 matches DefaultValue and is not written, so an explicit 0 and an absent
		/// value both read back as 0.
		/// </summary>
		private long _dropUnitID = 0L;
		[DefaultValue(0L)]
		[ProtoMember(5, IsRequired = false, Name = @"dropUnitID", DataFormat = DataFormat.TwosComplement)]
		public long dropUnitID
		{
			get { return _dropUnitID; }
			set { _dropUnitID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

}
