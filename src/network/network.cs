/*
 * Defines the protobuf-net message contracts that describe trades, clans, clan features and
 * summaries, rooms, per-player key/value, variable and event data, collection entries and pet
 * data. Each class keeps plain backing fields behind properties tagged with ProtoMember, so the
 * serializer reads and writes them by tag number rather than by declaration order or property
 * name. Scalar fields carry a DefaultValue equal to their initializer, which lets protobuf-net
 * skip them on the wire while unchanged. List fields are created once and exposed without setters,
 * so the deserializer fills the existing instances. Every class implements IExtensible and keeps
 * an extension object that holds unrecognised fields so they survive a read and a later write.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace network
{
	/// <summary>
	/// Trade between two parties: each side has an ID, a name, a name colour, an item list (nested
	/// TItem messages) and a done flag, plus a trade id.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TTrade")]
	[global::System.Serializable]
	public class TTrade : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net builds instances through this parameterless constructor and then assigns
		/// each field it finds in the stream, so fields absent from the data keep the initial
		/// values set below.
		/// </summary>
		public TTrade() { }
		/// <summary>
		/// Starts at 0 to match its DefaultValue; while the value stays 0, protobuf-net does not
		/// write field 1 at all, and a reader that sees no field 1 leaves it at 0.
		/// </summary>
		private long _id = 0L;
		/// <summary>
		/// TwosComplement writes the long as a plain varint: 300 takes two bytes, but any negative
		/// value such as -1 is sign-extended to 64 bits and takes ten bytes, unlike
		/// DataFormat.ZigZag. Tag numbers like this 1 identify the field on the wire, so changing
		/// one breaks reading data written with the old number.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Its property is serialized as tag 4 further down; where a backing field is declared has
		/// no effect on the encoding.
		/// </summary>
		private string _senderName = "";
		private long _senderID = 0L;
		/// <summary>
		/// Sender ID, field 2, same signed varint encoding and omit-at-zero rule as the id.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="senderID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long senderID
		{
			get { return _senderID; }
			set { _senderID = value; }
		}
		private long _receiverID = 0L;
		/// <summary>
		/// Receiver ID, field 3, encoded the same way as the sender ID.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="receiverID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long receiverID
		{
			get { return _receiverID; }
			set { _receiverID = value; }
		}
		/// <summary>
		/// Strings use DataFormat.Default, written as a length-prefixed UTF-8 value under tag 4; an
		/// unchanged default is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="senderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string senderName
		{
			get { return _senderName; }
			set { _senderName = value; }
		}
		private string _receiverName = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="receiverName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string receiverName
		{
			get { return _receiverName; }
			set { _receiverName = value; }
		}
		private uint _senderNameColor = 0;
		/// <summary>
		/// A uint with TwosComplement is written as an unsigned varint, so values up to 127 fit in
		/// one byte and the largest, 4294967295, needs five.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="senderNameColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public uint senderNameColor
		{
			get { return _senderNameColor; }
			set { _senderNameColor = value; }
		}
		private uint _receiverNameColor = 0;
		/// <summary>
		/// Receiver name colour, field 7, encoded like the sender colour.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="receiverNameColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public uint receiverNameColor
		{
			get { return _receiverNameColor; }
			set { _receiverNameColor = value; }
		}
		/// <summary>
		/// Readonly and initialised here, so the list is never null; deserialization adds items to
		/// this same instance, which means reading into an object that already holds items appends
		/// to them instead of replacing them.
		/// </summary>
		private readonly List<network.TItem> _senderItems = new List<network.TItem>();
		/// <summary>
		/// No IsRequired or DefaultValue: repeated field 8 writes one length-prefixed TItem
		/// sub-message per element, and an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, Name="senderItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<network.TItem> senderItems
		{
			get { return _senderItems; }
		}

		private readonly List<network.TItem> _receiverItems = new List<network.TItem>();
		/// <summary>
		/// Receiver side items as repeated field 9, built the same way as the sender list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, Name="receiverItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<network.TItem> receiverItems
		{
			get { return _receiverItems; }
		}

		private bool _senderDone = default(bool);
		/// <summary>
		/// Booleans are written as a one-byte varint under their tag; false equals the DefaultValue
		/// and is left out.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired=false, Name="senderDone", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool senderDone
		{
			get { return _senderDone; }
			set { _senderDone = value; }
		}
		private bool _receiverDone = default(bool);
		/// <summary>
		/// Receiver done flag, field 11, encoded like the sender flag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired=false, Name="receiverDone", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool receiverDone
		{
			get { return _receiverDone; }
			set { _receiverDone = value; }
		}
		/// <summary>
		/// Created lazily by protobuf-net to hold fields whose tag numbers this class does not
		/// declare, so they are written back out when the object is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Implemented explicitly so it is reachable only through IExtensible; with createIfMissing
		/// false it can return null when nothing unknown was read, and with true it fills
		/// extensionObject through the ref.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// One feature entry of a clan, with id, category, name, next-available time and an enabled
	/// flag; TClan carries a list of these.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TClanFeature")]
	[global::System.Serializable]
	public class TClanFeature : global::ProtoBuf.IExtensible
	{
		public TClanFeature() { }
		private long _id = 0L;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _category = 0;
		/// <summary>
		/// Category as a signed int varint; a negative int is also written as ten bytes under
		/// TwosComplement.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int category
		{
			get { return _category; }
			set { _category = value; }
		}
		private string _name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private long _nextAvailableAt = 0L;
		/// <summary>
		/// Stored as a signed long varint; the code itself attaches no unit to this value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="nextAvailableAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long nextAvailableAt
		{
			get { return _nextAvailableAt; }
			set { _nextAvailableAt = value; }
		}
		private bool _enabled = default(bool);
		/// <summary>
		/// Enabled flag, field 5; false is the default and is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Full clan record: identity and text fields, rank, level, experience counters, money,
	/// timestamps, a member list of nested TPlayer messages, a feature list, chat ID, capacity,
	/// join type and master name.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TClan")]
	[global::System.Serializable]
	public class TClan : global::ProtoBuf.IExtensible
	{
		public TClan() { }
		private long _id = 0L;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private uint _nameColor = 0;
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="nameColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public uint nameColor
		{
			get { return _nameColor; }
			set { _nameColor = value; }
		}
		private string _desc = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}
		private string _notice = "";
		/// <summary>
		/// Declared among low-numbered members but tagged 14; protobuf-net writes fields by tag
		/// number, so notice follows features (13) on the wire regardless of this position.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired=false, Name="notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		private string _imageURL = "";
		/// <summary>
		/// Image URL string, field 15, written like the other strings in this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired=false, Name="imageURL", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string imageURL
		{
			get { return _imageURL; }
			set { _imageURL = value; }
		}
		private int _rank = 0;
		/// <summary>
		/// Rank, field 5, signed int varint omitted at 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private int _level = 0;
		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// Readonly member list, repeated field 8: each TPlayer is a length-prefixed sub-message
		/// appended to this instance during deserialization.
		/// </summary>
		private readonly List<network.TPlayer> _players = new List<network.TPlayer>();
		[global::ProtoBuf.ProtoMember(8, Name="players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<network.TPlayer> players
		{
			get { return _players; }
		}

		private int _exp = 0;
		/// <summary>
		/// exp and maxEXP (tags 9 and 10) are independent ints; nothing here enforces exp not
		/// exceeding maxEXP.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired=false, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private int _maxEXP = 0;
		[global::ProtoBuf.ProtoMember(10, IsRequired=false, Name="maxEXP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int maxEXP
		{
			get { return _maxEXP; }
			set { _maxEXP = value; }
		}
		private long _gameMoney = 0L;
		/// <summary>
		/// Money as a signed long varint, so a balance of -1 would take ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired=false, Name="gameMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long gameMoney
		{
			get { return _gameMoney; }
			set { _gameMoney = value; }
		}
		private uint _createdAt = 0;
		/// <summary>
		/// Unsigned varint under tag 12; 0 is the default and is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired=false, Name="createdAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public uint createdAt
		{
			get { return _createdAt; }
			set { _createdAt = value; }
		}
		private uint _updatedAt = 0;
		/// <summary>
		/// Tag 20, written after tag 19 (master) even though it is declared between createdAt and
		/// features.
		/// </summary>
		[global::ProtoBuf.ProtoMember(20, IsRequired=false, Name="updatedAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public uint updatedAt
		{
			get { return _updatedAt; }
			set { _updatedAt = value; }
		}
		/// <summary>
		/// Readonly feature list, repeated field 13, filled in place like the player list.
		/// </summary>
		private readonly List<network.TClanFeature> _features = new List<network.TClanFeature>();
		[global::ProtoBuf.ProtoMember(13, Name="features", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<network.TClanFeature> features
		{
			get { return _features; }
		}

		private long _chatID = 0L;
		/// <summary>
		/// Chat ID, field 16, signed long varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired=false, Name="chatID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long chatID
		{
			get { return _chatID; }
			set { _chatID = value; }
		}
		private int _maxPlayers = 0;
		/// <summary>
		/// Capacity as an int; no check here ties it to the number of entries in players.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, IsRequired=false, Name="maxPlayers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int maxPlayers
		{
			get { return _maxPlayers; }
			set { _maxPlayers = value; }
		}
		private int _joinType = 0;
		/// <summary>
		/// Join type as a plain int code; the meaning of each value is not defined in this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired=false, Name="joinType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int joinType
		{
			get { return _joinType; }
			set { _joinType = value; }
		}
		private string _master = "";
		/// <summary>
		/// Master is a string here, while TRoom stores its master as a long player ID.
		/// </summary>
		[global::ProtoBuf.ProtoMember(19, IsRequired=false, Name="master", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string master
		{
			get { return _master; }
			set { _master = value; }
		}
		private int _weekExp = 0;
		/// <summary>
		/// weekExp and todayAttendance use tags 27 and 28, each omitted while 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(27, IsRequired=false, Name="weekExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int weekExp
		{
			get { return _weekExp; }
			set { _weekExp = value; }
		}
		private int _todayAttendance = 0;
		[global::ProtoBuf.ProtoMember(28, IsRequired=false, Name="todayAttendance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int todayAttendance
		{
			get { return _todayAttendance; }
			set { _todayAttendance = value; }
		}
		/// <summary>
		/// Holds fields whose tags this class does not declare, such as ones added by a newer
		/// sender, and writes them back on the next serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Compact clan summary: unlike TClan, players here is a single int count rather than a member
	/// list, and it adds a disallowed flag and uses masterPlayerName.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TClanStub")]
	[global::System.Serializable]
	public class TClanStub : global::ProtoBuf.IExtensible
	{
		public TClanStub() { }
		private long _id = 0L;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _rank = 0;
		/// <summary>
		/// In the stub rank is tag 2, whereas TClan uses tag 5 for rank; the two contracts number
		/// their fields independently.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private string _name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private uint _nameColor = 0;
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="nameColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public uint nameColor
		{
			get { return _nameColor; }
			set { _nameColor = value; }
		}
		private int _level = 0;
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// A plain count, written as one varint under tag 6; e.g. 12 members encodes as the key
		/// byte plus one value byte.
		/// </summary>
		private int _players = 0;
		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="players", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int players
		{
			get { return _players; }
			set { _players = value; }
		}
		private int _maxPlayers = 0;
		/// <summary>
		/// Capacity, field 7; no check here links it to the players count.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="maxPlayers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int maxPlayers
		{
			get { return _maxPlayers; }
			set { _maxPlayers = value; }
		}
		private string _desc = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name="desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}
		private int _joinType = 0;
		[global::ProtoBuf.ProtoMember(9, IsRequired=false, Name="joinType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int joinType
		{
			get { return _joinType; }
			set { _joinType = value; }
		}
		private string _masterPlayerName = "";
		[global::ProtoBuf.ProtoMember(10, IsRequired=false, Name="masterPlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string masterPlayerName
		{
			get { return _masterPlayerName; }
			set { _masterPlayerName = value; }
		}
		private bool _disallowed = default(bool);
		/// <summary>
		/// Flag under tag 11, omitted while false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired=false, Name="disallowed", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool disallowed
		{
			get { return _disallowed; }
			set { _disallowed = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Room state: id, a secret string, name, integer state with a float state timer, capacity,
	/// mode, a member list, the master player's ID, a second float timer, a game ID and a
	/// scoreboard flag.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TRoom")]
	[global::System.Serializable]
	public class TRoom : global::ProtoBuf.IExtensible
	{
		public TRoom() { }
		private long _id = 0L;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _secret = "";
		/// <summary>
		/// Carried as an ordinary string field under tag 2 with no special handling in this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="secret", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string secret
		{
			get { return _secret; }
			set { _secret = value; }
		}
		private string _name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _state = 0;
		/// <summary>
		/// State is an int code; its values are not defined in this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private float _stateTimer = 0F;
		/// <summary>
		/// FixedSize stores the float as a 4-byte little-endian fixed32 after the tag, so every
		/// non-default value costs five bytes regardless of magnitude; 0 equals the default and is
		/// omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="stateTimer", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float stateTimer
		{
			get { return _stateTimer; }
			set { _stateTimer = value; }
		}
		private int _maxPlayers = 0;
		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="maxPlayers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int maxPlayers
		{
			get { return _maxPlayers; }
			set { _maxPlayers = value; }
		}
		private int _mode = 0;
		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int mode
		{
			get { return _mode; }
			set { _mode = value; }
		}
		/// <summary>
		/// Readonly player list, repeated field 8, filled in place during deserialization.
		/// </summary>
		private readonly List<network.TPlayer> _players = new List<network.TPlayer>();
		[global::ProtoBuf.ProtoMember(8, Name="players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<network.TPlayer> players
		{
			get { return _players; }
		}

		private long _masterPlayerID = 0L;
		/// <summary>
		/// Holds the master as a numeric player ID, encoded as a signed long varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired=false, Name="masterPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long masterPlayerID
		{
			get { return _masterPlayerID; }
			set { _masterPlayerID = value; }
		}
		private float _timer = 0F;
		/// <summary>
		/// Second float timer, tag 10, encoded like stateTimer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired=false, Name="timer", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float timer
		{
			get { return _timer; }
			set { _timer = value; }
		}
		private long _gameID = 0L;
		[global::ProtoBuf.ProtoMember(11, IsRequired=false, Name="gameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long gameID
		{
			get { return _gameID; }
			set { _gameID = value; }
		}
		private bool _showScoreboard = default(bool);
		[global::ProtoBuf.ProtoMember(12, IsRequired=false, Name="showScoreboard", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool showScoreboard
		{
			get { return _showScoreboard; }
			set { _showScoreboard = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// A single string key/value pair; both fields are length-prefixed and omitted while equal to
	/// their defaults.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TOnlinePlayerDataStore")]
	[global::System.Serializable]
	public class TOnlinePlayerDataStore : global::ProtoBuf.IExtensible
	{
		public TOnlinePlayerDataStore() { }
		private string _key = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string key
		{
			get { return _key; }
			set { _key = value; }
		}
		private string _value = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="value", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string value
		{
			get { return _value; }
			set { _value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Wraps one long under tag 1; when the value is 0 the message serializes to no bytes at all,
	/// beyond any extension data.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TOnlinePlayerVariable")]
	[global::System.Serializable]
	public class TOnlinePlayerVariable : global::ProtoBuf.IExtensible
	{
		public TOnlinePlayerVariable() { }
		private long _value = 0L;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long value
		{
			get { return _value; }
			set { _value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Event record identified by a string id with a list of boolean self switches.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TOnlinePlayerEventData")]
	[global::System.Serializable]
	public class TOnlinePlayerEventData : global::ProtoBuf.IExtensible
	{
		public TOnlinePlayerEventData() { }
		private string _id = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Repeated field 2 is written unpacked, one tag per element: three switches take six
		/// bytes, a key byte and a value byte each. Readonly, so deserializing into a populated
		/// instance appends to the switches already held.
		/// </summary>
		private readonly List<bool> _selfSwitches = new List<bool>();
		[global::ProtoBuf.ProtoMember(2, Name="selfSwitches", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<bool> selfSwitches
		{
			get { return _selfSwitches; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Collection entry with an int id, an int state and two int parameters, each a signed varint
	/// under tags 1 to 4.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TCollection")]
	[global::System.Serializable]
	public class TCollection : global::ProtoBuf.IExtensible
	{
		public TCollection() { }
		private int _id = 0;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _state = 0;
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private int _param1 = 0;
		/// <summary>
		/// param1 and param2 are untyped ints; their meaning depends on the caller, not on anything
		/// in this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int param1
		{
			get { return _param1; }
			set { _param1 = value; }
		}
		private int _param2 = 0;
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int param2
		{
			get { return _param2; }
			set { _param2 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	/// <summary>
	/// Pet data: id, name, level, job ID, character ID and experience.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="TOnlinePetData")]
	[global::System.Serializable]
	public class TOnlinePetData : global::ProtoBuf.IExtensible
	{
		public TOnlinePetData() { }
		private int _id = 0;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _name = "";
		/// <summary>
		/// Tag 6 although declared second; on the wire the name comes after exp (tag 5).
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _level = 0;
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _jobID = 0;
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="jobID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int jobID
		{
			get { return _jobID; }
			set { _jobID = value; }
		}
		private int _characterID = 0;
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="characterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int characterID
		{
			get { return _characterID; }
			set { _characterID = value; }
		}
		private long _exp = 0L;
		/// <summary>
		/// The only long here; the other numeric pet fields are ints.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// Stores unrecognised fields for this class and re-emits them on the next write.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
