/*
 * Defines protobuf-net contracts for fetching a mailbox, reading one mail and an event page item
 * exchange, plus the MailInfo record that mailbox replies carry in a list. Requests nest their
 * reply classes, and a reader has to deserialize a reply as that nested type because the stream
 * holds only tag numbers and values. Members equal to their declared defaults are left off the
 * wire, and fields missing on read keep their initializer values. Each class stores unknown fields
 * in its extension object, so data from a newer sender survives a read followed by a write.
 */
using System;

namespace Game.Messages
{
  /// <summary>
  /// Declares no fields, so a serialized instance is zero bytes long unless it holds extension
  /// data, and those bytes alone cannot be told apart from any other empty message.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"GetMailbox")]
  public class GetMailboxRequest : ProtoBuf.IExtensible
  {

    private ProtoBuf.IExtension extensionObject;

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    
    [Serializable, ProtoBuf.ProtoContract(Name=@"Result")]
    public class GetMailboxResult : ProtoBuf.IExtensible
    {

      private int _status = default(int);
      private string _message = Localization.StringTable.GetString34();
      /// <summary>
      /// Each MailInfo decoded from tag 3 is appended to this list. Reusing one instance for a
      /// second read leaves the earlier mails ahead of the new ones.
      /// </summary>
      private readonly System.Collections.Generic.List<MailInfo> _mails = new System.Collections.Generic.List<MailInfo>();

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
      /// Mails are written in list order, each as a length-prefixed MailInfo under tag 3. Because
      /// the list has no setter, protobuf-net fills it through this getter.
      /// </summary>
      [ProtoBuf.ProtoMember(3, Name=@"mails", DataFormat = ProtoBuf.DataFormat.Default)]
      public System.Collections.Generic.List<MailInfo> mails
      {
        get { return _mails; }
      }

      ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


    }

  }

  /// <summary>
  /// The class name EventPageItem differs from its contract name, GetEventPageItem. It carries an
  /// event id, a join index, an item id and an item count, and each of the four is omitted when
  /// zero.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"GetEventPageItem")]
  public class EventPageItem : ProtoBuf.IExtensible
  {

    private long _gameEventID = default(long);
    /// <summary>
    /// joinIndex and itemCount are signed ints. With TwosComplement a value of -1 is written as a
    /// ten-byte varint, while 5 takes one byte.
    /// </summary>
    private int _joinIndex = default(int);
    private int _itemID = default(int);
    private int _itemCount = default(int);

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gameEventID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long gameEventID
    {
      get { return _gameEventID; }
      set { _gameEventID = value; }
    }

    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"joinIndex", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int joinIndex
    {
      get { return _joinIndex; }
      set { _joinIndex = value; }
    }

    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int itemID
    {
      get { return _itemID; }
      set { _itemID = value; }
    }

    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"itemCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int itemCount
    {
      get { return _itemCount; }
      set { _itemCount = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    
    /// <summary>
    /// Unlike the other nested replies in these files, this one carries a status and a double
    /// instead of a message string.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name=@"Result")]
    public class EventPageItemResult : ProtoBuf.IExtensible
    {

      private int _status = default(int);
      /// <summary>
      /// A joinedAt of exactly 0 matches the default and is not written.
      /// </summary>
      private double _joinedAt = default(double);

      private ProtoBuf.IExtension extensionObject;

      [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
      [System.ComponentModel.DefaultValue(default(int))]
      public int status
      {
        get { return _status; }
        set { _status = value; }
      }

      [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"joinedAt", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
      [System.ComponentModel.DefaultValue(default(double))]
      public double joinedAt
      {
        get { return _joinedAt; }
        set { _joinedAt = value; }
      }

      ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

  }

  /// <summary>
  /// Mail record with contract name TMail, read from GetMailboxResult.mails. It holds a sender id
  /// and name, the text, an unsigned creation value and an optional TItem.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"TMail")]
  public class MailInfo : ProtoBuf.IExtensible
  {

    private long _id = default(long);
    private long _senderID = default(long);
    /// <summary>
    /// senderName and text start from the string table call. A mail read without tag 3 or tag 4
    /// keeps these values rather than ending up null.
    /// </summary>
    private string _senderName = Localization.StringTable.GetString34();
    private string _text = Localization.StringTable.GetString34();
    /// <summary>
    /// Unsigned 32-bit value: zero is omitted, and the type cannot hold anything above 4294967295.
    /// </summary>
    private uint _createdAt = default(uint);
    /// <summary>
    /// Starts null, and with DefaultValue(null) a null item is not written. A mail read without tag
    /// 6 keeps null, so code using item has to check for null first.
    /// </summary>
    private network.TItem _item = default(network.TItem);

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }

    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"senderID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long senderID
    {
      get { return _senderID; }
      set { _senderID = value; }
    }

    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"senderName", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string senderName
    {
      get { return _senderName; }
      set { _senderName = value; }
    }

    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"text", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }

    [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"createdAt", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint createdAt
    {
      get { return _createdAt; }
      set { _createdAt = value; }
    }

    /// <summary>
    /// A reference-typed member written with DataFormat.Default is encoded as a length-prefixed
    /// nested message under tag 6.
    /// </summary>
    [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"item", DataFormat = ProtoBuf.DataFormat.Default)]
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
  /// Request carrying one mail id. An id of zero is omitted and reads back as zero, so zero cannot
  /// be sent as a distinct value. The reply type is the nested ReadMailResult.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"ReadMail")]
  public class ReadMailRequest : ProtoBuf.IExtensible
  {

    private long _mailID = default(long);

    private ProtoBuf.IExtension extensionObject;

    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mailID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long mailID
    {
      get { return _mailID; }
      set { _mailID = value; }
    }

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    
    [Serializable, ProtoBuf.ProtoContract(Name=@"Result")]
    public class ReadMailResult : ProtoBuf.IExtensible
    {

      private int _status = default(int);
      /// <summary>
      /// A reply read without tag 2 keeps this initial value. A message equal to the attribute's
      /// default is not written.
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

}
