/*
 * Declares a protobuf-net request message carrying an int item id, a product id string and a
 * receipt string on tags 1 to 3, with a nested Result message holding an int status and a message
 * string. Both request strings start from the same string-table call rather than from a literal.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "BuyCashItem")]
	[Serializable]
	public class BuyCashItemRequest : IExtensible
	{
		private string _productID = Localization.StringTable.GetString34();
		private string _receipt = Localization.StringTable.GetString34();
		private int _itemID;
		private IExtension _extensionObject;
		/// <summary>
		/// A zero item id equals the declared default, so protobuf-net leaves it out of the encoded
		/// bytes and a reader keeps its initial 0.
		/// </summary>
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
		[ProtoMember(2, IsRequired = false, Name = "productID", DataFormat = DataFormat.Default), DefaultValue("")]
		public string productID
		{
			get
			{
				return this._productID;
			}
			set
			{
				this._productID = value;
			}
		}
		[ProtoMember(3, IsRequired = false, Name = "receipt", DataFormat = DataFormat.Default), DefaultValue("")]
		public string receipt
		{
			get
			{
				return this._receipt;
			}
			set
			{
				this._receipt = value;
			}
		}
		/// <summary>
		/// Hands protobuf-net the storage for tags this class does not declare; with
		/// createIfMissing false it returns the current store, which stays null until an unknown
		/// field has been read.
		/// </summary>
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
		[ProtoContract(Name = "Result")]
		[Serializable]
		public class BuyCashItemResult : IExtensible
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
