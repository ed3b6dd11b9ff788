/*
 * Requests the caller's own exchange listings, filtered by an integer type, and the nested reply
 * returns a status, a message and a list of GameData.ExchangeItem entries. The list is created
 * with the object and cannot be replaced, so the reader fills it in place and callers read it
 * after deserialization. Only field numbers tie these classes to the peer's schema.
 */
namespace Game.Messages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetMyExchangeItems")]
    public class GetMyExchangeItems : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A type of 0 is the default and is not sent. The peer then sees the same 0 it would get
        /// from an absent field.
        /// </summary>
        private int _type = default(int);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Lazily holds unknown fields so they are written back when this request is serialized
        /// again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class GetMyExchangeItemsResult : global::ProtoBuf.IExtensible
        {
            private int _status = default(int);
            
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValueAttribute(default(int))]
            public int status
            {
                get { return _status; }
                set { _status = value; }
            }
            private string _message = global::Localization.StringTable.GetString34();
            
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValueAttribute("")]
            public string message
            {
                get { return _message; }
                set { _message = value; }
            }
            /// <summary>
            /// Readonly and created up front, so items is never null, even after a reply with no
            /// entries. protobuf-net appends each field-3 entry it reads to this list. On write,
            /// each element becomes its own length-delimited field 3, and an empty list writes
            /// nothing.
            /// </summary>
            private readonly global::System.Collections.Generic.List<global::GameData.ExchangeItem> _items = new global::System.Collections.Generic.List<global::GameData.ExchangeItem>();
            
            [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<global::GameData.ExchangeItem> items
            {
                get { return _items; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
