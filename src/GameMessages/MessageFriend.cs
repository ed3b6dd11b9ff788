/*
 * Declares a protobuf-net request message that pairs a signed 64-bit player id (tag 1) with a text
 * string (tag 2), and a nested Result message with an int status and a message string. The text
 * property is named Text in C# but travels under the contract name text, so only the tag and
 * contract name matter on the wire.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "MessageFriend")]
	[Serializable]
	public class MessageFriendRequest : IExtensible
	{
		private string _text = Localization.StringTable.GetString34();
		private long _playerID;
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
		/// <summary>
		/// No length limit is applied to the text; protobuf-net writes it length-delimited as
		/// UTF-8, so its size on the wire grows with the string.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "text", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Text
		{
			get
			{
				return this._text;
			}
			set
			{
				this._text = value;
			}
		}
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
		[ProtoContract(Name = "Result")]
		[Serializable]
		public class MessageFriendResult : IExtensible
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
