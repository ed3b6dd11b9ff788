/*
 * Defines protobuf-net contracts for kicking a clan player, clearing badge flags, item and score
 * notices, end-of-game results, batches of packets and unit moves, the start and stop of an ad
 * view, trade storage deposits and a room summary. Only KickClanPlayerRequest and
 * PutTradeStorageRequest nest reply classes; the other classes stand alone. Members equal to their
 * declared defaults are left off the wire, and fields missing on read keep their initializer
 * values. The list properties have no setter, so protobuf-net adds decoded elements to the list an
 * instance already holds. Each class stores unknown fields in its extension object so they survive
 * a read followed by a write.
 */
using System;

namespace Game.Messages
{
  /// <summary>
  /// Request carrying the id of the player to remove. An id of zero is omitted. The reply uses the
  /// nested KickClanPlayerResult, which has the same status and message tags as the other nested
  /// replies.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"KickClanPlayer")]
  public class KickClanPlayerRequest : ProtoBuf.IExtensible
  {

    private long _playerID = default(long);

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long playerID
    {
      get { return _playerID; }
      set { _playerID = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    
    [Serializable, ProtoBuf.ProtoContract(Name=@"Result")]
    public class KickClanPlayerResult : ProtoBuf.IExtensible
    {

      private int _status = default(int);
      /// <summary>
      /// A reply read without tag 2 keeps this string table value. A message equal to the
      /// attribute's default is not written.
      /// </summary>
      private string _message = Localization.StringTable.GetString34();

      private ProtoBuf.IExtension extensionObject;

      [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
      [System.ComponentModel.DefaultValue(default(int))]
      public int status
      {
        get { return _status; }
        set { _status = value; }
      }

      [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = ProtoBuf.DataFormat.Default)]
      [System.ComponentModel.DefaultValue("")]
      public string message
      {
        get { return _message; }
        set { _message = value; }
      }

      ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

  }

  /// <summary>
  /// Two independent flags, each omitted when false. With both false the message encodes to zero
  /// bytes, apart from any extension data it kept.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"MarkBadgeRead")]
  public class MarkBadgeReadRequest : ProtoBuf.IExtensible
  {

    /// <summary>
    /// Tag 1 and tag 2 can be set in any combination; the request says nothing about any flag left
    /// false.
    /// </summary>
    private bool _newMails = default(bool);
    private bool _newMessages = default(bool);

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newMails", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool newMails
    {
      get { return _newMails; }
      set { _newMails = value; }
    }

    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newMessages", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool newMessages
    {
      get { return _newMessages; }
      set { _newMessages = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  /// <summary>
  /// Wraps one TItem under tag 1. A null item matches DefaultValue(null) and is skipped, so a
  /// notice without an item encodes to nothing.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"ItemUpdated")]
  public class ItemUpdatedNotice : ProtoBuf.IExtensible
  {

    private network.TItem _item = default(network.TItem);

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public network.TItem item
    {
      get { return _item; }
      set { _item = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  /// <summary>
  /// A pair of player id and score, with contract name TEndGameData, used as the element type of
  /// PlayerEndGame.datas.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"TEndGameData")]
  public class EndGameData : ProtoBuf.IExtensible
  {

    private long _playerID = default(long);
    /// <summary>
    /// A negative score is written under TwosComplement as ten bytes; a score of 0 is omitted
    /// entirely.
    /// </summary>
    private int _score = default(int);

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long playerID
    {
      get { return _playerID; }
      set { _playerID = value; }
    }

    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  /// <summary>
  /// Result for one player: an id, an int state and a list of EndGameData entries. Fields 1 and 2
  /// are omitted when zero, and the list writes nothing when empty.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"PlayerEndGame")]
  public class PlayerEndGame : ProtoBuf.IExtensible
  {

    private long _playerID = default(long);
    private int _state = default(int);
    /// <summary>
    /// Decoded entries are appended, so reading twice into one instance doubles the list. Entries
    /// are written back in list order.
    /// </summary>
    private readonly System.Collections.Generic.List<EndGameData> _datas = new System.Collections.Generic.List<EndGameData>();

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long playerID
    {
      get { return _playerID; }
      set { _playerID = value; }
    }

    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }

    [ProtoBuf.ProtoMember(3, Name=@"datas", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<EndGameData> datas
    {
      get { return _datas; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  /// <summary>
  /// Uses the same tags, types and formats as EndGameData (long at tag 1, int at tag 2), so the
  /// bytes of either class decode as the other. Only the contract name differs.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"RoomPlayerScoreUpdated")]
  public class RoomPlayerScoreUpdated : ProtoBuf.IExtensible
  {

    private long _playerID = default(long);
    private int _score = default(int);

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long playerID
    {
      get { return _playerID; }
      set { _playerID = value; }
    }

    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  /// <summary>
  /// Batches two independent lists in one message. protobuf-net writes all tag-1 packets and then
  /// all tag-2 unit moves, so the order between a packet and a move is not kept, only the order
  /// within each list.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"PacketGathering")]
  public class PacketGathering : ProtoBuf.IExtensible
  {

    /// <summary>
    /// Both lists are created once and never replaced. A reader appends to them, and an instance
    /// with both lists empty encodes to zero bytes.
    /// </summary>
    private readonly System.Collections.Generic.List<GameData.Packet> _packets = new System.Collections.Generic.List<GameData.Packet>();
    private readonly System.Collections.Generic.List<GameMessages.UnitMove> _unitMoves = new System.Collections.Generic.List<GameMessages.UnitMove>();

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, Name=@"packets", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<GameData.Packet> packets
    {
      get { return _packets; }
    }

    [ProtoBuf.ProtoMember(2, Name=@"unitMoves", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<GameMessages.UnitMove> unitMoves
    {
      get { return _unitMoves; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  /// <summary>
  /// No fields at all: the message is a signal whose meaning comes only from its type, and it
  /// encodes to zero bytes unless it holds extension data.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"WatchADStarted")]
  public class WatchADStarted : ProtoBuf.IExtensible
  {

    private ProtoBuf.IExtension extensionObject;

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  [Serializable, ProtoBuf.ProtoContract(Name=@"WatchADStopped")]
  public class WatchADStopped : ProtoBuf.IExtensible
  {

    /// <summary>
    /// False is omitted, so a stop notice with skipped false is as empty on the wire as
    /// WatchADStarted.
    /// </summary>
    private bool _skipped = default(bool);

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skipped", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool skipped
    {
      get { return _skipped; }
      set { _skipped = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  /// <summary>
  /// Request with a 64-bit item id and an int count. Here itemID is a long, while
  /// EventPageItem.itemID is an int. The reply type is the nested PutTradeStorageResult.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"PutTradeStorage")]
  public class PutTradeStorageRequest : ProtoBuf.IExtensible
  {

    private long _itemID = default(long);
    /// <summary>
    /// The int type allows negative counts, and nothing in this class rejects them. A count of 0 is
    /// omitted and reads back as 0.
    /// </summary>
    private int _count = default(int);

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long itemID
    {
      get { return _itemID; }
      set { _itemID = value; }
    }

    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    
    [Serializable, ProtoBuf.ProtoContract(Name=@"Result")]
    public class PutTradeStorageResult : ProtoBuf.IExtensible
    {

      private int _status = default(int);
      /// <summary>
      /// A reply read without tag 2 keeps this initial value, the same as the other nested replies.
      /// </summary>
      private string _message = Localization.StringTable.GetString34();

      private ProtoBuf.IExtension extensionObject;

      [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
      [System.ComponentModel.DefaultValue(default(int))]
      public int status
      {
        get { return _status; }
        set { _status = value; }
      }

      [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = ProtoBuf.DataFormat.Default)]
      [System.ComponentModel.DefaultValue("")]
      public string message
      {
        get { return _message; }
        set { _message = value; }
      }

      ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

  }

  /// <summary>
  /// Room summary with contract name TUseMapRoom and nine fields: id, name, state, host, gameID,
  /// the two player counts, the players list at tag 8 and gameUniqueID at tag 9.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"TUseMapRoom")]
  public class MapRoomInfo : ProtoBuf.IExtensible
  {

    private long _id = default(long);
    private string _name = Localization.StringTable.GetString34();
    private int _state = default(int);
    /// <summary>
    /// host and name start from the string table call and keep that value when their tags are
    /// missing on read.
    /// </summary>
    private string _host = Localization.StringTable.GetString34();
    private long _gameID = default(long);
    /// <summary>
    /// playerCount is written separately from the players list, and nothing here keeps the two
    /// equal. A room with playerCount 3 and an empty list still encodes without error.
    /// </summary>
    private int _playerCount = default(int);
    private int _maxPlayerCount = default(int);
    /// <summary>
    /// A getter-only list of Player2 entries that protobuf-net appends to on read. An empty list
    /// writes no tag-8 entries.
    /// </summary>
    private readonly System.Collections.Generic.List<GameMessages.Player2> _players = new System.Collections.Generic.List<GameMessages.Player2>();
    /// <summary>
    /// A string identifier sent alongside the numeric gameID at tag 5; the two are independent
    /// fields, and either can be absent.
    /// </summary>
    private string _gameUniqueID = Localization.StringTable.GetString34();

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }

    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }

    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"host", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string host
    {
      get { return _host; }
      set { _host = value; }
    }

    [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gameID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long gameID
    {
      get { return _gameID; }
      set { _gameID = value; }
    }

    [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"playerCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int playerCount
    {
      get { return _playerCount; }
      set { _playerCount = value; }
    }

    [ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"maxPlayerCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int maxPlayerCount
    {
      get { return _maxPlayerCount; }
      set { _maxPlayerCount = value; }
    }

    /// <summary>
    /// Each Player2 is written in list order as its own length-prefixed tag-8 entry.
    /// </summary>
    [ProtoBuf.ProtoMember(8, Name=@"players", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<GameMessages.Player2> players
    {
      get { return _players; }
    }

    /// <summary>
    /// Tag 9 comes after the repeated tag 8. Tag order on the wire does not affect decoding, but
    /// the number itself must stay fixed for peers.
    /// </summary>
    [ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gameUniqueID", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string gameUniqueID
    {
      get { return _gameUniqueID; }
      set { _gameUniqueID = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
