/*
 * Declares a protobuf-net request message naming a target player by 64-bit id and by name and
 * carrying a game id and a room id, all optional, with a nested Result message holding an int
 * status and a message string. The four request fields sit on tags 1 to 4, and each long is
 * encoded as a varint that decodes to 0 when absent.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "InviteFriend")]
	[Serializable]
	public class InviteFriendRequest : IExtensible
	{
		private string _playerName = Localization.StringTable.GetString34();
		private long _playerID;
		private long _gameID;
		private long _roomID;
		private IExtension _extensionObject;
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
		/// <summary>
		/// Game and room ids are plain 64-bit values with no link enforced between them; a 0 in
		/// either is indistinguishable from the field being absent.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "gameID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		public long gameID
		{
			get
			{
				return this._gameID;
			}
			set
			{
				this._gameID = value;
			}
		}
		[ProtoMember(4, IsRequired = false, Name = "roomID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		public long roomID
		{
			get
			{
				return this._roomID;
			}
			set
			{
				this._roomID = value;
			}
		}
		/// <summary>
		/// Returns the per-instance store for unrecognized tags, creating it only when protobuf-net
		/// asks with createIfMissing true, so instances that never meet unknown fields keep it
		/// null.
		/// </summary>
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
		[ProtoContract(Name = "Result")]
		[Serializable]
		public class InviteFriendResult : IExtensible
		{
			private string _message = Localization.StringTable.GetString34();
			private int _status;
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
			IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
			}
		}
	}
}
