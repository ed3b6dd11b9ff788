/*
 * Defines a protobuf-net message for shared room state: a list of long variables and a list of
 * string key-value entries. It reuses the PlayerVariable and DataStoreEntry types that PlayerData
 * also uses.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using Game.Messages;

namespace Core
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOnlineRoomData")]
    public class RoomData : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<PlayerVariable> _worldVariables = new global::System.Collections.Generic.List<PlayerVariable>();
        /// <summary>
        /// Getter-only and readonly, so deserializing adds to the existing list, and an empty list
        /// writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"worldVariables", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerVariable> worldVariables
        {
            get { return _worldVariables; }
        }

        private readonly global::System.Collections.Generic.List<DataStoreEntry> _dataStore = new global::System.Collections.Generic.List<DataStoreEntry>();
        /// <summary>
        /// Keys are not checked for uniqueness here, so duplicate keys survive a round trip as
        /// separate entries in their original order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"dataStore", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DataStoreEntry> dataStore
        {
            get { return _dataStore; }
        }
        private global::ProtoBuf.IExtension _extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref
        _extensionObject, createIfMissing); }
    }
}
