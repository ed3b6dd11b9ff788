/*
 * Holds one character definition as a protobuf-net contract: each property wraps a private field
 * under a ProtoMember tag, so writing emits fields by tag number and reading sets them back
 * through the setters, or for traits by adding to the existing list. Field initializers match each
 * DefaultValue, so a value left at its default is skipped on write and comes back unchanged on
 * read. Fields with tags this class does not declare are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace network
{
    [ProtoContract(Name = @"TGameCharacter")]
    [Serializable]
    public class TGameCharacter : IExtensible
    {
        private int _type;
        private string _name = "";
        private string _imageID = "";
        private string _memo = "";
        private int _moveSpeed;
        private bool _collision;
        /// <summary>
        /// Created once and readonly, so traits is never null; the reader adds decoded commands
        /// here, and reading into an instance that already holds commands appends to them.
        /// </summary>
        private readonly List<TGameMapEventCommand> _traits = new List<TGameMapEventCommand>();
        private float _jumpForce;
        private string _footstepSoundID = "";
        private bool _useCloudCharacter;
        /// <summary>
        /// Has no initializer and DefaultValue(null), so a null l_name is not written and data
        /// without tag 9 leaves it null; code reading l_name must allow for null.
        /// </summary>
        private LString _l_name;

        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Tag 9 sits between tags 2 and 3 in the source, but only the tag number names the field
        /// on the wire, so renumbering breaks data already written.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"l_name", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public LString l_name
        {
            get { return _l_name; }
            set { _l_name = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"imageID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string imageID
        {
            get { return _imageID; }
            set { _imageID = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"memo", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"moveSpeed", DataFormat = DataFormat.TwosComplement)]
        public int moveSpeed
        {
            get { return _moveSpeed; }
            set { _moveSpeed = value; }
        }

        [DefaultValue(false)]
        [ProtoMember(6, IsRequired = false, Name = @"collision", DataFormat = DataFormat.Default)]
        public bool collision
        {
            get { return _collision; }
            set { _collision = value; }
        }

        [ProtoMember(7, Name = @"traits", DataFormat = DataFormat.Default)]
        public List<TGameMapEventCommand> traits
        {
            get { return _traits; }
        }

        /// <summary>
        /// FixedSize stores the float as four raw bytes, so a nonzero jumpForce costs five bytes
        /// with its key; zero is the default and is left out.
        /// </summary>
        [DefaultValue((float)0)]
        [ProtoMember(8, IsRequired = false, Name = @"jumpForce", DataFormat = DataFormat.FixedSize)]
        public float jumpForce
        {
            get { return _jumpForce; }
            set { _jumpForce = value; }
        }

        [DefaultValue("")]
        [ProtoMember(10, IsRequired = false, Name = @"footstepSoundID", DataFormat = DataFormat.Default)]
        public string footstepSoundID
        {
            get { return _footstepSoundID; }
            set { _footstepSoundID = value; }
        }

        [DefaultValue(false)]
        [ProtoMember(11, IsRequired = false, Name = @"useCloudCharacter", DataFormat = DataFormat.Default)]
        public bool useCloudCharacter
        {
            get { return _useCloudCharacter; }
            set { _useCloudCharacter = value; }
        }

        #region IExtensible Members

        private IExtension extensionObject;

        /// <summary>
        /// Returns the protobuf-net extension store, creating it when createIfMissing is true, so
        /// unknown fields survive a read and rewrite.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
