/*
 * Defines a protobuf-net message that pairs a string id with an ordered list of boolean flags.
 * PlayerData stores one entry per id in its eventData list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ProtoBuf;
using Game.Messages;

namespace Core
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOnlinePlayerEventData")]
    public class PlayerEventData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A missing id on read keeps this string table value, while only an empty id is skipped on
        /// write.
        /// </summary>
        private string _id = Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Without IsPacked, each bool is written as its own tag-2 varint of 0 or 1, so three flags
        /// cost six bytes. False entries are still written, which keeps later flags at the same
        /// index.
        /// </summary>
        private readonly global::System.Collections.Generic.List<bool> _selfSwitches = new global::System.Collections.Generic.List<bool>();
        [global::ProtoBuf.ProtoMember(2, Name=@"selfSwitches", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<bool> selfSwitches
        {
            get { return _selfSwitches; }
        }
        private global::ProtoBuf.IExtension _extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref
        _extensionObject, createIfMissing); }
    }
}
