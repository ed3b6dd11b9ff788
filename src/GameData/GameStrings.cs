/*
 * Holds display labels for character statistics, money, fatigue and thirty-two custom slots, each
 * a plain string serialized by protobuf-net under a fixed field number. Every property only reads
 * or writes its backing field, with no validation or conversion, so callers may store any text,
 * including null. Every field starts from em.GetString34(). Fields the contract does not know are
 * kept in the extension object and written back out, so data from a schema with extra members
 * survives a load and save.
 */
#pragma warning disable CC0135

using System;

using System.ComponentModel;

using ProtoBuf;

using em = Localization.StringTable;


namespace GameData {
	[System.Serializable, ProtoContract(Name = @"TGameStrings")]
	public class GameStrings: IExtensible {

		/// <summary>
		/// Filled by protobuf-net through IExtensible with any fields whose numbers match no
		/// ProtoMember below; it stays null until such a field is read or an extension is requested
		/// with createIfMissing.
		/// </summary>
		private IExtension extensionObject;

		#region inner variables
		/// <summary>
		/// Each backing field is set by its own call to em.GetString34() when the object is
		/// constructed, and protobuf-net only overwrites fields whose numbers appear in the input,
		/// so absent fields keep that initial value after deserializing.
		/// </summary>
		private string _level = em.GetString34();

		private string _hP = em.GetString34();

		private string _mP = em.GetString34();

		private string _exp = em.GetString34();

		private string _maxHP = em.GetString34();

		private string _maxMP = em.GetString34();

		private string _attack = em.GetString34();

		private string _defense = em.GetString34();

		private string _magicAttack = em.GetString34();

		private string _magicDefense = em.GetString34();

		private string _agility = em.GetString34();

		private string _lucky = em.GetString34();

		private string _hit = em.GetString34();

		private string _miss = em.GetString34();

		private string _fatigue = em.GetString34();

		private string _gameMoney = em.GetString34();

		/// <summary>
		/// The custom fields form a block of thirty-two generic slots whose properties use field
		/// numbers 17 through 48, each one higher than the last, so customN is written under number
		/// N + 16.
		/// </summary>
		private string _custom1 = em.GetString34();

		private string _custom2 = em.GetString34();

		private string _custom3 = em.GetString34();

		private string _custom4 = em.GetString34();

		private string _custom5 = em.GetString34();

		private string _custom6 = em.GetString34();

		private string _custom7 = em.GetString34();

		private string _custom8 = em.GetString34();

		private string _custom9 = em.GetString34();

		private string _custom10 = em.GetString34();

		private string _custom11 = em.GetString34();

		private string _custom12 = em.GetString34();

		private string _custom13 = em.GetString34();

		private string _custom14 = em.GetString34();

		private string _custom15 = em.GetString34();

		/// <summary>
		/// The class gives none of the custom slots special handling; apart from its number, each
		/// slot behaves exactly like the others.
		/// </summary>
		private string _custom16 = em.GetString34();

		private string _custom17 = em.GetString34();

		private string _custom18 = em.GetString34();

		private string _custom19 = em.GetString34();

		private string _custom20 = em.GetString34();

		private string _custom21 = em.GetString34();

		private string _custom22 = em.GetString34();

		private string _custom23 = em.GetString34();

		private string _custom24 = em.GetString34();

		private string _custom25 = em.GetString34();

		private string _custom26 = em.GetString34();

		private string _custom27 = em.GetString34();

		private string _custom28 = em.GetString34();

		private string _custom29 = em.GetString34();

		private string _custom30 = em.GetString34();

		private string _custom31 = em.GetString34();

		private string _custom32 = em.GetString34();

		/// <summary>
		/// IsRequired = false together with DefaultValue("") lets protobuf-net skip writing the
		/// member when its value equals the declared default, and a null value is also not written;
		/// on reading, a missing member leaves the field unchanged.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = DataFormat.Default)]
		public string level {
			get => this._level;
			set => this._level = value;
		}

		/// <summary>
		/// The wire name is lowercase hp while the backing field is _hP; the Name only labels the
		/// member in generated schemas, since the binary encoding carries just the number 2.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name = @"hp", DataFormat = DataFormat.Default)]
		public string hp {
			get { return this._hP; }
			set { this._hP = value; }
		}

		[DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name = @"mp", DataFormat = DataFormat.Default)]
		public string mp {
			get { return this._mP; }
			set { this._mP = value; }
		}

		[DefaultValue("")]
		[ProtoMember(4, IsRequired = false, Name = @"exp", DataFormat = DataFormat.Default)]
		public string exp {
			get { return this._exp; }
			set { this._exp = value; }
		}

		/// <summary>
		/// maxHP and maxMP have their own numbers, 5 and 6, apart from hp (2) and mp (3), so each
		/// label is stored and set independently.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(5, IsRequired = false, Name = @"maxHP", DataFormat = DataFormat.Default)]
		public string maxHP {
			get { return this._maxHP; }
			set { this._maxHP = value; }
		}

		[DefaultValue("")]
		[ProtoMember(6, IsRequired = false, Name = @"maxMP", DataFormat = DataFormat.Default)]
		public string maxMP {
			get { return this._maxMP; }
			set { this._maxMP = value; }
		}

		[DefaultValue("")]
		[ProtoMember(7, IsRequired = false, Name = @"attack", DataFormat = DataFormat.Default)]
		public string attack {
			get { return this._attack; }
			set { this._attack = value; }
		}

		[DefaultValue("")]
		[ProtoMember(8, IsRequired = false, Name = @"defense", DataFormat = DataFormat.Default)]
		public string defense {
			get { return this._defense; }
			set { this._defense = value; }
		}

		[DefaultValue("")]
		[ProtoMember(9, IsRequired = false, Name = @"magicAttack", DataFormat = DataFormat.Default)]
		public string magicAttack {
			get { return this._magicAttack; }
			set { this._magicAttack = value; }
		}

		[DefaultValue("")]
		[ProtoMember(10, IsRequired = false, Name = @"magicDefense", DataFormat = DataFormat.Default)]
		public string magicDefense {
			get { return this._magicDefense; }
			set { this._magicDefense = value; }
		}

		[DefaultValue("")]
		[ProtoMember(11, IsRequired = false, Name = @"agility", DataFormat = DataFormat.Default)]
		public string agility {
			get { return this._agility; }
			set { this._agility = value; }
		}

		[DefaultValue("")]
		[ProtoMember(12, IsRequired = false, Name = @"lucky", DataFormat = DataFormat.Default)]
		public string lucky {
			get { return this._lucky; }
			set { this._lucky = value; }
		}

		/// <summary>
		/// Numbers 1 to 14 run in declaration order from level to miss; the next two declarations
		/// swap that order.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(13, IsRequired = false, Name = @"hit", DataFormat = DataFormat.Default)]
		public string hit {
			get { return this._hit; }
			set { this._hit = value; }
		}

		[DefaultValue("")]
		[ProtoMember(14, IsRequired = false, Name = @"miss", DataFormat = DataFormat.Default)]
		public string miss {
			get { return this._miss; }
			set { this._miss = value; }
		}

		/// <summary>
		/// fatigue uses number 16 even though it is declared before gameMoney, which has 15;
		/// protobuf-net writes members by number, so declaration order has no effect on the
		/// encoding, and renumbering either one would make existing data load into the wrong
		/// property.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(16, IsRequired = false, Name = @"fatigue", DataFormat = DataFormat.Default)]
		public string fatigue {
			get => this._fatigue;
			set => this._fatigue = value;
		}

		/// <summary>
		/// Number 15 sits between miss (14) and fatigue (16), keeping the range 1 to 48 free of
		/// gaps.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(15, IsRequired = false, Name = @"gameMoney", DataFormat = DataFormat.Default)]
		public string gameMoney {
			get => this._gameMoney;
			set => this._gameMoney = value;
		}

		/// <summary>
		/// custom1 starts at 17, directly after fatigue's 16 (1 + 16 = 17); field numbers 16 and
		/// above need a two-byte key in the protobuf encoding, so fatigue and every custom slot
		/// cost one more byte per written label than numbers 1 to 15.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(17, IsRequired = false, Name = @"custom1", DataFormat = DataFormat.Default)]
		public string custom1 {
			get { return this._custom1; }
			set { this._custom1 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(18, IsRequired = false, Name = @"custom2", DataFormat = DataFormat.Default)]
		public string custom2 {
			get { return this._custom2; }
			set { this._custom2 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(19, IsRequired = false, Name = @"custom3", DataFormat = DataFormat.Default)]
		public string custom3 {
			get { return this._custom3; }
			set { this._custom3 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(20, IsRequired = false, Name = @"custom4", DataFormat = DataFormat.Default)]
		public string custom4 {
			get { return this._custom4; }
			set { this._custom4 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(21, IsRequired = false, Name = @"custom5", DataFormat = DataFormat.Default)]
		public string custom5 {
			get { return this._custom5; }
			set { this._custom5 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(22, IsRequired = false, Name = @"custom6", DataFormat = DataFormat.Default)]
		public string custom6 {
			get { return this._custom6; }
			set { this._custom6 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(23, IsRequired = false, Name = @"custom7", DataFormat = DataFormat.Default)]
		public string custom7 {
			get { return this._custom7; }
			set { this._custom7 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(24, IsRequired = false, Name = @"custom8", DataFormat = DataFormat.Default)]
		public string custom8 {
			get { return this._custom8; }
			set { this._custom8 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(25, IsRequired = false, Name = @"custom9", DataFormat = DataFormat.Default)]
		public string custom9 {
			get { return this._custom9; }
			set { this._custom9 = value; }
		}

		/// <summary>
		/// Attribute order on a member does not matter, so placing ProtoMember before DefaultValue
		/// here changes nothing; custom10 traces as 10 + 16 = 26.
		/// </summary>
		[ProtoMember(26, IsRequired = false, Name = @"custom10", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string custom10 {
			get { return this._custom10; }
			set { this._custom10 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(27, IsRequired = false, Name = @"custom11", DataFormat = DataFormat.Default)]
		public string custom11 {
			get { return this._custom11; }
			set { this._custom11 = value; }
		}

		[ProtoMember(28, IsRequired = false, Name = @"custom12", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string custom12 {
			get { return this._custom12; }
			set { this._custom12 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(29, IsRequired = false, Name = @"custom13", DataFormat = DataFormat.Default)]
		public string custom13 {
			get { return this._custom13; }
			set { this._custom13 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(30, IsRequired = false, Name = @"custom14", DataFormat = DataFormat.Default)]
		public string custom14 {
			get { return this._custom14; }
			set { this._custom14 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(31, IsRequired = false, Name = @"custom15", DataFormat = DataFormat.Default)]
		public string custom15 {
			get { return this._custom15; }
			set { this._custom15 = value; }
		}

		/// <summary>
		/// custom16 maps to 32, the midpoint of the custom block, which covers the 32 numbers from
		/// 17 to 48.
		/// </summary>
		[ProtoMember(32, IsRequired = false, Name = @"custom16", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string custom16 {
			get { return this._custom16; }
			set { this._custom16 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(33, IsRequired = false, Name = @"custom17", DataFormat = DataFormat.Default)]
		public string custom17 {
			get { return this._custom17; }
			set { this._custom17 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(34, IsRequired = false, Name = @"custom18", DataFormat = DataFormat.Default)]
		public string custom18 {
			get { return this._custom18; }
			set { this._custom18 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(35, IsRequired = false, Name = @"custom19", DataFormat = DataFormat.Default)]
		public string custom19 {
			get { return this._custom19; }
			set { this._custom19 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(36, IsRequired = false, Name = @"custom20", DataFormat = DataFormat.Default)]
		public string custom20 {
			get { return this._custom20; }
			set { this._custom20 = value; }
		}

		[ProtoMember(37, IsRequired = false, Name = @"custom21", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string custom21 {
			// Like every accessor here, the getter returns whatever the setter last stored, and
			// the setter accepts null without replacing it with a default.
			get { return this._custom21; }
			set { this._custom21 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(38, IsRequired = false, Name = @"custom22", DataFormat = DataFormat.Default)]
		public string custom22 {
			get { return this._custom22; }
			set { this._custom22 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(39, IsRequired = false, Name = @"custom23", DataFormat = DataFormat.Default)]
		public string custom23 {
			get { return this._custom23; }
			set { this._custom23 = value; }
		}

		[ProtoMember(40, IsRequired = false, Name = @"custom24", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string custom24 {
			get { return this._custom24; }
			set { this._custom24 = value; }
		}

		[ProtoMember(41, IsRequired = false, Name = @"custom25", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string custom25 {
			get { return this._custom25; }
			set { this._custom25 = value; }
		}

		[ProtoMember(42, IsRequired = false, Name = @"custom26", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string custom26 {
			get { return this._custom26; }
			set { this._custom26 = value; }
		}

		[ProtoMember(43, IsRequired = false, Name = @"custom27", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string custom27 {
			get { return this._custom27; }
			set { this._custom27 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(44, IsRequired = false, Name = @"custom28", DataFormat = DataFormat.Default)]
		public string custom28 {
			get { return this._custom28; }
			set { this._custom28 = value; }
		}

		[ProtoMember(45, IsRequired = false, Name = @"custom29", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string custom29 {
			get { return this._custom29; }
			set { this._custom29 = value; }
		}

		[DefaultValue("")]
		[ProtoMember(46, IsRequired = false, Name = @"custom30", DataFormat = DataFormat.Default)]
		public string custom30 {
			get { return this._custom30; }
			set { this._custom30 = value; }
		}

		[ProtoMember(47, IsRequired = false, Name = @"custom31", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string custom31 {
			get { return this._custom31; }
			set { this._custom31 = value; }
		}

		/// <summary>
		/// custom32 takes 48, the highest number in the contract, so a new member needs a number
		/// above 48; reusing a number already present in stored data would read old values into the
		/// new member.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(48, IsRequired = false, Name = @"custom32", DataFormat = DataFormat.Default)]
		public string custom32 {
			get { return this._custom32; }
			set { this._custom32 = value; }
		}

		/// <summary>
		/// Explicit interface implementation that protobuf-net calls to reach the extension store;
		/// it allocates that store only when createIfMissing is true and otherwise may return null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		#endregion
	}
}
