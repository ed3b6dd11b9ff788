/*
 * Describes one node of a recursive map tree for protobuf-net, with a numeric id, an older string
 * ID, a name, channel and player limits, a folder flag and a list of child nodes of the same type.
 * Serializing a node writes its whole subtree, because children is a repeated nested message under
 * tag 3.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
    [global::System.Serializable, ProtoContract(Name="TGameMapStub")]
    public class MapNode : IExtensible
    {
        private IExtension _extension;
        private string _oldID;
        private int _id;
        private string _name;
        /// <summary>
        /// Readonly and created in the constructor, so it is never null; callers and protobuf-net
        /// both fill it through the getter, and every holder of the reference sees the same list.
        /// </summary>
        private readonly List<MapNode> _children;
        private int _channelCount;
        private int _maxPlayers;
        private bool _isFolder;

        public MapNode()
        {
            this._oldID = "";
            this._name = "";
            this._children = new List<MapNode>();
            // Must stay equal to DefaultValue(1) on channelCount: a value of 1 is not written, and
            // reading relies on this constructor value to restore it, so if they differed a saved
            // 1 would come back as the constructor value.
            this._channelCount = 1;
        }

        [DefaultValue(""), global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="oldID", DataFormat=DataFormat.Default)]
        public string oldID
        {
            get
            {
                return this._oldID;
            }
            set
            {
                this._oldID = value;
            }
        }

        /// <summary>
        /// Tag 4 sits after tag 1 in the source, but the wire format and lookup go by tag number,
        /// not by property order.
        /// </summary>
        [DefaultValue(0), global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        [DefaultValue(""), global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// No setter: protobuf-net adds decoded children to the existing list, so deserializing
        /// into a node that already has children appends to them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name="children", DataFormat=DataFormat.Default)]
        public List<MapNode> children
        {
            get
            {
                return this._children;
            }
        }

        [DefaultValue(1), global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="channelCount", DataFormat=DataFormat.TwosComplement)]
        public int channelCount
        {
            get
            {
                return this._channelCount;
            }
            set
            {
                this._channelCount = value;
            }
        }

        [DefaultValue(0), global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="maxPlayers", DataFormat=DataFormat.TwosComplement)]
        public int maxPlayers
        {
            get
            {
                return this._maxPlayers;
            }
            set
            {
                this._maxPlayers = value;
            }
        }

        [DefaultValue(false), global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="isFolder", DataFormat=DataFormat.Default)]
        public bool isFolder
        {
            get
            {
                return this._isFolder;
            }
            set
            {
                this._isFolder = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool allowCreate)
        {
            return Extensible.GetExtensionObject(ref this._extension, allowCreate);
        }
    }
}
