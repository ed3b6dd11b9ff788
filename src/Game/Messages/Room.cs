/*
 * Defines the protobuf-net message for a room: long ids, a secret and a name string, integer
 * state, capacity and mode fields, two float timers, a list of players and a scoreboard flag.
 * Every scalar is optional and is skipped on write when it equals its DefaultValue. The players
 * list is readonly and getter-only, so deserializing appends to the list the object already holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ProtoBuf;

namespace Game.Messages
{
    /// <summary>
    /// ProtoContract names the message for schema purposes, and field identity depends only on the
    /// tag numbers below.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TRoom")]
    public class Room : global::ProtoBuf.IExtensible
    {
        private long _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// secret and name start from the string table value. Only an empty string is omitted on
        /// write, and a field absent on read keeps this starting value.
        /// </summary>
        private string _secret = Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"secret", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string secret
        {
            get { return _secret; }
            set { _secret = value; }
        }

        private string _name = Localization.StringTable.GetString34();

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _state;
        /// <summary>
        /// state is a plain int varint, and nothing in this class limits it to particular values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        private float _stateTimer;
        /// <summary>
        /// FixedSize writes a float as four raw bytes, so with its one-byte key stateTimer always
        /// takes five bytes when it is written. A value equal to the default 0 is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"stateTimer", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float stateTimer
        {
            get { return _stateTimer; }
            set { _stateTimer = value; }
        }

        private int _maxPlayers;
        /// <summary>
        /// maxPlayers is not checked against the number of entries in players.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"maxPlayers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxPlayers
        {
            get { return _maxPlayers; }
            set { _maxPlayers = value; }
        }

        private int _mode;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        private readonly global::System.Collections.Generic.List<GameMessages.Player2> _players = new global::System.Collections.Generic.List<GameMessages.Player2>();
        /// <summary>
        /// Each GameMessages.Player2 element is nested as its own length-delimited entry under tag
        /// 8, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GameMessages.Player2> players
        {
            get { return _players; }
        }

        private long _masterPlayerID;
        /// <summary>
        /// masterPlayerID is a long varint held separately from the players list, and this class
        /// does not require that a listed player carries this id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"masterPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long masterPlayerID
        {
            get { return _masterPlayerID; }
            set { _masterPlayerID = value; }
        }

        private float _timer;
        /// <summary>
        /// timer, like stateTimer, is a four-byte fixed float and is written only when it differs
        /// from 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"timer", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float timer
        {
            get { return _timer; }
            set { _timer = value; }
        }

        private long _gameID;
        /// <summary>
        /// gameID is a long varint, and a value of 0 is omitted and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"gameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gameID
        {
            get { return _gameID; }
            set { _gameID = value; }
        }

        private bool _showScoreboard;
        /// <summary>
        /// A false showScoreboard equals the default and is not written, and only true appears on
        /// the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"showScoreboard", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool showScoreboard
        {
            get { return _showScoreboard; }
            set { _showScoreboard = value; }
        }
        /// <summary>
        /// Stores fields with unknown tags so that a Room read and written again keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension _extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref
        _extensionObject, createIfMissing); }
    }
}
