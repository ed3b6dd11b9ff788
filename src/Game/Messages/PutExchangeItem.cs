/*
 * Offers an item for exchange, giving its 64-bit item ID, a count and a price. The nested reply
 * returns a status, a message and, optionally, the GameData.ExchangeItem that was created. All
 * fields are optional protobuf-net members omitted at their defaults, so a count or price of 0
 * puts no bytes on the wire. No value is range-checked here; count and price travel exactly as the
 * caller sets them.
 */
namespace Game.Messages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PutExchangeItem")]
    public class PutExchangeItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 as a varint. An ID of 0 is the default and is skipped, and it reads back as 0.
        /// </summary>
        private long _itemID = default(long);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long itemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }
        /// <summary>
        /// A count of 0 is not sent, and the reader cannot tell it from an absent count. Negative
        /// counts would be encoded as ten-byte varints.
        /// </summary>
        private int _count = default(int);
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        /// <summary>
        /// Field 3. A price of 300 takes two varint bytes (0xAC 0x02) plus a one-byte tag, while 0
        /// takes none.
        /// </summary>
        private int _price = default(int);
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// Lazily created holder for fields this contract does not declare, preserved across a
        /// decode and re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class PutExchangeItemResult : global::ProtoBuf.IExtensible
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
            /// The reader keeps this initializer's value unless the reply includes field 2.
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
            /// Starts null. A null item is not written, and a reply without field 3 leaves it null,
            /// so callers must check it before using it. When present, it is decoded as a nested
            /// length-delimited message.
            /// </summary>
            private global::GameData.ExchangeItem _item = null;
            
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValueAttribute(null)]
            public global::GameData.ExchangeItem item
            {
                get { return _item; }
                set { _item = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
