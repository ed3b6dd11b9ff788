/*
 * Draws the selected map's tileset as a palette and lets the user drag-select a block of tiles.
 * Row 0 holds the empty tile and seven autotile previews; the tileset image is drawn one row
 * lower. The selection is stored as a pixel rectangle in unscrolled coordinates and turned into
 * tile ids by GetTile, and FocusTile does the reverse to select and scroll to an id. Scrolling
 * goes through the parent form's vertical scrollbar in whole rows, so Init must run before mouse,
 * paint or event handling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Commons;
using network;

namespace Creator
{
	[System.ComponentModel.DesignerCategory("Code")]
	public class TilePanel : DoubleBufferedPanel, NekoEventListener
	{
		private const int TILE_SIZE = 32;
		private MainForm _parent;
		private Rectangle? _tileRect;
		/// <summary>
		/// Tile ids indexed [column, row] within the selection; each new drag rebuilds this and
		/// clears smartCopiedTiles.
		/// </summary>
		public int[,] copiedTiles;
		public int[][,] smartCopiedTiles;
		private Point? _downTile;

		public TilePanel()
		{
			Dock = DockStyle.Fill;
			DoubleBuffered = true;

			_tileRect = new Rectangle(0, 0, TILE_SIZE, TILE_SIZE);
			Paint += OnPaint;
			MouseDown += OnMouseDown;
			MouseMove += OnMouseMove;
			MouseUp += OnMouseUp;
			// Each wheel step moves two rows, clamped to the scrollbar's range.
			MouseWheel += (sender, e) =>
			{
				var scrollbar = _parent.tilesVScroll;
				if (e.Delta > 0) // 스크롤업
				{
					if (scrollbar.Value - 2 >= scrollbar.Minimum)
						scrollbar.Value -= 2;
					else
						scrollbar.Value = scrollbar.Minimum;
				}
				else // 스크롤 다운
				{
					if (scrollbar.Value + 2 <= scrollbar.Maximum)
						scrollbar.Value += 2;
					else
						scrollbar.Value = scrollbar.Maximum;
				}
			};
			App.AddListener(this);

		}

		internal void Init(MainForm form)
		{
			_parent = form;
			_parent.tilesVScroll.ValueChanged += OnRefresh;

			// The range stays at 0 until a map whose tileset has an image is shown.
			_parent.tilesVScroll.Maximum = 0;
			copiedTiles = new int[1, 1];
			copiedTiles[0, 0] = GetTile(0, 0);
		}

		public void OnRefresh(object sender, EventArgs e)
		{
			Invalidate();
		}

		public void OnMouseDown(object sender, MouseEventArgs e)
		{
			// The scrollbar value counts rows, so it is added to the clicked row to get the
			// unscrolled cell.
			_downTile = new Point(e.X / TILE_SIZE,
								e.Y / TILE_SIZE + _parent.tilesVScroll.Value);
			_tileRect = new Rectangle(_downTile.Value.X * TILE_SIZE,
								_downTile.Value.Y * TILE_SIZE,
								TILE_SIZE, TILE_SIZE);
			// Runs the drag logic right away so a plain click selects the single clicked cell.
			OnMouseMove(sender, e);
		}

		public void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (_downTile == null) return;
			Invalidate();
			if (e.Button == MouseButtons.Left)
			{
				if (_tileRect == null) return;

				var startTile = _downTile.Value;
				var tileRect = _tileRect.Value;
				// These are one past the hovered cell and serve as the exclusive end when dragging
				// right or down. Example: start (2,1), hovered cell (4,3) gives tileX 5 and tileY
				// 4, so the rectangle is X 64, width 96, Y 32, height 96, which is a 3x3 block.
				int tileX = e.X / TILE_SIZE + 1;
				int tileY = e.Y / TILE_SIZE + _parent.tilesVScroll.Value + 1;
				// True only when the hovered column is left of the start column; the rectangle
				// then runs from the hovered column through the start column inclusive.
				if (startTile.X - tileX >= 0)
				{
					tileRect.X = e.X / TILE_SIZE * TILE_SIZE;
					tileRect.Width = startTile.X * TILE_SIZE - tileRect.X + TILE_SIZE;
				}
				else
				{
					tileRect.X = startTile.X * TILE_SIZE;
					tileRect.Width = tileX * TILE_SIZE - tileRect.X;
				}

				if (startTile.Y - tileY >= 0)
				{
					tileRect.Y = (tileY - 1) * TILE_SIZE;
					tileRect.Height = startTile.Y * TILE_SIZE - tileRect.Y + TILE_SIZE;
				}
				else
				{
					tileRect.Y = startTile.Y * TILE_SIZE;
					tileRect.Height = tileY * TILE_SIZE - tileRect.Y;
				}
				this._tileRect = tileRect;
				copiedTiles = new int[tileRect.Width / TILE_SIZE, tileRect.Height / TILE_SIZE];

				for (int x = 0; x < tileRect.Width / TILE_SIZE; x++)
				{
					for (int y = 0; y < tileRect.Height / TILE_SIZE; y++)
					{
						// Rectangle coordinates are already unscrolled, so dividing by the tile
						// size gives palette cells directly.
						copiedTiles[x, y] = GetTile(tileRect.X / TILE_SIZE + x, tileRect.Y / TILE_SIZE + y);
					}
				}
				smartCopiedTiles = null;
				Invalidate();
			}
		}

		/// <summary>
		/// Row 0 column 0 is id 0. Row 0 columns 1-7 are autotile bases spaced 48 apart, so column
		/// 3 gives 97. Any other cell is 337 + (row-1)*8 + column, so row 2 column 5 gives 350.
		/// </summary>
		public int GetTile(int srcTileX, int srcTileY)
		{
			if (srcTileX == 0 && srcTileY == 0)
				return 0;
			if (srcTileY == 0 && srcTileX < 8)
				return 1 + (srcTileX - 1) * 48;
			return 337 + (srcTileY - 1) * 8 + srcTileX;
		}

		public void OnMouseUp(object sender, MouseEventArgs e)
		{
			_downTile = null;
		}

		public void OnPaint(object sender, PaintEventArgs e)
		{
			if (NekoProject.instance == null)
				return;
			var selectedMap = NekoProject.instance.selectedMap;
			if (selectedMap == null || selectedMap.tileSet == null || selectedMap.isFolder) 
				return;
			var tileset = selectedMap.tileSet;
			var tilesetImage = tileset.GetImage();
			if (tilesetImage == null)
				return;
			int width = 8;
			int height = tilesetImage.Height / TILE_SIZE;
			// Shifts drawing up by the scrolled rows so every rectangle below, and _tileRect, can
			// use unscrolled coordinates.
			e.Graphics.TranslateTransform(0, -_parent.tilesVScroll.Value * TILE_SIZE);

			// 오토 타일 그리기
			var autoTileIDs = new String[] { tileset.autoTile1ID, tileset.autoTile2ID, tileset.autoTile3ID,
									 tileset.autoTile4ID, tileset.autoTile5ID, tileset.autoTile6ID, tileset.autoTile7ID };
			for (int i = 0; i < 7; i++)
			{
				var resource = NekoProject.instance.GetResource(autoTileIDs[i]);
				if (resource == null)
					continue;
				// Draws one 32-pixel cell of the generated autotile image into column i+1 of row
				// 0, leaving column 0 for the empty tile.
				if (resource.autotileImage != null)
					e.Graphics.DrawImage(resource.autotileImage, new Rectangle((i + 1) * TILE_SIZE, 0, TILE_SIZE, TILE_SIZE), new Rectangle(224, 160, TILE_SIZE, TILE_SIZE), GraphicsUnit.Pixel);
			}
			for (int x = 0; x < width; x++)
			{
				for (int y = 0; y < height; y++)
				{
					// The palette is always 8 columns wide; each tileset row y is drawn at palette
					// row y+1.
					e.Graphics.DrawImage(tilesetImage, new Rectangle(x * TILE_SIZE, (y + 1) * TILE_SIZE, TILE_SIZE, TILE_SIZE), new Rectangle(x * TILE_SIZE, y * TILE_SIZE, TILE_SIZE, TILE_SIZE), GraphicsUnit.Pixel);
				}
			}
			if (this._tileRect != null)
			{
				var pen = new Pen(Color.FromArgb(255, 255, 0, 0), 2);
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; // 점선이 싫으면 실선으로.
				e.Graphics.DrawRectangle(pen, this._tileRect.Value);
			}
		}

        public virtual void HandleEvent(NekoEvent e)
        {
			if (e.type == NekoEventType.MAP_SELECTED || e.type == NekoEventType.MAP_UPDATED || e.type == NekoEventType.REFRESH_ALL)
			{
				var selectedMap = NekoProject.instance.selectedMap;
				if (selectedMap != null && selectedMap.tileSet != null && selectedMap.tileSet.GetImage() != null)
				{
					// Rows in the tileset image plus one for the autotile row.
					_parent.tilesVScroll.Maximum = selectedMap.tileSet.GetImage().Height / TILE_SIZE + 1;
				}
				else
				{
					_parent.tilesVScroll.Maximum = 0;
				}
				Invalidate();
			}
		}

        public void FocusTile(int id)
        {
			if (NekoProject.instance == null)
				return;
			var selectedMap = NekoProject.instance.selectedMap;
			if (selectedMap == null || selectedMap.tileSet == null)
				return;
			var tilesetImage = selectedMap.tileSet.GetImage();
			if (tilesetImage == null)
				return;
			// Reverses GetTile. Id 97 gives column (97-1)/48+1 = 3 on row 0. Id 350 becomes 13
			// after subtracting 337, which gives column 5 on row 2.
			int fx = id % 8;
			int fy = id / 8;
			if (id < 337)
			{
				if (id == 0)
				{
					fx = fy = 0;
				}
				else
				{
					fx = (id - 1) / 48 + 1; // 0, 1, 2, 3, 4, 5, 6, 7
					fy = 0;
				}
			}
			else
			{
				id -= 337;
				fx = id % 8;
				fy = id / 8 + 1;
			}
			this._tileRect = new Rectangle(fx * TILE_SIZE, fy * TILE_SIZE, TILE_SIZE, TILE_SIZE);
			// Scrolls so the focused row sits near the middle of the view, never below 0; with a
			// 320-pixel-tall panel (10 rows) and row 12, the value becomes 7.
			_parent.tilesVScroll.Value = Math.Max(0, fy - (ClientSize.Height / TILE_SIZE) / 2);
			Invalidate();
		}
    }
}
