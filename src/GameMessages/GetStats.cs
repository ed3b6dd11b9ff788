/*
 * Defines a request that names one player by a 64-bit ID, and a nested reply bundling a status, a
 * text, two float lists, a list of TItem entries and an optional Player2 sub-message. protobuf-net
 * maps each property to the field number in its attribute; optional scalars equal to their
 * defaults are left out, and a null sub-message is not written. Both classes retain unrecognized
 * fields in their extension objects.
 */
namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetStats")]
    public class GetStats : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A player ID of 0 equals the default and is not sent, so the receiver cannot tell it
        /// apart from a missing ID.
        /// </summary>
        private long _playerID = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Result")]
        public class GetStatsResult : global::ProtoBuf.IExtensible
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
            /// The initializer value stays when a reply carries no field 2; the DefaultValue of an
            /// empty string only tells protobuf-net to skip writing the field when the value equals
            /// it.
            /// </summary>
            private string _message = global::Localization.StringTable.GetString34();

            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValueAttribute("")]
            public string message
            {
                get { return _message; }
                set { _message = value; }
            }
            private readonly global::System.Collections.Generic.List<float> _stats = new global::System.Collections.Generic.List<float>();

            /// <summary>
            /// Not packed, so each float gets its own tag byte plus four fixed bytes: three stats
            /// take 15 bytes, and decoded values are appended to the existing list.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, Name=@"stats", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public global::System.Collections.Generic.List<float> stats
            {
                get { return _stats; }
            }
            private readonly global::System.Collections.Generic.List<float> _customStats = new global::System.Collections.Generic.List<float>();

            [global::ProtoBuf.ProtoMember(4, Name=@"customStats", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public global::System.Collections.Generic.List<float> customStats
            {
                get { return _customStats; }
            }
            private readonly global::System.Collections.Generic.List<global::network.TItem> _equipSlots = new global::System.Collections.Generic.List<global::network.TItem>();

            /// <summary>
            /// Each TItem is encoded as a separate length-prefixed entry under tag 5, in list
            /// order.
            /// </summary>
            [global::ProtoBuf.ProtoMember(5, Name=@"equipSlots", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<global::network.TItem> equipSlots
            {
                get { return _equipSlots; }
            }
            private global::GameMessages.Player2 _player = null;

            /// <summary>
            /// Left null when field 6 is absent; a non-null Player2 is written as a length-prefixed
            /// nested message.
            /// </summary>
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValueAttribute(null)]
            public global::GameMessages.Player2 player
            {
                get { return _player; }
                set { _player = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
