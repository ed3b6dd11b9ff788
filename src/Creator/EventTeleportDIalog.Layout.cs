/*
 * Builds the teleport-target dialog's controls and handles the input that picks a tile. Choosing a
 * map in the tree renders it, and the zoom buttons re-render it at 1, 0.5 or 0.25 scale. Clicks or
 * arrow keys on the map panel set the selected tile. Mouse, keyboard and paint code all turn
 * pixels into tiles the same way: a tile is 32 pixels times the shared zoom, and scroll bar values
 * count whole tiles. Choosing a tile enables OK, and closing records the selected tree node and
 * frees the rendered bitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Actions;
using AutoSave;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
	public partial class EventTeleportDIalog : Form
	{
		private IContainer components;

		private Button cancelButton;

		private TreeView mapTree;

		private Button zoom100Button;

		private Button zoom50Button;

		private Button zoom25Button;

		private Label positionLabel;

		private Button okButton;

		private FocusablePanel mapPanel;

		/// <summary>
		/// Tree selection, panel paint, click, double-click and key events are all wired here; the
		/// second key handler, for WASD scrolling, is added by the constructor, so both run on
		/// every PreviewKeyDown.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EventTeleportDIalog));
			this.cancelButton = new Button();
			this.mapTree = new TreeView();
			this.zoom100Button = new Button();
			this.zoom50Button = new Button();
			this.zoom25Button = new Button();
			this.mapPanel = new FocusablePanel();
			this.positionLabel = new Label();
			this.okButton = new Button();
			this.SuspendLayout();
			resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Name = StringTable.CancelButtonName();
			this.cancelButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.mapTree, StringTable.MapTreeName());
			this.mapTree.ItemHeight = 24;
			this.mapTree.Name = StringTable.MapTreeName();
			this.mapTree.AfterSelect += this.MapTree_AfterSelect;
			resources.ApplyResources(this.zoom100Button, StringTable.Zoom100ButtonName());
			this.zoom100Button.Name = StringTable.Zoom100ButtonName();
			this.zoom100Button.UseVisualStyleBackColor = true;
			this.zoom100Button.Click += this.Zoom100Button_Click;
			resources.ApplyResources(this.zoom50Button, StringTable.Zoom50ButtonName());
			this.zoom50Button.Name = StringTable.Zoom50ButtonName();
			this.zoom50Button.UseVisualStyleBackColor = true;
			this.zoom50Button.Click += this.Zoom50Button_Click;
			resources.ApplyResources(this.zoom25Button, StringTable.Zoom25ButtonName());
			this.zoom25Button.Name = StringTable.Zoom25ButtonName();
			this.zoom25Button.UseVisualStyleBackColor = true;
			this.zoom25Button.Click += this.Zoom25Button_Click;
			resources.ApplyResources(this.mapPanel, StringTable.MapPanelName());
			this.mapPanel.BorderStyle = BorderStyle.FixedSingle;
			this.mapPanel.Name = StringTable.MapPanelName();
			this.mapPanel.TabStop = true;
			this.mapPanel.Paint += this.MapPanel_Paint;
			this.mapPanel.DoubleClick += this.MapPanel_DoubleClick;
			this.mapPanel.MouseClick += this.MapPanel_MouseClick;
			this.mapPanel.PreviewKeyDown += this.MapPanel_PreviewKeyDown;
			resources.ApplyResources(this.positionLabel, StringTable.PositionLabelName());
			this.positionLabel.BorderStyle = BorderStyle.Fixed3D;
			this.positionLabel.Name = StringTable.PositionLabelName();
			resources.ApplyResources(this.okButton, StringTable.OkButtonName());
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Name = StringTable.OkButtonName();
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += this.OkButton_Click;
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, StringTable.FormResourceName());
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.positionLabel);
			this.Controls.Add(this.mapPanel);
			this.Controls.Add(this.zoom25Button);
			this.Controls.Add(this.zoom50Button);
			this.Controls.Add(this.zoom100Button);
			this.Controls.Add(this.mapTree);
			this.Controls.Add(this.cancelButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.DialogName();
			this.ShowIcon = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.Load += this.EventTeleportDIalog_Load;
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The tree node is saved here because the result is read only after ShowDialog returns;
		/// the bitmap is freed since a new one is rendered on each selection or zoom change.
		/// </summary>
		private void EventTeleportDIalog_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.closingNode = this.mapTree.SelectedNode;
			if (this.mapBitmap != null)
			{
				this.mapBitmap.Dispose();
			}
			this.mapBitmap = null;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Re-rendering is needed because the bitmap is drawn at the zoom's pixel size; Refresh
		/// then recomputes the scroll bar ranges and the position label.
		/// </summary>
		private void Zoom100Button_Click(object sender, EventArgs e)
		{
			this.zoom = 1f;
			this.RenderMap();
			this.Refresh();
		}

		private void Zoom50Button_Click(object sender, EventArgs e)
		{
			this.zoom = 0.5f;
			this.RenderMap();
			this.Refresh();
		}

		private void Zoom25Button_Click(object sender, EventArgs e)
		{
			this.zoom = 0.25f;
			this.RenderMap();
			this.Refresh();
		}

		private void MapPanel_MouseClick(object sender, MouseEventArgs e)
		{
			TreeNode selectedNode = this.mapTree.SelectedNode;
			if (selectedNode == null)
			{
				return;
			}
			if (!(selectedNode.Tag is MapNode mapNode))
			{
				return;
			}
			TileMap map = Project.instance.LoadMapData(mapNode.id, false, false);
			if (map == null)
			{
				return;
			}
			// At zoom 0.5 a tile is 16 pixels, so a click at X=40 with the horizontal bar at 3
			// gives tile 40/16+3 = 5. Clicks that land outside the map leave the selection
			// unchanged.
			int tileSize = (int)(32f * this.zoom);
			int x = e.X;
			int y = e.Y;
			int tileX = x / tileSize + this.hScrollBar.Value;
			int tileY = y / tileSize + this.vScrollBar.Value;
			if (tileX < 0 || tileY < 0 || tileX >= map.width || tileY >= map.height)
			{
				return;
			}
			this.selectedPosition = new Point(tileX, tileY);
			this.okButton.Enabled = true;
			// The second click of a double click accepts the dialog at once with the tile just
			// chosen.
			if (e.Clicks >= 2)
			{
				base.DialogResult = DialogResult.OK;
			}
			else
			{
				this.Refresh();
				this.mapPanel.Invalidate();
			}
		}

		private void MapPanel_DoubleClick(object sender, EventArgs e)
		{
			this.MapPanel_MouseClick(sender, e as MouseEventArgs);
		}

		private void MapPanel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			TreeNode selectedNode = this.mapTree.SelectedNode;
			if (selectedNode == null)
			{
				return;
			}
			if (!(selectedNode.Tag is MapNode mapNode))
			{
				return;
			}
			TileMap map = Project.instance.LoadMapData(mapNode.id, false, false);
			if (map == null)
			{
				return;
			}
			// Arrows move the marker one tile, kept inside the map bounds, but only once a tile
			// has been chosen; any other key returns without repainting.
			if (e.KeyCode == Keys.Left)
			{
				if (this.selectedPosition.HasValue && this.selectedPosition.Value.X > 0)
				{
					this.selectedPosition = new Point(this.selectedPosition.Value.X - 1, this.selectedPosition.Value.Y);
				}
			}
			else if (e.KeyCode == Keys.Right)
			{
				if (this.selectedPosition.HasValue && this.selectedPosition.Value.X < map.width - 1)
				{
					this.selectedPosition = new Point(this.selectedPosition.Value.X + 1, this.selectedPosition.Value.Y);
				}
			}
			else if (e.KeyCode == Keys.Up)
			{
				if (this.selectedPosition.HasValue && this.selectedPosition.Value.Y > 0)
				{
					this.selectedPosition = new Point(this.selectedPosition.Value.X, this.selectedPosition.Value.Y - 1);
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				if (this.selectedPosition.HasValue && this.selectedPosition.Value.Y < map.height - 1)
				{
					this.selectedPosition = new Point(this.selectedPosition.Value.X, this.selectedPosition.Value.Y + 1);
				}
			}
			else
			{
				return;
			}
			this.mapPanel.Invalidate();
		}

		private void MapPanel_ScrollKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.W && !e.Control)
			{
				// Shift scrolls five tiles instead of one, Ctrl combinations are ignored, and the
				// value is clamped between zero and the bar's Maximum.
				int step = ((!e.Shift) ? 1 : 5);
				this.vScrollBar.Value = Math.Max(0, this.vScrollBar.Value - step);
				this.mapPanel.Invalidate();
			}
			else if (e.KeyCode == Keys.A && !e.Control)
			{
				int step2 = ((!e.Shift) ? 1 : 5);
				this.hScrollBar.Value = Math.Max(0, this.hScrollBar.Value - step2);
				this.mapPanel.Invalidate();
			}
			else if (e.KeyCode == Keys.D && !e.Control)
			{
				int step3 = ((!e.Shift) ? 1 : 5);
				this.hScrollBar.Value = Math.Min(this.hScrollBar.Maximum, this.hScrollBar.Value + step3);
				this.mapPanel.Invalidate();
			}
			else if (e.KeyCode == Keys.S && !e.Control)
			{
				int step4 = ((!e.Shift) ? 1 : 5);
				this.vScrollBar.Value = Math.Min(this.vScrollBar.Maximum, this.vScrollBar.Value + step4);
				this.mapPanel.Invalidate();
			}
		}

		private void VScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			this.mapPanel.Invalidate();
		}

		private void HScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			this.mapPanel.Invalidate();
		}
	}
}
