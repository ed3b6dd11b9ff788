/*
 * Groups two lists of PlayerCoolTime records into the TPlayerCoolTimes message: skills under
 * member 1 and items under member 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameMessages
{
	[Serializable]
	[ProtoContract(Name="TPlayerCoolTimes")]
	public class PlayerCoolTimes : IExtensible
	{
		/// <summary>
		/// Both lists are created in the constructor and have no setters, so they are never null.
		/// protobuf-net fills them by adding to the existing instances, and callers add entries the
		/// same way.
		/// </summary>
		private readonly List<PlayerCoolTime> _skills;
		private readonly List<PlayerCoolTime> _items;
		private IExtension _extensionObject;

		public PlayerCoolTimes()
		{
			this._skills = new List<PlayerCoolTime>();
			this._items = new List<PlayerCoolTime>();
		}

		[global::ProtoBuf.ProtoMember(1, Name="skills", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PlayerCoolTime> skills
		{
			get
			{
				return this._skills;
			}
		}

		[global::ProtoBuf.ProtoMember(2, Name="items", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PlayerCoolTime> items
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
