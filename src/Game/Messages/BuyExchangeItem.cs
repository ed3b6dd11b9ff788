/*
 * Holds a request that names one exchange entry by its 64-bit ID. A nested reply type carries a
 * numeric status and a text message, and both are protobuf-net contracts. The request is
 * serialized and sent, and the reply is read back into BuyExchangeItemResult, whose contract name
 * is Result. In the binary form only the field numbers fix the layout, not the names. Neither type
 * checks the values it holds.
 */
namespace Game.Messages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyExchangeItem")]
    public class BuyExchangeItem : global::ProtoBuf.IExtensible
    {
        private long _exchangeItemID = default(long);
        
        /// <summary>
        /// Written as a varint. An ID of 0 equals the declared default and is left off the wire,
        /// and a reader that sees no field 1 keeps the 0 from the initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exchangeItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long exchangeItemID
        {
            get { return _exchangeItemID; }
            set { _exchangeItemID = value; }
        }
        /// <summary>
        /// protobuf-net creates this on demand when it reads unknown field numbers, so those fields
        /// are kept and written back out if the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class BuyExchangeItemResult : global::ProtoBuf.IExtensible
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
            /// This runs on every construction, including the one protobuf-net does before it
            /// reads, so a reply without field 2 keeps whatever this call returns. On write, only a
            /// message equal to the empty string is skipped.
            /// </summary>
            private string _message = global::Localization.StringTable.GetString34();
            
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValueAttribute("")]
            public string message
            {
                get { return _message; }
                set { _message = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
