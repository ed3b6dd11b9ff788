/*
 * Declares a protobuf-net request message with two lookup keys, a signed 64-bit player id on tag 1
 * and a player name on tag 2, and a nested Result message with status, message and a single
 * Player2 sub-message. Both keys are optional and independent; nothing here checks that either of
 * them is set.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "GetPlayerInfo")]
	[Serializable]
	public class GetPlayerInfoRequest : IExtensible
	{
		private string _playerName = Localization.StringTable.GetString34();
		private long _playerID;
		private IExtension _extensionObject;
		/// <summary>
		/// Tag 1 precedes the name on the wire even though the name field is declared first; field
		/// order in the class has no effect on encoding.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "playerID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		public long playerID
		{
			get
			{
				return this._playerID;
			}
			set
			{
				this._playerID = value;
			}
		}
		[ProtoMember(2, IsRequired = false, Name = "playerName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string playerName
		{
			get
			{
				return this._playerName;
			}
			set
			{
				this._playerName = value;
			}
		}
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
		[ProtoContract(Name = "Result")]
		[Serializable]
		public class GetPlayerInfoResult : IExtensible
		{
			private string _message = Localization.StringTable.GetString34();
			private int _status;
			/// <summary>
			/// Null by default and omitted when null, so a decoded result whose tag 3 was absent
			/// leaves player null even when status is set.
			/// </summary>
			private Player2 _player;
			private IExtension _extensionObject;
			[ProtoMember(1, IsRequired = false, Name = "status", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
			public int status
			{
				get
				{
					return this._status;
				}
				set
				{
					this._status = value;
				}
			}
			[ProtoMember(2, IsRequired = false, Name = "message", DataFormat = DataFormat.Default), DefaultValue("")]
			public string message
			{
				get
				{
					return this._message;
				}
				set
				{
					this._message = value;
				}
			}
			[ProtoMember(3, IsRequired = false, Name = "player", DataFormat = DataFormat.Default), DefaultValue(null)]
			public Player2 player
			{
				get
				{
					return this._player;
				}
				set
				{
					this._player = value;
				}
			}
			IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
			}
		}
	}
}
