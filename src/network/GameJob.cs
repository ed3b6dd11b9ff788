/*
 * Declares two protobuf-net contracts. TGameTrait holds an int type, an int stat and a list of
 * floats. TGameJob holds a name, per-stat integer lists, a skill list, two trait lists, a memo, an
 * LString name and a maximum level. Neither class computes anything, and parallel lists such as
 * maxHPs and attacks are stored as given, with no check that their lengths match each other or
 * maxLevel. Tags define the wire layout, values equal to their DefaultValue are omitted, and
 * unknown tags are kept through the extension object.
 */
using network;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace network
{
    [Serializable()]
    [ProtoContract(Name = @"TGameTrait")]
    public class TGameTrait : global::ProtoBuf.IExtensible
    {
        private int _type = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _stat = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"stat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int stat
        {
            get { return _stat; }
            set { _stat = value; }
        }

        /// <summary>
        /// Without IsPacked, each float is written as its own tag-3 entry: a one-byte key
        /// (3&lt;&lt;3)|5 = 29 plus 4 bytes, so three values cost 15 bytes. An empty list writes
        /// nothing and reads back empty.
        /// </summary>
        private readonly List<float> _values = new List<float>();
        [ProtoMember(3, Name = @"values", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public List<float> values
        {
            get { return _values; }
        }

        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Field numbering starts at 2, and tag 17 l_name is declared before tag 16 maxLevel;
    /// declaration order has no effect on the encoding.
    /// </summary>
    [Serializable()]
    [ProtoContract(Name = @"TGameJob")]
    public class TGameJob : global::ProtoBuf.IExtensible
    {
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Each int list is written as one varint per element under its own tag, in list order.
        /// Nothing in this class ties an index in one list to the same index in another.
        /// </summary>
        private readonly List<int> _exps = new List<int>();
        [ProtoMember(3, Name = @"exps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> exps
        {
            get { return _exps; }
        }

        private readonly List<int> _maxHPs = new List<int>();
        [ProtoMember(4, Name = @"maxHPs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> maxHPs
        {
            get { return _maxHPs; }
        }

        private readonly List<int> _maxMPs = new List<int>();
        [ProtoMember(5, Name = @"maxMPs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> maxMPs
        {
            get { return _maxMPs; }
        }

        private readonly List<int> _attacks = new List<int>();
        [ProtoMember(6, Name = @"attacks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> attacks
        {
            get { return _attacks; }
        }

        private readonly List<int> _defenses = new List<int>();
        [ProtoMember(7, Name = @"defenses", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> defenses
        {
            get { return _defenses; }
        }

        private readonly List<int> _magicAttacks = new List<int>();
        [ProtoMember(8, Name = @"magicAttacks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> magicAttacks
        {
            get { return _magicAttacks; }
        }

        private readonly List<int> _magicDefenses = new List<int>();
        [ProtoMember(9, Name = @"magicDefenses", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> magicDefenses
        {
            get { return _magicDefenses; }
        }

        private readonly List<int> _agilities = new List<int>();
        [ProtoMember(10, Name = @"agilities", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> agilities
        {
            get { return _agilities; }
        }

        private readonly List<int> _luckies = new List<int>();
        [ProtoMember(11, Name = @"luckies", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> luckies
        {
            get { return _luckies; }
        }

        private readonly List<TSkill> _learnSkills = new List<TSkill>();
        [ProtoMember(12, Name = @"learnSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TSkill> learnSkills
        {
            get { return _learnSkills; }
        }

        /// <summary>
        /// oldTraits at tag 13 holds TGameTrait entries, while traits at tag 15 holds
        /// TGameMapEventCommand entries. They are separate lists, and nothing here converts one
        /// into the other.
        /// </summary>
        private readonly List<TGameTrait> _oldTraits = new List<TGameTrait>();
        [ProtoMember(13, Name = @"oldTraits", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TGameTrait> oldTraits
        {
            get { return _oldTraits; }
        }
        private string _memo = "";
        [ProtoMember(14, IsRequired = false, Name = @"memo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        private LString _l_name = null;
        [DefaultValue(null)]
        [ProtoMember(17, IsRequired = false, Name = @"l_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LString l_name
        {
            get { return _l_name; }
            set { _l_name = value; }
        }
        /// <summary>
        /// The value 99 is not written, and an absent tag 16 reads back as 99. A job with maxLevel
        /// 0 does write the field, since 0 differs from the default.
        /// </summary>
        private int _maxLevel = (int)99;
        [ProtoMember(16, IsRequired = false, Name = @"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)99)]
        public int maxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }
        private readonly List<TGameMapEventCommand> _traits = new List<TGameMapEventCommand>();
        [ProtoMember(15, Name = @"traits", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TGameMapEventCommand> traits
        {
            get { return _traits; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
