/*
 * Carries a player, item key and count for a purchase, with isCashStore true by default; the other
 * properties are aliases of Player, ItemKey and Count.
 */
namespace Core
{
    public class BuyItemEvent
    {
        public RoomPlayer Player { get; set; }
        public string ItemKey { get; set; }
        public int Count { get; set; }
        public bool isCashStore { get; set; } = true;

        public RoomPlayer player => Player;
        public string shopItem => ItemKey;
        public RoomPlayer dof { get => Player; set => Player = value; }
        public string dog { get => ItemKey; set => ItemKey = value; }
        public int doh { get => Count; set => Count = value; }
    }
}
