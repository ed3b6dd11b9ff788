/*
 * Defines the protocol-buffer message types (protobuf-net) for end-of-game scores, ad viewing,
 * trade storage, rooms, skill commands and parties. Each class keeps its state in private fields
 * behind properties that carry a ProtoMember tag. Those tags, not the property names, identify
 * each field in the encoded bytes. Every class also holds an extension object so that fields it
 * does not declare survive a read followed by a write. None of the classes contains any logic, so
 * encoding, decoding and any validation happen in whatever code sends or receives them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace network
{
	/// <summary>
	/// Pairs a player id with a score. PlayerEndGame carries a list of these.
	/// </summary>
	[Serializable, ProtoContract(Name="TEndGameData")]
	public class TEndGameData : IExtensible
	{
		private long _playerID;
		private int _score;
		/// <summary>
		/// Starts null. GetExtensionObject creates it lazily the first time protobuf-net needs to
		/// store fields that this class does not declare.
		/// </summary>
		private IExtension extensionObject;
		
		public TEndGameData() {}
		
		/// <summary>
		/// With IsRequired false and a default of 0, a playerID of 0 is omitted from the output. A
		/// reader that finds the field absent gets 0 back, so an explicit 0 and a missing value
		/// look the same.
		/// </summary>
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name="playerID", DataFormat = DataFormat.TwosComplement)]
		public long playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		/// <summary>
		/// TwosComplement writes a plain varint. For example, a score of 300 becomes tag byte 0x10
		/// ((2&lt;&lt;3)|0), then 0xAC 0x02. A negative score is sign-extended to 64 bits and
		/// always takes 10 bytes.
		/// </summary>
		[DefaultValue(default(int)), ProtoMember(2, IsRequired = false, Name="score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		/// <summary>
		/// Implemented explicitly, so it is reachable only through IExtensible. When
		/// createIfMissing is false and nothing has been stored, the result can be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// End-of-game report for one player: a state code plus a repeated list of per-player id and
	/// score entries.
	/// </summary>
	[Serializable, ProtoContract(Name="PlayerEndGame")]
	public class PlayerEndGame : IExtensible
	{
		private long _playerID;
		private int _state;
		/// <summary>
		/// Readonly and created up front, so datas is never null and always starts empty, even when
		/// the message carries no entries.
		/// </summary>
		private readonly List<TEndGameData> _datas = new List<TEndGameData>();
		private IExtension extensionObject;
		
		public PlayerEndGame() {}
		
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name="playerID", DataFormat = DataFormat.TwosComplement)]
		public long playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		[DefaultValue(default(int)), ProtoMember(2, IsRequired = false, Name="state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		/// <summary>
		/// Has no setter, so protobuf-net fills the existing list by adding to it. Three incoming
		/// entries are appended in wire order. Merging into an instance that already has items
		/// keeps the old items and adds the new ones after them.
		/// </summary>
		[ProtoMember(3, Name="datas", DataFormat = DataFormat.Default)]
		public List<TEndGameData> datas
		{
			get { return _datas; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Uses the same tags and types as TEndGameData (1 long, 2 int). Equal values therefore produce
	/// identical bytes, and the message type must be known separately from the payload.
	/// </summary>
	[Serializable, ProtoContract(Name="RoomPlayerScoreUpdated")]
	public class RoomPlayerScoreUpdated : IExtensible
	{
		private long _playerID;
		private int _score;
		private IExtension extensionObject;
		
		public RoomPlayerScoreUpdated() {}
		
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name="playerID", DataFormat = DataFormat.TwosComplement)]
		public long playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		[DefaultValue(default(int)), ProtoMember(2, IsRequired = false, Name="score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Bundles two repeated lists, packets under tag 1 and unitMoves under tag 2, into one message.
	/// Both lists are getter-only and start empty.
	/// </summary>
	[Serializable, ProtoContract(Name="PacketGathering")]
	public class PacketGathering : IExtensible
	{
		private readonly List<Packet> _packets = new List<Packet>();
		private readonly List<UnitMove> _unitMoves = new List<UnitMove>();
		private IExtension extensionObject;
		
		public PacketGathering() {}
		
		/// <summary>
		/// Elements are written in list order and appended on read. An empty list writes nothing
		/// for this tag.
		/// </summary>
		[ProtoMember(1, Name="packets", DataFormat = DataFormat.Default)]
		public List<Packet> packets
		{
			get { return _packets; }
		}
		[ProtoMember(2, Name="unitMoves", DataFormat = DataFormat.Default)]
		public List<UnitMove> unitMoves
		{
			get { return _unitMoves; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Declares no members, so it encodes to an empty payload unless extension data is present. Its
	/// meaning comes entirely from its type.
	/// </summary>
	[Serializable, ProtoContract(Name="WatchADStarted")]
	public class WatchADStarted : IExtensible
	{
		private IExtension extensionObject;
		
		public WatchADStarted() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Holds a single flag for how an ad view ended.
	/// </summary>
	[Serializable, ProtoContract(Name="WatchADStopped")]
	public class WatchADStopped : IExtensible
	{
		private bool _skipped;
		private IExtension extensionObject;
		
		public WatchADStopped() {}
		
		/// <summary>
		/// The default false is omitted. True is written as tag byte 0x08 followed by 0x01.
		/// </summary>
		[DefaultValue(default(bool)), ProtoMember(1, IsRequired = false, Name="skipped", DataFormat = DataFormat.Default)]
		public bool skipped
		{
			get { return _skipped; }
			set { _skipped = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Request carrying an item id and a count. The nested Result holds the reply.
	/// </summary>
	[Serializable, ProtoContract(Name="PutTradeStorage")]
	public class PutTradeStorage : IExtensible
	{
		private long _itemID;
		private int _count;
		private IExtension extensionObject;
		
		public PutTradeStorage() {}
		
		/// <summary>
		/// A separate message type, so its tags 1 and 2 do not collide with the outer class's tags
		/// 1 and 2.
		/// </summary>
		[Serializable, ProtoContract(Name="Result")]
		public class Result : IExtensible
		{
			private int _status;
			/// <summary>
			/// Starts as "", which matches DefaultValue(""), so an unset message is omitted when
			/// written and reads back as "" rather than null.
			/// </summary>
			private string _message = "";
			private IExtension extensionObject;
			public Result() {}
			
			[DefaultValue(default(int)), ProtoMember(1, IsRequired = false, Name="status", DataFormat = DataFormat.TwosComplement)]
			public int status
			{
				get { return _status; }
				set { _status = value; }
			}
			/// <summary>
			/// An empty string is treated as the default and not written.
			/// </summary>
			[DefaultValue(""), ProtoMember(2, IsRequired = false, Name="message", DataFormat = DataFormat.Default)]
			public string message
			{
				get { return _message; }
				set { _message = value; }
			}
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
			}
		}
		
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name="itemID", DataFormat = DataFormat.TwosComplement)]
		public long itemID
		{
			get { return _itemID; }
			set { _itemID = value; }
		}
		[DefaultValue(default(int)), ProtoMember(2, IsRequired = false, Name="count", DataFormat = DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Snapshot of one room: identity, name, state, host, game id, player counts, the player list
	/// and a unique game string, under tags 1 to 9.
	/// </summary>
	[Serializable, ProtoContract(Name="TUseMapRoom")]
	public class TUseMapRoom : IExtensible
	{
		private long _id;
		private string _name = "";
		private int _state;
		private string _host = "";
		private long _gameID;
		/// <summary>
		/// Independent of the players list. Nothing here keeps playerCount equal to players.Count,
		/// so the two values can differ.
		/// </summary>
		private int _playerCount;
		private int _maxPlayerCount;
		/// <summary>
		/// Readonly and never null. Deserialization appends to it, as with the other list fields.
		/// </summary>
		private readonly List<TPlayer> _players = new List<TPlayer>();
		/// <summary>
		/// Defaults to "", so it is left out of the bytes until it is given a non-empty value.
		/// </summary>
		private string _gameUniqueID = "";
		private IExtension extensionObject;
		
		public TUseMapRoom() {}
		
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		[DefaultValue(""), ProtoMember(2, IsRequired = false, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		[DefaultValue(default(int)), ProtoMember(3, IsRequired = false, Name="state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		[DefaultValue(""), ProtoMember(4, IsRequired = false, Name="host", DataFormat = DataFormat.Default)]
		public string host
		{
			get { return _host; }
			set { _host = value; }
		}
		[DefaultValue(default(long)), ProtoMember(5, IsRequired = false, Name="gameID", DataFormat = DataFormat.TwosComplement)]
		public long gameID
		{
			get { return _gameID; }
			set { _gameID = value; }
		}
		[DefaultValue(default(int)), ProtoMember(6, IsRequired = false, Name="playerCount", DataFormat = DataFormat.TwosComplement)]
		public int playerCount
		{
			get { return _playerCount; }
			set { _playerCount = value; }
		}
		[DefaultValue(default(int)), ProtoMember(7, IsRequired = false, Name="maxPlayerCount", DataFormat = DataFormat.TwosComplement)]
		public int maxPlayerCount
		{
			get { return _maxPlayerCount; }
			set { _maxPlayerCount = value; }
		}
		[ProtoMember(8, Name="players", DataFormat = DataFormat.Default)]
		public List<TPlayer> players
		{
			get { return _players; }
		}
		[DefaultValue(""), ProtoMember(9, IsRequired = false, Name="gameUniqueID", DataFormat = DataFormat.Default)]
		public string gameUniqueID
		{
			get { return _gameUniqueID; }
			set { _gameUniqueID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Join request: two identity strings plus an optional TPlayer. Its nested Result returns the
	/// room state and the caller's assigned id.
	/// </summary>
	[Serializable, ProtoContract(Name="JoinUseMapRoom")]
	public class JoinUseMapRoom : IExtensible
	{
		private string _snsID = "";
		private string _snsName = "";
		/// <summary>
		/// Null by default. A null player is not written and reads back as null.
		/// </summary>
		private TPlayer _player;
		private IExtension extensionObject;
		
		public JoinUseMapRoom() {}
		
		/// <summary>
		/// Reply to a join. Like every other message here, it has its own tag space starting at 1.
		/// </summary>
		[Serializable, ProtoContract(Name="Result")]
		public class Result : IExtensible
		{
			private int _status;
			private string _message = "";
			private TUseMapRoom _room;
			private long _myPlayerID;
			private IExtension extensionObject;
			public Result() {}
			
			[DefaultValue(default(int)), ProtoMember(1, IsRequired = false, Name="status", DataFormat = DataFormat.TwosComplement)]
			public int status
			{
				get { return _status; }
				set { _status = value; }
			}
			[DefaultValue(""), ProtoMember(2, IsRequired = false, Name="message", DataFormat = DataFormat.Default)]
			public string message
			{
				get { return _message; }
				set { _message = value; }
			}
			/// <summary>
			/// DefaultValue(null): when room is null it is omitted, and a reader receiving no room
			/// field leaves it null, so check it before use.
			/// </summary>
			[DefaultValue(null), ProtoMember(3, IsRequired = false, Name="room", DataFormat = DataFormat.Default)]
			public TUseMapRoom room
			{
				get { return _room; }
				set { _room = value; }
			}
			/// <summary>
			/// A value of 0 is omitted and reads back as 0, the same as if no id had been sent.
			/// </summary>
			[DefaultValue(default(long)), ProtoMember(4, IsRequired = false, Name="myPlayerID", DataFormat = DataFormat.TwosComplement)]
			public long myPlayerID
			{
				get { return _myPlayerID; }
				set { _myPlayerID = value; }
			}
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
			}
		}
		
		[DefaultValue(""), ProtoMember(1, IsRequired = false, Name="snsID", DataFormat = DataFormat.Default)]
		public string snsID
		{
			get { return _snsID; }
			set { _snsID = value; }
		}
		[DefaultValue(""), ProtoMember(2, IsRequired = false, Name="snsName", DataFormat = DataFormat.Default)]
		public string snsName
		{
			get { return _snsName; }
			set { _snsName = value; }
		}
		/// <summary>
		/// Written as a length-delimited nested message when it is set.
		/// </summary>
		[DefaultValue(null), ProtoMember(3, IsRequired = false, Name="player", DataFormat = DataFormat.Default)]
		public TPlayer player
		{
			get { return _player; }
			set { _player = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// A chat line: the sender's id and the text. An empty text is not written.
	/// </summary>
	[Serializable, ProtoContract(Name="SayUseMapRoom")]
	public class SayUseMapRoom : IExtensible
	{
		private long _playerID;
		private string _text = "";
		private IExtension extensionObject;
		
		public SayUseMapRoom() {}
		
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name="playerID", DataFormat = DataFormat.TwosComplement)]
		public long playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		[DefaultValue(""), ProtoMember(2, IsRequired = false, Name="text", DataFormat = DataFormat.Default)]
		public string text
		{
			get { return _text; }
			set { _text = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Single integer message. A slot of 0 is dropped on write, and a missing field reads back as
	/// 0, so slot 0 and "no slot" cannot be told apart.
	/// </summary>
	[Serializable, ProtoContract(Name="MoveSlotUseMapRoom")]
	public class MoveSlotUseMapRoom : IExtensible
	{
		private int _slot;
		private IExtension extensionObject;
		
		public MoveSlotUseMapRoom() {}
		
		[DefaultValue(default(int)), ProtoMember(1, IsRequired = false, Name="slot", DataFormat = DataFormat.TwosComplement)]
		public int slot
		{
			get { return _slot; }
			set { _slot = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Has no fields. Its type alone carries the meaning.
	/// </summary>
	[Serializable, ProtoContract(Name="StartUseMapRoom")]
	public class StartUseMapRoom : IExtensible
	{
		private IExtension extensionObject;
		
		public StartUseMapRoom() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Wraps one full TUseMapRoom snapshot under tag 1. The room can be null, in which case the
	/// payload is empty.
	/// </summary>
	[Serializable, ProtoContract(Name="UseMapRoomUpdated")]
	public class UseMapRoomUpdated : IExtensible
	{
		private TUseMapRoom _room;
		private IExtension extensionObject;
		
		public UseMapRoomUpdated() {}
		
		[DefaultValue(null), ProtoMember(1, IsRequired = false, Name="room", DataFormat = DataFormat.Default)]
		public TUseMapRoom room
		{
			get { return _room; }
			set { _room = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Carries only the id of the player leaving. An id of 0 is not written.
	/// </summary>
	[Serializable, ProtoContract(Name="LeaveUseMapRoom")]
	public class LeaveUseMapRoom : IExtensible
	{
		private long _playerID;
		private IExtension extensionObject;
		
		public LeaveUseMapRoom() {}
		
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name="playerID", DataFormat = DataFormat.TwosComplement)]
		public long playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Has no fields, so it encodes to an empty payload unless extension data is attached.
	/// </summary>
	[Serializable, ProtoContract(Name="KickedFromUseMapRoom")]
	public class KickedFromUseMapRoom : IExtensible
	{
		private IExtension extensionObject;
		
		public KickedFromUseMapRoom() {}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Identifies one skill use by sender, target and skill id. SkillCommandHitOut and
	/// SkillCommandEnd share this exact layout.
	/// </summary>
	[Serializable, ProtoContract(Name="SkillCommandHit")]
	public class SkillCommandHit : IExtensible
	{
		private long _senderID;
		private long _targetID;
		private uint _skillUniqueID;
		private IExtension extensionObject;
		
		public SkillCommandHit() {}
		
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name="senderID", DataFormat = DataFormat.TwosComplement)]
		public long senderID
		{
			get { return _senderID; }
			set { _senderID = value; }
		}
		[DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name="targetID", DataFormat = DataFormat.TwosComplement)]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}
		/// <summary>
		/// An unsigned varint, so values up to 4294967295 take at most 5 bytes. The default of 0 is
		/// omitted.
		/// </summary>
		[DefaultValue(default(uint)), ProtoMember(3, IsRequired = false, Name="skillUniqueID", DataFormat = DataFormat.TwosComplement)]
		public uint skillUniqueID
		{
			get { return _skillUniqueID; }
			set { _skillUniqueID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Field for field the same as SkillCommandHit, so equal values produce equal bytes. Only the
	/// type tells them apart.
	/// </summary>
	[Serializable, ProtoContract(Name="SkillCommandHitOut")]
	public class SkillCommandHitOut : IExtensible
	{
		private long _senderID;
		private long _targetID;
		private uint _skillUniqueID;
		private IExtension extensionObject;
		
		public SkillCommandHitOut() {}
		
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name="senderID", DataFormat = DataFormat.TwosComplement)]
		public long senderID
		{
			get { return _senderID; }
			set { _senderID = value; }
		}
		[DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name="targetID", DataFormat = DataFormat.TwosComplement)]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}
		[DefaultValue(default(uint)), ProtoMember(3, IsRequired = false, Name="skillUniqueID", DataFormat = DataFormat.TwosComplement)]
		public uint skillUniqueID
		{
			get { return _skillUniqueID; }
			set { _skillUniqueID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Same three fields and tags as the two classes above.
	/// </summary>
	[Serializable, ProtoContract(Name="SkillCommandEnd")]
	public class SkillCommandEnd : IExtensible
	{
		private long _senderID;
		private long _targetID;
		private uint _skillUniqueID;
		private IExtension extensionObject;
		
		public SkillCommandEnd() {}
		
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name="senderID", DataFormat = DataFormat.TwosComplement)]
		public long senderID
		{
			get { return _senderID; }
			set { _senderID = value; }
		}
		[DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name="targetID", DataFormat = DataFormat.TwosComplement)]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}
		[DefaultValue(default(uint)), ProtoMember(3, IsRequired = false, Name="skillUniqueID", DataFormat = DataFormat.TwosComplement)]
		public uint skillUniqueID
		{
			get { return _skillUniqueID; }
			set { _skillUniqueID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Extends the sender, target and skill id fields with a type code and two floats, under tags 4
	/// to 6.
	/// </summary>
	[Serializable, ProtoContract(Name="SkillCommandType")]
	public class SkillCommandType : IExtensible
	{
		private long _senderID;
		private long _targetID;
		private uint _skillUniqueID;
		private int _skillType;
		private float _skillTime;
		private float _skillDistance;
		private IExtension extensionObject;
		
		public SkillCommandType() {}
		
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name="senderID", DataFormat = DataFormat.TwosComplement)]
		public long senderID
		{
			get { return _senderID; }
			set { _senderID = value; }
		}
		[DefaultValue(default(long)), ProtoMember(2, IsRequired = false, Name="targetID", DataFormat = DataFormat.TwosComplement)]
		public long targetID
		{
			get { return _targetID; }
			set { _targetID = value; }
		}
		[DefaultValue(default(uint)), ProtoMember(3, IsRequired = false, Name="skillUniqueID", DataFormat = DataFormat.TwosComplement)]
		public uint skillUniqueID
		{
			get { return _skillUniqueID; }
			set { _skillUniqueID = value; }
		}
		[DefaultValue(default(int)), ProtoMember(4, IsRequired = false, Name="skillType", DataFormat = DataFormat.TwosComplement)]
		public int skillType
		{
			get { return _skillType; }
			set { _skillType = value; }
		}
		/// <summary>
		/// FixedSize writes a float as fixed32. For example, skillTime 1.5 is written as tag byte
		/// 0x2D ((5&lt;&lt;3)|5) followed by four little-endian bytes. A value of 0 is omitted.
		/// </summary>
		[DefaultValue(default(float)), ProtoMember(5, IsRequired = false, Name="skillTime", DataFormat = DataFormat.FixedSize)]
		public float skillTime
		{
			get { return _skillTime; }
			set { _skillTime = value; }
		}
		/// <summary>
		/// Encoded the same way under tag 6, with tag byte 0x35.
		/// </summary>
		[DefaultValue(default(float)), ProtoMember(6, IsRequired = false, Name="skillDistance", DataFormat = DataFormat.FixedSize)]
		public float skillDistance
		{
			get { return _skillDistance; }
			set { _skillDistance = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Party description: id, name, level bounds, master player, player list, capacity, secret
	/// string and map id.
	/// </summary>
	[Serializable, ProtoContract(Name="TParty")]
	public class TParty : IExtensible
	{
		private long _id;
		private string _name = "";
		/// <summary>
		/// The class places no relation between minLevel and maxLevel, and does not check one
		/// against the other.
		/// </summary>
		private int _minLevel;
		private int _maxLevel;
		private long _masterPlayerID;
		private readonly List<TPlayer> _players = new List<TPlayer>();
		private int _maxPlayers;
		private string _secret = "";
		private int _mapID;
		private IExtension extensionObject;
		
		public TParty() {}
		
		[DefaultValue(default(long)), ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		[DefaultValue(""), ProtoMember(2, IsRequired = false, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		[DefaultValue(default(int)), ProtoMember(3, IsRequired = false, Name="minLevel", DataFormat = DataFormat.TwosComplement)]
		public int minLevel
		{
			get { return _minLevel; }
			set { _minLevel = value; }
		}
		[DefaultValue(default(int)), ProtoMember(4, IsRequired = false, Name="maxLevel", DataFormat = DataFormat.TwosComplement)]
		public int maxLevel
		{
			get { return _maxLevel; }
			set { _maxLevel = value; }
		}
		/// <summary>
		/// Tags jump from 4 to 6 here. Tags identify fields on the wire, so changing any existing
		/// number breaks decoding of data written with the old number.
		/// </summary>
		[DefaultValue(default(long)), ProtoMember(6, IsRequired = false, Name="masterPlayerID", DataFormat = DataFormat.TwosComplement)]
		public long masterPlayerID
		{
			get { return _masterPlayerID; }
			set { _masterPlayerID = value; }
		}
		[ProtoMember(7, Name="players", DataFormat = DataFormat.Default)]
		public List<TPlayer> players
		{
			get { return _players; }
		}
		[DefaultValue(default(int)), ProtoMember(8, IsRequired = false, Name="maxPlayers", DataFormat = DataFormat.TwosComplement)]
		public int maxPlayers
		{
			get { return _maxPlayers; }
			set { _maxPlayers = value; }
		}
		/// <summary>
		/// Stored and sent as a plain string like every other string field. It defaults to "" and
		/// is then omitted.
		/// </summary>
		[DefaultValue(""), ProtoMember(9, IsRequired = false, Name="secret", DataFormat = DataFormat.Default)]
		public string secret
		{
			get { return _secret; }
			set { _secret = value; }
		}
		/// <summary>
		/// Tag 10 needs one byte (0x50) on the wire, like every tag up to 15.
		/// </summary>
		[DefaultValue(default(int)), ProtoMember(10, IsRequired = false, Name="mapID", DataFormat = DataFormat.TwosComplement)]
		public int mapID
		{
			get { return _mapID; }
			set { _mapID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
