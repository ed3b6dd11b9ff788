/*
 * Integer constants for two slot kinds: Primary is 1 and Secondary is 2.
 */
namespace Core
{
    public class SlotKinds
    {
        public const int Primary = 1;
        public const int Secondary = 2;
    }
}
