/*
 * Holds one achievement record for protobuf-net: a plain-string name, icon id, description and
 * memo, an optional localized name and description, and a list of event commands, all read and
 * written by field number. Fields the contract does not know are kept in the extension object and
 * written back on save.
 */
#pragma warning disable CC0135

using System;
using System.Collections.Generic;

using System.ComponentModel;

using ProtoBuf;

using em = Localization.StringTable;


namespace GameData {
	[System.Serializable, ProtoContract(Name = @"TGameAchievement")]
	public class Achievement: IExtensible {
		private LocalizedString _lName;
		private LocalizedString _lDesc;

		private IExtension extensionObject;




		#region inner variables
		/// <summary>
		/// Set from em.GetString34() at construction, so whether a new record matches the declared
		/// default, and is skipped on write, depends on that call.
		/// </summary>
		private string _name = em.GetString34();

		private string _iconID = em.GetString34();

		private string _desc = em.GetString34();

		[DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
		public string name {
			get { return this._name; }
			set { this._name = value; }
		}

		[DefaultValue((string) null)]
		[ProtoMember(4, IsRequired = false, Name = @"l_name", DataFormat = DataFormat.Default)]
		public LocalizedString l_name {
			get { return this._lName; }
			set { this._lName = value; }
		}

		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name = @"iconID", DataFormat = DataFormat.Default)]
		public string iconID {
			get { return this._iconID; }
			set { this._iconID = value; }
		}

		[DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name = @"desc", DataFormat = DataFormat.Default)]
		public string desc {
			get => this._desc;
			set => this._desc = value;
		}

		[DefaultValue((string) null)]
		[ProtoMember(5, IsRequired = false, Name = @"l_desc", DataFormat = DataFormat.Default)]
		public LocalizedString l_desc {
			get { return this._lDesc; }
			set { this._lDesc = value; }
		}

		/// <summary>
		/// Getter-only and created with the object, so it is never null; protobuf-net deserializes
		/// by adding items to this existing list.
		/// </summary>
		[ProtoMember(20, Name = @"traits", DataFormat = DataFormat.Default)]
		public List<GameMapEventCommand> traits { get; } = new List<GameMapEventCommand>();

		private string _memo = em.GetString34();

		[DefaultValue("")]
		[ProtoMember(21, IsRequired = false, Name = @"memo", DataFormat = DataFormat.Default)]
		public string memo {
			get { return _memo; }
			set { _memo = value; }
		}

		/// <summary>
		/// Allocates extension storage only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		#endregion


	}
}
