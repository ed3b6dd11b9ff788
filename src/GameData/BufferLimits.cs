/*
 * Holds a single int constant, Level, set to 1.
 */
namespace GameData
{
    public class BufferLimits
    {
        public const int Level = 1;
    }
}
