/*
 * Drives the editor's main window through its private handlers and simulated mouse input, then
 * reads back the tiles, events, map tree and files of a freshly created project. Every window call
 * runs on one shared STA thread through Ui, which also hands exceptions back to the test thread.
 * Each test gets its own temporary project folder. The constructor resets the static EditorState
 * settings that tests change, and Dispose unhooks the window from EditorState and deletes the
 * folder. Coordinates given to the mouse helpers are tile cells, which are turned into view pixels
 * from the scroll position and scale.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Actions;
using AutoSave;
using Dialogs;
using GameData;
using Xunit;
using MapEvent = GameData.MapEvent;
using TileMap = AutoSave.TileMap;

namespace Creator.Tests
{
    /// <summary>
    /// This class and LayoutAndWebTests both join this collection, so with parallelization off they
    /// run one at a time while sharing static EditorState, Project.instance and the single window
    /// thread.
    /// </summary>
    [CollectionDefinition("Editor", DisableParallelization = true)]
    public class EditorCollection { }

    // The editor window with a new project, driven through its map view, palette, tree and menus.
    [Collection("Editor")]
    public class EditorTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test creates and later deletes its
        /// own uniquely named folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "creator-editor-" + Guid.NewGuid().ToString("N"));
        MainForm form;
        Project project;

        // One thread runs every window call (the window's controls answer on the thread that made them).
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        /// <summary>
        /// Shared by every instance; it is only ever set, never reset.
        /// </summary>
        static bool hung;

        static EditorTests()
        {
            // GetConsumingEnumerable blocks while the queue is empty, and nothing marks the
            // collection complete, so this loop lasts for the whole run. As a background thread it
            // doesn't keep the test process alive.
            var thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            // Windows Forms needs a single-threaded apartment for its windows and dialogs, and the
            // apartment must be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Queues the action for the window thread and blocks the caller until it finishes, so a
        /// whole test body runs there as one unit.
        /// </summary>
        internal static void Ui(Action action)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            // The exception is caught on the window thread so the loop keeps serving later tests.
            // done is set in finally, so the caller wakes even when the action throws.
            work.Add(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            // Once the window thread is stuck, the tests after it fail at once instead of each waiting.
            if (hung || !done.Wait(TimeSpan.FromMinutes(2)))
            {
                hung = true;
                throw new TimeoutException("the editor did not answer");
            }
            // ExceptionDispatchInfo rethrows the same exception on the test thread with the stack
            // trace it was first thrown with, so xUnit reports the real assertion failure.
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Runs on the window thread because the form's controls must be created there. The static
        /// EditorState values are reset because earlier tests leave their own layer, tool, view
        /// mode and zoom behind.
        /// </summary>
        public EditorTests() => Ui(() =>
        {
            form = new MainForm();
            form.Show();
            EditorState.currentLayer = Difficulty.Tile1;
            EditorState.defaultTileKind = SortOrder2.Pen;
            EditorState.layerViewMode = Direction.All;
            EditorState.focusCurrentLayer = false;
            EditorState.showCollision = false;
            EditorState.scale = 1;
            // After CreateProject the tests paint through form.MapView and read
            // project.selectedMap, so the two must be the same map.
            project = new Project();
            project.CreateProject(dir, "Test");
            // Lets the window handle the messages queued by Show and by the new project before the
            // test body starts.
            Application.DoEvents();
        });

        /// <summary>
        /// Cancels any pending autosave before the folder is deleted. It also clears
        /// Project.instance and removes the form and its two panels from EditorState's listeners,
        /// so the static state holds nothing from this window when the next test starts.
        /// </summary>
        public void Dispose() => Ui(() =>
        {
            AutoSaver.GetInstance().CancelSave();
            Project.instance = null;
            EditorState.RemoveListener(form);
            EditorState.RemoveListener(form.MapView);
            EditorState.RemoveListener(form.LayerListPanel);
            form.Dispose();
            Directory.Delete(dir, true);
        });

        TileMap Map => project.selectedMap;

        /// <summary>
        /// Reads the Top value of a cell, where x and y are the column and row of the selected map
        /// and layer 0 is the first tile layer. In a new project the tests read 337 from unpainted
        /// layer 0 cells.
        /// </summary>
        int Tile(int x, int y, int layer = 0) => Map.tiles[layer][x, y].Top;

        /// <summary>
        /// Reads a private instance field by name through reflection. A missing name gives a null
        /// FieldInfo, so a renamed field ends the test with a NullReferenceException.
        /// </summary>
        internal static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        /// <summary>
        /// Lists every descendant of parent depth first, each control before its own children.
        /// </summary>
        internal static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Calls a private MainForm event handler by name with the form as sender, the same way a
        /// click on its menu item or button would.
        /// </summary>
        void Invoke(string handler) => typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });

        void Menu(string item)
        {
            // PerformClick does nothing on a disabled item, so the form is refreshed first; the
            // redo test takes the same step before it reads Enabled.
            form.Refresh();
            Field<ToolStripMenuItem>(form, item).PerformClick();
        }

        /// <summary>
        /// Action 0 presses, 1 moves and any other value releases. The pixel is the centre of the
        /// cell: the offset from the scroll bar times 32, plus 16, divided by EditorState.scale.
        /// For x 7 with the horizontal bar at 5 and scale 1 that is (2*32+16)/1 = 80; at scale 4, x
        /// 20 with the bar at 5 gives (15*32+16)/4 = 124.
        /// </summary>
        void Mouse(int action, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            int px = ((x - form.MapHorizontalScrollBar.Value) * 32 + 16) / EditorState.scale;
            int py = ((y - form.MapVerticalScrollBar.Value) * 32 + 16) / EditorState.scale;
            var e = new MouseEventArgs(button, 1, px, py, 0);
            // The view's handlers are called directly, with the view as sender, rather than
            // through window messages.
            if (action == 0) form.MapView.OnMouseDown3(form.MapView, e);
            else if (action == 1) form.MapView.OnMouseMove(form.MapView, e);
            else form.MapView.OnMouseUp(form.MapView, e);
        }

        /// <summary>
        /// Presses at the start, sends one move per cell along the longer axis and releases at the
        /// end, so tools that paint on every move see each cell. For Drag(2, 2, 5, 2) steps is 3
        /// and the moves land on x 3, 4 and 5, with the shorter axis interpolated by integer
        /// division.
        /// </summary>
        void Drag(int x0, int y0, int x1, int y1, MouseButtons button = MouseButtons.Left)
        {
            Mouse(0, x0, y0, button);
            int steps = Math.Max(Math.Abs(x1 - x0), Math.Abs(y1 - y0));
            for (int i = 1; i <= steps; i++)
                Mouse(1, x0 + (x1 - x0) * i / steps, y0 + (y1 - y0) * i / steps, button);
            Mouse(2, x1, y1, button);
        }

        /// <summary>
        /// A press, no moves (steps is 0) and a release on the same cell.
        /// </summary>
        void Click(int x, int y, MouseButtons button = MouseButtons.Left) => Drag(x, y, x, y, button);

        /// <summary>
        /// Sets the palette selection to a brush one row high. The first index of selectionTiles is
        /// the column, so Brush(340, 341) gives two cells side by side, the same shape the palette
        /// test reads back as {{340},{341}}.
        /// </summary>
        void Brush(params int[] row)
        {
            var brush = new int[row.Length, 1];
            for (int i = 0; i < row.Length; i++) brush[i, 0] = row[i];
            form.LayerListPanel.selectionTiles = brush;
        }

        /// <summary>
        /// Creates a new event with a fresh id and one page.
        /// </summary>
        static MapEvent NewEvent(string name) => new MapEvent { id = Project.GenerateId(), name = name, pages = { new MapEventPage() } };

        /// <summary>
        /// Paints one cell, places an event, saves, closes and loads the folder again with a new
        /// Project. Setting Project.instance to the reopened project is enough for the map view to
        /// show that project's selected map. Cell (4, 4) checks that the brush didn't spread to its
        /// neighbour.
        /// </summary>
        [Fact]
        public void DrawnMapAndEventsSurviveSaveCloseAndReopen() => Ui(() =>
        {
            Brush(345);
            Click(3, 4);
            Map.SetEvent(5, 6, NewEvent("Door"));
            Invoke("saveProject_Click");
            // After saving, the project file must exist, along with map 1's data and its two
            // images.
            foreach (string file in new[] { "Game.neko", "Maps/1.bytes", "Maps/1.png", "Maps/1_m.png" })
                Assert.True(File.Exists(Path.Combine(dir, file)), file);
            Invoke("closeProject_Click");
            Assert.Null(Project.instance);

            var reopened = new Project();
            Assert.True(reopened.LoadProject(dir));
            Project.instance = reopened;
            TileMap map = form.MapView.map;
            Assert.Same(reopened.selectedMap, map);
            Assert.Equal(345, map.tiles[0][3, 4].Top);
            Assert.Equal(337, map.tiles[0][4, 4].Top);
            Assert.Equal("Door", map.events[5, 6].name);
            Assert.Equal("Test", reopened.Name);
        });

        /// <summary>
        /// Palette presses land 5 pixels inside a 32-pixel cell, so each one falls clearly within a
        /// single cell.
        /// </summary>
        [Fact]
        public void PaletteClickPicksTheTileUnderTheMouse() => Ui(() =>
        {
            TilePalette palette = form.LayerListPanel;
            Action<int, int, int, int> pick = (x0, y0, x1, y1) =>
            {
                palette.OnMouseDown2(palette, new MouseEventArgs(MouseButtons.Left, 1, x0 * 32 + 5, y0 * 32 + 5, 0));
                palette.OnMouseMove(palette, new MouseEventArgs(MouseButtons.Left, 1, x1 * 32 + 5, y1 * 32 + 5, 0));
                palette.OnMouseUp(palette, new MouseEventArgs(MouseButtons.Left, 1, x1 * 32 + 5, y1 * 32 + 5, 0));
            };
            // a drag that goes left of where it started and comes back to its right
            palette.OnMouseDown2(palette, new MouseEventArgs(MouseButtons.Left, 1, 3 * 32 + 5, 32 + 5, 0));
            palette.OnMouseMove(palette, new MouseEventArgs(MouseButtons.Left, 1, 1 * 32 + 5, 32 + 5, 0));
            palette.OnMouseMove(palette, new MouseEventArgs(MouseButtons.Left, 1, 4 * 32 + 5, 32 + 5, 0));
            palette.OnMouseUp(palette, new MouseEventArgs(MouseButtons.Left, 1, 4 * 32 + 5, 32 + 5, 0));
            // Only columns 3 and 4 of row 1 are picked: the selection runs from the press to the
            // last position, and the earlier move to column 1 doesn't widen it.
            Assert.Equal(new int[,] { { 340 }, { 341 } }, palette.selectionTiles);
            pick(2, 0, 2, 0);
            Assert.Equal(new int[,] { { 49 } }, palette.selectionTiles);
            pick(3, 2, 3, 2);
            Assert.Equal(new int[,] { { 348 } }, palette.selectionTiles);
            pick(1, 1, 2, 2);
            // A 2 by 2 drag gives a 2 by 2 brush indexed [column, row], with 338 and 339 on row 1
            // and 346 and 347 below them.
            Assert.Equal(new int[,] { { 338, 346 }, { 339, 347 } }, palette.selectionTiles);
        });

        /// <summary>
        /// The brush pattern starts at the drag's first cell: x 2 gets 340, x 3 gets 341, x 4 gets
        /// 340 again, and so on to x 5. Cells 1 and 6 keep 337, and the one-row brush leaves row 3
        /// alone.
        /// </summary>
        [Fact]
        public void PenRepeatsTheBrushFromWhereTheDragStarted() => Ui(() =>
        {
            Brush(340, 341);
            Drag(2, 2, 5, 2);
            Assert.Equal(new[] { 337, 340, 341, 340, 341, 340, 337 }, Enumerable.Range(1, 7).Select(x => Tile(x, 2)));
            Assert.Equal(337, Tile(2, 3));
        });

        /// <summary>
        /// The drag runs from bottom-right to top-left, yet the filled box is the same as the other
        /// way round. The cells just outside each side keep 337.
        /// </summary>
        [Fact]
        public void RectanglePaintsTheDraggedArea() => Ui(() =>
        {
            EditorState.defaultTileKind = SortOrder2.Rectangle;
            Brush(340);
            Drag(4, 5, 2, 3);
            for (int x = 2; x <= 4; x++)
                for (int y = 3; y <= 5; y++)
                    Assert.Equal(340, Tile(x, y));
            Assert.Equal(337, Tile(1, 3));
            Assert.Equal(337, Tile(5, 5));
            Assert.Equal(337, Tile(2, 6));
        });

        /// <summary>
        /// In the box from (0,0) to (4,4), the centre and the middle of each side are painted and
        /// the corners are not; (5,2) lies outside the box.
        /// </summary>
        [Fact]
        public void EllipseLeavesTheCornersOfItsBox() => Ui(() =>
        {
            EditorState.defaultTileKind = SortOrder2.Ellipse;
            Brush(340);
            Drag(0, 0, 4, 4);
            Assert.Equal(340, Tile(2, 2));
            Assert.Equal(340, Tile(2, 0));
            Assert.Equal(340, Tile(0, 2));
            Assert.Equal(337, Tile(0, 0));
            Assert.Equal(337, Tile(4, 4));
            Assert.Equal(337, Tile(5, 2));
        });

        /// <summary>
        /// A ring of 341 touches the 2 by 2 area at (2..3, 2..3) on every edge but leaves its
        /// corners, such as (1,1), open. The fill from (2,2) stays inside because it only spreads
        /// to cells that share an edge. The second fill from (10,10) covers the rest of the 337
        /// area: it reaches (1,1) through (0,1) and (1,0) and runs out to (31,31) on the 32 by 32
        /// map, while the ring keeps 341.
        /// </summary>
        [Fact]
        public void FillSpreadsOnlyThroughEdgesOfTheSameTile() => Ui(() =>
        {
            foreach (var p in new[] { new Point(2, 1), new Point(3, 1), new Point(1, 2), new Point(4, 2), new Point(1, 3), new Point(4, 3), new Point(2, 4), new Point(3, 4) })
                Map.SetTile(0, p.X, p.Y, 341);
            EditorState.defaultTileKind = SortOrder2.Fill;
            Brush(340);
            Click(2, 2);
            Assert.Equal(new[] { 340, 340, 340, 340 }, new[] { Tile(2, 2), Tile(3, 2), Tile(2, 3), Tile(3, 3) });
            Assert.Equal(337, Tile(1, 1));
            Assert.Equal(337, Tile(0, 0));
            Assert.Equal(341, Tile(2, 1));

            Click(10, 10);
            Assert.Equal(340, Tile(0, 0));
            Assert.Equal(340, Tile(31, 31));
            Assert.Equal(340, Tile(1, 1));
            Assert.Equal(341, Tile(4, 2));
        });

        /// <summary>
        /// On layer 1, the first drag selects (2,2) and (3,2), and the second starts inside that
        /// selection and moves it by (3, 2) to (5,4) and (6,4). The assertions show that the move
        /// leaves 0 at the source on layer 0 while layer 0 at the target keeps 337. Delete then
        /// sets the selected cells on layer 0 to 0 too, while (7,4) keeps 337.
        /// </summary>
        [Fact]
        public void SelectMovesTilesAndDeleteClearsThem() => Ui(() =>
        {
            Map.SetTile(1, 2, 2, 340);
            Map.SetTile(1, 3, 2, 341);
            EditorState.currentLayer = Difficulty.Tile2;
            EditorState.defaultTileKind = SortOrder2.Select;
            Drag(2, 2, 3, 2);
            Drag(2, 2, 5, 4);
            Assert.Equal(340, Tile(5, 4, 1));
            Assert.Equal(341, Tile(6, 4, 1));
            Assert.Equal(337, Tile(5, 4));
            Assert.Equal(0, Tile(2, 2, 1));
            Assert.Equal(0, Tile(2, 2));

            // The key handler is private, so it is reached through reflection with a Delete key
            // event of the kind the view would receive.
            typeof(MapPanel).GetMethod("OnMapPreviewKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form.MapView, new object[] { form.MapView, new PreviewKeyDownEventArgs(Keys.Delete) });
            Assert.Equal(0, Tile(5, 4, 1));
            Assert.Equal(0, Tile(6, 4));
            Assert.Equal(337, Tile(7, 4));
        });

        /// <summary>
        /// A right-button drag over the map copies the cells into the palette selection in the same
        /// [column, row] shape as a palette pick, and the next left click paints that copy.
        /// </summary>
        [Fact]
        public void RightDragCopiesTheBrushFromTheMap() => Ui(() =>
        {
            Map.SetTile(0, 6, 1, 340);
            Map.SetTile(0, 7, 1, 341);
            Drag(6, 1, 7, 1, MouseButtons.Right);
            Assert.Equal(new int[,] { { 340 }, { 341 } }, form.LayerListPanel.selectionTiles);
            Click(0, 5);
            Assert.Equal(new[] { 340, 341 }, new[] { Tile(0, 5), Tile(1, 5) });
        });

        /// <summary>
        /// With TileAll, the copied brush holds all four layers of cell (6,1), and painting writes
        /// every one of them, zeros included.
        /// </summary>
        [Fact]
        public void AllLayersBrushCopiesAndPaintsEveryLayer() => Ui(() =>
        {
            Map.SetTile(0, 6, 1, 340);
            Map.SetTile(2, 6, 1, 350);
            EditorState.currentLayer = Difficulty.TileAll;
            Drag(6, 1, 6, 1, MouseButtons.Right);
            Click(9, 9);
            Assert.Equal(new[] { 340, 0, 350, 0 }, Enumerable.Range(0, 4).Select(l => Tile(9, 9, l)));
        });

        /// <summary>
        /// There are three edits: the press on (1,1), the move onto (2,1) and the click on (1,3).
        /// The second undo clears only (2,1) while (1,1) keeps 340, so the press and the move are
        /// undone as separate steps. After one redo, the click on (1,3) still waits to be redone,
        /// which is why redo stays enabled.
        /// </summary>
        [Fact]
        public void UndoAndRedoFromTheEditMenuRestoreTiles() => Ui(() =>
        {
            Brush(340);
            Drag(1, 1, 2, 1);
            Click(1, 3);
            Menu("undoMenuItem");
            Assert.Equal(337, Tile(1, 3));
            Assert.Equal(340, Tile(2, 1));
            Menu("undoMenuItem");
            Assert.Equal(337, Tile(2, 1));
            Assert.Equal(340, Tile(1, 1));
            Menu("redoMenuItem");
            Assert.Equal(340, Tile(2, 1));
            Assert.Equal(337, Tile(1, 3));
            form.Refresh();
            Assert.True(Field<ToolStripMenuItem>(form, "redoMenuItem").Enabled);
        });

        /// <summary>
        /// On the Event layer, dragging from an event's cell moves the event and selects its new
        /// cell. Drag(4,3,4,3) is a plain click on the event before the next move. The last drag
        /// ends on a cell that already holds another event, and the door stays where it was.
        /// </summary>
        [Fact]
        public void EventsMoveByDragAndTheMoveUndoes() => Ui(() =>
        {
            EditorState.currentLayer = Difficulty.Event;
            MapEvent door = NewEvent("Door");
            Map.SetEvent(1, 1, door);
            Drag(1, 1, 4, 3);
            Assert.Same(door, Map.events[4, 3]);
            Assert.Null(Map.events[1, 1]);
            Assert.Equal(new Point(4, 3), form.MapView.selectedEventPos);
            Menu("undoMenuItem");
            Assert.Same(door, Map.events[1, 1]);
            Assert.Null(Map.events[4, 3]);
            Menu("redoMenuItem");
            Assert.Same(door, Map.events[4, 3]);
            Drag(4, 3, 4, 3);
            Drag(4, 3, 5, 3);
            Assert.Same(door, Map.events[5, 3]);
            Map.SetEvent(6, 3, NewEvent("Wall"));
            Drag(5, 3, 6, 3);
            Assert.Same(door, Map.events[5, 3]);
        });

        /// <summary>
        /// Each Click selects a cell: the event's cell before cutting, then the empty target cell
        /// for pasting. The pasted event is a copy with a new id. The first undo brings back the
        /// very instance that was deleted, and the next two undo the paste and then the cut. After
        /// that, an event with the door's id is at (1,1) again, checked by id rather than by
        /// instance.
        /// </summary>
        [Fact]
        public void EventsCutPasteAndDeleteWithUndo() => Ui(() =>
        {
            EditorState.currentLayer = Difficulty.Event;
            MapEvent door = NewEvent("Door");
            Map.SetEvent(1, 1, door);
            Click(1, 1);
            form.MapView.CutSelectedEvent();
            Assert.Null(Map.events[1, 1]);
            Click(7, 7);
            form.MapView.PasteEvent();
            MapEvent pasted = Map.events[7, 7];
            Assert.Equal("Door", pasted.name);
            Assert.NotEqual(door.id, pasted.id);
            form.MapView.DeleteSelectedEvent();
            Assert.Null(Map.events[7, 7]);
            Menu("undoMenuItem");
            Assert.Same(pasted, Map.events[7, 7]);
            Menu("undoMenuItem");
            Menu("undoMenuItem");
            Assert.Equal(door.id, Map.events[1, 1].id);
            Assert.Null(Map.events[7, 7]);
        });

        /// <summary>
        /// A new project holds map 1 only, so the folder gets id 2 and the map inside it id 3. In
        /// the tree, Nodes[0].Nodes[1] is the folder and its first node is map 3. Cloning places
        /// map 4 right after map 3, with the same tiles and size. Removing the folder takes its
        /// maps with it.
        /// </summary>
        [Fact]
        public void TreeAddsMapsAndFoldersClonesAndDeletes() => Ui(() =>
        {
            MapNode folder = project.AddFolder(null, project.GetMaxMapId() + 1, "Caves");
            MapNode cave = project.AddMapData(folder, new TileMap(project.GetMaxMapId() + 1, 16, 16));
            Assert.Equal(new[] { 2, 3 }, new[] { folder.id, cave.id });
            project.LoadMapData(3).SetTile(0, 1, 1, 345);
            var tree = Field<TreeView>(form, "mapTree");
            tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes[0];
            Invoke("cloneMap_Click");
            Assert.Equal(new[] { 3, 4 }, folder.children.Select(m => m.id));
            Assert.Equal(345, project.LoadMapData(4).tiles[0][1, 1].Top);
            Assert.Equal(16, project.LoadMapData(4).width);

            // Saving first writes Maps/4.bytes, so the check after RemoveMap shows that the remove
            // deletes the file, not that the file never existed.
            project.SaveProject(null);
            Assert.True(File.Exists(Path.Combine(dir, "Maps/4.bytes")));
            Assert.True(project.RemoveMap(folder.id));
            Assert.Null(project.FindMap(4));
            Assert.False(File.Exists(Path.Combine(dir, "Maps/4.bytes")));
            Assert.Equal(new[] { 1 }, project.Maps.Select(m => m.id));
        });

        /// <summary>
        /// The AfterSelect counter throws after more than ten selections, so handlers that keep
        /// reselecting nodes fail the test instead of hanging. Each move is checked both in the
        /// model's order and in the tree's nodes. At the root, moving map 1 down puts the folder
        /// (id 2) first.
        /// </summary>
        [Fact]
        public void MoveUpAndDownInsideAFolderReorderTheMaps() => Ui(() =>
        {
            MapNode folder = project.AddFolder(null, 2, "Caves");
            project.AddMapData(folder, new TileMap(3, 8, 8));
            project.AddMapData(folder, new TileMap(4, 8, 8));
            var tree = Field<TreeView>(form, "mapTree");
            int selections = 0;
            tree.AfterSelect += (s, e) => { if (++selections > 10) throw new InvalidOperationException("selection loop"); };
            tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes[0];
            Invoke("moveDown_Click");
            Assert.Equal(new[] { 4, 3 }, folder.children.Select(m => m.id));
            Assert.Equal(new[] { 4, 3 }, tree.Nodes[0].Nodes[1].Nodes.Cast<TreeNode>().Select(n => ((MapNode)n.Tag).id));
            tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes[1];
            Invoke("moveUp_Click");
            Assert.Equal(new[] { 3, 4 }, folder.children.Select(m => m.id));
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            Invoke("moveDown_Click");
            Assert.Equal(new[] { 2, 1 }, project.Maps.Select(m => m.id));
        });

        /// <summary>
        /// Uses a separate 3 by 3 map with id 9. On layer 1, a tile of id 1 with no neighbour of
        /// the same id reads back as 1 + 46, while a full block of it reads as plain 1 in every
        /// cell, edge cells included. Replacing the centre with 49 leaves it alone at 49 + 46 and
        /// changes the value stored at corner (0,0), though GridMath.RowOf of that value is still
        /// 1. Layer 0 stores 340 unchanged.
        /// </summary>
        [Fact]
        public void AutotilesJoinSameKindNeighboursAndTheMapEdge() => Ui(() =>
        {
            var map = new TileMap(9, 3, 3);
            map.SetTile(1, 1, 1, 1);
            Assert.Equal(1 + 46, map.tiles[1][1, 1].Top);
            for (int x = 0; x < 3; x++)
                for (int y = 0; y < 3; y++)
                    map.SetTile(1, x, y, 1);
            Assert.All(Enumerable.Range(0, 9), i => Assert.Equal(1, map.tiles[1][i % 3, i / 3].Top));
            map.SetTile(1, 1, 1, 49);
            Assert.Equal(49 + 46, map.tiles[1][1, 1].Top);
            Assert.NotEqual(1, map.tiles[1][0, 0].Top);
            Assert.Equal(1, GridMath.RowOf(map.tiles[1][0, 0].Top));
            map.SetTile(0, 1, 1, 340);
            Assert.Equal(340, map.tiles[0][1, 1].Top);
        });

        /// <summary>
        /// With the bars at 5 and 2, Click(7,4) presses at pixel (80, 80). At scale 4, cell (20,9)
        /// becomes pixel (124, 60), since (7*32+16)/4 is 60. A count of exactly two 340 cells shows
        /// that neither click hit another cell.
        /// </summary>
        [Fact]
        public void ZoomAndScrollPutThePenUnderTheMouse() => Ui(() =>
        {
            Brush(340);
            form.MapHorizontalScrollBar.Value = 5;
            form.MapVerticalScrollBar.Value = 2;
            Click(7, 4);
            Assert.Equal(340, Tile(7, 4));
            EditorState.scale = 4;
            Click(20, 9);
            Assert.Equal(340, Tile(20, 9));
            Assert.Equal(2, Enumerable.Range(0, 32 * 32).Count(i => Tile(i % 32, i / 32) == 340));
        });

        /// <summary>
        /// Builds a 256 by 32 tileset image whose first 32-pixel square is red and whose second is
        /// lime, imports it as the first tileset and puts 338 on layer 1 at cell (1,1). Each render
        /// fills a 64 by 64 bitmap and reads pixel (48,48), which falls in cell (1,1) at 32 pixels
        /// per cell. With all layers shown, layer 1's lime is on top. Below, with layer 0 current,
        /// shows the red drawn for layer 0. Current, with layer 1 current and the cell cleared,
        /// shows white. Focusing layer 0 dims layer 1's lime to a green between 100 and 200 with no
        /// red.
        /// </summary>
        [Fact]
        public void LayerViewModesAndDimmingShapeTheRender() => Ui(() =>
        {
            string png = Path.Combine(dir, "sheet.png");
            using (var sheet = new Bitmap(256, 32))
            {
                using (Graphics g = Graphics.FromImage(sheet))
                {
                    g.FillRectangle(Brushes.Red, 0, 0, 32, 32);
                    g.FillRectangle(Brushes.Lime, 32, 0, 32, 32);
                }
                sheet.Save(png);
            }
            project.ProjectData.tilesets[0].imageID = project.ImportResource("Tilesets", png).id;
            Map.SetTile(1, 1, 1, 338);
            Func<Color> render = () =>
            {
                using (var bitmap = new Bitmap(64, 64))
                {
                    MapPanel.RenderMapToBitmap(bitmap, Map, 1f, 0, 0, 2, 2);
                    return bitmap.GetPixel(48, 48);
                }
            };
            Assert.Equal(Color.Lime.ToArgb(), render().ToArgb());
            EditorState.layerViewMode = Direction.Below;
            Assert.Equal(Color.Red.ToArgb(), render().ToArgb());
            EditorState.currentLayer = Difficulty.Tile2;
            EditorState.layerViewMode = Direction.Current;
            Map.SetTile(1, 1, 1, 0);
            Assert.Equal(Color.White.ToArgb(), render().ToArgb());
            Map.SetTile(1, 1, 1, 338);
            EditorState.layerViewMode = Direction.All;
            EditorState.currentLayer = Difficulty.Tile1;
            EditorState.focusCurrentLayer = true;
            Color dimmed = render();
            Assert.True(dimmed.G > 100 && dimmed.G < 200 && dimmed.R == 0, dimmed.ToString());
        });
    }
}
