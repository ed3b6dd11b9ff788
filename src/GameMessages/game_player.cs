/*
 * Defines the player-related protobuf-net messages: a login request and its result, the aggregate
 * player record the result carries, and small records for clan membership, a quick slot and a ping
 * time. LoginResult nests one Player2, and Player2 nests public, private, game, bag, init,
 * cool-time, clan and clothes sub-messages. Decoding a LoginResult therefore builds that whole
 * tree, and any sub-message absent from the input stays null. Each class keeps fields it does not
 * recognise in its own extensionObject, reached through the explicit
 * IExtensible.GetExtensionObject.
 */
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace GameMessages
{
    /// <summary>
    /// The contract name TPlayerClan differs from the class name. The binary encoding carries only
    /// member numbers, so renaming the C# class leaves the wire format unchanged, while the
    /// contract name is what protobuf-net reports in a generated schema.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TPlayerClan")]
    public class PlayerClan : global::ProtoBuf.IExtensible
    {

        private int _role;
        /// <summary>
        /// An unsigned value written as a varint. It is not written at all while it is 0, its
        /// DefaultValue.
        /// </summary>
        private uint _joinedAt;
        private int _score;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Leaves every field at zero. Decoding then overwrites only the members present in the
        /// input, so an empty message yields role, joinedAt and score all 0.
        /// </summary>
        public PlayerClan() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"role", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int role
        {
            get { return _role; }
            set { _role = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"joinedAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint joinedAt
        {
            get { return _joinedAt; }
            set { _joinedAt = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Aggregate player record. Apart from id, every member is a nested message that defaults to
    /// null and is written only when set. A decoded player whose input lacked, for example, field 8
    /// has clan null, so readers must check each sub-message before use.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TPlayer")]
    public class Player2 : global::ProtoBuf.IExtensible
    {

        private long _id;
        private GameData.PlayerPublic _public;
        private PlayerPrivate _private;
        private PlayerGame _game;
        private PlayerGameBag _gameBag;
        private PlayerGameInit _gameInit;
        private PlayerCoolTimes _coolTimes;
        private PlayerClan _clan;
        private GameData.UnitClothes _clothes;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"public", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GameData.PlayerPublic @public
        {
            get { return _public; }
            set { _public = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"private", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PlayerPrivate @private
        {
            get { return _private; }
            set { _private = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"game", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PlayerGame game
        {
            get { return _game; }
            set { _game = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"gameBag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PlayerGameBag gameBag
        {
            get { return _gameBag; }
            set { _gameBag = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"gameInit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PlayerGameInit gameInit
        {
            get { return _gameInit; }
            set { _gameInit = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"coolTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PlayerCoolTimes coolTimes
        {
            get { return _coolTimes; }
            set { _coolTimes = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"clan", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PlayerClan clan
        {
            get { return _clan; }
            set { _clan = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"clothes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public GameData.UnitClothes clothes
        {
            get { return _clothes; }
            set { _clothes = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs an item id (member 1) with a skill data id (member 2). Each is written only when
    /// non-zero, so a slot with both at 0 encodes as an empty message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TQuickSlot")]
    public class QuickSlot : global::ProtoBuf.IExtensible
    {

        private long _itemID;
        private int _skillDataID;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long itemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"skillDataID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skillDataID
        {
            get { return _skillDataID; }
            set { _skillDataID = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Encoded under the contract name Login, not LoginRequest. Every string starts from the
    /// StringTable call rather than from a literal, and the string members are read back unchanged
    /// when absent from the input.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Login")]
    public class LoginRequest : global::ProtoBuf.IExtensible
    {

        private string _snsID = Localization.StringTable.GetString34();
        private string _snsName = Localization.StringTable.GetString34();
        private int _clientVersion;
        private string _deviceID = Localization.StringTable.GetString34();
        private string _deviceOS = Localization.StringTable.GetString34();
        /// <summary>
        /// Getter-only list. Each string is written as a separate field-6 entry. Decoding appends
        /// to the existing list, so decoding twice into one instance accumulates entries instead of
        /// replacing them.
        /// </summary>
        private readonly List<string> _cheatApps = new List<string>();
        private string _gameID = Localization.StringTable.GetString34();
        private string _gameType = Localization.StringTable.GetString34();
        private string _language = Localization.StringTable.GetString34();
        private string _signature = Localization.StringTable.GetString34();
        /// <summary>
        /// Initialised to -1 to match DefaultValue(-1). Left at -1 it is not written, and a decoded
        /// message lacking field 11 keeps -1 from this initializer. A slot of 0 is therefore a real
        /// value that is sent. Any other negative value goes out as a ten-byte varint.
        /// </summary>
        private int _useMapSlot = -1;
        /// <summary>
        /// Member 12, a long. It is written only when non-zero.
        /// </summary>
        private long _useMapRoomID;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"snsID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string snsID
        {
            get { return _snsID; }
            set { _snsID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"snsName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string snsName
        {
            get { return _snsName; }
            set { _snsName = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"clientVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int clientVersion
        {
            get { return _clientVersion; }
            set { _clientVersion = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"deviceID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string deviceID
        {
            get { return _deviceID; }
            set { _deviceID = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"deviceOS", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string deviceOS
        {
            get { return _deviceOS; }
            set { _deviceOS = value; }
        }
        [global::ProtoBuf.ProtoMember(6, Name = @"cheatApps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> cheatApps
        {
            get { return _cheatApps; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"gameID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string gameID
        {
            get { return _gameID; }
            set { _gameID = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"gameType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string gameType
        {
            get { return _gameType; }
            set { _gameType = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string language
        {
            get { return _language; }
            set { _language = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"useMapSlot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(-1)]
        public int useMapSlot
        {
            get { return _useMapSlot; }
            set { _useMapSlot = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"useMapRoomID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long useMapRoomID
        {
            get { return _useMapRoomID; }
            set { _useMapRoomID = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Returns or, on request, creates the extension stored in extensionObject for unknown
            // fields.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Reply to a login: a status code, a message string, two flags, and the full Player2 record
    /// under member 3. player stays null when field 3 is absent, for example in a reply that
    /// carries only a status and message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LoginResult")]
    public class LoginResult : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Sent only when non-zero, so a decoded result with no field 1 reads status 0.
        /// </summary>
        private int _status;
        /// <summary>
        /// Same initial value as the other strings in this file, kept when field 2 is absent.
        /// </summary>
        private string _message = Localization.StringTable.GetString34();
        private Player2 _player;
        private bool _badgeNewMails;
        private bool _enableFlatBuffer;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Player2 player
        {
            get { return _player; }
            set { _player = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"badgeNewMails", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool badgeNewMails
        {
            get { return _badgeNewMails; }
            set { _badgeNewMails = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"enableFlatBuffer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool enableFlatBuffer
        {
            get { return _enableFlatBuffer; }
            set { _enableFlatBuffer = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Ping")]
    public class Ping : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// A time value of exactly 0 matches the DefaultValue and is not written, so such a ping
        /// encodes as an empty message and decodes back to 0.
        /// </summary>
        private double _time;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double time
        {
            get { return _time; }
            set { _time = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Same lazy extension lookup as the other messages in this file.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
