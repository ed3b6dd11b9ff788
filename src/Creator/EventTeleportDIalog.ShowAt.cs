/*
 * Opens the dialog modally and returns the chosen map id and tile, or null when it is cancelled,
 * no tile was chosen or the saved node is not a map.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GameData;

namespace Creator
{
	public partial class EventTeleportDIalog : Form
	{
		public KeyValuePair<int, Point>? ShowAt(int initialMap = -1, int initialX = -1, int initialY = -1, int showMap = -1)
		{
			this.initialMapId = initialMap;
			// A negative coordinate means no tile is preselected.
			this.selectedPosition = ((initialX < 0 || initialY < 0) ? ((Point?)null) : new Point(initialX, initialY));
			return this.ShowForMap(showMap);
		}

		private KeyValuePair<int, Point>? ShowForMap(int showMap = -1)
		{
			this.filterMapId = showMap;
			if (base.ShowDialog() == DialogResult.OK && this.selectedPosition.HasValue)
			{
				if (!(this.closingNode is TreeNode treeNode))
				{
					return null;
				}
				if (!(treeNode.Tag is MapNode mapNode))
				{
					return null;
				}
				Point value = this.selectedPosition.Value;
				return new KeyValuePair<int, Point>(mapNode.id, value);
			}
			return null;
		}
	}
}
