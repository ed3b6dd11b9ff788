/*
 * Defines the protobuf-net message contracts that client and server exchange for in-game events:
 * kills, center labels, unit activation and touches, skill shots, item, skill and quick-slot
 * updates, joining a room, players joining and leaving, event commands and dropped items. Each
 * class is a plain data holder. Its fields are identified on the wire by their ProtoMember tag
 * numbers, not by name or declaration order, so both sides must agree on every tag. Scalar fields
 * carry a DefaultValue, so a field equal to its default is left out when written and keeps that
 * default when read. Repeated fields are getter-only lists that the serializer fills in place, and
 * each class keeps an extension object so that fields it does not declare survive a read-and-write
 * round trip.
 */
using TPlayer = GameMessages.Player2;
using TSkill = GameData.SkillData;
using TQuickSlot = GameMessages.QuickSlot;
using TDropItem = GameData.DropItem2;
using TRoom = Game.Messages.Room;
using TGameMapEventCommand = GameData.GameMapEventCommand;
using TGameMapEventCommandArgs = GameData.GameMapEventCommandArgs;

namespace network {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::ProtoBuf;

    /// <summary>
    /// Reports that one unit killed another. All three fields are optional, so a message whose
    /// values are all zero encodes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnitKilled")]
    public class UnitKilled : IExtensible
    {
        private long _attackerID;
        /// <summary>
        /// TwosComplement writes the long as a plain varint. A value of 0 is skipped as the
        /// default, 300 takes two bytes after the one-byte key 0x08, and any negative ID such as -1
        /// takes ten bytes because its sign is extended to 64 bits.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"attackerID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0L)]
        public long attackerID
        {
            get { return _attackerID; }
            set { _attackerID = value; }
        }
        private long _targetID;
        [ProtoMember(2, IsRequired = false, Name = @"targetID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0L)]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        private int _itemDataID;
        /// <summary>
        /// A negative int is also sign-extended to ten bytes under TwosComplement; only the ZigZag
        /// data format would shrink it.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"itemDataID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int itemDataID
        {
            get { return _itemDataID; }
            set { _itemDataID = value; }
        }
        /// <summary>
        /// Holds any fields read from the wire whose tags this class does not declare, so
        /// serializing the object again writes them back. The helper below creates it lazily, and
        /// only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it can only be reached through an
        /// IExtensible reference; protobuf-net calls it to store or fetch unknown fields.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs a text string with an integer type code. Nothing here limits the range of type.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SendCenterLabel")]
    public class SendCenterLabel : IExtensible
    {
        /// <summary>
        /// Starting at empty rather than null matches the DefaultValue. An unset text is therefore
        /// neither written nor read back as null, and an empty string from the other side leaves
        /// this initial value in place.
        /// </summary>
        private string _text = "";
        [ProtoMember(1, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
        private int _type;
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Names a target unit and a position given as two floats. Every field is optional.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivateUnit")]
    public class ActivateUnit : IExtensible
    {
        private long _targetID;
        [ProtoMember(1, IsRequired = false, Name = @"targetID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0L)]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        private float _posX;
        /// <summary>
        /// FixedSize writes the float as four raw bytes after a one-byte key, here (2 &lt;&lt; 3) |
        /// 5 = 21, so a non-zero posX always costs five bytes. A value of 0F equals the default and
        /// is not written.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"posX", DataFormat = DataFormat.FixedSize)]
        [DefaultValue((float)0F)]
        public float posX
        {
            get { return _posX; }
            set { _posX = value; }
        }
        private float _posY;
        [ProtoMember(3, IsRequired = false, Name = @"posY", DataFormat = DataFormat.FixedSize)]
        [DefaultValue((float)0F)]
        public float posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Status is a varint int and message is a length-prefixed string. Both have defaults, so a
    /// zero status with an empty message encodes to nothing and reads back as 0 and empty.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivateUnitResult")]
    public class ActivateUnitResult : IExtensible
    {
        private int _status;
        [ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private string _message = "";
        [ProtoMember(2, IsRequired = false, Name = @"message", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wraps an opaque byte payload. This contract does not define how those bytes are structured,
    /// so sender and receiver have to agree on that separately.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DoEventCommand")]
    public class DoEventCommand : IExtensible
    {
        /// <summary>
        /// The field has no initializer. When the tag is absent, the reader sees null rather than
        /// an empty array, so code must check for null before reading its length.
        /// </summary>
        private byte[] _data;
        [ProtoMember(1, IsRequired = false, Name = @"data", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] data
        {
            get { return _data; }
            set { _data = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a unit ID, a skill data ID, an integer position and direction, a bool flag, a random
    /// seed and an optional target, under tags 1 to 9 in declaration order.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnitShotSkill")]
    public class UnitShotSkill : IExtensible
    {
        private long _unitID;
        [ProtoMember(1, IsRequired = false, Name = @"unitID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0L)]
        public long unitID
        {
            get { return _unitID; }
            set { _unitID = value; }
        }
        private int _dataSkillID;
        [ProtoMember(2, IsRequired = false, Name = @"dataSkillID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int dataSkillID
        {
            get { return _dataSkillID; }
            set { _dataSkillID = value; }
        }
        /// <summary>
        /// This position is an int, unlike the float positions of ActivateUnit and UnitTouched, so
        /// any conversion between the two happens outside this class.
        /// </summary>
        private int _posX;
        [ProtoMember(3, IsRequired = false, Name = @"posX", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int posX
        {
            get { return _posX; }
            set { _posX = value; }
        }
        private int _posY;
        [ProtoMember(4, IsRequired = false, Name = @"posY", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        /// <summary>
        /// The direction is stored as two separate ints. Nothing here normalizes them or rejects a
        /// (0, 0) direction.
        /// </summary>
        private int _dirX;
        [ProtoMember(5, IsRequired = false, Name = @"dirX", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int dirX
        {
            get { return _dirX; }
            set { _dirX = value; }
        }
        private int _dirY;
        [ProtoMember(6, IsRequired = false, Name = @"dirY", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int dirY
        {
            get { return _dirY; }
            set { _dirY = value; }
        }
        /// <summary>
        /// A bool is written as a one-byte varint after its key. False is the default and is
        /// skipped.
        /// </summary>
        private bool _checkAttacked;
        [ProtoMember(7, IsRequired = false, Name = @"checkAttacked", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool checkAttacked
        {
            get { return _checkAttacked; }
            set { _checkAttacked = value; }
        }
        /// <summary>
        /// A seed of 0 equals the default and is not written, so the reader cannot tell a zero seed
        /// from one that was never set.
        /// </summary>
        private int _randSeed;
        [ProtoMember(8, IsRequired = false, Name = @"randSeed", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int randSeed
        {
            get { return _randSeed; }
            set { _randSeed = value; }
        }
        /// <summary>
        /// Tag 9 still fits in a one-byte key, since 9 &lt;&lt; 3 = 72. Tags from 16 upward would
        /// need two key bytes, because 16 &lt;&lt; 3 = 128.
        /// </summary>
        private long _targetID;
        [ProtoMember(9, IsRequired = false, Name = @"targetID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0L)]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sends a batch of items as a repeated field; an empty list writes nothing at all.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ItemsUpdated")]
    public class ItemsUpdated : IExtensible
    {
        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net adds decoded items to this
        /// existing list. Deserializing into an instance that already holds items appends to them
        /// rather than replacing them.
        /// </summary>
        private readonly List<TItem> _items = new List<TItem>();
        [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
        public List<TItem> items
        {
            get { return _items; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same shape as ItemsUpdated, but with skill data entries. Each element is written as
    /// its own length-prefixed sub-message under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SkillsUpdated")]
    public class SkillsUpdated : IExtensible
    {
        private readonly List<TSkill> _skills = new List<TSkill>();
        [ProtoMember(1, Name = @"skills", DataFormat = DataFormat.Default)]
        public List<TSkill> skills
        {
            get { return _skills; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs a name with raw bytes. It serves as the element type of JoinRoom.Result.runScripts.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TScript")]
    public class TScript : IExtensible
    {
        private string _name = "";
        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// As with DoEventCommand, data that was left out reads back as null.
        /// </summary>
        private byte[] _data;
        [ProtoMember(2, IsRequired = false, Name = @"data", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] data
        {
            get { return _data; }
            set { _data = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Asks to join the room with the given id and contains a nested Result contract. The nesting
    /// only affects the C# name, JoinRoom.Result, since each class is serialized through its own
    /// contract.
    /// </summary>
    [Serializable, ProtoContract(Name = @"JoinRoom")]
    public class JoinRoom : IExtensible
    {
        private long _id;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0L)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Carries a status, a message, a room, a player record named me, a game name and
        /// description, and a list of scripts. Room and me stay null when their tags are absent.
        /// </summary>
        [Serializable, ProtoContract(Name = @"Result")]
        public class Result : IExtensible
        {
            private int _status;
            [ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue((int)0)]
            public int status
            {
                get { return _status; }
                set { _status = value; }
            }
            private string _message = "";
            [ProtoMember(2, IsRequired = false, Name = @"message", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string message
            {
                get { return _message; }
                set { _message = value; }
            }
            /// <summary>
            /// Nested messages are written with a length prefix. A null room is skipped, whereas an
            /// empty room sub-message that is present on the wire produces a non-null object with
            /// default fields.
            /// </summary>
            private TRoom _room = null;
            [ProtoMember(3, IsRequired = false, Name = @"room", DataFormat = DataFormat.Default)]
            [DefaultValue(null)]
            public TRoom room
            {
                get { return _room; }
                set { _room = value; }
            }
            private TPlayer _me = null;
            [ProtoMember(4, IsRequired = false, Name = @"me", DataFormat = DataFormat.Default)]
            [DefaultValue(null)]
            public TPlayer me
            {
                get { return _me; }
                set { _me = value; }
            }
            /// <summary>
            /// Strings are written as UTF-8 with a varint length prefix. An empty gameName or
            /// gameDesc is skipped.
            /// </summary>
            private string _gameName = "";
            [ProtoMember(5, IsRequired = false, Name = @"gameName", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string gameName
            {
                get { return _gameName; }
                set { _gameName = value; }
            }
            private string _gameDesc = "";
            [ProtoMember(6, IsRequired = false, Name = @"gameDesc", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string gameDesc
            {
                get { return _gameDesc; }
                set { _gameDesc = value; }
            }
            /// <summary>
            /// Each TScript arrives as one repeated entry, in order. The list starts empty, so a
            /// result with no scripts has zero elements and is never null.
            /// </summary>
            private readonly List<TScript> _runScripts = new List<TScript>();
            [ProtoMember(7, Name = @"runScripts", DataFormat = DataFormat.Default)]
            public List<TScript> runScripts
            {
                get { return _runScripts; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Announces a player record. The player stays null if the sender leaves out tag 1, so readers
    /// should check it before use.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PlayerJoined")]
    public class PlayerJoined : IExtensible
    {
        private TPlayer _player = null;
        [ProtoMember(1, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public TPlayer player
        {
            get { return _player; }
            set { _player = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sends only the player's ID, not the full record. A playerID of 0 is left off the wire and
    /// reads back as 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PlayerLeft")]
    public class PlayerLeft : IExtensible
    {
        private long _playerID;
        [ProtoMember(1, IsRequired = false, Name = @"playerID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0L)]
        public long playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Groups a type code, a name, a text, item and selection lists, a shop flag, bag and NPC data
    /// IDs, and argument entries. The tag numbers run 1 to 5 and then 7 to 10; only those numbers
    /// matter on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TEventCommand")]
    public class TEventCommand : IExtensible
    {
        /// <summary>
        /// default(int) is 0, so this has the same effect as the (int)0 default on the other int
        /// fields.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _text = "";
        [ProtoMember(3, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
        private readonly List<TItem> _items = new List<TItem>();
        [ProtoMember(4, Name = @"items", DataFormat = DataFormat.Default)]
        public List<TItem> items
        {
            get { return _items; }
        }
        /// <summary>
        /// Each string in the repeated field is written under tag 5 with its own length prefix. An
        /// empty string inside the list is still written as an element, unlike a single empty
        /// string field.
        /// </summary>
        private readonly List<string> _selections = new List<string>();
        [ProtoMember(5, Name = @"selections", DataFormat = DataFormat.Default)]
        public List<string> selections
        {
            get { return _selections; }
        }
        private bool _shopSellable;
        [ProtoMember(7, IsRequired = false, Name = @"shopSellable", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool shopSellable
        {
            get { return _shopSellable; }
            set { _shopSellable = value; }
        }
        private int _bagID;
        [ProtoMember(8, IsRequired = false, Name = @"bagID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int bagID
        {
            get { return _bagID; }
            set { _bagID = value; }
        }
        private int _npcDataID;
        [ProtoMember(9, IsRequired = false, Name = @"npcDataID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int npcDataID
        {
            get { return _npcDataID; }
            set { _npcDataID = value; }
        }
        /// <summary>
        /// Argument entries are kept in the order they were received. As with the other lists,
        /// reading into an existing instance appends to them.
        /// </summary>
        private readonly List<TGameMapEventCommandArgs> _args = new List<TGameMapEventCommandArgs>();
        [ProtoMember(10, Name = @"args", DataFormat = DataFormat.Default)]
        public List<TGameMapEventCommandArgs> args
        {
            get { return _args; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Delivers a list of map event commands. The element type is the TGameMapEventCommand alias,
    /// not the TEventCommand contract above.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GotEventCommand")]
    public class GotEventCommand : IExtensible
    {
        private readonly List<TGameMapEventCommand> _commands = new List<TGameMapEventCommand>();
        [ProtoMember(1, Name = @"commands", DataFormat = DataFormat.Default)]
        public List<TGameMapEventCommand> commands
        {
            get { return _commands; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reports contact with the unit targetID at a float position, with a click flag, an item ID
    /// and a direction. Each field is optional and defaults to zero or false.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UnitTouched")]
    public class UnitTouched : IExtensible
    {
        private long _targetID;
        [ProtoMember(1, IsRequired = false, Name = @"targetID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0L)]
        public long targetID
        {
            get { return _targetID; }
            set { _targetID = value; }
        }
        private float _posX;
        [ProtoMember(2, IsRequired = false, Name = @"posX", DataFormat = DataFormat.FixedSize)]
        [DefaultValue((float)0F)]
        public float posX
        {
            get { return _posX; }
            set { _posX = value; }
        }
        private float _posY;
        [ProtoMember(3, IsRequired = false, Name = @"posY", DataFormat = DataFormat.FixedSize)]
        [DefaultValue((float)0F)]
        public float posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        private bool _click;
        [ProtoMember(4, IsRequired = false, Name = @"click", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool click
        {
            get { return _click; }
            set { _click = value; }
        }
        /// <summary>
        /// A giveItemID of 0 equals the default and is not written, so the reader cannot tell 0
        /// from an unset value.
        /// </summary>
        private long _giveItemID;
        [ProtoMember(5, IsRequired = false, Name = @"giveItemID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0L)]
        public long giveItemID
        {
            get { return _giveItemID; }
            set { _giveItemID = value; }
        }
        private int _direction = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"direction", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a result code, a quest ID, a text, a type and an item ID. All five are optional
    /// scalars, so only the non-default ones take space on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"NPCCommandReply")]
    public class NPCCommandReply : IExtensible
    {
        private int _result;
        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private long _questID;
        [ProtoMember(2, IsRequired = false, Name = @"questID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0L)]
        public long questID
        {
            get { return _questID; }
            set { _questID = value; }
        }
        private string _text = "";
        [ProtoMember(3, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
        private int _type;
        [ProtoMember(4, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private long _itemID;
        [ProtoMember(5, IsRequired = false, Name = @"itemID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0L)]
        public long itemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same single optional player field under the same tag as PlayerJoined, so the encoded
    /// bytes of the two are identical. A receiver must know which contract it is reading from
    /// context outside the payload.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RoomPlayerUpdated")]
    public class RoomPlayerUpdated : IExtensible
    {
        private TPlayer _player = null;
        [ProtoMember(1, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public TPlayer player
        {
            get { return _player; }
            set { _player = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Names an item by id and a unit by unitID, both as 64-bit varints; a unitID of 0 is not
    /// written.
    /// </summary>
    [Serializable, ProtoContract(Name = @"UseGameItem")]
    public class UseGameItem : IExtensible
    {
        private long _id;
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0L)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private long _unitID;
        [ProtoMember(2, IsRequired = false, Name = @"unitID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0L)]
        public long unitID
        {
            get { return _unitID; }
            set { _unitID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sends a topic string with an opaque byte argument blob. If the sender left args out, it is
    /// null after reading, and this contract does not define the format of its content.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FireGameEvent")]
    public class FireGameEvent : IExtensible
    {
        private string _topic = "";
        [ProtoMember(1, IsRequired = false, Name = @"topic", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string topic
        {
            get { return _topic; }
            set { _topic = value; }
        }
        private byte[] _args;
        [ProtoMember(2, IsRequired = false, Name = @"args", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] args
        {
            get { return _args; }
            set { _args = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Assigns a quick-slot entry at an index. Nothing here bounds the index, so a negative value
    /// is accepted and costs ten bytes as a sign-extended varint.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SetQuickSlot")]
    public class SetQuickSlot : IExtensible
    {
        private int _index;
        [ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// A null quickSlot is not written, so the reader also gets null and must treat it
        /// differently from an empty slot object.
        /// </summary>
        private TQuickSlot _quickSlot = null;
        [ProtoMember(2, IsRequired = false, Name = @"quickSlot", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public TQuickSlot quickSlot
        {
            get { return _quickSlot; }
            set { _quickSlot = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Announces a dropped item together with an erupt flag. The flag reads as false unless the
    /// sender set it, because false is the default and is never written.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DropItemAdded")]
    public class DropItemAdded : IExtensible
    {
        private TDropItem _dropItem = null;
        [ProtoMember(1, IsRequired = false, Name = @"dropItem", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public TDropItem dropItem
        {
            get { return _dropItem; }
            set { _dropItem = value; }
        }
        private bool _erupt;
        [ProtoMember(2, IsRequired = false, Name = @"erupt", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool erupt
        {
            get { return _erupt; }
            set { _erupt = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
