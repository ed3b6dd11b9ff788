/*
 * Tile coordinate that packs into one integer as Column * 10000 + Row.
 */
using GameData;
using Core;

namespace Core
{
	public struct TileKey
	{
		public int Column;
		public int Row;

		public TileKey( int column, int row)
		{
			Column = column;
			Row = row;
		}

		public int ToKey()
		{
			return Column* 10000 + Row;
		}
	}
}
