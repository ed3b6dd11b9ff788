/*
 * Carries what a client receives about a map in one message: the map field, the client's own unit,
 * and lists of the other units and of dropped items. All four are nested GameData messages encoded
 * by protobuf-net under member numbers 1 to 4.
 */
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WelcomeField")]
    public class WelcomeField : global::ProtoBuf.IExtensible
    {

        private GameData.MapField _field;
        private GameData.Unit _me;
        /// <summary>
        /// The list is read-only with no setter. protobuf-net appends decoded elements to this same
        /// instance, and senders fill it with Add rather than by assignment. Each unit travels as
        /// its own field-3 entry.
        /// </summary>
        private readonly List<GameData.Unit> _units = new List<GameData.Unit>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"field", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GameData.MapField field
        {
            get { return _field; }
            set { _field = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"me", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GameData.Unit me
        {
            get { return _me; }
            set { _me = value; }
        }
        [global::ProtoBuf.ProtoMember(3, Name = @"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GameData.Unit> units
        {
            get { return _units; }
        }

        private readonly List<GameData.DropItem2> _dropItems = new List<GameData.DropItem2>();
        [global::ProtoBuf.ProtoMember(4, Name = @"dropItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GameData.DropItem2> dropItems
        {
            get { return _dropItems; }
        }

    /// <summary>
    /// Lazily created storage for unknown field numbers, filled through GetExtensionObject below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
