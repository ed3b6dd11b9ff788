/*
 * Five ordered int levels, from LevelNone at 0 to LevelMax at 4.
 */
namespace GameData
{
    public class LevelKind
    {
        public const int LevelNone = 0;

        public const int LevelLow = 1;

        public const int LevelMid = 2;

        public const int LevelHigh = 3;

        public const int LevelMax = 4;
    }
}
