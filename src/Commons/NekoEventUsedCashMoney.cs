/*
 * Event data holding the sending room player, an item ID and a count.
 */
using Commons.Server;

namespace Commons
{
	public class NekoEventUsedCashMoney
	{
		public RoomPlayer sender;
		public string itemID;
		public int count;
	}
}
