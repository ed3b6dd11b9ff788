/*
 * Defines the integer result codes that server operations return, plus a small wrapper that holds
 * one code. Negative codes report a failure or a refusal, zero is plain success, and positive
 * codes are successful outcomes with extra meaning. Callers can use the constants directly as ints
 * and test them with the static IsSuccess overloads. Both overloads apply the same sign rule, one
 * to a raw int and one to a wrapped value.
 */
namespace Commons.Server
{
    public class StatusCode
    {
        /// <summary>
        /// Every constant here has a distinct value, so a code identifies exactly one outcome. Any
        /// new code must also get a value no other constant uses.
        /// </summary>
        public const int PLAYER_SANCTIONED = -62;
        public const int EVENT_ALREADY_JOINED = -61;
        public const int NOT_EXIST_GAME_EVENT = -60;
        public const int PLEASE_PLAY_FIRST = -59;
        public const int CANNOT_EXCHANGE_TRADE_THIS_ITEM = -58;
        public const int DEVELOPER_SHOULD_ALLOW_THIS_FEATURE = -57;
        public const int CANNOT_BUY_MY_ITEM = -56;
        public const int TRADE_FEED_EXISTS = -55;
        public const int NOT_ENOUGH_TRADE_MONEY = -54;
        public const int GAME_UPDATED_NEEDED = -53;
        public const int ALREADY_TRADE_FEED_POSTED = -52;
        public const int CANNOT_PLAY_ARCADE_HERE = -51;
        public const int NOT_USER_MAP_ROOM_MASTER = -50;
        public const int USE_MAP_ROOM_FULL = -49;
        public const int NOT_FOUND_USE_MAP_ROOM = -48;

        public const int NOT_FOUND_CHAT = -47;
        public const int WRONG_PASSWORD = -46;
        public const int WRONG_NAME = -45;
        public const int MONETIZATION_DISABLED = -44;
        public const int CHANNEL_FULL = -43;
        public const int TOO_MANY_PLAERS_IN_CLAN = -42;
        public const int NOT_EXIST_CLAN_SUB_MASTER = -41;
        public const int NOT_EXIST_MAIL = -40;
        public const int ALREADY_JOINED_CLAN = -39;
        public const int CANNOT_DESTROY_CLAN_WITH_MEMBERS = -38;
        public const int CLAN_PRIVATE = -37;
        public const int NOT_FOUND_CLAN = -36;
        public const int LOGIN_EXPIRED = -35;
        public const int PLAYER_JOINED_OTHER_SERVER = -34;
        public const int FAILED_EQUIPPED = -33;
        public const int NOT_FOUND_ITEM = -32;
        public const int ITEM_EXCHANGE_SETTLE_FIRST = -31;
        public const int ITEM_EXCHANGE_FULL = -30;
        public const int INVALID_ITEM_DATA = -29;
        public const int NOT_BUYABLE = -28;
        public const int ITEM_HAS_ALREADY_BEEN_SOLD = -27;
        public const int CANNOT_DO_NOW = -26;
        public const int NOT_EXIST_CLAN = -25;
        public const int ALREADY_EXIST_NAME = -24;
        public const int NOT_JOINED_CLAN = -23;
        public const int NAME_CONTAINS_BAD_CHARACTER = -22;
        public const int NAME_TOO_LONG = -21;
        public const int LOW_VERSION = -20;
        public const int ALREADY_COMPLETED_COLLECTION = -19;
        public const int PLAYER_BANNED = -18;
        public const int ROOM_PLAYER_BANNED = -17;
        public const int LOW_LEVEL = -16;
        public const int PARTY_FULL = -15;
        public const int ALREADY_TRADING = -14;
        public const int BAD_REQUEST = -13;
        public const int NOT_ENOUGH_GAME_MONEY = -12;
        public const int BAG_FULL = -11;
        public const int NOT_ENOUGH_ITEM = -10;
        public const int SUCCESS_SENT_OFFLINE = -9;
        public const int NOT_FOUND_USER = -8;
        public const int NOT_EXIST_ROOM = -6;
        public const int FAILED_IN_SAME_ROOM = -5;
        public const int NOT_ALLOWED_FOLLOWS = -4;
        public const int SUCCESS_INVITED_OFFLINE = -3;
        public const int NOT_ENOUGH_CASH_MONEY = -2;
        public const int FAILED = -1;
        public const int SUCCESS = 0;
        public const int BOUGHT_NPC_ITEM = 1;
        public const int SUCCESS_NOTHING = 2;

        /// <summary>
        /// The wrapped code, set only by the constructor and read through Get.
        /// </summary>
        private int value;

        public int Get() {  return value;  }

        public StatusCode(int value)
        {
            this.value = value;
        }

        /// <summary>
        /// Success is decided by sign alone. SUCCESS (0), BOUGHT_NPC_ITEM (1) and SUCCESS_NOTHING
        /// (2) pass, while FAILED (-1) and every other negative constant fail.
        /// </summary>
        public static bool IsSuccess(int status)
        {
            return status >= 0;
        }

        /// <summary>
        /// Applies the same sign test to the wrapped value. Passing a null StatusCode throws a
        /// NullReferenceException on the field access.
        /// </summary>
        public static bool IsSuccess(StatusCode s)
        {
            return s.value >= 0;
        }
    }
}
