/*
 * Holds a flat set of named text values (level, hp, mp, exp, the max, attack, defense, hit and
 * miss stats, fatigue, gameMoney, and thirty-two generic custom slots) as one protobuf-net
 * message. Each public property is a plain pass-through to its private backing string, with no
 * parsing, validation or change tracking, so any text a caller assigns is stored and sent as is.
 * The protobuf-net runtime reads and writes the properties by their ProtoMember tag numbers.
 * Through IExtensible, unknown tags met while reading are kept in a shared extension object
 * instead of being dropped.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace network
{
    /// <summary>
    /// Two separate serialization paths are declared here. Serializable serves .NET runtime
    /// serialization of the fields, and ProtoContract serves protobuf-net. The contract Name only
    /// affects schema naming; the binary wire form depends on tag numbers alone.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"TGameStrings")]
    public class TGameStrings : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Storage that protobuf-net manages for fields whose tags this class does not declare. It
        /// stays null until GetExtensionObject is asked to create it. Once filled, it lets such
        /// fields be written back out when the object is serialized again, so a message with extra
        /// tags from another peer survives a read and a re-write.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Every backing field starts as the empty string, the same value named by each property's
        /// DefaultValue. An instance that was never assigned, or one read from a message that
        /// omitted a tag, therefore reports "" rather than null.
        /// </summary>
        private string _level = "";
        private string _hp = "";
        private string _mp = "";
        private string _exp = "";
        private string _maxHP = "";
        private string _maxMP = "";
        private string _attack = "";
        private string _defense = "";
        private string _magicAttack = "";
        private string _magicDefense = "";
        private string _agility = "";
        private string _lucky = "";
        private string _hit = "";
        private string _miss = "";
        private string _fatigue = "";
        private string _gameMoney = "";
        /// <summary>
        /// The thirty-two custom slots are typed and handled exactly like the named stats. Each
        /// carries no fixed meaning in this class; whatever meaning a slot has is set by the code
        /// that fills and reads it.
        /// </summary>
        private string _custom1 = "";
        private string _custom2 = "";
        private string _custom3 = "";
        private string _custom4 = "";
        private string _custom5 = "";
        private string _custom6 = "";
        private string _custom7 = "";
        private string _custom8 = "";
        private string _custom9 = "";
        private string _custom10 = "";
        private string _custom11 = "";
        private string _custom12 = "";
        private string _custom13 = "";
        private string _custom14 = "";
        private string _custom15 = "";
        private string _custom16 = "";
        private string _custom17 = "";
        private string _custom18 = "";
        private string _custom19 = "";
        private string _custom20 = "";
        private string _custom21 = "";
        private string _custom22 = "";
        private string _custom23 = "";
        private string _custom24 = "";
        private string _custom25 = "";
        private string _custom26 = "";
        private string _custom27 = "";
        private string _custom28 = "";
        private string _custom29 = "";
        private string _custom30 = "";
        private string _custom31 = "";
        private string _custom32 = "";

        /// <summary>
        /// Tag 1 is what identifies this value on the wire, so renaming the property is harmless to
        /// stored or exchanged data, but changing the number breaks compatibility. Since IsRequired
        /// is false and the default is "", protobuf-net skips writing the value while it equals "".
        /// The reader then falls back to the initializer, so the round trip still yields "".
        /// </summary>
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Same rules as level, with tag 2. All named stats use this one pattern. To add a new
        /// value, copy it with an unused tag and keep the field initializer and DefaultValue equal;
        /// otherwise an omitted field would read back as something other than what was written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string mp
        {
            get { return _mp; }
            set { _mp = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"maxHP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string maxHP
        {
            get { return _maxHP; }
            set { _maxHP = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"maxMP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string maxMP
        {
            get { return _maxMP; }
            set { _maxMP = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string attack
        {
            get { return _attack; }
            set { _attack = value; }
        }
        /// <summary>
        /// Tags run in declaration order from 1 through 14, so defense is 8, magicAttack 9 and so
        /// on up to miss at 14. The order in which the properties appear in source does not matter
        /// to protobuf-net; only the numbers count.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string defense
        {
            get { return _defense; }
            set { _defense = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"magicAttack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string magicAttack
        {
            get { return _magicAttack; }
            set { _magicAttack = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"magicDefense", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string magicDefense
        {
            get { return _magicDefense; }
            set { _magicDefense = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"agility", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string agility
        {
            get { return _agility; }
            set { _agility = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"lucky", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string lucky
        {
            get { return _lucky; }
            set { _lucky = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"hit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string hit
        {
            get { return _hit; }
            set { _hit = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"miss", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string miss
        {
            get { return _miss; }
            set { _miss = value; }
        }
        /// <summary>
        /// Fatigue uses tag 16 although it is declared before gameMoney, which uses 15. Because
        /// serialization goes by tag number, reordering these two declarations changes nothing.
        /// Swapping their numbers would make existing data land in the other property.
        /// </summary>
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"fatigue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fatigue
        {
            get { return _fatigue; }
            set { _fatigue = value; }
        }
        /// <summary>
        /// Tag 15 belongs here. Together with fatigue's 16, this completes the unbroken run 1 to 16
        /// used by the named stats.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"gameMoney", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string gameMoney
        {
            get { return _gameMoney; }
            set { _gameMoney = value; }
        }
        /// <summary>
        /// The custom slots continue the numbering right after the named stats. customN uses tag N
        /// + 16, so custom1 is 17, custom10 is 26 and custom32 is 48. Keeping this offset makes any
        /// slot's tag easy to check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"custom1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom1
        {
            get { return _custom1; }
            set { _custom1 = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"custom2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom2
        {
            get { return _custom2; }
            set { _custom2 = value; }
        }
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"custom3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom3
        {
            get { return _custom3; }
            set { _custom3 = value; }
        }
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"custom4", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom4
        {
            get { return _custom4; }
            set { _custom4 = value; }
        }
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"custom5", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom5
        {
            get { return _custom5; }
            set { _custom5 = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"custom6", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom6
        {
            get { return _custom6; }
            set { _custom6 = value; }
        }
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"custom7", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom7
        {
            get { return _custom7; }
            set { _custom7 = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"custom8", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom8
        {
            get { return _custom8; }
            set { _custom8 = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"custom9", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom9
        {
            get { return _custom9; }
            set { _custom9 = value; }
        }
        /// <summary>
        /// custom10 at tag 26, following the N + 16 rule (10 + 16 = 26). A mismatch here would
        /// silently send the value under another slot's number.
        /// </summary>
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"custom10", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom10
        {
            get { return _custom10; }
            set { _custom10 = value; }
        }
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"custom11", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom11
        {
            get { return _custom11; }
            set { _custom11 = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"custom12", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom12
        {
            get { return _custom12; }
            set { _custom12 = value; }
        }
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"custom13", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom13
        {
            get { return _custom13; }
            set { _custom13 = value; }
        }
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"custom14", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom14
        {
            get { return _custom14; }
            set { _custom14 = value; }
        }
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"custom15", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom15
        {
            get { return _custom15; }
            set { _custom15 = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"custom16", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom16
        {
            get { return _custom16; }
            set { _custom16 = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"custom17", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom17
        {
            get { return _custom17; }
            set { _custom17 = value; }
        }
        /// <summary>
        /// custom18 uses tag 34 (18 + 16). As with every member here, a null assigned to this
        /// property is not written by protobuf-net, so the receiving side sees "" from its own
        /// initializer instead.
        /// </summary>
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name = @"custom18", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom18
        {
            get { return _custom18; }
            set { _custom18 = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name = @"custom19", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom19
        {
            get { return _custom19; }
            set { _custom19 = value; }
        }
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name = @"custom20", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom20
        {
            get { return _custom20; }
            set { _custom20 = value; }
        }
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = @"custom21", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom21
        {
            get { return _custom21; }
            set { _custom21 = value; }
        }
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name = @"custom22", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom22
        {
            get { return _custom22; }
            set { _custom22 = value; }
        }
        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name = @"custom23", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom23
        {
            get { return _custom23; }
            set { _custom23 = value; }
        }
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name = @"custom24", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom24
        {
            get { return _custom24; }
            set { _custom24 = value; }
        }
        /// <summary>
        /// custom25 at tag 41 (25 + 16). The attribute order on each property varies between
        /// DefaultValue first and ProtoMember first; attribute order has no effect on behavior.
        /// </summary>
        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name = @"custom25", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom25
        {
            get { return _custom25; }
            set { _custom25 = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name = @"custom26", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom26
        {
            get { return _custom26; }
            set { _custom26 = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name = @"custom27", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom27
        {
            get { return _custom27; }
            set { _custom27 = value; }
        }
        [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name = @"custom28", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom28
        {
            get { return _custom28; }
            set { _custom28 = value; }
        }
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name = @"custom29", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom29
        {
            get { return _custom29; }
            set { _custom29 = value; }
        }
        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name = @"custom30", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom30
        {
            get { return _custom30; }
            set { _custom30 = value; }
        }
        [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name = @"custom31", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string custom31
        {
            get { return _custom31; }
            set { _custom31 = value; }
        }
        /// <summary>
        /// Last declared member, at tag 48 (32 + 16). Tags 1 through 48 are all taken with no gaps.
        /// Any new member needs a number of 49 or above, and any tag that is not declared goes to
        /// the extension object when read.
        /// </summary>
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name = @"custom32", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string custom32
        {
            get { return _custom32; }
            set { _custom32 = value; }
        }

        /// <summary>
        /// Explicit IExtensible implementation, called by protobuf-net rather than by user code. It
        /// passes the field by ref to Extensible.GetExtensionObject, which can store a newly
        /// created extension into extensionObject when createIfMissing is true. When it is false, a
        /// null field stays null, meaning there are no unknown fields to write.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
