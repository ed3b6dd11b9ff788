/*
 * Carries one trade entry as the protobuf message named TExchangeItem: an embedded TItem message
 * for the item, plus numeric price, amount, state, time-like and count values. protobuf-net
 * matches each property to the wire by its ProtoMember tag, not by its name or declaration order,
 * and writes the integers as varints. Incoming fields this class does not declare are kept in the
 * extension object, so reading a message and writing it back does not drop them.
 */
using System;
using System.ComponentModel;
using network;
using ProtoBuf;

namespace GameData
{
	[Serializable]
	[ProtoContract(Name="TExchangeItem")]
	public class ExchangeItem : IExtensible
	{
		/// <summary>
		/// The numeric backing fields start at zero and _titem starts at null. protobuf-net skips a
		/// member equal to its DefaultValue on write, so a price of 0 is never sent, and it reads
		/// back as 0 only because the field already starts there.
		/// </summary>
		private long _exchangeItemID;
		private long _playerID;
		private TItem _titem;
		private int _price;
		private int _settlementAmount;
		private int _state;
		private uint _untilAt;
		private int _count;
		private IExtension _extensionObject;


		public ExchangeItem()
		{
		}

		[DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="exchangeItemID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public long exchangeItemID
		{
			get
			{
				return this._exchangeItemID;
			}
			set
			{
				this._exchangeItemID = value;
			}
		}

		[DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="playerID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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
		/// Tag 3 holds a nested TItem message. When titem is null nothing is written for it, and a
		/// reader that gets no tag 3 leaves it null, so callers must check it before reading its
		/// members.
		/// </summary>
		[DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="titem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public TItem titem
		{
			get
			{
				return this._titem;
			}
			set
			{
				this._titem = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="price", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int price
		{
			get
			{
				return this._price;
			}
			set
			{
				this._price = value;
			}
		}

		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="settlementAmount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int settlementAmount
		{
			get
			{
				return this._settlementAmount;
			}
			set
			{
				this._settlementAmount = value;
			}
		}

		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="state", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int state
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}

		[DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="untilAt", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint untilAt
		{
			get
			{
				return this._untilAt;
			}
			set
			{
				this._untilAt = value;
			}
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name="count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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

		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
		}
	}
}
