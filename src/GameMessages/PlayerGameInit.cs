/*
 * Bundles four lists that are sent together as TPlayerGameInit: player variables, skill data,
 * quick slots and collection records, under member numbers 1 through 4. Each list is built in the
 * constructor and exposed read-only. So the properties never return null, and protobuf-net appends
 * decoded entries to those same lists.
 */
using System;
using System.Collections.Generic;
using GameData;
using Core;
using ProtoBuf;

namespace GameMessages
{
	[Serializable]
	[ProtoContract(Name="TPlayerGameInit")]
	public class PlayerGameInit : IExtensible
	{
		/// <summary>
		/// An empty list writes nothing for its member, so a reader cannot tell an empty list from
		/// one that was never sent; both arrive as empty lists.
		/// </summary>
		private readonly List<PlayerVariable> _variables;
		private readonly List<SkillData> _skills;
		private readonly List<QuickSlot> _quickSlots;
		private readonly List<CollectionRecord> _collection;
		private IExtension _extensionObject;


		public PlayerGameInit()
		{
			this._variables = new List<PlayerVariable>();
			this._skills = new List<SkillData>();
			this._quickSlots = new List<QuickSlot>();
			this._collection = new List<CollectionRecord>();
		}

		[global::ProtoBuf.ProtoMember(1, Name="variables", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PlayerVariable> variables
		{
			get
			{
				return this._variables;
			}
		}

		[global::ProtoBuf.ProtoMember(2, Name="skills", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<SkillData> skills
		{
			get
			{
				return this._skills;
			}
		}

		[global::ProtoBuf.ProtoMember(3, Name="quickSlots", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<QuickSlot> quickSlots
		{
			get
			{
				return this._quickSlots;
			}
		}

		[global::ProtoBuf.ProtoMember(4, Name="collection", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<CollectionRecord> collection
		{
			get
			{
				return this._collection;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool a)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this._extensionObject, a);
		}
	}
}
