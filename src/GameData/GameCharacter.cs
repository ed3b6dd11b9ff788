/*
 * Declares a protobuf-net message for a character record. Each public property wraps a private
 * field and is identified on the wire by its ProtoMember tag, not by its name. A value equal to a
 * member's DefaultValue is not written. Tags this type does not declare are kept in the extension
 * object, so a read-then-write round trip preserves them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using log4net;
using ProtoBuf;

namespace GameData
{
    /// <summary>
    /// The contract Name only labels the message in a generated .proto schema. The binary layout
    /// depends on the member tags, so changing a tag number breaks existing data while renaming a
    /// property does not.
    /// </summary>
    [ProtoContract(Name = "TGameCharacter")]
    [Serializable]
    public class GameCharacter : IExtensible
    {
        private int _type;

        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// protobuf-net runs the parameterless constructor before reading. When tag 2 is absent
        /// from the input, the property keeps the value set here rather than the one named in
        /// DefaultValue.
        /// </summary>
        private string _name = Localization.StringTable.GetString34();

        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        private string _imageID = Localization.StringTable.GetString34();

        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = "imageID", DataFormat = DataFormat.Default)]
        public string imageID
        {
            get { return this._imageID; }
            set { this._imageID = value; }
        }

        private string _memo = Localization.StringTable.GetString34();

        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = "memo", DataFormat = DataFormat.Default)]
        public string memo
        {
            get { return this._memo; }
            set { this._memo = value; }
        }

        private int _moveSpeed;

        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = "moveSpeed", DataFormat = DataFormat.TwosComplement)]
        public int moveSpeed
        {
            get { return this._moveSpeed; }
            set { this._moveSpeed = value; }
        }

        private bool _collision;

        [DefaultValue(false)]
        [ProtoMember(6, IsRequired = false, Name = "collision", DataFormat = DataFormat.Default)]
        public bool collision
        {
            get { return this._collision; }
            set { this._collision = value; }
        }

        /// <summary>
        /// The list is created with the object and has no setter, so deserializing calls Add on it.
        /// Reading into an object that already holds traits appends to them, and an empty list
        /// writes no bytes.
        /// </summary>
        private readonly List<GameMapEventCommand> _traits = new List<GameMapEventCommand>();

        [ProtoMember(7, Name = "traits", DataFormat = DataFormat.Default)]
        public List<GameMapEventCommand> traits
        {
            get { return this._traits; }
        }

        private float _jumpForce;

        /// <summary>
        /// FixedSize stores the float as four bytes whatever its value; 0 matches the default and
        /// is omitted.
        /// </summary>
        [DefaultValue(0f)]
        [ProtoMember(8, IsRequired = false, Name = "jumpForce", DataFormat = DataFormat.FixedSize)]
        public float jumpForce
        {
            get { return this._jumpForce; }
            set { this._jumpForce = value; }
        }

        private LocalizedString _localizedName;

        [DefaultValue(null)]
        [ProtoMember(9, IsRequired = false, Name = "l_name", DataFormat = DataFormat.Default)]
        public LocalizedString l_name
        {
            get { return this._localizedName; }
            set { this._localizedName = value; }
        }

        private string _footstepSoundID = Localization.StringTable.GetString34();

        [DefaultValue("")]
        [ProtoMember(10, IsRequired = false, Name = "footstepSoundID", DataFormat = DataFormat.Default)]
        public string footstepSoundID
        {
            get { return this._footstepSoundID; }
            set { this._footstepSoundID = value; }
        }

        private bool _useCloudCharacter;

        [DefaultValue(false)]
        [ProtoMember(11, IsRequired = false, Name = "useCloudCharacter", DataFormat = DataFormat.Default)]
        public bool useCloudCharacter
        {
            get { return this._useCloudCharacter; }
            set { this._useCloudCharacter = value; }
        }

        /// <summary>
        /// Stays null until protobuf-net asks with createIfMissing set, which it does when it meets
        /// an undeclared tag. The helper allocates the extension straight into this field through
        /// the ref argument.
        /// </summary>
        private IExtension _extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this._extensionObject, createIfMissing);
        }
    }
}
