/*
 * Equipment slot indexes 0 to 9, with two ring slots and two accessory slots; COUNT is one past
 * WING, which gives 10 slots.
 */
namespace Commons.Server
{
    public class NekoEquipSlot
    {
		public const int HAT = 0;
		public const int ARMOR = 1;
		public const int WEAPON = 2;
		public const int SHIELD = 3;
		public const int SHOES = 4;
		public const int RING1 = 5;
        public const int RING2 = 6;
        public const int ACC1 = 7;
        public const int ACC2 = 8;
        public const int WING = 9;
		public const int COUNT = WING + 1;
    }
}
