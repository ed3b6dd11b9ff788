/*
 * Item category codes 0 to 10. Rings and accessories have one code each here, so from ACC onward
 * these values differ from NekoEquipSlot; for example, WING is 7 here, not 9.
 */
namespace Commons.Server
{
	public class NekoItemType
	{
        public const int HAT = 0;
        public const int ARMOR = 1;
        public const int WEAPON = 2;
        public const int SHIELD = 3;
        public const int SHOES = 4;
        public const int RING = 5;
        public const int ACC = 6;
        public const int WING = 7;
        public const int POTION = 8;   
        public const int MATERIAL = 9;
        public const int CONSUMABLE = 10;
    }	
}
