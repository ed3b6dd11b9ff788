/*
 * Describes one item as the protobuf message TItem, which ExchangeItem embeds: numeric ids, count,
 * level, index, two flags and a repeated list of ItemOption messages. protobuf-net fills and
 * writes the properties by tag. The options list is created once in the constructor and is only
 * ever filled in place after that. Fields not declared here are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GameData;
using ProtoBuf;

namespace network
{
	[Serializable]
	[ProtoContract(Name="TItem")]
	public class TItem : IExtensible
	{
		private long _id;
		private int _dataID;
		private int _count;
		private int _level;
		private bool _inTrade;
		/// <summary>
		/// The field is readonly and the property has no setter, so the list object stays the same
		/// for the life of the item. protobuf-net appends decoded options to it, and an empty list
		/// writes nothing for tag 6.
		/// </summary>
		private readonly List<ItemOption> _options;
		private int _index;
		private bool _useCloudResource;
		private IExtension _extensionObject;


		public TItem()
		{
			// Creating the list here means options is never null, which a get-only collection
			// member needs so that protobuf-net can add to it while reading.
			this._options = new List<ItemOption>();
		}

		[DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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

		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="dataID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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

		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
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

		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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

		[DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="inTrade", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool inTrade
		{
			get
			{
				return this._inTrade;
			}
			set
			{
				this._inTrade = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, Name="options", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<ItemOption> options
		{
			get
			{
				return this._options;
			}
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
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

		[DefaultValue(default(bool))]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="useCloudResource", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool useCloudResource
		{
			get
			{
				return this._useCloudResource;
			}
			set
			{
				this._useCloudResource = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
		}
	}
}
