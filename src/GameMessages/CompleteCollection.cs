/*
 * Defines protobuf-net messages for completing a collection: a request carrying only collectionID,
 * and a nested Result carrying a status code, a message text and an optional collection record.
 * Defaults are left off the wire, so an ID of 0, a status of 0 or a null collection is sent as
 * nothing.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CompleteCollection")]
    public class CompleteCollection : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Defaults to 0 and is omitted when 0, so a reader cannot tell an explicit 0 from a
        /// missing ID.
        /// </summary>
        private int _collectionID = default(int);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"collectionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int collectionID
        {
            get { return _collectionID; }
            set { _collectionID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Its contract name is just "Result", like the nested result in CreateParty. Protobuf
        /// binary data carries no message names, so this only matters for schema output.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class CompleteCollectionResult : global::ProtoBuf.IExtensible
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
            /// The initial text comes from StringTable.GetString34(), so a Result read without
            /// field 2 holds that text rather than the attribute's default.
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
            /// Null is the default and is not written, so a Result without field 3 reads back with
            /// collection null, and callers check before using it.
            /// </summary>
            private global::Core.CollectionRecord _collection = null;

            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"collection", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValueAttribute(null)]
            public global::Core.CollectionRecord collection
            {
                get { return _collection; }
                set { _collection = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
