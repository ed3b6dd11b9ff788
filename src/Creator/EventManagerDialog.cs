/*
 * Hosts a WinForms editor for event pages, where each page holds a tree of layout controls that is
 * drawn on the canvas panel (panel2), listed in a tree view and edited in a property grid, then
 * validated and posted as JSON to a web API. Layout values are stored either in design units,
 * scaled by the smaller canvas side over 480, or as percentages of the parent. FindRect,
 * GetNewPoint and UpdateSize convert between that storage and canvas pixels along the ancestor
 * chain. The paint, mouse, keyboard, clipboard and drag-drop handlers all work on the shared
 * currentPage and currentControl, build a TreeChange before they change the tree, record it in
 * that page's UndoHistory, and then call Refresh to rebuild every view from that state. FindRect
 * also writes each control's pixel size into its args, and children read that value as their box
 * size, so a parent must be measured before its children.
 */
using BrightIdeasSoftware;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Ookii.Dialogs;
using Actions;
using App.Sheets.Translation;
using Core;
using Dialogs;
using GameData;
using Localization;
using Creator.Components;
using Creator.Components.Wrappers;

namespace Creator
{
    /// <summary>
    /// Keeps one UndoHistory per page in pageRects. The intro page (type 0) and the notice page
    /// (type 1) are pinned at list indexes 0 and 1, and their control trees are never drawn or
    /// edited.
    /// </summary>
    public class EventManagerDialog : Form
    {
        /// <summary>
        /// Effective layout of one control for the orientation being previewed. When landscape is
        /// requested and the control has specifyRotated set, each field is read from its Landscape*
        /// arg, with the plain field passed to GetArg as the fallback; otherwise the plain fields
        /// are used as they are.
        /// </summary>
        private class ControlLayout
        {
            public uint Anchor;
            public float PivotX;
            public float PivotY;
            public float OffsetX;
            public bool IsOffsetXPercent;
            public float OffsetY;
            public bool IsOffsetYPercent;
            public float Width;
            public bool IsWidthPercent;
            public float Height;
            public bool IsHeightPercent;

            public ControlLayout(ControlData rect, bool landscape)
            {
                bool specifyRotated = landscape && rect.specifyRotated;
                Anchor = specifyRotated ? Helpers.GetArg<uint>(rect, StringTable.LandscapeAnchorKey(), rect.anchor) : rect.anchor;
                PivotX = specifyRotated ? Helpers.GetArg<float>(rect, StringTable.LandscapePivotXKey(), rect.pivotX) : rect.pivotX;
                PivotY = specifyRotated ? Helpers.GetArg<float>(rect, StringTable.LandscapePivotYKey(), rect.pivotY) : rect.pivotY;
                OffsetX = specifyRotated ? Helpers.GetArg<float>(rect, StringTable.LandscapeXKey(), rect.x) : rect.x;
                IsOffsetXPercent = specifyRotated ? Helpers.GetArg<bool>(rect, StringTable.LandscapeIsXPercentKey(), rect.isXPercent) : rect.isXPercent;
                OffsetY = specifyRotated ? Helpers.GetArg<float>(rect, StringTable.LandscapeYKey(), rect.y) : rect.y;
                IsOffsetYPercent = specifyRotated ? Helpers.GetArg<bool>(rect, StringTable.LandscapeIsYPercentKey(), rect.isYPercent) : rect.isYPercent;
                Width = specifyRotated ? Helpers.GetArg<float>(rect, StringTable.LandscapeWidthKey(), rect.width) : rect.width;
                IsWidthPercent = specifyRotated ? Helpers.GetArg<bool>(rect, StringTable.LandscapeIsWidthPercentKey(), rect.isWidthPercent) : rect.isWidthPercent;
                Height = specifyRotated ? Helpers.GetArg<float>(rect, StringTable.LandscapeHeightKey(), rect.height) : rect.height;
                IsHeightPercent = specifyRotated ? Helpers.GetArg<bool>(rect, StringTable.LandscapeIsHeightPercentKey(), rect.isHeightPercent) : rect.isHeightPercent;
            }
        }

        /// <summary>
        /// Axis-aligned clip box in canvas pixels. A null ClipRegion stands for "no clipping", and
        /// Intersect relies on that meaning.
        /// </summary>
        private class ClipRegion
        {
            private float _x;
            private float _y;
            private float _width;
            private float _height;

            public ClipRegion(float x, float y, float width, float height)
            {
                _x = x;
                _y = y;
                _width = width;
                _height = height;
            }

            public ClipRegion(RectangleF rect)
            {
                _x = rect.X;
                _y = rect.Y;
                _width = rect.Width;
                _height = rect.Height;
            }

            public RectangleF ToRectangle()
            {
                return new RectangleF(_x, _y, _width, _height);
            }

            /// <summary>
            /// A null region on either side is treated as unbounded, so the other region is
            /// returned unchanged. Otherwise each axis is overlapped on its own, and the two
            /// (start, size) pairs build the new region; the tuple element named end carries the
            /// size.
            /// </summary>
            public static ClipRegion Intersect(ClipRegion a, ClipRegion b)
            {
                if (a == null)
                    return b;
                if (b == null)
                    return a;

                var x = Overlap(a._x, a._width, b._x, b._width);
                var y = Overlap(a._y, a._height, b._y, b._height);
                return new ClipRegion(x.start, y.start, x.end, y.end);
            }

            /// <summary>
            /// (a, b) is the first span as start and length, and (start, size) is the second span.
            /// The method returns the start and length of their overlap. Example: a=0, b=100 with
            /// start=50, size=100 fails the first two tests and matches the third, giving (50, 50).
            /// Spans that do not touch, such as start=150, fall through every case and give (0, 0).
            /// </summary>
            private static (float start, float end) Overlap(float a, float b, float start, float size)
            {
                float new_start = 0;
                float new_size = 0;

                if (start >= a && start + size <= a + b)
                {
                    new_start = start;
                    new_size = size;
                }
                else if (start < a && start + size > a + b)
                {
                    new_start = a;
                    new_size = b;
                }
                else if (start <= a + b && start + size > a + b)
                {
                    new_start = start;
                    new_size = b + a - start;
                }
                else if (start < a && start + size >= a)
                {
                    new_start = a;
                    new_size = size + start - a;
                }

                return (new_start, new_size);
            }
        }

        /// <summary>
        /// One game event record parsed from a JObject in mstGameEvents. Only IsVisible, Category
        /// and Title are read later, when the notice page header is painted.
        /// </summary>
        private class EventInfo
        {
            public long EventId;
            public long Quantity;
            public string Title;
            public SolsavikGameEventCategory Category;
            public string Description;
            public DateTime? StartDate;
            public DateTime? EndDate;
            public string ImageName;
            public bool IsVisible;
            public bool IsFeatured;
            public DateTime PublishDate;
            public DateTime? ExpireDate;
            public int Priority;
            public int Amount;
            public string Link;

            /// <summary>
            /// Each field is read by its key through JToken.Value, and the category is cast from
            /// its integer form to the enum.
            /// </summary>
            public EventInfo(JObject json)
            {
                EventId = json.Value<long>(StringTable.GetString268());
                Quantity = json.Value<long>(StringTable.QuantityKey());
                Title = json.Value<string>(StringTable.TitleKey());
                Category = (SolsavikGameEventCategory)json.Value<int>(StringTable.CategoryKey());
                Description = json.Value<string>(StringTable.DescriptionKey());
                StartDate = json.Value<DateTime?>(StringTable.EventStartDateKey());
                EndDate = json.Value<DateTime?>(StringTable.EventEndDateKey());
                ImageName = json.Value<string>(StringTable.GetString208());
                IsVisible = json.Value<bool>(StringTable.IsVisibleKey());
                IsFeatured = json.Value<bool>(StringTable.IsFeaturedKey());
                Priority = json.Value<int>(StringTable.PriorityKey());
                Amount = json.Value<int>(StringTable.AmountKey());
                Link = json.Value<string>(StringTable.LinkKey());
                PublishDate = json.Value<DateTime>(StringTable.PublishDateKey());
                ExpireDate = json.Value<DateTime?>(StringTable.ExpireDateKey());
            }
        }

        /// <summary>
        /// Selection shared by the canvas, the tree and the grid. Null means the page itself is
        /// selected, and the grid then shows the page wrapper.
        /// </summary>
        private ControlData currentControl;
        /// <summary>
        /// The selection as it was at mouse down. MouseUp compares it with currentControl to detect
        /// a second click on an already selected control, which cycles through the controls that
        /// overlap at that point.
        /// </summary>
        private ControlData lastSelectedControl;
        /// <summary>
        /// Hit list from the last selector call, with parents before children. When the same list
        /// comes back, selector steps to the entry before the current one.
        /// </summary>
        private List<ControlData> selectPath;
        /// <summary>
        /// PageCache snapshots of the pages passed in, holding their ids and args (start date,
        /// duration) as they were when the dialog opened. The property handler compares edits
        /// against these snapshots.
        /// </summary>
        private List<EventPageData> pages;
        /// <summary>
        /// Working list of pages that is shown, validated and uploaded. When eventPages is given,
        /// this is that same list object, so inserts and removals here also change the caller's
        /// list.
        /// </summary>
        private List<EventPageData> pageList2;
        private EventPageData currentPage;
        /// <summary>
        /// Parsed game events. DrawHeader shows them as sample rows on the notice page.
        /// </summary>
        private List<EventInfo> jsons;
        /// <summary>
        /// Canvas top-left of the selected control while it is being dragged. It is non-null only
        /// between a drag move and MouseUp, and paint draws the yellow preview box at this point.
        /// </summary>
        private PointF? dragPosition;
        /// <summary>
        /// Undo history of currentPage, and always the same object as pageRects[currentPage]. Every
        /// page switch must reassign it.
        /// </summary>
        private UndoHistory currentPageRect;
        /// <summary>
        /// One UndoHistory per page, built from that page's control list.
        /// </summary>
        private Dictionary<EventPageData, UndoHistory> pageRects;
        /// <summary>
        /// Mouse-down point. ResizeBox measures the drag from here, and MouseUp uses it to tell a
        /// click from a drag.
        /// </summary>
        private Point resizePivot;
        /// <summary>
        /// Latest mouse point during a resize. For edge handles one axis is pinned to resizePivot.
        /// </summary>
        private Point resizePoint;
        /// <summary>
        /// Mouse position minus the control's top-left at mouse down. Keeping it lets the dragged
        /// box hold the grip point under the cursor.
        /// </summary>
        private Point dragOffset;
        /// <summary>
        /// Set after a successful upload so that closing the form skips the confirmation prompt.
        /// </summary>
        private bool skipCloseConfirm;
        /// <summary>
        /// Form size minus the canvas client size, measured in the constructor. The orientation
        /// handlers add 800 or 480 to these values so the canvas ends up exactly that size.
        /// </summary>
        private int header_close_width;
        private int header_close_height;
        /// <summary>
        /// Orientation stored in the project. Pages saved with the other orientation are converted
        /// when the dialog opens.
        /// </summary>
        private bool projectLandscape;
        /// <summary>
        /// Counts consecutive arrow presses for step acceleration. It is reset to zero when an
        /// arrow key is released.
        /// </summary>
        private uint keyRepeatCount;
        /// <summary>
        /// Progress value the upload worker reports while it waits for the response.
        /// </summary>
        private int progressItems;

        /// <summary>
        /// Breadth-first flattening of the current page. The list grows while it is being scanned,
        /// so each control's children are queued after every control already in the list: top-level
        /// controls come first, then their children, and so on. MouseUp relies on this order so
        /// that shallower drop targets are tried first.
        /// </summary>
        private List<ControlData> _allControls
        {
            get
            {
                int index = 0;
                var items = new List<ControlData>(currentPage.controls);
                while (index < items.Count)
                {
                    items.AddRange(items[index].children);
                    ++index;
                }

                return Helpers.WriteValue(items).ToList();
            }
        }

        /// <summary>
        /// Item cells (type 200) reached through the fixed chain root panel (type 0), scroll panel
        /// (type 5) and content frame (type 51) of the current page, which is the shape the reward
        /// page factories build. The result is null when any link is missing, and a cell's index in
        /// it gives its reward number.
        /// </summary>
        private List<ControlData> _itemCells => currentPage?.controls.FirstOrDefault(it => it.type == 0)?.children.FirstOrDefault(it => it.type == 5)?.children.FirstOrDefault(it => it.type == 51)?.children.Where(it => it.type == 200).ToList();
        /// <summary>
        /// Page types kept at indexes 0 and 1. Their controls are not drawn or editable, they
        /// cannot be added through AddPage or deleted, and the upload skips them.
        /// </summary>
        private static List<SolsavikEventPageType> superPages = new List<SolsavikEventPageType>() { SolsavikEventPageType.Introduction, SolsavikEventPageType.NoticeEvent };
        /// <summary>
        /// Reward page types whose cell count may not exceed the duration in days.
        /// </summary>
        private static List<SolsavikEventPageType> rewardPages = new List<SolsavikEventPageType>() { SolsavikEventPageType.DailyReward, SolsavikEventPageType.ConnetionDayReward };
        /// <summary>
        /// Control types that cannot be copied, cut or dropped elsewhere in the tree. A canvas drag
        /// only repositions them inside their current parent.
        /// </summary>
        private static List<SolsavikControlType> childedControls = new List<SolsavikControlType>() {
            SolsavikControlType.Panel, SolsavikControlType.ScrollPanel, SolsavikControlType.ScrollPanelContent,
            SolsavikControlType.ItemCell, SolsavikControlType.ItemLabel, SolsavikControlType.ItemBox
        };
        /// <summary>
        /// Control types that Delete and Duplicate leave untouched.
        /// </summary>
        private static List<SolsavikControlType> forceDrags = new List<SolsavikControlType>() {
            SolsavikControlType.Panel, SolsavikControlType.ScrollPanel, SolsavikControlType.ScrollPanelContent,
            SolsavikControlType.ItemLabel, SolsavikControlType.ItemBox
        };
        /// <summary>
        /// Header and page-list metrics in design pixels, multiplied by the magnification when
        /// drawn. CALENDAR_WIDTH also serves as the top margin of the title area.
        /// </summary>
        private static int HEADER_HEIGHT = 48;
        private static int PAGELIST_WIDTH = 170;
        private static int PAGE_HEIGHT = 70;
        private static int CLOSE_WIDTH = 40;
        private static int SAVE_WIDTH = 20;
        private static int CALENDAR_WIDTH = 20;
        private static int CALENDAR_HEIGHT = 52;

        /// <summary>
        /// Index 0 to 7 of the handle being dragged, numbered as in drawHandle, or -1 when no
        /// resize is in progress.
        /// </summary>
        private int resizeHandle = -1;
        /// <summary>
        /// Holds the embedded font. fontPointer is the unmanaged copy of its bytes, which must
        /// outlive the collection, so Dispose frees that memory only after disposing the form.
        /// </summary>
        PrivateFontCollection fontCollection;
        FontFamily fontFamily;
        IntPtr fontPointer = IntPtr.Zero;

        /// <summary>
        /// Builds pageList2 with the intro page at index 0 and the notice page at index 1, creating
        /// either one if it is missing. It then converts pages saved in the other orientation,
        /// gives every page an UndoHistory and selects the first page. Example: a saved list
        /// [daily, notice] becomes [new intro, daily, notice] after the first step and [new intro,
        /// notice, daily] after the second.
        /// </summary>
        public EventManagerDialog(List<EventPageData> eventPages, List<JToken> mstGameEvents)
        {
            InitializeComponent();
            pageProperties.RaiseEachValueSet(pageProperties_PropertyValueChanged);
            try
            {
                // AddMemoryFont takes a pointer, so the resource bytes are copied into unmanaged
                // memory first. Any failure falls back to the system default font family.
                byte[] fontData = Properties.Resources.NotoSansKR_Medium;
                IntPtr pointer = Marshal.AllocCoTaskMem(fontData.Length);
                Marshal.Copy(fontData, 0, pointer, fontData.Length);
                fontCollection = new PrivateFontCollection();
                fontCollection.AddMemoryFont(pointer, fontData.Length);
                fontPointer = pointer;
                fontFamily = fontCollection.Families[0];
            }
            catch
            {
                fontFamily = SystemFonts.DefaultFont.FontFamily;
            }

            ControlExtensions.SetDoubleBuffered(pageList, true);
            ControlExtensions.SetDoubleBuffered(pageProperties, true);

            // Tree nodes are pages, whose children are their controls, and controls, whose
            // children are their child controls. Expandability mirrors ChildrenGetter.
            this.pageList.CanExpandGetter = (x) => (x is EventPageData) ? (x as EventPageData).controls.Count > 0 : x is ControlData && (x as ControlData).children.Count > 0;
            this.pageList.ChildrenGetter = (x) => (x is ControlData) ? (x as ControlData).children : (x is EventPageData) ? (x as EventPageData).controls : null;
            // Marks Delete, D, C, X and V as handled on the tree's KeyDown so the list view takes
            // no action of its own. The commands come from pageList_PreviewKeyDown, which runs
            // before KeyDown.
            this.pageList.KeyDown += (a, b) => { if (b.KeyCode == Keys.Delete || b.KeyCode == Keys.D || b.KeyCode == Keys.C || b.KeyCode == Keys.X || b.KeyCode == Keys.V) { b.Handled = true; b.SuppressKeyPress = true; } };
            this.pageList.IsSimpleDragSource = true;
            this.pageList.IsSimpleDropSink = true;
            this.pageList.ModelCanDrop += PageList_ModelCanDrop;
            this.pageList.ModelDropped += PageList_ModelDropped;

            var nameColumn = new OLVColumn(StringTable.GetString34(), "");
            this.pageList.Columns.Add(nameColumn);
            nameColumn.Sortable = false;
            nameColumn.Width = -2;
            // Page nodes show a fixed node text and control nodes show their id.
            nameColumn.AspectGetter += (x) => (x is EventPageData) ? (object)StringTable.PageNodeText() : (x is ControlData) ? (object)(x as ControlData).id : x.ToString();
            {
                this.pageList.HeaderMinimumHeight = this.pageList.HeaderMaximumHeight = 0;
            }

            pageRects = new Dictionary<EventPageData, UndoHistory>();
            projectLandscape = Project.instance.ProjectData.landscape;

            // Tokens that are not JSON objects are skipped.
            jsons = new List<EventInfo>();
            foreach (var json in mstGameEvents)
            {
                var jo = json as JObject;
                if (jo == null)
                    continue;

                jsons.Add(new EventInfo(jo));
            }

            // Snapshots are taken before the orientation conversion below, so they keep the start
            // date and duration as saved.
            pages = new List<EventPageData>();
            if (eventPages != null)
            {
                foreach (var page in eventPages)
                {
                    pages.Add(PageCache(page));
                }
            }

            pageList2 = eventPages;
            // With no saved pages, the list starts with just the two fixed pages.
            if (pageList2 == null)
            {
                pageList2 = new List<EventPageData>();
                pageList2.Add(PageIntroduction());
                pageList2.Add(PageNoticeEvent());
            }
            else
            {
                // check super pages and swap its index order
                var introPage = pageList2.FirstOrDefault(it => it.type == 0);
                if (introPage == null)
                {
                    pageList2.Insert(0, PageIntroduction());
                }
                else if (pageList2.IndexOf(introPage) != 0)
                {
                    pageList2.Remove(introPage);
                    pageList2.Insert(0, introPage);
                }

                // Once the intro page is at index 0, the notice page is moved or inserted to index
                // 1.
                var noticeEventPage = pageList2.FirstOrDefault(it => it.type == 1);
                if (noticeEventPage == null)
                {
                    pageList2.Insert(1, PageNoticeEvent());
                }
                else if (pageList2.IndexOf(noticeEventPage) != 0)
                {
                    pageList2.Remove(noticeEventPage);
                    pageList2.Insert(1, noticeEventPage);
                }
            }

            // This is the intro page, because of the ordering above.
            this.currentPage = pageList2.First();

            pageRects = new Dictionary<EventPageData, UndoHistory>();
            
            bool landscapeChanged = false;
            foreach (var page in pageList2)
            {
                // item rect fixing
                if (page.landscape != projectLandscape)
                {
                    // Only top-level controls with specifyRotated are swapped, and PageRectConvert
                    // exchanges their plain and Landscape* layouts. The page is then marked with
                    // the project orientation so it is not converted a second time.
                    foreach (var control in page.controls.Where(it => it.specifyRotated))
                        PageRectConvert(control);
                    landscapeChanged = true;
                    page.landscape = projectLandscape;
                }

                pageRects.Add(page, new UndoHistory(page.controls));
            }
            // The project's event page list is refilled from pageList2 so the conversion is kept.
            if (landscapeChanged)
            {
                Project.instance.ProjectData.eventPages.Clear();
                Project.instance.ProjectData.eventPages.AddRange(pageList2);
            }

            this.currentPageRect = pageRects[currentPage];

            // Measured while the form still has its designer size, before either orientation
            // handler resizes it.
            this.header_close_width = Size.Width - panel2.ClientSize.Width;
            this.header_close_height = Size.Height - panel2.ClientSize.Height;

            // rbHVertical is the only enabled orientation choice. Its CheckedChanged handler sets
            // pageLandscape to the opposite of the project orientation and sizes the canvas to
            // 800x480.
            this.rbHVertical.Select();
            this.rbHVertical.Enabled = true;
            this.rbVertical.Enabled = false;

            Refresh();
        }

        /// <summary>
        /// Rebuilds every view from currentPage and currentControl: the tree roots and expansion, a
        /// canvas repaint, the tree selection, the property grid object and the page list box.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            this.pageList.Roots = currentPage != null ? new EventPageData[] { currentPage } : null;
            this.pageList.ExpandAll();
            this.pageList.AutoResizeColumns();
            this.panel2.Invalidate();

            // Assigned only when different, because pageList_SelectedIndexChanged calls Refresh
            // again and an unconditional assignment would keep re-entering.
            if (this.pageList.SelectedObject != currentControl)
                this.pageList.SelectedObject = currentControl;

            // Item icons and labels (types 201 and 202) pass their parent cell to the wrapper;
            // other controls pass null.
            ControlData parent = currentControl != null && (currentControl.type == 201 || currentControl.type == 202) ? FindControl(currentControl, null, null, false) : null;
            if (currentControl != null)
                this.pageProperties.SelectedObject = TGameLayoutControlWrapper.Create(currentControl, pageLandscape, currentPage, parent, null);
            else if (currentPage != null)
                this.pageProperties.SelectedObject = new TGameEventPageWrapper(currentPage, superPages.Contains((SolsavikEventPageType)currentPage.type));
            else this.pageProperties.SelectedObject = null;

            // The page list box is refilled from pageList2 by title on every refresh, so renamed,
            // added and removed pages show up here.
            ControlExtensions.FillListBox<EventPageData>(this.cbPage, pageList2.Select(it => new NameData<EventPageData>(it.title, it)), null, true);
        }

        /// <summary>
        /// Wired to Load. It hooks Resize so every resize repaints the canvas, because all canvas
        /// geometry depends on the canvas client size.
        /// </summary>
        private void Main_ResizeBegin(object sender, EventArgs e)
        {
            this.Resize += Main_Resize;
        }

        private void Main_Resize(object sender, EventArgs e)
        {
            panel2.Invalidate();
        }

        /// <summary>
        /// Returns the parent of item within the current page. The result is null both when item is
        /// top-level and when it is not in the page. When path is given, it receives every
        /// ancestor, outermost first, including the direct parent: for root, panel, item the result
        /// is panel and path is [root, panel].
        /// </summary>
        private ControlData FindControl(ControlData item, ControlData cItem = null, List<ControlData> path = null, bool isRoot = false)
        {
            EventPageData page = isRoot ? currentPage : currentPage;
            if (page == null)
                return null;

            var items = cItem != null ? cItem.children : page.controls;
            foreach (var control in items)
            {
                if (control == item)
                    return cItem;

                var x = FindControl(item, control, path, false);
                if (x != null)
                {
                    // Ancestors are inserted at the front while the recursion unwinds, which
                    // produces outermost-first order.
                    path?.Insert(0, control);
                    return x;
                }
            }

            return null;
        }

        /// <summary>
        /// Moves toMove under target (null means page level) when its parent differs. It then
        /// rewrites the stored layout relative to the new parent. The canvas rect used is
        /// overridedItemRect when given, otherwise FindRect's result computed after the move.
        /// </summary>
        private void MoveControl(ControlData toMove, ControlData target, ClipRegion overridedItemRect = null)
        {
            List<ControlData> parents = new List<ControlData>();
            var pControl = FindControl(toMove, null, parents, false);
            if (pControl != target)
            {
                if (pControl != null) pControl.children.Remove(toMove);
                else currentPage.controls.Remove(toMove);
                if (target != null) target.children.Add(toMove);
                else currentPage.controls.Add(toMove);
            }

            parents.Clear();
            FindControl(toMove, null, parents, false);
            var input = overridedItemRect != null ? overridedItemRect.ToRectangle() : FindRect(toMove, false);
            var output = UpdateSize(input, toMove, target);
            MovePosition(toMove, output);
        }

        /// <summary>
        /// True when target lies anywhere in a's subtree. A null a stands for the page and contains
        /// every non-null target; a null target gives false. Callers use it so a control is never
        /// dropped into its own subtree.
        /// </summary>
        private bool IsParentControl(ControlData a, ControlData target)
        {
            if (target == null) return false;
            if (a == null) return true;
            foreach (var control in a.children)
            {
                if (control == target)
                    return true;

                if (IsParentControl(control, target))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Picks a control under point and cycles through overlapping controls on repeated clicks.
        /// A new hit list, or a current selection at index 0 or absent from the list, selects the
        /// deepest hit (the last one). An identical list steps to the entry before the current one.
        /// Example: for hits [root, panel, cell] the first click gives cell, then panel, then root,
        /// then cell again.
        /// </summary>
        ControlData selector(Point point)
        {
            List<ControlData> items = new List<ControlData>();
            FindControl(items, point, null);
            if (items == null || items.Count == 0)
            {
                selectPath = null;
                return null;
            }

            int parentControlIndex = items.FindIndex(it => it == currentControl);
            if (parentControlIndex <= 0)
            {
                selectPath = items;
                return items.Last();
            }

            if (selectPath != null && items.SequenceEqual(selectPath))
            {
                return items[parentControlIndex - 1];
            }

            selectPath = items;
            return items.Last();
        }

        /// <summary>
        /// Appends every control under point in depth-first order, parent before its children,
        /// across the whole page. Children are searched even when their parent misses, because they
        /// can lie outside the parent's rect.
        /// </summary>
        private void FindControl(List<ControlData> controls, Point point, ControlData parent = null)
        {
            if (controls == null)
                controls = new List<ControlData>();

            foreach (var control in Helpers.WriteValue(parent != null ? parent.children : currentPage.controls))
            {
                if (FindRect(control, false).Contains(point.X, point.Y))
                {
                    controls.Add(control);
                }

                if (control.children != null && control.children.Count > 0)
                {
                    FindControl(controls, point, control);
                }
            }
        }

        /// <summary>
        /// Top-left corner of the control's canvas rect.
        /// </summary>
        private PointF GetNewPoint(ControlData item)
        {
            return FindRect(item, false).Location;
        }

        /// <summary>
        /// Canvas rect of item in pixels; a null item means the whole canvas. Offsets and sizes are
        /// design units times the magnification, or percentages of the box. The box is the parent's
        /// VirtualWidth/VirtualHeight args, which an earlier FindRect on that parent wrote, or the
        /// canvas for top-level controls. The anchor adds box times the anchor fraction, and the
        /// pivot subtracts size times pivot.
        /// </summary>
        private RectangleF FindRect(ControlData item, bool override_rotated = false)
        {
            if (item == null)
                return new RectangleF(0, 0, panel2.ClientSize.Width, panel2.ClientSize.Height);

            var parents = new List<ControlData>();
            var parent = FindControl(item, null, parents, override_rotated);
            ControlLayout itemRect = new ControlLayout(item, pageLandscape);
            var pos = GetNewPoint(parents);
            Size boxSize;
            if (parent == null) boxSize = panel2.ClientSize;
            else boxSize = new Size(
                    Helpers.GetArg<int>(parent, StringTable.VirtualWidthKey(), panel2.ClientSize.Width),
                    Helpers.GetArg<int>(parent, StringTable.VirtualHeightKey(), panel2.ClientSize.Height)
                );

            var screenSize = panel2.ClientSize;
            // Scale from design units to pixels: the smaller canvas side divided by 480. An
            // 800x480 canvas gives 1.0 and 1000x600 gives 1.25. Example: a top-level control on
            // 800x480 with anchor 4, pivot 0.5/0.5, offset 0/0 and size 100x50 ends up at (350,
            // 215, 100, 50).
            float magnification = screenSize.Width >= screenSize.Height ? screenSize.Height / 480f : screenSize.Width / 480f;
            float calcTop = !itemRect.IsOffsetYPercent ? itemRect.OffsetY * magnification : boxSize.Height * itemRect.OffsetY / 100;
            float calcLeft = !itemRect.IsOffsetXPercent ? itemRect.OffsetX * magnification : boxSize.Width * itemRect.OffsetX / 100;
            float calcSizeWidth = !itemRect.IsWidthPercent ? itemRect.Width * magnification : boxSize.Width * itemRect.Width / 100;
            float calcSizeHeight = !itemRect.IsHeightPercent ? itemRect.Height * magnification : boxSize.Height * itemRect.Height / 100;

            // Root panels ignore their stored layout and fill the canvas right of the page list
            // and below the title. On 800x480 this is (192, 102, 588, 378).
            if (item.type == 0)
            {
                itemRect.Anchor = 0u;
                itemRect.PivotX = 0f;
                itemRect.PivotY = 0f;
                calcLeft = 192 * magnification;
                calcTop = 102 * magnification;
                calcSizeWidth = screenSize.Width - 212 * magnification;
                calcSizeHeight = screenSize.Height - 102 * magnification;
            }

            // The pixel size is stored on the item so its children can read it as their box. The
            // paint recursion measures each parent before its children, which keeps these values
            // current.
            int virtualLeft = (int)calcSizeWidth;
            int virtualTop = (int)calcSizeHeight;
            Helpers.SetArg<int>(item, StringTable.VirtualWidthKey(), virtualLeft);
            Helpers.SetArg<int>(item, StringTable.VirtualHeightKey(), virtualTop);

            var rect = new RectangleF(calcLeft + pos.X, calcTop + pos.Y, calcSizeWidth, calcSizeHeight);
            var anchor = GetNewPoint(itemRect.Anchor);
            // An unknown anchor code (GetNewPoint returns -1) skips both the anchor and the pivot
            // adjustment.
            if (anchor.X < 0) return rect;

            rect.X += boxSize.Width * anchor.X;
            rect.Y += boxSize.Height * anchor.Y;

            rect.X += -itemRect.PivotX * calcSizeWidth;
            rect.Y += -itemRect.PivotY * calcSizeHeight;

            return rect;
        }

        /// <summary>
        /// Sums the pixel offsets of each ancestor, outermost first as FindControl fills the path,
        /// to get the origin a child's own offset is added to. Each ancestor contributes its offset
        /// plus its parent box times its anchor fraction, minus its own size times its pivot. The
        /// parent box is the ancestor's own parent's stored virtual size, or the canvas.
        /// </summary>
        private PointF GetNewPoint(List<ControlData> parents)
        {
            float x = 0, y = 0;
            var screenSize = panel2.ClientSize;
            float magnification = (screenSize.Width >= screenSize.Height ? screenSize.Height / 480f : screenSize.Width / 480f);
            foreach (var parent in parents)
            {
                var parent_item = FindControl(parent, null, null, false);
                Size rectSize;

                if (parent_item == null) rectSize = panel2.ClientSize;
                else rectSize = new Size(
                    Helpers.GetArg<int>(parent_item, StringTable.VirtualWidthKey(), panel2.ClientSize.Width),
                    Helpers.GetArg<int>(parent_item, StringTable.VirtualHeightKey(), panel2.ClientSize.Height)
                );

                var rect = new ControlLayout(parent, pageLandscape);
                var anchorRatio = GetNewPoint(rect.Anchor);
                // Unlike FindRect, an unknown anchor here counts as top-left.
                if (anchorRatio.X < 0) anchorRatio = new PointF(0, 0);
                var pivot_x = rect.IsOffsetXPercent ? rectSize.Width * rect.OffsetX / 100f : rect.OffsetX * magnification;
                var pivot_y = rect.IsOffsetYPercent ? rectSize.Height * rect.OffsetY / 100f : rect.OffsetY * magnification;

                float size_width = rect.IsWidthPercent ? rectSize.Width * rect.Width / 100f : rect.Width * magnification;
                float size_height = rect.IsHeightPercent ? rectSize.Height * rect.Height / 100f : rect.Height * magnification;

                pivot_x -= size_width * rect.PivotX - rectSize.Width * anchorRatio.X;
                pivot_y -= size_height * rect.PivotY - rectSize.Height * anchorRatio.Y;
                // Content inside a scroll panel moves against the scroll offset that DrawControls
                // stored on the panel during the current paint.
                if (parent.type == 5) // position offset
                {
                    pivot_x -= Helpers.GetArg<float>(parent, StringTable.ScrollXKey(), 0f);
                    pivot_y -= Helpers.GetArg<float>(parent, StringTable.ScrollYKey(), 0f);
                }

                x += pivot_x;
                y += pivot_y;
            }

            return new PointF(x, y);
        }

        /// <summary>
        /// Maps anchor codes 0 to 8 to fractions of the parent box in row-major 3x3 order. 0 is
        /// top-left, 1 top-centre, 2 top-right, 3 to 5 form the middle row and 6 to 8 the bottom
        /// row. Any other value yields (-1, -1), which callers detect with X &lt; 0.
        /// </summary>
        private PointF GetNewPoint(uint value)
        {
            PointF anchor;
            if (value == 4u)
                anchor = new PointF(0.5f, 0.5f);
            else if (value == 3u)
                anchor = new PointF(0f, 0.5f);
            else if (value == 5u)
                anchor = new PointF(1f, 0.5f);
            else if (value == 1u)
                anchor = new PointF(0.5f, 0f);
            else if (value == 0u)
                anchor = new PointF(0f, 0f);
            else if (value == 2u)
                anchor = new PointF(1f, 0f);
            else if (value == 7u)
                anchor = new PointF(0.5f, 1f);
            else if (value == 6u)
                anchor = new PointF(0f, 1f);
            else if (value == 8u)
                anchor = new PointF(1f, 1f);
            else
                anchor = new PointF(-1f, -1f);
            
            return anchor;
        }


        /// <summary>
        /// Inverse of FindRect: turns a canvas rect into stored layout values relative to
        /// updateParent (null means the canvas). It measures from the parent's anchor point to the
        /// item's pivot point inside rect, then divides by the magnification or converts to a
        /// percentage of the parent's pixel size, following the item's percent flags. Example at
        /// magnification 1, parent (192, 102, 588, 378), anchor 0, pivot 0/0: rect (292, 202, 100,
        /// 100) gives x=100, y=100, w=100, h=100. With isXPercent set, x becomes 100*100/588, about
        /// 17.0.
        /// </summary>
        private RectangleF UpdateSize(RectangleF rect, ControlData item, ControlData updateParent = null)
        {
            var parentPos = FindRect(updateParent, false);
            var screenSize = panel2.ClientSize;
            float magnification = screenSize.Width >= screenSize.Height ? screenSize.Height / 480f : screenSize.Width / 480f;
            // Shifts the reference point by the panel's scroll offset, matching the shift
            // GetNewPoint applies when positioning the panel's children.
            if (updateParent != null && updateParent.type == 5)
            {
                parentPos.X -= Helpers.GetArg<float>(updateParent, StringTable.ScrollXKey(), 0f);
                parentPos.Y -= Helpers.GetArg<float>(updateParent, StringTable.ScrollYKey(), 0f);
            }

            var itemRect = new ControlLayout(item, pageLandscape);
            var pivotPoint = GetNewPoint(itemRect.Anchor);
            var pivot = new PointF(parentPos.X + parentPos.Width * pivotPoint.X, parentPos.Y + parentPos.Height * pivotPoint.Y);
            var center = new PointF(rect.X + itemRect.PivotX * rect.Width, rect.Y + itemRect.PivotY * rect.Height);
            float x = center.X - pivot.X;
            float y = center.Y - pivot.Y;
            float width = rect.Width;
            float height = rect.Height;

            x = itemRect.IsOffsetXPercent ? x * 100f / parentPos.Width : x / magnification;
            y = itemRect.IsOffsetYPercent ? y * 100f / parentPos.Height : y / magnification;

            width = itemRect.IsWidthPercent ? width * 100 / parentPos.Width : width / magnification;
            height = itemRect.IsHeightPercent ? height * 100 / parentPos.Height : height / magnification;
            return new RectangleF(x, y, width, height);
        }

        /// <summary>
        /// Measures the control with FindRect and returns the grab square for handle pos around
        /// that rect.
        /// </summary>
        private Rectangle drawHandle(ControlData selectedItem, int pos, float width = 0, float height = 0)
        {
            return drawHandle(FindRect(selectedItem, false), pos, width, height);
        }

        /// <summary>
        /// Returns the 8x8 grab square centred on handle pos. Handles 0 to 2 run along the top edge
        /// from left to right, 3 and 4 are the middle of the left and right edges, and 5 to 7 run
        /// along the bottom. A width or height of 0 means the rect's own size; any other pos gives
        /// an empty Rectangle.
        /// </summary>
        private Rectangle drawHandle(RectangleF selectedRect, int pos, float width = 0, float height = 0)
        {
            if (width == 0) width = selectedRect.Width;
            if (height == 0) height = selectedRect.Height;

            PointF findPos;
            if (pos == 0)
                findPos = new PointF(selectedRect.Left, selectedRect.Top);
            else if (pos == 1)
                findPos = new PointF(selectedRect.Left + width / 2, selectedRect.Top);
            else if (pos == 2)
                findPos = new PointF(selectedRect.Left + width, selectedRect.Top);
            else if (pos == 3)
                findPos = new PointF(selectedRect.Left, selectedRect.Top + height / 2);
            else if (pos == 4)
                findPos = new PointF(selectedRect.Left + width, selectedRect.Top + height / 2);
            else if (pos == 5)
                findPos = new PointF(selectedRect.Left, selectedRect.Top + height);
            else if (pos == 6)
                findPos = new PointF(selectedRect.Left + width / 2, selectedRect.Top + height);
            else if (pos == 7)
                findPos = new PointF(selectedRect.Left + width, selectedRect.Top + height);
            else return new Rectangle();
            return new Rectangle((int)findPos.X - 4, (int)findPos.Y - 4, 8, 8);
        }

        /// <summary>
        /// Preview rect while a handle is dragged. The box grows symmetrically about its centre, so
        /// the mouse delta is doubled, negated for left or top handles and zeroed on the axis an
        /// edge handle does not control. Example: dragging handle 7 by (10, 5) adds 20 to the width
        /// and 10 to the height with the centre fixed; dragging handle 0 right by 10 narrows the
        /// box by 20.
        /// </summary>
        private RectangleF ResizeBox(ControlData selected)
        {
            var selectedRect = FindRect(selected, false);
            float offsetX = (resizePoint.X - resizePivot.X) * 2, offsetY = (resizePoint.Y - resizePivot.Y) * 2;
            var centerX = (selectedRect.Left + selectedRect.Right) / 2;
            var centerY = (selectedRect.Top + selectedRect.Bottom) / 2;

            if (resizeHandle == 0) { offsetX *= -1; offsetY *= -1; }
            else if (resizeHandle == 1) { offsetX = 0; offsetY *= -1; }
            else if (resizeHandle == 2) { offsetY *= -1; }
            else if (resizeHandle == 3) { offsetX *= -1; offsetY = 0; }
            else if (resizeHandle == 4) { offsetY = 0; }
            else if (resizeHandle == 5) { offsetX *= -1; }
            else if (resizeHandle == 6) { offsetX = 0; }

            selectedRect.Width += offsetX;
            selectedRect.Height += offsetY;

            return new RectangleF(centerX - (selectedRect.Width / 2), centerY - (selectedRect.Height / 2), selectedRect.Width, selectedRect.Height);
        }

        /// <summary>
        /// Adds a text, image or item cell control for the toolbar button that raised the event,
        /// selects it and records an Add change. Fixed pages take no controls.
        /// </summary>
        private void AddControl_Click(object sender, EventArgs e)
        {
            if (superPages.Contains((SolsavikEventPageType)currentPage.type))
                return;

            SolsavikControlType type;
            if (sender == btnAddText)
                type = SolsavikControlType.Text;
            else if (sender == btnAddImage)
                type = SolsavikControlType.Image;
            else if (sender == btnAddItemCell)
                type = SolsavikControlType.ItemCell;
            else
                return;

            ControlData control;
            if (type != SolsavikControlType.ItemCell)
            {
                // The id counts only top-level controls. With 3 of them it is the prefix followed
                // by "4", even when other controls already use that id.
                control = new ControlData()
                {
                    id = StringTable.NewControlIdPrefix() + (currentPage.controls.Count + 1).ToString(),
                    type = (int)type,
                    x = 100f,
                    y = 100f,
                    width = 100f,
                    height = 100f
                };
            }
            else
            {
                control = NewControlItemCell(0f);
            }

            // Text gets opaque black (ARGB 0xFF000000) as its GetString234 color, which
            // DrawControls also uses as the default.
            if (type == SolsavikControlType.Text)
                Helpers.SetArg<int>(control, StringTable.GetString234(), -16777216);

            if (currentPage != null)
            {
                // A page without a root panel gets one inserted at index 0, so it is drawn first,
                // behind everything else.
                var root = currentPage.controls.FirstOrDefault(it => it.type == 0);
                if (root == null)
                    currentPage.controls.Insert(0, root = NewControlRect());

                // Item cells go into the content frame of the root's scroll panel, and other
                // controls go directly into the root. Without a frame nothing is added or
                // recorded.
                var frame = root.children.FirstOrDefault(it => it.type == 5)?.children.FirstOrDefault(it => it.type == 51);
                var parent = type == SolsavikControlType.ItemCell ? frame : root;
                if (parent == null)
                    return;

                parent.children.Add(control);
                currentControl = control;
            }

            var change = new TreeChange(Element.Add, currentPage.controls, control);
            currentPageRect.Record(change);
            Refresh();
        }

        /// <summary>
        /// Converts a 3x3 anchor into horizontal and vertical string alignment. Near, Center and
        /// Far correspond to left/top, middle and right/bottom; unknown values give top-left.
        /// </summary>
        private (StringAlignment alignment, StringAlignment line) FromAnchorType(SolsavikAnchorType type)
        {
            switch (type)
            {
                case SolsavikAnchorType.TopLeft:
                    return (StringAlignment.Near, StringAlignment.Near);
                case SolsavikAnchorType.TopCenter:
                    return (StringAlignment.Center, StringAlignment.Near);
                case SolsavikAnchorType.TopRight:
                    return (StringAlignment.Far, StringAlignment.Near);
                case SolsavikAnchorType.MiddleLeft:
                    return (StringAlignment.Near, StringAlignment.Center);
                case SolsavikAnchorType.MiddleCenter:
                    return (StringAlignment.Center, StringAlignment.Center);
                case SolsavikAnchorType.MiddleRight:
                    return (StringAlignment.Far, StringAlignment.Center);
                case SolsavikAnchorType.BottomLeft:
                    return (StringAlignment.Near, StringAlignment.Far);
                case SolsavikAnchorType.BottomCenter:
                    return (StringAlignment.Center, StringAlignment.Far);
                case SolsavikAnchorType.BottomRight:
                    return (StringAlignment.Far, StringAlignment.Far);
                default:
                    return (StringAlignment.Near, StringAlignment.Near);
            }
        }

        /// <summary>
        /// Paints the fixed chrome. This is the black page list strip with a close entry and one
        /// 70-unit row per activated page. Below the header it draws the app header for the intro
        /// page, or the page title and, on the notice page, sample notice and event rows.
        /// </summary>
        private void DrawHeader(Graphics g)
        {
            var screenSize = panel2.ClientSize;
            float magnification = screenSize.Width >= screenSize.Height ? screenSize.Height / 480f : screenSize.Width / 480f;
            var format = StringFoprAnchor(SolsavikAnchorType.MiddleLeft);

            using (var background = new SolidBrush(Color.Black))
            using (var foreground = new SolidBrush(Color.FromArgb(177, 177, 183)))
            {
                g.FillRectangle(background, new RectangleF(0f, 0f, PAGELIST_WIDTH * magnification, screenSize.Height));
                using (var font = new Font(fontFamily, 11f * magnification))
                {
                    g.DrawString(Properties.Strings.Close, font, foreground, new RectangleF(CLOSE_WIDTH * magnification, 0f, 121f * magnification, HEADER_HEIGHT * magnification), format);
                }
            }

            using (var closeIcon = Properties.Resources.icon_e_close)
            {
                g.DrawImage(closeIcon, new RectangleF(8.5f * magnification, 12.5f * magnification, 23f * magnification, 23f * magnification));
            }

            using (var menuBackground = Properties.Resources.bg_menu_bg_off)
            using (var newBadge = Properties.Resources.icon_e_new_on)
            using (var rewardBadge = Properties.Resources.icon_e_board_this)
            {
                int row = 0;
                for (int i = 0; i < pageList2.Count; i++)
                {
                    var page = pageList2[i];
                    if (!page.activated)
                        continue;

                    // Rows follow the running row count rather than i, so inactive pages take no
                    // space. The third activated page starts at (48 + 2*70) times the
                    // magnification.
                    var rowRect = new RectangleF(0f, (HEADER_HEIGHT + row * PAGE_HEIGHT) * magnification, PAGELIST_WIDTH * magnification, PAGE_HEIGHT * magnification);
                    var textRect = new RectangleF(CLOSE_WIDTH * magnification, rowRect.Y, 121f * magnification, rowRect.Height);
                    var textBrush = new SolidBrush(Color.FromArgb(177, 177, 183));
                    if (page == currentPage)
                    {
                        g.FillRectangle(new SolidBrush(Color.FromArgb(55, 55, 57)), rowRect);
                        textBrush = new SolidBrush(Color.White);
                    }
                    else
                    {
                        g.DrawImage(menuBackground, rowRect);
                    }

                    // The badge kind is stored as an int arg on the page. Only the New and
                    // RewardAvailable kinds draw an icon.
                    var badge = (TGameEventPageWrapper.BadgeType)Helpers.GetArg<int>(page, StringTable.BadgeKey(), 0);
                    if (badge == TGameEventPageWrapper.BadgeType.New || badge == TGameEventPageWrapper.BadgeType.RewardAvailable)
                    {
                        int badgeSize = badge == TGameEventPageWrapper.BadgeType.New ? 23 : 15;
                        var badgeImage = badge == TGameEventPageWrapper.BadgeType.New ? newBadge : rewardBadge;
                        // The position is centred using badgeSize with integer division, (40-23)/2
                        // = 8 for New and (40-15)/2 = 12 otherwise. Both icons are drawn 23 units
                        // square.
                        var badgeRect = new RectangleF((CLOSE_WIDTH - badgeSize) / 2 * magnification, (PAGE_HEIGHT - badgeSize) / 2 * magnification + rowRect.Y, 23f * magnification, 23f * magnification);
                        g.DrawImage(badgeImage, badgeRect);
                    }

                    using (var font = new Font(fontFamily, 11f * magnification))
                    {
                        g.DrawString(page.title, font, textBrush, textRect, format);
                    }
                    row++;
                }
            }

            float left = (PAGELIST_WIDTH + SAVE_WIDTH) * magnification;
            float top = CALENDAR_WIDTH * magnification;
            var titleRect = new RectangleF(left, top, screenSize.Width - (PAGELIST_WIDTH + SAVE_WIDTH * 2) * magnification, CALENDAR_HEIGHT * magnification);
            // The intro page shows the default app icon, the project name and a sample button
            // instead of a title, then returns.
            if (currentPage.type == 0)
            {
                int buttonWidth = 87;
                int buttonHeight = 37;
                using (var appIcon = Properties.Resources.img_app_default)
                {
                    g.DrawImage(appIcon, new RectangleF(left, top, CALENDAR_HEIGHT * magnification, CALENDAR_HEIGHT * magnification));
                }

                var nameRect = new RectangleF(left + CALENDAR_HEIGHT + 15f, top, screenSize.Width - (PAGELIST_WIDTH + SAVE_WIDTH * 2 + CALENDAR_HEIGHT + 15 + buttonWidth) * magnification, CALENDAR_HEIGHT * magnification);
                using (var font = new Font(fontFamily, 25f * magnification))
                {
                    g.DrawString(Project.instance.Name, font, new SolidBrush(Color.White), nameRect, format);
                }

                using (var button = Properties.Resources.button)
                {
                    float buttonTop = (CALENDAR_HEIGHT - buttonHeight) / 2f;
                    var buttonRect = new RectangleF(screenSize.Width - (SAVE_WIDTH + buttonWidth) * magnification, (CALENDAR_WIDTH + buttonTop) * magnification, buttonWidth * magnification, buttonHeight * magnification);
                    g.DrawImage(button, buttonRect);
                    var centerFormat = StringFoprAnchor(SolsavikAnchorType.MiddleCenter);
                    using (var font = new Font(fontFamily, 10f * magnification))
                    {
                        g.DrawString(StringTable.AppButtonText(), font, new SolidBrush(Color.FromArgb(255, 200, 0)), buttonRect, centerFormat);
                    }
                }
                return;
            }

            using (var font = new Font(fontFamily, 25f * magnification))
            {
                g.DrawString(currentPage.title, font, new SolidBrush(Color.White), titleRect, format);
            }

            // The notice page lists sample rows under its title, with their top at the title
            // height plus twice the top margin.
            if (currentPage.type == 1)
            {
                var noticeRect = new RectangleF(titleRect.X, titleRect.Height + CALENDAR_WIDTH * 2 * magnification, titleRect.Width, 42f * magnification);
                using (var noticeBack = new SolidBrush(Color.FromArgb(243, 243, 243)))
                using (var eventBack = new SolidBrush(Color.FromArgb(230, 245, 246)))
                using (var noticeFore = new SolidBrush(Color.FromArgb(145, 144, 144)))
                using (var eventFore = new SolidBrush(Color.FromArgb(61, 137, 138)))
                {
                    // Visible game events become rows. The notice category uses the grey notice
                    // style, and the item and event categories use the teal event style; other
                    // categories are left out.
                    var rows = new List<(bool, string)>();
                    foreach (var info in jsons)
                    {
                        if (!info.IsVisible)
                            continue;

                        if (info.Category == SolsavikGameEventCategory.EVENT_GAME_NOTICE)
                            rows.Add((true, info.Title));
                        else if (info.Category == SolsavikGameEventCategory.EVENT_GAME_ITEM || info.Category == SolsavikGameEventCategory.EVENT_GAME_EVENT)
                            rows.Add((false, info.Title));
                    }

                    // With no qualifying events, one sample notice row and one sample event row
                    // are shown so the layout can still be previewed.
                    if (rows.Count == 0)
                        rows = new List<(bool, string)>() { (true, StringTable.SampleNoticeTitle()), (false, StringTable.SampleEventTitle()) };

                    for (int i = 0; i < rows.Count; i++)
                    {
                        var row = rows[i];
                        // Rows are 42 units high on a 53-unit pitch, leaving an 11-unit gap
                        // between them.
                        var rowRect = new RectangleF(noticeRect.X, noticeRect.Y + 53 * i * magnification, noticeRect.Width, noticeRect.Height);
                        g.FillRectangle(row.Item1 ? noticeBack : eventBack, rowRect);

                        using (var font = new Font(fontFamily, 11f * magnification))
                        {
                            var centerFormat = StringFoprAnchor(SolsavikAnchorType.MiddleCenter);
                            g.DrawString(row.Item1 ? StringTable.NoticeLabel() : StringTable.GetString229(), font, row.Item1 ? noticeFore : eventFore, new RectangleF(rowRect.X, rowRect.Y, 80f * magnification, rowRect.Height), centerFormat);
                            g.FillRectangle(row.Item1 ? noticeFore : eventFore, new RectangleF(rowRect.X + 80f * magnification, rowRect.Y + 8f * magnification, 2f * magnification, 24f * magnification));
                            g.DrawString(row.Item2, font, Brushes.Black, new RectangleF(rowRect.X + 92f * magnification, rowRect.Y, rowRect.Width - 155f * magnification, rowRect.Height), format);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws controls in list order, each one before its children. This way FindRect's stored
        /// virtual sizes, and the scroll offsets a scroll panel writes, are in place before the
        /// children are measured. clip is the inherited clip box (null means none). Root panels and
        /// scroll panels with ClipChildren on (the default) narrow it for their subtree.
        /// </summary>
        private void DrawControls(Graphics g, List<ControlData> controls, ClipRegion clip)
        {
            var screenSize = panel2.ClientSize;
            float magnification = screenSize.Width >= screenSize.Height ? screenSize.Height / 480f : screenSize.Width / 480f;
            foreach (var control in controls)
            {
                ClipRegion childClip = null;
                // Each control is drawn under its inherited clip, replacing whatever an earlier
                // sibling or child left set.
                if (clip != null)
                    g.SetClip(clip.ToRectangle(), CombineMode.Replace);

                (RectangleF? hTrack, RectangleF? hThumb, RectangleF? vTrack, RectangleF? vThumb) scrollBars = (null, null, null, null);
                // The selected control is drawn at its ResizeBox preview while a handle is being
                // dragged.
                var rect = currentControl == control && resizeHandle != -1 ? ResizeBox(control) : FindRect(control, false);

                // Text uses the system default font family, not the embedded font, at a point size
                // the magnification does not scale. Sizes of 0 or below fall back to 9.
                if (control.type == 1)
                {
                    using (var brush = new SolidBrush(Color.FromArgb(Helpers.GetArg<int>(control, StringTable.GetString234(), -16777216))))
                    {
                        var align = FromAnchorType((SolsavikAnchorType)Helpers.GetArg<int>(control, StringTable.TextAlignKey(), 0));
                        var textFormat = new StringFormat()
                        {
                            Alignment = align.alignment,
                            LineAlignment = align.line,
                            FormatFlags = StringFormatFlags.FitBlackBox
                        };
                        int size = Helpers.GetArg<int>(control, StringTable.TextSizeKey(), 9);
                        size = size <= 0 ? 9 : size;
                        using (var font = new Font(SystemFonts.DefaultFont.FontFamily.Name, size))
                        {
                            g.DrawString(Helpers.GetArg<string>(control, StringTable.GetString208(), StringTable.GetString34()), font, brush, rect, textFormat);
                        }
                    }
                }
                else if (control.type == 3)
                {
                    // Image controls draw their resource image stretched over the rect. With no
                    // image they draw the built-in UISprite nine-sliced with 8-pixel borders as a
                    // placeholder.
                    var asset = Project.instance.GetResource(Helpers.GetArg<string>(control, StringTable.GetString238(), null));
                    if (asset != null && asset.image != null)
                        g.DrawImage(asset.image, rect);
                    else
                        ControlExtensions.DrawNineSlice(g, Properties.Resources.UISprite, Rectangle.Truncate(rect), new Padding(8, 8, 8, 8));
                }
                else if (control.type == 200)
                {
                    // Item cells stretch their background image over the rect, or fill it with
                    // their color, which defaults to opaque dark grey 0xFF262626.
                    var background = Project.instance.GetResource(Helpers.GetArg<string>(control, StringTable.GetString238(), null));
                    if (background != null && background.image != null)
                    {
                        g.DrawImage(background.image, rect, new Rectangle(0, 0, background.image.Width, background.image.Height), GraphicsUnit.Pixel);
                    }
                    else
                    {
                        using (var brush = new SolidBrush(Color.FromArgb(Helpers.GetArg<int>(control, StringTable.GetString234(), -14277082))))
                        {
                            g.FillRectangle(brush, rect);
                        }
                    }

                    // The label child (type 202) shows a number. On daily and connection reward
                    // pages it is the cell's 1-based position among the page's item cells, on
                    // level reward pages the cell's LevelKey arg, and 0 elsewhere. It is formatted
                    // with the page's ItemLabelFormat, and a malformed format falls back to the
                    // bare number; for example, the third daily cell with format "Day {0}" shows
                    // "Day 3".
                    var label = control.children.FirstOrDefault(it => it.type == 202);
                    if (label != null)
                    {
                        var labelRect = FindRect(label, false);
                        int number = 0;
                        switch ((SolsavikEventPageType)currentPage.type)
                        {
                            case SolsavikEventPageType.DailyReward:
                            case SolsavikEventPageType.ConnetionDayReward:
                                number = _itemCells != null ? _itemCells.IndexOf(control) + 1 : 0;
                                break;
                            case SolsavikEventPageType.LevelReward:
                                number = Helpers.GetArg<int>(control, StringTable.LevelKey(), 1);
                                break;
                        }

                        string labelFormat = Helpers.GetArg<string>(currentPage, StringTable.ItemLabelFormatKey(), StringTable.DefaultItemLabelFormat());
                        using (var font = new Font(fontFamily, 9f * magnification))
                        {
                            var centerFormat = StringFoprAnchor(SolsavikAnchorType.MiddleCenter);
                            string text;
                            try
                            {
                                text = string.Format(labelFormat, number);
                            }
                            catch (FormatException)
                            {
                                text = number.ToString();
                            }

                            using (var brush = new SolidBrush(Color.White))
                            {
                                g.DrawString(text, font, brush, labelRect, centerFormat);
                            }
                        }
                    }

                    // The cell's GetString221 value indexes the project's items through
                    // GetAtOrDefault with null as the fallback. When both an item and an icon
                    // child (type 201) exist, the icon rect shows the item image and the cell's
                    // GetString176 count (default 1) at its bottom-right.
                    var item = Helpers.GetAtOrDefault(Project.instance.ProjectData.items, Helpers.GetArg<int>(control, StringTable.GetString221(), -1), (network.TGameItem)null);
                    var icon = control.children.FirstOrDefault(it => it.type == 201);
                    if (item != null && icon != null)
                    {
                        var iconRect = FindRect(icon, false);
                        var itemImage = Project.instance.GetResource(item.imageID);
                        if (itemImage != null && itemImage.image != null)
                            g.DrawImage(itemImage.image, iconRect, new Rectangle(0, 0, itemImage.image.Width, itemImage.image.Height), GraphicsUnit.Pixel);

                        using (var font = new Font(fontFamily, 12f * magnification))
                        {
                            var countFormat = StringFoprAnchor(SolsavikAnchorType.BottomRight);
                            using (var brush = new SolidBrush(Color.White))
                            {
                                g.DrawString(Helpers.GetArg<int>(control, StringTable.GetString176(), 1).ToString(), font, brush, iconRect, countFormat);
                            }
                        }
                    }
                }
                else if (control.type == 203)
                {
                    // Reset buttons can be hidden with their Visible arg. The sample text is their
                    // TextFormat string formatted with 22, or the default reset text when that
                    // format is malformed.
                    if (!Helpers.GetArg<bool>(control, StringTable.VisibleKey(), true))
                        continue;

                    using (Brush brush = new SolidBrush(Color.FromArgb(Helpers.GetArg<int>(control, StringTable.ButtonColorKey(), -14277082))))
                    {
                        g.FillRectangle(brush, rect);
                    }

                    using (var font = new Font(fontFamily, 12f * magnification))
                    {
                        var centerFormat = StringFoprAnchor(SolsavikAnchorType.MiddleCenter);
                        using (var brush = new SolidBrush(Color.White))
                        {
                            string text;
                            try
                            {
                                text = string.Format(Helpers.GetArg<string>(control, StringTable.TextFormatKey(), StringTable.DefaultResetFormat()), 22);
                            }
                            catch (FormatException)
                            {
                                text = StringTable.DefaultResetText();
                            }
                            g.DrawString(text, font, brush, rect, centerFormat);
                        }
                    }
                }
                else if (control.type == 204)
                {
                    // Date info shows the page's inclusive run, from the StartDate arg (converted
                    // to local time, or now when it does not parse) to start plus duration minus 1
                    // days; a 14-day page starting on the 1st reads from the 1st to the 14th. A
                    // malformed TextFormat falls back to both dates joined by DateSeparator.
                    if (!Helpers.GetArg<bool>(control, StringTable.VisibleKey(), true))
                        continue;

                    using (var font = new Font(fontFamily, 12f * magnification))
                    {
                        var leftFormat = StringFoprAnchor(SolsavikAnchorType.MiddleLeft);
                        using (var brush = new SolidBrush(Color.White))
                        {
                            DateTime startDate;
                            if (DateTime.TryParse(Helpers.GetArg<string>(currentPage, StringTable.StartDateKey(), StringTable.GetString34()), out startDate))
                                startDate = startDate.ToLocalTime();
                            else
                                startDate = DateTime.Now;

                            var endDate = startDate.AddDays(Helpers.GetArg<int>(currentPage, StringTable.DurationKey(), 1) - 1);
                            string text;
                            try
                            {
                                text = string.Format(Helpers.GetArg<string>(control, StringTable.TextFormatKey(), StringTable.DefaultDateRangeFormat()), startDate.ToString(StringTable.DateFormat()), endDate.ToString(StringTable.DateFormat()));
                            }
                            catch (FormatException)
                            {
                                text = string.Concat(startDate.ToString(StringTable.DateFormat()), StringTable.DateSeparator(), endDate.ToString(StringTable.DateFormat()));
                            }
                            g.DrawString(text, font, brush, rect, leftFormat);
                        }
                    }
                }
                else if (control.type == 0)
                {
                    // The default 0x00FFFFFF has zero alpha, so a root panel without its own color
                    // is transparent.
                    using (Brush brush = new SolidBrush(Color.FromArgb(Helpers.GetArg<int>(control, StringTable.GetString234(), 16777215))))
                    {
                        g.FillRectangle(brush, rect);
                    }

                    // With ClipChildren on (the default) the subtree is clipped to the root
                    // panel's rect.
                    if (Helpers.GetArg<bool>(control, StringTable.ClipChildrenKey(), true))
                        childClip = ClipRegion.Intersect(clip, new ClipRegion(rect));
                }
                else if (control.type == 5)
                {
                    // Scroll panels use the same transparent default color. The content frame's
                    // rect decides the scroll range, and the scroll percent args decide how far
                    // the children move.
                    int color = Helpers.GetArg<int>(control, StringTable.GetString234(), 16777215);
                    if (color == 16777215)
                        Helpers.SetArg<int>(control, StringTable.GetString234(), 16777215);

                    using (Brush brush = new SolidBrush(Color.FromArgb(color)))
                    {
                        g.FillRectangle(brush, rect);
                        bool horizontal = Helpers.GetArg<bool>(control, StringTable.HorizontalScrollKey(), true);
                        bool vertical = Helpers.GetArg<bool>(control, StringTable.VerticalScrollKey(), true);
                        // A scroll panel without a content frame gets one inserted here, so
                        // painting can add a child to the page data.
                        var frame = control.children.FirstOrDefault(it => it.type == 51);
                        if (frame == null)
                            frame = ForceContentControl(control);

                        var frameRect = FindRect(frame, false);
                        // A bar shows only when its axis scrolls, the bar is requested and the
                        // content frame exceeds the panel. When the other dimension already
                        // overflows, 17 pixels are reserved for the other bar.
                        bool showHorizontal = horizontal && Helpers.GetArg<bool>(control, StringTable.ShowHorizontalBarKey(), false) && (frameRect.Height > rect.Height ? frameRect.Width > rect.Width - 17f : frameRect.Width > rect.Width);
                        bool showVertical = vertical && Helpers.GetArg<bool>(control, StringTable.ShowVerticalBarKey(), false) && (frameRect.Width > rect.Width ? frameRect.Height > rect.Height - 17f : frameRect.Height > rect.Height);
                        // Both view dimensions shrink by 17 only when the vertical bar is shown.
                        float viewWidth = showVertical ? rect.Width - 17f : rect.Width;
                        float viewHeight = showVertical ? rect.Height - 17f : rect.Height;

                        if (horizontal)
                        {
                            // The scroll offset in pixels is (content - view) * percent / 100, so
                            // content 1000 wide with a 600 view at 50% gives 200. It is stored as
                            // ScrollX, which GetNewPoint and UpdateSize subtract for the children.
                            // The thumb length is view squared over content (360), and its
                            // position is (view - thumb) * percent / 100 (120).
                            float percent = Helpers.GetArg<float>(control, StringTable.ScrollXPercentKey(), 0f);
                            float scrollX = (frameRect.Width - viewWidth) * percent / 100f;
                            Helpers.SetArg<float>(control, StringTable.ScrollXKey(), scrollX);
                            if (showHorizontal)
                            {
                                float thumbSize = viewWidth * viewWidth / frameRect.Width;
                                float thumbPos = (viewWidth - thumbSize) * percent / 100f;
                                scrollBars.hTrack = new RectangleF(rect.X, rect.Y + rect.Height - 20f, viewWidth, 20f);
                                scrollBars.hThumb = new RectangleF(rect.X + thumbPos, rect.Y + rect.Height - 20f, thumbSize, 20f);
                            }
                        }

                        if (vertical)
                        {
                            // Vertical scrolling follows the same formulas using ScrollYPercent,
                            // the frame height and viewHeight.
                            float percent = Helpers.GetArg<float>(control, StringTable.ScrollYPercentKey(), 0f);
                            float scrollY = (frameRect.Height - viewHeight) * percent / 100f;
                            Helpers.SetArg<float>(control, StringTable.ScrollYKey(), scrollY);
                            if (showVertical)
                            {
                                float thumbSize = viewHeight * viewHeight / frameRect.Height;
                                float thumbPos = (viewHeight - thumbSize) * percent / 100f;
                                scrollBars.vTrack = new RectangleF(rect.X + rect.Width - 20f, rect.Y, 20f, viewHeight);
                                scrollBars.vThumb = new RectangleF(rect.X + rect.Width - 20f, rect.Y + thumbPos, 20f, thumbSize);
                            }
                        }

                        // The subtree is clipped to the visible view area, excluding the space
                        // reserved for bars.
                        if (Helpers.GetArg<bool>(control, StringTable.ClipChildrenKey(), true))
                            childClip = ClipRegion.Intersect(clip, new ClipRegion(rect.X, rect.Y, viewWidth, viewHeight));
                    }
                }

                // The clip is cleared before recursing; each child sets its own from the childClip
                // passed down.
                g.ResetClip();
                if (control.type == 0 || control.type == 5)
                {
                    if (Helpers.GetArg<bool>(control, StringTable.ClipChildrenKey(), true))
                        childClip = ClipRegion.Intersect(clip, new ClipRegion(rect));
                }

                // Controls that do not clip pass their inherited clip to their children unchanged.
                if (childClip == null)
                    childClip = clip;

                DrawControls(g, control.children, childClip);

                // Scroll bars are painted after the children so they sit on top, under the panel's
                // own inherited clip.
                if (control.type == 5)
                {
                    if (clip != null)
                        g.SetClip(clip.ToRectangle(), CombineMode.Replace);

                    using (Brush track = new SolidBrush(Color.LightGray))
                    using (Brush thumb = new SolidBrush(Color.White))
                    {
                        if (Helpers.GetArg<bool>(control, StringTable.ShowHorizontalBarKey(), false))
                        {
                            if (scrollBars.hTrack.HasValue)
                                g.FillRectangle(track, scrollBars.hTrack.Value);
                            if (scrollBars.hThumb.HasValue)
                                g.FillRectangle(thumb, scrollBars.hThumb.Value);
                        }

                        if (Helpers.GetArg<bool>(control, StringTable.ShowVerticalBarKey(), false))
                        {
                            if (scrollBars.vTrack.HasValue)
                                g.FillRectangle(track, scrollBars.vTrack.Value);
                            if (scrollBars.vThumb.HasValue)
                                g.FillRectangle(thumb, scrollBars.vThumb.Value);
                        }
                    }
                    g.ResetClip();
                }

                // Content frames get a dashed white outline to show the scrollable area.
                if (control.type == 51)
                {
                    using (var pen = new Pen(Color.White))
                    {
                        pen.DashStyle = DashStyle.Dash;
                        g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the header, then the control tree (fixed pages excepted), then the selection
        /// outline with its eight handles. A null page only fills the area with the canvas
        /// background.
        /// </summary>
        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            if (currentPage == null)
            {
                using (var brush = new SolidBrush(Color.FromArgb(55, 55, 57)))
                {
                    e.Graphics.FillRectangle(brush, e.ClipRectangle);
                }
                return;
            }

            var g = e.Graphics;
            DrawHeader(g);
            if (!superPages.Contains((SolsavikEventPageType)currentPage.type))
                DrawControls(g, currentPage.controls, null);

            if (currentControl != null)
            {
                var rect = resizeHandle != -1 ? ResizeBox(currentControl) : FindRect(currentControl, false);
                // During a drag the yellow preview keeps the control's size but sits at the drag
                // position; otherwise the red outline marks the current rect.
                if (dragPosition.HasValue)
                    g.DrawRectangle(Pens.Yellow, dragPosition.Value.X, dragPosition.Value.Y, rect.Width, rect.Height);
                else
                    g.DrawRectangle(Pens.Red, rect.X, rect.Y, rect.Width, rect.Height);

                for (int i = 0; i < 8; i++)
                {
                    g.DrawRectangle(Pens.Black, drawHandle(rect, i, 0f, 0f));
                }
            }
        }

        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                controlMenu.Show(panel2, new Point(e.X, e.Y));
                return;
            }

            if (e.Button != MouseButtons.Left)
                return;

            // Each left press starts a fresh gesture: both points are set to the press point, and
            // there is no drag or resize.
            resizePivot = resizePoint = new Point(e.X, e.Y);
            dragPosition = null;
            resizeHandle = -1;
            if (currentPage != null)
            {
                if (currentControl != null)
                {
                    // A press on a handle of the selected control starts a resize, even when the
                    // handle lies outside the control.
                    for (int i = 0; i < 8; i++)
                    {
                        if (drawHandle(currentControl, i, 0f, 0f).Contains(resizePivot))
                        {
                            resizeHandle = i;
                            Refresh();
                            return;
                        }
                    }
                }

                // Remembered so MouseUp can tell that the press hit the control that was already
                // selected.
                lastSelectedControl = currentControl;
                if (currentControl != null)
                {
                    // A press inside the selected control keeps it selected so it can be dragged;
                    // only presses outside it pick a new control through selector.
                    if (!FindRect(currentControl, false).Contains(resizePoint))
                        currentControl = selector(resizePivot);
                }
                else
                {
                    currentControl = selector(resizePivot);
                }

                if (currentControl != null)
                {
                    var location = GetNewPoint(currentControl);
                    // Kept so MouseMove can place the dragged box with the grip point under the
                    // cursor.
                    dragOffset = new Point(e.X - (int)location.X, e.Y - (int)location.Y);
                    for (int i = 0; i < 8; i++)
                    {
                        if (drawHandle(currentControl, i, 0f, 0f).Contains(resizePivot))
                        {
                            resizeHandle = i;
                            Refresh();
                            return;
                        }
                    }
                }
            }

            // With nothing selected, presses in the page list strip switch pages. The hit test
            // uses the unscaled HEADER_HEIGHT, PAGE_HEIGHT and PAGELIST_WIDTH, which match the
            // drawn rows at magnification 1. Example: Y = 130 gives row (130-48)/70 = 1, the
            // second activated page, and setting cbPage.SelectedIndex switches to it through
            // cbPage_SelectedIndexChanged.
            if (currentControl == null)
            {
                var pageListRect = new RectangleF(0f, 0f, PAGELIST_WIDTH, panel2.ClientSize.Height);
                if (pageListRect.Contains(new Point(e.X, e.Y)))
                {
                    var activePages = pageList2.Where(it => it.activated).ToList();
                    int row = e.Y < HEADER_HEIGHT ? -1 : (e.Y - HEADER_HEIGHT) / PAGE_HEIGHT;
                    var page = activePages.Count > row && row >= 0 ? activePages[row] : null;
                    if (page != null)
                        cbPage.SelectedIndex = pageList2.IndexOf(page);
                }
            }

            Refresh();
        }

        /// <summary>
        /// Root panels (type 0) are never dragged or resized.
        /// </summary>
        private void panel2_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (currentControl == null || currentControl.type == 0)
                    return;

                // Edge handles 1 and 6 change only the height and handles 3 and 4 only the width,
                // so the other coordinate is pinned to the press point.
                resizePoint = new Point(e.X, e.Y);
                if (resizeHandle != -1)
                {
                    if (resizeHandle == 1 || resizeHandle == 6)
                        resizePoint.X = resizePivot.X;
                    else if (resizeHandle == 3 || resizeHandle == 4)
                        resizePoint.Y = resizePivot.Y;
                }
                else
                {
                    // Any other left-button move is a drag, and its preview position is the cursor
                    // minus dragOffset.
                    dragPosition = new PointF(e.X - dragOffset.X, e.Y - dragOffset.Y);
                }

                panel2.Invalidate();
            }
        }

        /// <summary>
        /// Commits the gesture started in MouseDown: a click cycles the selection, a handle drag
        /// resizes and a body drag moves or reparents. Every path clears dragPosition and
        /// resizeHandle.
        /// </summary>
        private void panel2_MouseUp(object sender, MouseEventArgs e)
        {
            if (currentControl == null)
            {
                dragPosition = null;
                resizeHandle = -1;
                return;
            }

            // Under about 3.2 pixels of travel (squared distance under 10) counts as a click. A
            // click on the control that was already selected steps selector to the next
            // overlapping control.
            if ((resizePivot.X - e.X) * (resizePivot.X - e.X) + (resizePivot.Y - e.Y) * (resizePivot.Y - e.Y) < 10)
            {
                if (lastSelectedControl == currentControl)
                    currentControl = selector(new Point(e.X, e.Y));

                dragPosition = null;
                resizeHandle = -1;
                Refresh();
                return;
            }

            // The TreeChange is created before the layout is written so it captures the old state.
            // ResolveEntries then takes the new state before the change is recorded.
            if (resizeHandle != -1)
            {
                var parent = FindControl(currentControl, null, null, false);
                var change = new TreeChange(Element.Resize, currentPage.controls, currentControl);
                var target = currentControl;
                var rect = UpdateSize(ResizeBox(target), target, parent);
                MovePosition(currentControl, rect);
                change.ResolveEntries(parent);
                currentPageRect.Record(change);
            }
            else if (currentControl.type != 0 && dragPosition.HasValue)
            {
                // Only a move that actually changed something is recorded, so a drag that finds no
                // target leaves the undo history untouched.
                bool moved = false;
                var change = new TreeChange(Element.Move, currentPage.controls, currentControl);
                var currentRect = FindRect(currentControl, false);
                var region = new ClipRegion(dragPosition.Value.X, dragPosition.Value.Y, currentRect.Width, currentRect.Height);
                // On fixed pages, and for childedControls types, the control keeps its parent and
                // only its position changes. A top-level control is converted relative to the
                // canvas.
                if (superPages.Contains((SolsavikEventPageType)currentPage.type) || childedControls.Contains((SolsavikControlType)currentControl.type))
                {
                    var parent = FindControl(currentControl, null, null, false);
                    if (parent != null)
                    {
                        MoveControl(currentControl, parent, region);
                        change.ResolveEntries(parent);
                    }
                    else
                    {
                        var rect = region.ToRectangle();
                        var newRect = UpdateSize(rect, currentControl, null);
                        MovePosition(currentControl, newRect);
                        change.ResolveEntries(null);
                    }
                    moved = true;
                }
                else
                {
                    // Other controls drop into the first control under the mouse that is neither
                    // the control itself nor in its subtree; since _allControls is breadth-first,
                    // shallower containers win. When nothing qualifies, nothing changes and the
                    // drag is discarded.
                    foreach (var target in _allControls)
                    {
                        if (target == currentControl)
                            continue;

                        if (FindRect(target, false).Contains(e.X, e.Y) && !IsParentControl(currentControl, target))
                        {
                            MoveControl(currentControl, target, region);
                            change.ResolveEntries(target);
                            moved = true;
                            break;
                        }
                    }
                }

                if (moved)
                    currentPageRect.Record(change);
            }

            dragPosition = null;
            resizeHandle = -1;
            Refresh();
        }

        /// <summary>
        /// Scrolls only a selected scroll panel that has vertical scrolling enabled. One standard
        /// wheel notch (delta 120) changes ScrollYPercent by 4, with wheel-up decreasing it,
        /// clamped to 0 to 100. The next paint turns the percent into a pixel offset.
        /// </summary>
        private void panel2_MouseWheel(object sender, MouseEventArgs e)
        {
            if (currentControl == null || currentControl.type != 5 || !Helpers.GetArg<bool>(currentControl, StringTable.VerticalScrollKey(), false))
                return;

            int delta = e.Delta / 30;
            int oldValue = Helpers.GetArg<int>(currentControl, StringTable.ScrollYPercentKey(), 0);
            int newValue = oldValue - delta;
            newValue = newValue > 100 ? 100 : newValue < 0 ? 0 : newValue;
            if (oldValue != newValue)
            {
                Helpers.SetArg<int>(currentControl, StringTable.ScrollYPercentKey(), newValue);
                Refresh();
            }
        }

        /// <summary>
        /// Releasing an arrow key ends the acceleration run used by MoveByKey and ResizeByKey.
        /// </summary>
        private void panel2_KeyUp(object sender, KeyEventArgs e)
        {
            if (new List<Keys>() { Keys.Left, Keys.Right, Keys.Up, Keys.Down }.Contains(e.KeyCode))
                keyRepeatCount = 0u;
        }

        /// <summary>
        /// Plain arrows nudge the selected control on any page. The delete, clipboard and duplicate
        /// shortcuts apply only off the fixed pages. Ctrl+V here pastes as a sibling of the
        /// selection, while the tree pastes as a child.
        /// </summary>
        private void panel2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            var arrows = new List<Keys>() { Keys.Left, Keys.Right, Keys.Up, Keys.Down };
            if (!e.Shift && arrows.Contains(e.KeyCode))
                MoveByKey(e.KeyCode);

            if (superPages.Contains((SolsavikEventPageType)currentPage.type))
                return;

            if (e.KeyCode == Keys.Delete)
            {
                Delete_Click(null, null);
                return;
            }
            if (e.Control && e.KeyCode == Keys.C)
            {
                Copy_Click(null, null);
                return;
            }
            if (e.Control && e.KeyCode == Keys.V)
            {
                PasteSibling();
                return;
            }
            if (e.Control && e.KeyCode == Keys.X)
            {
                Cut_Click(null, null);
                return;
            }
            if (e.Control && e.KeyCode == Keys.D)
            {
                Duplicate_Click(null, null);
            }
        }

        /// <summary>
        /// While the canvas has focus, Shift+arrow resizes the selection. Returning true consumes
        /// the key so it does not reach focus navigation.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ActiveControl == panel2)
            {
                switch (keyData)
                {
                    case Keys.Shift | Keys.Left:
                    case Keys.Shift | Keys.Right:
                    case Keys.Shift | Keys.Up:
                    case Keys.Shift | Keys.Down:
                        ResizeByKey(keyData);
                        return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Steps accelerate with repeated presses: presses 1 to 14 change the size by 1 stored
        /// unit, 15 to 29 by 5, and from 30 on by 20, until an arrow key is released.
        /// </summary>
        private void ResizeByKey(Keys keys)
        {
            if (currentControl == null)
                return;

            keyRepeatCount++;
            int step = keyRepeatCount < 15u ? 1 : keyRepeatCount < 30u ? 5 : 20;
            float width = 0f;
            float height = 0f;
            switch (keys)
            {
                case Keys.Shift | Keys.Down:
                    height = step;
                    break;
                case Keys.Shift | Keys.Up:
                    height = -1 * step;
                    break;
                case Keys.Shift | Keys.Left:
                    width = -1 * step;
                    break;
                case Keys.Shift | Keys.Right:
                    width = step;
                    break;
            }

            OffsetPosition(currentControl, 0f, 0f, width, height);
            Refresh();
        }

        /// <summary>
        /// Uses the same accelerating steps as ResizeByKey in stored units. A Move change is built
        /// before the offset and resolved at page level afterwards.
        /// </summary>
        private void MoveByKey(Keys keys)
        {
            if (currentControl == null)
                return;

            keyRepeatCount++;
            int step = keyRepeatCount < 15u ? 1 : keyRepeatCount < 30u ? 5 : 20;
            float x = 0f;
            float y = 0f;
            switch (keys)
            {
                case Keys.Right:
                    x = step;
                    break;
                case Keys.Left:
                    x = -1 * step;
                    break;
                case Keys.Down:
                    y = step;
                    break;
                case Keys.Up:
                    y = -1 * step;
                    break;
            }

            var change = new TreeChange(Element.Move, currentPage.controls, currentControl);
            OffsetPosition(currentControl, x, y, 0f, 0f);
            change.ResolveEntries(null);
            currentPageRect.Record(change);
            Refresh();
        }

        /// <summary>
        /// Replaces the current page's undo history with a fresh one built from its present
        /// controls, and clears the selection and the click-cycle state.
        /// </summary>
        private void ClearHistory_Click(object sender, EventArgs e)
        {
            pageRects[currentPage] = new UndoHistory(currentPage.controls);
            currentPageRect = pageRects[currentPage];
            currentControl = null;
            selectPath = null;
            clearCache = true;
            Refresh();
        }

        /// <summary>
        /// Puts the selected control on the clipboard as Base64 text under a private format, which
        /// both paste paths read back.
        /// </summary>
        private void Copy_Click(object sender, EventArgs e)
        {
            if (currentControl == null)
                return;

            if (childedControls.Contains((SolsavikControlType)currentControl.type))
                return;

            Clipboard.SetData(StringTable.ClipboardFormat(), Helpers.SerializeToBase64(currentControl, false));
        }

        /// <summary>
        /// The change is recorded before the control is removed from its parent or page, so it
        /// still sees the control in its place.
        /// </summary>
        private void Cut_Click(object sender, EventArgs e)
        {
            if (currentControl == null)
                return;

            if (childedControls.Contains((SolsavikControlType)currentControl.type))
                return;

            Clipboard.SetData(StringTable.ClipboardFormat(), Helpers.SerializeToBase64(currentControl, false));
            var parent = FindControl(currentControl, null, null, false);
            var change = new TreeChange(Element.Cut, currentPage.controls, currentControl);
            currentPageRect.Record(change);
            if (parent != null)
                parent.children.Remove(currentControl);
            else
                currentPage?.controls.Remove(currentControl);

            Refresh();
        }

        /// <summary>
        /// Pastes as a child of the selected control, or at page level when nothing is selected,
        /// and selects the pasted control. Any exception, such as an empty clipboard or data of
        /// another type, abandons the paste without a message.
        /// </summary>
        private void Paste_Click(object sender, EventArgs e)
        {
            try
            {
                var control = Helpers.DeserializeFromBase64<ControlData>((string)Clipboard.GetData(StringTable.ClipboardFormat()), false);
                if (control == null)
                    return;

                if (currentControl != null)
                    currentControl.children.Add(control);
                else
                    currentPage?.controls.Add(control);

                var change = new TreeChange(Element.Paste, currentPage.controls, control);
                currentPageRect.Record(change);
                currentControl = control;
                Refresh();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as Paste_Click, but the control goes next to the selection under the same parent,
        /// or at page level when nothing is selected or the selection is top-level.
        /// </summary>
        private void PasteSibling()
        {
            try
            {
                var control = Helpers.DeserializeFromBase64<ControlData>((string)Clipboard.GetData(StringTable.ClipboardFormat()), false);
                if (control == null)
                    return;

                var parent = currentControl != null ? FindControl(currentControl, null, null, false) : null;
                if (parent != null)
                    parent.children.Add(control);
                else
                    currentPage?.controls.Add(control);

                var change = new TreeChange(Element.Paste, currentPage.controls, control);
                currentPageRect.Record(change);
                currentControl = control;
                Refresh();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the selection and selects the control now at the same index, clamped to the last
        /// one. Example: deleting index 2 of 3 children leaves 2 and selects index 1. When no
        /// siblings remain, the parent is selected, and at page level the selection becomes null.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            if (currentPage == null || currentControl == null)
                return;

            if (forceDrags.Contains((SolsavikControlType)currentControl.type))
                return;

            var target = currentControl;
            var parent = FindControl(currentControl, null, null, false);
            var change = new TreeChange(Element.Delete, currentPage.controls, currentControl);
            currentPageRect.Record(change);
            if (parent != null)
            {
                int index = parent.children.IndexOf(target);
                parent.children.Remove(target);
                currentControl = Helpers.GetAtOrDefault(parent.children, Math.Max(0, Math.Min(parent.children.Count - 1, index)), (ControlData)null);
                if (currentControl == null)
                    currentControl = parent;
            }
            else
            {
                int index = currentPage.controls.IndexOf(target);
                currentPage.controls.Remove(target);
                currentControl = Helpers.GetAtOrDefault(currentPage.controls, Math.Max(0, Math.Min(currentPage.controls.Count - 1, index)), (ControlData)null);
            }

            Refresh();
        }

        /// <summary>
        /// Appends a deep clone of the selection to the same parent, or to the page, selects the
        /// clone and records it as a Paste change.
        /// </summary>
        private void Duplicate_Click(object sender, EventArgs e)
        {
            if (currentControl == null || currentPage == null)
                return;

            if (forceDrags.Contains((SolsavikControlType)currentControl.type))
                return;

            var copy = Helpers.DeepCloneMessage(currentControl);
            var parent = FindControl(currentControl, null, null, false);
            if (parent != null)
                parent.children.Add(currentControl = copy);
            else
                currentPage.controls.Add(currentControl = copy);

            var change = new TreeChange(Element.Paste, currentPage.controls, copy);
            currentPageRect.Record(change);
            Refresh();
        }

        /// <summary>
        /// Shortcut handling for the tree, matching the canvas except that Ctrl+V pastes as a child
        /// of the selection.
        /// </summary>
        private void pageList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (superPages.Contains((SolsavikEventPageType)currentPage.type))
                return;

            if (e.KeyCode == Keys.Delete)
            {
                Delete_Click(null, null);
                return;
            }
            if (e.Control && e.KeyCode == Keys.C)
            {
                Copy_Click(null, null);
                return;
            }
            if (e.Control && e.KeyCode == Keys.V)
            {
                Paste_Click(null, null);
                return;
            }
            if (e.Control && e.KeyCode == Keys.X)
            {
                Cut_Click(null, null);
                return;
            }
            if (e.Control && e.KeyCode == Keys.D)
            {
                Duplicate_Click(null, null);
            }
        }

        /// <summary>
        /// Only a non-null selection is taken. A page node leaves currentControl null through the
        /// as-cast, which selects the page itself.
        /// </summary>
        private void pageList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pageList.SelectedObject != null)
            {
                currentControl = pageList.SelectedObject as ControlData;
                Refresh();
            }
        }

        /// <summary>
        /// Right-click first selects the row under the cursor. Normal pages then get the control
        /// menu, and fixed pages get the page menu with Clear History.
        /// </summary>
        private void pageList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                OLVColumn column;
                pageList.SelectedObject = pageList.GetItemAt(e.X, e.Y, out column)?.RowObject;
                if (!superPages.Contains((SolsavikEventPageType)currentPage.type))
                    controlMenu.Show(pageList, new Point(e.X, e.Y));
                else
                    pageMenu.Show(pageList, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Switches to the chosen page and its undo history, and clears the selection and the
        /// click-cycle state.
        /// </summary>
        private void cbPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            currentPage = cbPage.SelectedValue as EventPageData;
            currentPageRect = pageRects[currentPage];
            currentControl = null;
            selectPath = null;
            Refresh();
        }

        /// <summary>
        /// Lets the user pick a page type other than the fixed ones, builds its default page with
        /// Page and gives it an undo history.
        /// </summary>
        private void AddPage_Click(object sender, EventArgs e)
        {
            var pageTypes = new List<NameData<SolsavikEventPageType>>();
            foreach (var type in Enum.GetValues(typeof(SolsavikEventPageType)).Cast<SolsavikEventPageType>())
            {
                if (!superPages.Contains(type))
                    pageTypes.Add(new NameData<SolsavikEventPageType>(Properties.Strings.ResourceManager.GetString(StringTable.PageTypeResourcePrefix() + type.ToString()), type));
            }

            int index = 0;
            if (EditorState.PromptComboBox<SolsavikEventPageType>(Properties.Strings.EventPage_Add, pageTypes, ref index) == DialogResult.OK)
            {
                var page = Page(pageTypes[index].data);
                if (page != null)
                {
                    pageList2.Add(page);
                    pageRects.Add(page, new UndoHistory(page.controls));
                    currentPage = cbPage.SelectedValue as EventPageData;
                    currentPageRect = pageRects[currentPage];
                    currentControl = null;
                    selectPath = null;
                    clearCache = true;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Handles edits from both grid wrappers. Page edits are checked against the snapshot taken
        /// at open. Control edits are recorded as Modify changes so they can be undone.
        /// </summary>
        private void pageProperties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (typeof(TGameEventPageWrapper).IsAssignableFrom(pageProperties.SelectedObject.GetType()))
            {
                string label = e.ChangedItem.Label;
                if (label == StringTable.ActivatedLabel())
                {
                    Refresh();
                    return;
                }

                // These labels change what the header, the page list or the cell labels show, so
                // the views are rebuilt.
                if (label == StringTable.TitleKey() || label == StringTable.IsVisibleKey() || label == StringTable.ItemLabelFormatKey())
                    Refresh();

                if (label == StringTable.StartDateKey())
                {
                    var oldValue = e.OldValue as DateTime?;
                    var newValue = e.ChangedItem.Value as DateTime?;
                    var cached = pages.FirstOrDefault(it => it.id == currentPage.id);
                    // A loaded page's start date cannot change once its snapshot start has passed.
                    // The edit is reverted by writing the old value through the wrapper property
                    // named like the grid label. The user may instead duplicate the page with
                    // PageListAdd, which starts the copy today.
                    if (oldValue.HasValue && newValue.HasValue && oldValue.Value != newValue.Value && cached != null
                        && DateTime.TryParse(Helpers.GetArg<string>(cached, StringTable.StartDateKey(), null), out var startDate) && startDate <= DateTime.UtcNow)
                    {
                        pageProperties.SelectedObject.GetType().GetProperty(label, BindingFlags.Instance | BindingFlags.Public).SetValue(pageProperties.SelectedObject, oldValue.Value, null);
                        if (MessageBox.Show(this, Properties.Strings.EventPage_StartDate_Ineditable + Environment.NewLine + Properties.Strings.EventPage_Duplicate_Page, ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            PageListAdd(currentPage);
                            Refresh();
                        }
                        return;
                    }
                    Refresh();
                }

                if (label == StringTable.DurationLabel())
                {
                    var oldValue = e.OldValue as int?;
                    var newValue = e.ChangedItem.Value as int?;
                    if (oldValue.HasValue && newValue.HasValue)
                    {
                        var cached = pages.FirstOrDefault(it => it.id == currentPage.id);
                        int oldDuration = oldValue.Value;
                        int newDuration = newValue.Value;
                        // Only pages with a server id (above 0) that were loaded at open and have
                        // a parsable snapshot start are restricted.
                        if (currentPage.id > 0 && cached != null && DateTime.TryParse(Helpers.GetArg<string>(cached, StringTable.StartDateKey(), null), out var startDate))
                        {
                            int cachedDuration = Helpers.GetArg<int>(cached, StringTable.DurationKey(), 1);
                            // Once the snapshot run has ended (start plus snapshot duration is in
                            // the past), any duration change is reverted. Example: a 7-day page
                            // that started 10 days ago is locked.
                            if (cachedDuration != newDuration && startDate.AddDays(cachedDuration) <= DateTime.UtcNow)
                            {
                                pageProperties.SelectedObject.GetType().GetProperty(label, BindingFlags.Instance | BindingFlags.Public).SetValue(pageProperties.SelectedObject, oldDuration, null);
                                if (MessageBox.Show(this, Properties.Strings.EventPage_Duration_Ineditable + Environment.NewLine + Properties.Strings.EventPage_Duplicate_Page, ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                {
                                    PageListAdd(currentPage);
                                    Refresh();
                                }
                                return;
                            }

                            // A running page may be lengthened but not shortened. Example: started
                            // 3 days ago with 7 days, 5 is reverted and 10 is accepted.
                            if (Helpers.GetArg<int>(cached, StringTable.DurationKey(), 1) > newDuration && startDate <= DateTime.UtcNow)
                            {
                                pageProperties.SelectedObject.GetType().GetProperty(label, BindingFlags.Instance | BindingFlags.Public).SetValue(pageProperties.SelectedObject, oldDuration, null);
                                if (MessageBox.Show(this, Properties.Strings.EventPage_Duration_No_Decrease + Environment.NewLine + Properties.Strings.EventPage_Duplicate_Page, ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                                {
                                    PageListAdd(currentPage);
                                    Refresh();
                                }
                                return;
                            }
                        }
                    }
                    Refresh();
                }

                clearCache = true;
                return;
            }

            // For control edits, the grid has already written the new value.
            var previousValue = e.OldValue;
            var wrapper = pageProperties.SelectedObject as TGameLayoutControlWrapper;
            var property = wrapper.GetType().GetProperty(e.ChangedItem.Label, BindingFlags.Instance | BindingFlags.Public);
            if (property != null && property.CanWrite)
            {
                var imageLabels = new List<string>()
                {
                    StringTable.ImagePropertyLabel1(),
                    StringTable.ImagePropertyLabel2(),
                    StringTable.ImagePropertyLabel3(),
                    StringTable.ImagePropertyLabel4()
                };
                string changedLabel = e.ChangedItem.Label;
                object currentValue = property.GetValue(wrapper);
                // Image properties show a name in the grid and store a resource Id. Both names are
                // looked up as image resources, and their Ids, or null when not found, are what
                // gets written.
                if (imageLabels.Contains(changedLabel))
                {
                    var oldImage = Project.instance.FindResource(StringTable.ImageResourceType(), previousValue.ToString());
                    var newImage = Project.instance.FindResource(StringTable.ImageResourceType(), currentValue.ToString());
                    property.SetValue(wrapper, oldImage?.Id, null);
                    var change = new TreeChange(Element.Modify, currentPage.controls, wrapper.GetControl());
                    property.SetValue(wrapper, newImage?.Id, null);
                    change.ResolveEntries(null);
                    currentPageRect.Record(change);
                }
                else
                {
                    // To give the TreeChange a before state, the old value is written back, the
                    // change is built, the new value is written again, and the change then
                    // resolves its after state.
                    property.SetValue(wrapper, previousValue, null);
                    var change = new TreeChange(Element.Modify, currentPage.controls, wrapper.GetControl());
                    property.SetValue(wrapper, currentValue, null);
                    change.ResolveEntries(null);
                    currentPageRect.Record(change);
                }
            }

            Refresh();
        }

        /// <summary>
        /// The form sees keys first because KeyPreview is on. Ctrl+Shift+Z is tested first because
        /// the Ctrl+Z test would also match it.
        /// </summary>
        private void EventManagerDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift && e.Control && e.KeyCode == Keys.Z)
            {
                // While a grid cell editor is active the shortcut is left alone, so it acts on the
                // text being edited.
                if (pageProperties.ActiveControl?.GetType().Name == StringTable.GridEditorTypeName())
                    return;

                if (currentPageRect.canRedo)
                    currentControl = currentPageRect.Redo();

                Refresh();
                return;
            }

            if (e.Control && e.KeyCode == Keys.Z)
            {
                if (pageProperties.ActiveControl?.GetType().Name == StringTable.GridEditorTypeName())
                    return;

                if (currentPageRect.canUndo)
                    currentControl = currentPageRect.Undo();

                Refresh();
            }
        }

        /// <summary>
        /// Asks before every close except the one that follows a successful upload.
        /// </summary>
        private void EventManagerDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (skipCloseConfirm)
                return;

            var result = MessageBox.Show(this, Properties.Strings.EventPage_Close_Confirm + Environment.NewLine + Properties.Strings.EventPage_Close_Desc, Properties.Strings.Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.No)
                e.Cancel = true;
        }

        /// <summary>
        /// Delete on the page list removes the current page, except for the fixed pages.
        /// </summary>
        private void cbPage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
                return;

            if (superPages.Contains((SolsavikEventPageType)currentPage.type))
                return;

            // A server page that is running now, with start at or before now and start plus
            // duration after now, cannot be deleted. Example: started yesterday with 7 days, it is
            // refused.
            if (currentPage.id > 0 && DateTime.TryParse(Helpers.GetArg<string>(currentPage, StringTable.StartDateKey(), null), out var startDate))
            {
                int duration = Helpers.GetArg<int>(currentPage, StringTable.DurationKey(), 1);
                var endDate = startDate.AddDays(duration);
                if (startDate <= DateTime.UtcNow && endDate > DateTime.UtcNow)
                {
                    MessageBox.Show(this, Properties.Strings.EventPage_Undeletable, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // After confirmation, with more than one page present, the page at the same index (or
            // the last page) becomes current along with its history.
            if (MessageBox.Show(this, string.Format(Properties.Strings.Alert_DeleteLayout, currentPage.title), Properties.Strings.Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes && pageList2.Count > 1)
            {
                int index = pageList2.IndexOf(currentPage);
                pageList2.Remove(currentPage);
                pageRects.Remove(currentPage);
                if (index >= pageList2.Count)
                    currentPage = pageList2.Last();
                else
                    currentPage = pageList2[index];
                currentPageRect = pageRects[currentPage];

                Refresh();
            }
        }

        /// <summary>
        /// Orientation being previewed. ControlLayout, MovePosition and OffsetPosition use the
        /// Landscape* args of rotated controls when it is true.
        /// </summary>
        private bool pageLandscape;

        private void rbHVertical_CheckedChanged(object sender, EventArgs e)
        {
            // Previews the orientation opposite to the project's on an 800x480 canvas.
            pageLandscape = !projectLandscape;
            Size = new System.Drawing.Size(header_close_width + 800, header_close_height + 480);
            Refresh();
        }

        private void rbVertical_CheckedChanged(object sender, EventArgs e)
        {
            // Previews the project orientation on a 480x800 canvas.
            pageLandscape = projectLandscape;
            Size = new System.Drawing.Size(header_close_width + 480, header_close_height + 800);
            Refresh();
        }

        #region page_spec_general

        /// <summary>
        /// Swaps a rotated control's plain layout with its Landscape* args, so the set that applied
        /// to the other orientation becomes the plain one. Every Landscape* value is read first,
        /// with the plain field as the fallback, before anything is overwritten; writing first
        /// would lose those values.
        /// </summary>
        private void PageRectConvert(ControlData r)
        {
            if (!r.specifyRotated) return;

            var anchor = Helpers.GetArg<uint>(r, StringTable.LandscapeAnchorKey(), r.anchor);
            var pivotX = Helpers.GetArg<float>(r, StringTable.LandscapePivotXKey(), r.pivotX);
            var pivotY = Helpers.GetArg<float>(r, StringTable.LandscapePivotYKey(), r.pivotY);
            var x = Helpers.GetArg<float>(r, StringTable.LandscapeXKey(), r.x);
            var isXPercent = Helpers.GetArg<bool>(r, StringTable.LandscapeIsXPercentKey(), r.isXPercent);
            var y = Helpers.GetArg<float>(r, StringTable.LandscapeYKey(), r.y);
            var isYPercent = Helpers.GetArg<bool>(r, StringTable.LandscapeIsYPercentKey(), r.isYPercent);
            var width = Helpers.GetArg<float>(r, StringTable.LandscapeWidthKey(), r.width);
            var isWidthPercent = Helpers.GetArg<bool>(r, StringTable.LandscapeIsWidthPercentKey(), r.isWidthPercent);
            var height = Helpers.GetArg<float>(r, StringTable.LandscapeHeightKey(), r.height);
            var isHeightPercent = Helpers.GetArg<bool>(r, StringTable.LandscapeIsHeightPercentKey(), r.isHeightPercent);

            Helpers.SetArg<uint>(r, StringTable.LandscapeAnchorKey(), r.anchor);
            Helpers.SetArg<float>(r, StringTable.LandscapePivotXKey(), r.pivotX);
            Helpers.SetArg<float>(r, StringTable.LandscapePivotYKey(), r.pivotY);
            Helpers.SetArg<float>(r, StringTable.LandscapeXKey(), r.x);
            Helpers.SetArg<bool>(r, StringTable.LandscapeIsXPercentKey(), r.isXPercent);
            Helpers.SetArg<float>(r, StringTable.LandscapeYKey(), r.y);
            Helpers.SetArg<bool>(r, StringTable.LandscapeIsYPercentKey(), r.isYPercent);
            Helpers.SetArg<float>(r, StringTable.LandscapeWidthKey(), r.width);
            Helpers.SetArg<bool>(r, StringTable.LandscapeIsWidthPercentKey(), r.isWidthPercent);
            Helpers.SetArg<float>(r, StringTable.LandscapeHeightKey(), r.height);
            Helpers.SetArg<bool>(r, StringTable.LandscapeIsHeightPercentKey(), r.isHeightPercent);
            r.anchor = anchor;
            r.pivotX = pivotX;
            r.pivotY = pivotY;
            r.x = x;
            r.isXPercent = isXPercent;
            r.y = y;
            r.isYPercent = isYPercent;
            r.width = width;
            r.isWidthPercent = isWidthPercent;
            r.height = height;
            r.isHeightPercent = isHeightPercent;
        }

        private void MovePosition(ControlData r, RectangleF rect)
        {
            // Writes into whichever set the preview uses: Landscape* args for rotated controls in
            // landscape preview, and plain fields otherwise. Anchor, pivot and percent flags stay
            // as they are, so rect must already be in the units those flags select, as UpdateSize
            // returns it.
            if (pageLandscape && r.specifyRotated)
            {
                Helpers.SetArg<float>(r, StringTable.LandscapeXKey(), rect.X);
                Helpers.SetArg<float>(r, StringTable.LandscapeYKey(), rect.Y);
                Helpers.SetArg<float>(r, StringTable.LandscapeWidthKey(), rect.Width);
                Helpers.SetArg<float>(r, StringTable.LandscapeHeightKey(), rect.Height);
                return;
            }

            r.x = rect.X;
            r.y = rect.Y;
            r.width = rect.Width;
            r.height = rect.Height;
        }

        /// <summary>
        /// Adds deltas in stored units to the same set MovePosition writes. Zero deltas leave a
        /// value untouched, and width and height never go below 0.
        /// </summary>
        private void OffsetPosition(ControlData r, float x, float y, float width, float height)
        {
            if (pageLandscape && r.specifyRotated)
            {
                if (x != 0)
                {
                    Helpers.SetArg<float>(r, StringTable.LandscapeXKey(), Helpers.GetArg<float>(r, StringTable.LandscapeXKey(), r.x) + x);
                }
                if (y != 0)
                {
                    Helpers.SetArg<float>(r, StringTable.LandscapeYKey(), Helpers.GetArg<float>(r, StringTable.LandscapeYKey(), r.y) + y);
                }
                if (width != 0)
                {
                    var lwidth = Helpers.GetArg<float>(r, StringTable.LandscapeWidthKey(), r.width) + width;
                    // Example: a landscape width of 3 shrunk by 5 is stored as 0, not -2.
                    Helpers.SetArg<float>(r, StringTable.LandscapeWidthKey(), lwidth < 0 ? 0 : lwidth);
                }
                if (height != 0)
                {
                    var lheight = Helpers.GetArg<float>(r, StringTable.LandscapeHeightKey(), r.height) + height;
                    Helpers.SetArg<float>(r, StringTable.LandscapeHeightKey(), lheight < 0 ? 0 : lheight);
                }
                return;
            }

            if (x != 0)
            {
                r.x += x;
            }
            if (y != 0)
            {
                r.y += y;
            }
            if (width != 0)
            {
                var lwidth = r.width + width;
                r.width = lwidth < 0 ? 0 : lwidth;
            }
            if (height != 0)
            {
                var lheight = r.height + height;
                r.height = lheight < 0 ? 0 : lheight;
            }
        }

        #endregion

        bool clearCache = false;

        /// <summary>
        /// Snapshot of a page's id, title, type, flags and deep-copied args; its controls are not
        /// copied. Kept in pages as the state loaded at open.
        /// </summary>
        private EventPageData PageCache(EventPageData a)
        {
            var page = new EventPageData()
            {
                id = a.id,
                title = a.title,
                type = a.type,
                activated = a.activated,
                landscape = a.landscape
            };

            foreach (GameMapEventCommandArgs arg in a.args)
            {
                var arg_c = Helpers.DeepCloneMessage(arg);
                page.args.Add(arg_c);
            }

            return page;
        }

        /// <summary>
        /// Appends a deep copy of the page as a new page. Its id is -1 and its start date is today,
        /// taken as local midnight converted to UTC and written as yyyy-MM-dd HH:mm:ss; it also
        /// gets a fresh undo history. Negative ids mark pages without a server id, which
        /// CurrentPageValid date-checks and the upload keys by list index.
        /// </summary>
        private void PageListAdd(EventPageData a)
        {
            var page = Helpers.DeepCloneMessage(a);
            var now = DateTime.Now;
            // new DateTime with only a date has an unspecified kind, which ToUniversalTime treats
            // as local time.
            var today = new DateTime(now.Year, now.Month, now.Day).ToUniversalTime();
            Helpers.SetArg<string>(page, StringTable.StartDateKey(), today.ToString(@"yyyy-MM-dd HH:mm:ss"));
            page.id = -1;

            pageList2.Add(page);
            pageRects.Add(page, new UndoHistory(page.controls));
            currentControl = null;
            selectPath = null;
            clearCache = true;
        }

        /// <summary>
        /// Fixed intro page (type 0, id -1), created when the saved list lacks one.
        /// </summary>
        private EventPageData PageIntroduction()
        {
            return new EventPageData()
            {
                id = -1,
                title = Properties.Strings.EventPage_Introduction,
                type = 0,
                activated = true,
                landscape = projectLandscape
            };
        }

        /// <summary>
        /// Fixed notice page (type 1, id -2), created when the saved list lacks one.
        /// </summary>
        private EventPageData PageNoticeEvent()
        {
            return new EventPageData()
            {
                id = -2,
                title = Properties.Strings.EventPage_NoticeEvent,
                type = 1,
                activated = true,
                landscape = projectLandscape
            };
        }

        /// <summary>
        /// Default page for a chosen type. Fixed types give null, which AddPage_Click ignores, and
        /// types without a factory give an empty EventPageData.
        /// </summary>
        private EventPageData Page(SolsavikEventPageType type)
        {
            if (superPages.Contains(type))
                return null;
            else if (type == SolsavikEventPageType.DailyReward)
                return PageDefaultDailyReward();
            else if (type == SolsavikEventPageType.LevelReward)
                return PageDefaultLevelReward();
            else if (type == SolsavikEventPageType.ConnetionDayReward)
                return PageDefaultConnectionReward();
            else
                return new EventPageData();
        }

        /// <summary>
        /// Daily reward page (type 2) running 14 days. It has a help text, a date info line and a
        /// bottom-centred scroll panel with 2 rows of 7 cells, each 12.5% wide. The 14 cells match
        /// the duration, as CurrentPageValid requires for this type.
        /// </summary>
        private EventPageData PageDefaultDailyReward()
        {
            var page = new EventPageData()
            {
                id = -1,
                title = Properties.Strings.EventPage_DailyReward,
                type = 2,
                activated = true,
                landscape = projectLandscape
            };
            // This factory takes the calendar date from UtcNow, while the other factories use
            // local Now.
            var now = DateTime.UtcNow;
            var today = new DateTime(now.Year, now.Month, now.Day).ToUniversalTime();
            Helpers.SetArg<string>(page, StringTable.StartDateKey(), today.ToString(@"yyyy-MM-dd HH:mm:ss"));
            Helpers.SetArg<int>(page, StringTable.DurationKey(), 14);
            Helpers.SetArg<string>(page, StringTable.ItemLabelFormatKey(), StringTable.DefaultRewardLabelFormat());

            var contentBase = NewControlRect();
            var titleLabel = NewControlText(StringTable.DailyRewardHelpText());
            contentBase.children.Add(titleLabel);
            contentBase.children.Add(NewControlDateInfo());

            // Full-width scroll panel 230 units tall, pivoted at its bottom centre and lifted 30
            // units above its anchor.
            var panelRect = NewControlRect(SolsavikAnchorType.BottomCenter, 0f, false, -30f, false, 100f, true, 230f, false, 0.5f, 1.0f);
            var cells = panelRect.children.FirstOrDefault(it => it.type == 51);
            if (cells != null)
            {
                for (int i = 0; i < 2; i++)
                {
                    for (int z = 0; z < 7; z++)
                    {
                        var cell = NewControlItemCell(12.5f);
                        cell.isXPercent = true;
                        // Columns sit at 14.2% steps (0, 14.2, ..., 85.2) and rows 120 units
                        // apart, so two 110-unit rows fit the 230-unit panel.
                        cell.x = 14.2f * z;
                        cell.y = 120 * i;
                        cells.children.Add(cell);
                    }
                }
            }
            contentBase.children.Add(panelRect);

            page.controls.Add(contentBase);
            return page;
        }

        /// <summary>
        /// Connection-day reward page (type 4) running 7 days, with one row of 7 cells at 14.2%
        /// steps in a 110-unit panel raised 70 units.
        /// </summary>
        private EventPageData PageDefaultConnectionReward()
        {
            var page = new EventPageData()
            {
                id = -1,
                title = Properties.Strings.EventPage_ConnetionDayReward,
                type = 4,
                activated = true,
                landscape = projectLandscape
            };
            var now = DateTime.Now;
            var today = new DateTime(now.Year, now.Month, now.Day).ToUniversalTime();
            Helpers.SetArg<string>(page, StringTable.StartDateKey(), today.ToString(@"yyyy-MM-dd HH:mm:ss"));
            Helpers.SetArg<int>(page, StringTable.DurationKey(), 7);
            Helpers.SetArg<string>(page, StringTable.ItemLabelFormatKey(), StringTable.DefaultRewardLabelFormat());

            var contentBase = NewControlRect();
            var titleLabel = NewControlText(StringTable.ConnectionRewardHelpText());
            contentBase.children.Add(titleLabel);
            contentBase.children.Add(NewControlDateInfo());

            var panelRect = NewControlRect(SolsavikAnchorType.BottomCenter, 0f, false, -70f, false, 100f, true, 110f, false, 0.5f, 1.0f);
            var cells = panelRect.children.FirstOrDefault(it => it.type == 51);
            if (cells != null)
            {
                for (int i = 0; i < 7; i++)
                {
                    var cell = NewControlItemCell(12.5f);
                    cell.isXPercent = true;
                    cell.x = 14.2f * i;
                    cells.children.Add(cell);
                }
            }
            contentBase.children.Add(panelRect);

            page.controls.Add(contentBase);
            return page;
        }

        /// <summary>
        /// Level reward page (type 3) running 8 days. It adds a reset button to the help text and
        /// date info, and its panel holds 2 rows of 4 cells.
        /// </summary>
        private EventPageData PageDefaultLevelReward()
        {
            var page = new EventPageData()
            {
                id = -1,
                title = Properties.Strings.EventPage_LevelReward,
                type = 3,
                activated = true,
                landscape = projectLandscape
            };
            var now = DateTime.Now;
            var today = new DateTime(now.Year, now.Month, now.Day).ToUniversalTime();
            Helpers.SetArg<string>(page, StringTable.StartDateKey(), today.ToString(@"yyyy-MM-dd HH:mm:ss"));
            Helpers.SetArg<int>(page, StringTable.DurationKey(), 8);
            Helpers.SetArg<string>(page, StringTable.ItemLabelFormatKey(), StringTable.LevelRewardLabelFormat());

            var contentBase = NewControlRect();
            var titleLabel = NewControlText(StringTable.LevelRewardHelpText());
            contentBase.children.Add(titleLabel);
            contentBase.children.Add(NewControlResetReset());
            contentBase.children.Add(NewControlDateInfo());
            // Panel 60% wide and 230 units tall, placed relative to the bottom-right anchor at x
            // -60% and y -280 units with a top-left pivot.
            var panelRect = NewControlRect(SolsavikAnchorType.BottomRight, -60f, true, -280f, false, 60f, true, 230f, false, 0.0f, 0.0f);
            var cells = panelRect.children.FirstOrDefault(it => it.type == 51);
            if (cells != null)
            {
                for (int i = 0; i < 2; i++)
                {
                    for (int z = 0; z < 4; z++)
                    {
                        // Cells are 23% wide at 25% steps (0, 25, 50, 75), one per level.
                        var cell = NewControlItemCell(23);
                        cell.isXPercent = true;
                        cell.x = 25 * z;
                        cell.y = 120 * i;
                        cells.children.Add(cell);
                    }
                }
            }
            contentBase.children.Add(panelRect);

            page.controls.Add(contentBase);
            return page;
        }

        /// <summary>
        /// Root panel (type 0). Its x=192 and y=102 match the fixed rect FindRect gives root
        /// panels, which GetNewPoint uses when the root is an ancestor.
        /// </summary>
        private ControlData NewControlRect()
        {
            var result = new ControlData()
            {
                id = StringTable.RootPanelId(),
                type = 0,
                x = 192,
                isXPercent = false,
                y = 102,
                isYPercent = false,
                pivotX = 0,
                pivotY = 0
            };
            // 0xFFFFFF has zero alpha, so a new root is transparent.
            Helpers.SetArg<int>(result, StringTable.GetString234(), 0xffffff);
            return result;
        }

        /// <summary>
        /// Scroll panel (type 5) with the given layout. Both scroll axes are off, it is
        /// transparent, and it already contains its content frame.
        /// </summary>
        private ControlData NewControlRect(SolsavikAnchorType anchor, float x, bool xIsPercent, float y, bool yIsPercent, float width, bool widthIsPercent, float height, bool heightIsPercent, float pivotX, float pivotY)
        {
            var result = new ControlData()
            {
                id = StringTable.ScrollPanelId(),
                type = 5,
                anchor = (uint)anchor,
                x = x,
                isXPercent = xIsPercent,
                y = y,
                isYPercent = yIsPercent,
                width = width,
                isWidthPercent = widthIsPercent,
                height = height,
                isHeightPercent = heightIsPercent,
                pivotX = pivotX,
                pivotY = pivotY
            };
            Helpers.SetArg<int>(result, StringTable.GetString234(), 0xffffff);
            Helpers.SetArg<bool>(result, StringTable.HorizontalScrollKey(), false);
            Helpers.SetArg<bool>(result, StringTable.VerticalScrollKey(), false);
            ForceContentControl(result);
            return result;
        }

        /// <summary>
        /// Text control spanning the parent's full width, 25 units tall, 12-point, with color -1,
        /// which is opaque white.
        /// </summary>
        private ControlData NewControlText(string text)
        {
            var result = new ControlData()
            {
                id = StringTable.TextControlId(),
                type = 1,
                pivotX = 0,
                pivotY = 0,
                isWidthPercent = true,
                width = 100,
                height = 25
            };
            Helpers.SetArg<string>(result, StringTable.GetString208(), text);
            Helpers.SetArg<int>(result, StringTable.TextAlignKey(), 3);
            Helpers.SetArg<int>(result, StringTable.TextSizeKey(), 12);
            Helpers.SetArg<int>(result, StringTable.GetString234(), -1);
            return result;
        }

        /// <summary>
        /// Reset button (type 203) relative to anchor 8, the bottom-right corner of its parent.
        /// </summary>
        private ControlData NewControlResetReset()
        {
            return new ControlData()
            {
                id = StringTable.ResetButtonId(),
                type = 203,
                anchor = 8,
                pivotX = 0,
                pivotY = 0,
                x = -40f,
                isXPercent = true,
                y = -337f,
                width = 114,
                height = 37
            };
        }

        /// <summary>
        /// Date info (type 204) spanning the full width at y 25, directly under the 25-unit help
        /// text.
        /// </summary>
        private ControlData NewControlDateInfo()
        {
            return new ControlData()
            {
                id = StringTable.DateInfoId(),
                type = 204,
                pivotX = 0,
                pivotY = 0,
                y = 25f,
                isWidthPercent = true,
                width = 100,
                height = 25
            };
        }

        /// <summary>
        /// Item cell (type 200) with a label child and an icon child. A width of 0 means a fixed 80
        /// units, and any other width is a percentage of the parent. The background is opaque dark
        /// grey.
        /// </summary>
        private ControlData NewControlItemCell(float width = 0)
        {
            var result = new ControlData()
            {
                id = StringTable.ItemCellId(),
                type = 200
            };

            result.width = width == 0 ? 80 : width;
            result.isWidthPercent = width != 0;
            result.height = 110;
            result.pivotX = 0;
            result.pivotY = 0;

            Helpers.SetArg<int>(result, StringTable.GetString234(), -14277082);

            // Label centred horizontally at the top edge: anchor 1 is top-centre and pivot x 0.5
            // centres it on that point.
            var cellText = new ControlData()
            {
                id = StringTable.ItemLabelId(),
                type = 202,
                anchor = 1,
                x = 0,
                y = 0,
                pivotX = 0.5f,
                pivotY = 0,
                width = 60,
                height = 40
            };

            // Icon anchored at bottom-centre (7) with its bottom-centre pivot, 12 units above the
            // cell bottom.
            var cellImage = new ControlData()
            {
                id = StringTable.ItemIconId(),
                type = 201,
                anchor = 7,
                x = 0,
                y = -12,
                pivotX = 0.5f,
                pivotY = 1,
                width = 55,
                height = 55
            };

            result.children.Add(cellText);
            result.children.Add(cellImage);

            return result;
        }

        /// <summary>
        /// Gives a scroll panel its content frame (type 51) when it has none, and returns the new
        /// frame. Any other case returns null. The frame fills 100% of the panel at anchor 0.
        /// </summary>
        private ControlData ForceContentControl(ControlData a)
        {
            if (a.type != 5 || a.children.Exists(it => it.type == 51))
                return null;

            var renewControl = new ControlData()
            {
                id = StringTable.ContentFrameId(),
                type = 51,
                anchor = 0,
                pivotX = 0,
                pivotY = 0,
                width = 100,
                height = 100,
                isWidthPercent = true,
                isHeightPercent = true
            };
            // Inserted first so it is drawn before the panel's other children and lies behind
            // them.
            a.children.Insert(0, renewControl);
            return renewControl;
        }

        /// <summary>
        /// Builds a StringFormat for a 3x3 anchor through FromAnchorType, with FitBlackBox so glyph
        /// overhangs are not clipped.
        /// </summary>
        private StringFormat StringFoprAnchor(SolsavikAnchorType type)
        {
            var align = FromAnchorType(type);
            return new StringFormat()
            {
                Alignment = align.alignment,
                LineAlignment = align.line,
                FormatFlags = StringFormatFlags.FitBlackBox
            };
        }

        /// <summary>
        /// Item cells of the given page, found along the same root, scroll panel and frame chain as
        /// _itemCells.
        /// </summary>
        private List<ControlData> CreatePageDrawableResources(EventPageData page)
        {
            return page?.controls.FirstOrDefault(it => it.type == 0)?.children.FirstOrDefault(it => it.type == 5)?.children.FirstOrDefault(it => it.type == 51)?.children.Where(it => it.type == 200).ToList();
        }

        /// <summary>
        /// Checks every non-fixed page in list order and stops with a warning at the first failure.
        /// When a page passes, its cells get their list index as CellOrder, the order the upload
        /// sends.
        /// </summary>
        private bool CurrentPageValid()
        {
            foreach (var control in pageList2)
            {
                var type = (SolsavikEventPageType)control.type;
                if (superPages.Contains(type))
                    continue;

                var drawables = CreatePageDrawableResources(control);
                var currentTimestamp = DateTime.Now;
                var targetTimestamp = new DateTime(currentTimestamp.Year, currentTimestamp.Month, currentTimestamp.Day);
                // New pages (negative id) need a start date no earlier than today's local midnight
                // expressed in UTC, the form the factories write.
                if (control.id < 0)
                {
                    // valid current date
                    if (!DateTime.TryParse(Helpers.GetArg<string>(control, StringTable.StartDateKey(), null), out var updatedTime) || updatedTime < targetTimestamp.ToUniversalTime())
                    {
                        MessageBox.Show(this, Properties.Strings.EventPage_StartDate_Past + Environment.NewLine + string.Format(Properties.Strings.EventPage_Target_Page, control.title), ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                var duration = Helpers.GetArg<int>(control, StringTable.DurationKey(), 1);
                // Reward pages may not hold more cells than days. Example: a 7-day connection page
                // with 8 cells fails, while 5 cells pass.
                if (drawables.Count > duration && rewardPages.Contains(type))
                {
                    MessageBox.Show(this, Properties.Strings.EventPage_Item_Overflow + Environment.NewLine + string.Format(Properties.Strings.EventPage_Target_Page, control.title), ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Daily reward pages need exactly one cell per day, so 13 or 15 cells on a 14-day
                // page fail.
                if (type == SolsavikEventPageType.DailyReward && drawables.Count != duration)
                {
                    MessageBox.Show(this, Properties.Strings.EventPage_Item_Mismatch + Environment.NewLine + string.Format(Properties.Strings.EventPage_Target_Page, control.title), ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // A cell whose GetString221 value is below 0 has no item chosen. The message gives
                // the count of such cells.
                var emptyIds = drawables.Count(it => Helpers.GetArg<int>(it, StringTable.GetString221(), -1) < 0);
                if (emptyIds > 0)
                {
                    MessageBox.Show(this, string.Format(Properties.Strings.EventPage_Item_Empty, emptyIds) + Environment.NewLine + string.Format(Properties.Strings.EventPage_Target_Page, control.title), ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Runs only after this page's checks pass, so a failing page keeps its previous
                // order values.
                foreach (var drawable in drawables)
                {
                    Helpers.SetArg<int>(drawable, StringTable.CellOrderKey(), drawables.IndexOf(drawable));
                }
            }

            return true;
        }

        /// <summary>
        /// Validates, confirms, then posts every non-fixed page inside a progress dialog.
        /// Upload_Completed decides whether the dialog closes.
        /// </summary>
        private void BtnUpload_Click(object sender, EventArgs e)
        {
            if (!CurrentPageValid())
                return;

            var confirm = MessageBox.Show(this, Properties.Strings.EventPage_UploadConfirm + Environment.NewLine + Properties.Strings.EventPage_UploadConfirm_Desc, ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (confirm == DialogResult.No)
                return;

            if (confirm == DialogResult.Yes)
            {
                var bw = new ProgressDialog()
                {
                    WindowTitle = StringTable.UploadingTitle(),
                    Text = StringTable.UploadingText(),
                    ShowCancelButton = false,
                    ProgressBarStyle = Ookii.Dialogs.ProgressBarStyle.ProgressBar
                };

                // Runs on the progress dialog's worker thread and leaves the outcome in e2.Result:
                // 0 for success, otherwise the response text or the exception text.
                bw.DoWork += (s, e2) =>
                {
                    var json = new JObject();
                    for (int i = 0; i < pageList2.Count; i++)
                    {
                        var page = pageList2[i];
                        var type = (SolsavikEventPageType)page.type;
                        if (superPages.Contains(type))
                            continue;

                        // Server pages use their id as key. New pages use minus their list index,
                        // which stays unique: fixed pages hold indexes 0 and 1, so new keys start
                        // at "-2".
                        var key = page.id < 0 ? -i : page.id;
                        json[key.ToString()] = Helpers.SerializeMessage(page, false);
                    }

                    try
                    {
                        // The fixed progress value is stored in progressItems so the wait loop can
                        // keep reporting it.
                        bw.ReportProgress(progressItems = 5);

                        var apiurl = new Uri(new Uri(StringTable.ApiBaseUrl()), "solsavik-api/event_game/" + Project.instance.ProjectData.id + "/post/");
                        using (var httpClient = new HttpClient())
                        using (var form = new MultipartFormDataContent())
                        {
                            httpClient.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
                            // The login token from settings travels in a custom header as a bearer
                            // value. The multipart form carries the project id and the serialized
                            // pages.
                            httpClient.DefaultRequestHeaders.Add("solsavik-token", "Bearer " + Properties.Settings.Default.LoginToken);
                            form.Add(new StringContent(Project.instance.ProjectData.id), "uid");
                            form.Add(new StringContent(json.ToString()), "json");

                            // The post runs on a separate task and writes its outcome into
                            // e2.Result, which the loop below polls.
                            Task.Run(() => {
                                try
                                {
                                    HttpResponseMessage response = httpClient.PostAsync(apiurl, form).Result;
                                    var resultString = response.Content.ReadAsStringAsync().Result;
                                    var result = JsonParser.ToParams(resultString) as EventCommand;
                                    // The response is parsed as parameters. A "result" value of 0
                                    // or more counts as success, and anything else keeps the raw
                                    // response text for the failure message.
                                    if (result != null && result.HasKey("result") && result["result"].AsInt >= 0)
                                    {
                                        e2.Result = 0;
                                    }
                                    else
                                    {
                                        e2.Result = resultString;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    e2.Result = ex.ToString();
                                }
                            });

                            // The worker polls every 100 ms until the task sets Result, reporting
                            // progress while it waits. The wait stays inside the using block,
                            // because disposing the client and form earlier would cut off the
                            // request.
                            while (e2.Result == null)
                            {
                                System.Threading.Thread.Sleep(100);
                                bw.ReportProgress(progressItems);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        e2.Result = exc.ToString();
                    }
                };

                // The completion handler runs once the worker returns, showing the outcome.
                bw.RunWorkerCompleted += Upload_Completed;

                bw.ShowDialog(this);
                // Brings the editor back to the front after the modal progress dialog.
                Activate();
            }
        }

        /// <summary>
        /// A successful upload shows a message and closes without the close confirmation. Anything
        /// else shows the failure text, and the dialog stays open with its edits.
        /// </summary>
        private void Upload_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result is int && (int)e.Result >= 0)
            {
                MessageBox.Show(this, Properties.Strings.EventPage_Uploaded, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                skipCloseConfirm = true;
                this.Close();
                return;
            }

            MessageBox.Show(this, Properties.Strings.EventPage_UploadedFailed + Environment.NewLine + e.Result?.ToString(), ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Allows a tree drop only as a move, and never onto a dragged control itself or while a
        /// fixed page is shown.
        /// </summary>
        private void PageList_ModelCanDrop(object sender, ModelDropEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.SourceModels.Contains(e.TargetModel) || superPages.Contains((SolsavikEventPageType)currentPage.type))
                return;

            var sources = e.SourceModels.Cast<ControlData>();
            var target = e.TargetModel as ControlData;
            // childedControls types keep their place in the tree.
            if (sources.Any(it => childedControls.Contains((SolsavikControlType)it.type)))
                return;

            // A control cannot be dropped into its own subtree.
            if (sources.Any(it => IsParentControl(it, target)))
                return;

            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Background drops move the dragged controls to page level, and drops on an item make them
        /// its children. The change is created before the moves so it captures the old tree.
        /// </summary>
        private void PageList_ModelDropped(object sender, ModelDropEventArgs e)
        {
            switch (e.DropTargetLocation)
            {
                case DropTargetLocation.Background:
                {
                    var sources = e.SourceModels.Cast<ControlData>();
                    var change = new TreeChange(Element.Reparent, currentPage.controls, sources.ToList());
                    foreach (var source in sources)
                    {
                        // Only controls that currently have a parent are moved; top-level ones
                        // stay where they are.
                        if (FindControl(source, null, null, false) != null)
                            MoveControl(source, null, null);
                    }
                    change.ResolveEntries(null);
                    currentPageRect.Record(change);
                    break;
                }
                case DropTargetLocation.Item:
                {
                    var sources = e.SourceModels.Cast<ControlData>();
                    var target = e.TargetModel as ControlData;
                    var change = new TreeChange(Element.Reparent, currentPage.controls, sources.ToList());
                    foreach (var source in sources)
                    {
                        if (!IsParentControl(source, target))
                            MoveControl(source, target, null);
                    }
                    change.ResolveEntries(target);
                    currentPageRect.Record(change);
                    break;
                }
                default:
                    return;
            }

            e.RefreshObjects();
        }

        /// <summary>
        /// The font collection is disposed before its unmanaged font memory is freed, since the
        /// collection refers to that memory.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && fontCollection != null)
            {
                fontCollection.Dispose();
            }
            base.Dispose(disposing);
            // Freed only after the form and collection are disposed, and reset to zero so a
            // repeated Dispose does not free it twice.
            if (fontPointer != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(fontPointer);
                fontPointer = IntPtr.Zero;
            }
        }

        private IContainer components;
        private SplitContainer splitContainer1;
        private PropertyGrid pageProperties;
        private TreeListView pageList;
        private ContextMenuStrip controlMenu;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripMenuItem pasteMenuItem;
        private ToolStripMenuItem cutMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripSeparator menuSeparator;
        private ToolStripMenuItem duplicateMenuItem;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAddText;
        private ToolStripButton btnAddImage;
        /// <summary>
        /// Canvas panel. It takes focus (TabStop on), so the key handlers receive arrow and
        /// shortcut keys.
        /// </summary>
        private FocusablePanel panel2;
        private Button btnAddPage;
        /// <summary>
        /// List of page titles. Selecting an entry switches pages, and Delete removes the current
        /// page.
        /// </summary>
        private BufferedListBox cbPage;
        private RadioButtonGroup rbGroup;
        private RadioButton rbVertical;
        private RadioButton rbHVertical;
        private ContextMenuStrip pageMenu;
        private ToolStripMenuItem clearHistoryMenuItem;
        private ToolStripButton btnAddItemCell;
        private Button btnUpload;
        private Button btnClose;

        /// <summary>
        /// Creates and wires the child controls: the tree and property grid sit in splitContainer1,
        /// and panel1 holds the toolbar, canvas, page list box and add-page button. KeyPreview lets
        /// EventManagerDialog_KeyDown see undo shortcuts first, and Load hooks repainting on
        /// resize. btnClose is the cancel button with DialogResult.Cancel, so Esc and the button
        /// both close through the FormClosing confirmation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(EventManagerDialog));
            this.splitContainer1 = new SplitContainer();
            this.pageList = new TreeListView();
            this.pageProperties = new PropertyGrid();
            this.controlMenu = new ContextMenuStrip(this.components);
            this.copyMenuItem = new ToolStripMenuItem();
            this.cutMenuItem = new ToolStripMenuItem();
            this.pasteMenuItem = new ToolStripMenuItem();
            this.deleteMenuItem = new ToolStripMenuItem();
            this.menuSeparator = new ToolStripSeparator();
            this.duplicateMenuItem = new ToolStripMenuItem();
            this.panel1 = new Panel();
            this.toolStrip1 = new ToolStrip();
            this.btnAddText = new ToolStripButton();
            this.btnAddImage = new ToolStripButton();
            this.btnAddItemCell = new ToolStripButton();
            this.panel2 = new FocusablePanel();
            this.btnAddPage = new Button();
            this.cbPage = new BufferedListBox();
            this.pageMenu = new ContextMenuStrip(this.components);
            this.clearHistoryMenuItem = new ToolStripMenuItem();
            this.rbGroup = new RadioButtonGroup();
            this.rbVertical = new RadioButton();
            this.rbHVertical = new RadioButton();
            this.btnUpload = new Button();
            this.btnClose = new Button();
            ((ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)this.pageList).BeginInit();
            this.controlMenu.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pageMenu.SuspendLayout();
            this.rbGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, StringTable.SplitContainerName());
            this.splitContainer1.Name = StringTable.SplitContainerName();
            this.splitContainer1.Panel1.Controls.Add(this.pageList);
            this.splitContainer1.Panel2.Controls.Add(this.pageProperties);
            // 
            // pageList
            // 
            this.pageList.CellEditUseWholeCell = false;
            this.pageList.CopySelectionOnControlC = false;
            this.pageList.CopySelectionOnControlCUsesDragSource = false;
            resources.ApplyResources(this.pageList, StringTable.PageListName());
            this.pageList.FullRowSelect = true;
            this.pageList.HideSelection = false;
            this.pageList.Name = StringTable.PageListName();
            this.pageList.ShowGroups = false;
            this.pageList.UseCompatibleStateImageBehavior = false;
            this.pageList.View = View.Details;
            this.pageList.VirtualMode = true;
            this.pageList.SelectedIndexChanged += new EventHandler(this.pageList_SelectedIndexChanged);
            this.pageList.MouseClick += new MouseEventHandler(this.pageList_MouseClick);
            this.pageList.PreviewKeyDown += new PreviewKeyDownEventHandler(this.pageList_PreviewKeyDown);
            // 
            // pageProperties
            // 
            resources.ApplyResources(this.pageProperties, StringTable.PagePropertiesName());
            this.pageProperties.Name = StringTable.PagePropertiesName();
            this.pageProperties.PropertySort = PropertySort.Categorized;
            this.pageProperties.PropertyValueChanged += new PropertyValueChangedEventHandler(this.pageProperties_PropertyValueChanged);
            // 
            // controlMenu
            // 
            this.controlMenu.ImageScalingSize = new Size(20, 20);
            this.controlMenu.Items.AddRange(new ToolStripItem[] {
                this.copyMenuItem,
                this.cutMenuItem,
                this.pasteMenuItem,
                this.deleteMenuItem,
                this.menuSeparator,
                this.duplicateMenuItem});
            this.controlMenu.Name = StringTable.ControlMenuName();
            resources.ApplyResources(this.controlMenu, StringTable.ControlMenuName());
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Name = StringTable.CopyMenuItemName();
            resources.ApplyResources(this.copyMenuItem, StringTable.CopyMenuItemName());
            this.copyMenuItem.Click += new EventHandler(this.Copy_Click);
            // 
            // cutMenuItem
            // 
            this.cutMenuItem.Name = StringTable.CutMenuItemName();
            resources.ApplyResources(this.cutMenuItem, StringTable.CutMenuItemName());
            this.cutMenuItem.Click += new EventHandler(this.Cut_Click);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Name = StringTable.PasteMenuItemName();
            resources.ApplyResources(this.pasteMenuItem, StringTable.PasteMenuItemName());
            this.pasteMenuItem.Click += new EventHandler(this.Paste_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = StringTable.DeleteMenuItemName();
            resources.ApplyResources(this.deleteMenuItem, StringTable.DeleteMenuItemName());
            this.deleteMenuItem.Click += new EventHandler(this.Delete_Click);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = StringTable.MenuSeparatorName();
            resources.ApplyResources(this.menuSeparator, StringTable.MenuSeparatorName());
            // 
            // duplicateMenuItem
            // 
            this.duplicateMenuItem.Name = StringTable.DuplicateMenuItemName();
            resources.ApplyResources(this.duplicateMenuItem, StringTable.DuplicateMenuItemName());
            this.duplicateMenuItem.Click += new EventHandler(this.Duplicate_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, StringTable.CanvasContainerName());
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.btnAddPage);
            this.panel1.Controls.Add(this.cbPage);
            this.panel1.Name = StringTable.CanvasContainerName();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.btnAddText,
                this.btnAddImage,
                this.btnAddItemCell});
            resources.ApplyResources(this.toolStrip1, StringTable.ToolStripName());
            this.toolStrip1.Name = StringTable.ToolStripName();
            // 
            // btnAddText
            // 
            resources.ApplyResources(this.btnAddText, StringTable.AddTextButtonName());
            this.btnAddText.Name = StringTable.AddTextButtonName();
            this.btnAddText.Click += new EventHandler(this.AddControl_Click);
            // 
            // btnAddImage
            // 
            resources.ApplyResources(this.btnAddImage, StringTable.AddImageButtonName());
            this.btnAddImage.Name = StringTable.AddImageButtonName();
            this.btnAddImage.Click += new EventHandler(this.AddControl_Click);
            // 
            // btnAddItemCell
            // 
            resources.ApplyResources(this.btnAddItemCell, StringTable.AddItemCellButtonName());
            this.btnAddItemCell.Name = StringTable.AddItemCellButtonName();
            this.btnAddItemCell.Click += new EventHandler(this.AddControl_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, StringTable.CanvasName());
            this.panel2.BackColor = Color.FromArgb(55, 55, 57);
            this.panel2.Name = StringTable.CanvasName();
            this.panel2.TabStop = true;
            this.panel2.KeyUp += new KeyEventHandler(this.panel2_KeyUp);
            this.panel2.Paint += new PaintEventHandler(this.panel2_Paint);
            this.panel2.MouseDown += new MouseEventHandler(this.panel2_MouseDown);
            this.panel2.MouseMove += new MouseEventHandler(this.panel2_MouseMove);
            this.panel2.MouseUp += new MouseEventHandler(this.panel2_MouseUp);
            this.panel2.MouseWheel += new MouseEventHandler(this.panel2_MouseWheel);
            this.panel2.PreviewKeyDown += new PreviewKeyDownEventHandler(this.panel2_PreviewKeyDown);
            // 
            // btnAddPage
            // 
            resources.ApplyResources(this.btnAddPage, StringTable.AddPageButtonName());
            this.btnAddPage.Name = StringTable.AddPageButtonName();
            this.btnAddPage.UseVisualStyleBackColor = true;
            this.btnAddPage.Click += new EventHandler(this.AddPage_Click);
            // 
            // cbPage
            // 
            resources.ApplyResources(this.cbPage, StringTable.PageListBoxName());
            this.cbPage.FormattingEnabled = true;
            this.cbPage.Name = StringTable.PageListBoxName();
            this.cbPage.SelectedIndexChanged += new EventHandler(this.cbPage_SelectedIndexChanged);
            this.cbPage.KeyDown += new KeyEventHandler(this.cbPage_KeyDown);
            // 
            // pageMenu
            // 
            this.pageMenu.ImageScalingSize = new Size(20, 20);
            this.pageMenu.Items.AddRange(new ToolStripItem[] {
                this.clearHistoryMenuItem});
            this.pageMenu.Name = StringTable.PageMenuName();
            resources.ApplyResources(this.pageMenu, StringTable.PageMenuName());
            // 
            // clearHistoryMenuItem
            // 
            this.clearHistoryMenuItem.Name = StringTable.ClearHistoryMenuItemName();
            resources.ApplyResources(this.clearHistoryMenuItem, StringTable.ClearHistoryMenuItemName());
            this.clearHistoryMenuItem.Click += new EventHandler(this.ClearHistory_Click);
            // 
            // rbGroup
            // 
            resources.ApplyResources(this.rbGroup, StringTable.OrientationGroupName());
            this.rbGroup.Controls.Add(this.rbVertical);
            this.rbGroup.Controls.Add(this.rbHVertical);
            this.rbGroup.Name = StringTable.OrientationGroupName();
            this.rbGroup.Selected = 0;
            this.rbGroup.TabStop = false;
            // 
            // rbVertical
            // 
            resources.ApplyResources(this.rbVertical, StringTable.VerticalButtonName());
            this.rbVertical.Name = StringTable.VerticalButtonName();
            this.rbVertical.TabStop = true;
            this.rbVertical.UseVisualStyleBackColor = true;
            this.rbVertical.CheckedChanged += new EventHandler(this.rbVertical_CheckedChanged);
            // 
            // rbHVertical
            // 
            resources.ApplyResources(this.rbHVertical, StringTable.HorizontalButtonName());
            this.rbHVertical.Name = StringTable.HorizontalButtonName();
            this.rbHVertical.TabStop = true;
            this.rbHVertical.UseVisualStyleBackColor = true;
            this.rbHVertical.CheckedChanged += new EventHandler(this.rbHVertical_CheckedChanged);
            // 
            // btnUpload
            // 
            resources.ApplyResources(this.btnUpload, StringTable.UploadButtonName());
            this.btnUpload.Name = StringTable.UploadButtonName();
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new EventHandler(this.BtnUpload_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, StringTable.CloseButtonName());
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Name = StringTable.CloseButtonName();
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // EventManagerDialog
            // 
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.rbGroup);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = StringTable.FormName();
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.FormClosing += new FormClosingEventHandler(this.EventManagerDialog_FormClosing);
            this.Load += new EventHandler(this.Main_ResizeBegin);
            this.KeyDown += new KeyEventHandler(this.EventManagerDialog_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)this.pageList).EndInit();
            this.controlMenu.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pageMenu.ResumeLayout(false);
            this.rbGroup.ResumeLayout(false);
            this.rbGroup.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
