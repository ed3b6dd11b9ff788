/*
 * Defines a protobuf-net message that wraps a single repeated list of TItem entries under tag 1.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using network;

namespace Core
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOnlineStorageData")]
    public class StorageData : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<TItem> _items = new global::System.Collections.Generic.List<TItem>();
        /// <summary>
        /// Items are appended in wire order when reading into an existing instance, and the list
        /// itself is never replaced or null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TItem> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension _extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref
        _extensionObject, createIfMissing); }
    }
}
