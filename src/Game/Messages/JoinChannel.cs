/*
 * Asks to join a channel, optionally giving a field data ID and an X/Y position, and the nested
 * reply holds a status and a message. All request fields are optional protobuf-net members whose
 * defaults are not written. Because fieldDataID defaults to -1 rather than 0, leaving it unset and
 * setting it to -1 produce the same bytes. Positions are fixed four-byte floats, so their wire
 * size does not depend on the value.
 */
namespace Game.Messages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JoinChannel")]
    public class JoinChannel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A channel ID of 0 is not emitted. The reader sees 0 for it, just as if it were absent.
        /// </summary>
        private int _channelID = default(int);
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"channelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int channelID
        {
            get { return _channelID; }
            set { _channelID = value; }
        }
        /// <summary>
        /// When fieldDataID is -1, which matches the DefaultValue, it is skipped; if written, -1
        /// would have cost ten varint bytes. A reader that finds no field 2 keeps this -1, not 0.
        /// </summary>
        private int _fieldDataID = (int)-1;
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fieldDataID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute((int)-1)]
        public int fieldDataID
        {
            get { return _fieldDataID; }
            set { _fieldDataID = value; }
        }
        /// <summary>
        /// Written as a 32-bit fixed value under field 3 whenever it is not 0.0. A position of
        /// exactly 0 is sent as no field and reads back as 0.
        /// </summary>
        private float _posX = default(float);
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float posX
        {
            get { return _posX; }
            set { _posX = value; }
        }
        /// <summary>
        /// Field 4 follows the same rule as posX: four bytes when non-zero, nothing at 0.0.
        /// </summary>
        private float _posY = default(float);
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        /// <summary>
        /// Keeps any unknown fields from decoded data so they are re-emitted on the next
        /// serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class JoinChannelResult : global::ProtoBuf.IExtensible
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
            /// Runs again for every reply instance the reader builds, so this call supplies the
            /// message when field 2 is missing.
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
