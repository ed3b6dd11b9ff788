/*
 * Holds one resource record as a protobuf-net message named TGameResource: string identifiers,
 * integer sprite, border, ambient, name and collision settings, a float name scale and a list of
 * SpriteAction entries. Each property is a plain get/set over a private field with no validation,
 * so negative or out-of-range numbers are stored and sent as given. The protobuf tags, not the
 * declaration order, fix the wire layout. A member equal to its DefaultValue is not written, and
 * an omitted member keeps its field initializer after deserializing, so each initializer must stay
 * equal to its DefaultValue or values will change on a round trip.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Collections.Generic;
namespace GameData
{
	/// <summary>
	/// The contract name TGameResource is the message name in the schema and is independent of the
	/// C# class name; Serializable additionally allows .NET runtime serialization of the same
	/// fields.
	/// </summary>
	[Serializable(), ProtoContract(Name = @"TGameResource")]
	public class GameResource : IExtensible
	{
		/// <summary>
		/// Strings start as empty rather than null; an empty id matches DefaultValue and is not
		/// written, and protobuf-net also skips a null string, so both read back as the empty
		/// initializer.
		/// </summary>
		private string _id = @"";
		[DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _folder = @"";
		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name = @"folder", DataFormat = DataFormat.Default)]
		public string folder
		{
			get { return _folder; }
			set { _folder = value; }
		}
		private string _name = @"";
		[DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _type = 0;
		[DefaultValue(0)]
		[ProtoMember(4, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// The list has no setter, so protobuf-net fills this same instance while deserializing;
		/// merging data into an existing GameResource appends to any actions already present
		/// instead of replacing them.
		/// </summary>
		private readonly List<SpriteAction> _actions = new List<SpriteAction>();
		[ProtoMember(5, Name = @"actions", DataFormat = DataFormat.Default)]
		public List<SpriteAction> actions
		{
			get { return _actions; }
		}

		private int _spriteType = 0;
		[DefaultValue(0)]
		[ProtoMember(6, IsRequired = false, Name = @"spriteType", DataFormat = DataFormat.TwosComplement)]
		public int spriteType
		{
			get { return _spriteType; }
			set { _spriteType = value; }
		}
		private int _spriteCellX = 0;
		[DefaultValue(0)]
		[ProtoMember(7, IsRequired = false, Name = @"spriteCellX", DataFormat = DataFormat.TwosComplement)]
		public int spriteCellX
		{
			get { return _spriteCellX; }
			set { _spriteCellX = value; }
		}
		private int _spriteCellY = 0;
		[DefaultValue(0)]
		[ProtoMember(8, IsRequired = false, Name = @"spriteCellY", DataFormat = DataFormat.TwosComplement)]
		public int spriteCellY
		{
			get { return _spriteCellY; }
			set { _spriteCellY = value; }
		}
		private bool _enableNineSliced = false;
		[DefaultValue(false)]
		[ProtoMember(9, IsRequired = false, Name = @"enableNineSliced", DataFormat = DataFormat.Default)]
		public bool enableNineSliced
		{
			get { return _enableNineSliced; }
			set { _enableNineSliced = value; }
		}
		private int _spriteBorderTop = 0;
		[DefaultValue(0)]
		[ProtoMember(10, IsRequired = false, Name = @"spriteBorderTop", DataFormat = DataFormat.TwosComplement)]
		public int spriteBorderTop
		{
			get { return _spriteBorderTop; }
			set { _spriteBorderTop = value; }
		}
		private int _spriteBorderLeft = 0;
		[DefaultValue(0)]
		[ProtoMember(11, IsRequired = false, Name = @"spriteBorderLeft", DataFormat = DataFormat.TwosComplement)]
		public int spriteBorderLeft
		{
			get { return _spriteBorderLeft; }
			set { _spriteBorderLeft = value; }
		}
		private int _spriteBorderRight = 0;
		[DefaultValue(0)]
		[ProtoMember(12, IsRequired = false, Name = @"spriteBorderRight", DataFormat = DataFormat.TwosComplement)]
		public int spriteBorderRight
		{
			get { return _spriteBorderRight; }
			set { _spriteBorderRight = value; }
		}
		private int _spriteBorderBottom = 0;
		[DefaultValue(0)]
		[ProtoMember(13, IsRequired = false, Name = @"spriteBorderBottom", DataFormat = DataFormat.TwosComplement)]
		public int spriteBorderBottom
		{
			get { return _spriteBorderBottom; }
			set { _spriteBorderBottom = value; }
		}
		/// <summary>
		/// With DefaultValue 200, the common value costs nothing on the wire: 200 is omitted, while
		/// 201 is written as a one-byte key (14&lt;&lt;3 = 112) plus a two-byte varint, 3 bytes in
		/// all. A negative value would take a 10-byte varint.
		/// </summary>
		private int _ambientIntansity = 200;
		[DefaultValue(200)]
		[ProtoMember(14, IsRequired = false, Name = @"ambientIntansity", DataFormat = DataFormat.TwosComplement)]
		public int ambientIntansity
		{
			get { return _ambientIntansity; }
			set { _ambientIntansity = value; }
		}
		private int _ambientOffsetX = 0;
		[DefaultValue(0)]
		[ProtoMember(15, IsRequired = false, Name = @"ambientOffsetX", DataFormat = DataFormat.TwosComplement)]
		public int ambientOffsetX
		{
			get { return _ambientOffsetX; }
			set { _ambientOffsetX = value; }
		}
		private int _ambientOffsetY = 0;
		[DefaultValue(0)]
		[ProtoMember(16, IsRequired = false, Name = @"ambientOffsetY", DataFormat = DataFormat.TwosComplement)]
		public int ambientOffsetY
		{
			get { return _ambientOffsetY; }
			set { _ambientOffsetY = value; }
		}
		private int _nameOffsetX = 0;
		[DefaultValue(0)]
		[ProtoMember(17, IsRequired = false, Name = @"nameOffsetX", DataFormat = DataFormat.TwosComplement)]
		public int nameOffsetX
		{
			get { return _nameOffsetX; }
			set { _nameOffsetX = value; }
		}
		private int _nameOffsetY = 0;
		[DefaultValue(0)]
		[ProtoMember(18, IsRequired = false, Name = @"nameOffsetY", DataFormat = DataFormat.TwosComplement)]
		public int nameOffsetY
		{
			get { return _nameOffsetY; }
			set { _nameOffsetY = value; }
		}
		private int _collisionOffsetX = 0;
		[DefaultValue(0)]
		[ProtoMember(19, IsRequired = false, Name = @"collisionOffsetX", DataFormat = DataFormat.TwosComplement)]
		public int collisionOffsetX
		{
			get { return _collisionOffsetX; }
			set { _collisionOffsetX = value; }
		}
		private int _collisionOffsetY = 0;
		[DefaultValue(0)]
		[ProtoMember(20, IsRequired = false, Name = @"collisionOffsetY", DataFormat = DataFormat.TwosComplement)]
		public int collisionOffsetY
		{
			get { return _collisionOffsetY; }
			set { _collisionOffsetY = value; }
		}
		/// <summary>
		/// Tags above 15 need a two-byte key: collisionWidth 30 is omitted, but 31 becomes key 168
		/// (21&lt;&lt;3, two bytes) plus one value byte, 3 bytes.
		/// </summary>
		private int _collisionWidth = 30;
		[DefaultValue(30)]
		[ProtoMember(21, IsRequired = false, Name = @"collisionWidth", DataFormat = DataFormat.TwosComplement)]
		public int collisionWidth
		{
			get { return _collisionWidth; }
			set { _collisionWidth = value; }
		}
		private int _collisionHeight = 30;
		[DefaultValue(30)]
		[ProtoMember(22, IsRequired = false, Name = @"collisionHeight", DataFormat = DataFormat.TwosComplement)]
		public int collisionHeight
		{
			get { return _collisionHeight; }
			set { _collisionHeight = value; }
		}
		/// <summary>
		/// FixedSize writes the float as 4 raw bytes: 1f is omitted, while 0f is written as a
		/// two-byte key (23&lt;&lt;3|5 = 189) plus 4 bytes, 6 bytes total.
		/// </summary>
		private float _nameScale = 1f;
		[DefaultValue(1f)]
		[ProtoMember(23, IsRequired = false, Name = @"nameScale", DataFormat = DataFormat.FixedSize)]
		public float nameScale
		{
			get { return _nameScale; }
			set { _nameScale = value; }
		}
		/// <summary>
		/// Holds fields read from the wire whose tags this class does not declare, so they are
		/// written back out on re-serialization; GetExtensionObject creates it lazily only when
		/// createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
