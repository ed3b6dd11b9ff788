/*
 * Axis codes as plain int constants: 0 none, 1 X, 2 Y.
 */
namespace GameData
{
    public class AxisKind
    {
        public const int AxisNone = 0;

        public const int AxisX = 1;

        public const int AxisY = 2;
    }
}
