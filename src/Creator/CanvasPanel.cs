/*
 * Renders a tile map with its events and turns mouse and keyboard input into map edits.
 * DrawTilesToBitmap paints the four tile layers, a collision overlay, events and start markers
 * into the cached _finalBitmap. OnPaint copies the visible part of that bitmap and draws
 * selections, cut previews and cursors over it. Mouse down, move and up all pass through
 * HandleMouseEvent, which keeps drag state in shared fields and, by current layer and fill mode,
 * paints, fills, copies, cuts or moves tiles, or selects and drags events. Edits record an
 * UndoTask, mark the map changed and redraw only the touched tiles. Init must run before any
 * input, because the scroll bars and the tile palette are read from the parent form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Commons;
using Newtonsoft.Json;
using network;
using Creator.Properties;

namespace Creator {
    public class CanvasPanel : SelectableBufferedPanel, NekoEventListener{
        /// <summary>
        /// Static drawing resources shared by the static DrawTilesToBitmap. _fontBold draws the
        /// start-point and player labels. _fontEvent draws event names. _brushEvent is a white fill
        /// with alpha 10, laid over every event cell.
        /// </summary>
        static private Font _fontBold = new Font(SystemFonts.DefaultFont.FontFamily, 16, FontStyle.Bold);
        static private Font _fontSmall = new Font(SystemFonts.DefaultFont.FontFamily, 8, FontStyle.Regular);
        static private Font _fontEvent = new Font(SystemFonts.DefaultFont.FontFamily, 8, FontStyle.Bold);
        static private SolidBrush _brushEvent = new SolidBrush(Color.FromArgb(10,255,255,255));
        /// <summary>
        /// Logical tile edge in unscaled map pixels. _selectedRect and _cutRect are stored in these
        /// units, so dividing by it gives tile indices and multiplying by it gives pixel positions.
        /// </summary>
        private const int TILE_SIZE = 32;

        MainForm _parent;
        /// <summary>
        /// Drag rectangle in unscaled map pixels, always a whole number of tiles. It is null when
        /// no press is active, after mouse up, or after the pointer leaves the panel.
        /// </summary>
        Rectangle ? _selectedRect;
        /// <summary>
        /// Cut-mode region in the same pixel units. While a cut move is active it shifts by whole
        /// tiles as the pointer moves.
        /// </summary>
        Rectangle ? _cutRect;
        /// <summary>
        /// Tiles lifted out of _cutRect when a cut move starts: one array per layer for all four
        /// layers, each indexed [column, row] relative to the region's top-left.
        /// </summary>
        NekoTile[][,] _cutTiles;

        /// <summary>
        /// Inverse of App.scale. For example, App.scale 2 gives 0.5, so the bitmap and the screen
        /// show tiles at 16 px, and dividing a screen pixel by 0.5 gives the map pixel.
        /// </summary>
        float _scale {
            get { return 1.0f / App.scale; }
        }

        /// <summary>
        /// Tile last seen under the pointer. On the event layer OnPaint also overwrites it with the
        /// selected cell or the drag target, so the cursor follows them.
        /// </summary>
        Point ? _mouseMoveTile;

        /// <summary>
        /// NONE is the idle default. COPYING is used during a right-button copy drag. CUT_MOVE is
        /// used while an existing cut region is dragged. INVALID is set by a right press in cut
        /// mode, so moves are ignored until mouse up resets the state to NONE.
        /// </summary>
        enum State {
            NONE,
            COPYING,
            CUT_MOVE,
            INVALID,
        }

        State _state;

        /// <summary>
        /// Target cell of an event drag. It is set only on a left drag over the event layer while
        /// an event is selected, and cleared on mouse up. While it is non-null, double-click does
        /// not open the event dialog.
        /// </summary>
        Point ? _mouseDragTile;
        /// <summary>
        /// Whole map pre-rendered at the current _scale in 16-bit RGB565. It is rebuilt on map
        /// selection and scale change, and partially redrawn after each edit.
        /// </summary>
        Bitmap _finalBitmap;
        NekoMap _map;
        Point ? _selectedEventPos;
        TGameMapEvent _selectedEvent;
        ContextMenu _menuEvent;
        /// <summary>
        /// Tile where the current press began. It anchors the drag rectangle, the pen pattern
        /// offset and the source position of an event move.
        /// </summary>
        Point ? _mouseDownTile;

        /// <summary>
        /// Raises MAP_EVENT_SELECTED only when the value actually changes; nullable comparison
        /// means assigning null twice raises nothing the second time.
        /// </summary>
        public Point ? selectedEventPos {
            get { return _selectedEventPos; }
            set {
                if (_selectedEventPos != value) {
                    _selectedEventPos = value;
                    App.SendEvent(NekoEventType.MAP_EVENT_SELECTED, value);
                }
            }
        }

        /// <summary>
        /// Compares by reference through object casts, so a different instance with identical
        /// content still counts as a change. It raises the same event type as selectedEventPos, but
        /// with the event object as argument instead of a Point.
        /// </summary>
        public TGameMapEvent selectedEvent {
            get { return _selectedEvent; }
            set {
                if ((object)_selectedEvent != (object)value) {
                    _selectedEvent = value;
                    App.SendEvent(NekoEventType.MAP_EVENT_SELECTED, value);
                }
            }
        }

        public NekoMap map {
            get { return _map; }
        }
        
        /// <summary>
        /// Hooks both scroll bars so any scroll repaints the panel. This must run before input or
        /// application events arrive, because the mouse, key, paint and event handlers all
        /// dereference _parent.
        /// </summary>
        internal void Init(MainForm form) {
            _parent = form;
            _parent.canvasHScroll.ValueChanged += (a, b) => this.Invalidate();
            _parent.canvasVScroll.ValueChanged += (a, b) => this.Invalidate();
            Refresh();
        }
        /// <summary>
        /// Wires all mouse, drag, resize and key handlers, and registers the panel as an
        /// application event listener so HandleEvent receives map, layer and scale changes.
        /// </summary>
        public CanvasPanel() {
            this.Dock = DockStyle.Fill;
            this.AllowDrop = true;
            this.Paint += OnPaint;

            this.MouseDown += OnMouseDown;
            this.MouseMove += OnMouseMove;
            this.MouseUp += OnMouseUp;
            this.MouseLeave += OnMouseLeave;
            this.MouseClick += OnMouseClick;
            this.MouseDoubleClick += OnMouseDoubleClick;
            // Each wheel notch scrolls the vertical bar by 2 tiles, clamped to its range. A
            // positive delta scrolls up and any other delta scrolls down; for example, value 1
            // with minimum 0 snaps to 0 rather than going to -1.
            this.MouseWheel += (sender, e) => {
                VScrollBar scroll = _parent.canvasVScroll;
                if (e.Delta > 0) {
                    if (scroll.Value - 2 >= scroll.Minimum) {
                        scroll.Value -= 2;
                    }
                    else {
                        scroll.Value = scroll.Minimum;
                    }
                }
                else {
                    if (scroll.Value + 2 <= scroll.Maximum) {
                        scroll.Value += 2;
                    }
                    else {
                            scroll.Value = scroll.Maximum;
                    }
                }
            };

            this.DragEnter += OnDragEnter;
            this.DragDrop += OnDragDrop;
            this.Resize += (a,b) => this.Invalidate();

            // On the event layer, Space opens the event dialog for the selected cell and the arrow
            // keys move the selection one cell; SelectEvent ignores moves off the map. W, A, S and
            // D scroll by one tile, or five with Shift, and are inactive while Ctrl is held.
            // Delete clears the cut region in cut mode.
            this.PreviewKeyDown += (sender, e) => {
                if (e.KeyCode == Keys.Space) {
                    if (App.currentLayer == Layer.EVENT) {
                        if (selectedEventPos != null) {
                            var d = new EventDialog();
                            d.ShowDialog(selectedEventPos.Value.X, selectedEventPos.Value.Y);
                        }
                    }
                } else if (e.KeyCode == Keys.Left) {
                    if (App.currentLayer == Layer.EVENT) {
                        if (selectedEventPos != null) {
                            SelectEvent(selectedEventPos.Value.X - 1, selectedEventPos.Value.Y);
                        }
                    }
                } else if (e.KeyCode == Keys.Right) {
                    if (App.currentLayer == Layer.EVENT) {
                        if (selectedEventPos != null) {
                            SelectEvent(selectedEventPos.Value.X + 1, selectedEventPos.Value.Y);
                        }
                    }
                } else if (e.KeyCode == Keys.Up) {
                    if (App.currentLayer == Layer.EVENT) {
                        if (selectedEventPos != null) {
                            SelectEvent(selectedEventPos.Value.X, selectedEventPos.Value.Y - 1);
                        }
                    }
                } else if (e.KeyCode == Keys.Down) {
                    if (App.currentLayer == Layer.EVENT) {
                        if (selectedEventPos != null) {
                            SelectEvent(selectedEventPos.Value.X, selectedEventPos.Value.Y + 1);
                        }
                    }
                }
                else if (e.KeyCode == Keys.W && !e.Control) {
                    // Example: vertical value 3 with Shift gives Math.Max(0, 3 - 5) = 0, so
                    // scrolling stops at the top instead of going negative.
                    int s = e.Shift ? 5 : 1;
                    _parent.canvasVScroll.Value = Math.Max(0, _parent.canvasVScroll.Value - s);
                } else if (e.KeyCode == Keys.A && !e.Control) {
                    int s = e.Shift ? 5 : 1;
                    _parent.canvasHScroll.Value = Math.Max(0, _parent.canvasHScroll.Value - s);
                } else if (e.KeyCode == Keys.D && !e.Control) {
                    int s = e.Shift ? 5 : 1;
                    _parent.canvasHScroll.Value = Math.Min(_parent.canvasHScroll.Maximum, _parent.canvasHScroll.Value + s);
                } else if (e.KeyCode == Keys.S && !e.Control) {
                    int s = e.Shift ? 5 : 1;
                    _parent.canvasVScroll.Value = Math.Min(_parent.canvasVScroll.Maximum, _parent.canvasVScroll.Value + s);
                }
                else if (e.KeyCode == Keys.Delete) {
                    if (App.fillMode == FillMode.CUT) {
                        DeleteCut();
                    }
                }

            };
            App.AddListener(this);
        }

        void OnDragEnter(object sender, DragEventArgs e) {
        }

        void OnDragDrop(object sender, DragEventArgs e) {
        }

        public void OnMouseDown(object sender, MouseEventArgs e) {
            // A press always repaints, because it moves the selection rectangle or changes tiles.
            HandleMouseEvent(0, e.X, e.Y, e.Button);
            this.Invalidate();
        }

        public void OnMouseMove(object sender, MouseEventArgs e) {
            // A move repaints only when HandleMouseEvent reports a visible change, which avoids
            // redrawing while the pointer stays inside one tile.
            if (HandleMouseEvent(1, e.X, e.Y, e.Button))
                this.Invalidate();
        }

        public void OnMouseUp(object sender, MouseEventArgs e) {
            HandleMouseEvent(2, e.X, e.Y, e.Button, e.Clicks);
            this.Invalidate();
        }

        /// <summary>
        /// Clears the hover cursor and the selection rectangle so nothing stays drawn off-panel. A
        /// drag still in progress loses its rectangle, so the following mouse up does nothing.
        /// </summary>
        public void OnMouseLeave(object sender, EventArgs e) {
            _selectedRect = null;
            _mouseMoveTile = null;
            this.Invalidate();
        }

        /// <summary>
        /// Converts a panel pixel to a tile by dividing by _scale, then by TILE_SIZE, then adding
        /// the scroll offset. Example: _scale 0.5, mouseX 100 gives 200 px, which is tile 6, plus a
        /// horizontal scroll of 10 gives column 16. A negative result or no map gives null. Values
        /// past the map are clamped to the last column or row, so the area right of or below the
        /// map maps to edge tiles.
        /// </summary>
        private Point ? GetMouseTile(int mouseX, int mouseY) {
            Point p = new Point((int)(mouseX / this._scale) / TILE_SIZE + _parent.canvasHScroll.Value,
                                (int)(mouseY / this._scale) / TILE_SIZE + _parent.canvasVScroll.Value);
            if (_map == null || p.X < 0 || p.Y < 0) {
                return null;
            }
            if (p.X >= _map.width) {
                p.X = _map.width - 1;
            }
            if (p.Y >= _map.height) {
                p.Y = _map.height - 1;
            }
            return p;
        }

        /// <summary>
        /// On the event layer, a left double-click opens the event dialog for the clicked cell,
        /// unless an event drag is pending.
        /// </summary>
        public void OnMouseDoubleClick(object sender, MouseEventArgs e) {
            if (_map == null) {
                return;
            }
            if (App.currentLayer == Layer.EVENT) {
                if (e.Button == MouseButtons.Left) {
                    if (_mouseDragTile != null) {
                        return;
                    }
                    Point ? tile = GetMouseTile(e.X, e.Y);
                    if (tile == null) {
                        return;
                    }
                    var d = new EventDialog();
                    d.ShowDialog(tile.Value.X, tile.Value.Y);
                }
            }
        }

        /// <summary>
        /// A right click on the event layer builds a fresh context menu for the clicked cell each
        /// time. Its items close over that tile.
        /// </summary>
        public void OnMouseClick(object sender, MouseEventArgs e) {
            if (_map == null) {
                return;
            }

            if (App.currentLayer == Layer.EVENT) {
                if (e.Button == MouseButtons.Right) {
                    Point ? tile = GetMouseTile(e.X, e.Y);
                    if (tile == null) {
                        return;
                    }
                    
                    _menuEvent = new ContextMenu();
                    // Moves the project start point to this map and tile. It redraws both the
                    // previous and the new cell so the S marker follows.
                    _menuEvent.MenuItems.Add(new MenuItem(Strings.SetStartPoint, (sender2, e2) => {
                        NekoProject.instance.data.startMapID = _map.id;
                        Point oldPt = new Point(NekoProject.instance.data.startMapTileX, NekoProject.instance.data.startMapTileY);
                        NekoProject.instance.data.startMapTileX = tile.Value.X;
                        NekoProject.instance.data.startMapTileY = tile.Value.Y;
                        NekoProject.instance.MarkAsChanged();
                        InvalidateTile(oldPt);
                        InvalidateTile(tile.Value);
                    }));
                    // When gameType is 1, adds one submenu entry per maxPlayers slot for setting
                    // that player's start point on this cell.
                    if (NekoProject.instance.data.gameType == 1) {
                        MenuItem[] pmenus = new MenuItem[NekoProject.instance.data.maxPlayers];
                        for (int i = 0; i < pmenus.Length; i++) {
                            // Copies the loop index into a local so each lambda captures its own
                            // slot number rather than the shared loop variable's final value.
                            int finalSlot = i;
                            pmenus[i] = new MenuItem("Player #" + (i + 1).ToString(), 
                                (sender2, e2) => {

                                    TGamePlayerSlot slot = Utility.GetSafe<TGamePlayerSlot>(NekoProject.instance.data.playerSlots, finalSlot, null);

                                    var oldPt = new Point(slot.startMapTileX, slot.startMapTileY);
                                    // Picking the cell a slot already starts on clears that slot
                                    // to map 0, tile (0,0); any other cell assigns it. Both the
                                    // old and the new cell are redrawn.
                                    if (slot.startMapID == _map.id &&
                                        slot.startMapTileX == tile.Value.X &&
                                        slot.startMapTileY == tile.Value.Y) {
                                        slot.startMapID = 0;
                                        slot.startMapTileX = 0;
                                        slot.startMapTileY = 0;
                                    } else {
                                        slot.startMapID = _map.id;
                                        slot.startMapTileX = tile.Value.X;
                                        slot.startMapTileY = tile.Value.Y;
                                    }
                                    NekoProject.instance.MarkAsChanged();
                                    InvalidateTile(oldPt);
                                    InvalidateTile(tile.Value);
                                }                                
                            );
                        }
                        
                        _menuEvent.MenuItems.Add(new MenuItem("Start point by player", pmenus.ToArray()));
                    }
                    _menuEvent.MenuItems.Add(new MenuItem("-"));
                    _menuEvent.MenuItems.Add(new MenuItem(Strings.Cut, (a, b) => this.DoCut(), Shortcut.CtrlX));
                    _menuEvent.MenuItems.Add(new MenuItem(Strings.Copy, (a, b) => this.DoCopy(), Shortcut.CtrlC));
                    _menuEvent.MenuItems.Add(new MenuItem(Strings.Paste, (a, b) => this.DoPaste(), Shortcut.CtrlV));
                    _menuEvent.MenuItems.Add(new MenuItem(Strings.Delete, (a, b) => this.DoDelete(), Shortcut.Del));

                    _menuEvent.Show(this, e.Location);
                }
            }
        }
        
        /// <summary>
        /// Requires the event layer, a selected event and a selected cell. It writes the event to
        /// the clipboard as base64 protobuf together with its map id, records a CUT_EVENT undo task
        /// holding a clone, and then empties the cell directly in map.events.
        /// </summary>
        public void DoCut() {
            if (App.currentLayer != Layer.EVENT || selectedEvent == null || selectedEventPos == null || map == null) {
                return;
            }

            Clipboard.SetData("TGameMapEventMapID", map.id);
            Clipboard.SetData("TGameMapEvent", Utility.DumpProtobufBase64<TGameMapEvent>(selectedEvent, false));

            UndoTask task = new UndoTask(UndoTaskType.CUT_EVENT);
            task.map = map;
            task.beforePos = new Point(selectedEventPos.Value.X, selectedEventPos.Value.Y);
            task.@event = Utility.Clone(selectedEvent);
            map.undoManager.AddTask(task);

            map.events[selectedEventPos.Value.X, selectedEventPos.Value.Y] = null;
            InvalidateTile(selectedEventPos.Value);
        }
        
        /// <summary>
        /// Uses the same two clipboard formats as DoCut but leaves the event in place.
        /// </summary>
        public void DoCopy() {
            if (App.currentLayer != Layer.EVENT || selectedEvent == null) {
                return;
            }
            Clipboard.SetData("TGameMapEventMapID", map.id);
            Clipboard.SetData("TGameMapEvent", Utility.DumpProtobufBase64<TGameMapEvent>(selectedEvent, false));
        }

        /// <summary>
        /// Pastes only onto an empty selected cell on the event layer, and only when the clipboard
        /// holds the event format.
        /// </summary>
        public void DoPaste() {
            if (App.currentLayer != Layer.EVENT || !Clipboard.ContainsData("TGameMapEvent")) {
                return;
            }
            if (selectedEventPos == null || map == null) {
                return;
            }
            var pt = selectedEventPos.Value;
            if (map.events[pt.X, pt.Y] != null) {
                return;
            }

            // Starts from the current map's id and keeps it if the map-id entry is missing or is
            // not a boxed int, because that failure is swallowed.
            int mapID = map.id;
            try {
                mapID = (int)Clipboard.GetData("TGameMapEventMapID");
            }
            catch { }

            TGameMapEvent newEvent;
            try {
                // Unreadable or empty clipboard data ends the paste silently, with no undo task
                // recorded.
                newEvent = Utility.LoadProtobufBase64<TGameMapEvent>((string)Clipboard.GetData("TGameMapEvent"), false);
                if (newEvent == null) {
                    return;
                }
            }
            catch {
                return;
            }
            // Gives the pasted event a new id from NekoProject.GenID, so it differs from the
            // copied original, which may still be on the map.
            newEvent.id = NekoProject.GenID();

            UndoTask task = new UndoTask(UndoTaskType.PASTE_EVENT);
            task.map = map;
            task.beforePos = new Point(pt.X, pt.Y);
            task.@event = newEvent;
            map.undoManager.AddTask(task);

            // The undo task is recorded before the event is placed. The pasted cell and event then
            // become the selection, which raises MAP_EVENT_SELECTED once for the position and once
            // for the event.
            map.PutEvent(pt.X, pt.Y, newEvent, true);
            selectedEventPos = pt;
            selectedEvent = newEvent;
        }
        
        /// <summary>
        /// Records a REMOVE_EVENT undo task whose before and after positions are both the selected
        /// cell and whose event is that cell's object, then empties the cell and redraws it.
        /// </summary>
        public void DoDelete() {
            if (App.currentLayer != Layer.EVENT || selectedEvent == null) {
                return;
            }
            if (selectedEventPos == null || map == null) {
                return;
            }

            UndoTask task = new UndoTask(UndoTaskType.REMOVE_EVENT);
            task.map = map;
            task.beforePos = new Point(selectedEventPos.Value.X, selectedEventPos.Value.Y);
            task.afterPos = new Point(selectedEventPos.Value.X, selectedEventPos.Value.Y);
            task.@event = map.events[selectedEventPos.Value.X, selectedEventPos.Value.Y];
            map.undoManager.AddTask(task);

            map.events[selectedEventPos.Value.X, selectedEventPos.Value.Y] = null;
            InvalidateTile(selectedEventPos.Value);
        }

        /// <summary>
        /// Selects a cell even if it is empty, in which case selectedEvent becomes null. Out-of-map
        /// coordinates are ignored, so arrow-key selection stops at the map edges.
        /// </summary>
        private void SelectEvent(int x, int y) {
            if (_map == null) {
                return;
            }
            if (x < 0 || y < 0 || x >= map.width || y >= map.height ) {
                return;
            }
            var ev = _map.events[x, y];
            this.selectedEventPos = new Point(x, y);
            this.selectedEvent = ev;
            this.Invalidate();
        }
        
        /// <summary>
        /// Writes the lifted _cutTiles back on all four layers at the current top-left of _cutRect,
        /// skipping cells that fall off the map. Left mouse up calls it after a cut move. The
        /// redraw covers the whole block size of the lifted tiles.
        /// </summary>
        private void ApplyCut() {
            if (!_cutRect.HasValue || _cutTiles == null) {
                return;
            }
            if (_map == null) {
                return;
            }

            int minX = _cutRect.Value.X / TILE_SIZE;
            int minY = _cutRect.Value.Y / TILE_SIZE;

            for (int i = 0; i < 4; i++) {
                for (int x = 0; x < _cutTiles[0].GetLength(0); x++) {
                    for (int y = 0; y < _cutTiles[0].GetLength(1); y++) {
                        int mx = minX + x, my = minY + y;
                        if (mx < 0 || my < 0 || mx >= _map.width || my >= _map.height) {
                            continue;
                        }
                        _map.PutTile(i, mx, my, _cutTiles[i][x, y].tileID);
                    }
                }

            }

            _map.MarkAsChanged();
            DrawTilesToBitmap(_finalBitmap, _map, this._scale, minX, minY, _cutTiles[0].GetLength(0), _cutTiles[0].GetLength(1));
        }

        /// <summary>
        /// Zeros all four layers inside _cutRect, skipping off-map cells, and drops any lifted
        /// tiles. _cutRect itself stays set, so the dashed outline remains visible.
        /// </summary>
        private void DeleteCut() {
            if (!_cutRect.HasValue) {
                return;
            }
            if (_map == null) {
                return;
            }

            int minX = _cutRect.Value.X / TILE_SIZE;
            int minY = _cutRect.Value.Y / TILE_SIZE;

            int cols = _cutRect.Value.Width / TILE_SIZE;
            int rows = _cutRect.Value.Height / TILE_SIZE;

            for (int i = 0; i < 4; i++) {
                for (int x = 0; x < cols; x++) {
                    for (int y = 0; y < rows; y++) {
                        int mx = minX + x, my = minY + y;
                        if (mx < 0 || my < 0 || mx >= _map.width || my >= _map.height) {
                            continue;
                        }
                        _map.PutTile(i, mx, my, 0);
                    }
                }

            }

            _cutTiles = null;

            _map.MarkAsChanged();
            DrawTilesToBitmap(_finalBitmap, _map, this._scale, minX, minY, cols, rows);
            this.Invalidate();
        }

        /// <summary>
        /// Stamps the palette pattern copiedTiles over a counterX by counterY block starting at
        /// (startX, startY). A count of zero or less falls back to the pattern size. Cells past the
        /// right or bottom edge are skipped. copiedTiles must be non-null, because its size is read
        /// first.
        /// </summary>
        private void DrawTiles(int startX, int startY, int counterX=0, int counterY=0, 
                               FillMode fillMode=FillMode.PEN, 
                               int mouseDownX=0, int mouseDownY=0) {
            int[,] copiedTiles = _parent.tiles.copiedTiles;
            int partW = copiedTiles.GetLength(0);
            int partH = copiedTiles.GetLength(1);

            if (counterX <= 0) {
                counterX = partW;
            }
            if (counterY <= 0) {
                counterY = partH;
            }

            // Ellipse centre in tile units, used by the CIRCLE test below. A cell is kept when its
            // centre offset, squared and divided by the squared half-size, sums to less than 1.
            // Example for a 4x4 block at (0,0): the centre is (2,2); cell (0,0) gives (2.25 +
            // 2.25) / 4 = 1.125 and is dropped, while cell (1,0) gives (0.25 + 2.25) / 4 = 0.625
            // and is kept.
            float centerX = startX + counterX / 2.0f;
            float centerY = startY + counterY / 2.0f;

            UndoTask task = new UndoTask(UndoTaskType.PUT_TILE);
            task.map = _map;

            for (int x = 0; x < counterX; x++) {
                int targetX = startX + x;
                if (targetX >= _map.width) {
                    break;
                }
                for (int y = 0; y < counterY; y++) {
                    int targetY = startY + y;
                    if (targetY >= _map.height) {
                        break;
                    }

                    // The pattern repeats relative to the press tile, so a pen stroke stays
                    // aligned to where it began. C# remainder keeps the sign, hence Math.Abs.
                    // Example: a 2x2 pattern, press at (5,5), target (2,6): (-3 % 2, 1 % 2) = (-1,
                    // 1), which becomes index (1, 1).
                    int tileID = copiedTiles[Math.Abs((targetX - mouseDownX) % partW), Math.Abs((targetY - mouseDownY) % partH)];

                    if (fillMode == FillMode.CIRCLE) {
                        float circleX = targetX + 0.5f - centerX;
                        float circleY = targetY + 0.5f - centerY;
                        float rx = counterX * counterX / 4.0f;
                        float ry = counterY * counterY / 4.0f;
                        if ((circleX * circleX / rx + circleY * circleY / ry) >= 1.0f) {
                            continue;
                        }
                    }

                    // The Layer value cast to int indexes _map.tiles directly for ordinary layers.
                    int targetLayer = (int)App.currentLayer;
                    NekoTile[,] tiles;
                    // In smart mode with a smart copy present, all four layers are written from
                    // smartCopiedTiles, indexed relative to the block start rather than the press
                    // tile. The single-layer write below is then skipped.
                    if (App.currentLayer == Layer.SMART) {
                        if (_parent.tiles.smartCopiedTiles != null) {
                            // paste all layer tiles
                            for (int layerID = 0; layerID < 4; layerID++) {
                                tileID = _parent.tiles.smartCopiedTiles[layerID][x % partW, y % partH];
                                tiles = _map.tiles[layerID];
                                tiles[targetX, targetY].layerID = layerID;
                                task.beforeTiles.Add(new KeyValuePair<Point, NekoTile>(new Point(targetX, targetY), tiles[targetX, targetY]));
                                _map.PutTile(layerID, targetX, targetY, tileID);
                                task.afterTiles.Add(new KeyValuePair<Point, NekoTile>(new Point(targetX, targetY), tiles[targetX, targetY]));
                            }
                            continue;
                        }
                        // Without a smart copy, the tile goes into the lowest empty layer from 1
                        // upward. When erasing, or when layers 1 to 3 are all full, layers 2 and 3
                        // shift down into 1 and 2 and layer 3 is targeted. Example with A, B and C
                        // in layers 1 to 3 and a new tile D: the result is B, C, D; erasing gives
                        // B, C, 0.
                        targetLayer = -1;
                        for (int i = 1; i < _map.tiles.Length; i++) {
                            if (_map.tiles[i][targetX, targetY].tileID == 0) {
                                targetLayer = i;
                                break;
                            }
                        }
                        if (tileID == 0 || targetLayer < 0) {
                            for (int layerID = 1; layerID < 3; layerID++) {
                                int underTileID = _map.tiles[layerID + 1][targetX, targetY].tileID;
                                tiles = _map.tiles[layerID];
                                tiles[targetX, targetY].layerID = layerID;
                                task.beforeTiles.Add(new KeyValuePair<Point, NekoTile>(new Point(targetX, targetY), tiles[targetX, targetY]));
                                _map.PutTile(layerID, targetX, targetY, underTileID);
                                task.afterTiles.Add(new KeyValuePair<Point, NekoTile>(new Point(targetX, targetY), tiles[targetX, targetY]));
                            }
                            targetLayer = 3;
                        }
                        tiles = _map.tiles[targetLayer];
                    } else {
                        tiles = _map.tiles[(int)App.currentLayer]; 
                    }

                    // layerID is stamped before the before-snapshot. The before and after entries
                    // taken around PutTile form the undo record for this cell.
                    tiles[targetX, targetY].layerID = targetLayer;
                    task.beforeTiles.Add(new KeyValuePair<Point, NekoTile>(new Point(targetX, targetY), tiles[targetX, targetY]));
                    _map.PutTile(targetLayer, targetX, targetY, tileID);
                    task.afterTiles.Add(new KeyValuePair<Point, NekoTile>(new Point(targetX, targetY), tiles[targetX, targetY]));
                }
            }
            // The undo task, change mark and bitmap redraw happen only if at least one cell was
            // visited. A block lying fully off the map records nothing.
            if (task.beforeTiles.Count > 0) {
                _map.undoManager.AddTask(task);
                _map.MarkAsChanged();
                DrawTilesToBitmap(_finalBitmap, _map, this._scale, startX, startY, counterX, counterY);
            }
        }


        /// <summary>
        /// type 0 is press, 1 is move and 2 is release. The return value tells OnMouseMove whether
        /// a repaint is needed. All three types share the drag fields, so a release acts on the
        /// state its press and moves built.
        /// </summary>
        private bool HandleMouseEvent(int type, int mouseX, int mouseY, MouseButtons mouseButtons, int clicks = 1) {
            if (_map == null) {
                return false;
            }

            int[,] copiedTiles = _parent.tiles.copiedTiles;

            Point ? clickedTile = GetMouseTile(mouseX, mouseY);

            // Mouse Down
            if (type == 0) {
                if (clickedTile == null) {
                    return false;
                }
                // Each press resets the state and anchors both the press tile and the hover tile
                // at the clicked cell.
                _state = State.NONE;

                _mouseDownTile = _mouseMoveTile = clickedTile.Value;
                _mouseDragTile = null;

                // The default selection is sized to the palette pattern, or to one tile when
                // nothing is copied. Later branches shrink it for cut, copy and event modes.
                _selectedRect = new Rectangle(clickedTile.Value.X * TILE_SIZE,
                            clickedTile.Value.Y * TILE_SIZE,
                            copiedTiles != null ? copiedTiles.GetLength(0) * TILE_SIZE : TILE_SIZE,
                            copiedTiles != null ? copiedTiles.GetLength(1) * TILE_SIZE : TILE_SIZE);
                // Stays true unless a cut move starts. When true, the press discards the previous
                // cut region and any lifted tiles.
                bool enableMouseUpCut = true;
                if (mouseButtons == MouseButtons.Left) {    //draw tiles
                    if (App.fillMode == FillMode.CUT) {
                        _selectedRect = new Rectangle(clickedTile.Value.X * TILE_SIZE,
                            clickedTile.Value.Y * TILE_SIZE, TILE_SIZE, TILE_SIZE);
                        if (_cutRect.HasValue) {
                            // Tests the press point in unscaled map pixels: the panel pixel
                            // divided by _scale plus the scroll offset times TILE_SIZE. These are
                            // the units _cutRect is stored in.
                            if (_cutRect.Value.Contains((int)(mouseX / this._scale) + TILE_SIZE * _parent.canvasHScroll.Value, 
                                                        (int)(mouseY / this._scale) + TILE_SIZE * _parent.canvasVScroll.Value)) {
                                _state = State.CUT_MOVE;
                                enableMouseUpCut = false;

                                // record deleted tiles and delete them
                                var tiles = _map.tiles;
                                // Lifts every layer inside the region into _cutTiles and zeros
                                // those cells on the map. The tiles then float as a preview under
                                // the pointer until ApplyCut writes them back on release.
                                int minX = _cutRect.Value.X / TILE_SIZE;
                                int minY = _cutRect.Value.Y / TILE_SIZE;
                                int cols = _cutRect.Value.Width / TILE_SIZE;
                                int rows = _cutRect.Value.Height / TILE_SIZE;

                                _cutTiles = new NekoTile[4][,];

                                for (int i = 0; i < _cutTiles.Length; i++) {
                                    _cutTiles[i] = new NekoTile[cols, rows];
                                    for (int y = 0; y < rows; y++) {
                                        for (int x = 0; x < cols; x++) {
                                            if (minX + x < 0 || minX + x >= _map.width || minY + y < 0 || minY + y >= _map.height) {
                                                continue;
                                            }
                                            _cutTiles[i][x, y] = tiles[i][minX + x, minY + y];
                                            tiles[i][minX + x, minY + y].tileID = 0;
                                        }
                                    }
                                }

                                _map.MarkAsChanged();
                                InvalidateFully();
                            }
                        }
                    }

                    // Pen mode paints immediately at the press tile, with the pattern anchored to
                    // that same tile.
                    if (App.isTileLayer && App.fillMode == FillMode.PEN) {
                        DrawTiles(clickedTile.Value.X, clickedTile.Value.Y, 0, 0, FillMode.PEN, 
                                    _mouseDownTile.Value.X, _mouseDownTile.Value.Y);
                    }
                    // A left press on the event layer selects the clicked cell, whether or not it
                    // holds an event.
                    if (App.currentLayer == Layer.EVENT) {
                        SelectEvent(clickedTile.Value.X, clickedTile.Value.Y);
                    }
                }
                else if (mouseButtons == MouseButtons.Right) {  // copy tiles
                    // A right press starts a one-tile copy rectangle and clears any cut region. In
                    // cut mode it marks the drag INVALID instead and removes the selection.
                    if (App.fillMode != FillMode.CUT) {
                        _selectedRect = new Rectangle(clickedTile.Value.X * TILE_SIZE,
                                            clickedTile.Value.Y * TILE_SIZE, TILE_SIZE, TILE_SIZE);
                        _cutRect = null;
                        _state = State.COPYING;
                    } else {    // no right button in cut mode
                        _state = State.INVALID;
                        _selectedRect = null;
                    }
                }

                if (enableMouseUpCut) {
                    _cutRect = null;
                    _cutTiles = null;
                }
                // On the event layer the selection is always a single cell, whatever size the
                // palette pattern has.
                if (App.currentLayer == Layer.EVENT) {
                    _selectedRect = new Rectangle(clickedTile.Value.X * TILE_SIZE,
                                        clickedTile.Value.Y * TILE_SIZE,
                                        TILE_SIZE,
                                        TILE_SIZE);
                }
            }
            //  Mouse Move
            else if (type == 1) {
                // Off-map or invalidated drags only clear the hover cursor but still ask for a
                // repaint so it disappears.
                if (clickedTile == null || _state == State.INVALID) {
                    _mouseMoveTile = null;
                    return true;
                }
                // (-1, -1) stands in for no previous hover, so the first move always counts as a
                // change.
                var mouseMovedTile = _mouseMoveTile.HasValue ? _mouseMoveTile.Value : new Point(-1, -1);
                _mouseMoveTile = clickedTile.Value;

                // position not changed, no need to redraw
                if (mouseMovedTile == clickedTile.Value) {
                    return false;
                }

                // Without an active press, only the hover cursor moved.
                if (_mouseDownTile == null || _selectedRect == null) {
                    return true;
                }

                // Rebuilds the rectangle to span the press tile and the current tile inclusively,
                // in any direction. Example: press (5,5), current (3,7) gives X 96, width 5 x 32 -
                // 96 + 32 = 96 (columns 3 to 5), Y 160 and height 96 (rows 5 to 7).
                Point oldP = _mouseDownTile.Value;
                Rectangle r = _selectedRect.Value;
                if (oldP.X - clickedTile.Value.X > 0) {
                    r.X = clickedTile.Value.X * TILE_SIZE;
                    r.Width = oldP.X * TILE_SIZE - r.X + TILE_SIZE;
                }
                else {
                    r.X = _mouseDownTile.Value.X * TILE_SIZE;
                    r.Width = clickedTile.Value.X * TILE_SIZE - oldP.X * TILE_SIZE + TILE_SIZE;
                }

                if (oldP.Y - clickedTile.Value.Y > 0) {
                    r.Y = clickedTile.Value.Y * TILE_SIZE;
                    r.Height = oldP.Y * TILE_SIZE - r.Y + TILE_SIZE;
                }
                else {
                    r.Y = _mouseDownTile.Value.Y * TILE_SIZE;
                    r.Height = clickedTile.Value.Y * TILE_SIZE - oldP.Y * TILE_SIZE + TILE_SIZE;
                }
                _selectedRect = r;

                // During a cut move the region shifts by the tile delta since the last move.
                // Otherwise the cut region simply follows the drag rectangle.
                if (App.fillMode == FillMode.CUT) {
                    if (_state == State.CUT_MOVE) {
                        if (_cutRect.HasValue) {
                            var rect = _cutRect.Value;
                            rect.X += (clickedTile.Value.X - mouseMovedTile.X) * TILE_SIZE;
                            rect.Y += (clickedTile.Value.Y - mouseMovedTile.Y) * TILE_SIZE;
                            _cutRect = rect;
                        }
                    } else {
                        _cutRect = _selectedRect;
                    }
                }

                // A left-button pen stroke paints each newly entered tile, keeping the pattern
                // anchored at the press tile.
                if (mouseButtons == MouseButtons.Left && App.isTileLayer && App.fillMode == FillMode.PEN) {
                    if (mouseMovedTile.X != clickedTile.Value.X || mouseMovedTile.Y != clickedTile.Value.Y) {
                        DrawTiles(clickedTile.Value.X, clickedTile.Value.Y, 0, 0, FillMode.PEN,
                                    _mouseDownTile.Value.X, _mouseDownTile.Value.Y);
                    }
                }
                if (App.currentLayer == Layer.EVENT) {  //Drag and drop event
                    // A drag target is recorded only while an event is selected. The selection
                    // rectangle shrinks back to the hovered cell.
                    if (mouseButtons == MouseButtons.Left) {
                        if (selectedEvent != null) {
                            _mouseDragTile = _mouseMoveTile;
                        }
                    }

                    _selectedRect = new Rectangle(clickedTile.Value.X * TILE_SIZE,
                                    clickedTile.Value.Y * TILE_SIZE,
                                    TILE_SIZE,
                                    TILE_SIZE);
                }

            }
            //  Mouse Up
            else if (type == 2) {
                // Transient drag state is cleared first, so every early return below leaves no
                // stale drag behind. The saved rectangle then decides what the release does.
                Rectangle ? _newSelectedRect = _selectedRect;
                _selectedRect = null;
                _mouseMoveTile = null;
                _state = State.NONE;
                if (_newSelectedRect == null) {
                    return false;
                }

                // A right release on a tile layer copies the rectangle into the palette. Bounds
                // are checked only in smart mode; the rectangle is built from tiles GetMouseTile
                // has already clamped into the map.
                if (App.isTileLayer && mouseButtons == MouseButtons.Right) {   // copy
                    int minX = _newSelectedRect.Value.X / TILE_SIZE;
                    int minY = _newSelectedRect.Value.Y / TILE_SIZE;
                    int cols = _newSelectedRect.Value.Width / TILE_SIZE;
                    int rows = _newSelectedRect.Value.Height / TILE_SIZE;

                    // Smart copies keep each layer in smartCopiedTiles. copiedTiles is overwritten
                    // on every pass, so it ends up holding layer 3's ids. For a single cell,
                    // FocusTile runs for each non-zero layer, so the highest non-zero layer is
                    // focused last.
                    if (App.currentLayer == Layer.SMART) {
                        _parent.tiles.copiedTiles = new int[cols, rows];
                        _parent.tiles.smartCopiedTiles = new int[4][,];
                        for (int i = 0; i < 4; i++) {
                            _parent.tiles.smartCopiedTiles[i] = new int[cols, rows];
                            NekoTile[,] tiles2 = _map.tiles[i];
                            for (int y = 0; y < rows; y++) {
                                for (int x = 0; x < cols; x++) {
                                    if (minX + x < 0 || minX + x >= map.width || minY + y < 0 || minY + y >= map.height) {
                                        continue;
                                    }
                                    _parent.tiles.smartCopiedTiles[i][x, y] = tiles2[minX + x, minY + y].tileID;
                                    _parent.tiles.copiedTiles[x, y] = tiles2[minX + x, minY + y].tileID;
                                }
                            }

                            if (cols == 1 && rows == 1) {
                                int tileId = tiles2[minX, minY].tileID;
                                if (tileId > 0) {
                                    _parent.tiles.FocusTile(tileId);
                                }
                            }
                        }
                    } else {
                        NekoTile[,] tiles = _map.tiles[(int)App.currentLayer];
                        _parent.tiles.copiedTiles = new int[cols, rows];
                        for (int y = 0; y < rows; y++) {
                            for (int x = 0; x < cols; x++) {
                                _parent.tiles.copiedTiles[x, y] = tiles[minX + x, minY + y].tileID;
                            }
                        }

                        if (cols == 1 && rows == 1) {
                            int tileId = tiles[minX, minY].tileID;
                            _parent.tiles.FocusTile(tileId);
                        }
                    }
                    return true;
                } else if (mouseButtons == MouseButtons.Left) {
                    // Dropping an event needs a drag target that is empty and a selected event.
                    // Dropping onto the event's own cell counts as occupied and does nothing.
                    // Otherwise the event is removed by id, placed at the target, recorded as
                    // MOVE_EVENT from the press tile, reselected, and both cells are redrawn.
                    if (App.currentLayer == Layer.EVENT) {  // event
                        if (_mouseDragTile == null) {
                            return false;   
                        }

                        if (_map.events[_mouseDragTile.Value.X, _mouseDragTile.Value.Y] != null) {
                            _mouseDragTile = null;
                            return false;
                        }
                        if (this.selectedEvent == null) {
                            _mouseDragTile = null;
                            return false;
                        }

                        if (selectedEventPos != null) {
                            InvalidateTile(selectedEventPos.Value);
                        }

                        _map.RemoveEvent(selectedEvent.id);
                        _map.PutEvent(_mouseDragTile.Value.X, _mouseDragTile.Value.Y, selectedEvent, true);

                        UndoTask task = new UndoTask(UndoTaskType.MOVE_EVENT);
                        task.map = _map;
                        task.beforePos = new Point(_mouseDownTile.Value.X, _mouseDownTile.Value.Y);
                        task.afterPos = new Point(_mouseDragTile.Value.X, _mouseDragTile.Value.Y);
                        task.@event = selectedEvent;
                        _map.undoManager.AddTask(task);

                        this.selectedEventPos = _mouseDragTile;
                        _mouseDragTile = null;

                        InvalidateTile(_mouseDownTile.Value);
                        InvalidateTile(selectedEventPos.Value);

                        return true;
                    }
                    // In cut mode a release writes back lifted tiles through ApplyCut. After a
                    // plain selection drag there are no lifted tiles, so only the region remains.
                    if (App.fillMode == FillMode.CUT) {
                        if (!_cutRect.HasValue) {
                            return true;
                        }
                        ApplyCut();
                    } else if (App.fillMode == FillMode.FILL) {
                        if (copiedTiles == null) {
                            return false;
                        }

                        int targetLayer = (int)App.currentLayer;
                        if (App.currentLayer == Layer.SMART) {
                            targetLayer = -1;
                            for (int layerID = 3; layerID >= 0; layerID--) {
                                if (_map.tiles[layerID][clickedTile.Value.X, clickedTile.Value.Y].tileID != 0) {
                                    targetLayer = layerID;
                                    break; 
                                }
                            }
                            if (targetLayer < 0) {
                                return false;
                            }
                        }
                        var tiles = _map.tiles[targetLayer];

                        int oriTileID = tiles[clickedTile.Value.X, clickedTile.Value.Y].tileID;
                        int partW = copiedTiles.GetLength(0);
                        int partH = copiedTiles.GetLength(1);
			            // Cells are encoded as y * width + x. Example: width 20, cell (3,2) gives
			            // 43, decoded as 43 % 20 = 3 and 43 / 20 = 2. Taking from index 0 gives
			            // breadth-first order, and takens keeps any cell from being queued twice.
			            List<int> stack = new List<int>();
                        HashSet<int> takens = new HashSet<int>();

                        stack.Add(clickedTile.Value.Y * _map.width + clickedTile.Value.X);
                        takens.Add(clickedTile.Value.Y * _map.width + clickedTile.Value.X);

                        UndoTask task = new UndoTask(UndoTaskType.PUT_TILE);
                        task.map = _map;

                        while (stack.Count > 0) {
                            int gridtile = stack[0];
                            stack.RemoveAt(0);
                            int x = gridtile % _map.width;
                            int y = gridtile / _map.width;

                            tiles[x, y].layerID = targetLayer;
                            task.beforeTiles.Add(new KeyValuePair<Point, NekoTile>(new Point(x, y), tiles[x, y]));

                            // The pattern is indexed by absolute map position, so repeated fills
                            // line up with the map grid rather than with the click.
                            map.PutTile(targetLayer, x, y, copiedTiles[x % partW, y % partH]);
                            task.afterTiles.Add(new KeyValuePair<Point, NekoTile>(new Point(x, y), tiles[x, y]));

                            if (x - 1 >= 0 && tiles[x - 1, y].tileID == oriTileID) {
                                gridtile = y * _map.width + (x - 1);
                                if (takens.Add(gridtile)) {
                                    stack.Add(gridtile);
                                }
                            }
                            if (x + 1 < _map.width && tiles[x + 1, y].tileID == oriTileID) {
                                gridtile = y * _map.width + (x + 1);
                                if (takens.Add(gridtile)) {
                                    stack.Add(gridtile);
                                }
                            }
                            if (y - 1 >= 0 && tiles[x, y - 1].tileID == oriTileID) {
                                gridtile = (y - 1) * _map.width + x;
                                if (takens.Add(gridtile)) {
                                    stack.Add(gridtile);
                                }
                            }
                            if (y + 1 < _map.height && tiles[x, y + 1].tileID == oriTileID) {
                                gridtile = (y + 1) * _map.width + x;
                                if (takens.Add(gridtile)) {
                                    stack.Add(gridtile);
                                }
                            }
                        }
                        _map.undoManager.AddTask(task);
                        _map.MarkAsChanged();
                        InvalidateFully();
                    }
                    else {
                        // Rectangle and circle modes stamp the released rectangle with the pattern
                        // anchored at its top-left, matching the preview in OnPaint. Pen mode
                        // already painted during the drag.
                        int minX = _newSelectedRect.Value.X / TILE_SIZE;
                        int minY = _newSelectedRect.Value.Y / TILE_SIZE;
                        int cols = _newSelectedRect.Value.Width / TILE_SIZE;
                        int rows = _newSelectedRect.Value.Height / TILE_SIZE;

                        if (App.fillMode != FillMode.PEN) {
                            DrawTiles(minX, minY, cols, rows, App.fillMode, minX, minY);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Redraws one cell into the bitmap, plus the two-tile margin DrawTilesToBitmap adds, then
        /// repaints.
        /// </summary>
        public void InvalidateTile(Point pt) {
            CanvasPanel.DrawTilesToBitmap(_finalBitmap, _map, this._scale, pt.X, pt.Y, 1, 1);
            this.Invalidate();
        }

        /// <summary>
        /// Redraws the block starting at the scroll position, sized by the client area divided by
        /// 32 and rounded up.
        /// </summary>
        public void InvalidateCurrentRegion() {
            CanvasPanel.DrawTilesToBitmap(_finalBitmap, _map, this._scale,
                _parent.canvasHScroll.Value, _parent.canvasVScroll.Value, 
                (int)Math.Ceiling(this.ClientSize.Width / 32f), (int)Math.Ceiling(this.ClientSize.Height / 32f));
            this.Invalidate();
        }

        /// <summary>
        /// Width and height of -1 make DrawTilesToBitmap render the entire map.
        /// </summary>
        public void InvalidateFully() {
            CanvasPanel.DrawTilesToBitmap(_finalBitmap, _map, this._scale, 0, 0, -1, -1);
            this.Invalidate();
        }
        /// <summary>
        /// Draws nothing without a map and tileset; otherwise it shows the cached bitmap and then
        /// all overlays.
        /// </summary>
        public void OnPaint(object sender, PaintEventArgs e) {
            if (_map == null) {
                return;
            }
            var graphics = e.Graphics;

            var tileset = _map.tileSet;
            if (tileset == null) {
                return;
            }
            // canvasRowsCount counts tiles across the width and canvasColsCount tiles down the
            // height, each capped by what remains of the map past the scroll offset. Example:
            // width 800, _scale 0.5 gives 50 tiles; map width 60 with scroll 20 gives min(50, 40)
            // = 40.
            int canvasRowsCount = (int)Math.Min(Math.Ceiling(this.ClientSize.Width / (32.0f * this._scale)), _map.width - _parent.canvasHScroll.Value);
            int canvasColsCount = (int)Math.Min(Math.Ceiling(this.ClientSize.Height / (32.0f * this._scale)), _map.height - _parent.canvasVScroll.Value);

            // After these transforms, all overlay drawing uses unscaled map pixels, the same units
            // as _selectedRect and _cutRect.
            e.Graphics.ScaleTransform(_scale, _scale);
            e.Graphics.TranslateTransform(-_parent.canvasHScroll.Value * TILE_SIZE, -_parent.canvasVScroll.Value * TILE_SIZE);

            graphics.Clear(Color.LightGray);
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            // SourceCopy makes the bitmap blit replace pixels instead of blending. SourceOver is
            // restored afterwards for the translucent overlays.
            graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;

            if (_finalBitmap != null) {
                // The destination is given in map pixels. The source is in bitmap pixels, which
                // are map pixels times _scale because the bitmap is pre-scaled.
                graphics.DrawImage(_finalBitmap, 
                    new Rectangle(_parent.canvasHScroll.Value * TILE_SIZE, _parent.canvasVScroll.Value * TILE_SIZE, canvasRowsCount * TILE_SIZE, canvasColsCount * TILE_SIZE),
                    new Rectangle((int)(_parent.canvasHScroll.Value * TILE_SIZE * _scale), (int)(_parent.canvasVScroll.Value * TILE_SIZE * _scale), 
                    (int)(canvasRowsCount * TILE_SIZE * _scale), (int)(canvasColsCount * TILE_SIZE * _scale)), GraphicsUnit.Pixel);
            }

            graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

            // Cut preview: the lifted tiles are drawn at the region's current position. With focus
            // on the current layer outside smart mode, the other layers are dimmed to 0.55
            // brightness, as in the bitmap.
            if (App.isTileLayer && App.fillMode == FillMode.CUT && _cutTiles != null && _cutRect.HasValue) {
                ColorMatrix clrMatrix = new ColorMatrix {
                    Matrix00 = 0.55f,
                    Matrix11 = 0.55f,
                    Matrix22 = 0.55f,
                };
                ImageAttributes imgAttribs = new ImageAttributes();
                imgAttribs.SetColorMatrix(clrMatrix);

                int minX = _cutRect.Value.X / TILE_SIZE;
                int minY = _cutRect.Value.Y / TILE_SIZE;

                for (int i = 0; i < 4; i++) {
                    for (int x = 0; x < _cutTiles[0].GetLength(0); x++) {

                        for (int y = 0; y < _cutTiles[0].GetLength(1); y++) {
                            int mx = minX + x, my = minY + y;
                            if (mx < 0 || my < 0 || mx >= _map.width || my >= _map.height) {
                                continue;
                            }
                            var tile = _cutTiles[i][x, y];
                            if (tile.tileID == 0) {
                                continue;
                            }
                            var bmpRect = NekoExtensions.GetBitmapAndRect(tileset, tile.tileID);
                            if (bmpRect == null) {
                                continue;
                            }
                            var rect = bmpRect.Value.Value;
                            graphics.DrawImage(bmpRect.Value.Key,
                                new Rectangle(mx * TILE_SIZE, my * TILE_SIZE, TILE_SIZE, TILE_SIZE),
                                rect.X, rect.Y, rect.Width, rect.Height, GraphicsUnit.Pixel,
                                (App.currentLayer != Layer.SMART && App.focusCurrentLayer && i != (int)App.currentLayer) ? imgAttribs : null);
                        }
                    }
                }
            } else if (_selectedRect != null && App.isTileLayer && _state != State.COPYING) {
                int minX = _selectedRect.Value.X / TILE_SIZE;
                int minY = _selectedRect.Value.Y / TILE_SIZE;
                float centerX = (_selectedRect.Value.Left + _selectedRect.Value.Right) / 2.0f / 32.0f;
                float centerY = (_selectedRect.Value.Top + _selectedRect.Value.Bottom) / 2.0f / 32.0f;
                int cols = _selectedRect.Value.Width / TILE_SIZE;
                int rows = _selectedRect.Value.Height / TILE_SIZE;

                if ((App.fillMode == FillMode.CIRCLE || App.fillMode == FillMode.RECTANGLE) && _parent.tiles.copiedTiles != null) {
                    int[,] copiedTiles = _parent.tiles.copiedTiles;
                    int partW = copiedTiles.GetLength(0);
                    int partH = copiedTiles.GetLength(1);

                    for (int x = 0; x < cols; x++) {
                        int targetX = minX + x;
                        if (targetX >= _map.width) {
                            break;
                        }
                        for (int y = 0; y < rows; y++) {
                            int targetY = minY + y;
                            if (targetY >= _map.height) {
                                break;
                            }

                            int tileID = copiedTiles[x % partW, y % partH];
                            if (tileID == 0) {
                                continue;
                            }

                            if (App.fillMode == FillMode.RECTANGLE) {
                                var bmpRect2 = NekoExtensions.GetBitmapAndRect(tileset, tileID);
                                if (bmpRect2 == null) {
                                    continue;
                                }
                                var rect2 = bmpRect2.Value.Value;
                                graphics.DrawImage(bmpRect2.Value.Key,
                                    new Rectangle(targetX * TILE_SIZE, targetY * TILE_SIZE, TILE_SIZE, TILE_SIZE),
                                    rect2.X, rect2.Y, rect2.Width, rect2.Height, GraphicsUnit.Pixel);
                            }
                            else { // FillMode.CIRCLE

                                float circleX = targetX + 0.5f - centerX;
                                float circleY = targetY + 0.5f - centerY;
                                float rx = cols * cols / 4.0f;
                                float ry = rows * rows / 4.0f;
                                if ((circleX * circleX / rx + circleY * circleY / ry) < 1.0f) {
                                    var bmpRect2 = NekoExtensions.GetBitmapAndRect(tileset, tileID);
                                    if (bmpRect2 == null) {
                                        continue;
                                    }
                                    var rect2 = bmpRect2.Value.Value;
                                    graphics.DrawImage(bmpRect2.Value.Key,
                                        new Rectangle(targetX * TILE_SIZE, targetY * TILE_SIZE, TILE_SIZE, TILE_SIZE),
                                        rect2.X, rect2.Y, rect2.Width, rect2.Height, GraphicsUnit.Pixel);
                                }
                            }


                        }
                    }
                }
            }

            // On the event layer, a 2 px translucent grid covers the visible tiles. The cursor is
            // red on the selected cell and blue on a drag target.
            Pen targetCursorPen = Pens.Black;
            if (App.currentLayer == Layer.EVENT) {
                using (Pen p = new Pen(Color.FromArgb(50, 0, 0, 0), 2)) {
                    for (int x = 0; x <= canvasRowsCount; x++) {
                        graphics.DrawLine(p, new Point(_parent.canvasHScroll.Value * TILE_SIZE + x * TILE_SIZE, _parent.canvasVScroll.Value * TILE_SIZE),
                            new Point(_parent.canvasHScroll.Value * TILE_SIZE + x * TILE_SIZE, _parent.canvasVScroll.Value * TILE_SIZE + canvasColsCount * TILE_SIZE));
                    }
                    for (int y = 0; y <= canvasColsCount; y++) {
                        graphics.DrawLine(p, new Point(_parent.canvasHScroll.Value * TILE_SIZE, y * TILE_SIZE + _parent.canvasVScroll.Value * TILE_SIZE),
                            new Point(_parent.canvasHScroll.Value * TILE_SIZE + canvasRowsCount * TILE_SIZE, y * TILE_SIZE + _parent.canvasVScroll.Value * TILE_SIZE));
                    }
                }

                targetCursorPen = Pens.Red;
                if (selectedEventPos != null) {
                    // This writes the shared hover field from inside paint, so after any repaint
                    // the event cursor follows the selection or drag target.
                    _mouseMoveTile = selectedEventPos;
                }
                if (_mouseDragTile != null) {
                    _mouseMoveTile = _mouseDragTile;
                    targetCursorPen = Pens.Blue;
                }
            }
            // Cut mode draws a dashed outline of the cut region, or of the drag rectangle before a
            // region exists.
            if (App.fillMode == FillMode.CUT && (_cutRect.HasValue || _selectedRect.HasValue)) {
                using (Pen cutPen = new Pen(Color.Black, 1.0f)) {
                    Rectangle rect = _cutRect.HasValue ? _cutRect.Value : _selectedRect.Value;
                    cutPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    graphics.DrawRectangle(cutPen, rect);
                }
            } else {
                // Tile layers outside pen mode, or while copying, show a black-white-black outline
                // of the selection. Otherwise the hover cursor is drawn, sized to the palette
                // pattern on tile layers and one cell on the event layer.
                if (App.isTileLayer && _selectedRect != null) {
                    if (App.fillMode != FillMode.PEN || _state == State.COPYING) {
                        Rectangle rect =_selectedRect.Value;
                        graphics.DrawRectangle(Pens.Black, rect);
                        rect.Inflate(-2, -2);
                        graphics.DrawRectangle(Pens.White, rect);
                        rect.Inflate(-2, -2);
                        graphics.DrawRectangle(Pens.Black, rect);
                    }
                } else if (_mouseMoveTile != null) {
                    int cols = 1, rows = 1;
                    var pen = targetCursorPen;
                    if (App.isTileLayer) {
                        cols = _parent.tiles.copiedTiles.GetLength(0);
                        rows = _parent.tiles.copiedTiles.GetLength(1);
                    }
                    var r = new Rectangle(_mouseMoveTile.Value.X * TILE_SIZE, _mouseMoveTile.Value.Y * TILE_SIZE, cols * TILE_SIZE, rows * TILE_SIZE);
                    graphics.DrawRectangle(pen, r);
                    if (App.isTileLayer) {
                        r.Inflate(-2, -2);
                        graphics.DrawRectangle(Pens.White, r);
                    }
                    r.Inflate(-2, -2);
                    graphics.DrawRectangle(pen, r);
                }
            }
        }

        /// <summary>
        /// Reacts to application events by changing the selection, rebuilding or partially
        /// redrawing the bitmap, and repainting.
        /// </summary>
        public virtual void HandleEvent(NekoEvent e) {
            if (e.type == NekoEventType.MAP_EVENT_UPDATED) {
                // Only a Point argument reselects and redraws a cell; any event type still ends in
                // a full Refresh.
                Point ? p = e.args as Point?;
                if (p != null) {
                    SelectEvent(p.Value.X, p.Value.Y);
                    InvalidateTile(p.Value);
                }

                this.Refresh();
            }
            else if (e.type == NekoEventType.MAP_PARTS_UPDATED) {
                // Redraws the bounding box of the changed points. Example: points (3,4) and (6,2)
                // give columns 3 to 6 (width 4) and rows 2 to 4 (height 3).
                int minX = Int32.MaxValue;
                int minY = Int32.MaxValue;
                int maxX = 0;
                int maxY = 0;

                foreach (Point pt in e.args as List<Point>) {
                    minX = Math.Min(minX, pt.X);
                    minY = Math.Min(minY, pt.Y);
                    maxX = Math.Max(maxX, pt.X);
                    maxY = Math.Max(maxY, pt.Y);
                }

                CanvasPanel.DrawTilesToBitmap(_finalBitmap, _map, this._scale, minX, minY, maxX - minX + 1, maxY - minY + 1);
                this.Invalidate();
            }
            else if (e.type == NekoEventType.MAP_SELECTED ||
                     e.type == NekoEventType.MAP_UPDATED ||
                     e.type == NekoEventType.REFRESH_ALL) {

                // A new map clears selection, drag and cut state and disposes the old bitmap. The
                // scroll maxima become the map size in tiles and a new RGB565 bitmap is created at
                // the current scale.
                selectedEvent = null;
                selectedEventPos = null;
                _mouseMoveTile = null;
                _mouseDragTile = null;
                if (_finalBitmap != null) {
                    _finalBitmap.Dispose();
                }
                _finalBitmap = null;
                _cutRect = null;
                _cutTiles = null;
                _state = State.NONE;
                NekoMap map2 = NekoProject.instance.selectedMap;
                if (map2 != null && map2.width > 0 && map2.height > 0) {
                    _parent.canvasHScroll.Maximum = map2.width;
                    _parent.canvasVScroll.Maximum = map2.height;

                    try {
                        _finalBitmap = new Bitmap((int)(map2.width * TILE_SIZE * this._scale), (int)(map2.height * TILE_SIZE * this._scale), PixelFormat.Format16bppRgb565);
                    } catch (ArgumentException) {
                        App.scale = 4;
                        _finalBitmap = new Bitmap((int)(map2.width * TILE_SIZE * this._scale), (int)(map2.height * TILE_SIZE * this._scale), PixelFormat.Format16bppRgb565);
                    }
                } else {
                    _parent.canvasHScroll.Maximum = 0;
                    _parent.canvasVScroll.Maximum = 0;
                }

                // _map is assigned only after the bitmap exists, so the full redraw below renders
                // the new map into the new bitmap.
                _map = map2;

                InvalidateFully();
                this.Refresh();
            }
            else if (e.type == NekoEventType.SCALE_CHANGED) {
                if (_map != null) {
                    // Scale changes rebuild the bitmap at the new _scale and redraw the whole map.
                    _finalBitmap = new Bitmap((int)(map.width * TILE_SIZE * this._scale), (int)(map.height * TILE_SIZE * this._scale), PixelFormat.Format16bppRgb565);
                    InvalidateFully();
                    this.Refresh();
                }
            }
            else if (e.type == NekoEventType.LAYER_CHANGED) {
                // Changing layer drops the event selection and redraws fully, because layer view
                // modes hide or dim layers relative to the current one.
                selectedEvent = null;
                selectedEventPos = null;
                InvalidateFully();
            }
            else if (e.type == NekoEventType.LAYER_SETTINGS_CHANGED) {
                InvalidateFully();
            }
            else if (e.type == NekoEventType.PROJECT_SELECTED) {
                this.Refresh();
            }
        }

        /// <summary>
        /// Scroll bars are hidden unless both a project and a map are loaded.
        /// </summary>
        public override void Refresh() {
            base.Refresh();

            _parent.canvasHScroll.Visible = false;
            _parent.canvasVScroll.Visible = false;
            
            if (NekoProject.instance == null) {
                return;
            }

            if (_map == null) {
                return;
            }
            // scroll bars are now visible
            _parent.canvasHScroll.Visible = true;
            _parent.canvasVScroll.Visible = true;
           
        }

        /// <summary>
        /// Shrinks destRect along one axis to fit the width:height ratio and centres it. Example: a
        /// 32x32 target with a 64x32 source gives ratio 2, space 32 - 16 = 16, Y += 8 and height
        /// 16. A square source leaves the rectangle unchanged.
        /// </summary>
        public static Rectangle RectKeepRatio(Rectangle destRect, int width, int height) {
            float ratio = (float)width / height;
            if (ratio > 1) {
                int space = destRect.Height - (int)(destRect.Width / ratio);
                destRect.Y += space / 2;
                destRect.Height -= space;
            } else if (ratio < 1) {
                int space = destRect.Width - (int)(destRect.Height * ratio);
                destRect.X += space / 2;
                destRect.Width -= space;
            }
            return destRect;
        }

        /// <summary>
        /// Renders any map into any bitmap pre-scaled by scale. applyOptions false ignores layer
        /// view modes, focus dimming and collision, and showEvents false skips events and start
        /// markers.
        /// </summary>
        public static void DrawTilesToBitmap(Bitmap bitmap, NekoMap map, float scale,
                                            int startX=0, int startY=0, int width=-1, int height=-1, 
                                            bool applyOptions = true, bool showEvents = true) {
            NekoProject project = NekoProject.instance;
            if (map == null) {
                return;
            }
            var tileset = map.tileSet;
            if (tileset == null ||bitmap == null) {
                return;
            }

            // Partial regions grow by two tiles on each side, clamped at zero. Example: startX 1
            // and width 1 become startX 0 and width 5, so neighbouring cells that labels may spill
            // into are redrawn too.
            if (width < 0) {
                width = map.width;
            }
            else {
                startX = Math.Max(startX-2, 0);
                width += 4;
            }
            if (height < 0) {
                height = map.height;
            }
            else {
                startY = Math.Max(startY - 2, 0);
                height += 4;
            }

            startX = Math.Max(startX, 0);
            startY = Math.Max(startY, 0);

            ColorMatrix clrMatrix = new ColorMatrix {
                Matrix00 = 0.55f,
                Matrix11 = 0.55f,
                Matrix22 = 0.55f,
            };
            ImageAttributes imgAttribs = new ImageAttributes();
            imgAttribs.SetColorMatrix(clrMatrix);


            using (StringFormat stringFormat = new StringFormat()) {
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;

                // The clip is in bitmap pixels, using the scaled tile size, so Clear wipes only
                // the region. ScaleTransform then lets the loops draw in map pixels.
                Graphics g = Graphics.FromImage(bitmap);
                int desiredTileSize = (int)((float)TILE_SIZE * scale);
                g.SetClip(new Rectangle(startX * desiredTileSize, startY * desiredTileSize,
                                        width * desiredTileSize, height * desiredTileSize));

                g.Clear(Color.White);
                g.ScaleTransform(scale, scale);

                List<Rectangle> collisionRects = new List<Rectangle>();

                for (int i = 0; i < 4; i++) {
                    if (applyOptions) {
                        // VIEW_BELOW_LAYERS skips layers above the current one, and
                        // VIEW_SELECT_LATERS draws only the current one. Both are ignored on the
                        // smart layer.
                        if (App.currentLayer != Layer.SMART && 
                            ((App.layerViewMode == LayerViewMode.VIEW_BELOW_LAYERS && i > (int)App.currentLayer) ||
                            (App.layerViewMode == LayerViewMode.VIEW_SELECT_LATERS && i != (int)App.currentLayer))) {
                            continue;
                        }
                    }
                    for (int x = 0; x < width; x++) {
                        if (startX + x >= map.width) {
                            break;
                        }
                        for (int y = 0; y < height; y++) {
                            if (startY + y >= map.height) {
                                break;
                            }
                            Rectangle fillRect = new Rectangle((startX + x) * TILE_SIZE, (startY + y) * TILE_SIZE, TILE_SIZE, TILE_SIZE);
                            var tile = map.tiles[i][startX + x, startY + y];
                            if (tile.tileID <= 0) {
                                continue;
                            }
                            
                            var bmpRect = NekoExtensions.GetBitmapAndRect(tileset, tile.tileID);
                            if (bmpRect != null) {
                                var rect = bmpRect.Value.Value;

                                g.DrawImage(bmpRect.Value.Key,
                                    fillRect,
                                    rect.X, rect.Y, rect.Width, rect.Height, GraphicsUnit.Pixel,
                                    (applyOptions && App.currentLayer != Layer.SMART && App.focusCurrentLayer && i != (int)App.currentLayer) ? imgAttribs : null);
                                if (applyOptions) {
                                    // Collision looks up the tileset-local id in tileset.movables,
                                    // and a missing entry counts as movable. Blocked cells are
                                    // collected and filled in translucent red after all layers, so
                                    // the overlay sits on top.
                                    if (App.showCollision) {
                                        int shortTileID = GlobalConstants.GetTilesetTileID(tile.tileID);
                                        bool movable = Utility.GetSafe<bool>(tileset.movables, shortTileID, true);
                                        if (!movable) {
                                            collisionRects.Add(fillRect);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (applyOptions) {
                    if (App.showCollision && collisionRects.Count > 0) {
                        using (SolidBrush sb = new SolidBrush(Color.FromArgb(125, 255, 0, 0))) {
                            g.FillRectangles(sb, collisionRects.ToArray());
                        }
                    }
                }

                // render event
                int i2 = 4;
                // Events are tested against the view modes as index 4, turning showEvents off just
                // as a tile layer at that index would be skipped.
                if (applyOptions) {
                    if (App.layerViewMode == LayerViewMode.VIEW_BELOW_LAYERS && i2 > (int)App.currentLayer) {
                        showEvents = false;
                    }
                    if (App.layerViewMode == LayerViewMode.VIEW_SELECT_LATERS && i2 != (int)App.currentLayer) {
                        showEvents = false;
                    }
                }
                if (showEvents) {
                    for (int x = 0; x < width; x++) {
                        if (startX + x >= map.width) {
                            break;
                        }
                        for (int y = 0; y < height; y++) {
                            if (startY + y >= map.height) {
                                break;
                            }
                            Rectangle fillRect = new Rectangle((startX + x) * TILE_SIZE, (startY + y) * TILE_SIZE, TILE_SIZE, TILE_SIZE);
                            var ev = map.events[startX + x, startY + y];
                            if (ev != null) {
                                var fillRect2 = fillRect;
                                fillRect2.Inflate(-2, -2);

                                // render event char
                                if (ev.pages.Count > 0) {
                                    var res = project.GetResource(ev.imageID);
                                    if (res != null && res.image != null) {
                                        // Uses the event's own image part, or the resource's first
                                        // frame as a fallback, drawn with its aspect ratio kept
                                        // inside the cell.
                                        var trueRect = Utility.GetImagePartRect(ev);
                                        if (trueRect == null) {
                                            trueRect = res.firstFrameRect;
                                        }
                                        var rect = trueRect.Value;
                                        g.DrawImage(res.image, RectKeepRatio(fillRect, rect.Width, rect.Height),
                                            rect.X, rect.Y, rect.Width, rect.Height, GraphicsUnit.Pixel,
                                            (App.focusCurrentLayer && i2 != (int)App.currentLayer) ? imgAttribs : null);
                                    }
                                    // show name
                                    if (App.bShowEventName) {
                                        if (ev.name != "" || ev.name != " ") {
                                            string drawString = ev.name;
                                            var drawFont = _fontEvent;

                                            // The name box is centred on the cell and sized at
                                            // twice the length times the font's point size.
                                            // Example: 4 characters at 8 pt give width 64 and X =
                                            // centre - 32 + 1. Black is drawn 1 px down, then lime
                                            // 1 px up-left, which gives a shadowed label.
                                            var drawRect = (RectangleF)fillRect2;
                                            drawRect.X = (fillRect.X + (fillRect.Width / 2)) - (drawString.Length * drawFont.SizeInPoints) + 1;
                                            drawRect.Width = drawString.Length * drawFont.SizeInPoints * 2;


                                            drawRect.Y = drawRect.Y + 1;
                                            g.DrawString(drawString, drawFont, Brushes.Black, drawRect, stringFormat);
                                            drawRect.X = drawRect.X - 1;
                                            drawRect.Y = drawRect.Y - 1;
                                            g.DrawString(drawString, drawFont, Brushes.Lime, drawRect, stringFormat);

                                        }
                                    }
                                }


                                g.FillRectangle(_brushEvent, fillRect2);
                                g.DrawRectangle(Pens.White, fillRect2);
                            }
                            // The project start cell gets a frame and an S. Any other cell gets P
                            // plus the 1-based slot number for the first player slot starting
                            // there.
                            if (map.id == project.data.startMapID && 
                                startX + x == project.data.startMapTileX && startY + y == project.data.startMapTileY) {
                                var fillRect2 = fillRect;
                                fillRect2.Inflate(-2, -2);
                                g.DrawRectangle(Pens.White, fillRect2);
                                g.DrawString("S", _fontBold, Brushes.White, fillRect, stringFormat);
                            }
                            else {
                                int slotIndex = 0;
                                foreach (TGamePlayerSlot slot in project.data.playerSlots) {
                                    if (map.id == slot.startMapID &&
                                        startX + x == slot.startMapTileX && startY + y == slot.startMapTileY) {
                                        var fillRect2 = fillRect;
                                        fillRect2.Inflate(-2, -2);
                                        g.DrawRectangle(Pens.White, fillRect2);
                                        // Widening by one tile on each side gives the centred
                                        // label room across the neighbouring cells.
                                        fillRect.Inflate(TILE_SIZE, 0);
                                        g.DrawString("P" + (slotIndex + 1).ToString(), _fontBold, Brushes.White, fillRect, stringFormat);
                                        break;
                                    }
                                    slotIndex++;
                                }
                            }
                        }
                    }
                }

                g.Dispose();
            }
        }
    }
}
