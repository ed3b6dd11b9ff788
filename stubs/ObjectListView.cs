// Stand-in for the ObjectListView package (BrightIdeasSoftware), which NuGet does not serve here: only the members Creator calls, built on WinForms ListView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate object AspectGetterDelegate(object rowObject);

    public delegate bool CanExpandGetterDelegate(object model);

    public delegate IEnumerable ChildrenGetterDelegate(object model);

    public enum DropTargetLocation { Background, Item }

    /// <summary>
    /// Column clicks never sort in this stub, so Sortable is only stored, whereas ObjectListView
    /// sorts the list when a sortable column's header is clicked.
    /// </summary>
    public class OLVColumn : ColumnHeader
    {
        public OLVColumn() { }

        public OLVColumn(string title, string aspectName)
        {
            Text = title;
            AspectName = aspectName;
        }

        public string AspectName { get; set; }

        public AspectGetterDelegate AspectGetter { get; set; }

        public bool Sortable { get; set; } = true;

        internal string GetText(object row)
        {
            object value = null;
            if (AspectGetter != null) value = AspectGetter(row);
            else if (!string.IsNullOrEmpty(AspectName))
            {
                value = row;
                foreach (var part in AspectName.Split('.'))
                {
                    if (value == null) break;
                    var type = value.GetType();
                    var property = type.GetProperty(part);
                    value = property != null ? property.GetValue(value, null) : type.GetField(part)?.GetValue(value);
                }
            }
            return value?.ToString() ?? "";
        }
    }

    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject) => RowObject = rowObject;

        public object RowObject { get; internal set; }

        internal int Depth, State;
    }

    public class TextOverlay
    {
        public string Text { get; set; }
    }

    public class ModelDropEventArgs : EventArgs
    {
        private readonly ObjectListView list;

        internal ModelDropEventArgs(ObjectListView list, IList sourceModels, object targetModel, DropTargetLocation location)
        {
            this.list = list;
            SourceModels = sourceModels;
            TargetModel = targetModel;
            DropTargetLocation = location;
        }

        public IList SourceModels { get; }

        public object TargetModel { get; }

        public DropTargetLocation DropTargetLocation { get; }

        public DragDropEffects Effect { get; set; }

        public void RefreshObjects() => list.BuildList();
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        private const string DragFormat = "BrightIdeasSoftware.SourceModels";
        private IEnumerable objects;
        private int headerMaximumHeight = -1;
        private bool dropSink;
        private int suppressSelection;

        protected struct Row
        {
            public object Model;
            public int Depth;
            public int State;
        }

        public ObjectListView()
        {
            View = View.Details;
        }

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();

        /// <summary>
        /// Text set here is never drawn, unlike ObjectListView, which paints the overlay text over
        /// the list.
        /// </summary>
        public TextOverlay OverlayText { get; } = new TextOverlay();

        /// <summary>
        /// Ignored in this stub, which has no cell editing at all.
        /// </summary>
        public bool CellEditUseWholeCell { get; set; }

        public bool CopySelectionOnControlC { get; set; } = true;

        public bool CopySelectionOnControlCUsesDragSource { get; set; }

        /// <summary>
        /// Ignored in this stub, so it never sets a minimum header height as ObjectListView does.
        /// </summary>
        public int HeaderMinimumHeight { get; set; } = -1;

        /// <summary>
        /// In this stub, 0 hides the header, and any other value only makes the header clickable
        /// without limiting its height.
        /// </summary>
        public int HeaderMaximumHeight
        {
            get => headerMaximumHeight;
            set
            {
                headerMaximumHeight = value;
                HeaderStyle = value == 0 ? ColumnHeaderStyle.None : ColumnHeaderStyle.Clickable;
            }
        }

        /// <summary>
        /// Stored only: the underlying ListView is never switched into virtual mode, and BuildList
        /// always creates one real item per row.
        /// </summary>
        public new bool VirtualMode { get; set; }

        public bool IsSimpleDragSource { get; set; }

        public bool IsSimpleDropSink
        {
            get => dropSink;
            set => AllowDrop = dropSink = value;
        }

        public event EventHandler<ModelDropEventArgs> ModelCanDrop;

        public event EventHandler<ModelDropEventArgs> ModelDropped;

        public int SelectedIndex => SelectedIndices.Count > 0 ? SelectedIndices[0] : -1;

        public object SelectedObject
        {
            get => SelectedItems.Count > 0 ? ((OLVListItem)SelectedItems[0]).RowObject : null;
            set => SelectedObjects = value == null ? new object[0] : new[] { value };
        }

        public IList SelectedObjects
        {
            get => SelectedItems.Cast<OLVListItem>().Select(i => i.RowObject).ToList();
            set
            {
                var wanted = value ?? new object[0];
                bool changed = false;
                suppressSelection++;
                try
                {
                    OLVListItem first = null;
                    foreach (OLVListItem item in Items)
                    {
                        bool select = wanted.Contains(item.RowObject);
                        if (select && first == null) first = item;
                        if (item.Selected != select) { item.Selected = select; changed = true; }
                    }
                    if (first != null) { first.Focused = true; first.EnsureVisible(); }
                }
                finally { suppressSelection--; }
                if (changed) OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        public void SetObjects(IEnumerable collection)
        {
            objects = collection;
            BuildList();
        }

        public void SelectAll() => SelectedObjects = Items.Cast<OLVListItem>().Select(i => i.RowObject).ToList();

        public void AutoResizeColumns() => AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

        public OLVListItem GetItemAt(int x, int y, out OLVColumn column)
        {
            var hit = HitTest(x, y);
            column = null;
            if (hit.Item == null) return null;
            int index = hit.SubItem == null ? 0 : hit.Item.SubItems.IndexOf(hit.SubItem);
            if (index >= 0 && index < Columns.Count) column = Columns[index] as OLVColumn;
            return hit.Item as OLVListItem;
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        protected virtual List<Row> GetRows() => (objects ?? new object[0]).Cast<object>().Select(o => new Row { Model = o, State = -1 }).ToList();

        internal void BuildList()
        {
            var selected = SelectedObjects;
            var rows = GetRows();
            suppressSelection++;
            BeginUpdate();
            try
            {
                while (Items.Count > rows.Count) Items.RemoveAt(Items.Count - 1);
                for (int i = 0; i < rows.Count; i++)
                {
                    var item = i < Items.Count ? (OLVListItem)Items[i] : (OLVListItem)Items.Add(new OLVListItem(null));
                    item.RowObject = rows[i].Model;
                    item.Depth = rows[i].Depth;
                    item.State = rows[i].State;
                    int columns = Math.Max(1, Columns.Count);
                    while (item.SubItems.Count < columns) item.SubItems.Add("");
                    while (item.SubItems.Count > columns) item.SubItems.RemoveAt(item.SubItems.Count - 1);
                    for (int c = 0; c < columns; c++)
                    {
                        var column = c < Columns.Count ? Columns[c] as OLVColumn : null;
                        string text = column != null ? column.GetText(rows[i].Model) : c == 0 ? rows[i].Model?.ToString() ?? "" : "";
                        // Tree rows show their state as indented text markers ("[+] ", "[-] " or
                        // blanks) in the first cell, where TreeListView draws expand glyphs
                        // instead. A row at depth 1 that can be expanded and is open gets 4
                        // spaces, then "[-] ", then its text.
                        if (c == 0 && rows[i].State >= 0) text = new string(' ', rows[i].Depth * 4) + (rows[i].State == 0 ? "    " : rows[i].State == 1 ? "[+] " : "[-] ") + text;
                        if (item.SubItems[c].Text != text) item.SubItems[c].Text = text;
                    }
                    bool select = selected.Contains(rows[i].Model);
                    if (item.Selected != select) item.Selected = select;
                }
            }
            finally
            {
                EndUpdate();
                suppressSelection--;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (suppressSelection == 0) base.OnSelectedIndexChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && CopySelectionOnControlC && e.Control && e.KeyCode == Keys.C && SelectedItems.Count > 0)
            {
                var text = new StringBuilder();
                foreach (ListViewItem item in SelectedItems)
                    text.AppendLine(string.Join("\t", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text.Trim())));
                Clipboard.SetText(text.ToString());
                e.Handled = true;
            }
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (IsSimpleDragSource && SelectedItems.Count > 0)
                DoDragDrop(new DataObject(DragFormat, SelectedObjects), DragDropEffects.Move | DragDropEffects.Copy);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            CanDrop(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            CanDrop(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            var args = CanDrop(e);
            if (args != null && args.Effect != DragDropEffects.None) ModelDropped?.Invoke(this, args);
        }

        private ModelDropEventArgs CanDrop(DragEventArgs e)
        {
            var models = IsSimpleDropSink ? e.Data.GetData(DragFormat) as IList : null;
            if (models == null) return null;
            var point = PointToClient(new Point(e.X, e.Y));
            var item = GetItemAt(point.X, point.Y) as OLVListItem;
            var args = new ModelDropEventArgs(this, models, item?.RowObject, item == null ? DropTargetLocation.Background : DropTargetLocation.Item) { Effect = DragDropEffects.None };
            ModelCanDrop?.Invoke(this, args);
            e.Effect = args.Effect & e.AllowedEffect;
            return args;
        }
    }

    /// <summary>
    /// Adds nothing in this stub, so it builds every item like ObjectListView, whereas the real
    /// FastObjectListView runs as a virtual list.
    /// </summary>
    public class FastObjectListView : ObjectListView { }

    public class TreeListView : ObjectListView
    {
        private IEnumerable roots;
        private HashSet<object> expanded = new HashSet<object>();
        private readonly Dictionary<object, object> parents = new Dictionary<object, object>();
        private bool expandAll;

        public CanExpandGetterDelegate CanExpandGetter { get; set; }

        public ChildrenGetterDelegate ChildrenGetter { get; set; }

        public IEnumerable Roots
        {
            get => roots;
            set
            {
                roots = value;
                BuildList();
            }
        }

        public void ExpandAll()
        {
            expandAll = true;
            BuildList();
        }

        public object GetParent(object model) => model != null && parents.TryGetValue(model, out var parent) ? parent : null;

        protected override List<Row> GetRows()
        {
            var rows = new List<Row>();
            var open = new HashSet<object>();
            parents.Clear();
            if (roots != null)
                foreach (var root in roots) AddRow(root, null, 0, rows, open);
            expanded = open;
            expandAll = false;
            return rows;
        }

        private void AddRow(object model, object parent, int depth, List<Row> rows, HashSet<object> open)
        {
            if (model == null) return;
            parents[model] = parent;
            bool canExpand = CanExpandGetter != null && CanExpandGetter(model);
            bool isOpen = canExpand && (expandAll || expanded.Contains(model)) && open.Add(model);
            rows.Add(new Row { Model = model, Depth = depth, State = canExpand ? (isOpen ? 2 : 1) : 0 });
            var children = isOpen ? ChildrenGetter?.Invoke(model) : null;
            if (children != null)
                foreach (var child in children) AddRow(child, model, depth + 1, rows, open);
        }

        private void Toggle(object model)
        {
            if (!expanded.Remove(model)) expanded.Add(model);
            BuildList();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var item = e.Button == MouseButtons.Left ? GetItemAt(e.X, e.Y) as OLVListItem : null;
            if (item != null && item.State > 0)
            {
                // The expand glyph is text in this stub, so its hit area is estimated: it starts
                // after the measured indent spaces and spans the width of "[+]" plus 6 pixels.
                int left = item.GetBounds(ItemBoundsPortion.Label).Left + TextRenderer.MeasureText(new string(' ', item.Depth * 4), Font).Width;
                if (e.X >= left && e.X <= left + TextRenderer.MeasureText("[+]", Font).Width + 6)
                {
                    Toggle(item.RowObject);
                    return;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var model = SelectedObject;
            if (e.Handled || model == null || (e.KeyCode != Keys.Left && e.KeyCode != Keys.Right) || CanExpandGetter == null || !CanExpandGetter(model)) return;
            if (expanded.Contains(model) == (e.KeyCode == Keys.Left)) Toggle(model);
            e.Handled = true;
        }
    }
}
