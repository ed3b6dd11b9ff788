/*
 * Search node for a cost-ordered path search: the total is the cost so far plus the estimate, and
 * nodes sort by that total. A non-node always sorts first.
 */
using System;

namespace Core
{
	public struct PathNode : IComparable
	{
		public TileKey Position;
		public TileKey? Parent;
		public int Cost;
		public int Estimate;
		public int Total;

		public PathNode( TileKey position, TileKey? parent, int cost, int estimate)
		{
			Position= position;
			Parent = parent;
			Cost = cost;
			Estimate = estimate;
			Total = cost + estimate;
		}

		public int CompareTo(object other)
		{
			if(other is PathNode)
				return Total.CompareTo(((PathNode)other).Total);
			else
				return -1;
		}
	}
}
