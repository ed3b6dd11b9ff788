/*
 * Wraps a single optional Party2 sub-message under field 1 for protobuf-net, with unknown fields
 * kept in the extension object.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PartyUpdated")]
    public class PartyUpdated : global::ProtoBuf.IExtensible
    {
        private global::Game.Messages.Party2 _party = null;

        /// <summary>
        /// When party is null nothing is written, and a decoded message without field 1 leaves it
        /// null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"party", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public global::Game.Messages.Party2 party
        {
            get { return _party; }
            set { _party = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
