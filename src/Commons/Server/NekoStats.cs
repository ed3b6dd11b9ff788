/*
 * Defines numeric stat IDs and converts them to and from string names: eight named stats use 0 to
 * 7, and thirty-two custom stats use 101 to 132. FromString and FromInt are inverses over these
 * IDs. For unknown input, FromString returns -1 and FromInt returns an empty string.
 */
using System;

namespace Commons.Server
{
    public class NekoStats
    {
		public const int ATTACK = 0;
		public const int DEFENSE = 1;
		public const int MAGIC_ATTACK = 2;
		public const int MAGIC_DEFENSE = 3;
		public const int AGILITY = 4;
		public const int LUCKY = 5;
        public const int HP = 6;
        public const int MP = 7;
        /// <summary>
        /// Custom IDs run without gaps from 101, so custom stat n has ID 100 + n.
        /// </summary>
        public const int CUSTOM_1 = 101;
        public const int CUSTOM_2 = 102;
        public const int CUSTOM_3 = 103;
        public const int CUSTOM_4 = 104;
        public const int CUSTOM_5 = 105;
        public const int CUSTOM_6 = 106;
        public const int CUSTOM_7 = 107;
        public const int CUSTOM_8 = 108;
        public const int CUSTOM_9 = 109;
        public const int CUSTOM_10 = 110;
        public const int CUSTOM_11 = 111;
        public const int CUSTOM_12 = 112;
        public const int CUSTOM_13 = 113;
        public const int CUSTOM_14 = 114;
        public const int CUSTOM_15 = 115;
        public const int CUSTOM_16 = 116;
        public const int CUSTOM_17 = 117;
        public const int CUSTOM_18 = 118;
        public const int CUSTOM_19 = 119;
        public const int CUSTOM_20 = 120;
        public const int CUSTOM_21 = 121;
        public const int CUSTOM_22 = 122;
        public const int CUSTOM_23 = 123;
        public const int CUSTOM_24 = 124;
        public const int CUSTOM_25 = 125;
        public const int CUSTOM_26 = 126;
        public const int CUSTOM_27 = 127;
        public const int CUSTOM_28 = 128;
        public const int CUSTOM_29 = 129;
        public const int CUSTOM_30 = 130;
        public const int CUSTOM_31 = 131;
        public const int CUSTOM_32 = 132;
		/// <summary>
		/// One past CUSTOM_32; IDs 8 to 100 lie below this limit but have no name.
		/// </summary>
		public const int COUNT = 133;

        public static int FromString(string s)
        {
            switch (s)
            {
                case "hp": return NekoStats.HP;
                case "mp": return NekoStats.MP;
                case "attack": return NekoStats.ATTACK;
                case "defense": return NekoStats.DEFENSE;
                case "magicAttack": return NekoStats.MAGIC_ATTACK;
                case "magicDefense": return NekoStats.MAGIC_DEFENSE;
                case "lucky": return NekoStats.LUCKY;
                case "agility": return NekoStats.AGILITY;
                default:
                    int temp;
                    // Matches "custom" case-sensitively, followed by an integer from 1 to 32; for
                    // example, "custom12" gives 101 + 11 = 112. "custom0", "custom33" and null
                    // give -1. int.TryParse also accepts forms such as "custom07", which gives
                    // 107.
                    if(s != null && s.StartsWith("custom") && int.TryParse(s.Substring(6), out temp) &&  temp >= 1 && temp <= 32)
                    { return NekoStats.CUSTOM_1 + (temp - 1); }
                    break;
            }
            return -1;
        }

        public static string FromInt(int id)
        {            
            switch (id)
            {
                case NekoStats.HP: return "hp";
                case NekoStats.MP: return "mp";
                case NekoStats.ATTACK: return "attack";
                case NekoStats.DEFENSE: return "defense";
                case NekoStats.MAGIC_ATTACK: return "magicAttack";
                case NekoStats.MAGIC_DEFENSE: return "magicDefense";
                case NekoStats.LUCKY: return "lucky";
                case NekoStats.AGILITY: return "agility";
                default:
                    // Covers IDs 101 through 132; for example, 112 - 100 gives "custom12". Any
                    // other unnamed ID, such as 50, gives an empty string.
                    if (id > NekoStats.CUSTOM_1 - 1 && id < NekoStats.COUNT)
                    { return "custom" + (id - 100); }
                    break;
            }
            return "";
        }
    }
}
