/*
 * Defines a protobuf-net message for one string key and string value pair, which
 * PlayerData.dataStore and RoomData.dataStore both keep as lists.
 */
using System;
using System.ComponentModel;

using ProtoBuf;
using network;

namespace Game.Messages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOnlinePlayerDataStore")]
    public class DataStoreEntry : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Key and value both start from the string table. An empty string is skipped on write, and
        /// a field absent on read keeps this starting value.
        /// </summary>
        private string _key = Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private string _value = Localization.StringTable.GetString34();

        /// <summary>
        /// Strings with DataFormat.Default are written as length-prefixed UTF-8 bytes under tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string value
        {
            get { return _value; }
            // Inside the setter, value is the implicit setter parameter and not this property, so
            // the assignment stores the incoming string.
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension _extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref
        _extensionObject, createIfMissing); }
    }
}
