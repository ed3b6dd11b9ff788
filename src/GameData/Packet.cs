/*
 * Defines the envelope message exchanged as a protobuf-net Packet: an unsigned id, a required type
 * code from PacketType, an extension type string, two opaque byte arrays and a player ID.
 * PacketType fixes the numeric code for each message kind, many of them as a request code followed
 * right away by a Result code, and it ends with aliases that reuse existing codes under other
 * names. This class decodes none of the byte arrays, so both ends must agree on the type numbers.
 */
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
    [global::System.Serializable, ProtoContract(Name="Packet")]
    public class Packet : IExtensible
    {
        /// <summary>
        /// Numeric values, not member names, go on the wire as varints, so a value already in use
        /// must not be renumbered and a new kind needs a free value. Declaration order has no
        /// effect, so the 1001–1008 block can sit before 301–304.
        /// </summary>
        [ProtoContract(Name="Type")]
        public enum PacketType
        {
            /// <summary>
            /// Codes 100 to 102 are declared, then the list jumps to 113; 103 to 112 have no
            /// member.
            /// </summary>
            [ProtoEnum(Name="Login", Value=100)]
            Login = 100,
            [ProtoEnum(Name="LoginResult", Value=101)]
            LoginResult = 101,
            [ProtoEnum(Name="Ping", Value=102)]
            Ping = 102,
            [ProtoEnum(Name="Say", Value=113)]
            Say = 113,
            [ProtoEnum(Name="WelcomeField", Value=114)]
            WelcomeField = 114,
            [ProtoEnum(Name="UnitJoined", Value=115)]
            UnitJoined = 115,
            [ProtoEnum(Name="UnitLeft", Value=116)]
            UnitLeft = 116,
            [ProtoEnum(Name="UnitMove", Value=117)]
            UnitMove = 117,
            [ProtoEnum(Name="UnitUpdated", Value=118)]
            UnitUpdated = 118,
            [ProtoEnum(Name="UnitUpdatedmand", Value=119)]
            UnitUpdatedmand = 119,
            [ProtoEnum(Name="UpdatePushToken", Value=120)]
            UpdatePushToken = 120,
            [ProtoEnum(Name="UnitAttacked", Value=121)]
            UnitAttacked = 121,
            /// <summary>
            /// UnitAttacked is 121 and UnitKilled 123; 122 and 124 have no member.
            /// </summary>
            [ProtoEnum(Name="UnitKilled", Value=123)]
            UnitKilled = 123,
            [ProtoEnum(Name="SendCenterLabel", Value=125)]
            SendCenterLabel = 125,
            /// <summary>
            /// The common pairing: a request at n and its Result at n + 1, here 126 and 127.
            /// </summary>
            [ProtoEnum(Name="ActivateUnit", Value=126)]
            ActivateUnit = 126,
            [ProtoEnum(Name="ActivateUnitResult", Value=127)]
            ActivateUnitResult = 127,
            /// <summary>
            /// From 128 on, the type code needs two varint bytes instead of one.
            /// </summary>
            [ProtoEnum(Name="DoEventComamnd", Value=128)]
            DoEventComamnd = 128,
            [ProtoEnum(Name="UnitShotSkill", Value=129)]
            UnitShotSkill = 129,
            [ProtoEnum(Name="ItemsUpdated", Value=130)]
            ItemsUpdated = 130,
            [ProtoEnum(Name="SkillsUpdated", Value=131)]
            SkillsUpdated = 131,
            [ProtoEnum(Name="JoinRoom", Value=132)]
            JoinRoom = 132,
            [ProtoEnum(Name="JoinRoomResult", Value=133)]
            JoinRoomResult = 133,
            [ProtoEnum(Name="PlayerJoined", Value=134)]
            PlayerJoined = 134,
            [ProtoEnum(Name="PlayerLeft", Value=135)]
            PlayerLeft = 135,
            [ProtoEnum(Name="GotEventCommand", Value=136)]
            GotEventCommand = 136,
            [ProtoEnum(Name="UnitTouched", Value=137)]
            UnitTouched = 137,
            [ProtoEnum(Name="NPCCommandReply", Value=138)]
            NPCCommandReply = 138,
            [ProtoEnum(Name="RoomPlayerUpdated", Value=139)]
            RoomPlayerUpdated = 139,
            [ProtoEnum(Name="UseGameItem", Value=140)]
            UseGameItem = 140,
            [ProtoEnum(Name="FireGameEvent", Value=141)]
            FireGameEvent = 141,
            [ProtoEnum(Name="SetQuickSlot", Value=142)]
            SetQuickSlot = 142,
            [ProtoEnum(Name="DropItemAdded", Value=143)]
            DropItemAdded = 143,
            [ProtoEnum(Name="DropItemRemoved", Value=144)]
            DropItemRemoved = 144,
            [ProtoEnum(Name="BagItemUpdated", Value=145)]
            BagItemUpdated = 145,
            [ProtoEnum(Name="SkillUpdated", Value=146)]
            SkillUpdated = 146,
            [ProtoEnum(Name="VariableUpdated", Value=147)]
            VariableUpdated = 147,
            [ProtoEnum(Name="GetDropItem", Value=148)]
            GetDropItem = 148,
            [ProtoEnum(Name="GetDropItemResult", Value=149)]
            GetDropItemResult = 149,
            [ProtoEnum(Name="DropBagItem", Value=150)]
            DropBagItem = 150,
            [ProtoEnum(Name="DropBagItemResult", Value=151)]
            DropBagItemResult = 151,
            [ProtoEnum(Name="UseGameCashMoney", Value=152)]
            UseGameCashMoney = 152,
            [ProtoEnum(Name="UseGameCashMoneyResult", Value=153)]
            UseGameCashMoneyResult = 153,
            [ProtoEnum(Name="PlayerUpdated", Value=154)]
            PlayerUpdated = 154,
            [ProtoEnum(Name="FieldUpdated", Value=155)]
            FieldUpdated = 155,
            /// <summary>
            /// The friend codes 156–171 are all request/Result pairs, each starting on an even
            /// value.
            /// </summary>
            [ProtoEnum(Name="AddFriend", Value=156)]
            AddFriend = 156,
            [ProtoEnum(Name="AddFriendResult", Value=157)]
            AddFriendResult = 157,
            [ProtoEnum(Name="GetFriends", Value=158)]
            GetFriends = 158,
            [ProtoEnum(Name="GetFriendsResult", Value=159)]
            GetFriendsResult = 159,
            [ProtoEnum(Name="RemoveFriend", Value=160)]
            RemoveFriend = 160,
            [ProtoEnum(Name="RemoveFriendResult", Value=161)]
            RemoveFriendResult = 161,
            [ProtoEnum(Name="FollowFriend", Value=162)]
            FollowFriend = 162,
            [ProtoEnum(Name="FollowFriendResult", Value=163)]
            FollowFriendResult = 163,
            [ProtoEnum(Name="InviteFriend", Value=164)]
            InviteFriend = 164,
            [ProtoEnum(Name="InviteFriendResult", Value=165)]
            InviteFriendResult = 165,
            [ProtoEnum(Name="SearchPlayer", Value=166)]
            SearchPlayer = 166,
            [ProtoEnum(Name="SearchPlayerResult", Value=167)]
            SearchPlayerResult = 167,
            [ProtoEnum(Name="GetPlayerInfo", Value=168)]
            GetPlayerInfo = 168,
            [ProtoEnum(Name="GetPlayerInfoResult", Value=169)]
            GetPlayerInfoResult = 169,
            [ProtoEnum(Name="MessageFriend", Value=170)]
            MessageFriend = 170,
            [ProtoEnum(Name="MessageFriendResult", Value=171)]
            MessageFriendResult = 171,
            [ProtoEnum(Name="BuyCashItem", Value=172)]
            BuyCashItem = 172,
            [ProtoEnum(Name="BuyCashItemResult", Value=173)]
            BuyCashItemResult = 173,
            [ProtoEnum(Name="TimerUpdated", Value=174)]
            TimerUpdated = 174,
            [ProtoEnum(Name="BuyNPCItem", Value=175)]
            BuyNPCItem = 175,
            [ProtoEnum(Name="BuyNPCItemResult", Value=176)]
            BuyNPCItemResult = 176,
            [ProtoEnum(Name="UnitTouchedResult", Value=177)]
            UnitTouchedResult = 177,
            /// <summary>
            /// Trade codes mix pairs and single codes: 178/179 and 180/181 are pairs, while
            /// TradeDestroy through TradeCommand (182–185) have no Result member.
            /// </summary>
            [ProtoEnum(Name="TradeRequest", Value=178)]
            TradeRequest = 178,
            [ProtoEnum(Name="TradeRequestResult", Value=179)]
            TradeRequestResult = 179,
            [ProtoEnum(Name="TradeRequestReply", Value=180)]
            TradeRequestReply = 180,
            [ProtoEnum(Name="TradeRequestReplyResult", Value=181)]
            TradeRequestReplyResult = 181,
            [ProtoEnum(Name="TradeDestroy", Value=182)]
            TradeDestroy = 182,
            [ProtoEnum(Name="TradeRefresh", Value=183)]
            TradeRefresh = 183,
            [ProtoEnum(Name="TradePutItem", Value=184)]
            TradePutItem = 184,
            [ProtoEnum(Name="TradeCommand", Value=185)]
            TradeCommand = 185,
            [ProtoEnum(Name="PlayCommonEvent", Value=186)]
            PlayCommonEvent = 186,
            /// <summary>
            /// Here a pair starts on an odd value, GetStats 187 and GetStatsResult 188, so whether
            /// a code is a request or a result can't be told from parity.
            /// </summary>
            [ProtoEnum(Name="GetStats", Value=187)]
            GetStats = 187,
            [ProtoEnum(Name="GetStatsResult", Value=188)]
            GetStatsResult = 188,
            [ProtoEnum(Name="SellNPCItem", Value=189)]
            SellNPCItem = 189,
            [ProtoEnum(Name="SellNPCItemResult", Value=190)]
            SellNPCItemResult = 190,
            /// <summary>
            /// Party requests pair up from 191 to 198; PartyUpdated (199) stands alone.
            /// </summary>
            [ProtoEnum(Name="CreateParty", Value=191)]
            CreateParty = 191,
            [ProtoEnum(Name="CreatePartyResult", Value=192)]
            CreatePartyResult = 192,
            [ProtoEnum(Name="SearchParty", Value=193)]
            SearchParty = 193,
            [ProtoEnum(Name="SearchPartyResult", Value=194)]
            SearchPartyResult = 194,
            [ProtoEnum(Name="LeaveParty", Value=195)]
            LeaveParty = 195,
            [ProtoEnum(Name="LeavePartyResult", Value=196)]
            LeavePartyResult = 196,
            [ProtoEnum(Name="JoinParty", Value=197)]
            JoinParty = 197,
            [ProtoEnum(Name="JoinPartyResult", Value=198)]
            JoinPartyResult = 198,
            [ProtoEnum(Name="PartyUpdated", Value=199)]
            PartyUpdated = 199,
            [ProtoEnum(Name="GetRankings", Value=200)]
            GetRankings = 200,
            [ProtoEnum(Name="GetRankingsResult", Value=201)]
            GetRankingsResult = 201,
            [ProtoEnum(Name="GetCollection", Value=202)]
            GetCollection = 202,
            [ProtoEnum(Name="GetCollectionResult", Value=203)]
            GetCollectionResult = 203,
            [ProtoEnum(Name="CompleteCollection", Value=204)]
            CompleteCollection = 204,
            [ProtoEnum(Name="CompleteCollectionResult", Value=205)]
            CompleteCollectionResult = 205,
            [ProtoEnum(Name="PurchaseCompleted", Value=206)]
            PurchaseCompleted = 206,
            [ProtoEnum(Name="GetClan", Value=207)]
            GetClan = 207,
            [ProtoEnum(Name="GetClanResult", Value=208)]
            GetClanResult = 208,
            [ProtoEnum(Name="SearchClans", Value=209)]
            SearchClans = 209,
            [ProtoEnum(Name="SearchClansResult", Value=210)]
            SearchClansResult = 210,
            /// <summary>
            /// ClanSay (211) has no Result, so the pairs after it start on even values again:
            /// DestroyClan 212, DestroyClanResult 213.
            /// </summary>
            [ProtoEnum(Name="ClanSay", Value=211)]
            ClanSay = 211,
            [ProtoEnum(Name="DestroyClan", Value=212)]
            DestroyClan = 212,
            [ProtoEnum(Name="DestroyClanResult", Value=213)]
            DestroyClanResult = 213,
            [ProtoEnum(Name="ChangeClanDesc", Value=214)]
            ChangeClanDesc = 214,
            [ProtoEnum(Name="ChangeClanDescResult", Value=215)]
            ChangeClanDescResult = 215,
            [ProtoEnum(Name="ChangeClanNotice", Value=216)]
            ChangeClanNotice = 216,
            [ProtoEnum(Name="ChangeClanNoticeResult", Value=217)]
            ChangeClanNoticeResult = 217,
            [ProtoEnum(Name="GiveClan", Value=218)]
            GiveClan = 218,
            [ProtoEnum(Name="GiveClanResult", Value=219)]
            GiveClanResult = 219,
            [ProtoEnum(Name="SetClanRole", Value=220)]
            SetClanRole = 220,
            [ProtoEnum(Name="SetClanRoleResult", Value=221)]
            SetClanRoleResult = 221,
            [ProtoEnum(Name="CreateClan", Value=222)]
            CreateClan = 222,
            [ProtoEnum(Name="CreateClanResult", Value=223)]
            CreateClanResult = 223,
            [ProtoEnum(Name="LeaveClan", Value=224)]
            LeaveClan = 224,
            [ProtoEnum(Name="LeaveClanResult", Value=225)]
            LeaveClanResult = 225,
            [ProtoEnum(Name="InviteClan", Value=226)]
            InviteClan = 226,
            [ProtoEnum(Name="InviteClanResult", Value=227)]
            InviteClanResult = 227,
            [ProtoEnum(Name="GetMyClans", Value=228)]
            GetMyClans = 228,
            [ProtoEnum(Name="GetMyClansResult", Value=229)]
            GetMyClansResult = 229,
            [ProtoEnum(Name="Alert", Value=230)]
            Alert = 230,
            [ProtoEnum(Name="Disconnected", Value=231)]
            Disconnected = 231,
            [ProtoEnum(Name="UnitKnockbacked", Value=232)]
            UnitKnockbacked = 232,
            [ProtoEnum(Name="UnitSturned", Value=233)]
            UnitSturned = 233,
            [ProtoEnum(Name="ResetPosition", Value=234)]
            ResetPosition = 234,
            [ProtoEnum(Name="SwapGameItem", Value=235)]
            SwapGameItem = 235,
            [ProtoEnum(Name="GetStorage", Value=236)]
            GetStorage = 236,
            [ProtoEnum(Name="GetStorageResult", Value=237)]
            GetStorageResult = 237,
            [ProtoEnum(Name="PutStorage", Value=238)]
            PutStorage = 238,
            [ProtoEnum(Name="PutStorageResult", Value=239)]
            PutStorageResult = 239,
            [ProtoEnum(Name="TakeStorage", Value=240)]
            TakeStorage = 240,
            [ProtoEnum(Name="TakeStorageResult", Value=241)]
            TakeStorageResult = 241,
            [ProtoEnum(Name="SearchExchangeItems", Value=242)]
            SearchExchangeItems = 242,
            [ProtoEnum(Name="SearchExchangeItemsResult", Value=243)]
            SearchExchangeItemsResult = 243,
            [ProtoEnum(Name="BuyExchangeItem", Value=244)]
            BuyExchangeItem = 244,
            [ProtoEnum(Name="BuyExchangeItemResult", Value=245)]
            BuyExchangeItemResult = 245,
            [ProtoEnum(Name="GetMyExchangeItems", Value=246)]
            GetMyExchangeItems = 246,
            [ProtoEnum(Name="GetMyExchangeItemsResult", Value=247)]
            GetMyExchangeItemsResult = 247,
            [ProtoEnum(Name="GetExchangeItemPriceInfo", Value=248)]
            GetExchangeItemPriceInfo = 248,
            [ProtoEnum(Name="GetExchangeItemPriceInfoResult", Value=249)]
            GetExchangeItemPriceInfoResult = 249,
            [ProtoEnum(Name="PutExchangeItem", Value=250)]
            PutExchangeItem = 250,
            [ProtoEnum(Name="PutExchangeItemResult", Value=251)]
            PutExchangeItemResult = 251,
            [ProtoEnum(Name="CancelExchangeItem", Value=252)]
            CancelExchangeItem = 252,
            [ProtoEnum(Name="CancelExchangeItemResult", Value=253)]
            CancelExchangeItemResult = 253,
            [ProtoEnum(Name="ReceiveSettlementExchangeItem", Value=254)]
            ReceiveSettlementExchangeItem = 254,
            /// <summary>
            /// 255 is the highest code that fits in an unsigned byte; from 256 on, casting a type
            /// to byte loses information, for example 256 becomes 0.
            /// </summary>
            [ProtoEnum(Name="ReceiveSettlementExchangeItemResult", Value=255)]
            ReceiveSettlementExchangeItemResult = 255,
            [ProtoEnum(Name="JoinChannel", Value=256)]
            JoinChannel = 256,
            [ProtoEnum(Name="JoinChannelResult", Value=257)]
            JoinChannelResult = 257,
            [ProtoEnum(Name="JoinClan", Value=258)]
            JoinClan = 258,
            [ProtoEnum(Name="JoinClanResult", Value=259)]
            JoinClanResult = 259,
            [ProtoEnum(Name="AllowJoinRequest", Value=260)]
            AllowJoinRequest = 260,
            [ProtoEnum(Name="AllowJoinRequestResult", Value=261)]
            AllowJoinRequestResult = 261,
            [ProtoEnum(Name="GetChannels", Value=262)]
            GetChannels = 262,
            [ProtoEnum(Name="GetChannelsResult", Value=263)]
            GetChannelsResult = 263,
            [ProtoEnum(Name="GetMailbox", Value=264)]
            GetMailbox = 264,
            [ProtoEnum(Name="GetMailboxResult", Value=265)]
            GetMailboxResult = 265,
            [ProtoEnum(Name="ReadMail", Value=266)]
            ReadMail = 266,
            [ProtoEnum(Name="ReadMailResult", Value=267)]
            ReadMailResult = 267,
            /// <summary>
            /// Also reachable as ReloadScripts among the aliases at the end.
            /// </summary>
            [ProtoEnum(Name = "ReloadScript", Value = 268)]
            ReloadScript = 268,
            [ProtoEnum(Name="KickClanPlayer", Value=269)]
            KickClanPlayer = 269,
            [ProtoEnum(Name="KickClanPlayerResult", Value=270)]
            KickClanPlayerResult = 270,
            [ProtoEnum(Name="MarkBadgeRead", Value=271)]
            MarkBadgeRead = 271,
            [ProtoEnum(Name="ItemUpdated", Value=272)]
            ItemUpdated = 272,
            [ProtoEnum(Name="PlayerEndGame", Value=273)]
            PlayerEndGame = 273,
            [ProtoEnum(Name="RoomPlayerScoreUpdated", Value=274)]
            RoomPlayerScoreUpdated = 274,
            /// <summary>
            /// 276 and 277 have no member; the list resumes at 278.
            /// </summary>
            [ProtoEnum(Name="PacketGathering", Value=275)]
            PacketGathering = 275,
            [ProtoEnum(Name="WatchADStarted", Value=278)]
            WatchADStarted = 278,
            [ProtoEnum(Name="WatchADStopped", Value=279)]
            WatchADStopped = 279,
            [ProtoEnum(Name="PutTradeStorage", Value=280)]
            PutTradeStorage = 280,
            [ProtoEnum(Name="PutTradeStorageResult", Value=281)]
            PutTradeStorageResult = 281,
            /// <summary>
            /// 283 ends this run of codes; the next members start at 1001.
            /// </summary>
            [ProtoEnum(Name="GetEventPageItem", Value=282)]
            GetEventPageItem = 282,
            [ProtoEnum(Name="GetEventPageItemResult", Value=283)]
            GetEventPageItemResult = 283,
            /// <summary>
            /// In the 1001–1008 block only JoinUseMapRoom has a Result member, at 1002.
            /// </summary>
            [ProtoEnum(Name="JoinUseMapRoom", Value=1001)]
            JoinUseMapRoom = 1001,
            [ProtoEnum(Name="JoinUseMapRoomResult", Value=1002)]
            JoinUseMapRoomResult = 1002,
            [ProtoEnum(Name="SayUseMapRoom", Value=1003)]
            SayUseMapRoom = 1003,
            [ProtoEnum(Name="MoveSlotUseMapRoom", Value=1004)]
            MoveSlotUseMapRoom = 1004,
            [ProtoEnum(Name="StartUseMapRoom", Value=1005)]
            StartUseMapRoom = 1005,
            [ProtoEnum(Name="UseMapRoomUpdated", Value=1006)]
            UseMapRoomUpdated = 1006,
            [ProtoEnum(Name="LeaveUseMapRoom", Value=1007)]
            LeaveUseMapRoom = 1007,
            [ProtoEnum(Name="KickedFromUseMapRoom", Value=1008)]
            KickedFromUseMapRoom = 1008,
            /// <summary>
            /// The SkillCommand codes 301–304 are declared after the 1000s; no member uses 284–300
            /// or 305–1000.
            /// </summary>
            [ProtoEnum(Name="SkillCommandHit", Value=301)]
            SkillCommandHit = 301,
            [ProtoEnum(Name="SkillCommandEnd", Value=302)]
            SkillCommandEnd = 302,
            [ProtoEnum(Name="SkillCommandType", Value=303)]
            SkillCommandType = 303,
            [ProtoEnum(Name="SkillCommandHitOut", Value=304)]
            SkillCommandHitOut = 304,
            /// <summary>
            /// From here each member is an alias assigned an existing member, so it has the same
            /// number and adds nothing on the wire; SC_Login == LoginResult is true because both
            /// are 101. A switch can't have case labels for both an alias and its target, and
            /// Enum.ToString for a shared value may return either name.
            /// </summary>
            SC_Login = LoginResult,
            PS_TimeSync = Ping,
            /// <summary>
            /// SAY and Say differ only by case and both equal 113; SC_ColorMessage is a third name
            /// for the same code.
            /// </summary>
            SAY = Say,
            SC_ColorMessage = Say,
            /// <summary>
            /// SendCenterLabel (125) gets three aliases here.
            /// </summary>
            SC_BroadcastMessage = SendCenterLabel,
            SMSG_CENTER_LABEL = SendCenterLabel,
            SC_CENTER_MESSAGE = SendCenterLabel,
            SMSG_GAME_MESSAGE = GotEventCommand,
            /// <summary>
            /// FireGameEvent (141) also gets three aliases.
            /// </summary>
            FIRE_EVENT = FireGameEvent,
            SMSG_UNIT_FIRE_EVENT = FireGameEvent,
            SC_SCRIPT_EVENT = FireGameEvent,
            /// <summary>
            /// These two aliases name the request codes 148 and 152, not their Result codes.
            /// </summary>
            GetDropItemRequest = GetDropItem,
            UseGameCashMoneyRequest = UseGameCashMoney,
            SC_FullInfo = PlayerUpdated,
            /// <summary>
            /// Differ from the NPC members only by case; 189 and 190.
            /// </summary>
            SellNpcItem = SellNPCItem,
            SellNpcItemResult = SellNPCItemResult,
            SC_OverID = Disconnected,
            Respawn = ResetPosition,
            /// <summary>
            /// Every XCHG alias maps to a Result code of the exchange block, the odd values from
            /// 243 to 255, none to a request code.
            /// </summary>
            XCHG_ITEM_SEARCH_JACK = SearchExchangeItemsResult,
            XCHG_BUY_ITEM_JACK = BuyExchangeItemResult,
            XCHG_MY_ITEM_LIST_JACK = GetMyExchangeItemsResult,
            XCHG_PRICE_AVAERAGE_JACK = GetExchangeItemPriceInfoResult,
            XCHG_REGIST_ITEM_JACK = PutExchangeItemResult,
            XCHG_CANCEL_ITEM_JACK = CancelExchangeItemResult,
            XCHG_GET_EXCHANGE_ITEM_JACK = ReceiveSettlementExchangeItemResult,
            GetChannelsRequest = GetChannels,
            ReloadScripts = ReloadScript,
            SC_ITEM_UPDATE = ItemUpdated,
            /// <summary>
            /// This alias takes the request value 1001, while SC_NotifyEnterRoom takes the result
            /// value 1002.
            /// </summary>
            SC_NotifyPlayerEnter = JoinUseMapRoom,
            SC_NotifyEnterRoom = JoinUseMapRoomResult,
            ROOM_MAP_SHOUT = SayUseMapRoom,
            ROOM_MAP_CAR_RES = MoveSlotUseMapRoom,
            SC_NotifyRoomInfo = UseMapRoomUpdated,
            /// <summary>
            /// ROOM_MAP_LEAVE_REQ and SC_NotifyPlayerLeave both equal 1007, so a received code
            /// alone can't tell them apart.
            /// </summary>
            ROOM_MAP_LEAVE_REQ = LeaveUseMapRoom,
            SC_NotifyPlayerLeave = LeaveUseMapRoom,
            SC_NotifyKickOut = KickedFromUseMapRoom
        }

        /// <summary>
        /// Holds fields read from the wire whose tags have no property here, tag 3 included, so
        /// they are written back on re-serialization; created on demand by GetExtensionObject.
        /// </summary>
        private IExtension _extension;
        /// <summary>
        /// Written as a plain varint, so values at or above 2^63 take 10 bytes.
        /// </summary>
        private ulong _id;
        private PacketType _type;
        private string _extType;
        private byte[] _extSecret;
        private byte[] _data;
        private long _playerID;

        /// <summary>
        /// Only extType gets an initial value; data and extSecret start null, id and playerID 0,
        /// and type 0, which matches no PacketType member, so a sender has to set type.
        /// </summary>
        public Packet()
        {
            this._extType = "";
        }

        [DefaultValue(0f), global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public ulong id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        /// <summary>
        /// IsRequired=true makes protobuf-net write type even when it is 0, unlike the optional
        /// members, which are skipped when equal to their default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
        public PacketType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// The constructor's "" matches DefaultValue(""), so an empty extType is not written and
        /// reads back unchanged.
        /// </summary>
        [DefaultValue(""), global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="extType", DataFormat=DataFormat.Default)]
        public string extType
        {
            get
            {
                return this._extType;
            }
            set
            {
                this._extType = value;
            }
        }

        /// <summary>
        /// Opaque bytes under tag 5; null is not written. Nothing in this class reads them.
        /// </summary>
        [DefaultValue(null), global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="extSecret", DataFormat=DataFormat.Default)]
        public byte[] extSecret
        {
            get
            {
                return this._extSecret;
            }
            set
            {
                this._extSecret = value;
            }
        }

        /// <summary>
        /// The body as raw bytes under tag 6; null is not written and this class does not decode
        /// it.
        /// </summary>
        [DefaultValue(null), global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="data", DataFormat=DataFormat.Default)]
        public byte[] data
        {
            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
            }
        }

        /// <summary>
        /// Plain two's complement varint: a negative playerID costs 10 bytes, and 0 is skipped as
        /// the default.
        /// </summary>
        [DefaultValue(0L), global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="playerID", DataFormat=DataFormat.TwosComplement)]
        public long playerID
        {
            get
            {
                return this._playerID;
            }
            set
            {
                this._playerID = value;
            }
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IExtensible reference; with
        /// allowCreate false it returns whatever store exists, null if none was created.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool allowCreate)
        {
            return Extensible.GetExtensionObject(ref this._extension, allowCreate);
        }
    }
}
