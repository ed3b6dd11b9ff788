/*
 * Declares a protobuf-net request message with a signed 64-bit drop item id, and a nested Result
 * message with an int status and an optional GameData.DropItem2 sub-message. This result has no
 * message string.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "GetDropItem")]
	[Serializable]
	public class GetDropItemRequest : IExtensible
	{
		private long _dropItemID;
		private IExtension _extensionObject;
		[ProtoMember(1, IsRequired = false, Name = "dropItemID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		public long dropItemID
		{
			get
			{
				return this._dropItemID;
			}
			set
			{
				this._dropItemID = value;
			}
		}
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
		[ProtoContract(Name = "Result")]
		[Serializable]
		public class GetDropItemResult : IExtensible
		{
			private int _status;
			private GameData.DropItem2 _dropItem;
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
			/// <summary>
			/// A null drop item matches DefaultValue(null) and is left out of the output; after
			/// decoding, the property stays null unless tag 2 was present, so readers need a null
			/// check.
			/// </summary>
			[ProtoMember(2, IsRequired = false, Name = "dropItem", DataFormat = DataFormat.Default), DefaultValue(null)]
			public GameData.DropItem2 dropItem
			{
				get
				{
					return this._dropItem;
				}
				set
				{
					this._dropItem = value;
				}
			}
			IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
			}
		}
	}
}
