/*
 * Wraps a list of TItem entries as the single repeated member 1 of the TPlayerGameBag message. The
 * list is created in the constructor, has no setter, and is filled in place when deserialized.
 */
using System;
using System.Collections.Generic;
using network;
using ProtoBuf;

namespace GameMessages
{
	[Serializable]
	[ProtoContract(Name="TPlayerGameBag")]
	public class PlayerGameBag : IExtensible
	{
		private readonly List<TItem> _items;
		private IExtension _extensionObject;

		public PlayerGameBag()
		{
			this._items = new List<TItem>();
		}

		[global::ProtoBuf.ProtoMember(1, Name="items", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<TItem> items
		{
			get
			{
				return this._items;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
		}
	}
}
