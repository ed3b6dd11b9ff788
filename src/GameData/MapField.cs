/*
 * Holds the settings for one map as the protobuf message TField: identifiers, flags, tone and
 * ambient light, audio track ids and volumes, fog and panorama settings, weather and a hide-name
 * switch. protobuf-net reads and writes each property by its tag number, with integers as varints,
 * floats as fixed four-byte values and strings as length-prefixed text. Several string fields and
 * both volumes get their starting values from field initializers, and those values are what a
 * reader sees for any field a message leaves out. Unknown fields survive a round trip through the
 * extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
	[Serializable]
	[ProtoContract(Name="TField")]
	public class MapField : IExtensible
	{
		private long _id;
		/// <summary>
		/// _name, _bgmID, _bgsID, _fogID and _panoramaID all start from the string returned by
		/// Localization.StringTable.GetString34(). Each holds that string after construction, and
		/// still holds it after reading a message that lacks its tag.
		/// </summary>
		private string _name = Localization.StringTable.GetString34();
		private int _dataID;
		private int _channelID;
		private int _flags;
		private uint _tone;
		private string _bgmID = Localization.StringTable.GetString34();
		private string _bgsID = Localization.StringTable.GetString34();
		private int _weather;
		private uint _ambientLight;
		private string _fogID = Localization.StringTable.GetString34();
		private string _panoramaID = Localization.StringTable.GetString34();
		private int _fogSpeedX;
		private int _fogSpeedY;
		private int _fogTransparency;
		private int _fogBlendMode;
		private bool _hideName;
		/// <summary>
		/// Both volumes start at 1 to agree with DefaultValue(1f) below. protobuf-net omits a
		/// volume of exactly 1 on write, so if this initializer differed, a stored 1 would read
		/// back as the initializer value instead.
		/// </summary>
		private float _bgmVolume = 1f;
		private float _bgsVolume = 1f;
		private IExtension _extensionObject;


		public MapField()
		{
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		[DefaultValue("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="dataID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int dataID
		{
			get
			{
				return this._dataID;
			}
			set
			{
				this._dataID = value;
			}
		}

		/// <summary>
		/// channelID uses tag 19 even though it is declared right after tag 3, because the wire
		/// only sees tag numbers. Tags 1 to 19 are each used once in this class, so a new member
		/// needs a tag above 19, and no existing tag may be renumbered without breaking stored or
		/// sent data.
		/// </summary>
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(19, IsRequired=false, Name="channelID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int channelID
		{
			get
			{
				return this._channelID;
			}
			set
			{
				this._channelID = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="flags", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int flags
		{
			get
			{
				return this._flags;
			}
			set
			{
				this._flags = value;
			}
		}

		/// <summary>
		/// tone and ambientLight are unsigned and sent as varints, so the full 0 to 4294967295
		/// range is kept; a value of 0 is left off the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="tone", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint tone
		{
			get
			{
				return this._tone;
			}
			set
			{
				this._tone = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="bgmID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string bgmID
		{
			get
			{
				return this._bgmID;
			}
			set
			{
				this._bgmID = value;
			}
		}

		[DefaultValue("")]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="bgsID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string bgsID
		{
			get
			{
				return this._bgsID;
			}
			set
			{
				this._bgsID = value;
			}
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name="weather", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int weather
		{
			get
			{
				return this._weather;
			}
			set
			{
				this._weather = value;
			}
		}

		[global::ProtoBuf.ProtoMember(15, IsRequired=false, Name="ambientLight", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint ambientLight
		{
			get
			{
				return this._ambientLight;
			}
			set
			{
				this._ambientLight = value;
			}
		}

		[DefaultValue("")]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="fogID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string fogID
		{
			get
			{
				return this._fogID;
			}
			set
			{
				this._fogID = value;
			}
		}

		[DefaultValue("")]
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="panoramaID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string panoramaID
		{
			get
			{
				return this._panoramaID;
			}
			set
			{
				this._panoramaID = value;
			}
		}

		[global::ProtoBuf.ProtoMember(11, IsRequired=false, Name="fogSpeedX", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int fogSpeedX
		{
			get
			{
				return this._fogSpeedX;
			}
			set
			{
				this._fogSpeedX = value;
			}
		}

		[global::ProtoBuf.ProtoMember(12, IsRequired=false, Name="fogSpeedY", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int fogSpeedY
		{
			get
			{
				return this._fogSpeedY;
			}
			set
			{
				this._fogSpeedY = value;
			}
		}

		[global::ProtoBuf.ProtoMember(13, IsRequired=false, Name="fogTransparency", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int fogTransparency
		{
			get
			{
				return this._fogTransparency;
			}
			set
			{
				this._fogTransparency = value;
			}
		}

		[global::ProtoBuf.ProtoMember(14, IsRequired=false, Name="fogBlendMode", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int fogBlendMode
		{
			get
			{
				return this._fogBlendMode;
			}
			set
			{
				this._fogBlendMode = value;
			}
		}

		/// <summary>
		/// hideName is written only when true, since false equals its DefaultValue.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="hideName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool hideName
		{
			get
			{
				return this._hideName;
			}
			set
			{
				this._hideName = value;
			}
		}

		[global::ProtoBuf.ProtoMember(17, IsRequired=false, Name="bgmVolume", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		[DefaultValue(1f)]
		public float bgmVolume
		{
			get
			{
				return this._bgmVolume;
			}
			set
			{
				this._bgmVolume = value;
			}
		}

		[global::ProtoBuf.ProtoMember(18, IsRequired=false, Name="bgsVolume", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		[DefaultValue(1f)]
		public float bgsVolume
		{
			get
			{
				return this._bgsVolume;
			}
			set
			{
				this._bgsVolume = value;
			}
		}

		/// <summary>
		/// Passes the extension field by reference so protobuf-net can create it on first use and
		/// store fields this class does not declare; the bool is forwarded unchanged.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
		}
	}
}
