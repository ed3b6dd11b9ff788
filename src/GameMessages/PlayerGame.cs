/*
 * Carries one player's in-match state as the TPlayerGame message. This includes team, kills and
 * deads, level, score, job, money, experience, ping, fatigue values, GM level, scoreboard value,
 * slot, and end-of-game state and score. Every member is optional with a zero or false default, so
 * protobuf-net writes only the fields that differ from it, and a reader sees an unset field as
 * zero. The properties are plain get/set with no cross-field checks, so nothing keeps exp within
 * maxEXP or fatigue within maxFatigue; callers own those relations.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameMessages
{
	[Serializable]
	[ProtoContract(Name="TPlayerGame")]
	public class PlayerGame : IExtensible
	{
		/// <summary>
		/// Numeric fields here use varint encoding. A negative int, such as a team of -1, is
		/// sign-extended to 64 bits and takes ten bytes, while small non-negative values take one
		/// byte.
		/// </summary>
		private int _team;
		private int _kills;
		private int _deads;
		private int _level;
		private int _score;
		private int _job;
		/// <summary>
		/// gameMoney, exp, maxEXP, fatigue and maxFatigue are long, while the other numbers are
		/// int. On the wire both kinds are varints, so the choice only sets the range the property
		/// can hold.
		/// </summary>
		private long _gameMoney;
		private long _exp;
		private long _maxEXP;
		private int _ping;
		private long _fatigue;
		private long _maxFatigue;
		/// <summary>
		/// isFatigue is stored apart from fatigue and maxFatigue, and nothing here derives it from
		/// them. Whoever sets those numbers must also set this flag.
		/// </summary>
		private bool _isFatigue;
		private int _gmLevel;
		private int _scoreboardValue;
		private int _slot;
		private int _endGameState;
		private int _endGameScore;
		private IExtension _extensionObject;

		public PlayerGame()
		{
		}

		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="team", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int team
		{
			get
			{
				return this._team;
			}
			set
			{
				this._team = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="kills", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int kills
		{
			get
			{
				return this._kills;
			}
			set
			{
				this._kills = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="deads", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int deads
		{
			get
			{
				return this._deads;
			}
			set
			{
				this._deads = value;
			}
		}

		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="score", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int score
		{
			get
			{
				return this._score;
			}
			set
			{
				this._score = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="job", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int job
		{
			get
			{
				return this._job;
			}
			set
			{
				this._job = value;
			}
		}

		[DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="gameMoney", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long gameMoney
		{
			get
			{
				return this._gameMoney;
			}
			set
			{
				this._gameMoney = value;
			}
		}

		[DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name="exp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}

		/// <summary>
		/// Example: with exp 150 and maxEXP 400, both are serialized. If exp is 0, only maxEXP is
		/// written, because zero matches the default and is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired=false, Name="maxEXP", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long maxEXP
		{
			get
			{
				return this._maxEXP;
			}
			set
			{
				this._maxEXP = value;
			}
		}

		[global::ProtoBuf.ProtoMember(10, IsRequired=false, Name="ping", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int ping
		{
			get
			{
				return this._ping;
			}
			set
			{
				this._ping = value;
			}
		}

		[DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(11, IsRequired=false, Name="fatigue", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long fatigue
		{
			get
			{
				return this._fatigue;
			}
			set
			{
				this._fatigue = value;
			}
		}

		[global::ProtoBuf.ProtoMember(12, IsRequired=false, Name="maxFatigue", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long maxFatigue
		{
			get
			{
				return this._maxFatigue;
			}
			set
			{
				this._maxFatigue = value;
			}
		}

		/// <summary>
		/// Encoded as a varint of 0 or 1 under DataFormat.Default; false is the default and is not
		/// written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="isFatigue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool isFatigue
		{
			get
			{
				return this._isFatigue;
			}
			set
			{
				this._isFatigue = value;
			}
		}

		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(14, IsRequired=false, Name="gmLevel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int gmLevel
		{
			get
			{
				return this._gmLevel;
			}
			set
			{
				this._gmLevel = value;
			}
		}

		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(15, IsRequired=false, Name="scoreboardValue", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int scoreboardValue
		{
			get
			{
				return this._scoreboardValue;
			}
			set
			{
				this._scoreboardValue = value;
			}
		}

		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(16, IsRequired=false, Name="slot", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int slot
		{
			get
			{
				return this._slot;
			}
			set
			{
				this._slot = value;
			}
		}

		[global::ProtoBuf.ProtoMember(17, IsRequired=false, Name="endGameState", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int endGameState
		{
			get
			{
				return this._endGameState;
			}
			set
			{
				this._endGameState = value;
			}
		}

		/// <summary>
		/// Member 18 is the highest number here. A field arriving with any number not listed in
		/// this class goes to the extension object rather than being dropped.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired=false, Name="endGameScore", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int endGameScore
		{
			get
			{
				return this._endGameScore;
			}
			set
			{
				this._endGameScore = value;
			}
		}

		/// <summary>
		/// Returns the unknown-field store, which is created on demand only when the flag asks the
		/// library helper to create it.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
		}
	}
}
