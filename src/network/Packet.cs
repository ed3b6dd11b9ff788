/*
 * Defines the protobuf-net message that frames traffic: a required type tag from the nested Type
 * enum, an optional ulong id, an extType string, two raw byte arrays (extSecret and data) and a
 * playerID. The serializer reads and writes these by field number, so the numbers in the
 * ProtoMember and ProtoEnum attributes form the wire contract with the other side, not the member
 * order or names. No member here uses field 3. Any field the class does not know is stored through
 * IExtensible and carried along when the packet is written again.
 */
using System;

namespace network
{
    /// <summary>
    /// 통신 패킷
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Packet")]
    public partial class Packet : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Written as a varint because of TwosComplement, so a small id takes one byte while a
        /// value near ulong.MaxValue takes ten. Zero is the default and is not sent.
        /// </summary>
        private ulong _id;
        /// <summary>
        /// Starts at 0, which no Type member uses, so a new Packet carries no named type until one
        /// is assigned.
        /// </summary>
        private network.Packet.Type _type;
        /// <summary>
        /// Empty by default, and DefaultValue is also "", so an empty extType is omitted when
        /// serializing and a reader that sees no field 4 keeps "".
        /// </summary>
        private string _extType = "";

        /// <summary>
        /// Null by default, and its DefaultValue is null, so a packet without extSecret sends no
        /// field 5. After reading such a packet, this field still holds null, not an empty array.
        /// </summary>
        private byte[] _extSecret = null;

        /// <summary>
        /// Follows the same rule as extSecret, for field 6: null is skipped on write and stays null
        /// on read when the field is absent. Nothing in this class parses these bytes according to
        /// type.
        /// </summary>
        private byte[] _data = null;


        /// <summary>
        /// Encoded with TwosComplement as a plain varint, so a negative playerID costs ten bytes on
        /// the wire. 0 equals the default and is omitted.
        /// </summary>
        private long _playerID = 0L;


        /// <summary>
        /// 패킷 아이디
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong id
        {
            get { return _id; }
            set { _id = value; }
        }
      
        /// <summary>
        /// IsRequired = true makes protobuf-net write field 2 even when the value is 0, unlike the
        /// optional fields, which are dropped when they equal their DefaultValue. The number sent
        /// is the Type member's value; for example, Ping goes out as 102.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)] 
        public network.Packet.Type type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Field 4 follows field 2 directly. No member of this class uses number 3, so data a peer
        /// sends under tag 3 goes to the extension object instead of a property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="extType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string extType
        {
            get { return _extType; }
            set { _extType = value; }
        }
        /// <summary>
        /// Field 5 is a length-delimited byte array. The setter stores the array reference as
        /// given, so editing that array's contents after assigning it changes what is later
        /// serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="extSecret", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] extSecret
        {
            get { return _extSecret; }
            set { _extSecret = value; }
        }
        /// <summary>
        /// Field 6 holds raw bytes. The getter returns the stored array instance itself, so a
        /// caller that edits the returned array edits the packet.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] data
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// Field 7 is a signed long, unlike the unsigned id, so callers can store negative values
        /// here, at the ten-byte wire cost noted on its field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }

        /// <summary>
        /// Backing store for IExtensible. It stays null until the extension object is requested
        /// with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// An explicit interface implementation, so this method is reachable only through an
        /// IExtensible reference. It delegates to Extensible.GetExtensionObject, which fills the
        /// ref field when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Names each packet kind by a fixed integer. The members are neither numbered contiguously
        /// nor declared in numeric order, so a new kind needs an unused number picked explicitly,
        /// and existing numbers must stay as they are because peers decode by number. protobuf-net
        /// puts the ProtoEnum Value on the wire, so changing that Value without the member's own
        /// number would make the number seen in code differ from the number sent.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name="Type")]
        public enum Type
        {
            /// <summary>
            /// Numbering starts at 100, so no member has the value 0. Login 100, LoginResult 101
            /// and Ping 102 form the first run.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "Login", Value = 100)]
            Login = 100,
            [global::ProtoBuf.ProtoEnum(Name = "LoginResult", Value = 101)]
            LoginResult = 101,
            [global::ProtoBuf.ProtoEnum(Name = "Ping", Value = 102)]
            Ping = 102,
            /// <summary>
            /// Values 103 through 112 are skipped, so Say takes 113 and the run continues at 114.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "Say", Value = 113)]
            Say = 113,
            [global::ProtoBuf.ProtoEnum(Name = "WelcomeField", Value = 114)]
            WelcomeField = 114,
            [global::ProtoBuf.ProtoEnum(Name = "UnitJoined", Value = 115)]
            UnitJoined = 115,
            [global::ProtoBuf.ProtoEnum(Name = "UnitLeft", Value = 116)]
            UnitLeft = 116,
            [global::ProtoBuf.ProtoEnum(Name = "UnitMove", Value = 117)]
            UnitMove = 117,
            [global::ProtoBuf.ProtoEnum(Name = "UnitUpdated", Value = 118)]
            UnitUpdated = 118,
            [global::ProtoBuf.ProtoEnum(Name = "UnitUpdatedmand", Value = 119)]
            UnitUpdatedmand = 119,
            [global::ProtoBuf.ProtoEnum(Name = "UpdatePushToken", Value = 120)]
            UpdatePushToken = 120,
            [global::ProtoBuf.ProtoEnum(Name = "UnitAttacked", Value = 121)]
            UnitAttacked = 121,
            /// <summary>
            /// The value 122 is unused between UnitAttacked 121 and UnitKilled 123.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "UnitKilled", Value = 123)]
            UnitKilled = 123,
            /// <summary>
            /// The value 124 is also unused, so SendCenterLabel is 125.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "SendCenterLabel", Value = 125)]
            SendCenterLabel = 125,
            [global::ProtoBuf.ProtoEnum(Name = "ActivateUnit", Value = 126)]
            ActivateUnit = 126,
            [global::ProtoBuf.ProtoEnum(Name = "ActivateUnitResult", Value = 127)]
            ActivateUnitResult = 127,
            /// <summary>
            /// DoEventComamnd is the first value of 128 or more. A varint holds up to 127 in one
            /// byte and needs two bytes from 128 through 16383, a range that covers every member
            /// from here on.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "DoEventComamnd", Value = 128)]
            DoEventComamnd = 128,
            [global::ProtoBuf.ProtoEnum(Name = "UnitShotSkill", Value = 129)]
            UnitShotSkill = 129,
            [global::ProtoBuf.ProtoEnum(Name = "ItemsUpdated", Value = 130)]
            ItemsUpdated = 130,
            [global::ProtoBuf.ProtoEnum(Name = "SkillsUpdated", Value = 131)]
            SkillsUpdated = 131,
            /// <summary>
            /// Many kinds from here on come in adjacent pairs, where the name ending in Result
            /// takes the next number, as with JoinRoom 132 and JoinRoomResult 133.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "JoinRoom", Value = 132)]
            JoinRoom = 132,
            [global::ProtoBuf.ProtoEnum(Name = "JoinRoomResult", Value = 133)]
            JoinRoomResult = 133,
            [global::ProtoBuf.ProtoEnum(Name = "PlayerJoined", Value = 134)]
            PlayerJoined = 134,
            [global::ProtoBuf.ProtoEnum(Name = "PlayerLeft", Value = 135)]
            PlayerLeft = 135,
            [global::ProtoBuf.ProtoEnum(Name = "GotEventCommand", Value = 136)]
            GotEventCommand = 136,
            [global::ProtoBuf.ProtoEnum(Name = "UnitTouched", Value = 137)]
            UnitTouched = 137,
            [global::ProtoBuf.ProtoEnum(Name = "NPCCommandReply", Value = 138)]
            NPCCommandReply = 138,
            [global::ProtoBuf.ProtoEnum(Name = "RoomPlayerUpdated", Value = 139)]
            RoomPlayerUpdated = 139,
            [global::ProtoBuf.ProtoEnum(Name = "UseGameItem", Value = 140)]
            UseGameItem = 140,
            [global::ProtoBuf.ProtoEnum(Name = "FireGameEvent", Value = 141)]
            FireGameEvent = 141,
            [global::ProtoBuf.ProtoEnum(Name = "SetQuickSlot", Value = 142)]
            SetQuickSlot = 142,
            [global::ProtoBuf.ProtoEnum(Name = "DropItemAdded", Value = 143)]
            DropItemAdded = 143,
            [global::ProtoBuf.ProtoEnum(Name = "DropItemRemoved", Value = 144)]
            DropItemRemoved = 144,
            [global::ProtoBuf.ProtoEnum(Name = "BagItemUpdated", Value = 145)]
            BagItemUpdated = 145,
            [global::ProtoBuf.ProtoEnum(Name = "SkillUpdated", Value = 146)]
            SkillUpdated = 146,
            [global::ProtoBuf.ProtoEnum(Name = "VariableUpdated", Value = 147)]
            VariableUpdated = 147,
            [global::ProtoBuf.ProtoEnum(Name = "GetDropItem", Value = 148)]
            GetDropItem = 148,
            [global::ProtoBuf.ProtoEnum(Name = "GetDropItemResult", Value = 149)]
            GetDropItemResult = 149,
            [global::ProtoBuf.ProtoEnum(Name = "DropBagItem", Value = 150)]
            DropBagItem = 150,
            [global::ProtoBuf.ProtoEnum(Name = "DropBagItemResult", Value = 151)]
            DropBagItemResult = 151,
            [global::ProtoBuf.ProtoEnum(Name = "UseGameCashMoney", Value = 152)]
            UseGameCashMoney = 152,
            [global::ProtoBuf.ProtoEnum(Name = "UseGameCashMoneyResult", Value = 153)]
            UseGameCashMoneyResult = 153,
            [global::ProtoBuf.ProtoEnum(Name = "PlayerUpdated", Value = 154)]
            PlayerUpdated = 154,
            [global::ProtoBuf.ProtoEnum(Name = "FieldUpdated", Value = 155)]
            FieldUpdated = 155,
            /// <summary>
            /// The friend kinds run as such pairs from AddFriend 156 through MessageFriendResult
            /// 171.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "AddFriend", Value = 156)]
            AddFriend = 156,
            [global::ProtoBuf.ProtoEnum(Name = "AddFriendResult", Value = 157)]
            AddFriendResult = 157,
            [global::ProtoBuf.ProtoEnum(Name = "GetFriends", Value = 158)]
            GetFriends = 158,
            [global::ProtoBuf.ProtoEnum(Name = "GetFriendsResult", Value = 159)]
            GetFriendsResult = 159,
            [global::ProtoBuf.ProtoEnum(Name = "RemoveFriend", Value = 160)]
            RemoveFriend = 160,
            [global::ProtoBuf.ProtoEnum(Name = "RemoveFriendResult", Value = 161)]
            RemoveFriendResult = 161,
            [global::ProtoBuf.ProtoEnum(Name = "FollowFriend", Value = 162)]
            FollowFriend = 162,
            [global::ProtoBuf.ProtoEnum(Name = "FollowFriendResult", Value = 163)]
            FollowFriendResult = 163,
            [global::ProtoBuf.ProtoEnum(Name = "InviteFriend", Value = 164)]
            InviteFriend = 164,
            [global::ProtoBuf.ProtoEnum(Name = "InviteFriendResult", Value = 165)]
            InviteFriendResult = 165,
            [global::ProtoBuf.ProtoEnum(Name = "SearchPlayer", Value = 166)]
            SearchPlayer = 166,
            [global::ProtoBuf.ProtoEnum(Name = "SearchPlayerResult", Value = 167)]
            SearchPlayerResult = 167,
            [global::ProtoBuf.ProtoEnum(Name = "GetPlayerInfo", Value = 168)]
            GetPlayerInfo = 168,
            [global::ProtoBuf.ProtoEnum(Name = "GetPlayerInfoResult", Value = 169)]
            GetPlayerInfoResult = 169,
            [global::ProtoBuf.ProtoEnum(Name = "MessageFriend", Value = 170)]
            MessageFriend = 170,
            [global::ProtoBuf.ProtoEnum(Name = "MessageFriendResult", Value = 171)]
            MessageFriendResult = 171,
            [global::ProtoBuf.ProtoEnum(Name = "BuyCashItem", Value = 172)]
            BuyCashItem = 172,
            [global::ProtoBuf.ProtoEnum(Name = "BuyCashItemResult", Value = 173)]
            BuyCashItemResult = 173,
            [global::ProtoBuf.ProtoEnum(Name = "TimerUpdated", Value = 174)]
            TimerUpdated = 174,
            [global::ProtoBuf.ProtoEnum(Name = "BuyNPCItem", Value = 175)]
            BuyNPCItem = 175,
            [global::ProtoBuf.ProtoEnum(Name = "BuyNPCItemResult", Value = 176)]
            BuyNPCItemResult = 176,
            [global::ProtoBuf.ProtoEnum(Name = "UnitTouchedResult", Value = 177)]
            UnitTouchedResult = 177,
            /// <summary>
            /// TradeRequest 178 through TradeCommand 185 mixes pairs with single kinds, such as
            /// TradeDestroy 182 and TradeRefresh 183, which have no Result partner.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "TradeRequest", Value = 178)]
            TradeRequest = 178,
            [global::ProtoBuf.ProtoEnum(Name = "TradeRequestResult", Value = 179)]
            TradeRequestResult = 179,
            [global::ProtoBuf.ProtoEnum(Name = "TradeRequestReply", Value = 180)]
            TradeRequestReply = 180,
            [global::ProtoBuf.ProtoEnum(Name = "TradeRequestReplyResult", Value = 181)]
            TradeRequestReplyResult = 181,
            [global::ProtoBuf.ProtoEnum(Name = "TradeDestroy", Value = 182)]
            TradeDestroy = 182,
            [global::ProtoBuf.ProtoEnum(Name = "TradeRefresh", Value = 183)]
            TradeRefresh = 183,
            [global::ProtoBuf.ProtoEnum(Name = "TradePutItem", Value = 184)]
            TradePutItem = 184,
            [global::ProtoBuf.ProtoEnum(Name = "TradeCommand", Value = 185)]
            TradeCommand = 185,
            [global::ProtoBuf.ProtoEnum(Name = "PlayCommonEvent", Value = 186)]
            PlayCommonEvent = 186,
            [global::ProtoBuf.ProtoEnum(Name = "GetStats", Value = 187)]
            GetStats = 187,
            [global::ProtoBuf.ProtoEnum(Name = "GetStatsResult", Value = 188)]
            GetStatsResult = 188,
            [global::ProtoBuf.ProtoEnum(Name = "SellNPCItem", Value = 189)]
            SellNPCItem = 189,
            [global::ProtoBuf.ProtoEnum(Name = "SellNPCItemResult", Value = 190)]
            SellNPCItemResult = 190,
            /// <summary>
            /// Party kinds occupy 191 through 199, and each one pairs with a Result except
            /// PartyUpdated 199.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "CreateParty", Value = 191)]
            CreateParty = 191,
            [global::ProtoBuf.ProtoEnum(Name = "CreatePartyResult", Value = 192)]
            CreatePartyResult = 192,
            [global::ProtoBuf.ProtoEnum(Name = "SearchParty", Value = 193)]
            SearchParty = 193,
            [global::ProtoBuf.ProtoEnum(Name = "SearchPartyResult", Value = 194)]
            SearchPartyResult = 194,
            [global::ProtoBuf.ProtoEnum(Name = "LeaveParty", Value = 195)]
            LeaveParty = 195,
            [global::ProtoBuf.ProtoEnum(Name = "LeavePartyResult", Value = 196)]
            LeavePartyResult = 196,
            [global::ProtoBuf.ProtoEnum(Name = "JoinParty", Value = 197)]
            JoinParty = 197,
            [global::ProtoBuf.ProtoEnum(Name = "JoinPartyResult", Value = 198)]
            JoinPartyResult = 198,
            [global::ProtoBuf.ProtoEnum(Name = "PartyUpdated", Value = 199)]
            PartyUpdated = 199,
            [global::ProtoBuf.ProtoEnum(Name = "GetRankings", Value = 200)]
            GetRankings = 200,
            [global::ProtoBuf.ProtoEnum(Name = "GetRankingsResult", Value = 201)]
            GetRankingsResult = 201,
            [global::ProtoBuf.ProtoEnum(Name = "GetCollection", Value = 202)]
            GetCollection = 202,
            [global::ProtoBuf.ProtoEnum(Name = "GetCollectionResult", Value = 203)]
            GetCollectionResult = 203,
            [global::ProtoBuf.ProtoEnum(Name = "CompleteCollection", Value = 204)]
            CompleteCollection = 204,
            [global::ProtoBuf.ProtoEnum(Name = "CompleteCollectionResult", Value = 205)]
            CompleteCollectionResult = 205,
            [global::ProtoBuf.ProtoEnum(Name = "PurchaseCompleted", Value = 206)]
            PurchaseCompleted = 206,
            /// <summary>
            /// Clan kinds run from GetClan 207 to GetMyClansResult 229, and ClanSay 211 has no
            /// Result partner. JoinClan 258 and KickClanPlayer 269 appear later in the list,
            /// outside this block.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "GetClan", Value = 207)]
            GetClan = 207,
            [global::ProtoBuf.ProtoEnum(Name = "GetClanResult", Value = 208)]
            GetClanResult = 208,
            [global::ProtoBuf.ProtoEnum(Name = "SearchClans", Value = 209)]
            SearchClans = 209,
            [global::ProtoBuf.ProtoEnum(Name = "SearchClansResult", Value = 210)]
            SearchClansResult = 210,
            [global::ProtoBuf.ProtoEnum(Name = "ClanSay", Value = 211)]
            ClanSay = 211,
            [global::ProtoBuf.ProtoEnum(Name = "DestroyClan", Value = 212)]
            DestroyClan = 212,
            [global::ProtoBuf.ProtoEnum(Name = "DestroyClanResult", Value = 213)]
            DestroyClanResult = 213,
            [global::ProtoBuf.ProtoEnum(Name = "ChangeClanDesc", Value = 214)]
            ChangeClanDesc = 214,
            [global::ProtoBuf.ProtoEnum(Name = "ChangeClanDescResult", Value = 215)]
            ChangeClanDescResult = 215,
            [global::ProtoBuf.ProtoEnum(Name = "ChangeClanNotice", Value = 216)]
            ChangeClanNotice = 216,
            [global::ProtoBuf.ProtoEnum(Name = "ChangeClanNoticeResult", Value = 217)]
            ChangeClanNoticeResult = 217,
            [global::ProtoBuf.ProtoEnum(Name = "GiveClan", Value = 218)]
            GiveClan = 218,
            [global::ProtoBuf.ProtoEnum(Name = "GiveClanResult", Value = 219)]
            GiveClanResult = 219,
            [global::ProtoBuf.ProtoEnum(Name = "SetClanRole", Value = 220)]
            SetClanRole = 220,
            [global::ProtoBuf.ProtoEnum(Name = "SetClanRoleResult", Value = 221)]
            SetClanRoleResult = 221,
            [global::ProtoBuf.ProtoEnum(Name = "CreateClan", Value = 222)]
            CreateClan = 222,
            [global::ProtoBuf.ProtoEnum(Name = "CreateClanResult", Value = 223)]
            CreateClanResult = 223,
            [global::ProtoBuf.ProtoEnum(Name = "LeaveClan", Value = 224)]
            LeaveClan = 224,
            [global::ProtoBuf.ProtoEnum(Name = "LeaveClanResult", Value = 225)]
            LeaveClanResult = 225,
            [global::ProtoBuf.ProtoEnum(Name = "InviteClan", Value = 226)]
            InviteClan = 226,
            [global::ProtoBuf.ProtoEnum(Name = "InviteClanResult", Value = 227)]
            InviteClanResult = 227,
            [global::ProtoBuf.ProtoEnum(Name = "GetMyClans", Value = 228)]
            GetMyClans = 228,
            [global::ProtoBuf.ProtoEnum(Name = "GetMyClansResult", Value = 229)]
            GetMyClansResult = 229,
            /// <summary>
            /// Alert 230 and Disconnected 231 have no paired Result member.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "Alert", Value = 230)]
            Alert = 230,
            [global::ProtoBuf.ProtoEnum(Name = "Disconnected", Value = 231)]
            Disconnected = 231,
            [global::ProtoBuf.ProtoEnum(Name = "UnitKnockbacked", Value = 232)]
            UnitKnockbacked = 232,
            [global::ProtoBuf.ProtoEnum(Name = "UnitSturned", Value = 233)]
            UnitSturned = 233,
            [global::ProtoBuf.ProtoEnum(Name = "ResetPosition", Value = 234)]
            ResetPosition = 234,
            [global::ProtoBuf.ProtoEnum(Name = "SwapGameItem", Value = 235)]
            SwapGameItem = 235,
            /// <summary>
            /// GetStorage 236, PutStorage 238 and TakeStorage 240 each pair with a Result.
            /// SwapGameItem 235, just before them, has none.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "GetStorage", Value = 236)]
            GetStorage = 236,
            [global::ProtoBuf.ProtoEnum(Name = "GetStorageResult", Value = 237)]
            GetStorageResult = 237,
            [global::ProtoBuf.ProtoEnum(Name = "PutStorage", Value = 238)]
            PutStorage = 238,
            [global::ProtoBuf.ProtoEnum(Name = "PutStorageResult", Value = 239)]
            PutStorageResult = 239,
            [global::ProtoBuf.ProtoEnum(Name = "TakeStorage", Value = 240)]
            TakeStorage = 240,
            [global::ProtoBuf.ProtoEnum(Name = "TakeStorageResult", Value = 241)]
            TakeStorageResult = 241,
            /// <summary>
            /// Exchange kinds fill 242 through 255 as seven request-and-Result pairs.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "SearchExchangeItems", Value = 242)]
            SearchExchangeItems = 242,
            [global::ProtoBuf.ProtoEnum(Name = "SearchExchangeItemsResult", Value = 243)]
            SearchExchangeItemsResult = 243,
            [global::ProtoBuf.ProtoEnum(Name = "BuyExchangeItem", Value = 244)]
            BuyExchangeItem = 244,
            [global::ProtoBuf.ProtoEnum(Name = "BuyExchangeItemResult", Value = 245)]
            BuyExchangeItemResult = 245,
            [global::ProtoBuf.ProtoEnum(Name = "GetMyExchangeItems", Value = 246)]
            GetMyExchangeItems = 246,
            [global::ProtoBuf.ProtoEnum(Name = "GetMyExchangeItemsResult", Value = 247)]
            GetMyExchangeItemsResult = 247,
            [global::ProtoBuf.ProtoEnum(Name = "GetExchangeItemPriceInfo", Value = 248)]
            GetExchangeItemPriceInfo = 248,
            [global::ProtoBuf.ProtoEnum(Name = "GetExchangeItemPriceInfoResult", Value = 249)]
            GetExchangeItemPriceInfoResult = 249,
            [global::ProtoBuf.ProtoEnum(Name = "PutExchangeItem", Value = 250)]
            PutExchangeItem = 250,
            [global::ProtoBuf.ProtoEnum(Name = "PutExchangeItemResult", Value = 251)]
            PutExchangeItemResult = 251,
            [global::ProtoBuf.ProtoEnum(Name = "CancelExchangeItem", Value = 252)]
            CancelExchangeItem = 252,
            [global::ProtoBuf.ProtoEnum(Name = "CancelExchangeItemResult", Value = 253)]
            CancelExchangeItemResult = 253,
            [global::ProtoBuf.ProtoEnum(Name = "ReceiveSettlementExchangeItem", Value = 254)]
            ReceiveSettlementExchangeItem = 254,
            [global::ProtoBuf.ProtoEnum(Name = "ReceiveSettlementExchangeItemResult", Value = 255)]
            ReceiveSettlementExchangeItemResult = 255,
            /// <summary>
            /// JoinChannel 256 and GetChannels 262 pair with Result members, and so do JoinClan 258
            /// and AllowJoinRequest 260, which sit between them.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "JoinChannel", Value = 256)]
            JoinChannel = 256,
            [global::ProtoBuf.ProtoEnum(Name = "JoinChannelResult", Value = 257)]
            JoinChannelResult = 257,
            [global::ProtoBuf.ProtoEnum(Name = "JoinClan", Value = 258)]
            JoinClan = 258,
            [global::ProtoBuf.ProtoEnum(Name = "JoinClanResult", Value = 259)]
            JoinClanResult = 259,
            [global::ProtoBuf.ProtoEnum(Name = "AllowJoinRequest", Value = 260)]
            AllowJoinRequest = 260,
            [global::ProtoBuf.ProtoEnum(Name = "AllowJoinRequestResult", Value = 261)]
            AllowJoinRequestResult = 261,
            [global::ProtoBuf.ProtoEnum(Name = "GetChannels", Value = 262)]
            GetChannels = 262,
            [global::ProtoBuf.ProtoEnum(Name = "GetChannelsResult", Value = 263)]
            GetChannelsResult = 263,
            /// <summary>
            /// GetMailbox 264 and ReadMail 266 pair with Result members. ReloadScript 268 and
            /// MarkBadgeRead 271 do not.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "GetMailbox", Value = 264)]
            GetMailbox = 264,
            [global::ProtoBuf.ProtoEnum(Name = "GetMailboxResult", Value = 265)]
            GetMailboxResult = 265,
            [global::ProtoBuf.ProtoEnum(Name = "ReadMail", Value = 266)]
            ReadMail = 266,
            [global::ProtoBuf.ProtoEnum(Name = "ReadMailResult", Value = 267)]
            ReadMailResult = 267,
            [global::ProtoBuf.ProtoEnum(Name = "ReloadScript", Value = 268)]
            ReloadScript = 268,
            [global::ProtoBuf.ProtoEnum(Name = "KickClanPlayer", Value = 269)]
            KickClanPlayer = 269,
            [global::ProtoBuf.ProtoEnum(Name = "KickClanPlayerResult", Value = 270)]
            KickClanPlayerResult = 270,
            [global::ProtoBuf.ProtoEnum(Name = "MarkBadgeRead", Value = 271)]
            MarkBadgeRead = 271,
            [global::ProtoBuf.ProtoEnum(Name = "ItemUpdated", Value = 272)]
            ItemUpdated = 272,
            [global::ProtoBuf.ProtoEnum(Name = "PlayerEndGame", Value = 273)]
            PlayerEndGame = 273,
            [global::ProtoBuf.ProtoEnum(Name = "RoomPlayerScoreUpdated", Value = 274)]
            RoomPlayerScoreUpdated = 274,
            [global::ProtoBuf.ProtoEnum(Name = "PacketGathering", Value = 275)]
            PacketGathering = 275,
            /// <summary>
            /// After PacketGathering 275, the values 276 and 277 are unused, so WatchADStarted is
            /// 278.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "WatchADStarted", Value = 278)]
            WatchADStarted = 278,
            [global::ProtoBuf.ProtoEnum(Name = "WatchADStopped", Value = 279)]
            WatchADStopped = 279,
            [global::ProtoBuf.ProtoEnum(Name = "PutTradeStorage", Value = 280)]
            PutTradeStorage = 280,
            [global::ProtoBuf.ProtoEnum(Name = "PutTradeStorageResult", Value = 281)]
            PutTradeStorageResult = 281,
            [global::ProtoBuf.ProtoEnum(Name = "GetEventPageItem", Value = 282)]
            GetEventPageItem = 282,
            [global::ProtoBuf.ProtoEnum(Name = "GetEventPageItemResult", Value = 283)]
            GetEventPageItemResult = 283,
            /// <summary>
            /// This block is numbered 1001 to 1008, far above the rest, yet it is declared before
            /// the 301 block. Source order has no effect on the values, which come only from the
            /// explicit numbers.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "JoinUseMapRoom", Value = 1001)]
            JoinUseMapRoom = 1001,
            [global::ProtoBuf.ProtoEnum(Name = "JoinUseMapRoomResult", Value = 1002)]
            JoinUseMapRoomResult = 1002,
            [global::ProtoBuf.ProtoEnum(Name = "SayUseMapRoom", Value = 1003)]
            SayUseMapRoom = 1003,
            [global::ProtoBuf.ProtoEnum(Name = "MoveSlotUseMapRoom", Value = 1004)]
            MoveSlotUseMapRoom = 1004,
            [global::ProtoBuf.ProtoEnum(Name = "StartUseMapRoom", Value = 1005)]
            StartUseMapRoom = 1005,
            [global::ProtoBuf.ProtoEnum(Name = "UseMapRoomUpdated", Value = 1006)]
            UseMapRoomUpdated = 1006,
            [global::ProtoBuf.ProtoEnum(Name = "LeaveUseMapRoom", Value = 1007)]
            LeaveUseMapRoom = 1007,
            [global::ProtoBuf.ProtoEnum(Name = "KickedFromUseMapRoom", Value = 1008)]
            KickedFromUseMapRoom = 1008,
            /// <summary>
            /// SkillCommandHit 301 through SkillCommandHitOut 304 form the last block. Values 284
            /// to 300 and 305 to 1000 are unused.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "SkillCommandHit", Value = 301)]
            SkillCommandHit = 301,
            [global::ProtoBuf.ProtoEnum(Name = "SkillCommandEnd", Value = 302)]
            SkillCommandEnd = 302,
            [global::ProtoBuf.ProtoEnum(Name = "SkillCommandType", Value = 303)]
            SkillCommandType = 303,
            /// <summary>
            /// The last member has no trailing comma, so a member added after it needs a comma here
            /// first.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "SkillCommandHitOut", Value = 304)]
            SkillCommandHitOut = 304
        
        }
  
    }
}
