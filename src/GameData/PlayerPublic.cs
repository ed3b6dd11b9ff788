/*
 * Holds a player's profile as the protobuf-net contract TPlayerPublic: name, name colour, level,
 * dead flag, clan id and clan name, and a last-connected value. Each property is a plain get/set
 * over a private field with no checks. protobuf-net reads and writes these properties by their
 * member numbers. Any field it doesn't recognise is kept in the extension object, so it survives a
 * round trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
	[Serializable]
	[ProtoContract(Name="TPlayerPublic")]
	public class PlayerPublic : IExtensible
	{
		/// <summary>
		/// This field starts from StringTable.GetString34 rather than from a literal. protobuf-net
		/// omits a value equal to the [DefaultValue] of "" when writing, so whether this starting
		/// name is sent depends on what that call returns.
		/// </summary>
		private string _name = Localization.StringTable.GetString34();
		private uint _nameColor;
		private int _level;
		private bool _dead;
		private long _clanID;
		private string _clanName = Localization.StringTable.GetString34();
		private long _lastConnectedAt;
		private IExtension _extensionObject;


		public PlayerPublic()
		{
		}

		[DefaultValue("")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

		[DefaultValue(default(uint))]
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="nameColor", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint nameColor
		{
			get
			{
				return this._nameColor;
			}
			set
			{
				this._nameColor = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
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

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="dead", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool dead
		{
			get
			{
				return this._dead;
			}
			set
			{
				this._dead = value;
			}
		}

		[DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="clanID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long clanID
		{
			get
			{
				return this._clanID;
			}
			set
			{
				this._clanID = value;
			}
		}

		[DefaultValue("")]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="clanName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string clanName
		{
			get
			{
				return this._clanName;
			}
			set
			{
				this._clanName = value;
			}
		}

		/// <summary>
		/// Member number 7 is not used in this contract, so 8 follows 6. Fields are identified on
		/// the wire by number, not by name or order, so renumbering breaks peers that still use the
		/// old numbers.
		/// </summary>
		[DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name="lastConnectedAt", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long lastConnectedAt
		{
			get
			{
				return this._lastConnectedAt;
			}
			set
			{
				this._lastConnectedAt = value;
			}
		}

		/// <summary>
		/// Returns the store for unknown fields. The flag goes straight to the library helper as
		/// its create-if-missing argument, so the store is built only when asked for.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
		}
	}
}
