/*
 * Describes one tileset for protobuf-net: image and seven auto-tile IDs as strings, per-entry data
 * in five lists, a fog ID, and five numbered panorama slots, each pairing an ID string with an
 * optional TGamePanorama. Strings start empty and nested panoramas start null, matching their
 * DefaultValue, so unset values are never written. The five lists are readonly and filled by
 * appending elements as they are read. Fields with undeclared tags are kept in the extension
 * object for a later rewrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace network
{
    [ProtoContract(Name = @"TGameTileset")]
    [Serializable]
    public class TGameTileset : IExtensible
    {
        private string _name = "";
        private string _imageID = "";
        private string _autoTile1ID = "";
        private string _autoTile2ID = "";
        private string _autoTile3ID = "";
        private string _autoTile4ID = "";
        private string _autoTile5ID = "";
        private string _autoTile6ID = "";
        private string _autoTile7ID = "";
        /// <summary>
        /// movables is not marked IsPacked, so each bool is written with its own key and a one-byte
        /// value; 100 entries cost 200 bytes. Nothing here keeps the five lists the same length.
        /// </summary>
        private readonly List<bool> _movables = new List<bool>();
        /// <summary>
        /// The four uint lists encode each element as a varint, so values up to 127 take one byte
        /// and 200 takes two; like movables they are unpacked and start empty, and an empty list
        /// writes nothing.
        /// </summary>
        private readonly List<uint> _movables4Ways = new List<uint>();
        private readonly List<uint> _priorities = new List<uint>();
        private readonly List<uint> _bushes = new List<uint>();
        private readonly List<uint> _tag = new List<uint>();
        private string _fogID = "";
        private string _panorama1ID = "";
        /// <summary>
        /// Null until set or read; a null panorama is not written, and data without tag 18 leaves
        /// it null, so readers must check before use. When present it is a length-prefixed
        /// sub-message, and TGamePanorama's own defaults fill any of its fields left out.
        /// </summary>
        private TGamePanorama _panorama1;
        private string _panorama2ID = "";
        private TGamePanorama _panorama2;
        private string _panorama3ID = "";
        private TGamePanorama _panorama3;
        private string _panorama4ID = "";
        private TGamePanorama _panorama4;
        private string _panorama5ID = "";
        private TGamePanorama _panorama5;
        private LString _l_name;

        /// <summary>
        /// name uses tag 2 and l_name tag 27; only these numbers identify fields on the wire, so
        /// reordering properties changes nothing while renumbering breaks existing data.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Tag 27 needs a two-byte key; l_name stays null unless set or read.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(27, IsRequired = false, Name = @"l_name", DataFormat = DataFormat.Default)]
        public LString l_name
        {
            get { return _l_name; }
            set { _l_name = value; }
        }

        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = @"imageID", DataFormat = DataFormat.Default)]
        public string imageID
        {
            get { return _imageID; }
            set { _imageID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"autoTile1ID", DataFormat = DataFormat.Default)]
        public string autoTile1ID
        {
            get { return _autoTile1ID; }
            set { _autoTile1ID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name = @"autoTile2ID", DataFormat = DataFormat.Default)]
        public string autoTile2ID
        {
            get { return _autoTile2ID; }
            set { _autoTile2ID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(6, IsRequired = false, Name = @"autoTile3ID", DataFormat = DataFormat.Default)]
        public string autoTile3ID
        {
            get { return _autoTile3ID; }
            set { _autoTile3ID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(7, IsRequired = false, Name = @"autoTile4ID", DataFormat = DataFormat.Default)]
        public string autoTile4ID
        {
            get { return _autoTile4ID; }
            set { _autoTile4ID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(8, IsRequired = false, Name = @"autoTile5ID", DataFormat = DataFormat.Default)]
        public string autoTile5ID
        {
            get { return _autoTile5ID; }
            set { _autoTile5ID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(9, IsRequired = false, Name = @"autoTile6ID", DataFormat = DataFormat.Default)]
        public string autoTile6ID
        {
            get { return _autoTile6ID; }
            set { _autoTile6ID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(10, IsRequired = false, Name = @"autoTile7ID", DataFormat = DataFormat.Default)]
        public string autoTile7ID
        {
            get { return _autoTile7ID; }
            set { _autoTile7ID = value; }
        }

        /// <summary>
        /// Get-only: callers and the reader add to this list in place, and there is no setter to
        /// swap it.
        /// </summary>
        [ProtoMember(11, Name = @"movables", DataFormat = DataFormat.Default)]
        public List<bool> movables
        {
            get { return _movables; }
        }

        [ProtoMember(12, Name = @"movables4Ways", DataFormat = DataFormat.TwosComplement)]
        public List<uint> movables4Ways
        {
            get { return _movables4Ways; }
        }

        [ProtoMember(13, Name = @"priorities", DataFormat = DataFormat.TwosComplement)]
        public List<uint> priorities
        {
            get { return _priorities; }
        }

        [ProtoMember(14, Name = @"bushes", DataFormat = DataFormat.TwosComplement)]
        public List<uint> bushes
        {
            get { return _bushes; }
        }

        [ProtoMember(15, Name = @"tag", DataFormat = DataFormat.TwosComplement)]
        public List<uint> tag
        {
            get { return _tag; }
        }

        /// <summary>
        /// From tag 16 onward every key takes two bytes, so each nonempty ID or panorama from here
        /// on costs one byte more than the earlier string fields.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(16, IsRequired = false, Name = @"fogID", DataFormat = DataFormat.Default)]
        public string fogID
        {
            get { return _fogID; }
            set { _fogID = value; }
        }

        [DefaultValue("")]
        [ProtoMember(17, IsRequired = false, Name = @"panorama1ID", DataFormat = DataFormat.Default)]
        public string panorama1ID
        {
            get { return _panorama1ID; }
            set { _panorama1ID = value; }
        }

        /// <summary>
        /// Nothing in this class ties panorama1 to panorama1ID: either may be set, written or left
        /// null on its own, and the same holds for slots 2 to 5.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(18, IsRequired = false, Name = @"panorama1", DataFormat = DataFormat.Default)]
        public TGamePanorama panorama1
        {
            get { return _panorama1; }
            set { _panorama1 = value; }
        }

        [DefaultValue("")]
        [ProtoMember(19, IsRequired = false, Name = @"panorama2ID", DataFormat = DataFormat.Default)]
        public string panorama2ID
        {
            get { return _panorama2ID; }
            set { _panorama2ID = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(20, IsRequired = false, Name = @"panorama2", DataFormat = DataFormat.Default)]
        public TGamePanorama panorama2
        {
            get { return _panorama2; }
            set { _panorama2 = value; }
        }

        [DefaultValue("")]
        [ProtoMember(21, IsRequired = false, Name = @"panorama3ID", DataFormat = DataFormat.Default)]
        public string panorama3ID
        {
            get { return _panorama3ID; }
            set { _panorama3ID = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(22, IsRequired = false, Name = @"panorama3", DataFormat = DataFormat.Default)]
        public TGamePanorama panorama3
        {
            get { return _panorama3; }
            set { _panorama3 = value; }
        }

        [DefaultValue("")]
        [ProtoMember(23, IsRequired = false, Name = @"panorama4ID", DataFormat = DataFormat.Default)]
        public string panorama4ID
        {
            get { return _panorama4ID; }
            set { _panorama4ID = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(24, IsRequired = false, Name = @"panorama4", DataFormat = DataFormat.Default)]
        public TGamePanorama panorama4
        {
            get { return _panorama4; }
            set { _panorama4 = value; }
        }

        [DefaultValue("")]
        [ProtoMember(25, IsRequired = false, Name = @"panorama5ID", DataFormat = DataFormat.Default)]
        public string panorama5ID
        {
            get { return _panorama5ID; }
            set { _panorama5ID = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(26, IsRequired = false, Name = @"panorama5", DataFormat = DataFormat.Default)]
        public TGamePanorama panorama5
        {
            get { return _panorama5; }
            set { _panorama5 = value; }
        }

        #region IExtensible Members

        private IExtension extensionObject;

        /// <summary>
        /// Returns the extension store, creating it only when createIfMissing is true; protobuf-net
        /// fills it with tags this class does not list.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
