/*
 * Carries one integer command value as an optional protobuf-net varint under field 1, with an
 * extension object for unknown fields.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradeCommand")]
    public class TradeCommand : global::ProtoBuf.IExtensible
    {
        private int _command = default(int);

        /// <summary>
        /// A command of 0 is the default and is omitted, so it decodes the same as an empty
        /// message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"command", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int command
        {
            get { return _command; }
            set { _command = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
