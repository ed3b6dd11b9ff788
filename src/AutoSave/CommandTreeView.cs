/*
 * Displays a map event page's command list as an editable tree and lets the user add, edit, cut,
 * copy, paste and delete commands in place. LoadScript stores the page and map, and each Refresh
 * rebuilds the single root from the page's command list, expands every row and widens the column
 * for nesting. FillCommands supplies children on demand, inserting StringCursor rows that label
 * each branch of a branching command and mark the end of each list. Editing actions change the
 * underlying lists found through GetParentList, then Refresh and raise onValueChanged. Cut and
 * copy move commands through the system clipboard as a base64 protobuf string under one custom
 * format name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Commons;
using Creator.Properties;
using BrightIdeasSoftware;
using Creator;
using Dialogs;
using GameData;
using Utility = GameData.Helpers;
namespace AutoSave {
    /// <summary>
    /// Registers with EditorState so a project change redraws the tree; LoadScript must run before
    /// any Refresh, because Refresh reads the page's commands.
    /// </summary>
    public class CommandTreeView : TreeListView, NekoEventListener {
        public delegate void ChangedHandler();
        /// <summary>
        /// Clipboard format name shared by cut, copy and paste; paste reads only data stored under
        /// this name, so other clipboard contents are ignored.
        /// </summary>
        public const string CLIPBOARD_KEY = "Commands";

        /// <summary>
        /// Raised after an add, edit, cut, paste or delete changes the commands, and also after a
        /// copy that put anything on the clipboard.
        /// </summary>
        public event ChangedHandler onValueChanged;

        public void AddChangedHandler(ChangedHandler handler) {
            onValueChanged += handler;
        }

        /// <summary>
        /// Finds the command list a row belongs to, which is where add and paste insert. A
        /// StringCursor answers with its lst and a list answers with itself. Any other row climbs
        /// the tree: a top-level command's parent is the root list, while a command inside a branch
        /// has a branch-label StringCursor as its parent, so the recursion returns that branch's
        /// children. With no tree parent, the page's own list is used.
        /// </summary>
        private List<GameMapEventCommand> GetParentList(object n, List<GameMapEventCommand> parents = null) {
            if (n is StringCursor) {
                return ((StringCursor)n).lst;
            }
            if (n is List<GameMapEventCommand>) {
                return n as List<GameMapEventCommand>;
            }
            var parent = GetParent(n);
            if (parent != null) {
                if (parent is List<GameMapEventCommand>) {
                    return parent as List<GameMapEventCommand>;
                }
                else {
                    return GetParentList(parent, null);
                }
            }
            return _page.commands;
        }

        #region Variables
        /// <summary>
        /// Editing actions built in the constructor and shared by the context menu, the mouse
        /// handlers and the keyboard handler; _doEdit reports whether there was a command to edit.
        /// </summary>
        Action _doAdd, _doCut, _doCopy, _doPaste, _doDelete;
        Func<bool> _doEdit;
        ContextMenu _menuCommand;
        /// <summary>
        /// Passed unchanged to the command dialog and to the description formatter.
        /// </summary>
        bool _isCommon;
        /// <summary>
        /// Set by a double-click press and cleared by the next mouse release, which then opens the
        /// add dialog.
        /// </summary>
        bool _addOnMouseUp;
        #endregion

        public CommandTreeView(bool isCommon) : this() {
            _isCommon = isCommon;
        }

        /// <summary>
        /// Page whose commands list is the tree's only root; null until LoadScript runs.
        /// </summary>
        MapEventPage _page;

        #region ScrollPositioning

        // Constants that are required in order to set the position of the scroll bars.
        private const int SB_HORZ = 0x0;
        private const int SB_VERT = 0x1;

        // The two functions that are required for setting and getting the scroll bar position,
        // which will be used to retain the scroll position, albeit changes in the TreeView.
        // (There is no direct property published in order to manipulate the scroll
        // position of the TreeView control).
        // Both API functions are platform invoke services that will call the user32.dll library,
        // where the two functions reside.
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetScrollPos(IntPtr hWnd, int nBar);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);
        #endregion

        public CommandTreeView() {
            // Turning off the list's own Ctrl+C copying leaves Ctrl+C to _doCopy, which writes
            // under CLIPBOARD_KEY.
            CopySelectionOnControlC = false;
            CopySelectionOnControlCUsesDragSource = false;

            // Branching command types, lists and label rows that hold a list can expand; plain
            // commands and label rows with null children are leaves, matching the cases where
            // FillCommands returns null.
            CanExpandGetter = (o) => {
                if (o is GameMapEventCommand) {
                    switch ((o as GameMapEventCommand).type) {
                        case GameConstants.TGameMapEventCommand_Type_Select: return true;
                        case GameConstants.TGameMapEventCommand_Type_SimpleBranch: return true;
                        case GameConstants.TGameMapEventCommand_Type_If: return true;
                        case GameConstants.TGameMapEventCommand_Type_BranchIfObject: return true;
                        case GameConstants.TGameMapEventCommand_Type_BlockCondition: return true;
                        case GameConstants.TGameMapEventCommand_Type_RepeatBlock: return true;
                        case GameConstants.TGameMapEventCommand_Type_AttemptAction: return true;
                        case GameConstants.TGameMapEventCommand_Type_WaitSpecial: return true;
                        default:
                            break;
                    }
                }
                else if (o is List<GameMapEventCommand>) {
                    return true;
                }
                else if (o is StringCursor) {
                    return (o as StringCursor).children != null;
                }
                return false;
            };
            ChildrenGetter = (obj) => {
                return FillCommands(obj);
            };
            var nameColumn = new OLVColumn("", "Text");
            Columns.Add(nameColumn);
            nameColumn.Sortable = false;
            nameColumn.Width = -2;
            // Text of the single column: commands get their formatted description for the current
            // map, the root list shows ":", and StringCursor rows show their label.
            nameColumn.AspectGetter += (o) => {
                if (o is GameMapEventCommand) {
                    return EventCommandFormatter.GetCommandDescription(o as GameMapEventCommand, _map, _isCommon);
                }
                else if (o is List<GameMapEventCommand>) {
                    return ":";
                }
                else if (o is StringCursor) {
                    return (o as StringCursor).text;
                }
                return o.ToString();
            };
            HeaderMinimumHeight = HeaderMaximumHeight = 0;

            // Opens the command dialog on the selected row's list. A selected command passes its
            // index; a selected label or "▶" row passes the list's count, which is its end.
            // Math.Max turns a not-found -1 into 0. When the dialog returns null, nothing is
            // refreshed or raised.
            _doAdd = () => {
                var selected = SelectedObjects.Count > 0 ? SelectedObjects[0] as GameMapEventCommand : null;
                GameMapEventCommand cmd;
                var tmp = GetParentList(SelectedObject);
                cmd = (new EventCommandDialog()).ShowCommandEditor(tmp, selected != null ? Math.Max(0, tmp.IndexOf(selected)) : tmp.Count, null, _isCommon);
                if (cmd != null) {
                    Refresh();
                    SelectedObject = cmd;
                    if (onValueChanged != null) {
                        onValueChanged();
                    }
                }
            };
            // Edits only the first selected row, and only when it is a command; returning false
            // lets Space fall back to adding.
            _doEdit = () => {
                if (SelectedObjects.Count == 0) {
                    return false;
                }
                var obj = SelectedObjects[0] as GameMapEventCommand;
                if (obj != null) {
                    EventCommandDialog.EditCommand(obj, _isCommon);
                    SelectedObject = obj;
                    if (onValueChanged != null) {
                        onValueChanged();
                    }
                    return true;
                }
                return false;
            };
            // Collects the selected commands, skipping any whose ancestor command is already
            // collected, since that ancestor carries it inside its branches. Example: selecting an
            // If and a command in its true branch, with the If first in the selection, stores only
            // the If. Each kept command is removed from its list without refreshing, and one
            // Refresh follows at the end.
            _doCut = () => {
                if (SelectedObjects.Count > 0) {
                    var clipboard = new GameMapEventCommandBranch();
                    object parent = null;
                    foreach (var n in SelectedObjects) {
                        GameMapEventCommand cmd = (n != null ? n as GameMapEventCommand : null);
                        if (cmd != null) {
                            bool anyParentHasBeenAdded = false;
                            // Walks every tree ancestor up to the root; label rows and lists fail
                            // the cast and are passed over.
                            for (var parent_ = GetParent(n); parent_ != null; parent_ = GetParent(parent_)) {
                                GameMapEventCommand parentAsCmd = (parent_ != null ? parent_ as GameMapEventCommand : null);
                                if (parentAsCmd != null && clipboard.children.Contains(parentAsCmd)) {
                                    anyParentHasBeenAdded = true;
                                }
                            }
                            if (!anyParentHasBeenAdded) {
                                // Only the neighbour returned by the last removal is kept as the
                                // row to select afterwards.
                                parent = DeleteByNode(n, false);
                                clipboard.children.Add(cmd);
                            }
                        }
                    }
                    if (clipboard.children.Count > 0) {
                        // The whole collection is serialized into one base64 string; paste reads
                        // it back with the matching LoadProtobufBase64.
                        System.Windows.Forms.Clipboard.SetData(
                            CLIPBOARD_KEY,
                            Utility.DumpProtobufBase64<GameMapEventCommandBranch>(clipboard, false)
                        );
                        if (onValueChanged != null) {
                            onValueChanged();
                        }
                        Refresh();

                        if (parent != null) {
                            SelectedObjects = new object[1] { parent };
                        }
                    }
                }
            };
            // Same ancestor filtering as cut, without removing anything from the script.
            _doCopy = () => {
                var clipboard = new GameMapEventCommandBranch();
                foreach (var n in SelectedObjects) {
                    GameMapEventCommand cmd = (n != null ? n as GameMapEventCommand : null);
                    if (cmd != null) {
                        bool anyParentHasBeenAdded = false;
                        for (var parent = GetParent(n); parent != null; parent = GetParent(parent)) {
                            GameMapEventCommand parentAsCmd = (parent != null ? parent as GameMapEventCommand : null);
                            if (parentAsCmd != null && clipboard.children.Contains(parentAsCmd)) {
                                anyParentHasBeenAdded = true;
                            }
                        }
                        if (!anyParentHasBeenAdded) {
                            clipboard.children.Add(cmd);
                        }
                    }
                }
                if (clipboard.children.Count > 0) {
                    System.Windows.Forms.Clipboard.SetData(
                        CLIPBOARD_KEY,
                        Utility.DumpProtobufBase64<GameMapEventCommandBranch>(clipboard, false)
                    );
                    if (onValueChanged != null) {
                        onValueChanged();
                    }
                }
            };
            // Clones every clipboard command, so pasting the same data twice never shares objects
            // between places. With nothing selected the clones go to the end of the page; with a
            // command selected they go in front of it; with a label, "▶" row or list selected they
            // go to the end of the list GetParentList returns.
            _doPaste = () => {
                var parent = SelectedObject;
                GameMapEventCommandBranch clipboard;
                try {
                    // Missing data, a value of another type or a failed decode all end in the
                    // catch, so an unusable clipboard makes paste do nothing.
                    clipboard = Utility.LoadProtobufBase64<GameMapEventCommandBranch>((string)System.Windows.Forms.Clipboard.GetData(CLIPBOARD_KEY), false);
                    if (clipboard == null) {
                        return;
                    }
                }
                catch {
                    return;
                }
                List<object> selectedObjectsBuffer = new List<object>();
                foreach (var cmd in clipboard.children) {
                    
                    if (parent == null) {
                        GameMapEventCommand cloned = Utility.Clone<GameMapEventCommand>(cmd);
                        _page.commands.Add(cloned);
                        selectedObjectsBuffer.Add(cloned);
                    }
                    else if (parent is GameMapEventCommand) {
                        var parentList = GetParentList(parent);
                        GameMapEventCommand cloned = Utility.Clone<GameMapEventCommand>(cmd);
                        // The selected command's index is found again on each pass, and it moves
                        // down after each insert, so the pasted commands keep their clipboard
                        // order: pasting A, B before X at index 2 puts A at 2 (X now 3), then B at
                        // 3, giving A, B, X.
                        int index = Utility.IndexOf<object>(parentList, parent);
                        // When the selected command is not found in that list, the clone is
                        // appended instead.
                        if (index >= 0 && index < parentList.Count) {
                            parentList.Insert(index, cloned);
                        }
                        else parentList.Add(cloned);
                        selectedObjectsBuffer.Add(cloned);
                    }
                    else {
                        // For a branch label this is the branch's own list, so the clone lands at
                        // the end of that branch.
                        var parentList = GetParentList(parent);
                        GameMapEventCommand cloned = Utility.Clone<GameMapEventCommand>(cmd);
                        parentList.Add(cloned);
                        selectedObjectsBuffer.Add(cloned);
                    }
                }
                if (onValueChanged != null) {
                    onValueChanged();
                }
                Refresh();

                SelectedObjects = selectedObjectsBuffer;
            };
            // Removes every selected command, with label and list rows ignored by DeleteByNode,
            // and selects the neighbour returned by the last removal.
            _doDelete = () => {
                if (SelectedObjects.Count <= 0) {
                    return;
                }
                object parent = null;
                foreach (var n in SelectedObjects) {
                    parent = DeleteByNode(n, false);
                }
                Refresh();
                if (onValueChanged != null) {
                    onValueChanged();
                }
                if (parent != null) {
                    SelectedObjects = new object[1] { parent };
                }
            };

            _menuCommand = new ContextMenu();
            // Return and Space appear only as text after a tab; those keys are handled in
            // PreviewKeyDown, while the Ctrl shortcuts are attached to the items.
            _menuCommand.MenuItems.Add(new MenuItem(Strings.Add + "\tReturn", (a, b) => _doAdd()));
            _menuCommand.MenuItems.Add(new MenuItem(Strings.Edit + "\tSpace", (a, b) => _doEdit()));
            _menuCommand.MenuItems.Add(new MenuItem("-"));
            _menuCommand.MenuItems.Add(new MenuItem(Strings.Cut, (a, b) => _doCut(), Shortcut.CtrlX));
            _menuCommand.MenuItems.Add(new MenuItem(Strings.Copy, (a, b) => _doCopy(), Shortcut.CtrlC));
            _menuCommand.MenuItems.Add(new MenuItem(Strings.Paste, (a, b) => _doPaste(), Shortcut.CtrlV)); 
            _menuCommand.MenuItems.Add(new MenuItem(Strings.Delete, (a, b) => _doDelete(), Shortcut.Del));
            _menuCommand.MenuItems.Add(new MenuItem(Strings.SelectAll, (a, b) => SelectAll(), Shortcut.CtrlA));

            // A double-click selects the row under the pointer, or keeps the current selection on
            // empty space, and leaves the add to MouseUp.
            MouseDown += (sender, e) => {
                if (e.Clicks >= 2) {
                    OLVColumn column;
                    var x = GetItemAt(e.X, e.Y, out column);
                    if (x != null) {
                        SelectedObject = x.RowObject;
                    }
                    _addOnMouseUp = true;
                }
            };
            // the picker opens once the button is up: under Mono a dialog opened during the press takes the release,
            // and the list then counts its next click (even a right-click) as the second of a double-click
            MouseUp += (sender, e) => {
                if (_addOnMouseUp) {
                    _addOnMouseUp = false;
                    _doAdd();
                }
            };

            // Right-click selects the clicked row before showing the menu so its actions apply to
            // that row; a click on empty space shows no menu.
            MouseClick += delegate (object sender, MouseEventArgs e) {
                if (e.Button == MouseButtons.Right) {
                    OLVColumn column;
                    OLVListItem item = GetItemAt(e.X, e.Y, out column);
                    if (item == null) {
                        return;
                    }
                    SelectedObject = item.RowObject;

                    _menuCommand.Show(this, e.Location);
                }
            };

            // Clipboard keys and editing keys are checked in two separate chains, so one key press
            // can run at most one action from each.
            PreviewKeyDown += delegate (object sender, PreviewKeyDownEventArgs e) {
                if ((e.Control) && (e.KeyCode == Keys.C)) {
                    _doCopy();
                }
                else if ((e.Control) && (e.KeyCode == Keys.X)) {
                    _doCut();
                }
                else if ((e.Control) && (e.KeyCode == Keys.V)) {
                    _doPaste();
                }

                // Space edits the selected command, or adds one when the selection is not a
                // command.
                if (e.KeyCode == Keys.Space) {
                    if (!_doEdit()) {
                        _doAdd();
                    }
                }
                else if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) {
                    _doDelete();
                }
                else if (e.KeyCode == Keys.Return) {
                    _doAdd();
                }
            };

            this.KeyDown += (sender, e) => {
                if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Return || e.KeyCode == Keys.C || e.KeyCode == Keys.X || e.KeyCode == Keys.V) {
                    // this is so that it doesnt make the TreeListView collapse nodes and select the first node
                    e.Handled = true;
                    e.SuppressKeyPress = true; // this is here so that it doesnt make the windows default ding noise
                }
            };

            // The listener is removed when the control is disposed, so EditorState keeps no
            // reference to a disposed view.
            EditorState.AddListener(this);
            Disposed += delegate (object a, EventArgs b) {
                EditorState.RemoveListener(this);
            };
        }

        #region NekoEvent

        /// <summary>
        /// A project change redraws the tree from the current page.
        /// </summary>
        public void HandleEvent(Core.GameEvent e) {
            if (e.type == Core.PacketId.ProjectChanged) {
                Refresh();
            }
        }

        #endregion NekoEvent

        #region Util

        /// <summary>
        /// Reads both scroll bars from this control's handle; on any platform other than Windows NT
        /// it returns (0, 0) and reads nothing.
        /// </summary>
        Point GetTreeViewScrollPos(System.Windows.Forms.Control treeView)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return Point.Empty;
            // Clean way to get the horizontal and vertical scroll bars.
            // First, is being handled by obtaining a handle to the original treeView control,
            // where we there are then able to retrieve its position.
            return new Point
            {
                X = CommandTreeView.GetScrollPos(base.Handle, SB_HORZ),
                Y = CommandTreeView.GetScrollPos(base.Handle, SB_VERT)
            };
        }

        /// <summary>
        /// Writes both positions back without redrawing, leaving the repaint to the EndUpdate in
        /// Refresh; it runs under the same Windows NT check as the read.
        /// </summary>
        void SetTreeViewScrollPos(System.Windows.Forms.Control treeView, Point scrollPosition)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            // Set the actual position of the horizontal and vertical scroll bar,
            // by getting the handle of the original treeview which will signalling
            // the SetScrollPos function, to manipulate the position as requested.
            CommandTreeView.SetScrollPos(treeView.Handle, SB_HORZ, scrollPosition.X, false);
            CommandTreeView.SetScrollPos(treeView.Handle, SB_VERT, scrollPosition.Y, false);
        }

        #endregion

        TileMap _map;

        /// <summary>
        /// Stores the page and map used by the tree and its descriptions, then rebuilds; must be
        /// called before the first Refresh.
        /// </summary>
        public void LoadScript(MapEventPage page, TileMap map) {
            _page = page;
            _map = map;
            Refresh();
        }

        /// <summary>
        /// Counts how many branch levels deep the commands nest, and each branch adds a level even
        /// when empty: a top-level If whose true branch holds a RepeatBlock returns 2, and a list
        /// with no branches returns 0.
        /// </summary>
        int GetDeepestBranchLevel(List<GameMapEventCommand> lst, int depth = 0) {
            int deepest = depth;
            foreach (var node in lst) {
                foreach(var branch in node.branches) {
                    deepest = Math.Max(deepest, GetDeepestBranchLevel(branch.children, depth + 1));
                }
            }
            return deepest;
        }

        /// <summary>
        /// Rebuilds between BeginUpdate and EndUpdate and restores the scroll position around the
        /// rebuild, so resetting Roots and expanding every row keeps the view where it was.
        /// </summary>
        public override void Refresh() {
            base.Refresh();
            this.BeginUpdate();
            var pos = GetTreeViewScrollPos(this);
            // The page's list is the only root, so each top-level command is a child of it.
            Roots = new List<GameMapEventCommand>[] { _page.commands };
            ExpandAll();
            Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            // Adds 34 pixels per nesting level on top of the content width; a depth of 2 adds 68.
            Columns[0].Width += 34 * GetDeepestBranchLevel(_page.commands);
            SetTreeViewScrollPos(this, pos);
            this.EndUpdate();
        }

        /// <summary>
        /// Climbs past lists and StringCursor rows to the nearest enclosing command; returns null
        /// for a top-level command.
        /// </summary>
        public object GetRealParent(object n) {
            var temp = GetParent(n);
            while (temp != null && !(temp is GameMapEventCommand)) {
                temp = GetParent(temp);
            }
            return temp;
        }

        /// <summary>
        /// Removes a command from the list that holds it and returns the row to select next, or
        /// null; null and non-command rows are ignored. Callers deleting several rows pass refresh
        /// as false and refresh once themselves.
        /// </summary>
        object DeleteByNode(object n, bool refresh = true) {
            if (n == null)  {
                return null;
            }
            var cmd = n as GameMapEventCommand;
            if (cmd == null) {
                return null;
            }
            var parent = GetParentList(n);
            int newSelectionIndex = 0;
            if (parent != null) {
                var gp = GetRealParent(n);
                // Computed before removal and clamped to 0..Count-2, the last index left
                // afterwards. In [A, B, C], deleting C gives min(2, 1) = 1 and returns B; deleting
                // A gives 0 and returns B, which has moved up; in a one-item list the index is 0
                // but the list is then empty, so null is returned.
                newSelectionIndex = Math.Max(Math.Min((parent.IndexOf(cmd)), parent.Count-2), 0);
                parent.Remove(cmd);
                if (refresh) {
                    Refresh();
                }
                if (newSelectionIndex >= 0 && newSelectionIndex < parent.Count) {
                    return parent[newSelectionIndex];
                }
            }
            return null;
        }

        /// <summary>
        /// Supplies tree children. A branching command yields one StringCursor per shown branch,
        /// pairing its label with that branch's list; a list, or a cursor with children, yields its
        /// commands followed by a "▶" cursor marking the list's end, where add and paste append.
        /// Plain commands and leaf cursors yield null.
        /// </summary>
        List<object> FillCommands(object o) {
            var lst = new List<object>();
            if (o is GameMapEventCommand) {
                var cmd = o as GameMapEventCommand;
                var addingSpaces = "";
                switch (cmd.type) {
                    case GameConstants.TGameMapEventCommand_Type_Select: {
                        // Select keeps five branch slots: four choices plus the cancel branch at
                        // index 4.
                        Utility.ResizeAndFillNew(cmd.branches, 5);
                            for (int i = 1; i <= 4; i++) {
                                // Choices are read from selection1 to selection4 and stop at the
                                // first empty one, so branch i-1 belongs to choice i; with only
                                // selection1 and selection2 set, two rows appear, on branches 0
                                // and 1.
                                var choice = Utility.GetArg(cmd, "selection" + i, (string)null);
                                if (string.IsNullOrEmpty(choice)) {
                                    break;
                                }
                                lst.Add(new StringCursor(choice, cmd.branches[i - 1].children, cmd.branches[i - 1].children));
                            }
                            // The cancel row is listed only when the cancel argument equals 5.
                            if (Utility.GetArg(cmd, "cancel", 0) == 5) {
                                lst.Add(new StringCursor(Strings.Cmd_Branch_Cancel, cmd.branches[4].children, cmd.branches[4].children));
                            }
                        }
                        break;
                    case GameConstants.TGameMapEventCommand_Type_SimpleBranch: {
                            Utility.ResizeAndFillNew(cmd.branches, 2);
                            lst.Add(new StringCursor(addingSpaces + Strings.Cmd_Branch_Selected, cmd.branches[0].children, cmd.branches[0].children));
                            lst.Add(new StringCursor(addingSpaces + Strings.Cmd_Branch_NotSelected, cmd.branches[1].children, cmd.branches[1].children));
                        }
                        break;
                    case GameConstants.TGameMapEventCommand_Type_If: {
                            Utility.ResizeAndFillNew(cmd.branches, 2);
                            lst.Add(new StringCursor(addingSpaces + Strings.Cmd_Branch_True, cmd.branches[0].children, cmd.branches[0].children));
                            // The false row is hidden when includeElse is false, but its branch
                            // slot is still kept.
                            if (Utility.GetArg(cmd, "includeElse", true)) {
                                lst.Add(new StringCursor(addingSpaces + Strings.Cmd_Branch_False, cmd.branches[1].children, cmd.branches[1].children));
                            }
                        }
                        break;
                    case GameConstants.TGameMapEventCommand_Type_BranchIfObject: {
                            Utility.ResizeAndFillNew(cmd.branches, 2);
                            lst.Add(new StringCursor(addingSpaces + Strings.Cmd_Branch_True, cmd.branches[0].children, cmd.branches[0].children));
                            lst.Add(new StringCursor(addingSpaces + Strings.Cmd_Branch_False, cmd.branches[1].children, cmd.branches[1].children));
                        }
                        break;
                    case GameConstants.TGameMapEventCommand_Type_RepeatBlock: {
                            Utility.ResizeAndFillNew(cmd.branches, 1);
                            lst.Add(new StringCursor(addingSpaces + Strings.Cmd_Branch_Begin, cmd.branches[0].children, cmd.branches[0].children));
                            // The end row shares the body list as its lst but has no children, so
                            // it is a leaf, and adding or pasting on it targets the end of the
                            // loop body.
                            lst.Add(new StringCursor(addingSpaces + Strings.Cmd_Branch_EndRepeat, cmd.branches[0].children, null));
                        }
                        break;
                    case GameConstants.TGameMapEventCommand_Type_BlockCondition: {
                            Utility.ResizeAndFillNew(cmd.branches, 2);
                            lst.Add(new StringCursor(addingSpaces + Strings.Cmd_Branch_Success, cmd.branches[0].children, cmd.branches[0].children));
                            lst.Add(new StringCursor(addingSpaces + Strings.Cmd_Branch_Fail, cmd.branches[1].children, cmd.branches[1].children));
                        }
                        break;
                    case GameConstants.TGameMapEventCommand_Type_AttemptAction: {
                            Utility.ResizeAndFillNew(cmd.branches, 3);
                            lst.Add(new StringCursor(addingSpaces + Strings.Cmd_Branch_Success, cmd.branches[0].children, cmd.branches[0].children));
                            lst.Add(new StringCursor(addingSpaces + Strings.Cmd_Branch_Fail, cmd.branches[1].children, cmd.branches[1].children));
                            lst.Add(new StringCursor(addingSpaces + Strings.Cmd_Branch_Cancelled, cmd.branches[2].children, cmd.branches[2].children));
                        }
                        break;
                    case GameConstants.TGameMapEventCommand_Type_WaitSpecial: {
                            // A branch row appears only for trigger types above 0; types 1 to 3
                            // choose the label, and any other positive value leaves the label
                            // empty.
                            int triggerType = Utility.GetArg(cmd, "waitTriggerType", 0);
                            if (triggerType > 0) {
                                string msg = "";
                                switch (triggerType) {
                                    case 1: msg = Strings.Cmd_Branch_Action_Hit; break;
                                    case 2: msg = Strings.Cmd_Branch_Action_TimeOut; break;
                                    case 3: msg = Strings.Cmd_Branch_Action_HitorTimeOut; break;
                                }
                                Utility.ResizeAndFillNew(cmd.branches, 1);
                                lst.Add(new StringCursor(addingSpaces + msg, cmd.branches[0].children, cmd.branches[0].children));
                            }
                        }
                        break;
                    // Commands without branches have no children.
                    default: return null;
                }
                return lst;
            }
            else if (o is List<GameMapEventCommand>) {
                foreach (var child in (o as List<GameMapEventCommand>)) {
                    lst.Add(child);
                }
                // This row has a list but no children, so it is a leaf that targets the end of
                // this list.
                lst.Add(new StringCursor("▶", o as List<GameMapEventCommand>));
            }
            else if (o is StringCursor) {
                var cur = o as StringCursor;
                if (cur.children != null) {
                    foreach (var child in cur.children) {
                        lst.Add(child);
                    }
                    lst.Add(new StringCursor("▶", cur.children));
                } else {
                    return null;
                }
            }
            return lst;
        }
    }

    /// <summary>
    /// Tree row that is not a command: either a branch label or the "▶" end marker of a list.
    /// </summary>
    public class StringCursor {
        public string text;
        /// <summary>
        /// List that add and paste target when this row is selected.
        /// </summary>
        public List<GameMapEventCommand> lst;
        /// <summary>
        /// List shown beneath the row; null makes the row a leaf.
        /// </summary>
        public List<GameMapEventCommand> children;

        public StringCursor(string text, List<GameMapEventCommand> lst, List<GameMapEventCommand> children = null) {
            this.text = text;
            this.lst = lst;
            this.children = children;
        }
    }
}
