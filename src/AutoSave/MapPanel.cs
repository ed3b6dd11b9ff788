/*
 * Shows one tile map in an editor panel and turns mouse, wheel and key input into edits: brush
 * painting, rectangle and ellipse stamps, flood fill, lifting and moving a block of tiles, and
 * placing, dragging and clipboard handling of events. RenderMapToBitmap draws a region of the map
 * into the cached mapBitmap at the zoom factor _scale, and OnPaintMap copies the visible part of
 * that bitmap to the screen and draws the selection, brush preview, grid and hover boxes on top.
 * HandleMouse serves press, move and release and keeps dragStart, hoverCell, cursorRect,
 * pasteRect, pasteBuffer and dragMode between those calls. Most edits push an EditAction onto
 * map.helper before or while they change the map. HandleEvent receives EditorState packets and
 * rebuilds the bitmap and currentMap when the tileset packets arrive. Most handlers read
 * mainForm's scroll bars and layer panel, so AttachMainForm has to run before a map is loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Actions;
using Commons;
using Core;
using Creator.Properties;
using Dialogs;
using GameData;
using Localization;
using MapEvent = GameData.MapEvent;

namespace AutoSave
{
    /// <summary>
    /// Receives editor packets through HandleEvent because the constructor registers the panel with
    /// EditorState.AddListener.
    /// </summary>
    public class MapPanel : ArrowKeyPanel, SolsavikEventListener
    {
        // Internal variables
        private float _scale
        {
            get
            {
                // Reciprocal of the editor zoom: EditorState.scale 2 gives 0.5, so a 32 pixel cell
                // takes 16 pixels in mapBitmap and on screen, and scale 4 gives 0.25.
                return 1f / EditorState.scale;
            }
        }

        // External variables
        public Point? selectedEventPos
        {
            get
            {
                return this.selectedEventPosition;
            }
            set
            {
                // Listeners are told only when the value really changes, so assigning the current
                // position again raises no EventSelection packet.
                if (selectedEventPosition != value) {
                    selectedEventPosition = value;
                    EditorState.NotifyListeners(PacketId.EventSelection, (object) value);
                }
            }
        }
        /// <summary>
        /// Supplies the map scroll bars, whose values count whole cells, and LayerListPanel, which
        /// holds the current brush pattern.
        /// </summary>
        private Creator.MainForm mainForm;
        /// <summary>
        /// Raises the same EventSelection packet id as selectedEventPos, but with the MapEvent
        /// object as argument instead of a Point?, so listeners tell the two apart by the argument
        /// type.
        /// </summary>
        public MapEvent selectedEvent
        {
            get
            {
                return this.selectedEventValue;
            }
            set
            {
                if (this.selectedEventValue != value) {
                    this.selectedEventValue = value;
                    EditorState.NotifyListeners(PacketId.EventSelection, (object) value);
                }
            }
        }
        /// <summary>
        /// Rectangle being dragged or the brush outline, in unscaled map pixels, that is, cell
        /// index times 32; null when no press is active.
        /// </summary>
        private Rectangle? cursorRect;
        /// <summary>
        /// Floating block selection in the Select tool, in the same unscaled map pixels as
        /// cursorRect; moved cell by cell while dragMode is MoveTiles.
        /// </summary>
        private Rectangle? pasteRect;
        /// <summary>
        /// Four layer arrays of [columns, rows] cells lifted from the map when a press lands inside
        /// pasteRect; ApplyPaste writes them back at pasteRect's corner.
        /// </summary>
        private Bounds[][,] pasteBuffer;
        /// <summary>
        /// Cell last seen under the pointer; move events compare against it to skip repaints, and
        /// painting may overwrite it on the event layer.
        /// </summary>
        private Point? hoverCell;
        private DragMode dragMode = DragMode.Idle;
        /// <summary>
        /// Target cell while the selected event is dragged with the left button; set only after the
        /// pointer reaches another cell.
        /// </summary>
        private Point? eventDropCell;
        /// <summary>
        /// Whole map rendered at _scale, sized map width times 32 times _scale by map height times
        /// 32 times _scale pixels.
        /// </summary>
        private Bitmap mapBitmap;
        private TileMap currentMap;
        public TileMap map
        {
            get
            {
                return this.currentMap;
            }
        }
        private Point? selectedEventPosition;
        private MapEvent selectedEventValue;
        private ContextMenu contextMenu;
        /// <summary>
        /// Cell of the last press; it stays set after release and serves as the brush pattern
        /// origin, the corner of drag rectangles and the source cell of an event move.
        /// </summary>
        private Point? dragStart;
        /// <summary>
        /// Edge length of one cell in unscaled map pixels.
        /// </summary>
        private const int TileSize = 32;
        
        /// <summary>
        /// Idle is the rest state; Context marks a right drag outside the Select tool and hides the
        /// brush preview; MoveTiles marks a left press inside pasteRect; Clear marks a right press
        /// in the Select tool, after which move events stop tracking hover.
        /// </summary>
        private enum DragMode
        {
            Idle,
            Context,
            MoveTiles,
            Clear
        }

        // Ctor
        public MapPanel()
        {
            // Fills its parent; the scroll bars that position the view belong to mainForm, not to
            // this panel.
            Dock = DockStyle.Fill;
            // 让MakerArea可以接受拖拽事件
            AllowDrop = true;
            
            // Press, move and release all go through HandleMouse with the step codes 0, 1 and 2.
            Paint += OnPaintMap;
            MouseDown += OnMouseDown3;
            MouseMove += OnMouseMove;
            MouseUp += OnMouseUp;
            MouseLeave += OnMouseLeave;
            
            MouseClick += OnMouseClick;
            MouseDoubleClick += OnMouseDoubleClick;
            
            MouseWheel += OnMapMouseWheel;
            DragEnter += OnMapDragEnter;
            DragDrop += OnMapDragDrop;
            Resize += OnResized;
            
            PreviewKeyDown += OnMapPreviewKeyDown;
            
            // Registers for editor packets, which arrive in HandleEvent.
            EditorState.AddListener(this);
        }

        // Event handlers
        internal void AttachMainForm(Creator.MainForm form)
        {
            // Must be set before any input or packet reaches the panel, since cell mapping,
            // painting and Refresh read its scroll bars.
            mainForm = form;
            
            // A scroll change only needs a repaint, because OnPaintMap reads the scroll values
            // each time it runs and mapBitmap already holds the whole map.
            mainForm.MapHorizontalScrollBar.ValueChanged += this.OnHorizontalScrollChanged;
            mainForm.MapVerticalScrollBar.ValueChanged += this.OnVerticalScrollChanged;
            
            // Refresh also hides the scroll bars until a map is loaded.
            Refresh();
        }

        private void OnMapDragEnter(object sender, DragEventArgs e)
        {
        }

        private void OnMapDragDrop(object sender, DragEventArgs e)
        {
        }

        public void OnMouseDown3(object sender, MouseEventArgs e)
        {
            // A press always repaints, whatever HandleMouse returns, because it resets the cursor
            // and may discard the floating selection.
            HandleMouse(0, e.X, e.Y, e.Button);
            
            Invalidate();
        }

        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            // HandleMouse returns false when the pointer stays in the same cell, which avoids a
            // repaint for every pixel of movement.
            if (HandleMouse(1, e.X, e.Y, e.Button))
                Invalidate();
        }

        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Release reuses the shared state machine and repaints afterward, since it clears
            // cursorRect and hoverCell.
            HandleMouse(2, e.X, e.Y, e.Button, e.Clicks);
            
            Invalidate();
        }

        public void OnMouseLeave(object sender, EventArgs e)
        {
            // Clearing both stops the hover box and brush outline from staying on screen after the
            // pointer leaves.
            cursorRect = null;
            hoverCell = null;
            Invalidate();
        }

        /// <summary>
        /// Converts a client pixel into a map cell: dividing by _scale gives unscaled map pixels,
        /// dividing by 32 gives the cell, and the scroll values add the cells scrolled out of view.
        /// With _scale 0.5, mouseX 100 and horizontal scroll 3, this is 200 pixels, cell 6, then
        /// column 9.
        /// </summary>
        private Point? GetCellAt(int mouseX, int mouseY)
        {
            int x = (int)(mouseX / _scale) / 32 + mainForm.MapHorizontalScrollBar.Value;
            int y = (int)(mouseY / _scale) / 32 + mainForm.MapVerticalScrollBar.Value;
            
            // Returns null without a map or for negative cells; integer division truncates toward
            // zero, so a pointer up to one cell left of or above the origin still yields 0.
            if (currentMap == null || x < 0 || y < 0)
                return null;
            
            // Points past the right or bottom edge clamp to the last column or row, so rectangles
            // built from these cells stay inside the map.
            if (x >= currentMap.width)
                x = currentMap.width - 1;
                
            if (y >= currentMap.height)
                y = currentMap.height - 1;
                
            return new Point(x, y);
        }
        
        /// <summary>
        /// Double click on the event layer opens the event dialog for the clicked cell, whether or
        /// not an event is there.
        /// </summary>
        public void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (currentMap == null)
                return;
            
            if (EditorState.currentLayer == Difficulty.Event) {
                if (e.Button == MouseButtons.Left) {
                    // eventDropCell is set only when the pointer moved to another cell with the
                    // left button held since the last press, so a double click that became a drag
                    // opens nothing.
                    if (eventDropCell != null) return;
                    Point? pos = GetCellAt(e.X, e.Y);
                    if (pos == null)
                        return;
                    new Creator.EventDialog().ShowEvent(pos.Value.X, pos.Value.Y);
                }
            }
        }
        
        /// <summary>
        /// Right click on the event layer builds a new context menu each time; the right press does
        /// not change the selected event, so Cut, Copy, Paste and Delete act on the current
        /// selection, not on the clicked cell.
        /// </summary>
        public void OnMouseClick(object sender, MouseEventArgs e)
        {
            if (currentMap == null)
                return;

            if (EditorState.currentLayer == Difficulty.Event) {

                if (e.Button == MouseButtons.Right) {
                    Point? pos = GetCellAt(e.X, e.Y);

                    if (pos == null)
                        return;

                    this.contextMenu = new ContextMenu();
                    // Sets the project start to the clicked cell; the old position is kept in p so
                    // both the old and the new cells are re-rendered, since RenderMapToBitmap
                    // draws the start marker.
                    contextMenu.MenuItems.Add(new MenuItem(Strings.SetStartPoint, delegate(object menuSender, EventArgs menuArgs) {
                        Project.instance.ProjectData.startMapID = currentMap.Id;
                        
                        Point p = new Point(Project.instance.ProjectData.startMapTileX, Project.instance.ProjectData.startMapTileY);

                        Project.instance.ProjectData.startMapTileX = pos.Value.X;
                        Project.instance.ProjectData.startMapTileY = pos.Value.Y;
                        
                        Project.instance.MarkChanged();
                        
                        this.RedrawTileAt(p);
                        this.RedrawTileAt(pos.Value);
                    }));

                    // Only when gameType equals 1 is a submenu added, with one entry per player
                    // slot up to maxPlayers.
                    if (Project.instance.ProjectData.gameType == 1) {
                        MenuItem[] items = new MenuItem[Project.instance.ProjectData.maxPlayers];

                        for (int i = 0; i < items.Length; i++) {
                            // Copies the loop index so each delegate keeps its own slot number; a
                            // C# for loop variable is shared across iterations, and capturing i
                            // would give every entry the final value.
                            int p = i;
                            items[i] = new MenuItem(StringTable.npo() + (i + 1).ToString(), delegate(object menuSender, EventArgs menuArgs) {
                                GamePlayerSlot slot = Helpers.GetAtOrDefault(Project.instance.ProjectData.playerSlots, p, (GamePlayerSlot) null);
                                
                                Point po = new Point(slot.startMapTileX, slot.startMapTileY);
                                
                                // Toggles the slot's start: choosing the cell it already starts on
                                // resets it to map 0 at cell 0,0, and any other cell moves it
                                // here.
                                if (slot.startMapID == currentMap.Id && slot.startMapTileX == pos.Value.X && slot.startMapTileY == pos.Value.Y) {
                                    slot.startMapID = 0;
                                    slot.startMapTileX = 0;
                                    slot.startMapTileY = 0;
                                } else {
                                    slot.startMapID = currentMap.Id;
                                    slot.startMapTileX = pos.Value.X;
                                    slot.startMapTileY = pos.Value.Y;
                                }

                                Project.instance.MarkChanged();

                                // Re-renders the slot's old and new cells so the numbered marker
                                // moves on screen.
                                this.RedrawTileAt(po);
                                this.RedrawTileAt(pos.Value);
                            });
                        }

                        // Builds the submenu from a copy of the slot entries.
                        contextMenu.MenuItems.Add(new MenuItem(StringTable.pwn(), items.ToArray()));
                    }

                    contextMenu.MenuItems.Add(new MenuItem(StringTable.mzo()));
                    // The shortcut keys shown here are Ctrl+X, Ctrl+C, Ctrl+V and Delete; each
                    // entry forwards to the matching selected-event method below.
                    contextMenu.MenuItems.Add(new MenuItem(Strings.Cut, OnCutClicked, Shortcut.CtrlX));
                    contextMenu.MenuItems.Add(new MenuItem(Strings.Copy, OnCopyClicked, Shortcut.CtrlC));
                    contextMenu.MenuItems.Add(new MenuItem(Strings.Paste, OnPasteClicked, Shortcut.CtrlV));
                    contextMenu.MenuItems.Add(new MenuItem(Strings.Delete, OnDeleteClicked, Shortcut.Del));
                    // Opens the menu at the click position in client coordinates.
                    contextMenu.Show(this, e.Location);
                }
            }
        }

        // 剪切事件
        public void CutSelectedEvent()
        {
            // Requires the event layer, a selected event, its cell and a loaded map.
            if (EditorState.currentLayer != Difficulty.Event || selectedEvent == null || selectedEventPos == null || map == null)
                return;
            
            // Puts two clipboard formats: the source map id under the StringTable.pwo key, and the
            // event serialized to Base64 under the StringTable.pwp key, which PasteEvent reads
            // back.
            Clipboard.SetData(StringTable.pwo(), this.map.Id);
            Clipboard.SetData(StringTable.pwp(), Helpers.SerializeToBase64<MapEvent>(selectedEvent, false));
            
            // The CutEvent action records the cell and the event so the cut can be undone; it is
            // pushed before the cell is cleared.
            EditAction action = new EditAction(ErrorCode.CutEvent);
            action.Layer = map;
            action.FirstCell = new Point(selectedEventPos.Value.X, selectedEventPos.Value.Y);
            action.Tile = Helpers.DeepCloneMessage<MapEvent>(selectedEvent);
            map.helper.Push(action);
            // Empties the cell directly; selectedEvent and selectedEventPos keep their values, so
            // a later paste can target the same cell.
            map.events[selectedEventPos.Value.X, selectedEventPos.Value.Y] = null;
            
            RedrawTileAt(selectedEventPos.Value);
        }
        
        // 复制事件
        public void CopySelectedEvent()
        {
            // Copies in the same two clipboard formats as a cut, but leaves the map and the undo
            // stack untouched.
            if (EditorState.currentLayer != Difficulty.Event || selectedEvent == null)
                return;
            
            Clipboard.SetData(StringTable.pwo(), this.map.Id);
            Clipboard.SetData(StringTable.pwp(), Helpers.SerializeToBase64<MapEvent>(selectedEvent, false));
        }

        // 粘贴事件
        public void PasteEvent()
        {
            // Needs the event layer, serialized event data on the clipboard, a selected target
            // cell and a loaded map.
            if (EditorState.currentLayer != Difficulty.Event || !Clipboard.ContainsData(StringTable.pwp()) || selectedEventPos == null || map == null)
                return;
            
            // Pasting never replaces an existing event; an occupied target cell ends the call.
            if (map.events[selectedEventPos.Value.X, selectedEventPos.Value.Y] != null)
                return;

            int id;
            
            try {
                id = (int) Clipboard.GetData(StringTable.pwo());
            }
            catch {
            }
            
            MapEvent evt;
            
            // Deserializes from the Base64 text; a null result or any exception ends the paste
            // without a message.
            try {
                evt = Helpers.DeserializeFromBase64<MapEvent>((string) Clipboard.GetData(StringTable.pwp()), false);

                if (evt == null)
                    return;
            }
            catch {
                return;
            }
            
            // Gives the pasted event a fresh id from Project.GenerateId, so it does not share the
            // id of the event it was copied from.
            evt.id = Project.GenerateId();
            
            // Records a PasteEvent action for the target cell before the event is placed with
            // SetEvent.
            EditAction action = new EditAction(ErrorCode.PasteEvent);
            action.Layer = map;
            action.FirstCell = new Point(selectedEventPos.Value.X, selectedEventPos.Value.Y);
            action.Tile = evt;
            map.helper.Push(action);
            map.SetEvent(selectedEventPos.Value.X, selectedEventPos.Value.Y, evt, true);
            selectedEventPos = selectedEventPos;
            // Selects the pasted object, which notifies listeners with EventSelection.
            selectedEvent = evt;
        }

        // 删除事件
        public void DeleteSelectedEvent()
        {
            // Deletion needs the same selection state as a cut.
            if (EditorState.currentLayer != Difficulty.Event || selectedEvent == null || selectedEventPos == null || map == null)
                return;
            
            // Both cells of the DeleteEvent action name the same position, and Tile is taken from
            // the map cell rather than from selectedEvent.
            EditAction action = new EditAction(ErrorCode.DeleteEvent);
            action.Layer = map;
            action.FirstCell = new Point(selectedEventPos.Value.X, selectedEventPos.Value.Y);
            action.SecondCell = new Point(selectedEventPos.Value.X, selectedEventPos.Value.Y);
            action.Tile = map.events[selectedEventPos.Value.X, selectedEventPos.Value.Y];
            map.helper.Push(action);
            // Clears the cell directly and re-renders only that cell with its border.
            map.events[selectedEventPos.Value.X, selectedEventPos.Value.Y] = null;
            this.RedrawTileAt(selectedEventPos.Value);
        }
        
        /// <summary>
        /// Selects whatever lies at a cell, including an empty cell, which leaves selectedEvent
        /// null but gives PasteEvent a target; the arrow keys use it too, so movement stops at the
        /// map edges.
        /// </summary>
        private void SelectEventAt(int cellX, int cellY)
        {
            // Don't process empty maps
            if (currentMap == null)
                return;
            
            // Only inside the map
            if (cellX < 0 || cellY < 0 || cellX >= this.map.width || cellY >= this.map.height)
                return;
            
            // Sets the position before the event, so listeners receive two EventSelection packets,
            // one per property that changed.
            MapEvent evt = this.currentMap.events[cellX, cellY];
            this.selectedEventPos = new Point(cellX, cellY);
            this.selectedEvent = evt;
            this.Invalidate();
        }
        
        /// <summary>
        /// Writes the four lifted layers back with their top-left at pasteRect's cell; pasteRect X
        /// of 96 puts column 0 of the buffer at column 3.
        /// </summary>
        private void ApplyPaste()
        {
            // A plain drag in the Select tool leaves pasteBuffer null, so release then changes
            // nothing and the rectangle stays as a selection.
            if (this.pasteRect == null || this.pasteBuffer == null)
                return;

            if (this.currentMap == null) return;
            // Paste!
            int x = this.pasteRect.Value.X / 32;
            int y = this.pasteRect.Value.Y / 32;

            for (int i = 0; i < 4; i++) {
                for (int m = 0; m < this.pasteBuffer[0].GetLength(0); m++) {
                    for (int n = 0; n < this.pasteBuffer[0].GetLength(1); n++) {
                        int x1 = x + m;
                        int y1 = y + n;
                        
                        // Buffer cells that land outside the map after a move are dropped.
                        if (x1 >= 0 && y1 >= 0 && x1 < this.currentMap.width && y1 < this.currentMap.height)
                            this.currentMap.SetTile(i, x1, y1, this.pasteBuffer[i][m, n].Top);
                    }
                }
            }
            
            this.currentMap.MarkChanged();
            
            // Re-renders only the pasted area, which RenderMapToBitmap widens by two cells on each
            // side.
            RenderMapToBitmap(this.mapBitmap, this.currentMap, this._scale, x, y, this.pasteBuffer[0].GetLength(0), this.pasteBuffer[0].GetLength(1), true, true);
        }

        /// <summary>
        /// Sets all four layers to 0 inside pasteRect and drops pasteBuffer; pasteRect stays, so
        /// the dashed box remains on screen. The Delete key in the Select tool calls it.
        /// </summary>
        private void ClearPasteArea()
        {
            if (this.pasteRect == null)
                return;
            
            if (this.currentMap == null) return;

            // Converts the selection from unscaled map pixels to cells; a 96 by 64 rectangle at
            // 32,0 covers columns 1 to 3 and rows 0 to 1.
            int x = pasteRect.Value.X / 32;
            int y = pasteRect.Value.Y / 32;
            int width = pasteRect.Value.Width / 32;
            int height = pasteRect.Value.Height / 32;
            
            for (int i = 0; i < 4; i++) {
                for (int m = 0; m < width; m++) {
                    for (int n = 0; n < height; n++) {
                        int x1 = x + m;
                        int y1 = y + n;
                        
                        if (x1 >= 0 && y1 >= 0 && x1 < this.currentMap.width && y1 < this.currentMap.height)
                            this.currentMap.SetTile(i, x1, y1, 0);
                    }
                }
            }
            
            pasteBuffer = null;
            
            this.currentMap.MarkChanged();
            
            RenderMapToBitmap(this.mapBitmap, this.currentMap, this._scale, x, y, width, height, true, true);
            Invalidate();
        }

        /// <summary>
        /// Stamps the brush pattern from LayerListPanel.selectionTiles over an area; with zero
        /// width and height the area is the pattern's own size, which is the pen stamp. Each cell
        /// takes the pattern entry at its offset from the origin modulo the pattern size, so pen
        /// strokes stay aligned to dragStart: a 2 by 2 pattern, origin 5,5 and cell 8,6 use entry
        /// 1,1.
        /// </summary>
        private void PaintTiles(int startX, int startY, int areaWidth = 0, int areaHeight = 0,  SortOrder2 tool = SortOrder2.Pen, int originX = 0, int originY = 0)
        {
            int[,] rule = this.mainForm.LayerListPanel.selectionTiles;
            // Without a picked pattern there is nothing to paint.
            if (rule == null)
                return;
            int ruleW = rule.GetLength(0);
            int ruleH = rule.GetLength(1);

            if (areaWidth <= 0)
                areaWidth = ruleW;
            
            if (areaHeight <= 0)
                areaHeight = ruleH;
            
            // Centre of the area in cells, used by the ellipse test below.
            float center_x = startX + areaWidth / 2f;
            float center_y = startY + areaHeight / 2f;
            
            // Every cell changed by this call goes into one Tiles action, so a single undo reverts
            // the whole stamp.
            EditAction action = new EditAction(ErrorCode.Tiles);
            action.Layer = currentMap;

            for (int x = 0; x < areaWidth; x++) {
                int _x = startX + x;
                
                // Only the right and bottom edges need checking, because callers pass cells from
                // GetCellAt, which never returns negatives.
                if (_x >= this.currentMap.width) break;
                
                for (int y = 0; y < areaHeight; y++) {
                    int _y = startY + y;
                    
                    if (_y >= this.currentMap.height) break;
                    // Abs makes the index non-negative for cells left of or above the origin; for
                    // example a cell one column left of the origin with pattern width 3 gives -1 %
                    // 3, that is -1, then index 1.
                    int tileID = rule[System.Math.Abs((_x - originX) % ruleW), System.Math.Abs((_y - originY) % ruleH)];

                    // Check if this cell is possible TO BE drawn =-=
                    if (tool == SortOrder2.Ellipse &&
                        !((_x + 0.5f - center_x) * (_x + 0.5f - center_x) / (areaWidth * areaWidth / 4f) +
                          (_y + 0.5f - center_y) * (_y + 0.5f - center_y) / (areaHeight * areaHeight / 4f) < 1))
                        continue;

                    // On single-layer modes the layer index is the numeric value of
                    // EditorState.currentLayer.
                    int layerIndex = (int)EditorState.currentLayer;
                    Bounds[,] map;
                    
                    // The TileAll mode picks layers itself instead of using the current layer.
                    if (EditorState.currentLayer == Difficulty.TileAll) {
                        // Automagic layer drawing =-=
                        if (mainForm.LayerListPanel.layeredTiles != null) {
                            // 使用新的模式复制和绘制地形
                            for (int i = 0; i < 4; i++) {
                                // A pattern copied in TileAll mode carries one array per layer,
                                // and all four layers are written; here the pattern is indexed by
                                // the cell's offset inside the painted area, not by the offset
                                // from the origin.
                                tileID = mainForm.LayerListPanel.layeredTiles[i][x % ruleW, y % ruleH];
                                map = this.currentMap.tiles[i];
                                
                                // Left is set to the layer index before the undo snapshot; Undo
                                // takes the cell before SetTile and Redo takes it after.
                                map[_x, _y].Left = i;
                                
                                action.UndoCells.Add(new KeyValuePair<Point, Bounds>(new Point(_x, _y), map[_x, _y]));
                                
                                // Redraw
                                this.currentMap.SetTile(i, _x, _y, tileID);
                                
                                action.RedoCells.Add(new KeyValuePair<Point, Bounds>(new Point(_x, _y), map[_x, _y]));
                            }
                            
                            continue;
                        }

                        // Without per-layer data, the tile goes to the lowest layer from 1 upward
                        // whose cell is empty; layer 0 is never chosen here. With layer 1 filled
                        // and layer 2 empty, the tile lands on layer 2.
                        layerIndex = -1;
                        // First rule is 0, second is 0, so on so forth
                        for (int i = 1; i < currentMap.tiles.Length; i++) {
                            if (currentMap.tiles[i][_x, _y].Top == 0) {
                                layerIndex = i;
                                break;
                            }
                        }

                        // When erasing, or when layers 1 to 3 are all filled, each layer takes the
                        // tile of the one above it and the new tile goes to layer 3: with A, B, C
                        // on layers 1, 2 and 3, painting D leaves B, C, D.
                        if (tileID == 0 || layerIndex < 0) {
                            for (int i = 1; i < 3; i++) {
                                int lowerTileID = currentMap.tiles[i + 1][_x, _y].Top;
                                map = currentMap.tiles[i];
                                
                                // Avoid the lower layer being transparent
                                map[_x, _y].Left = i;

                                action.UndoCells.Add(new KeyValuePair<Point, Bounds>(new Point(_x, _y), map[_x, _y]));
                                
                                // Redraw
                                currentMap.SetTile(i, _x, _y, lowerTileID);
                                
                                action.RedoCells.Add(new KeyValuePair<Point, Bounds>(new Point(_x, _y), map[_x, _y]));
                            }
                            layerIndex = 3;
                        }

                        map = currentMap.tiles[layerIndex];
                    } else {
                        map = currentMap.tiles[(int)EditorState.currentLayer];
                    }
                    
                    // Shared write path for the chosen layer, with the same before and after
                    // snapshots as above.
                    map[_x, _y].Left = layerIndex;

                    action.UndoCells.Add(new KeyValuePair<Point, Bounds>(new Point(_x, _y), map[_x, _y]));

                    // Redraw
                    currentMap.SetTile(layerIndex, _x, _y, tileID);

                    action.RedoCells.Add(new KeyValuePair<Point, Bounds>(new Point(_x, _y), map[_x, _y]));
                }
            }
            
            // If every cell fell outside the map or the ellipse, nothing is pushed to the undo
            // stack and nothing is re-rendered.
            if (action.UndoCells.Count <= 0)
                return;
            
            currentMap.helper.Push(action);
            currentMap.MarkChanged();
            
            // Re-renders only the painted area, widened by RenderMapToBitmap's two-cell margin.
            RenderMapToBitmap(mapBitmap, currentMap, _scale, startX, startY, areaWidth, areaHeight, true, true);
        }

        /// <summary>
        /// action 0 is a press, 1 a move and 2 a release; the return value tells OnMouseMove
        /// whether to repaint. State left by a press decides what a move and a release do:
        /// dragMode, dragStart, cursorRect, pasteRect and eventDropCell.
        /// </summary>
        private bool HandleMouse(int action, int mouseX, int mouseY, MouseButtons mouseButton, int clicks = 1)
        {
            // Don't process empty maps
            if (currentMap == null)
                return false;

            // rule is null until a pattern has been picked; the code below then uses a one-cell
            // cursor and skips filling.
            int[,] rule = mainForm.LayerListPanel.selectionTiles;

            // Rule may be null!

            Point? cell = GetCellAt(mouseX, mouseY);
            
            if (action == 0) {
                if (cell == null)
                    return false;
                
                // A press starts a new gesture, so the mode, the drag origin and any pending event
                // drop are reset.
                dragMode = DragMode.Idle;
                dragStart = hoverCell = cell;
                eventDropCell = null;
                
                // The cursor takes the brush pattern's size, so the pen outline shows how much one
                // stamp covers.
                this.cursorRect = new Rectangle(cell.Value.X * 32, cell.Value.Y * 32, rule != null ? rule.GetLength(0) * 32 : 32, rule != null ? rule.GetLength(1) * 32 : 32);
                
                bool noResetPaste = true;
                // Are we right on top of the selection?
                if (mouseButton == MouseButtons.Left) {
                    // Check for paste selection
                    if (EditorState.defaultTileKind == SortOrder2.Select) {
                        // The Select tool starts from a one-cell rectangle that grows as the
                        // pointer drags.
                        this.cursorRect = new Rectangle(cell.Value.X * 32, cell.Value.Y * 32, 32, 32);

                        // Hit-tests in unscaled map pixels, as GetCellAt does without dividing by
                        // 32; a press inside the floating selection starts moving it instead of
                        // starting a new one.
                        if (this.pasteRect != null && this.pasteRect.Value.Contains((int)(mouseX / _scale) + 32 * this.mainForm.MapHorizontalScrollBar.Value, (int)(mouseY / _scale) + 32 * this.mainForm.MapVerticalScrollBar.Value)) {
                            this.dragMode = DragMode.MoveTiles;
                            noResetPaste = false;
                            // Select & fill the area
                            Bounds[][,] map = this.currentMap.tiles;
                            int sx = this.pasteRect.Value.X / 32;
                            int sy = this.pasteRect.Value.Y / 32;
                            int width = this.pasteRect.Value.Width / 32;
                            int height = this.pasteRect.Value.Height / 32;

                            // Lifts all four layers of the selected block into the buffer and
                            // empties those cells on the map, so the block floats above holes
                            // until release puts it back. The outer loop runs over rows and the
                            // inner one over columns, and the buffer is indexed column first.
                            this.pasteBuffer = new Bounds[4][,];
                            
                            for (int i = 0; i < this.pasteBuffer.Length; i++) {
                                this.pasteBuffer[i] = new Bounds[width, height];

                                for (int x = 0; x < height; x++) {
                                    for (int y = 0; y < width; y++) {
                                        if (sx + y >= 0 && sx + y < this.currentMap.width && sy + x >= 0 && sy + x < this.currentMap.height) {
                                            this.pasteBuffer[i][y, x] = map[i][sx + y, sy + x];
                                            map[i][sx + y, sy + x].Top = 0;
                                        }
                                    }
                                }
                            }
                            
                            this.currentMap.MarkChanged();
                            
                            // A full re-render shows the emptied cells at once.
                            this.RedrawAll();
                        }
                    }
                    
                    // Now check for paint to repeat stuffs
                    if (EditorState.isTileLayer && EditorState.defaultTileKind == SortOrder2.Pen)
                        this.PaintTiles(cell.Value.X, cell.Value.Y, 0, 0, SortOrder2.Pen, dragStart.Value.X, dragStart.Value.Y);
                    
                    // A left press on the event layer selects the cell, empty or not, which is
                    // also where a later event drag starts.
                    if (EditorState.currentLayer == Difficulty.Event)
                        SelectEventAt(cell.Value.X, cell.Value.Y);
                } else if (mouseButton == MouseButtons.Right) {
                    // Outside the Select tool a right press starts a Context drag whose rectangle
                    // becomes the new brush on release; inside it, the press only enters Clear
                    // mode with no rectangle.
                    if (EditorState.defaultTileKind != SortOrder2.Select) {
                        this.cursorRect = new Rectangle(cell.Value.X * 32, cell.Value.Y * 32, 32, 32);
                        this.pasteRect = null;
                        this.dragMode = DragMode.Context;
                    }
                    else {
                        // Pick tile selection!
                        this.dragMode = DragMode.Clear;
                        this.cursorRect = null;
                    }
                }
                
                // Any press other than a left press inside the floating selection discards it.
                if (noResetPaste) {
                    this.pasteRect = null;
                    this.pasteBuffer = null;
                }

                // The event layer always uses a one-cell cursor, whatever the tool sized it to.
                if (EditorState.currentLayer == Difficulty.Event)
                    this.cursorRect = new Rectangle(cell.Value.X * 32, cell.Value.Y * 32, 32, 32);
            } else if (action == 1) {
                // After a Select-tool right press, and off the map, movement only drops the hover
                // cell and asks for a repaint.
                if (cell == null || dragMode == DragMode.Clear) {
                    hoverCell = null;
                    return true;
                }
                
                // (-1,-1) stands for no previous cell, so the first move after a press or leave
                // always counts as a change.
                Point p = this.hoverCell != null ? this.hoverCell.Value : new Point(-1, -1);
                hoverCell = cell;

                // Same cell and as before, then no need to redraw
                if (p == cell.Value)
                    return false;

                // After a release cursorRect is null, so plain hovering ends here with just a
                // repaint of the hover box.
                if (dragStart == null || cursorRect == null)
                    return true;
                
                Point from = dragStart.Value;
                Rectangle sel = cursorRect.Value;
                
                // Forward - backward?
                if (from.X - cell.Value.X > 0) {
                    sel.X = cell.Value.X * 32;
                    sel.Width = from.X * 32 - sel.X + 32;
                } else {
                    sel.X = dragStart.Value.X * 32;
                    sel.Width = cell.Value.X * 32 - from.X * 32 + 32;
                }
                
                if (from.Y - cell.Value.Y > 0) {
                    sel.Y = cell.Value.Y * 32;
                    sel.Height = from.Y * 32 - sel.Y + 32;
                } else {
                    sel.Y = dragStart.Value.Y * 32;
                    sel.Height = cell.Value.Y * 32 - from.Y * 32 + 32;
                }
                
                cursorRect = sel;
                
                if (EditorState.defaultTileKind == SortOrder2.Select) {
                    // A moving selection shifts by the cell step since the previous hover: going
                    // from 3,3 to 4,2 adds 32 to X and subtracts 32 from Y. Otherwise the drag
                    // rectangle becomes the selection.
                    if (this.dragMode == DragMode.MoveTiles) {
                        if (this.pasteRect  != null) {
                            Rectangle rect = this.pasteRect.Value;
                            rect.X += (cell.Value.X - p.X) * 32;
                            rect.Y += (cell.Value.Y - p.Y) * 32;
                            this.pasteRect = rect;
                        }
                    } else
                        this.pasteRect = cursorRect;
                }
                
                // Now check for paint to repeat stuffs
                if (mouseButton == MouseButtons.Left && EditorState.isTileLayer && EditorState.defaultTileKind == SortOrder2.Pen && (p.X != cell.Value.X || p.Y != cell.Value.Y))
                    this.PaintTiles(cell.Value.X, cell.Value.Y, 0, 0, SortOrder2.Pen, dragStart.Value.X, dragStart.Value.Y);

                if (EditorState.currentLayer == Difficulty.Event) {
                    // Dragging starts only when an event was selected by the press; the current
                    // cell becomes the drop target.
                    if (mouseButton == MouseButtons.Left && this.selectedEvent != null)
                        this.eventDropCell = this.hoverCell;
                    
                    this.cursorRect = new Rectangle(cell.Value.X * 32, cell.Value.Y * 32, 32, 32);
                }
            } else if (action == 2) {
                Rectangle? sel = cursorRect;
                
                // Release ends the gesture; dragStart stays set so the event move below can still
                // read the source cell.
                cursorRect = null;
                hoverCell = null;

                this.dragMode = DragMode.Idle;
                
                // No rectangle means nothing to apply, for instance after a Select-tool right
                // press or a press off the map.
                if (sel == null)
                    return false;

                // A right drag on a tile layer copies the covered cells into the layer panel as
                // the new brush pattern.
                if (EditorState.isTileLayer && mouseButton == MouseButtons.Right) {
                    // Copy selection to the buffer
                    int x = sel.Value.X / 32;
                    int y = sel.Value.Y / 32;
                    int width = sel.Value.Width / 32;
                    int height = sel.Value.Height / 32;

                    // In TileAll mode each layer is copied into layeredTiles; selectionTiles is
                    // overwritten on every layer pass, so it ends up holding layer 3's tile ids.
                    if (EditorState.currentLayer == Difficulty.TileAll) {
                        this.mainForm.LayerListPanel.selectionTiles = new int[width, height];
                        this.mainForm.LayerListPanel.layeredTiles = new int[4][,];

                        for (int i = 0; i < 4; i++) {
                            this.mainForm.LayerListPanel.layeredTiles[i] = new int[width, height];
                            Bounds[,] map = this.currentMap.tiles[i];

                            for (int y1 = 0; y1 < height; y1++) {
                                for (int x1 = 0; x1 < width; x1++) {
                                    if (x + x1 >= 0 && x + x1 < this.currentMap.width && y + y1 >= 0 && y + y1 < this.currentMap.height) {
                                        this.mainForm.LayerListPanel.layeredTiles[i][x1, y1] = map[x + x1, y + y1].Top;
                                        this.mainForm.LayerListPanel.selectionTiles[x1, y1] = map[x + x1, y + y1].Top;
                                    }
                                }
                            }

                            // For a single cell, SelectTile runs once for each layer whose tile is
                            // non-zero, so the highest such layer is selected last.
                            if (width == 1 && height == 1) {
                                int tileID = map[x, y].Top;
                                if (tileID > 0)
                                    this.mainForm.LayerListPanel.SelectTile(tileID);
                            }
                        }
                    } else {
                        // The rectangle was built from clamped cells, so it lies inside the map
                        // and the copy needs no bounds test.
                        Bounds[,] map = this.currentMap.tiles[(int)EditorState.currentLayer];

                        this.mainForm.LayerListPanel.selectionTiles = new int[width, height];
                        this.mainForm.LayerListPanel.layeredTiles = null;

                        for (int y1 = 0; y1 < height; y1++) {
                            for (int x1 = 0; x1 < width; x1++) {
                                this.mainForm.LayerListPanel.selectionTiles[x1, y1] = map[x + x1, y + y1].Top;
                            }
                        }

                        if (width == 1 && height == 1) {
                            int tileID = map[x, y].Top;
                            // On a single layer a one-cell pick selects that tile in the palette,
                            // even when its id is 0.
                            this.mainForm.LayerListPanel.SelectTile(tileID);
                        }
                    }
                    
                    return true;
                } else if (mouseButton == MouseButtons.Left) {
                    if (EditorState.currentLayer == Difficulty.Event) {
                        // An event moves only when it was dragged to an empty cell while selected.
                        if (eventDropCell == null)
                            return false;

                        if (currentMap.events[eventDropCell.Value.X, eventDropCell.Value.Y] != null) {
                            eventDropCell = null;
                            return false;
                        }

                        if (selectedEvent == null) {
                            eventDropCell = null;
                            return false;
                        }

                        // Re-renders the event's old cell before it is removed from there.
                        if (this.selectedEventPos != null) {
                            this.RedrawTileAt(selectedEventPos.Value);
                        }

                        // Removes the event by id and places the same object at the drop cell.
                        currentMap.RemoveEvent(selectedEvent.id);
                        currentMap.SetEvent(eventDropCell.Value.X, eventDropCell.Value.Y, selectedEvent, true);
                        
                        // The MoveEvent action records source and target so the move can be
                        // undone; the source is the press cell, where the event was selected.
                        EditAction moveAction = new EditAction(ErrorCode.MoveEvent);
                        moveAction.Layer = currentMap;
                        moveAction.FirstCell = new Point(dragStart.Value.X, dragStart.Value.Y);
                        moveAction.SecondCell = new Point(eventDropCell.Value.X, eventDropCell.Value.Y);
                        moveAction.Tile = this.selectedEvent;
                        currentMap.helper.Push(moveAction);
                        
                        selectedEventPos = eventDropCell;
                        eventDropCell = null;

                        // These lines allow you to remove afterimage(event image in dragging)
                        this.RedrawTileAt(dragStart.Value);
                        this.RedrawTileAt(selectedEventPos.Value);
                        
                        return true;
                    } else if (EditorState.defaultTileKind == SortOrder2.Select) {
                        // Release in the Select tool writes a moving block back at its new place;
                        // after a plain selection drag ApplyPaste finds no buffer and returns.
                        if (this.pasteRect == null)
                            return true;
                        
                        ApplyPaste();
                    } else if (EditorState.defaultTileKind == SortOrder2.Fill) {
                        if (rule == null || cell == null)
                            return false;
                        
                        int i;
                        
                        // In TileAll mode the fill works on the topmost layer that has a tile at
                        // the clicked cell; if all four are empty there is no fill.
                        if (EditorState.currentLayer == Difficulty.TileAll) {
                            i = -1;
                            
                            for (i = 3; i >= 0; i--) {
                                if (currentMap.tiles[i][cell.Value.X, cell.Value.Y].Top != 0)
                                    break;
                            }
                            
                            if (i < 0)
                                return false;
                            } else
                                i = (int)EditorState.currentLayer;

                        Bounds[,] map = currentMap.tiles[i];
                        // The tile id to be replaced; the fill spreads to 4-connected neighbours
                        // holding this same id.
                        int ovl = map[cell.Value.X, cell.Value.Y].Top;
                        int rw = rule.GetLength(0);
                        int rh = rule.GetLength(1);
                        
                        //
                        // Paint with spread fill
                        //
                        List<int> list = new List<int>();
                        // Visited cells are kept as linear indices y times width plus x: with
                        // width 10, cell 3,2 is 23, and 23 % 10 and 23 / 10 give it back. The set
                        // also stops the loop when the pattern tile equals the replaced id, since
                        // painted cells would otherwise match again.
                        HashSet<int> hashset = new HashSet<int>();

                        list.Add(cell.Value.Y * currentMap.width + cell.Value.X);
                        hashset.Add(cell.Value.Y * currentMap.width + cell.Value.X);

                        EditAction fillAction = new EditAction(ErrorCode.Tiles);
                        fillAction.Layer = currentMap;

                        while (list.Count > 0) {
                            int index = list[0];
                            // Using the list as a first-in first-out queue makes this a
                            // breadth-first fill.
                            list.RemoveAt(0);

                            int x = index % currentMap.width;
                            int y = index / currentMap.width;

                            map[x, y].Left = i;

                            fillAction.UndoCells.Add(new KeyValuePair<Point, Bounds>(new Point(x, y), map[x, y]));

                            // Redraw
                            currentMap.SetTile(i, x, y, rule[x % rw, y % rh]);

                            fillAction.RedoCells.Add(new KeyValuePair<Point, Bounds>(new Point(x, y), map[x, y]));

                            if (x - 1 >= 0 && map[x - 1, y].Top == ovl) {
                                index = y * currentMap.width + (x - 1);
                                if (hashset.Add(index)) {
                                    list.Add(index);
                                }
                            }

                            if (x + 1 < currentMap.width && map[x + 1, y].Top == ovl) {
                                index = y * currentMap.width + (x + 1);
                                if (hashset.Add(index)) {
                                    list.Add(index);
                                }
                            }

                            if (y - 1 >= 0 && map[x, y - 1].Top == ovl) {
                                index = (y - 1) * currentMap.width + x;
                                if (hashset.Add(index)) {
                                    list.Add(index);
                                }
                            }

                            if (y + 1 < currentMap.height && map[x, y + 1].Top == ovl) {
                                index = (y + 1) * currentMap.width + x;
                                if (hashset.Add(index)) {
                                    list.Add(index);
                                }
                            }
                        }

                        currentMap.helper.Push(fillAction);
                        currentMap.MarkChanged();
                        
                        // A fill can reach anywhere on the map, so the whole bitmap is
                        // re-rendered.
                        RedrawAll();
                    } else {
                        // The remaining tools, such as Rectangle and Ellipse, stamp the dragged
                        // rectangle on release with its corner as the pattern origin; the pen has
                        // already painted during the drag.
                        int x = sel.Value.X / 32;
                        int y = sel.Value.Y / 32;
                        int width = sel.Value.Width / 32;
                        int height = sel.Value.Height / 32;
                        
                        if (EditorState.defaultTileKind != SortOrder2.Pen)
                            this.PaintTiles(x, y, width, height, EditorState.defaultTileKind, x, y);
                    }
                }
            }
            
            return true;
        }

        public void RedrawTileAt(Point cell)
        {
            // RenderMapToBitmap widens this one cell by two cells on each side, which also covers
            // start labels that spread into neighbouring cells.
            RenderMapToBitmap(this.mapBitmap, this.currentMap, this._scale, cell.X, cell.Y, 1, 1);
            Invalidate();
        }
        
        /// <summary>
        /// Re-renders from the top-left visible cell; the size in cells is the client size divided
        /// by 32.
        /// </summary>
        public void RedrawVisibleArea()
        {
            // Count how many cells left
            RenderMapToBitmap(this.mapBitmap, this.currentMap, this._scale, this.mainForm.MapHorizontalScrollBar.Value, this.mainForm.MapVerticalScrollBar.Value, (int)Math.Ceiling((float)ClientSize.Width / 32), (int)Math.Ceiling((float)ClientSize.Height / 32));
            Invalidate();
        }
        
        public void RedrawAll()
        {
            // Negative default width and height make RenderMapToBitmap draw the whole map.
            RenderMapToBitmap(this.mapBitmap, this.currentMap, this._scale);
            Invalidate();
        }

        /// <summary>
        /// Copies the visible part of mapBitmap and draws overlays in this order: the floating
        /// selection or brush preview, the event grid, then one kind of outline (selection box,
        /// tool rectangle or hover box).
        /// </summary>
        public void OnPaintMap(object sender, PaintEventArgs e)
        {
            // Don't paint empty maps
            if (this.currentMap == null)
                return;

            Graphics graphics = e.Graphics;

            // Don't draw before we have the tileset
            Tileset tileSet = this.currentMap.tileSet;
            // Nothing is painted until the map has a tileset.
            if (tileSet == null)
                return;

            // Draw only visible cells
            int cellsToDrawX = (int)Math.Min(Math.Ceiling((float)ClientSize.Width / (32 * this._scale)), this.currentMap.width - this.mainForm.MapHorizontalScrollBar.Value);
            int cellsToDrawY = (int)Math.Min(Math.Ceiling((float)ClientSize.Height / (32 * this._scale)), this.currentMap.height - this.mainForm.MapVerticalScrollBar.Value);
            
            // With the default prepend order the translation applies first, so a map pixel p lands
            // at (p minus scroll times 32) times _scale, and everything below is drawn in unscaled
            // map pixels.
            e.Graphics.ScaleTransform(this._scale, this._scale);
            e.Graphics.TranslateTransform(-(mainForm.MapHorizontalScrollBar.Value * 32), -(mainForm.MapVerticalScrollBar.Value * 32));
            graphics.Clear(Color.LightGray);

            graphics.InterpolationMode = InterpolationMode.High;
            graphics.CompositingMode = CompositingMode.SourceOver;

            // The destination is in map pixels and the source in bitmap pixels, which are map
            // pixels times _scale; the scale transform cancels this, so the bitmap lands at
            // one-to-one size.
            if (this.mapBitmap != null)
                e.Graphics.DrawImage(this.mapBitmap, new Rectangle(this.mainForm.MapHorizontalScrollBar.Value * 32, this.mainForm.MapVerticalScrollBar.Value * 32, cellsToDrawX * 32, cellsToDrawY * 32),
                    new Rectangle((int)(this.mainForm.MapHorizontalScrollBar.Value * 32 * this._scale), (int)(this.mainForm.MapVerticalScrollBar.Value * 32 * this._scale), (int)(cellsToDrawX * 32 * this._scale), (int)(cellsToDrawY * 32 * this._scale)),
                    GraphicsUnit.Pixel);
            
            graphics.CompositingMode = CompositingMode.SourceOver;
            
            // A floating block is drawn from pasteBuffer at pasteRect's cell, since its tiles have
            // been removed from the map and from the bitmap.
            if (EditorState.isTileLayer && EditorState.defaultTileKind == SortOrder2.Select && this.pasteBuffer != null && this.pasteRect != null) {
                // Draw image selection only when needed
                ColorMatrix matrix = new ColorMatrix();
                // Multiplies red, green and blue by 0.55 and leaves alpha alone, dimming layers
                // other than the focused one.
                matrix.Matrix00 = 0.55f;
                matrix.Matrix11 = 0.55f;
                matrix.Matrix22 = 0.55f;
                
                ImageAttributes attributes = new ImageAttributes();
                attributes.SetColorMatrix(matrix);
                
                int sX = this.pasteRect.Value.X / 32;
                int sY = this.pasteRect.Value.Y / 32;

                // Layers are drawn from 0 to 3 so higher layers cover lower ones; tile id 0 is
                // treated as empty.
                for (int i = 0; i < 4; i++) {
                   for (int m = 0; m < this.pasteBuffer[0].GetLength(0); m++) {
                       for (int n = 0; n < this.pasteBuffer[0].GetLength(1); n++) {
                           int x = sX + m;
                           int y = sY + n;
                           
                           if (x >= 0 && y >= 0 && x < this.currentMap.width && y < this.currentMap.height) {
                               int tileID = this.pasteBuffer[i][m, n].Top;
                               
                               if (tileID != 0) {
                                   var comp = DataLookupExtensions.GetTileRegion(tileSet, tileID);
                                   
                                   // No image to draw? Correct your game/tileset
                                   if (comp == null)
                                       continue;
                                   
                                   var rect = comp.Value.Value;
                                   graphics.DrawImage(comp.Value.Key,
                                                      new Rectangle(x * 32, y * 32, 32, 32),
                                                      rect.X, rect.Y, rect.Width, rect.Height,
                                                      GraphicsUnit.Pixel, EditorState.currentLayer != Difficulty.TileAll && EditorState.focusCurrentLayer && i != (int)EditorState.currentLayer ? attributes : null);
                               }
                           }
                       }
                   }
                }
            } else {
                // Draw the rule image only in the bounds
                if (this.cursorRect != null && EditorState.isTileLayer && this.dragMode != DragMode.Context) {
                    int x0 = cursorRect.Value.X / 32;
                    int y0 = cursorRect.Value.Y / 32;
                    // Centre in cells from the pixel rectangle: a rectangle from 64 to 192
                    // horizontally gives 128 / 32, that is 4.
                    float center_x = (cursorRect.Value.Left + cursorRect.Value.Right) / 2f / 32f;
                    float center_y = (cursorRect.Value.Top + cursorRect.Value.Bottom) / 2f / 32f;
                    int width = cursorRect.Value.Width / 32;
                    int height = cursorRect.Value.Height / 32;

                    if (EditorState.isTileLayer && (EditorState.defaultTileKind == SortOrder2.Ellipse || EditorState.defaultTileKind == SortOrder2.Rectangle))
                    {
                        if (this.mainForm.LayerListPanel.selectionTiles != null)
                        {
                            int[,] rule = this.mainForm.LayerListPanel.selectionTiles;
                            int rw = rule.GetLength(0);
                            int rh = rule.GetLength(1);

                            for (int x = 0; x < width; x++)
                            {
                                int _x = x0 + x;
                                if (_x >= this.currentMap.width)
                                    break;

                                for (int y = 0; y < height; y++)
                                {
                                    int _y = y0 + y;
                                    if (_y >= this.currentMap.height)
                                        break;

                                    // Indexing from the rectangle's corner and the same
                                    // inscribed-ellipse test as PaintTiles make the preview match
                                    // what release will paint.
                                    int tileID = rule[x % rw, y % rh];
                                    if (tileID != 0)
                                    {
                                        // Check if this cell is possible TO BE drawn =-=
                                        if (EditorState.defaultTileKind == SortOrder2.Rectangle ||
                                            (_x + 0.5f - center_x) * (_x + 0.5f - center_x) / (width * width / 4f) +
                                            (_y + 0.5f - center_y) * (_y + 0.5f - center_y) / (height * height / 4f) < 1)
                                        {
                                            var comp = DataLookupExtensions.GetTileRegion(tileSet, tileID);

                                            // No image to draw? Correct your game/tileset
                                            if (comp == null)
                                                continue;

                                            var rect = comp.Value.Value;
                                            graphics.DrawImage(comp.Value.Key,
                                                               new Rectangle(_x * 32, _y * 32, 32, 32),
                                                               rect.X, rect.Y, rect.Width, rect.Height,
                                                               GraphicsUnit.Pixel);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            Pen squareColor = Pens.Black;

            if (EditorState.currentLayer == Difficulty.Event)
            {
                // On the event layer a two-pixel grid of black at alpha 50 is drawn over the
                // visible cells.
                using (Pen pen = new Pen(Color.FromArgb(50, 0, 0, 0), 2.0f))
                {
                    for (int i = 0; i <= cellsToDrawX; ++i)
                    {
                        graphics.DrawLine(pen,
                            new Point(this.mainForm.MapHorizontalScrollBar.Value * 32 + (i) * 32, this.mainForm.MapVerticalScrollBar.Value * 32),
                            new Point(this.mainForm.MapHorizontalScrollBar.Value * 32 + (i) * 32, this.mainForm.MapVerticalScrollBar.Value * 32 + (cellsToDrawY) * 32));
                    }
                    for (int i = 0; i <= cellsToDrawY; ++i)
                    {
                        graphics.DrawLine(pen,
                            new Point(this.mainForm.MapHorizontalScrollBar.Value * 32, (i) * 32 + this.mainForm.MapVerticalScrollBar.Value * 32),
                            new Point(this.mainForm.MapHorizontalScrollBar.Value * 32 + (cellsToDrawX) * 32, (i) * 32 + this.mainForm.MapVerticalScrollBar.Value * 32));
                    }
                }

                squareColor = Pens.Red;
                // hoverCell is overwritten here so the box below marks the selected event, or in
                // blue the drop target, rather than the pointer.
                if (selectedEventPos.HasValue)
                    hoverCell = this.selectedEventPos;
                if (eventDropCell.HasValue)
                {
                    hoverCell = this.eventDropCell;
                    squareColor = Pens.Blue;
                }
            }
            
            // Draw the selection box
            if ((EditorState.defaultTileKind == SortOrder2.Select) && (this.pasteRect != null || this.cursorRect != null))  {
                using (Pen pen = new Pen(Color.Black, 1.0f)) {
                    Rectangle rect = this.pasteRect != null ? this.pasteRect.Value : this.cursorRect.Value;
                    pen.DashStyle = DashStyle.Dash;
                    graphics.DrawRectangle(pen, rect);
                }
            } else if (EditorState.isTileLayer && this.cursorRect != null) {
                // Other tools, and right-drag picks, get a black, white and black outline inset by
                // 2 pixels each; the pen shows only the hover box below.
                if (EditorState.defaultTileKind != SortOrder2.Pen || dragMode == DragMode.Context) {
                    Rectangle rect = this.cursorRect.Value;
                    graphics.DrawRectangle(Pens.Black, rect);
                    rect.Inflate(-2, -2);
                    graphics.DrawRectangle(Pens.White, rect);
                    rect.Inflate(-2, -2);
                    graphics.DrawRectangle(Pens.Black, rect);
                }
            } else if (this.hoverCell != null) {
                // Draw red rectangle right below
                int width = 1;
                int height = 1;
                // The hover box takes the brush pattern's size on tile layers and one cell on the
                // event layer, where the white inner line is left out.
                Pen pen = squareColor;

                if (EditorState.isTileLayer && this.mainForm.LayerListPanel.selectionTiles != null)
                {
                    width = this.mainForm.LayerListPanel.selectionTiles.GetLength(0);
                    height = this.mainForm.LayerListPanel.selectionTiles.GetLength(1);
                }

                Rectangle rect = new Rectangle(this.hoverCell.Value.X * 32, this.hoverCell.Value.Y * 32, width * 32, height * 32);

                graphics.DrawRectangle(pen, rect);
                if (EditorState.isTileLayer) {
                    rect.Inflate(-2, -2);
                    graphics.DrawRectangle(Pens.White, rect);   // Draw 2nd rectangle
                }
                rect.Inflate(-2, -2);
                graphics.DrawRectangle(pen, rect);
            }
        }

        /// <summary>
        /// Draws a region of src into dest at the given scale; negative w or h mean the whole map.
        /// A region is widened by two cells on every side: x 5 with w 1 becomes x 3 with w 5,
        /// covering columns 3 to 7. Only the clipped region is cleared to white and redrawn, so the
        /// rest of the bitmap is kept. With drawAll false every layer is drawn undimmed with no
        /// collision overlay.
        /// </summary>
        public static void RenderMapToBitmap(Bitmap dest, TileMap src, float scale, int x = 0, int y = 0, int w = -1, int h = -1, bool drawAll = true, bool drawEvents = true) {
            Project project = Project.instance;

            if (src == null)
                return;
            
            // Don't draw before we have the tileset
            Tileset tileSet = src.tileSet;

            if (tileSet == null || dest == null)
                return;

            if (w < 0)
                w = src.width;
            else {
                x = Math.Max(x - 2, 0);
                w += 4;
            }
            if (h < 0)
                h = src.height;
            else {
                y = Math.Max(y - 2, 0);
                h += 4;
            }
            // Clamps the start again for callers that pass negative coordinates with a full-size
            // width or height.
            x = Math.Max(x, 0);
            y = Math.Max(y, 0);

            ColorMatrix matrix = new ColorMatrix();
            matrix.Matrix00 = 0.55f;
            matrix.Matrix11 = 0.55f;
            matrix.Matrix22 = 0.55f;
            
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(matrix);

            Brush brush = Brushes.Black;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            Graphics graphics = Graphics.FromImage(dest);
            // Cell size in bitmap pixels, truncated: 32 times 0.25 gives 8.
            int scaledSize = (int)(32 * scale);
            // The clip is set before the scale transform, so it is given in bitmap pixels while
            // drawing below uses map pixels.
            graphics.SetClip(new Rectangle(x * scaledSize, y * scaledSize, w * scaledSize, h * scaledSize));
            
            graphics.Clear(Color.White);
            
            graphics.ScaleTransform(scale, scale);

            // List to store collision position for later drawing
            List<Rectangle> colliseionPos = new List<Rectangle>();
            
            // Draw every 32x32 tile and draw collisions if layers are visible
            for (int layer = 0; layer < 4; layer++) {
                // Layer visibility: TileAll or drawAll false shows every layer; Below shows layers
                // up to the current one; Current shows only the current one.
                if (!drawAll || EditorState.currentLayer == Difficulty.TileAll || (EditorState.layerViewMode != Direction.Below || layer <= (int)EditorState.currentLayer) && (EditorState.layerViewMode != Direction.Current || layer == (int)EditorState.currentLayer)) {
                    for (int px = 0; px < w; px++) {
                        if (x + px >= src.width) break;
                        for (int py = 0; py < h; py++) {
                            if (y + py >= src.height) break;

                            Rectangle rect = new Rectangle((x + px) * 32, (y + py) * 32, 32, 32);

                            Bounds cell = src.tiles[layer][x + px, y + py];
                            // Draw custom ID-based tiles
                            if (cell.Top > 0) {
                                var comp = DataLookupExtensions.GetTileRegion(tileSet, cell.Top);
                                
                                if (comp != null) {
                                    var scr = comp.Value.Value;
                                    // Other layers are dimmed only when a single layer is focused
                                    // and drawAll is set.
                                    graphics.DrawImage(comp.Value.Key, rect, scr.X, scr.Y, scr.Width, scr.Height, GraphicsUnit.Pixel, drawAll && EditorState.currentLayer != Difficulty.TileAll && EditorState.focusCurrentLayer && layer != (int)EditorState.currentLayer ? attributes : null);
                                    
                                    // Draw custom tile collisions
                                    if (drawAll && EditorState.showCollision) {
                                        // Looks up the tile's movables entry with a default of
                                        // true, so ids outside the table count as movable;
                                        // non-movable cells are collected for the overlay.
                                        int ID = GridMath.ToSlot(cell.Top);
                                        bool v3 = Helpers.GetAtOrDefault(tileSet.movables, ID, true);
                                        
                                        // Draw a transparent region if it has collision
                                        if (!v3)
                                            colliseionPos.Add(rect);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Draw all collisions
            if (drawAll && EditorState.showCollision && colliseionPos.Count > 0) {
                // Collisions are filled after all layers, in red at alpha 125, so the overlay sits
                // above every tile.
                using (SolidBrush transparentView = new SolidBrush(Color.FromArgb(125, 255, 0, 0))) {
                    graphics.FillRectangles(transparentView, colliseionPos.ToArray());
                }
            }

            {
                // Events count as layer 4 in the same visibility test, so Below hides them unless
                // the current layer is at least 4, and Current hides them unless it is exactly 4.
                int layer = 4;
                if (drawAll) {
                    if (EditorState.layerViewMode == Direction.Below && layer > (int)EditorState.currentLayer)
                        drawEvents = false;
                    if (EditorState.layerViewMode == Direction.Current && layer != (int)EditorState.currentLayer)
                        drawEvents = false;
                }
                if (drawEvents) {
                    for (int px = 0; px < w; px++) {
                        if (x + px >= src.width)
                            break;

                        for (int py = 0; py < h; py++) {
                            if (y + py >= src.height)
                                break;

                            Rectangle rect = new Rectangle((x + px) * 32, (y + py) * 32, 32, 32);

                            MapEvent evt = src.events[x + px, y + py];
                            
                            // Every event cell gets a faint white fill and outline inset by 2
                            // pixels; only events with at least one page also get an image and a
                            // name.
                            if (evt != null) {
                                Rectangle inflatedRect = rect;
                                inflatedRect.Inflate(-2, -2);
                                
                                if (evt.pages.Count > 0) {
                                    ImageAsset tileImage = project.GetResource(evt.imageID);
                                    
                                    if (tileImage != null && tileImage.image != null) {
                                        // Uses the event's own source rectangle, falling back to
                                        // the asset's first frame.
                                        Rectangle? src2 = Helpers.GetSourceRectangle(evt);
                                        if (src2 == null)
                                            src2 = tileImage.firstFrameRect;
                                        Rectangle cut = src2.Value;
                                        
                                        // FitRectangleToAspect keeps the sprite's proportions
                                        // inside the cell.
                                        graphics.DrawImage(tileImage.image, FitRectangleToAspect(rect, cut.Width, cut.Height), cut.X, cut.Y, cut.Width, cut.Height, GraphicsUnit.Pixel, EditorState.focusCurrentLayer && layer != (int)EditorState.currentLayer ? attributes : null);
                                    }

                                    if (EditorState.bShowEventName) {
                                        if (evt.name != StringTable.GetString34() && evt.name != StringTable.GetString305()) {
                                            string drawName = evt.name;
                                            RectangleF rect2 = (RectangleF)inflatedRect;
                                            // Centres a box twice the name length times the font
                                            // size: a four-letter name with an 8-point font gets
                                            // width 64 and X at the cell's X plus 16 minus 32 plus
                                            // 1. The black copy is drawn one pixel lower and the
                                            // lime copy one pixel up and left, which gives a
                                            // shadow.
                                            rect2.X = rect.X + rect.Width / 2 - drawName.Length * fontNsms.SizeInPoints + 1;
                                            rect2.Width = drawName.Length  * fontNsms.SizeInPoints * 2;
                                            rect2.Y += 1;
                                            graphics.DrawString(drawName, fontNsms, Brushes.Black, rect2, format);
                                            rect2.X -= 1;
                                            rect2.Y -= 1;
                                            graphics.DrawString(drawName, fontNsms, Brushes.Lime, rect2, format);
                                        }
                                    }
                                }

                                graphics.FillRectangle(brushCell, inflatedRect);
                                graphics.DrawRectangle(Pens.White, inflatedRect);
                            }

                            // Draw start position
                            if (src.Id == project.ProjectData.startMapID && x + px == project.ProjectData.startMapTileX && y + py == project.ProjectData.startMapTileY) {
                                Rectangle startR = rect;
                                startR.Inflate(-2, -2);
                                graphics.DrawRectangle(Pens.White, startR);
                                graphics.DrawString(StringTable.pwq(), fontBiggerAr, Brushes.White, rect, format);
                            } else {
                                int id = 0;
                                
                                // Slot labels are numbered from 1 by position in playerSlots, and
                                // only the first slot starting on a cell is drawn.
                                foreach (GamePlayerSlot pos in project.ProjectData.playerSlots) {
                                    if (src.Id == pos.startMapID && x + px == pos.startMapTileX && y + py == pos.startMapTileY) {
                                        Rectangle startR = rect;
                                        startR.Inflate(-2, -2);
                                        graphics.DrawRectangle(Pens.White, startR);

                                        // Widens the label box by one cell on each side so longer
                                        // labels fit, which the two-cell margin of partial redraws
                                        // covers.
                                        rect.Inflate(32, 0);
                                        graphics.DrawString(StringTable.pwr() + (id + 1).ToString(), fontBiggerAr, Brushes.White, rect, format);

                                        break;
                                    }

                                    id++;
                                }
                            }
                        }
                    }
                }
            }

            graphics.Dispose();
        }
        
        /// <summary>
        /// Shared by every instance for labels.
        /// </summary>
        private static Font fontBiggerAr = new Font(SystemFonts.DefaultFont.FontFamily, 16, FontStyle.Bold);
        private static Font fontSms = new Font(SystemFonts.DefaultFont.FontFamily, 8, FontStyle.Regular);
        private static Font fontNsms = new Font(SystemFonts.DefaultFont.FontFamily, 8, FontStyle.Bold);
        /// <summary>
        /// Almost transparent white marking event cells.
        /// </summary>
        private static SolidBrush brushCell = new SolidBrush(Color.FromArgb(10, 255, 255, 255));

        /// <summary>
        /// Shrinks srcR to the largest centred box with the image's width-to-height ratio. A 32 by
        /// 32 cell and a 64 by 32 image give q 2, offset 16, so Y moves down 8 and height becomes
        /// 16; a taller image narrows the width the same way.
        /// </summary>
        public static Rectangle FitRectangleToAspect(Rectangle srcR, int width, int height) {
            float q = (float)width / (float)height;
            
            if (q > 1.0f) {
                int offsetY = srcR.Height - (int)(srcR.Width / q);
                srcR.Y += offsetY / 2;
                srcR.Height -= offsetY;
            } else if (q < 1.0f) {
                int offsetX = srcR.Width - (int)(srcR.Height * q);
                srcR.X += offsetX / 2;
                srcR.Width -= offsetX;
            }
            
            return srcR;
        }

        /// <summary>
        /// Every wheel notch scrolls two cells vertically, whatever the delta's size, clamped to
        /// the bar's range.
        /// </summary>
        private void OnMapMouseWheel(object sender, MouseEventArgs e)
        {
            VScrollBar scroll = this.mainForm.MapVerticalScrollBar;
            
            if (e.Delta > 0) {
                if (scroll.Value - 2 >= scroll.Minimum)
                    scroll.Value -= 2;
                else
                    scroll.Value = scroll.Minimum;
            } else {
                if (scroll.Value + 2 <= scroll.Maximum)
                    scroll.Value += 2;
                else
                    scroll.Value = scroll.Maximum;
            }
        }

        private void OnResized(object sender, EventArgs e)
        {
            // The bitmap covers the whole map, not the client area, so a resize only needs a
            // repaint.
            Invalidate();
        }

        private void OnMapPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Space opens the event dialog for the selected cell on the event layer.
            if (e.KeyCode == Keys.Space) {
                if (EditorState.currentLayer == Difficulty.Event) {
                    if (selectedEventPos != null) {
                        new Creator.EventDialog().ShowEvent(selectedEventPos.Value.X, selectedEventPos.Value.Y);
                    }
                }
            } else if (e.KeyCode == Keys.Left) {
                // Arrow keys move the selection by one cell on the event layer; SelectEventAt
                // ignores cells outside the map.
                if (EditorState.currentLayer == Difficulty.Event) {
                    if (selectedEventPos != null) {
                        SelectEventAt(selectedEventPos.Value.X - 1, selectedEventPos.Value.Y);
                    }
                }
            } else if (e.KeyCode == Keys.Right) {
                if (EditorState.currentLayer == Difficulty.Event) {
                    if (selectedEventPos != null) {
                        SelectEventAt(selectedEventPos.Value.X + 1, selectedEventPos.Value.Y);
                    }
                }
            } else if (e.KeyCode == Keys.Up) {
                if (EditorState.currentLayer == Difficulty.Event) {
                    if (selectedEventPos != null) {
                        SelectEventAt(selectedEventPos.Value.X, selectedEventPos.Value.Y - 1);
                    }
                }
            } else if (e.KeyCode == Keys.Down) {
                if (EditorState.currentLayer == Difficulty.Event) {
                    if (selectedEventPos != null) {
                        SelectEventAt(selectedEventPos.Value.X, selectedEventPos.Value.Y + 1);
                    }
                }
            } else if (e.KeyCode == Keys.W && !e.Control) {
                // W, A, S and D scroll by one cell, or five with Shift, clamped to the bar range;
                // with Control held they do nothing here.
                int step = e.Shift ? 5 : 1;

                this.mainForm.MapVerticalScrollBar.Value = Math.Max(0, this.mainForm.MapVerticalScrollBar.Value - step);
            } else if (e.KeyCode == Keys.A && !e.Control) {
                int step = e.Shift ? 5 : 1;
                
                this.mainForm.MapHorizontalScrollBar.Value = Math.Max(0, this.mainForm.MapHorizontalScrollBar.Value - step);
            } else if (e.KeyCode == Keys.D && !e.Control) {
                int step = e.Shift ? 5 : 1;
                
                this.mainForm.MapHorizontalScrollBar.Value = Math.Min(this.mainForm.MapHorizontalScrollBar.Maximum, this.mainForm.MapHorizontalScrollBar.Value + step);
            } else if (e.KeyCode == Keys.S && !e.Control) {
                int step = e.Shift ? 5 : 1;
                
                this.mainForm.MapVerticalScrollBar.Value = Math.Min(this.mainForm.MapVerticalScrollBar.Maximum, this.mainForm.MapVerticalScrollBar.Value + step);
            } else if (e.KeyCode == Keys.Delete) {
                // Delete in the Select tool empties the selected block on all four layers.
                if (EditorState.defaultTileKind == SortOrder2.Select) {
                    this.ClearPasteArea();
                }
            }
        }

        private void OnHorizontalScrollChanged(object sender, EventArgs e)
        {
            // Painting reads the scroll values directly, so a repaint is enough.
            Invalidate();
        }

        private void OnVerticalScrollChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
        
        private void OnCutClicked(object sender, EventArgs e)
        {
            // Forwards the menu choice to the method that also serves the keyboard.
            CutSelectedEvent();
        }

        private void OnCopyClicked(object sender, EventArgs e)
        {
            CopySelectedEvent();
        }
        
        private void OnPasteClicked(object sender, EventArgs e)
        {
            PasteEvent();
        }

        private void OnDeleteClicked(object sender, EventArgs e)
        {
            DeleteSelectedEvent();
        }

        // Overrides

        public virtual void HandleEvent(GameEvent e)
        {
            if (e.type == PacketId.EventFocus) {
                // Only a Point argument selects; any other argument still refreshes.
                Point? p = e.args as Point?;
                if (p != null) {
                    this.SelectEventAt(p.Value.X, p.Value.Y);
                    this.RedrawTileAt(p.Value);
                }

                Refresh();
            } else if (e.type == PacketId.Map) {
                // Builds the bounding box of the changed points: 2,5 and 4,1 give columns 2 to 4
                // and rows 1 to 5, a 3 by 5 area.
                int x0 = int.MaxValue;
                int y0 = int.MaxValue;
                int x1 = 0;
                int y1 = 0;

                List<Point> list = e.args as List<Point>;
                foreach (Point p in list) {
                    x0 = Math.Min(x0, p.X);
                    y0 = Math.Min(y0, p.Y);
                    x1 = Math.Max(x1, p.X);
                    y1 = Math.Max(y1, p.Y);
                }
                
                RenderMapToBitmap(this.mapBitmap, this.currentMap, this._scale, x0, y0, x1 - x0 + 1, y1 - y0 + 1);
                Invalidate();
            } else if (e.type == PacketId.TilesetImage || e.type == PacketId.TilesetImages || e.type == PacketId.TilesetImageGroup) {
                // A new tileset or map resets the selection, any floating block, hover and drag
                // state before the bitmap is rebuilt.
                this.selectedEvent = null;
                this.selectedEventPos = null;
                this.hoverCell = this.eventDropCell = null;
                if (this.mapBitmap != null)
                    this.mapBitmap.Dispose();
                this.mapBitmap = null;
                this.pasteRect = null;
                this.pasteBuffer = null;
                this.dragMode = DragMode.Idle;
                
                TileMap selected = Project.instance.selectedMap;
                
                // Size the bounds for my bitmap and drawings
                if (selected != null && selected.width > 0 && selected.height > 0) {
                    // The scroll bar ranges are set in cells to the map's size.
                    this.mainForm.MapHorizontalScrollBar.Maximum = selected.width;
                    this.mainForm.MapVerticalScrollBar.Maximum = selected.height;
                    
                    try {
                        // Pre-multiplied 32-bit ARGB sized to the map at the current zoom.
                        this.mapBitmap = new Bitmap((int)(selected.width * 32 * this._scale), (int)(selected.height * 32 * this._scale), PixelFormat.Format32bppPArgb);
                    } catch (ArgumentException) {
                        // The Bitmap constructor throws ArgumentException when GDI+ cannot create
                        // an image that large; the zoom then becomes 4, so _scale is 0.25 and the
                        // bitmap is a sixteenth of the area. A 500 by 500 map at scale 1 would be
                        // 16000 pixels square and at 4 it is 4000.
                        EditorState.scale = 4;
                        this.mapBitmap = new Bitmap((int)(selected.width * 32 * this._scale), (int)(selected.height * 32 * this._scale), PixelFormat.Format32bppPArgb);
                    }
                } else
                    this.mainForm.MapHorizontalScrollBar.Maximum = this.mainForm.MapVerticalScrollBar.Maximum = 0;

                // The map is switched only after the bitmap is ready, then fully rendered, and
                // Refresh shows the scroll bars.
                this.currentMap = selected;
                this.RedrawAll();
                Refresh();
            } else if (e.type == PacketId.TileEvents) {
                if (currentMap == null)
                    return;
                
                // Allocates a new bitmap matching the current map size and zoom before the full
                // redraw.
                this.mapBitmap = new Bitmap((int)(this.map.width * 32 * this._scale), (int)(this.map.height * 32 * this._scale), PixelFormat.Format32bppPArgb);
                
                RedrawAll();
                Refresh();
            } else if (e.type == PacketId.EventsReset) {
                this.selectedEvent = null;
                this.selectedEventPos = null;
                this.RedrawAll();
            } else if (e.type == PacketId.TileLayer) {
                // The current layer affects visibility and dimming inside RenderMapToBitmap, so
                // the whole bitmap is rendered again.
                this.RedrawAll();
            } else if (e.type == PacketId.LayerVisibility) {
                // A visibility change only repaints the cached bitmap.
                Refresh();
            }
        }
        
        /// <summary>
        /// Repaints, then shows the scroll bars only when a project and a map exist; it reads
        /// mainForm, so AttachMainForm must have run first.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            // Show the scrollbars only if the project is initialized
            this.mainForm.MapHorizontalScrollBar.Visible = false;
            this.mainForm.MapVerticalScrollBar.Visible = false;

            if (Project.instance == null)
                return;

            if (currentMap == null)
                return;
            this.mainForm.MapHorizontalScrollBar.Visible = true;
            this.mainForm.MapVerticalScrollBar.Visible = true;
        }
    }
}
