/*
 * Holds one chat message as a protobuf-net contract. It carries the sender's player and unit ids,
 * a display name and text, a color, a flag, and a chat target with a target id and a target clan
 * id. Each property simply wraps its private field. The ProtoMember numbers 1 to 9, not the
 * property names or their order, fix the binary layout, so changing a number breaks decoding by
 * the other side. Fields the class does not declare are kept in extensionObject through the
 * IExtensible hook.
 */
using System.ComponentModel;
using ProtoBuf;

namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Say")]
    public class Say : global::ProtoBuf.IExtensible
    {

        private long _playerID;
        private long _unitID;
        /// <summary>
        /// Starts from whatever Localization.StringTable.GetString34 returns. protobuf-net only
        /// sets members that are present in the input, so a decoded message without field 3 keeps
        /// this initial value, and the same holds for _text and field 4.
        /// </summary>
        private string _name = Localization.StringTable.GetString34();
        private string _text = Localization.StringTable.GetString34();
        /// <summary>
        /// Written as a plain varint under TwosComplement, so a large value such as 0xFFFFFFFF
        /// takes five bytes.
        /// </summary>
        private uint _color;
        private bool _notInChat;
        /// <summary>
        /// A signed int under TwosComplement, so any negative target value goes out as a ten-byte
        /// varint.
        /// </summary>
        private int _chatTarget;
        private long _targetID;
        private long _targetClanID;
        /// <summary>
        /// Created lazily by GetExtensionObject. It holds any field numbers this class does not
        /// declare, so those fields survive a decode followed by a re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// With IsRequired false and a DefaultValue, protobuf-net skips a member while it equals
        /// that default, so a playerID of 0 never reaches the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"unitID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long unitID
        {
            get { return _unitID; }
            set { _unitID = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint color
        {
            get { return _color; }
            set { _color = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"notInChat", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool notInChat
        {
            get { return _notInChat; }
            set { _notInChat = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"chatTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int chatTarget
        {
            get { return _chatTarget; }
            set { _chatTarget = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"targetClanID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long targetClanID
        {
            get { return _targetClanID; }
            set { _targetClanID = value; }
        }

        /// <summary>
        /// protobuf-net calls this through the interface. With createIfMissing false it returns the
        /// stored extension, which may be null. With true it first creates one and stores it in
        /// extensionObject through the ref.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
