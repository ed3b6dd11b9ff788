/*
 * Declares a protobuf-net contract for one ranking row: an ID, a name, a 64-bit score and an
 * integer job field, serialized by field number with unknown fields kept in the extension object.
 */
namespace GameMessages
{
    /// <summary>
    /// The contract name TRanking differs from the class name; it shows up only in generated schema
    /// text, since field numbers alone identify data on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TRanking")]
    public class PartyRanking : global::ProtoBuf.IExtensible
    {
        private long _id = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _name = global::Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private long _score = default(long);

        /// <summary>
        /// Score is a long varint: 1000 takes two bytes after the tag, while a negative score takes
        /// ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }
        private int _job = default(int);

        /// <summary>
        /// Job follows the same varint rules, and 0 is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
