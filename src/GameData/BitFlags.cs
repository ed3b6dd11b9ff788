/*
 * Single-bit uint masks for bits 0 through 9, plus FlagAll with every bit set. Combine them with |
 * and test them with &, for example (v & FlagFour) != 0.
 */
namespace GameData
{
    public class BitFlags
    {
        public const uint FlagOne = 1u;

        public const uint FlagTwo = 2u;

        public const uint FlagFour = 4u;

        public const uint FlagEight = 8u;

        public const uint FlagSixteen = 16u;

        public const uint FlagThirtyTwo = 32u;

        public const uint FlagSixtyFour = 64u;

        public const uint FlagOneTwentyEight = 128u;

        public const uint FlagTwoFiftySix = 256u;

        public const uint FlagFiveTwelve = 512u;

        public const uint FlagAll = uint.MaxValue;
    }
}
