/*
 * Int constants for each offset from -8 up to 0, named by their value.
 */
namespace GameData
{
    public class OffsetKind
    {
        public const int OffsetMinus8 = -8;

        public const int OffsetMinus7 = -7;

        public const int OffsetMinus6 = -6;

        public const int OffsetMinus5 = -5;

        public const int OffsetMinus4 = -4;

        public const int OffsetMinus3 = -3;

        public const int OffsetMinus2 = -2;

        public const int OffsetMinus1 = -1;

        public const int OffsetZero = 0;
    }
}
