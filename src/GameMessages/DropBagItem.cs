/*
 * Declares a protobuf-net message with a signed 64-bit item id and an int count, and a nested
 * Result message that holds only an int status on tag 1, with no message string.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace GameMessages
{
	[ProtoContract(Name = "DropBagItem")]
	[Serializable]
	public class DropBagItem : IExtensible
	{
		/// <summary>
		/// Encoded as a varint, a 64-bit id costs no more bytes than an int for small values; 0 is
		/// the default and is skipped when writing.
		/// </summary>
		private long _itemID;
		private int _count;
		private IExtension _extensionObject;
		[ProtoMember(1, IsRequired = false, Name = "itemID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		public long itemID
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
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
		}
		[ProtoContract(Name = "Result")]
		[Serializable]
		public class DropBagItemResult : IExtensible
		{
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
			IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
			}
		}
	}
}
