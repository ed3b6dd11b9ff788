/*
 * Declares a protobuf-net request message with a string item id on tag 1 and an int amount on tag
 * 2, plus a nested Result message with an int status and a message string. Here the item id is a
 * string, not a number.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "UseGameCashMoney")]
	[Serializable]
	public class UseGameCashMoneyRequest : IExtensible
	{
		private string _itemID = Localization.StringTable.GetString34();
		private int _amount;
		private IExtension _extensionObject;
		[ProtoMember(1, IsRequired = false, Name = "itemID", DataFormat = DataFormat.Default), DefaultValue("")]
		public string itemID
		{
			get
			{
				return this._itemID;
			}
			set
			{
				this._itemID = value;
			}
		}
		/// <summary>
		/// The amount is not range-checked here; a negative value round-trips as a ten-byte
		/// TwosComplement varint, and 0 is omitted as the default.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "amount", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int amount
		{
			get
			{
				return this._amount;
			}
			set
			{
				this._amount = value;
			}
		}
		/// <summary>
		/// Lets protobuf-net keep tags this class does not declare, so re-encoding a decoded
		/// request keeps them.
		/// </summary>
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
		[ProtoContract(Name = "Result")]
		[Serializable]
		public class UseGameCashMoneyResult : IExtensible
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
