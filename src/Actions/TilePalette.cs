/*
 * Shows a scrollable tile palette for the selected map's tileset and turns mouse drags into a
 * rectangular block of tile ids. Row 0 holds up to seven autotile previews in columns 1 to 7, and
 * each tileset image row is drawn one palette row lower, so the scroll range is the image's row
 * count plus one. The mouse handlers share startPointOfDragging and mapRect, measured in palette
 * cells with the scroll offset added, and fill selectionTiles through ComputeTileId; SelectTile
 * maps an id back to a cell. BindMainForm must run before painting, mouse-down or wheel input,
 * since those read the bound form's scroll bar.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AutoSave;
using Commons;
using Core;
using Dialogs;
using GameData;
using TileMap = AutoSave.TileMap;

namespace Actions
{
	[System.ComponentModel.DesignerCategory("Code")]
	public class TilePalette : FocusablePanel, NekoEventListener
	{
		/// <summary>
		/// Tile ids of the current palette selection, indexed [column, row]; it starts as a 1x1
		/// array holding id 0 once the form is bound.
		/// </summary>
		public int[,] selectionTiles;
		private const int TILE_SIZE = 32;

		/// <summary>
		/// Highlighted area in unscrolled palette pixels, kept to whole 32-pixel cells.
		/// </summary>
		private Rectangle? mapRect;

		/// <summary>
		/// Set to null whenever a drag picks a new palette selection.
		/// </summary>
		public int[][,] layeredTiles;

		private Creator.MainForm form;

		/// <summary>
		/// Cell where the current drag began, counted in palette rows including the scroll offset;
		/// null when no drag is in progress.
		/// </summary>
		private Nullable<Point> startPointOfDragging;

		public TilePalette()
		{
			this.Dock = DockStyle.Fill;
			this.DoubleBuffered = true;
			this.mapRect = new Rectangle(0, 0, TILE_SIZE, TILE_SIZE);
			this.Paint += new PaintEventHandler(this.OnPaint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown2);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.MouseWheel += new MouseEventHandler(scrollBarOnMouseWheel);
			// Registers for editor events so HandleEvent can resize the scroll range when the
			// tileset changes.
			EditorState.AddListener(this);
		}

		internal void BindMainForm(Creator.MainForm form)
		{
			this.form = form;
			// The scroll bar counts palette rows; the palette redraws whenever it moves.
			form.LayerListScrollBar.ValueChanged += new EventHandler(OnScrollChanged);
			form.LayerListScrollBar.Maximum = 0;
			this.selectionTiles = new int[1, 1];
			this.selectionTiles[0, 0] = this.ComputeTileId(0, 0);
		}

		public void OnScrollChanged(object sender, EventArgs ev)
		{
			Invalidate();
		}

		public void OnMouseDown2(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Converts the pixel position to a palette cell, adding the scroll value so rows are
			// counted from the top of the whole palette.
			this.startPointOfDragging = new Point(e.X / TILE_SIZE, e.Y / TILE_SIZE + form.LayerListScrollBar.Value);
			this.mapRect = new Rectangle(this.startPointOfDragging.Value.X * TILE_SIZE, this.startPointOfDragging.Value.Y * TILE_SIZE, TILE_SIZE, TILE_SIZE);

			// Runs the drag logic at once, so a plain click already selects the single clicked
			// cell.
			OnMouseMove(sender, e);
		}

		public void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.startPointOfDragging == null)
			{
				return;
			}

			Invalidate();

			if (e.Button == MouseButtons.Left)
			{
				if (this.mapRect == null)
				{
					return;
				}


				Point startingPoint = this.startPointOfDragging.Value;
				Rectangle rect = this.mapRect.Value;

				// The end column is exclusive and capped at 8, the palette width; the end row adds
				// the scroll value just as the start did.
				int endX = Math.Min((int)(e.X / TILE_SIZE) + 1, 8);
				int endY = (int)(e.Y / TILE_SIZE) + form.LayerListScrollBar.Value + 1;

				// Example: start cell (2,1), no scroll, mouse at pixel (100,70): endX 4 and endY 3
				// both lie past the start, so the else branches give X 64, width 64, Y 32, height
				// 64, a 2x2 block.
				if ((startingPoint.X - endX) >= 0)
				{
					rect.X = e.X / TILE_SIZE * TILE_SIZE;
					rect.Width = startingPoint.X * TILE_SIZE - rect.X + TILE_SIZE;
				}
				else
				{
					rect.X = startingPoint.X * TILE_SIZE;
					rect.Width = endX * TILE_SIZE - rect.X;
				}

				// When dragging upward, the rectangle starts at the mouse row and reaches down to
				// include the start row.
				if ((startingPoint.Y - endY) >= 0)
				{
					rect.Y = (endY - 1) * TILE_SIZE;
					rect.Height = startingPoint.Y * TILE_SIZE - rect.Y + TILE_SIZE;
				}
				else
				{
					rect.Y = startingPoint.Y * TILE_SIZE;
					rect.Height = endY * TILE_SIZE - rect.Y;
				}

				this.mapRect = rect;

				// Rebuilds the selection from the rectangle, converting each cell to its tile id;
				// in the example above the first cell, (2,1), yields 1 + 336 + 2 = 339.
				this.selectionTiles = new int[rect.Width / TILE_SIZE, rect.Height / TILE_SIZE];

				for (int x = 0; x < rect.Width / TILE_SIZE; x++)
				{
					for (int y = 0; y < rect.Height / TILE_SIZE; y++)
					{
						this.selectionTiles[x, y] = this.ComputeTileId(rect.X / TILE_SIZE + x, rect.Y / TILE_SIZE + y);
					}
				}

				this.layeredTiles = null;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Maps a palette cell to a tile id: cell (0,0) is 0, row-0 columns 1 to 7 are autotiles
		/// with 48 ids each (column 3 gives 97), and the rows below count eight per row from 337,
		/// so cell (0,2) gives 345.
		/// </summary>
		public int ComputeTileId(int x, int y)
		{
			if (x == 0 && y == 0) return 0;
			if (y == 0 && x < 7 + 1) return 1 + (x - 1) * 48;
			return 1 + (7 * 48) + ((y - 1) * 8 + x);
		}

		public void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.startPointOfDragging = null;
		}

		public void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (Project.instance == null) return;

			TileMap entry = Project.instance.selectedMap;
			if (entry == null || entry.tileSet == null || entry.isFolder) return;

			Tileset tileSetData = entry.tileSet;
			Image tileSetImage = DataLookupExtensions.GetTilesetImage(tileSetData);
			if (tileSetImage == null) return;

			int maxX = 8;
			int maxY = tileSetImage.Height / TILE_SIZE;

			// Shifts drawing up by the scrolled rows, so the loops below can paint in
			// whole-palette coordinates.
			e.Graphics.TranslateTransform(0, -form.LayerListScrollBar.Value * TILE_SIZE);

			string[] autoTileIds = new string[] { tileSetData.autoTile1ID, tileSetData.autoTile2ID, tileSetData.autoTile3ID, tileSetData.autoTile4ID, tileSetData.autoTile5ID, tileSetData.autoTile6ID, tileSetData.autoTile7ID };
			for (int i = 0; i < 7; i++)
			{
				ImageAsset autoTile = Project.instance.GetResource(autoTileIds[i]);
				// An autotile is drawn only if its image resolves; a fixed source cell of that
				// image fills its column in row 0.
				if(autoTile != null && autoTile.autotileImage != null)
					e.Graphics.DrawImage(autoTile.autotileImage, new Rectangle((i + 1) * TILE_SIZE, 0, TILE_SIZE, TILE_SIZE), new Rectangle(7 * TILE_SIZE, (64 - 32) * 5, TILE_SIZE, TILE_SIZE), GraphicsUnit.Pixel);
			}

			for (int x = 0; x < maxX; x++)
			{
				for (int y = 0; y < maxY; y++)
				{
					// Tileset row y goes to palette row y + 1, leaving row 0 for the autotiles,
					// which matches ComputeTileId's numbering.
					e.Graphics.DrawImage(tileSetImage, new Rectangle(x * TILE_SIZE, (y + 1) * TILE_SIZE, TILE_SIZE, TILE_SIZE), new Rectangle(x * TILE_SIZE, y * TILE_SIZE, TILE_SIZE, TILE_SIZE), GraphicsUnit.Pixel);
				}
			}
			if (this.mapRect != null)
			{
				Pen pen = new Pen(Color.FromArgb(255, 255, 0, 0), 2);
				pen.DashStyle = DashStyle.Solid;
				e.Graphics.DrawRectangle(pen, this.mapRect.Value);
			}
		}

		public virtual void HandleEvent(GameEvent ev)
		{
			if (ev.Type == PacketId.SelectTileSet ||
				ev.Type == PacketId.SelectTileSetData ||
				ev.Type == PacketId.MapFileReloaded)
			{
				TileMap entry = Project.instance.selectedMap;
				if (entry != null && entry.tileSet != null && DataLookupExtensions.GetTilesetImage(entry.tileSet) != null)
				{
					// One more than the image's row count, to cover the autotile row; without a
					// usable image the range collapses to 0.
					form.LayerListScrollBar.Maximum = (DataLookupExtensions.GetTilesetImage(entry.tileSet).Height / TILE_SIZE) + 1;
				}
				else
				{
					form.LayerListScrollBar.Maximum = 0;
				}
				this.Invalidate();
			}
			return;
		}

		public void SelectTile(int tileNumbering)
		{
			if (Project.instance == null) return;

			var entry = Project.instance.selectedMap;
			if (entry == null || entry.tileSet == null) return;

			Image img = DataLookupExtensions.GetTilesetImage(entry.tileSet);
			if (img == null) return;

			int x;
			int y;
			// 337 is the first id of palette row 1 (1 + 7 * 48); smaller non-zero ids belong to an
			// autotile column at 48 ids per column, so 100 gives column 3.
			if (tileNumbering < (337))
			{
				if (tileNumbering == 0)
				{
					x = y = 0;
				}
				else
				{
					x = (tileNumbering - 1) / 48 + 1;
					y = 0;
				}
			}
			else
			{
				tileNumbering -= 1 + (7 * 48);
				// Example: 345 becomes 8, giving column 0 and row 2.
				x = tileNumbering % 8;
				y = tileNumbering / 8 + 1;
			}
			this.mapRect = new Rectangle(x * TILE_SIZE, y * TILE_SIZE, TILE_SIZE, TILE_SIZE);
			// Scrolls so the chosen row sits about half a view below the top, never past row 0.
			form.LayerListScrollBar.Value = Math.Max(0, y - ClientSize.Height / TILE_SIZE / 2);
			Invalidate();
		}

		private void scrollBarOnMouseWheel(object sender, MouseEventArgs e)
		{
			// Each wheel event moves two rows, clamped to the scroll bar's Minimum and Maximum.
			var scrollBar = form.LayerListScrollBar;
			if (e.Delta > 0)
			{
				if (scrollBar.Value - 2 >= scrollBar.Minimum)
				{
					scrollBar.Value = scrollBar.Value - 2;
				}
				else
				{
					scrollBar.Value = scrollBar.Minimum;
				}
			}
			else
			{
				if (scrollBar.Value + 2 <= scrollBar.Maximum)
				{
					scrollBar.Value = scrollBar.Value + 2;
				}
				else
				{
					scrollBar.Value = scrollBar.Maximum;
				}
			}
		}
	}
}
