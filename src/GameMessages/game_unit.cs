/*
 * Defines the protobuf-net messages that report unit events: a unit joining, leaving, moving,
 * being updated or commanded, being hit and being killed, plus a message carrying a push token.
 * The join, update and command messages wrap a full nested GameData.Unit. The leave, move, attack
 * and kill messages carry units only as long ids. Members are optional and are skipped while they
 * equal their DefaultValue. UnitMove and UnitAttacked declare member numbers out of source order,
 * and the numbers, not the order, fix the binary layout.
 */
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace GameMessages
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnitJoined")]
    public class UnitJoined : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// A whole nested unit. It is null when field 1 is absent from the input.
        /// </summary>
        private GameData.Unit _unit;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GameData.Unit unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnitLeft")]
    public class UnitLeft : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The leaving unit is identified by id alone. An id of 0 is not written, so an empty
        /// message decodes with unitID 0.
        /// </summary>
        private long _unitID;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"unitID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long unitID
        {
            get { return _unitID; }
            set { _unitID = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// No member uses number 7. A peer that sends field 7 has it kept in extensionObject instead of
    /// being dropped.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnitMove")]
    public class UnitMove : global::ProtoBuf.IExtensible
    {

        private long _unitID;
        /// <summary>
        /// Signed ints under TwosComplement. A negative state, direction or command value, such as
        /// -1, costs ten bytes on the wire.
        /// </summary>
        private int _state;
        /// <summary>
        /// posX and posY are whole ints, while the velocities below are floats.
        /// </summary>
        private int _posX;
        private int _posY;
        private double _timestamp;
        private int _direction;

        /// <summary>
        /// Getter-only list. Each long is written as a separate field-9 entry, because IsPacked is
        /// not set. Decoding appends to this instance, so reusing one object across decodes
        /// accumulates args.
        /// </summary>
        private readonly List<long> _args = new List<long>();
        private int _command;
        private bool _fixPosition;
        /// <summary>
        /// FixedSize writes each velocity as exactly four bytes whatever its value. A velocity of 0
        /// matches the DefaultValue and is not written at all.
        /// </summary>
        private float _velX;
        private float _velY;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"unitID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long unitID
        {
            get { return _unitID; }
            set { _unitID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int posX
        {
            get { return _posX; }
            set { _posX = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"posY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        /// <summary>
        /// Member 8 is declared here, between 6 and 9, because member number 7 is unused.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"command", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int command
        {
            get { return _command; }
            set { _command = value; }
        }
        [global::ProtoBuf.ProtoMember(9, Name = @"args", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> args
        {
            get { return _args; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"fixPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool fixPosition
        {
            get { return _fixPosition; }
            set { _fixPosition = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"velX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float velX
        {
            get { return _velX; }
            set { _velX = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"velY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float velY
        {
            get { return _velY; }
            set { _velY = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs a full nested unit with the same fixPosition flag that UnitMove carries under member
    /// 10. Here the flag is member 2. It is written only when true.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnitUpdated")]
    public class UnitUpdated : global::ProtoBuf.IExtensible
    {

        private GameData.Unit _unit;
        private bool _fixPosition;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GameData.Unit unit
        {
            get { return _unit; }
            set { _unit = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"fixPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool fixPosition
        {
            get { return _fixPosition; }
            set { _fixPosition = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same shape as UnitJoined: a single nested unit under member 1, null when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnitCommand")]
    public class UnitCommand : global::ProtoBuf.IExtensible
    {

        private GameData.Unit _unit;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GameData.Unit unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UpdatePushToken")]
    public class UpdatePushToken : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Starts from the StringTable value, like the strings in the other files, and keeps it
        /// when field 1 is absent.
        /// </summary>
        private string _pushToken = Localization.StringTable.GetString34();
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pushToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string pushToken
        {
            get { return _pushToken; }
            set { _pushToken = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Reports one hit. Damage has two separate members: an int under number 4 and a long under
    /// number 8. Neither is derived from the other in this code, so each is encoded and decoded
    /// independently, and a message may carry one, both or neither.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnitAttacked")]
    public class UnitAttacked : global::ProtoBuf.IExtensible
    {

        private long _attackerID;
        private long _targetID;
        private int _dataSkillID;
        private int _damage;
        /// <summary>
        /// Declared between damage and critical but numbered 8. The tag, not the declaration order,
        /// places it on the wire.
        /// </summary>
        private long _damageLong;
        private bool _critical;
        private int _hp;
        private int _index;
        /// <summary>
        /// An unsigned varint, written only when non-zero.
        /// </summary>
        private uint _skillUniqueID;
        /// <summary>
        /// Starts true to match DefaultValue(true), so only false is written, and a message without
        /// field 10 decodes as visible. Changing the initializer or the attribute without the other
        /// would make decoded values differ from what the sender set.
        /// </summary>
        private bool _visible = true;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"attackerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long attackerID
        {
            get { return _attackerID; }
            set { _attackerID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dataSkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dataSkillID
        {
            get { return _dataSkillID; }
            set { _dataSkillID = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int damage
        {
            get { return _damage; }
            set { _damage = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"damageLong", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long damageLong
        {
            get { return _damageLong; }
            set { _damageLong = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"critical", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool critical
        {
            get { return _critical; }
            set { _critical = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"skillUniqueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint skillUniqueID
        {
            get { return _skillUniqueID; }
            set { _skillUniqueID = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"visible", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(true)]
        public bool visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Lazily creates or returns the unknown-field storage for this attack message.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Reports a kill by the attacker and target ids plus an item data id. Each member is written
    /// only when non-zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnitKilled")]
    public class UnitKilled : global::ProtoBuf.IExtensible
    {

        private long _attackerID;
        private long _targetID;
        private int _itemDataID;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"attackerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long attackerID
        {
            get { return _attackerID; }
            set { _attackerID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"itemDataID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int itemDataID
        {
            get { return _itemDataID; }
            set { _itemDataID = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Same lazy extension lookup as every other message in this file.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
