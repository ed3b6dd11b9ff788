/*
 * Wraps one optional Game.Messages.Trade sub-message under field 1 for protobuf-net, keeping
 * unknown fields in the extension object.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradeRefresh")]
    public class TradeRefresh : global::ProtoBuf.IExtensible
    {
        private global::Game.Messages.Trade _trade = null;

        /// <summary>
        /// A null trade writes no bytes for field 1, and decoding without that field leaves the
        /// property null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"trade", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public global::Game.Messages.Trade trade
        {
            get { return _trade; }
            set { _trade = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
