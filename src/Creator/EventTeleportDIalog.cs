/*
 * Holds the dialog's state and drawing. On load it builds the map tree from the project, then
 * renders the selected map into an off-screen bitmap at the current zoom. Painting draws the
 * visible part of that bitmap plus a marker for the selected tile. Refresh keeps the scroll bar
 * ranges and the position label in step with the selected map and tile. Fields set before showing
 * can cut the tree down to one map and preselect a map and tile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Actions;
using AutoSave;
using GameData;
using Localization;

namespace Creator
{
	public partial class EventTeleportDIalog : Form
	{
		private Bitmap mapBitmap;

		private HScrollBar hScrollBar;

		private VScrollBar vScrollBar;

		private Point? selectedPosition;

		private TreeNode rootNode;

		private bool populatingTree;

		private int filterMapId;

		private float zoom = 1f;

		private int initialMapId = -1;

		// the map chosen when the dialog closes (under Mono the tree drops its selection once ShowDialog returns)
		private TreeNode closingNode;

		public EventTeleportDIalog()
		{
			InitializeComponent();
			this.okButton.Enabled = false;
			this.FormClosing += this.EventTeleportDIalog_FormClosing;
			this.mapPanel.PreviewKeyDown += this.MapPanel_ScrollKeyDown;
		}

		private void EventTeleportDIalog_Load(object sender, EventArgs e)
		{
			// The scroll bars must exist before the tree is filled, because selecting a node
			// during filling runs Refresh, which sets their Maximum.
			this.vScrollBar = new VScrollBar
			{
				Dock = DockStyle.Right
			};
			this.mapPanel.Controls.Add(this.vScrollBar);
			this.hScrollBar = new HScrollBar
			{
				Dock = DockStyle.Bottom
			};
			this.mapPanel.Controls.Add(this.hScrollBar);
			this.vScrollBar.Scroll += this.VScrollBar_Scroll;
			this.hScrollBar.Scroll += this.HScrollBar_Scroll;
			// While this flag is set, selection changes keep the tile passed in by ShowAt instead
			// of clearing it.
			this.populatingTree = true;
			this.rootNode = new TreeNode(StringTable.MapsRootText());
			this.mapTree.Nodes.Add(this.rootNode);
			this.AddMapNodes(this.rootNode, Project.instance.Maps);
			this.rootNode.ExpandAll();
			this.populatingTree = false;
			this.mapPanel.Select();
			if (this.selectedPosition.HasValue)
			{
				// Centres the preselected tile: with a panel 640 pixels wide, 640/32/2 = 10, so
				// tile X 25 scrolls to 15. This uses 32 pixels per tile whatever the zoom.
				this.hScrollBar.Value = Math.Min(this.hScrollBar.Maximum, Math.Max(0, this.selectedPosition.Value.X - this.mapPanel.ClientSize.Width / 32 / 2));
				this.vScrollBar.Value = Math.Min(this.vScrollBar.Maximum, Math.Max(0, this.selectedPosition.Value.Y - this.mapPanel.ClientSize.Height / 32 / 2));
			}
		}

		private void AddMapNodes(TreeNode parent, List<MapNode> maps)
		{
			foreach (MapNode item in maps)
			{
				TreeNode node;
				// When filtering, other maps get no node of their own, and their children attach
				// to the nearest kept ancestor, so the chosen map still appears even when nested.
				if (this.filterMapId >= 0 && item.id != this.filterMapId)
				{
					node = parent;
				}
				else
				{
					node = new TreeNode(item.name)
					{
						Tag = item
					};
					parent.Nodes.Add(node);
				}
				// With a preselected id, the matching map is selected, or the node it was folded
				// into; otherwise the first node visited is selected.
				if (this.initialMapId >= 0)
				{
					if (this.initialMapId == item.id)
					{
						this.mapTree.SelectedNode = node;
					}
				}
				else if (this.mapTree.SelectedNode == null)
				{
					this.mapTree.SelectedNode = node;
				}
				this.AddMapNodes(node, item.children);
			}
		}

		private void MapTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (!this.populatingTree)
			{
				this.selectedPosition = null;
			}
			this.okButton.Enabled = false;
			this.RenderMap();
			this.Refresh();
		}

		private void RenderMap()
		{
			this.mapBitmap?.Dispose();
			this.mapBitmap = null;
			if (this.mapTree.SelectedNode?.Tag is MapNode mapNode)
			{
				TileMap map = Project.instance.LoadMapData(mapNode.id, false, false);
				if (map != null && map.width > 0 && map.height > 0)
				{
					// If the bitmap size is rejected, rendering falls back to quarter zoom and
					// keeps that zoom for later clicks and painting.
					try
					{
						this.mapBitmap = new Bitmap((int)((float)map.width * 32f * this.zoom), (int)((float)map.height * 32f * this.zoom));
					}
					catch (ArgumentException)
					{
						this.zoom = 0.25f;
						this.mapBitmap = new Bitmap((int)((float)map.width * 32f * this.zoom), (int)((float)map.height * 32f * this.zoom));
					}
					MapPanel.RenderMapToBitmap(this.mapBitmap, map, this.zoom, 0, 0, -1, -1, false, true);
				}
			}
			this.mapPanel.Invalidate();
		}

		private void MapPanel_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.Clear(Color.LightGray);
			if (this.mapBitmap == null)
			{
				return;
			}
			Graphics graphics = e.Graphics;
			int tileSize = (int)(32f * this.zoom);
			int columns = this.ClientSize.Width / tileSize;
			int rows = this.ClientSize.Height / tileSize;
			int scrollX = this.hScrollBar.Value;
			int scrollY = this.vScrollBar.Value;
			graphics.InterpolationMode = InterpolationMode.High;
			graphics.CompositingMode = CompositingMode.SourceOver;
			// Copies only the visible window: a map 50 tiles wide, scrolled to 45, with room for
			// 20 columns draws min(20, 50-45) = 5 tiles.
			graphics.DrawImage(this.mapBitmap, new Rectangle(0, 0, Math.Min(columns, this.mapBitmap.Width / tileSize - scrollX) * tileSize, Math.Min(rows, this.mapBitmap.Height / tileSize - scrollY) * tileSize), new Rectangle(scrollX * tileSize, scrollY * tileSize, Math.Min(columns, this.mapBitmap.Width / tileSize - scrollX) * tileSize, Math.Min(rows, this.mapBitmap.Height / tileSize - scrollY) * tileSize), GraphicsUnit.Pixel);
			if (!this.selectedPosition.HasValue)
			{
				return;
			}
			using (Pen pen = new Pen(Color.FromArgb(150, 0, 0, 0), 2f))
			{
				Rectangle rectangle = new Rectangle((this.selectedPosition.Value.X - this.hScrollBar.Value) * tileSize, (this.selectedPosition.Value.Y - this.vScrollBar.Value) * tileSize, tileSize, tileSize);
				graphics.DrawRectangle(pen, rectangle);
			}
		}

		public override void Refresh()
		{
			base.Refresh();
			TreeNode selectedNode = this.mapTree.SelectedNode;
			if (selectedNode != null)
			{
				if (!(selectedNode.Tag is MapNode mapNode))
				{
					// The root node carries no map, so the scroll bars are hidden.
					this.hScrollBar.Visible = false;
					this.vScrollBar.Visible = false;
				}
				else
				{
					TileMap map = Project.instance.LoadMapData(mapNode.id, false, false);
					if (map != null)
					{
						this.hScrollBar.Visible = true;
						this.vScrollBar.Visible = true;
						int tileSize = (int)(32f * this.zoom);
						this.hScrollBar.Maximum = Math.Max(0, map.width * tileSize / tileSize);
						this.vScrollBar.Maximum = Math.Max(0, map.height * tileSize / tileSize);
					}
				}
			}
			if (this.selectedPosition.HasValue)
			{
				this.positionLabel.Text = string.Format(StringTable.PositionFormat(), this.selectedPosition.Value.X, this.selectedPosition.Value.Y);
				return;
			}
			this.positionLabel.Text = StringTable.GetString34();
		}
	}
}
