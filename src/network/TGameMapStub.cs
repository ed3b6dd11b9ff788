/*
 * Describes a map entry that can hold further entries in its children list. A whole tree is one
 * protobuf-net message, with each child encoded as a nested message under field 3. Fields are
 * declared out of tag order; only the ProtoMember numbers decide the wire layout.
 */
using System;
using System.Collections.Generic;

namespace network
{
    /// <summary>
    /// Game Map
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TGameMapStub")]
    public partial class TGameMapStub : global::ProtoBuf.IExtensible
    {
        private string _oldID = "";

        /// <summary>
        /// Readonly and exposed without a setter, so protobuf-net fills it by adding to the
        /// existing list. Deserializing into an instance that already has children appends the new
        /// ones after them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TGameMapStub> _children = new global::System.Collections.Generic.List<TGameMapStub>();

        private int _id = default(int);
        /// <summary>
        /// The initializer and DefaultValue must stay equal. If the initializer became 2 while
        /// DefaultValue stayed 1, a node with channelCount 1 would be written without field 5 and
        /// read back as 2.
        /// </summary>
        private int _channelCount = 1;

        private int _maxPlayers = default(int);


        /// <summary>
        /// false is the default and is not sent, so only nodes with isFolder set put field 7 on the
        /// wire.
        /// </summary>
        private bool _isFolder = default(bool);


        /// <summary>
        /// 이전 맵 식별자
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="oldID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string oldID
        {
            get { return _oldID; }
            set { _oldID = value; }
        }
        /// <summary>
        /// 맵 식별자
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 맵 명칭
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _name = "";
        /// <summary>
        /// 하위 맵 목록
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name="children", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TGameMapStub> children
        {
            // Returns the live list, so callers add or remove children through it. An empty list
            // writes no field 3 at all.
            get { return _children; }
        }

        /// <summary>
        /// 채널 수
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="channelCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int channelCount
        {
            get { return _channelCount; }
            set { _channelCount = value; }
        }
    
        /// <summary>
        /// 최대 유저 수
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="maxPlayers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxPlayers
        {
            get { return _maxPlayers; }
            set { _maxPlayers = value; }
        }

        /// <summary>
        /// 폴더여부
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="isFolder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isFolder
        {
            get { return _isFolder; }
            set { _isFolder = value; }
        }
        /// <summary>
        /// Each child is itself a TGameMapStub, so every node in the tree keeps its own unknown
        /// fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
