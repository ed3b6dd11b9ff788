/*
 * Defines protobuf-net message contracts for joining a clan, answering a join request and listing
 * channels, with each request class nesting the class for its reply. No logic runs here: callers
 * fill the properties, protobuf-net writes each member that differs from its declared default
 * under its tag number, and a reader fills a new instance, keeping initializer values for any
 * field missing from the stream. Every class keeps an extension object, so fields it does not
 * declare survive a read followed by a write. Tag numbers, not property names, define the wire
 * layout, so renumbering a member breaks peers built from the old schema.
 */
using System;

namespace Game.Messages
{
  /// <summary>
  /// Request carrying one 64-bit id. Its reply is the nested JoinClanResult, and since the stream
  /// holds only tags and values, the receiver must ask protobuf-net for that nested type
  /// explicitly.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"JoinClan")]
  public class JoinClan : ProtoBuf.IExtensible
  {

    /// <summary>
    /// Zero equals the DefaultValue below, so an id of 0 is never written and a reader cannot tell
    /// 0 from a missing field.
    /// </summary>
    private long _id = default(long);

    /// <summary>
    /// Holds fields the stream carried that this class does not declare; it stays null until
    /// protobuf-net meets an unknown tag or a caller asks for it with createIfMissing set to true.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// TwosComplement writes a plain varint: an id of 300 takes two bytes, but any negative id
    /// takes ten, because the sign bits fill all 64 bits.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// protobuf-net calls this explicit interface method. Extensible.GetExtensionObject creates the
    /// object and stores it through the ref field when createIfMissing is true; otherwise it
    /// returns the current field value, which can be null.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    
    /// <summary>
    /// Every nested reply in these message files uses the contract name Result. The wire carries no
    /// names, so the name shows up only in generated schema text.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name=@"Result")]
    public class JoinClanResult : ProtoBuf.IExtensible
    {

      private int _status = default(int);
      /// <summary>
      /// Starts from a string table call, not a literal. A message equal to the attribute's default
      /// is left off the wire, and a reply read without field 2 keeps this initial value.
      /// </summary>
      private string _message = Localization.StringTable.GetString34();

      private ProtoBuf.IExtension extensionObject;

      /// <summary>
      /// A status of 0 matches the default and is not written, so the reader gets 0 whether or not
      /// the sender set it.
      /// </summary>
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
    /// Carries a player id and an allow flag. The nested AllowJoinResult uses the same status and
    /// message layout, under the same tags, as the other nested replies here.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name=@"AllowJoinRequest")]
  public class AllowJoinRequest : ProtoBuf.IExtensible
  {

    private long _playerID = default(long);
    /// <summary>
    /// False matches the default and is omitted, so only true puts field 2 on the wire.
    /// </summary>
    private bool _allow = default(bool);

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long playerID
    {
      get { return _playerID; }
      set { _playerID = value; }
    }

    /// <summary>
    /// DataFormat.Default writes a bool as a one-byte varint, 0 or 1.
    /// </summary>
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"allow", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool allow
    {
      get { return _allow; }
      set { _allow = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    
    [Serializable, ProtoBuf.ProtoContract(Name=@"Result")]
    public class AllowJoinResult : ProtoBuf.IExtensible
    {

      private int _status = default(int);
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
  /// The contract name TChannel differs from the class name: generated schema uses TChannel, while
  /// C# code uses ChannelInfo. Instances travel as elements of GetChannelsResult.channels.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"TChannel")]
  public class ChannelInfo : ProtoBuf.IExtensible
  {

    private int _id = default(int);
    private int _mapDataID = default(int);
    /// <summary>
    /// A name read without field 3 keeps whatever the string table call returned when the instance
    /// was built.
    /// </summary>
    private string _name = Localization.StringTable.GetString34();
    /// <summary>
    /// players and maxPlayers are unsigned, so their varints never need the ten-byte negative form.
    /// Each is written on its own, or omitted when zero, and no check here ties one to the other.
    /// </summary>
    private uint _players = default(uint);
    private uint _maxPlayers = default(uint);

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mapDataID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int mapDataID
    {
      get { return _mapDataID; }
      set { _mapDataID = value; }
    }

    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"players", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint players
    {
      get { return _players; }
      set { _players = value; }
    }

    [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"maxPlayers", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint maxPlayers
    {
      get { return _maxPlayers; }
      set { _maxPlayers = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  /// <summary>
  /// Request carrying a single int, fieldDataID; it is left off the wire when zero. The reply type
  /// is the nested GetChannelsResult.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"GetChannels")]
  public class GetChannelsRequest : ProtoBuf.IExtensible
  {

    private int _fieldDataID = default(int);

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fieldDataID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int fieldDataID
    {
      get { return _fieldDataID; }
      set { _fieldDataID = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    
    [Serializable, ProtoBuf.ProtoContract(Name=@"Result")]
    public class GetChannelsResult : ProtoBuf.IExtensible
    {

      private int _status = default(int);
      private string _message = Localization.StringTable.GetString34();
      /// <summary>
      /// A getter-only list created once per instance. protobuf-net adds each decoded channel to
      /// it, so reading into an instance that already holds channels appends to them, and an empty
      /// list writes no bytes.
      /// </summary>
      private readonly System.Collections.Generic.List<ChannelInfo> _channels = new System.Collections.Generic.List<ChannelInfo>();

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

      /// <summary>
      /// A repeated field has no default and no IsRequired flag. Each channel is written in list
      /// order as its own tag-3 entry holding a length-prefixed ChannelInfo.
      /// </summary>
      [ProtoBuf.ProtoMember(3, Name=@"channels", DataFormat = ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<ChannelInfo> channels
      {
        get { return _channels; }
      }

      ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

  }

}
