/*
 * Declares the protobuf-net message TGameResource, a flat set of settable properties each bound to
 * a fixed protobuf tag, plus one repeated field of TGameSpriteAction entries. The protobuf-net
 * runtime reads and writes it through the ProtoContract and ProtoMember attributes; the class has
 * no logic of its own. Every scalar field is optional: a value equal to its DefaultValue is left
 * off the wire, and a missing tag leaves the field initializer's value in place, so initializer
 * and DefaultValue must agree. Tags the class does not declare are kept in the extension object so
 * they can be written back out.
 */
namespace network
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;

    [Serializable(), global::ProtoBuf.ProtoContract(Name=@"TGameResource")]
    public class TGameResource : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// String fields start as empty rather than null, matching DefaultValue(""), so a message
        /// without tag 1 reads back with an empty id, and an empty id is not written at all.
        /// </summary>
        private string _id = "";
        /// <summary>
        /// The tag number 1, not the property name or its place in the class, identifies this field
        /// on the wire; changing it makes data written under the old number unreadable for this
        /// field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _folder = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"folder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string folder
        {
            get { return _folder; }
            set { _folder = value; }
        }
        private string _name = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _type = default(int);
        /// <summary>
        /// TwosComplement stores the int as a plain varint: 0 to 127 take one byte, while any
        /// negative value is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// The list is created once and exposed without a setter, so protobuf-net fills it by
        /// adding to the existing instance, one Add per tag-5 entry on the wire. Deserializing into
        /// an object that already holds entries appends instead of replacing, and an empty list
        /// writes nothing, so a reader cannot tell empty from absent.
        /// </summary>
        private readonly List<TGameSpriteAction> _actions = new List<TGameSpriteAction>();
        [global::ProtoBuf.ProtoMember(5, Name=@"actions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TGameSpriteAction> actions
        {
            get { return _actions; }
        }

        private int _spriteType = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"spriteType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int spriteType
        {
            get { return _spriteType; }
            set { _spriteType = value; }
        }
        private int _spriteCellX = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"spriteCellX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int spriteCellX
        {
            get { return _spriteCellX; }
            set { _spriteCellX = value; }
        }
        private int _spriteCellY = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"spriteCellY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int spriteCellY
        {
            get { return _spriteCellY; }
            set { _spriteCellY = value; }
        }
        private bool _enableNineSliced = default(bool);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"enableNineSliced", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool enableNineSliced
        {
            get { return _enableNineSliced; }
            set { _enableNineSliced = value; }
        }
        private int _spriteBorderTop = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"spriteBorderTop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int spriteBorderTop
        {
            get { return _spriteBorderTop; }
            set { _spriteBorderTop = value; }
        }
        private int _spriteBorderLeft = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"spriteBorderLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int spriteBorderLeft
        {
            get { return _spriteBorderLeft; }
            set { _spriteBorderLeft = value; }
        }
        private int _spriteBorderRight = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"spriteBorderRight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int spriteBorderRight
        {
            get { return _spriteBorderRight; }
            set { _spriteBorderRight = value; }
        }
        private int _spriteBorderBottom = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"spriteBorderBottom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int spriteBorderBottom
        {
            get { return _spriteBorderBottom; }
            set { _spriteBorderBottom = value; }
        }
        /// <summary>
        /// Non-zero default: a reader that gets no tag 14 keeps 200 from this initializer, and a
        /// writer skips the field whenever it holds exactly 200. Both sides must share this
        /// default, or a 200 left off by one would be read as a different value by a peer whose
        /// default differs.
        /// </summary>
        private int _ambientIntansity = (int)200;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"ambientIntansity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)200)]
        public int ambientIntansity
        {
            get { return _ambientIntansity; }
            set { _ambientIntansity = value; }
        }
        private int _ambientOffsetX = default(int);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"ambientOffsetX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ambientOffsetX
        {
            get { return _ambientOffsetX; }
            set { _ambientOffsetX = value; }
        }
        private int _ambientOffsetY = default(int);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"ambientOffsetY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ambientOffsetY
        {
            get { return _ambientOffsetY; }
            set { _ambientOffsetY = value; }
        }
        private int _nameOffsetX = default(int);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"nameOffsetX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int nameOffsetX
        {
            get { return _nameOffsetX; }
            set { _nameOffsetX = value; }
        }
        private int _nameOffsetY = default(int);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"nameOffsetY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int nameOffsetY
        {
            get { return _nameOffsetY; }
            set { _nameOffsetY = value; }
        }
        private int _collisionOffsetX = default(int);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"collisionOffsetX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int collisionOffsetX
        {
            get { return _collisionOffsetX; }
            set { _collisionOffsetX = value; }
        }
        private int _collisionOffsetY = default(int);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"collisionOffsetY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int collisionOffsetY
        {
            get { return _collisionOffsetY; }
            set { _collisionOffsetY = value; }
        }
        /// <summary>
        /// Both collision sizes default to 30 rather than 0; as with tag 14, a value of 30 is never
        /// sent, while an explicit 0 differs from the default and is written as one byte.
        /// </summary>
        private int _collisionWidth = (int)30;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"collisionWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)30)]
        public int collisionWidth
        {
            get { return _collisionWidth; }
            set { _collisionWidth = value; }
        }
        private int _collisionHeight = (int)30;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"collisionHeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)30)]
        public int collisionHeight
        {
            get { return _collisionHeight; }
            set { _collisionHeight = value; }
        }
        private float _nameScale = (float)1;
        /// <summary>
        /// FixedSize writes the float as four little-endian bytes; with a default of 1, a scale of
        /// exactly 1.0f is omitted, while 0 must be sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"nameScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue((float)1)]
        public float nameScale
        {
            get { return _nameScale; }
            set { _nameScale = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose tags match no ProtoMember here; it stays null
        /// until such a field arrives or an extension is requested with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Extensible.GetExtensionObject creates and stores the object through the ref
            // parameter only when createIfMissing is true, otherwise it returns the current value,
            // which may be null; protobuf-net uses it to carry unknown fields from a read into a
            // later write.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
