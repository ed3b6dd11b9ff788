/*
 * Event data pairing the unit that died with its attacker unit.
 */
using Commons.Server;

namespace Commons
{
	public class NekoEventUnitDead
	{
		public MovableUnit target { get; set; }
		public MovableUnit attacker { get; set; }
	}
}
