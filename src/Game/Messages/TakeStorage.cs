/*
 * Moves items out of storage by naming a storage index, a bag index and a source count, and the
 * nested reply returns a status and a message. The request fields are optional varints, left out
 * when they equal 0. The peer then sees slot 0 or a count of 0 as absent fields that read back as
 * 0. These classes validate nothing; they only shape the bytes.
 */
namespace Game.Messages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TakeStorage")]
    public class TakeStorage : global::ProtoBuf.IExtensible
    {
        private int _storageIndex = default(int);
        
        /// <summary>
        /// Index 0 is the default and is not emitted. Any other value is written as field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"storageIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int storageIndex
        {
            get { return _storageIndex; }
            set { _storageIndex = value; }
        }
        /// <summary>
        /// Field 2, with the same zero rule. No relation to storageIndex or to bag size is enforced
        /// here.
        /// </summary>
        private int _bagIndex = default(int);
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bagIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int bagIndex
        {
            get { return _bagIndex; }
            set { _bagIndex = value; }
        }
        /// <summary>
        /// Field 3. The count is passed through unchanged, and a negative count would cost ten
        /// varint bytes.
        /// </summary>
        private int _srcCount = default(int);
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"srcCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int srcCount
        {
            get { return _srcCount; }
            set { _srcCount = value; }
        }
        /// <summary>
        /// Holds unknown fields that arrive in the data so that they are written back when this
        /// request is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class TakeStorageResult : global::ProtoBuf.IExtensible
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
            /// When the reply's bytes carry no field 2, the reader keeps this initializer's value.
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
