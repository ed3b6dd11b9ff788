/*
 * Declares a protobuf-net request message with three int fields, item id, count and index, on tags
 * 1 to 3, and a nested Result message with an int status and a message string. No field is
 * required, so a decoded request holds 0 for any value the sender left out or set to 0.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "BuyNPCItem")]
	[Serializable]
	public class BuyNPCItemRequest : IExtensible
	{
		private int _itemID;
		private int _count;
		private int _index;
		private IExtension _extensionObject;
		[ProtoMember(1, IsRequired = false, Name = "itemID", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int itemID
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
		/// Nothing here limits count: a negative value encodes under TwosComplement as a ten-byte
		/// varint and decodes back unchanged, so range rules are not kept by this type.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "count", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int count
		{
			get
			{
				return this._count;
			}
			set
			{
				this._count = value;
			}
		}
		[ProtoMember(3, IsRequired = false, Name = "index", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
		/// <summary>
		/// The reply type is nested only for scoping; its tags 1 and 2 are independent of the outer
		/// request's tags.
		/// </summary>
		[ProtoContract(Name = "Result")]
		[Serializable]
		public class BuyNPCItemResult : IExtensible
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
