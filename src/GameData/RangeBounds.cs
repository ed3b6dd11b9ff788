/*
 * Two pairs of constants that hold the same range, 1 to 13.
 */
namespace GameData
{
    public class RangeBounds
    {
        public const int LowerBound = 1;
        public const int UpperBound = 13;
        public const int MinBound = 1;
        public const int MaxBound = 13;
    }
}
