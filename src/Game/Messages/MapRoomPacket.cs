/*
 * Defines protobuf-net message contracts for a map-room flow (join request and result, chat line,
 * slot move, start, room update, leave, kick), for four skill-command notices, and for party,
 * trade and clan records with their player, item and feature lists. Each class is a passive data
 * holder: every property wraps one private field, and its ProtoMember attribute fixes the tag
 * number and wire encoding that protobuf-net uses to read and write it. No class calls another;
 * they are linked only by nesting, with MapRoomInfo, Player2, TItem and ClanFeature as member
 * types. Every class implements IExtensible, so fields with tags it does not declare are kept on
 * read and written back out.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace Game.Messages
{

	/// <summary>
	/// The contract Name is the message name protobuf-net uses when it emits a schema. The binary
	/// encoding carries only tag numbers, so renaming the class or this Name leaves the bytes
	/// unchanged, while renumbering a ProtoMember breaks compatibility with peers that use the old
	/// number.
	/// </summary>
	[Serializable, ProtoContract(Name = @"JoinUseMapRoom")]
	public class JoinMapRoomRequest : IExtensible
	{
		/// <summary>
		/// The initializer sets the value a new instance holds, and also the value a decoded
		/// message keeps when tag 1 is absent. DefaultValue is checked only on write: protobuf-net
		/// omits the member when it equals that attribute value.
		/// </summary>
		private string _snsID = global::Localization.StringTable.GetString34();
		/// <summary>
		/// The property has no checks, so a null assigned here is stored as is; protobuf-net writes
		/// nothing for a null string.
		/// </summary>
		[DefaultValue(""), ProtoMember(1, IsRequired = false, Name = @"snsID", DataFormat = DataFormat.Default)]
		public string SnsId
		{
			get { return _snsID; }
			set { _snsID = value; }
		}

		private string _snsName = global::Localization.StringTable.GetString34();

		[DefaultValue(""), ProtoMember(2, IsRequired = false, Name = @"snsName", DataFormat = DataFormat.Default)]
		public string snsName
		{
			get { return _snsName; }
			set { _snsName = value; }
		}

		/// <summary>
		/// A null nested message is not written. On read, a Player2 instance is created only when
		/// tag 3 is present, so receivers must handle player being null.
		/// </summary>
		private global::GameMessages.Player2 _player = null;

		[DefaultValue(null), ProtoMember(3, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
		public global::GameMessages.Player2 player
		{
			get { return _player; }
			set { _player = value; }
		}

		/// <summary>
		/// Holds fields read from the wire whose tags this class does not declare. It stays null
		/// until protobuf-net first asks for storage.
		/// </summary>
		private IExtension extensionObject = null;
		/// <summary>
		/// Extensible.GetExtensionObject allocates the store into the ref field only when
		/// createIfMissing is true. protobuf-net passes true when it meets an unknown tag while
		/// reading, so a message with only known fields never allocates.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

		/// <summary>
		/// Nested only for naming. JoinMapRoomRequest has no member of this type, so the result is
		/// encoded as a separate top-level message under the contract name Result.
		/// </summary>
		[Serializable, ProtoContract(Name = @"Result")]
		public class JoinMapRoomResult : IExtensible
		{
			private int _status = default(int);

			/// <summary>
			/// TwosComplement is a plain varint without zigzag. Status 1 encodes as 08 01 (key 0x08
			/// for tag 1, wire type 0). Status -1 takes the key plus 10 bytes, because a negative
			/// value is sign-extended to 64 bits. Status 0 equals the DefaultValue and is not
			/// written.
			/// </summary>
			[DefaultValue(default(int)), ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
			public int status
			{
				get { return _status; }
				set { _status = value; }
			}

			private string _message = global::Localization.StringTable.GetString34();

			[DefaultValue(""), ProtoMember(2, IsRequired = false, Name = @"message", DataFormat = DataFormat.Default)]
			public string message
			{
				get { return _message; }
				set { _message = value; }
			}

			private MapRoomInfo _room = null;

			/// <summary>
			/// MapRoomInfo is encoded as a length-delimited nested message under tag 3. A null room
			/// writes nothing, and on read it stays null unless tag 3 is present.
			/// </summary>
			[DefaultValue(null), ProtoMember(3, IsRequired = false, Name = @"room", DataFormat = DataFormat.Default)]
			public MapRoomInfo Room
			{
				get { return _room; }
				set { _room = value; }
			}

			private long _myPlayerID = default(long);

			/// <summary>
			/// A long varint; 0 is omitted. The same tag number 4 could hold an int in another
			/// message, because tags are scoped to each message type.
			/// </summary>
			[DefaultValue(default(long)), ProtoMember(4, IsRequired = false, Name = @"myPlayerID", DataFormat = DataFormat.TwosComplement)]
			public long myPlayerID
			{
				get { return _myPlayerID; }
				set { _myPlayerID = value; }
			}

			private IExtension extensionObject = null;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
			}
		}
	}

	[Serializable, ProtoContract(Name = @"SayUseMapRoom")]
	public class SayMapRoom : IExtensible
	{
		/// <summary>
		/// protobuf-net builds instances through this parameterless constructor, so the field
		/// initializers below run before any decoded value is assigned.
		/// </summary>
		public SayMapRoom()
		{
		}

		private long _playerID = default(long);

		/// <summary>
		/// Tag numbering starts again at 1 in every message; this playerID has no link on the wire
		/// to the playerID in LeaveMapRoom.
		/// </summary>
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name = @"playerID", DataFormat = DataFormat.TwosComplement)]
		public long playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}

		/// <summary>
		/// Starts from the shared StringTable value like the other strings here. A message missing
		/// tag 2 decodes with that value, not with null.
		/// </summary>
		private string _text = global::Localization.StringTable.GetString34();

		[DefaultValue(""), ProtoMember(2, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"MoveSlotUseMapRoom")]
	public class MoveSlotMapRoom : IExtensible
	{
		public MoveSlotMapRoom()
		{
		}
		private int _slot = default(int);

		/// <summary>
		/// Slot is an int varint: 3 encodes as 08 03, and 0 is not sent, so a receiver cannot tell
		/// an explicit 0 from an absent slot.
		/// </summary>
		[DefaultValue(default(int)), ProtoMember(1, IsRequired = false, Name = @"slot", DataFormat = DataFormat.TwosComplement)]
		public int Slot
		{
			get { return _slot; }
			set { _slot = value; }
		}

		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// No fields are declared, so a fresh instance serializes to zero bytes. A decoded instance
	/// that captured unknown tags writes those tags back out through its extension store.
	/// </summary>
	[Serializable, ProtoContract(Name = @"StartUseMapRoom")]
	public class StartMapRoom : IExtensible
	{
		public StartMapRoom()
		{
		}

		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"UseMapRoomUpdated")]
	public class MapRoomUpdated : IExtensible
	{
		/// <summary>
		/// Room is tag 1 here but tag 3 in JoinMapRoomResult. The two members share a Type, but a
		/// reader must use the tag that belongs to the message it is decoding.
		/// </summary>
		private MapRoomInfo _room = null;

		[DefaultValue(null), ProtoMember(1, IsRequired = false, Name = @"room", DataFormat = DataFormat.Default)]
		public MapRoomInfo Room
		{
			get { return _room; }
			set { _room = value; }
		}


		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"LeaveUseMapRoom")]
	public class LeaveMapRoom : IExtensible
	{
		public LeaveMapRoom()
		{
		}

		private long _playerID = default(long);

		/// <summary>
		/// Encoded as a long varint under key 0x08. The value 0 is the DefaultValue and is omitted.
		/// </summary>
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name = @"playerID", DataFormat = DataFormat.TwosComplement)]
		public long playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}

		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Like StartMapRoom, this carries no declared fields, so only its type, conveyed outside these
	/// bytes, distinguishes it from any other empty message.
	/// </summary>
	[Serializable, ProtoContract(Name = @"KickedFromUseMapRoom")]
	public class KickedFromMapRoom : IExtensible
	{
		public KickedFromMapRoom()
		{
		}

		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// SkillCommandHit, SkillCommandHitOut and SkillCommandEnd declare identical tags and types, so
	/// equal field values give identical bytes. Any of the three decodes another's payload without
	/// error, and the kind of event must come from outside the payload.
	/// </summary>
	[Serializable, ProtoContract(Name = @"SkillCommandHit")]
	public class SkillCommandHit : IExtensible
	{ 
		private long _senderID = default(long);

		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name = @"senderID", DataFormat = DataFormat.TwosComplement)]
		public long senderID
		{
			get { return _senderID; }
			set { _senderID = value; }
		}

		private long _targetID = default(long);

		[DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name = @"targetID", DataFormat = DataFormat.TwosComplement)]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}

		private uint _skillUniqueID = default(uint);

		/// <summary>
		/// A uint varint takes 1 to 5 bytes. For example, 300 under tag 3 encodes as 18 AC 02: key
		/// 0x18, then the low seven bits 0x2C with the continuation bit set, then 0x02.
		/// </summary>
		[DefaultValue(default(uint)), ProtoMember(3, IsRequired = false, Name = @"skillUniqueID", DataFormat = DataFormat.TwosComplement)]
		public uint skillUniqueID
		{
			get { return _skillUniqueID; }
			set { _skillUniqueID = value; }
		}

		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Same three members as SkillCommandHit (tags 1 to 3). Changing a tag or type in one of these
	/// classes alone breaks the byte-level equivalence among them.
	/// </summary>
	[Serializable, ProtoContract(Name = @"SkillCommandHitOut")]
	public class SkillCommandHitOut : IExtensible
	{
		private long _senderID = default(long);

		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name = @"senderID", DataFormat = DataFormat.TwosComplement)]
		public long senderID
		{
			get { return _senderID; }
			set { _senderID = value; }
		}

		private long _targetID = default(long);

		[DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name = @"targetID", DataFormat = DataFormat.TwosComplement)]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}

		private uint _skillUniqueID = default(uint);

		[DefaultValue(default(uint)), ProtoMember(3, IsRequired = false, Name = @"skillUniqueID", DataFormat = DataFormat.TwosComplement)]
		public uint skillUniqueID
		{
			get { return _skillUniqueID; }
			set { _skillUniqueID = value; }
		}

		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"SkillCommandEnd")]
	public class SkillCommandEnd : IExtensible
	{
		/// <summary>
		/// senderID and targetID are long varints; negative values use 10 bytes because
		/// TwosComplement does no zigzag.
		/// </summary>
		private long _senderID = default(long);

		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name = @"senderID", DataFormat = DataFormat.TwosComplement)]
		public long senderID
		{
			get { return _senderID; }
			set { _senderID = value; }
		}

		private long _targetID = default(long);

		[DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name = @"targetID", DataFormat = DataFormat.TwosComplement)]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}

		private uint _skillUniqueID = default(uint);

		[DefaultValue(default(uint)), ProtoMember(3, IsRequired = false, Name = @"skillUniqueID", DataFormat = DataFormat.TwosComplement)]
		public uint skillUniqueID
		{
			get { return _skillUniqueID; }
			set { _skillUniqueID = value; }
		}

		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Shares tags 1 to 3 with the three classes above and adds tags 4 to 6. When one of those
	/// classes reads these bytes, tags 4 to 6 land in its extension store rather than failing.
	/// </summary>
	[Serializable, ProtoContract(Name = @"SkillCommandType")]
	public class SkillCommandType : IExtensible
	{
		private long _senderID = default(long);
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name = @"senderID", DataFormat = DataFormat.TwosComplement)]
		public long senderID
		{
			get { return _senderID; }
			set { _senderID = value; }
		}
		private long _targetID = default(long);
		[DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name = @"targetID", DataFormat = DataFormat.TwosComplement)]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}
		private uint _skillUniqueID = default(uint);
		[DefaultValue(default(uint)), ProtoMember(3, IsRequired = false, Name = @"skillUniqueID", DataFormat = DataFormat.TwosComplement)]
		public uint skillUniqueID
		{
			get { return _skillUniqueID; }
			set { _skillUniqueID = value; }
		}
		private int _skillType = default(int);
		/// <summary>
		/// An int varint under key 0x20; 0 is not written.
		/// </summary>
		[DefaultValue(default(int)), ProtoMember(4, IsRequired = false, Name = @"skillType", DataFormat = DataFormat.TwosComplement)]
		public int skillType
		{
			get { return _skillType; }
			set { _skillType = value; }
		}
		private float _skillTime = default(float);
		/// <summary>
		/// FixedSize makes the float a 32-bit little-endian IEEE value under key 0x2D (tag 5, wire
		/// type 5). Every value other than 0, such as 0.5, costs exactly 4 bytes after the key; 0
		/// matches DefaultValue and is skipped.
		/// </summary>
		[DefaultValue(default(float)), ProtoMember(5, IsRequired = false, Name = @"skillTime", DataFormat = DataFormat.FixedSize)]
		public float skillTime
		{
			get { return _skillTime; }
			set { _skillTime = value; }
		}
		private float _skillDistance = default(float);
		/// <summary>
		/// Same fixed 4-byte encoding under key 0x35 (tag 6, wire type 5).
		/// </summary>
		[DefaultValue(default(float)), ProtoMember(6, IsRequired = false, Name = @"skillDistance", DataFormat = DataFormat.FixedSize)]
		public float skillDistance
		{
			get { return _skillDistance; }
			set { _skillDistance = value; }
		}
		private IExtension extensionObject = null;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Tags run 1 to 4 and 6 to 10; tag 5 is unassigned. Giving 5 a new member would misread any
	/// peer that still sends data under that number.
	/// </summary>
	[Serializable, ProtoContract(Name = @"TParty")]
	public class Party2 : IExtensible
	{
		private long _id = default(long);

		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}

		private string _name = global::Localization.StringTable.GetString34();

		[DefaultValue(""), ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		private int _minLevel = default(int);

		[DefaultValue(default(int)), ProtoMember(3, IsRequired = false, Name = @"minLevel", DataFormat = DataFormat.TwosComplement)]
		public int minLevel
		{
			get { return _minLevel; }
			set { _minLevel = value; }
		}

		private int _maxLevel = default(int);

		[DefaultValue(default(int)), ProtoMember(4, IsRequired = false, Name = @"maxLevel", DataFormat = DataFormat.TwosComplement)]
		public int maxLevel
		{
			get { return _maxLevel; }
			set { _maxLevel = value; }
		}

		private long _masterPlayerID = default(long);

		[DefaultValue(default(long)), ProtoMember(6, IsRequired = false, Name = @"masterPlayerID", DataFormat = DataFormat.TwosComplement)]
		public long masterPlayerID
		{
			get { return _masterPlayerID; }
			set { _masterPlayerID = value; }
		}

		/// <summary>
		/// Readonly and get-only: protobuf-net decodes each tag 7 element and adds it to this
		/// existing list. Decoding into an instance that already holds players appends to it rather
		/// than replacing it. An empty list writes nothing, and each element is its own
		/// length-delimited entry, not packed.
		/// </summary>
		private readonly List<global::GameMessages.Player2> _players = new List<global::GameMessages.Player2>();

		[ProtoMember(7, Name = @"players", DataFormat = DataFormat.Default)]
		public List<global::GameMessages.Player2> players
		{
			get { return _players; }
		}

		private int _maxPlayers = default(int);

		/// <summary>
		/// An int varint under tag 8, omitted when 0. Nothing here checks it against players.Count.
		/// </summary>
		[DefaultValue(default(int)), ProtoMember(8, IsRequired = false, Name = @"maxPlayers", DataFormat = DataFormat.TwosComplement)]
		public int maxPlayers
		{
			get { return _maxPlayers; }
			set { _maxPlayers = value; }
		}

		private string _secret = global::Localization.StringTable.GetString34();

		[DefaultValue(""), ProtoMember(9, IsRequired = false, Name = @"secret", DataFormat = DataFormat.Default)]
		public string secret
		{
			get { return _secret; }
			set { _secret = value; }
		}
		private int _mapID = default(int);

		/// <summary>
		/// Tag 10 is the highest tag in this class; its key is still one byte (0x50), since keys
		/// stay one byte up to tag 15.
		/// </summary>
		[DefaultValue(default(int)), ProtoMember(10, IsRequired = false, Name = @"mapID", DataFormat = DataFormat.TwosComplement)]
		public int mapID
		{
			get { return _mapID; }
			set { _mapID = value; }
		}

		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}



	/// <summary>
	/// Each side of the exchange has a parallel set of members: id, name, colour, item list and
	/// done flag, tagged in sender/receiver pairs 2-3, 4-5, 6-7, 8-9 and 10-11.
	/// </summary>
	[Serializable, ProtoContract(Name = @"TTrade")]
	public class Trade : IExtensible
	{
		private long _id = default(long);

		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}
		private long _senderID = default(long);

		[DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name = @"senderID", DataFormat = DataFormat.TwosComplement)]
		public long senderID
		{
			get { return _senderID; }
			set { _senderID = value; }
		}

		private long _receiverID = default(long);

		[DefaultValue(default(long)), ProtoMember(3, IsRequired = false, Name = @"receiverID", DataFormat = DataFormat.TwosComplement)]
		public long receiverID
		{
			get { return _receiverID; }
			set { _receiverID = value; }
		}


		private string _senderName = global::Localization.StringTable.GetString34();

		[DefaultValue(""), ProtoMember(4, IsRequired = false, Name = @"senderName", DataFormat = DataFormat.Default)]
		public string senderName
		{
			get { return _senderName; }
			set { _senderName = value; }
		}

		private string _receiverName = global::Localization.StringTable.GetString34();

		[DefaultValue(""), ProtoMember(5, IsRequired = false, Name = @"receiverName", DataFormat = DataFormat.Default)]
		public string receiverName
		{
			get { return _receiverName; }
			set { _receiverName = value; }
		}

		/// <summary>
		/// A uint varint; a large colour value such as 0xFFFFFFFF takes 5 bytes after the key, and
		/// 0 is not written.
		/// </summary>
		private uint _senderNameColor = default(uint);

		[DefaultValue(default(uint)), ProtoMember(6, IsRequired = false, Name = @"senderNameColor", DataFormat = DataFormat.TwosComplement)]
		public uint senderNameColor
		{
			get { return _senderNameColor; }
			set { _senderNameColor = value; }
		}

		private uint _receiverNameColor = default(uint);

		[DefaultValue(default(uint)), ProtoMember(7, IsRequired = false, Name = @"receiverNameColor", DataFormat = DataFormat.TwosComplement)]
		public uint receiverNameColor
		{
			get { return _receiverNameColor; }
			set { _receiverNameColor = value; }
		}

		/// <summary>
		/// Get-only list filled by appending during decode, with the same append-on-merge behaviour
		/// as Party2.players. TItem elements are written as repeated length-delimited entries under
		/// tag 8.
		/// </summary>
		private readonly List<global::network.TItem> _senderItems = new List<global::network.TItem>();

		[ProtoMember(8, Name = @"senderItems", DataFormat = DataFormat.Default)]
		public List<global::network.TItem> senderItems
		{
			get { return _senderItems; }
		}

		private readonly List<global::network.TItem> _receiverItems = new List<global::network.TItem>();

		[ProtoMember(9, Name = @"receiverItems", DataFormat = DataFormat.Default)]
		public List<global::network.TItem> receiverItems
		{
			get { return _receiverItems; }
		}

		/// <summary>
		/// A bool is a varint: true encodes as 50 01 (tag 10, wire type 0). false equals the
		/// DefaultValue and is omitted, so a reader cannot tell false from absent.
		/// </summary>
		private bool _senderDone = default(bool);

		[DefaultValue(default(bool)), ProtoMember(10, IsRequired = false, Name = @"senderDone", DataFormat = DataFormat.Default)]
		public bool senderDone
		{
			get { return _senderDone; }
			set { _senderDone = value; }
		}

		private bool _receiverDone = default(bool);

		/// <summary>
		/// Key 0x58 (tag 11). Like senderDone, only true reaches the wire.
		/// </summary>
		[DefaultValue(default(bool)), ProtoMember(11, IsRequired = false, Name = @"receiverDone", DataFormat = DataFormat.Default)]
		public bool receiverDone
		{
			get { return _receiverDone; }
			set { _receiverDone = value; }
		}


		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// Stored in Clan.features under tag 13 as one length-delimited message per element.
	/// </summary>
	[Serializable, ProtoContract(Name = @"TClanFeature")]
	public class ClanFeature : IExtensible
	{
		private long _id = default(long);

		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}

		private int _category = default(int);

		[DefaultValue(default(int)), ProtoMember(2, IsRequired = false, Name = @"category", DataFormat = DataFormat.TwosComplement)]
		public int category
		{
			get { return _category; }
			set { _category = value; }
		}

		private string _name = global::Localization.StringTable.GetString34();

		[DefaultValue(""), ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		private long _nextAvailableAt = default(long);

		/// <summary>
		/// A long varint under tag 4. The code gives the value no unit or epoch; 0 is the
		/// DefaultValue and is not sent.
		/// </summary>
		[DefaultValue(default(long)), ProtoMember(4, IsRequired = false, Name = @"nextAvailableAt", DataFormat = DataFormat.TwosComplement)]
		public long nextAvailableAt
		{
			get { return _nextAvailableAt; }
			set { _nextAvailableAt = value; }
		}

		private bool _enabled = default(bool);

		[DefaultValue(default(bool)), ProtoMember(5, IsRequired = false, Name = @"enabled", DataFormat = DataFormat.Default)]
		public bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Tags are not contiguous (6 and 21 to 26 are unused), and declaration order differs from tag
	/// order, e.g. notice (14) is declared before Rank (5). protobuf-net writes members in
	/// ascending tag order, so moving declarations has no effect on the bytes.
	/// </summary>
	[Serializable, ProtoContract(Name = @"TClan")]
	public class Clan : IExtensible
	{
		private long _id = default(long);

		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}

		private string _name = global::Localization.StringTable.GetString34();

		[DefaultValue(""), ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		private uint _nameColor = default(uint);

		[DefaultValue(default(uint)), ProtoMember(3, IsRequired = false, Name = @"nameColor", DataFormat = DataFormat.TwosComplement)]
		public uint nameColor
		{
			get { return _nameColor; }
			set { _nameColor = value; }
		}

		private string _desc = global::Localization.StringTable.GetString34();

		[DefaultValue(""), ProtoMember(4, IsRequired = false, Name = @"desc", DataFormat = DataFormat.Default)]
		public string Desc
		{
			get { return _desc; }
			set { _desc = value; }
		}

		private string _notice = global::Localization.StringTable.GetString34();

		/// <summary>
		/// Tag 14 gives a one-byte key, 0x72 (wire type 2), followed by the UTF-8 length and bytes.
		/// </summary>
		[DefaultValue(""), ProtoMember(14, IsRequired = false, Name = @"notice", DataFormat = DataFormat.Default)]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}

		private string _imageURL = global::Localization.StringTable.GetString34();

		[DefaultValue(""), ProtoMember(15, IsRequired = false, Name = @"imageURL", DataFormat = DataFormat.Default)]
		public string imageURL
		{
			get { return _imageURL; }
			set { _imageURL = value; }
		}

		private int _rank = default(int);

		[DefaultValue(default(int)), ProtoMember(5, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
		public int Rank
		{
			get { return _rank; }
			set { _rank = value; }
		}

		private int _level = default(int);

		[DefaultValue(default(int)), ProtoMember(7, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		private readonly List<global::GameMessages.Player2> _players = new List<global::GameMessages.Player2>();

		/// <summary>
		/// Clan.players is another get-only list fed by appending during decode, separate from
		/// Party2.players.
		/// </summary>
		[ProtoMember(8, Name = @"players", DataFormat = DataFormat.Default)]
		public List<global::GameMessages.Player2> players
		{
			get { return _players; }
		}

		private int _exp = default(int);

		[DefaultValue(default(int)), ProtoMember(9, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
		public int Exp
		{
			get { return _exp; }
			set { _exp = value; }
		}

		private int _maxEXP = default(int);

		/// <summary>
		/// maxEXP is a separate int varint; nothing here relates it to Exp or level.
		/// </summary>
		[DefaultValue(default(int)), ProtoMember(10, IsRequired = false, Name = @"maxEXP", DataFormat = DataFormat.TwosComplement)]
		public int maxEXP
		{
			get { return _maxEXP; }
			set { _maxEXP = value; }
		}

		private long _gameMoney = default(long);

		[DefaultValue(default(long)), ProtoMember(11, IsRequired = false, Name = @"gameMoney", DataFormat = DataFormat.TwosComplement)]
		public long gameMoney
		{
			get { return _gameMoney; }
			set { _gameMoney = value; }
		}

		private uint _createdAt = default(uint);

		/// <summary>
		/// createdAt is a uint varint under tag 12, while updatedAt uses tag 20. The two related
		/// fields sit far apart in numbering, so tag 20 must not be reused for another member.
		/// </summary>
		[DefaultValue(default(uint)), ProtoMember(12, IsRequired = false, Name = @"createdAt", DataFormat = DataFormat.TwosComplement)]
		public uint createdAt
		{
			get { return _createdAt; }
			set { _createdAt = value; }
		}

		private uint _updatedAt = default(uint);

		/// <summary>
		/// From tag 16 up the key needs two bytes. Tag 20 as a varint gives 160, encoded A0 01.
		/// </summary>
		[DefaultValue(default(uint)), ProtoMember(20, IsRequired = false, Name = @"updatedAt", DataFormat = DataFormat.TwosComplement)]
		public uint updatedAt
		{
			get { return _updatedAt; }
			set { _updatedAt = value; }
		}

		/// <summary>
		/// ClanFeature elements are added one by one under tag 13. An instance reused for a second
		/// decode keeps the earlier features and appends the new ones.
		/// </summary>
		private readonly List<ClanFeature> _features = new List<ClanFeature>();

		[ProtoMember(13, Name = @"features", DataFormat = DataFormat.Default)]
		public List<ClanFeature> features
		{
			get { return _features; }
		}

		private long _chatID = default(long);

		/// <summary>
		/// chatID is tag 16, the first two-byte key in this class (80 01). A value of 0 is omitted.
		/// </summary>
		[DefaultValue(default(long)), ProtoMember(16, IsRequired = false, Name = @"chatID", DataFormat = DataFormat.TwosComplement)]
		public long chatID
		{
			get { return _chatID; }
			set { _chatID = value; }
		}

		private int _maxPlayers = default(int);

		[DefaultValue(default(int)), ProtoMember(17, IsRequired = false, Name = @"maxPlayers", DataFormat = DataFormat.TwosComplement)]
		public int maxPlayers
		{
			get { return _maxPlayers; }
			set { _maxPlayers = value; }
		}

		private int _joinType = default(int);

		[DefaultValue(default(int)), ProtoMember(18, IsRequired = false, Name = @"joinType", DataFormat = DataFormat.TwosComplement)]
		public int joinType
		{
			get { return _joinType; }
			set { _joinType = value; }
		}

		private string _master = global::Localization.StringTable.GetString34();

		[DefaultValue(""), ProtoMember(19, IsRequired = false, Name = @"master", DataFormat = DataFormat.Default)]
		public string master
		{
			get { return _master; }
			set { _master = value; }
		}

		private int _weekExp = default(int);

		/// <summary>
		/// Tag 27 gives key 216, encoded D8 01. Tags 21 to 26 are skipped, so members added later
		/// need tags that do not collide with numbers a peer might already send.
		/// </summary>
		[DefaultValue(default(int)), ProtoMember(27, IsRequired = false, Name = @"weekExp", DataFormat = DataFormat.TwosComplement)]
		public int weekExp
		{
			get { return _weekExp; }
			set { _weekExp = value; }
		}

		private int _todayAttendance = default(int);

		/// <summary>
		/// An int varint under tag 28 (key E0 01). As with every defaulted int here, 0 is not
		/// transmitted.
		/// </summary>
		[DefaultValue(default(int)), ProtoMember(28, IsRequired = false, Name = @"todayAttendance", DataFormat = DataFormat.TwosComplement)]
		public int todayAttendance
		{
			get { return _todayAttendance; }
			set { _todayAttendance = value; }
		}

		private IExtension extensionObject = null;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
