/*
 * Asks for price figures on one item data ID, and its nested reply returns a status, a message and
 * three integer prices. Every member is an optional protobuf-net field, encoded only when it
 * differs from its declared default. So a reply whose minPrice, maxPrice or averagePrice is 0
 * carries no bytes for that field, and the reader still sees 0. The reply does not enforce any
 * ordering among the three prices.
 */
namespace Game.Messages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetExchangeItemPriceInfo")]
    public class GetExchangeItemPriceInfo : global::ProtoBuf.IExtensible
    {
        private int _itemDataID = default(int);
        
        /// <summary>
        /// An item data ID of 0 is the default and is not written. Any other value goes out as
        /// field 1, varint encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemDataID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int itemDataID
        {
            get { return _itemDataID; }
            set { _itemDataID = value; }
        }
        /// <summary>
        /// Storage for fields this contract does not define. protobuf-net fills it lazily so that
        /// unknown data survives a read and write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class GetExchangeItemPriceInfoResult : global::ProtoBuf.IExtensible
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
            /// Initialised by a string table call on every construction. The reader keeps that
            /// value unless field 2 is present in the input.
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
            /// As a varint, 150 encodes in two bytes (0x96 0x01) after the one-byte tag for field
            /// 3, while 0 is left out entirely.
            /// </summary>
            private int _minPrice = default(int);
            
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"minPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValueAttribute(default(int))]
            public int minPrice
            {
                get { return _minPrice; }
                set { _minPrice = value; }
            }
            /// <summary>
            /// Same encoding as minPrice under field 4. Nothing here requires it to be at least
            /// minPrice; it carries whatever the sender set.
            /// </summary>
            private int _maxPrice = default(int);
            
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValueAttribute(default(int))]
            public int maxPrice
            {
                get { return _maxPrice; }
                set { _maxPrice = value; }
            }
            /// <summary>
            /// Field 5, a plain int with the same zero-omitted rule. Any rounding behind the
            /// average is done by the sender, not here.
            /// </summary>
            private int _averagePrice = default(int);
            
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"averagePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValueAttribute(default(int))]
            public int averagePrice
            {
                get { return _averagePrice; }
                set { _averagePrice = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
