/*
 * Queries the exchange with a list of item data IDs, a category, a start index for paging, grade
 * and level ranges, and a sort direction. The nested reply returns a status, a message and the
 * matching GameData.ExchangeItem entries. The class is named SearchExchangeItems2 but its contract
 * name is SearchExchangeItems; the binary form depends only on field numbers, so the name
 * difference does not change the bytes. Every scalar is optional and omitted at its default, so an
 * untouched filter sends almost nothing. Both lists are created with their objects, are never
 * null, and are filled in place on read.
 */
namespace Game.Messages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchExchangeItems")]
    public class SearchExchangeItems2 : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Not packed, so each ID is written as its own field 1 entry. For example, [5, 7] becomes
        /// tag 0x08, 5, tag 0x08, 7, which is four bytes. An empty list writes nothing, and on read
        /// each entry is appended to this instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _itemDataID = new global::System.Collections.Generic.List<int>();
        
        [global::ProtoBuf.ProtoMember(1, Name=@"itemDataID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> itemDataID
        {
            get { return _itemDataID; }
        }
        
        /// <summary>
        /// A category of 0 is not sent, so it cannot be told apart from leaving the category unset.
        /// </summary>
        private int _category = default(int);
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int category
        {
            get { return _category; }
            set { _category = value; }
        }
        /// <summary>
        /// Field 3 for paging. Starting at 0 sends no bytes, and each later page requires the
        /// caller to set the offset.
        /// </summary>
        private int _startIndex = default(int);
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"startIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int startIndex
        {
            get { return _startIndex; }
            set { _startIndex = value; }
        }
        /// <summary>
        /// gradeMin and gradeMax are sent independently, and nothing here requires the minimum to
        /// be at most the maximum. At 0 both are omitted.
        /// </summary>
        private int _gradeMin = default(int);
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gradeMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int gradeMin
        {
            get { return _gradeMin; }
            set { _gradeMin = value; }
        }
        private int _gradeMax = default(int);
        
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gradeMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int gradeMax
        {
            get { return _gradeMax; }
            set { _gradeMax = value; }
        }
        /// <summary>
        /// Level bounds follow the same zero-omitted rule as the grade bounds under fields 6 and 7.
        /// Any min and max pair is sent as set.
        /// </summary>
        private int _levelMin = default(int);
        
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"levelMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int levelMin
        {
            get { return _levelMin; }
            set { _levelMin = value; }
        }
        private int _levelMax = default(int);
        
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"levelMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int levelMax
        {
            get { return _levelMax; }
            set { _levelMax = value; }
        }
        /// <summary>
        /// False is the default and writes nothing. True is written as field 8 with varint value 1.
        /// </summary>
        private bool _orderByDesc = default(bool);
        
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"orderByDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool orderByDesc
        {
            get { return _orderByDesc; }
            set { _orderByDesc = value; }
        }
        /// <summary>
        /// Lazily created store that carries unrecognised fields through re-serialization of this
        /// request.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class SearchExchangeItemsResult : global::ProtoBuf.IExtensible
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
            /// The string table call runs for each reply object, and its result stands when field 2
            /// is missing from the data.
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
            /// Readonly and pre-allocated. Each field 3 entry is decoded as a nested message and
            /// appended, and an empty result leaves the list empty rather than null.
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
