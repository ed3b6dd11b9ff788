/*
 * Sends a storage request carrying an id and a capacity, and its nested Result reply returns a
 * status, a message and a list of network.TItem. Both request fields are optional varints left out
 * when 0. The reply's list is created with the object and filled in place by protobuf-net. Nothing
 * relates capacity to the number of entries that come back; each side of the message is only data.
 */
namespace Game.Messages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetStorage")]
    public class GetStorage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A 0 id is the default and is omitted, so a peer cannot tell a 0 id from an id that was
        /// not set.
        /// </summary>
        private int _id = default(int);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Field 2, also omitted at 0. No range is imposed here, so negative values are encoded as
        /// ten-byte varints.
        /// </summary>
        private int _capacity = default(int);
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int capacity
        {
            get { return _capacity; }
            set { _capacity = value; }
        }
        /// <summary>
        /// Lazily allocated buffer that keeps fields not declared on this contract through a read
        /// and write cycle.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class GetStorageResult : global::ProtoBuf.IExtensible
        {
            private int _status = default(int);
            
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValueAttribute(default(int))]
            public int status
            {
                get { return _status; }
                set { _status = value; }
            }
            /// <summary>
            /// Set from the string table on each construction. A reply lacking field 2 keeps that
            /// value, and only an empty-string message is dropped on write.
            /// </summary>
            private string _message = global::Localization.StringTable.GetString34();
            
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValueAttribute("")]
            public string message
            {
                get { return _message; }
                set { _message = value; }
            }
            /// <summary>
            /// Cannot be reassigned and is never null. Each network.TItem in the data is appended
            /// as it is read, so a reused instance would accumulate entries from earlier reads.
            /// </summary>
            private readonly global::System.Collections.Generic.List<network.TItem> _items = new global::System.Collections.Generic.List<network.TItem>();
            
            [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<network.TItem> items
            {
                get { return _items; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
