/*
 * A Windows Forms editor for screen-layout pages, each a tree of ControlData. The pages are shown
 * three ways: in a TreeListView, in a PropertyGrid and on a drawn canvas (panel1), and all three
 * share one selection in m_lastSelected. The dialog edits copies of the project's page list plus
 * the project's own default-page object, keeps one UndoHistory per page, and writes them back to
 * Project.instance when the user confirms on closing. Mouse, keyboard and tree drag-and-drop edits
 * change the ControlData, record a TreeChange and call Refresh, which rebuilds the tree, grid and
 * page list and repaints. Geometry goes from stored units to panel pixels through GetRect and back
 * through ToLayoutRect. GetRect and PaintLayout also store per-control values (parent size, scroll
 * offsets) that later measurements read, so measuring and painting depend on their order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrightIdeasSoftware;
using ProtoBuf;
using Ionic.Zlib;
using Creator.Properties;
using Creator.Components;
using Creator.Components.Wrappers;
using Core;
using Dialogs;
using Actions;
using GameData;
using Localization;
using App.Sheets.Translation;

namespace Creator 
{ 
    /// <summary>
    /// Handlers that change m_currentPage set m_currentHistory to m_historys[m_currentPage] right
    /// after, and the geometry helpers assume m_currentPage is the page being drawn.
    /// </summary>
    public class LayoutManagerDialog : Form
    {
        /// <summary>
        /// Either built by MakeDefaultLayoutPage or taken as is, not copied, from
        /// ProjectData.defaultPage. It is listed first in pageListBox. While it is current,
        /// AddControl_Click, tree drops and the keyboard edit shortcuts (not the arrow keys) do
        /// nothing.
        /// </summary>
        private LayoutPage m_defaultPage;
        /// <summary>
        /// Editable pages, copied in the constructor. The code keeps at least one entry: the
        /// constructor grows an empty list, page deletion needs more than one page, and
        /// PageCountButton_Click accepts no count below 1.
        /// </summary>
        private List<LayoutPage> m_pages;
        /// <summary>
        /// Page shown in the tree and on the canvas; null only if the page list yields something
        /// other than a LayoutPage, in which case Panel1_Paint fills grey.
        /// </summary>
        private LayoutPage m_currentPage;
        /// <summary>
        /// The one selection shared by tree, canvas and property grid. Null means the page itself
        /// is selected, and Refresh pushes this value to both views.
        /// </summary>
        private ControlData m_lastSelected;
        /// <summary>
        /// Selection as it stood at mouse-down, before any new hit test. Panel1_MouseUp compares it
        /// with m_lastSelected to tell a second click on the same control, which cycles through
        /// overlapping hits, from a click that just picked one.
        /// </summary>
        private ControlData m_currentControl;
        /// <summary>
        /// Hit list from the previous GetClickedControl call. When a new click yields the same
        /// sequence, selection steps backwards through it instead of restarting at the last hit. It
        /// is cleared on page switch and on reset of the default page.
        /// </summary>
        private List<ControlData> sameHitList;
        /// <summary>
        /// Top-left of the dragged control in panel pixels while a move is under way, null
        /// otherwise. Panel1_Paint draws the yellow preview here and Panel1_MouseUp turns it into
        /// layout values.
        /// </summary>
        private PointF? m_position;
        private UndoHistory m_currentHistory;
        /// <summary>
        /// One UndoHistory per page, keyed by the page object. The constructor,
        /// PageCountButton_Click, import and reset register new pages and drop removed ones, so the
        /// m_historys[m_currentPage] lookups find an entry.
        /// </summary>
        private Dictionary<LayoutPage, UndoHistory> m_historys;

        /// <summary>
        /// Mouse-down point. Together with m_currentPoint it gives the drag delta that MoveInEditor
        /// doubles into a size change.
        /// </summary>
        private Point m_originPoint;
        /// <summary>
        /// Latest mouse point of a resize drag. Panel1_MouseMove pins its X or Y to m_originPoint
        /// for the edge-centre handles.
        /// </summary>
        private Point m_currentPoint;
        /// <summary>
        /// Offset of the mouse-down point from the selected control's top-left, so during a move
        /// m_position = mouse - m_eventPoint keeps the control at the same spot under the cursor.
        /// </summary>
        private Point m_eventPoint;

        /// <summary>
        /// Set by changes that have no undo entry: page count, page deletion, import, page-property
        /// edits and default reset. Together with any history that can undo, it decides whether
        /// closing asks to save.
        /// </summary>
        private bool m_modified;
        /// <summary>
        /// Form size minus panel1's client size, taken once in the constructor. The orientation
        /// radio buttons add 800x480 or 480x800 to these to size the form around the canvas.
        /// </summary>
        private int m_diffWidth;
        private int m_diffHeight;
        private bool m_landscape;
        /// <summary>
        /// True when the preview orientation picked by the radio buttons differs from m_landscape.
        /// ControlLayout, RefreshLayoutControlSize and MoveControl then use the alternate args of
        /// controls with specifyRotated set.
        /// </summary>
        private bool m_rotated;
        /// <summary>
        /// Arrow-key steps since the last arrow KeyUp. MoveSelectedByKey and ResizeSelectedByKey
        /// turn it into a step of 1, 5 or 20 units.
        /// </summary>
        private uint m_keyRepetition;

        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private PropertyGrid propertyGrid1;
        private TreeListView treeView1;
        private ContextMenuStrip m_contextMenuTree;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem cloneToolStripMenuItem;
        private Panel toolPanel;
        private ToolStrip toolStrip1;
        private ToolStripButton panelToolStripButton;
        private ToolStripButton textToolStripButton;
        private ToolStripButton buttonToolStripButton;
        private ToolStripButton imageToolStripButton;
        private ToolStripButton inputFieldToolStripButton;
        private ToolStripButton scrollPanelToolStripButton;
        private ToolStripButton sliderToolStripButton;
        private FocusablePanel panel1;
        private Button pageCountButton;
        private BufferedListBox pageListBox;
        private Button exportButton;
        private Button importButton;
        private ToolStripButton miniMapToolStripButton;
        private RadioButtonGroup radioButtonGroup1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private ContextMenuStrip m_contextMenuTreeRef;
        private ToolStripMenuItem resetDefaultToolStripMenuItem;

        /// <summary>
        /// Flattens the current page breadth-first. The loop runs while the list grows, so each
        /// appended child is visited in turn and its own children appended: roots [A, B] with
        /// A.children [C] give A, B, C. The result then goes through Helpers.DistinctItems.
        /// </summary>
        List<ControlData> _allControls
        {
            get
            {
                int i = 0;
                List<ControlData> result = new List<ControlData>(m_currentPage.controls);
                for (; i < result.Count; ++i)
                {
                    result.AddRange(result[i].children);
                }
                return Helpers.DistinctItems(result).ToList();
            }
        }

        /// <summary>
        /// Index 0-7 of the resize handle being dragged (same numbering as GetDrawRect), or -1 when
        /// no resize is in progress. While it is not -1, the selected control is drawn at
        /// MoveInEditor's preview rect.
        /// </summary>
        private int m_currentAnchor = -1;

        /// <summary>
        /// Wires the tree callbacks and loads the default page and copies of the other pages. Any
        /// page stored in the other orientation is brought into line by swapping the alternate
        /// values of its top-level specifyRotated controls. Then it creates one UndoHistory per
        /// page and selects the orientation radio button; the default page starts as current.
        /// </summary>
        public LayoutManagerDialog()
        {
            InitializeComponent();
            propertyGrid1.RaiseEachValueSet(Property_PropertyValueChanged);

            ControlExtensions.SetDoubleBuffered(treeView1, true);
            ControlExtensions.SetDoubleBuffered(propertyGrid1, true);

            // A page can expand when it has root controls, a control when it has children; any
            // other object cannot.
            treeView1.CanExpandGetter = x =>
            {
                if (x is LayoutPage)
                {
                    return (x as LayoutPage).controls.Count > 0;
                }

                if (x is ControlData)
                {
                    return (x as ControlData).children.Count > 0;
                }

                return false;
            };

            // Returns the live lists themselves, so the tree shows list edits after the next
            // Refresh resets its roots.
            treeView1.ChildrenGetter = x =>
            {
                if (x is ControlData)
                {
                    return (x as ControlData).children;
                }

                if (x is LayoutPage)
                {
                    return (x as LayoutPage).controls;
                }

                return null;
            };

            // These keys are marked handled so the list view does not act on them itself; the
            // matching commands run from TreeView1_PreviewKeyDown, which is raised before KeyDown.
            treeView1.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.D || e.KeyCode == Keys.C || e.KeyCode == Keys.X || e.KeyCode == Keys.V)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            };

            // Drag and drop inside the tree. TreeViewModelCanDrop decides which targets accept a
            // drop and TreeViewModelDropped does the reparenting.
            treeView1.IsSimpleDragSource = true;
            treeView1.IsSimpleDropSink = true;
            treeView1.ModelCanDrop += TreeViewModelCanDrop;
            treeView1.ModelDropped += TreeViewModelDropped;

            // One unsortable column: page rows show a fixed caption and control rows their id.
            // Width -2 asks the ListView to size the column itself, and the header height is
            // forced to 0 below.
            OLVColumn column = new OLVColumn(StringTable.GetString34(), StringTable.IdAspectName());
            treeView1.Columns.Add(column);
            column.Sortable = false;
            column.Width = -2;
            column.AspectGetter += (x) =>
            {
                if (x is LayoutPage)
                {
                    return StringTable.PageAspectText();
                }

                if (x is ControlData)
                {
                    return (x as ControlData).id;
                }

                return x.ToString();
            };
            treeView1.HeaderMinimumHeight = treeView1.HeaderMaximumHeight = 0;
            m_historys = new Dictionary<LayoutPage, UndoHistory>();
            //縦横表示制御
            m_landscape = Project.instance.ProjectData.landscape;

            // The project's default page is used directly. If it was saved in the other
            // orientation, its top-level specifyRotated controls swap base and alternate values
            // and the project's default page is set to it.
            LayoutPage defaultPage = Project.instance.ProjectData.defaultPage;
            if (defaultPage == null)
            {
                m_defaultPage = MakeDefaultLayoutPage();
            }
            else
            {
                m_defaultPage = defaultPage;
                if (m_defaultPage.landscape != m_landscape)
                {
                    foreach (ControlData control in defaultPage.controls.Where(x => x.specifyRotated))
                    {
                        SwitchRotationFlag(control);
                    }
                    m_defaultPage.landscape = m_landscape;
                    Project.instance.ProjectData.defaultPage = m_defaultPage;
                }
            }

            // Registered before m_currentPage is set, so the m_historys[m_currentPage] lookup
            // further down finds it.
            m_historys.Add(m_defaultPage, new UndoHistory(m_defaultPage.controls));
            
            // Copies made with Helpers.DeepCloneMessage. Edits reach ProjectData.layoutPages when
            // these objects are written back: on Yes in FormClosing, or just below when an
            // orientation fix refills the project's list with these same objects.
            m_pages = Project.instance.ProjectData.layoutPages.Select(x => Helpers.DeepCloneMessage(x)).ToList();
            // An empty project is grown to one page with Helpers.Resize, so there is a page to
            // select and edit.
            if (m_pages.Count < 1)
            {
                Helpers.Resize(m_pages, 1);
            }
            // Every ScrollPanel in every page is given a type-51 child if it lacks one; painting,
            // drop rules and copy rules all expect it.
            foreach (LayoutPage page in m_pages)
            {
                foreach (ControlData control in page.controls)
                {
                    FixScrollPanelChildren(control);
                } 
            }
            RefreshLayoutPageNames();

            m_currentPage = m_defaultPage;

            // Records whether any page was converted to the project orientation. If one was, the
            // project's page list is refilled with these converted copies straight away.
            bool replace = false;
            foreach (LayoutPage page in m_pages)
            {
                if (page.landscape != m_landscape)
                {
                    foreach (ControlData control in page.controls.Where(x => x.specifyRotated))
                    {
                        SwitchRotationFlag(control);
                    }

                    replace = true;
                    page.landscape = m_landscape;
                }

                m_historys.Add(page, new UndoHistory(page.controls));
            }

            if (replace)
            {
                Project.instance.ProjectData.layoutPages.Clear();
                Project.instance.ProjectData.layoutPages.AddRange(m_pages);
            }

            m_currentHistory = m_historys[m_currentPage];

            m_diffWidth = this.Size.Width - this.panel1.ClientSize.Width;
            m_diffHeight = this.Size.Height - this.panel1.ClientSize.Height;

            if (m_landscape)
            {
                radioButton2.Select();
            }
            else
            {
                radioButton1.Select();
            }

            // The preview starts in the project's own orientation, so base values are used until a
            // radio button changes m_rotated.
            m_rotated = false;

            // With automatic rotation off, only the radio button for the project's orientation
            // stays enabled.
            if (!Project.instance.ProjectData.autoRotation)
            {
                radioButton2.Enabled = m_landscape;
                radioButton1.Enabled = !m_landscape;
            }

            Refresh();
        }
         
        /// <summary>
        /// Rebuilds every view from the model: tree roots (the current page only), expansion,
        /// column width, canvas repaint, tree selection, property-grid object, and the page list
        /// with the default page first. Handlers call it after each change instead of updating
        /// views one by one.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            treeView1.Roots = m_currentPage == null ? null : new[] { m_currentPage };
            treeView1.ExpandAll();
            treeView1.AutoResizeColumns();
            panel1.Invalidate();

            // Setting the tree selection can raise TreeView1_SelectedIndexChanged, which sets
            // m_lastSelected and calls Refresh again; the inequality check stops that from
            // repeating.
            if (treeView1.SelectedObject != m_lastSelected)
            {
                treeView1.SelectedObject = m_lastSelected;
            }

            // The grid edits wrappers, not ControlData directly. A control wrapper is built with
            // the current rotation flag. A page wrapper gets the full page list and whether this
            // page's name equals the default page name.
            if (m_lastSelected != null)
            {
                propertyGrid1.SelectedObject = TGameLayoutControlWrapper.Create(m_lastSelected, m_rotated, null, null, null);
            }
            else if (m_currentPage != null)
            {
                propertyGrid1.SelectedObject = new TGameLayoutPageWrapper(m_pages, m_currentPage, m_currentPage.name == StringTable.DefaultPageName());
            }
            else
            {
                propertyGrid1.SelectedObject = null;
            }
            
            // Default page first, then m_pages in order. PageListBox_SelectedIndexChanged and
            // PageCountButton_Click read the chosen LayoutPage back from SelectedValue.
            List<LayoutPage> d = new List<LayoutPage>();
            d.Add(m_defaultPage);
            d.AddRange(m_pages);
            ControlExtensions.FillListBox<LayoutPage>(pageListBox, d.Select(x => new NameData<LayoutPage>(x.name, x, Array.Empty<string>())), (BindingSource)null, true);
        }

        /// <summary>
        /// Repaints the canvas on each resize after load, since GetRect scales everything from
        /// panel1's client size.
        /// </summary>
        private void LayoutManagerDialog_Load(object sender, EventArgs e)
        {
            this.Resize += LayoutManagerDialog_Resize;
        }

        private void LayoutManagerDialog_Resize(object sender, EventArgs e)
        {
            panel1.Invalidate();
        }

        /// <summary>
        /// Allows a Move only when none of these hold: the target is one of the dragged items, the
        /// default page is shown, a dragged item is a type-51 control, or the target lies inside a
        /// dragged item, which would make a control its own ancestor. The effect starts as None, so
        /// every early return refuses the drop.
        /// </summary>
        private void TreeViewModelCanDrop(object sender, ModelDropEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            if (e.SourceModels.Contains(e.TargetModel))
            {
                return;
            }

            if (m_currentPage == m_defaultPage)
            {
                return;
            }

            IEnumerable<ControlData> models = e.SourceModels.Cast<ControlData>();
            ControlData target = e.TargetModel as ControlData;
            if (models.Any(x => x.type == 51))
            {
                return;
            }

            if (models.Any(x => IsRecursionChildren(x, target)))
            {
                return;
            }

            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Background drops move dragged controls to the page root. Item drops reparent them under
        /// the target, skipping any that would contain it. In both cases the TreeChange is built
        /// before the tree changes and resolved afterwards with the resulting parent, then
        /// recorded. Other drop locations change nothing.
        /// </summary>
        private void TreeViewModelDropped(object sender, ModelDropEventArgs e)
        {
            DropTargetLocation location = e.DropTargetLocation;
            switch (location)
            {
                case DropTargetLocation.Background:
                {
                    IEnumerable<ControlData> models = e.SourceModels.Cast<ControlData>();
                    TreeChange model = new TreeChange(Element.Drop, m_currentPage.controls, models.ToList());
                    foreach (ControlData control in models)
                    {
                        // Only controls that currently have a parent move; root controls stay
                        // where they are in the list.
                        if (FindParentControl(control) != null)
                        {
                            ReparentControl(control, null);
                        }
                    }
                    model.ResolveEntries(null);
                    m_currentHistory.Record(model);
                }
                    break;
                case DropTargetLocation.Item:
                {
                    IEnumerable<ControlData> models = e.SourceModels.Cast<ControlData>();
                    ControlData target = e.TargetModel as ControlData;
                    TreeChange model = new TreeChange(Element.Drop, m_currentPage.controls, models.ToList());
                    foreach (ControlData control in models)
                    {
                        if (!IsRecursionChildren(control, target))
                        {
                            ReparentControl(control, target);
                        }
                    }
                    model.ResolveEntries(target);
                    m_currentHistory.Record(model);
                }
                    break;
                default:
                    return;
            }

            e.RefreshObjects();
        }


        #region Control Methods
        /// <summary>
        /// Depth-first search of the current page, or the default page when fromDefaultPage is set,
        /// for control's direct parent. It returns null for a root control or one not found. When
        /// parents is given, ancestors are inserted at the front as the recursion unwinds,
        /// outermost first: for A &gt; B &gt; C, searching C returns B and fills [A, B].
        /// </summary>
        private ControlData FindParentControl(ControlData control, ControlData parent = null, List<ControlData> parents = null, bool fromDefaultPage = false)
        {
            LayoutPage page = fromDefaultPage ? m_defaultPage : m_currentPage;
            if (page == null)
            {
                return null;
            }

            foreach (ControlData ctrl in parent != null ? parent.children : page.controls)
            {
                if (ctrl == control)
                {
                    return parent;
                }
                // In the recursion parent is never null, so the loop reads parent.children and the
                // page choice only matters for the null check.
                ControlData result = FindParentControl(control, ctrl, parents);
                if (result != null)
                {
                    parents?.Insert(0, ctrl);
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Moves control from its current list (parent's children or page root) to the end of
        /// newParent's children or to the page root, unless the parent is unchanged. It then
        /// rewrites position and size relative to the new parent through ToLayoutRect and
        /// RefreshLayoutControlSize.
        /// </summary>
        private void ReparentControl(ControlData control, ControlData newParent, ClipRegion region = null)
        {
            ControlData parent = FindParentControl(control);
            if (parent != newParent)
            {
                if (parent != null)
                {
                    parent.children.Remove(control);
                }
                else
                {
                    m_currentPage.controls.Remove(control);
                }

                if (newParent != null)
                {
                    newParent.children.Add(control);
                }
                else
                {
                    m_currentPage.controls.Add(control);
                }
            }

            // With a region, that panel-pixel rect is kept on screen. Without one, the rect is
            // measured here after the list change, so it is taken in the control's new place.
            RectangleF rect = region != null ? region.ToRectangle() : GetRect(control);
            RectangleF newRect = ToLayoutRect(rect, control, newParent);
            RefreshLayoutControlSize(control, newRect);
        }

        /// <summary>
        /// True when target lies somewhere below control in its subtree; control itself does not
        /// count. A null target gives false and a null control gives true. Drops and moves use it
        /// to avoid putting a control inside its own descendant.
        /// </summary>
        private bool IsRecursionChildren(ControlData control, ControlData target)
        {
            if (target == null)
            {
                return false;
            }

            if (control == null)
            {
                return true;
            }

            foreach (ControlData ctrl in control.children)
            {
                if (ctrl == target)
                {
                    return true;
                }

                if (IsRecursionChildren(ctrl, target))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Hit-tests point against the current page. Hits come in tree order, parent before
        /// children, so the last is the deepest drawn. A fresh click picks the last hit. When the
        /// same point gives the same list and the selection sits at index i &gt; 0, it moves to
        /// i-1. For hits [A, B, C] repeated clicks give C, B, A, then C again, since A is at index
        /// 0.
        /// </summary>
        private ControlData GetClickedControl(Point point)
        {
            List<ControlData> list = new List<ControlData>();

            PaintControls(list, point);

            if (list == null || list.Count == 0)
            {
                sameHitList = null; 
                return null;
            }

            int currentIndex = list.FindIndex(IsSelected);
            if (currentIndex <= 0)
            {
                sameHitList = list;
                return list.Last();
            }

            if (sameHitList != null && list.SequenceEqual(sameHitList))
            {
                return list[currentIndex - 1];
            }

            sameHitList = list;
            return list.Last();
        }

        /// <summary>
        /// Draws nothing; it appends to list every control of the current page (or of parent's
        /// subtree) whose screen rect contains point, testing each control before recursing into
        /// its children.
        /// </summary>
        private void PaintControls(List<ControlData> list, Point point, ControlData parent = null)
        {
            if (list == null)
            {
                list = new List<ControlData>();
            }

            foreach (ControlData control in Helpers.DistinctItems(parent == null ? m_currentPage.controls : parent.children))
            {
                if (GetRect(control, false).Contains(point.X, point.Y))
                {
                    list.Add(control);
                }

                if (control.children != null && control.children.Count > 0)
                {
                    PaintControls(list, point, control);
                }
            }
        }

        /// <summary>
        /// Screen top-left of control, taken from the full GetRect result.
        /// </summary>
        private PointF GetControlLocation(ControlData control)
        {
            return GetRect(control).Location;
        }

        /// <summary>
        /// Screen rectangle of control in panel1 pixels. Plain values are scaled by min(panel
        /// width, height)/480 and percent values by the parent's stored size. Ancestor offsets come
        /// from GetControlLocation, then the anchor point in the parent and the pivot shift are
        /// applied. A null control yields the whole panel, which is how ToLayoutRect treats the
        /// page root as a parent.
        /// </summary>
        private RectangleF GetRect(ControlData control, bool fromDefaultPage = false)
        {
            if (control == null)
            {
                return new RectangleF(0,0, panel1.ClientSize.Width, panel1.ClientSize.Height);
            }

            List<ControlData> parents = new List<ControlData>();
            ControlData parent = FindParentControl(control, null, parents, fromDefaultPage);
            ControlLayout anchor = new ControlLayout(control, m_rotated);
            
            PointF parentPoint = GetControlLocation(parents);

            Size parentSize;

            if (parent == null)
            {
                parentSize = panel1.ClientSize;
            }
            else
            {
                // A child's percent values use the parent size stored in the parent's args by the
                // parent's own GetRect call; until the parent has been measured, the panel size
                // stands in.
                int width = Helpers.GetArg<int>(parent, StringTable.ParentWidthKey(), panel1.ClientSize.Width);
                int height = Helpers.GetArg<int>(parent, StringTable.ParentHeightKey(), panel1.ClientSize.Height);
                parentSize = new Size(width, height);
            }

            Size panelSize = panel1.ClientSize;

            // Scale example: a 960x600 panel gives 600/480 = 1.25, so 100 units become 125 pixels;
            // 800x480 and 480x800 both give 1.
            float scale = panelSize.Width < panelSize.Height ? panelSize.Width / 480f : panelSize.Height / 480f;
            float x = anchor.IsXPercent ? parentSize.Width * anchor.X / 100 : anchor.X * scale;
            float y = anchor.IsYPercent ? parentSize.Height * anchor.Y / 100 : anchor.Y * scale;
            float w = anchor.IsWidthPercent ? parentSize.Width * anchor.Width / 100 : anchor.Width * scale;
            float h = anchor.IsHeightPercent ? parentSize.Height * anchor.Height / 100 : anchor.Height * scale;
            
            int intWidth = (int)w;
            int intHeight = (int)h;

            // Side effect: the truncated width and height are stored on the control for its
            // children's percent values, so measuring a parent changes how its children measure
            // later.
            Helpers.SetArg<int>(control, StringTable.ParentWidthKey(), intWidth);
            Helpers.SetArg<int>(control, StringTable.ParentHeightKey(), intHeight);

            RectangleF rect = new RectangleF(x + parentPoint.X, y + parentPoint.Y, w, h);
            
            // Example on an 800x480 panel, scale 1, root control: anchor 8 maps to (1,1), x=-162,
            // y=-165, 70x70, pivot 0.5. That gives (-162,-165) + (800,480) - (35,35) =
            // (603,280,70,70).
            PointF anchorPos = GetAnchorType(anchor.Anchor);
            // An anchor code outside 0-8 skips both the anchor point and the pivot shift, leaving
            // x and y as plain offsets from the parent's origin.
            if (anchorPos.X < 0)
            {
                return rect;
            }

            rect.X += parentSize.Width * anchorPos.X;
            rect.Y += parentSize.Height * anchorPos.Y;
            
            rect.X += -anchor.PivotX * w;
            rect.Y += -anchor.PivotY * h;
            
            return rect;
        }

        /// <summary>
        /// Sums the top-left offsets of the ancestors in parents (outermost first), each computed
        /// like GetRect relative to its own parent, giving the innermost ancestor's origin in panel
        /// pixels. Unlike GetRect, an unknown anchor code counts as top-left here, and ScrollPanel
        /// ancestors subtract their stored scroll offsets so their content shifts up and left.
        /// </summary>
        private PointF GetControlLocation(List<ControlData> parents)
        {
            float offsetX = 0;
            float offsetY = 0;

            Size panelSize = panel1.ClientSize;
            float scale = panelSize.Width < panelSize.Height ? panelSize.Width / 480f : panelSize.Height / 480f;
            foreach (ControlData control in parents)
            {
                ControlData parent = FindParentControl(control);
                Size parentSize;
                if (parent == null)
                {
                    parentSize = panel1.ClientSize;
                }
                else
                {
                    int width = Helpers.GetArg<int>(parent, StringTable.ParentWidthKey(), panel1.ClientSize.Width);
                    int height = Helpers.GetArg<int>(parent, StringTable.ParentHeightKey(), panel1.ClientSize.Height);
                    parentSize = new Size(width, height);
                }

                ControlLayout anchor = new ControlLayout(control, m_rotated);

                PointF anchorPos = GetAnchorType(anchor.Anchor);
                if (anchorPos.X < 0)
                {
                    anchorPos = new PointF(0, 0);
                }

                float x = anchor.IsXPercent ? parentSize.Width * anchor.X / 100 : anchor.X * scale;
                float y = anchor.IsYPercent ? parentSize.Height * anchor.Y / 100 : anchor.Y * scale;
                float w = anchor.IsWidthPercent ? parentSize.Width * anchor.Width / 100 : anchor.Width * scale;
                float h = anchor.IsHeightPercent ? parentSize.Height * anchor.Height / 100 : anchor.Height * scale;

                x = x - w * anchor.PivotX + parentSize.Width * anchorPos.X;
                y = y - h * anchor.PivotY + parentSize.Height * anchorPos.Y;

                // The scroll args are written by PaintLayout when it draws the scroll panel, so
                // child positions follow the last painted scroll state.
                if (control.type == (int)NekoControlType.ScrollPanel)
                {
                    x -= Helpers.GetArg<float>(control, StringTable.ScrollXKey(), 0f);
                    y -= Helpers.GetArg<float>(control, StringTable.ScrollYKey(), 0f);
                }

                offsetX += x;
                offsetY += y;
            }

            return new PointF(offsetX, offsetY);
        }

        /// <summary>
        /// Inverse of GetRect: turns a panel-pixel rect into stored units relative to parent (null
        /// for the page root). It takes the pivot point minus the parent's anchor point, then
        /// divides by the scale or converts to percent of the parent rect. Round trip on 800x480:
        /// rect (603,280,70,70), anchor 8, pivot 0.5 gives pivot point (638,315) minus anchor point
        /// (800,480) = (-162,-165), size 70x70.
        /// </summary>
        private RectangleF ToLayoutRect(RectangleF rect, ControlData control, ControlData parent = null)
        {
            RectangleF parentRect = GetRect(parent);
            Size panelSize = panel1.ClientSize;
            float scale = panelSize.Width < panelSize.Height ? panelSize.Width / 480f : panelSize.Height / 480f;
            // A ScrollPanel parent's stored scroll is removed here as in GetControlLocation, so a
            // control placed while its parent is scrolled converts consistently.
            if (parent != null && parent.type == (int)NekoControlType.ScrollPanel)
            {
                parentRect.X -= Helpers.GetArg<float>(parent, StringTable.ScrollXKey(), 0f);
                parentRect.Y -= Helpers.GetArg<float>(parent, StringTable.ScrollYKey(), 0f);
            }

            ControlLayout anchor = new ControlLayout(control, m_rotated);
            PointF anchorPos = GetAnchorType(anchor.Anchor);
            PointF anchorPoint = new PointF(parentRect.X + parentRect.Width * anchorPos.X, parentRect.Y + parentRect.Height * anchorPos.Y);
            PointF pivotPoint = new PointF(rect.X + anchor.PivotX * rect.Width, rect.Y + anchor.PivotY * rect.Height);

            float x = pivotPoint.X - anchorPoint.X;
            float y = pivotPoint.Y - anchorPoint.Y;
            float w = rect.Width;
            float h = rect.Height;

            x = anchor.IsXPercent ? x * 100f / parentRect.Width : x / scale;
            y = anchor.IsYPercent ? y * 100f / parentRect.Height : y / scale;
            w = anchor.IsWidthPercent ? w * 100f / parentRect.Width : w / scale;
            h = anchor.IsHeightPercent ? h * 100f / parentRect.Height : h / scale;

            return new RectangleF(x, y, w, h);
        }

        private Rectangle GetDrawRect(ControlData control, int index, float width = 0f, float height = 0f)
        {
            return GetDrawRect(GetRect(control), index, width, height);
        }

        /// <summary>
        /// Returns the 8x8 handle square centred on one of eight points of rect: 0-2 along the top
        /// (left, middle, right), 3 and 4 at the middle of the left and right edges, 5-7 along the
        /// bottom. A width or height of 0 means the rect's own. Any other index yields an empty
        /// Rectangle. Example: rect (100,50,40,20), index 7 gives (136,66,8,8).
        /// </summary>
        private Rectangle GetDrawRect(RectangleF rect, int index, float width = 0f, float height = 0f)
        {
            if (width == 0f)
            {
                width = rect.Width;
            }
            if (height == 0f)
            {
                height = rect.Height;
            }

            PointF point;
            switch (index)
            {
                case 0:
                    point = new PointF(rect.Left, rect.Top);
                    break;
                case 1:
                    point = new PointF(rect.Left + width / 2f, rect.Top);
                    break;
                case 2:
                    point = new PointF(rect.Left + width, rect.Top);
                    break;
                case 3:
                    point = new PointF(rect.Left, rect.Top + height / 2f);
                    break;
                case 4:
                    point = new PointF(rect.Left + width, rect.Top + height / 2f);
                    break;
                case 5:
                    point = new PointF(rect.Left, rect.Top + height);
                    break;
                case 6:
                    point = new PointF(rect.Left + width / 2f, rect.Top + height);
                    break;
                case 7:
                    point = new PointF(rect.Left + width, rect.Top + height);
                    break;
                default:
                    return default(Rectangle);
            }

            return new Rectangle((int)point.X - 4, (int)point.Y - 4, 8, 8);
        }

        /// <summary>
        /// Live resize preview for the handle in m_currentAnchor. The mouse delta is doubled and
        /// the rect grows about its centre, so opposite edges move together. Signs flip for left or
        /// top handles so that dragging outward grows the rect, and edge-centre handles zero the
        /// other axis. Example: handle 7 dragged 10 px right and 5 down on (100,50,40,20) gives
        /// (90,45,60,30).
        /// </summary>
        private RectangleF MoveInEditor(ControlData control)
        {
            RectangleF rect = GetRect(control);
            float w = (m_currentPoint.X - m_originPoint.X) * 2f;
            float h = (m_currentPoint.Y - m_originPoint.Y) * 2f;
            float centerX = (rect.Left + rect.Right) / 2f;
            float centerY = (rect.Top + rect.Bottom) / 2f;

            switch (m_currentAnchor)
            {
                case 0:
                    w = -w;
                    h = -h;
                    break;
                case 1:
                    w = 0f;
                    h = -h;
                    break;
                case 2:
                    h = -h;
                    break;
                case 3:
                    w = -w;
                    h = 0f;
                    break;
                case 4:
                    h = 0f;
                    break;
                case 5:
                    w = -w;
                    break;
                case 6:
                    w = 0f;
                    break;
            }

            rect.Width += w;
            rect.Height += h;
            return new RectangleF(centerX - rect.Width / 2f, centerY - rect.Height / 2f, rect.Width, rect.Height);
        }

        /// <summary>
        /// Creates a 100x100 control at (100,100) of the type tied to the clicked toolbar button,
        /// appends it to the page root, selects it and records a Create change. It does nothing on
        /// the default page or for any other sender.
        /// </summary>
        private void AddControl_Click(object sender, EventArgs e)
        {
            if (m_currentPage == m_defaultPage)
            {
                return;
            }

            NekoControlType type;
            if (sender == textToolStripButton)
            {
                type = NekoControlType.Text;
            }
            else if (sender == panelToolStripButton)
            {
                type = NekoControlType.Panel;
            }
            else if (sender == buttonToolStripButton)
            {
                type = NekoControlType.Button;
            }
            else if (sender == imageToolStripButton)
            {
                type = NekoControlType.Image;
            }
            else if (sender == inputFieldToolStripButton)
            {
                type = NekoControlType.InputField;
            }
            else if (sender == scrollPanelToolStripButton)
            {
                type = NekoControlType.ScrollPanel;
            }
            else if (sender == sliderToolStripButton)
            {
                type = NekoControlType.Slider;
            }
            else if (sender == miniMapToolStripButton)
            {
                type = NekoControlType.MiniMap;
            }
            else
            {
                return;
            }

            // The id is a prefix plus (root count + number), with number raised until
            // CheckControlNameDuplicated reports no clash: with 3 root controls the first try ends
            // in 4, then 5, and so on.
            int number = 1;
            ControlData control = new ControlData()
            {
                id = StringTable.NewControlIdPrefix() + (m_currentPage.controls.Count + number).ToString(),
                type = (int)type,
                x = 100,
                y = 100,
                width = 100,
                height = 100,
            };
            while (TGameLayoutControlWrapper.CheckControlNameDuplicated(m_currentPage.controls, control.id))
            {
                number++;
                control.id = StringTable.NewControlIdPrefix() + (m_currentPage.controls.Count + number).ToString();
            }

            // Per-type defaults: text gets an opaque black colour arg, sliders become 160x20, and
            // scroll panels get their type-51 child at once.
            if (type == NekoControlType.Text)
            {
                Helpers.SetArg<int>(control, StringTable.GetString234(), unchecked((int)0xff000000));
            }
            else if (type == NekoControlType.Slider)
            {
                control.width = 160;
                control.height = 20;
            }
            else if (type == NekoControlType.ScrollPanel)
            {
                MakeInnerPanel(control);
            }

            m_currentPage?.controls.Add(control);
            m_lastSelected = control;
            TreeChange model = new TreeChange(Element.Create, m_currentPage.controls, control);
            m_currentHistory.Record(model);
            Refresh();
        }

        /// <summary>
        /// Swaps the eleven base layout fields with their alternate args, using the base value
        /// where an arg is missing. Every value is read before any is written, so a second call
        /// restores the first state. Controls without specifyRotated are left alone.
        /// </summary>
        private void SwitchRotationFlag(ControlData control)
        {
            if (!control.specifyRotated)
            {
                return;
            }
            uint anchor = Helpers.GetArg<uint>(control, StringTable.AnchorRotatedKey(), control.anchor);
            float pivotX = Helpers.GetArg<float>(control, StringTable.PivotXRotatedKey(), control.pivotX);
            float pivotY = Helpers.GetArg<float>(control, StringTable.PivotYRotatedKey(), control.pivotY);
            float x = Helpers.GetArg<float>(control, StringTable.XRotatedKey(), control.x);
            bool isXPercent = Helpers.GetArg<bool>(control, StringTable.IsXPercentRotatedKey(), control.isXPercent);
            float y = Helpers.GetArg<float>(control, StringTable.YRotatedKey(), control.y);
            bool isYPercent = Helpers.GetArg<bool>(control, StringTable.IsYPercentRotatedKey(), control.isYPercent);
            float width = Helpers.GetArg<float>(control, StringTable.WidthRotatedKey(), control.width);
            bool isWidthPercent = Helpers.GetArg<bool>(control, StringTable.IsWidthPercentRotatedKey(), control.isWidthPercent);
            float height = Helpers.GetArg<float>(control, StringTable.HeightRotatedKey(), control.height);
            bool isHeightPercent = Helpers.GetArg<bool>(control, StringTable.IsHeightPercentRotatedKey(), control.isHeightPercent);

            Helpers.SetArg<uint>(control, StringTable.AnchorRotatedKey(), control.anchor);
            Helpers.SetArg<float>(control, StringTable.PivotXRotatedKey(), control.pivotX);
            Helpers.SetArg<float>(control, StringTable.PivotYRotatedKey(), control.pivotY);
            Helpers.SetArg<float>(control, StringTable.XRotatedKey(), control.x);
            Helpers.SetArg<bool>(control, StringTable.IsXPercentRotatedKey(), control.isXPercent);
            Helpers.SetArg<float>(control, StringTable.YRotatedKey(), control.y);
            Helpers.SetArg<bool>(control, StringTable.IsYPercentRotatedKey(), control.isYPercent);
            Helpers.SetArg<float>(control, StringTable.WidthRotatedKey(), control.width);
            Helpers.SetArg<bool>(control, StringTable.IsWidthPercentRotatedKey(), control.isWidthPercent);
            Helpers.SetArg<float>(control, StringTable.HeightRotatedKey(), control.height);
            Helpers.SetArg<bool>(control, StringTable.IsHeightPercentRotatedKey(), control.isHeightPercent);

            control.anchor = anchor;
            control.pivotX = pivotX;
            control.pivotY = pivotY;
            control.x = x;
            control.isXPercent = isXPercent;
            control.y = y;
            control.isYPercent = isYPercent;
            control.width = width;
            control.isWidthPercent = isWidthPercent;
            control.height = height;
            control.isHeightPercent = isHeightPercent;
        }
        
        /// <summary>
        /// Writes a position and size in stored units, as returned by ToLayoutRect, into the active
        /// value set. That is the alternate args when the preview is rotated and the control has
        /// specifyRotated, otherwise the base fields. Anchor, pivot and percent flags are not
        /// touched.
        /// </summary>
        private void RefreshLayoutControlSize(ControlData ctrl, RectangleF newRect)
        {
            if (m_rotated && ctrl.specifyRotated)
            {
                Helpers.SetArg<float>(ctrl, StringTable.XRotatedKey(), newRect.X);
                Helpers.SetArg<float>(ctrl, StringTable.YRotatedKey(), newRect.Y);
                Helpers.SetArg<float>(ctrl, StringTable.WidthRotatedKey(), newRect.Width);
                Helpers.SetArg<float>(ctrl, StringTable.HeightRotatedKey(), newRect.Height);
                return;
            }

            ctrl.x = newRect.X;
            ctrl.y = newRect.Y;
            ctrl.width = newRect.Width;
            ctrl.height = newRect.Height;
        }

        /// <summary>
        /// Adds deltas in stored units to the same active value set as RefreshLayoutControlSize.
        /// Zero deltas leave a value alone, and width and height are clamped at 0.
        /// </summary>
        private void MoveControl(ControlData ctrl, float x, float y, float w, float h)
        {
            if (m_rotated && ctrl.specifyRotated)
            {
                if (x != 0)
                {
                    Helpers.SetArg<float>(ctrl, StringTable.XRotatedKey(), Helpers.GetArg<float>(ctrl, StringTable.XRotatedKey(), ctrl.x) + x);
                }
                if(y != 0)
                {
                    Helpers.SetArg<float>(ctrl, StringTable.YRotatedKey(), Helpers.GetArg<float>(ctrl, StringTable.YRotatedKey(), ctrl.y) + y);
                }
                if(w != 0)
                {
                    float width = Helpers.GetArg<float>(ctrl, StringTable.WidthRotatedKey(), ctrl.width) + w;
                    Helpers.SetArg<float>(ctrl, StringTable.WidthRotatedKey(), width < 0 ? 0 : width);
                }
                if (h != 0)
                {
                    float height = Helpers.GetArg<float>(ctrl, StringTable.HeightRotatedKey(), ctrl.height) + h;
                    Helpers.SetArg<float>(ctrl, StringTable.HeightRotatedKey(), height < 0 ? 0 : height);
                }
                return;
            }

            if (x != 0)
            {
                ctrl.x += x;
            }
            if (y != 0)
            {
                ctrl.y += y;
            }
            if (w != 0)
            {
                float width = ctrl.width + w;
                ctrl.width = width < 0 ? 0 : width;
            }
            if (h != 0)
            {
                float height = ctrl.height + h;
                ctrl.height = height < 0 ? 0 : height;
            }
        }

        /// <summary>
        /// Walks the whole subtree so nested scroll panels are also given their type-51 child.
        /// </summary>
        private void FixScrollPanelChildren(ControlData control)
        {
            if (control.type == (int)NekoControlType.ScrollPanel)
            {
                if (control.children.FirstOrDefault(x => x.type == 51) == null)
                {
                    MakeInnerPanel(control);
                }
            }

            foreach (ControlData c in control.children)
            {
                FixScrollPanelChildren(c);
            }
        }

        /// <summary>
        /// Creates the type-51 child of a ScrollPanel, anchored top-left with pivot 0, and inserts
        /// it at index 0. It returns null and adds nothing for other types or when one exists. The
        /// size comes from the panel's inner-size args; without them it is 150 percent in each
        /// axis, or 1.5 times the panel's measured pixel size when the percent arg is false.
        /// </summary>
        private ControlData MakeInnerPanel(ControlData control)
        {
            if (control.type != (int)NekoControlType.ScrollPanel || control.children.Exists(x => x.type == 51))
            {
                return null;
            }
            
            // Measured before the child exists; for a control not yet on the page, GetRect finds
            // no parent and measures it as a root control.
            RectangleF rect = GetRect(control);
            ControlData inner = new ControlData()
            {
                id = StringTable.InnerPanelId(),
                type = 51,
                anchor = 0,
                x = 0,
                y = 0,
                pivotX = 0,
                pivotY = 0,
            };

            inner.isWidthPercent = Helpers.GetArg<bool>(control, StringTable.InnerWidthPercentKey(), true);
            if (inner.isWidthPercent)
            {
                inner.width = Helpers.GetArg<float>(control, StringTable.InnerWidthKey(), 150f);
            }
            else
            {
                inner.width = Helpers.GetArg<float>(control, StringTable.InnerWidthKey(), rect.Width * 1.5f);
            }
            inner.isHeightPercent = Helpers.GetArg<bool>(control, StringTable.InnerHeightPercentKey(), true);
            if (inner.isHeightPercent)
            {
                inner.height = Helpers.GetArg<float>(control, StringTable.InnerHeightKey(), 150f);
            }
            else
            {
                inner.height = Helpers.GetArg<float>(control, StringTable.InnerHeightKey(), rect.Height * 1.5f);
            }

            control.children.Insert(0, inner);
            return inner;
        }

        private bool IsSelected(ControlData control)
        {
            return control == m_lastSelected;
        }
        #endregion
        #region Layout / Development
        /// <summary>
        /// Maps anchor codes 0-8 to the anchor's fractional position in the parent, row by row from
        /// the top-left: 0 (0,0), 1 (0.5,0), 2 (1,0), 3-5 the middle row, 6-8 the bottom row. Any
        /// other code gives (-1,-1), which callers treat as no anchor.
        /// </summary>
        PointF GetAnchorType(uint anchor)
        {
            switch (anchor)
            {
                case 4:
                    return new PointF(0.5f, 0.5f);
                case 3:
                    return new PointF(0f, 0.5f);
                case 5:
                    return new PointF(1f, 0.5f);
                case 1:
                    return new PointF(0.5f, 0f);
                case 0:
                    return new PointF(0, 0);
                case 2:
                    return new PointF(1, 0);
                case 7:
                    return new PointF(0.5f, 1);
                case 6:
                    return new PointF(0, 1);
                case 8:
                    return new PointF(1, 1);
                default:
                    return new PointF(-1, -1);
            }
        }
        
        (StringAlignment, StringAlignment) GetTextAlignment( uint currentAlignment)
        {
            // Same 3x3 numbering as GetAnchorType, returned as (horizontal, vertical) for
            // StringFormat.Alignment and LineAlignment.
            switch (currentAlignment)
            {
                case 0://左上
                    return (StringAlignment.Near, StringAlignment.Near);
                case 1://中上
                    return (StringAlignment.Center, StringAlignment.Near);
                case 2://右上
                    return (StringAlignment.Far, StringAlignment.Near);
                case 3://左中
                    return (StringAlignment.Near, StringAlignment.Center);
                case 4://中中
                    return (StringAlignment.Center, StringAlignment.Center);
                case 5://右中
                    return (StringAlignment.Far, StringAlignment.Center);
                case 6://左下
                    return (StringAlignment.Near, StringAlignment.Far);
                case 7://中下
                    return (StringAlignment.Center, StringAlignment.Far);
                case 8://右下
                    return (StringAlignment.Far, StringAlignment.Far);
                default://default = 0:左上
                    return (StringAlignment.Near, StringAlignment.Near);

            }
        }

        /// <summary>
        /// Draws the layer shown on every page: two corner images and a bottom-centre base, scaled
        /// by the same min(width, height)/480 factor as stored units, plus the default page's root
        /// controls. Each control uses the project image named in its args or a built-in bitmap.
        /// Types 100, 110 and 120 also draw their inner child, measured against the default page.
        /// </summary>
        private void PaintRuleLayout(Graphics g)
        {
            Size size = panel1.ClientSize;
            float p = size.Width < size.Height ? size.Width / 480f : size.Height / 480f;
            Bitmap leftTop = Resources.LayoutLeftTop;
            g.DrawImage(leftTop, new RectangleF(0, 0, leftTop.Width * p, leftTop.Height * p));
            Bitmap rightTop = Resources.LayoutRightTop_2;
            g.DrawImage(rightTop, new RectangleF(size.Width - rightTop.Width * p, 0, rightTop.Width * p, rightTop.Height * p));
            
            Bitmap defaultButton = Resources.bt_controller_one;
            Bitmap defaultSlot = Resources.bt_controller;
            Bitmap defaultRank = Resources.app_icon_1024;

            foreach (ControlData ctrl in m_defaultPage.controls)
            {
                // Only type numbers defined in NekoControlType are drawn.
                if (!Enum.IsDefined(typeof(NekoControlType), ctrl.type))
                {
                    continue;
                }

                // A control being resized is drawn at its MoveInEditor preview, as in PaintLayout.
                RectangleF buttonRect = m_lastSelected == ctrl && m_currentAnchor != -1 ? MoveInEditor(ctrl) : GetRect(ctrl);
                ImageAsset dataControllerBall = Project.instance.GetResource(Helpers.GetArg<string>(ctrl, StringTable.GetString238(), null));
                if (dataControllerBall != null && dataControllerBall.image != null)
                {
                    g.DrawImage(dataControllerBall.image, buttonRect, new Rectangle(0, 0, dataControllerBall.image.Width, dataControllerBall.image.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    Bitmap bitmap = ctrl.type == 100 ? defaultSlot : defaultButton;
                    g.DrawImage(bitmap, buttonRect, new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);
                }

                // Each inner child is looked up by id and type together; a child matching only one
                // of them is not drawn.
                if (ctrl.type == 100)
                {
                    ControlData sliderVerticalCtrl = ctrl.children.FirstOrDefault(x => x.id == StringTable.ControllerBallInnerId() && x.type == 101);
                    if (sliderVerticalCtrl != null)
                    {
                        RectangleF sliderVerticalRect = m_lastSelected == sliderVerticalCtrl && m_currentAnchor != -1 ? MoveInEditor(sliderVerticalCtrl) : GetRect(sliderVerticalCtrl, true);
                        ImageAsset dataControllerVerticalSwitchButton = Project.instance.GetResource(Helpers.GetArg<string>(sliderVerticalCtrl, StringTable.GetString238(), null));
                        if (dataControllerVerticalSwitchButton != null && dataControllerVerticalSwitchButton.image != null)
                        {
                            g.DrawImage(dataControllerVerticalSwitchButton.image, sliderVerticalRect, new Rectangle(0, 0, dataControllerVerticalSwitchButton.image.Width, dataControllerVerticalSwitchButton.image.Height), GraphicsUnit.Pixel);
                        }
                        else
                        {
                            g.DrawImage(defaultButton, sliderVerticalRect, new Rectangle(0, 0, defaultButton.Width, defaultButton.Height), GraphicsUnit.Pixel);
                        }
                    }
                }
                else if (ctrl.type == 110)
                {
                    ControlData sliderHorizontalCtrl = ctrl.children.FirstOrDefault(x => x.id == StringTable.ChangeSlotInnerId() && x.type == 111);
                    if (sliderHorizontalCtrl != null)
                    {
                        RectangleF sliderHorizontalRect = m_lastSelected == sliderHorizontalCtrl && m_currentAnchor != -1 ? MoveInEditor(sliderHorizontalCtrl) : GetRect(sliderHorizontalCtrl, true);
                        ImageAsset dataControllerHorizontalSwitchButton = Project.instance.GetResource(Helpers.GetArg<string>(sliderHorizontalCtrl, StringTable.GetString238(), null));
                        if (dataControllerHorizontalSwitchButton != null && dataControllerHorizontalSwitchButton.image != null)
                        {
                            g.DrawImage(dataControllerHorizontalSwitchButton.image, sliderHorizontalRect, new Rectangle(0, 0, dataControllerHorizontalSwitchButton.image.Width, dataControllerHorizontalSwitchButton.image.Height), GraphicsUnit.Pixel);
                        }
                        else
                        {
                            Bitmap ic_change = Resources.ic_change;
                            g.DrawImage(ic_change, sliderHorizontalRect, new Rectangle(0, 0, ic_change.Width, ic_change.Height), GraphicsUnit.Pixel);
                        }
                    }
                }
                else if (ctrl.type == 120)
                {
                    ControlData defaultRankCtrl = ctrl.children.FirstOrDefault(x => x.id == StringTable.QuickSlotInnerId() && x.type == 121);
                    if (defaultRankCtrl != null)
                    {
                        RectangleF rankRect = m_lastSelected == defaultRankCtrl && m_currentAnchor != -1 ? MoveInEditor(defaultRankCtrl) : GetRect(defaultRankCtrl, true);
                        g.DrawImage(defaultRank, rankRect, new Rectangle(0, 0, defaultRank.Width, defaultRank.Height), GraphicsUnit.Pixel);
                    }
                }
            }

            Bitmap defaultButtonBase = Resources.LayoutMiddleBottom;
            g.DrawImage(defaultButtonBase, new RectangleF((size.Width - defaultButtonBase.Width * p) / 2f, size.Height - defaultButtonBase.Height * p, defaultButtonBase.Width * p, defaultButtonBase.Height * p));
        }

        /// <summary>
        /// Draws controls in list order, each followed by its children, so later siblings and
        /// children paint over earlier ones. clipRegion is inherited from clipping ancestors, null
        /// meaning none. It is applied before each control and reset afterwards, and Panel or
        /// ScrollPanel controls with clipping on narrow it for their children. Scroll bars are
        /// drawn after the children, and type-51 controls get a dashed outline.
        /// </summary>
        private void PaintLayout(Graphics g, List<ControlData> layout, ClipRegion clipRegion)
        {
            // The font variable lives across the loop: once a control with another size replaces
            // it, later controls compare against the replaced font.
            Font defaultFont = SystemFonts.DefaultFont;

            foreach (ControlData control in layout)
            {
                ClipRegion childClipRegion = null;
                if (clipRegion != null)
                {
                    g.SetClip(clipRegion.ToRectangle(), CombineMode.Replace);
                }
                RectangleF? r3ScrollBar = null, r2ScrollBar = null, r3ScrollBarThumb = null, r2ScrollBarThumb = null;

                RectangleF r = control == m_lastSelected && m_currentAnchor != -1 ? MoveInEditor(control) : GetRect(control);
                // Type 7 controls are a filled rectangle with an 8x8 marker at the centre, both
                // colours from args with fixed defaults.
                if (control.type == 7)
                {
                    using (Brush brush = new SolidBrush(Color.FromArgb(Helpers.GetArg<int>(control, StringTable.MiniMapBackColorKey(), unchecked((int)0xff555555)))))
                    using (Brush brush2 = new SolidBrush(Color.FromArgb(Helpers.GetArg<int>(control, StringTable.MiniMapMarkerColorKey(), unchecked((int)0xfff05050)))))
                    {
                        RectangleF r2s = new RectangleF(r.X + r.Width / 2f - 4, r.Y + r.Height / 2f - 4, 8, 8);
                        g.FillRectangle(brush, r);
                        g.FillRectangle(brush2, r2s);
                    }
                }
                else if (control.type == (int)NekoControlType.Text)
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(Helpers.GetArg<int>(control, StringTable.GetString234(), unchecked((int)0xff000000)))))
                    {
                        (StringAlignment,StringAlignment) alignment = GetTextAlignment(Helpers.GetArg<uint>(control, StringTable.AlignmentKey(), 0u));
                        StringFormat sf = new StringFormat();
                        sf.Alignment = alignment.Item1;
                        sf.LineAlignment = alignment.Item2;
                        // FitBlackBox lets glyphs extend past the layout rectangle instead of
                        // being clipped to it.
                        sf.FormatFlags = StringFormatFlags.FitBlackBox;
                        int fontsize = Helpers.GetArg<int>(control, StringTable.FontSizeKey(), 9);
                        // A size of 0 or less keeps the current font; 9 is the default when the
                        // arg is missing.
                        if (defaultFont.Size != fontsize && fontsize > 0)
                        {
                            defaultFont = new Font(defaultFont.FontFamily.Name, fontsize);
                        }
                        g.DrawString(Helpers.GetArg<string>(control, StringTable.GetString208(), StringTable.GetString34()), defaultFont, brush, r, sf);
                    }
                }
                else if (control.type == (int)NekoControlType.InputField)
                {
                    using (Brush b0 = new SolidBrush(Color.FromArgb(Helpers.GetArg<int>(control, StringTable.GetString234(), unchecked((int)0xff000000)))))
                    {
                        (StringAlignment, StringAlignment) alignment = GetTextAlignment(Helpers.GetArg<uint>(control, StringTable.AlignmentKey(), 0u));
                        StringFormat sf = new StringFormat();
                        sf.Alignment = alignment.Item1;
                        sf.LineAlignment = alignment.Item2;

                        int fontsize = Helpers.GetArg<int>(control, StringTable.FontSizeKey(), 9);
                        if (defaultFont.Size != fontsize && fontsize > 0)
                        {
                            defaultFont = new Font(defaultFont.FontFamily.Name, fontsize);
                        }

                        // Input fields are white boxes showing the text arg; failing that, a
                        // half-transparent placeholder; failing that, a fixed caption in the text
                        // colour.
                        g.FillRectangle(Brushes.White, r);
                        string txt = Helpers.GetArg<string>(control, StringTable.GetString208(), null);
                        if (string.IsNullOrEmpty(txt))
                        {
                            string placeholder = Helpers.GetArg<string>(control, StringTable.PlaceholderKey(), null);
                            if (!string.IsNullOrEmpty(placeholder))
                            {
                                g.DrawString(placeholder, defaultFont, new SolidBrush(Color.FromArgb(127, 50, 50, 50)), r, sf);
                            }
                            else
                            {
                                g.DrawString(StringTable.GetString34(), defaultFont, b0, r, sf);
                            }
                        }
                        else
                        {
                            g.DrawString(txt, defaultFont, b0, r, sf);
                        }
                    }
                }
                else if (control.type == (int)NekoControlType.Button)
                {
                    using (Brush b0 = new SolidBrush(Color.FromArgb(Helpers.GetArg<int>(control, StringTable.GetString234(), int.MaxValue))),
                        b1 = new SolidBrush(Color.FromArgb(Helpers.GetArg<int>(control, StringTable.TextColorKey(), unchecked((int)0xff000000)))))
                    {
                        (StringAlignment, StringAlignment) alignment = GetTextAlignment(Helpers.GetArg<uint>(control, StringTable.AlignmentKey(), 0u));
                        StringFormat sf = new StringFormat();
                        sf.Alignment = alignment.Item1;
                        sf.LineAlignment = alignment.Item2;
                        string txt = Helpers.GetArg<string>(control, StringTable.GetString208(), null);

                        int fontsize = Helpers.GetArg<int>(control, StringTable.FontSizeKey(), 9);
                        if (defaultFont.Size != fontsize && fontsize > 0)
                        {
                            defaultFont = new Font(defaultFont.FontFamily.Name, fontsize);
                        }

                        g.FillRectangle(b0, r);
                        g.DrawString(txt, defaultFont, b1, r, sf);
                    }
                }
                else if (control.type == (int)NekoControlType.Image)
                {
                    ImageAsset data = Project.instance.GetResource(Helpers.GetArg<string>(control, StringTable.GetString238(), null));
                    if (data != null && data.image != null)
                    {
                        g.DrawImage(data.image, r, new Rectangle(0, 0, data.image.Width, data.image.Height), GraphicsUnit.Pixel);
                    }
                    else
                    {
                        // Without an image, a built-in sprite is drawn nine-sliced with 8-pixel
                        // borders so corners keep their size.
                        ControlExtensions.DrawNineSlice(g, Resources.UISprite, Rectangle.Truncate(r), new Padding(8, 8, 8, 8));
                    }
                }
                else if (control.type == (int)NekoControlType.Panel)
                {
                    using (Brush b0 = new SolidBrush(Color.FromArgb(Helpers.GetArg<int>(control, StringTable.GetString234(), 0x63ffffff))))
                    {
                        g.FillRectangle(b0, r);
                    }

                    if (Helpers.GetArg<bool>(control, StringTable.ClippingKey(), true))
                    {
                        childClipRegion = ClipRegion.Intersect(clipRegion, new ClipRegion(r));
                    }
                }
                else if (control.type == (int)NekoControlType.ScrollPanel)
                {
                    // ScrollPanel: each scroll offset is (content size - visible size) times the
                    // position arg in percent, stored in the ScrollX/ScrollY args for
                    // GetControlLocation and ToLayoutRect. Example: content 600 wide, visible 400,
                    // position 50 gives a scroll of 100 pixels.
                    using (Brush brushScroll = new SolidBrush(Color.FromArgb(Helpers.GetArg<int>(control, StringTable.GetString234(), 0x63ffffff))))
                    {
                        g.FillRectangle(brushScroll, r);
                        bool verticalEnabled = Helpers.GetArg<bool>(control, StringTable.VerticalScrollEnabledKey(), true);
                        bool horizontalEnabled = Helpers.GetArg<bool>(control, StringTable.HorizontalScrollEnabledKey(), true);
                        // A missing type-51 child is created here, so painting can add to the
                        // tree.
                        ControlData innerPanel = control.children.FirstOrDefault(x => x.type == 51);
                        if (innerPanel == null)
                        {
                            innerPanel = MakeInnerPanel(control);
                        }
                        RectangleF innerRect = GetRect(innerPanel);
                        // A bar needs scrolling enabled, its bar arg set and content that
                        // overflows. When the content also overflows on the other axis, 17 pixels
                        // are taken off the visible extent before comparing.
                        bool showVertical = verticalEnabled && Helpers.GetArg<bool>(control, StringTable.VerticalScrollBarKey(), false) && (innerRect.Height > r.Height ? (innerRect.Width > r.Width-17f) : (innerRect.Width > r.Width));
                        bool showHorizontal = horizontalEnabled && Helpers.GetArg<bool>(control, StringTable.HorizontalScrollBarKey(), false) && (innerRect.Width > r.Width ? (innerRect.Height > r.Height-17f) : (innerRect.Height > r.Height));
                        float clipWidth = showHorizontal ? r.Width-17f : r.Width;
                        float clipHeight = showHorizontal ? r.Height-17f : r.Height;

                        if (verticalEnabled)
                        {
                            float verticalControlX = Helpers.GetArg<float>(control, StringTable.HorizontalSliderPositionKey(), 0f);
                            float scrollX = (innerRect.Width - clipWidth) * verticalControlX / 100;
                            Helpers.SetArg<float>(control, StringTable.ScrollXKey(), scrollX);

                            if (showVertical)
                            {
                                // Thumb length is visible squared over content, and its offset
                                // follows the same percent: visible 400, content 600 and 50 give a
                                // thumb 266.7 long starting 66.7 in. This pair lies along the
                                // bottom edge, 20 pixels tall.
                                float barWidth = clipWidth * clipWidth / innerRect.Width;
                                float thumbX = (clipWidth - barWidth) * verticalControlX / 100;
                                
                                RectangleF sliderRectH = new RectangleF(r.X, r.Y + r.Height-20, clipWidth, 20);
                                RectangleF thumbRectH = new RectangleF(r.X + thumbX, r.Y + r.Height-20, barWidth, 20);
                                r2ScrollBar = sliderRectH;
                                r2ScrollBarThumb = thumbRectH;
                            }
                        }

                        if (horizontalEnabled)
                        {
                            float horizontalControlY = Helpers.GetArg<float>(control, StringTable.VerticalSliderPositionKey(), 0f);
                            float scrollY = (innerRect.Height - clipHeight) * horizontalControlY / 100;
                            Helpers.SetArg<float>(control, StringTable.ScrollYKey(), scrollY);
                            
                            if (showHorizontal)
                            {
                                float barHeight = clipHeight * clipHeight / innerRect.Height;
                                float thumbY = (clipHeight - barHeight) * horizontalControlY / 100;
                                
                                // This pair lies along the right edge, 20 pixels wide.
                                RectangleF sliderRectV = new RectangleF(r.X + r.Width-20, r.Y, 20, clipHeight);
                                RectangleF thumbRectV = new RectangleF(r.X + r.Width-20, r.Y + thumbY, 20, barHeight);
                                r3ScrollBar = sliderRectV;
                                r3ScrollBarThumb = thumbRectV;
                            }
                        }

                        if (Helpers.GetArg<bool>(control, StringTable.ClippingKey(), true))
                        {
                            childClipRegion = ClipRegion.Intersect(clipRegion, new ClipRegion(r.X, r.Y, clipWidth, clipHeight));
                        }
                    }
                }
                else if (control.type == (int)NekoControlType.Slider)
                {
                    // Slider: sliderHeight and fillHeight are each a percent of the height when
                    // their custom flag is set, else an absolute arg defaulting to a quarter. They
                    // trim the top and bottom of the bar.
                    ImageAsset barData = Project.instance.GetResource(Helpers.GetArg<string>(control, StringTable.SliderBarImageKey(), null));
                    ImageAsset fillData = Project.instance.GetResource(Helpers.GetArg<string>(control, StringTable.SliderFillImageKey(), null));
                    ImageAsset knobData = Project.instance.GetResource(Helpers.GetArg<string>(control, StringTable.SliderKnobImageKey(), null));

                    float sliderHeight = 0;
                    if (Helpers.GetArg<bool>(control, StringTable.CustomSliderHeightKey(), false))
                    {
                        sliderHeight = Helpers.GetArg<int>(control, StringTable.SliderHeightKey(), 25) * r.Height / 100;
                    }
                    else
                    {
                        sliderHeight = Helpers.GetArg<float>(control, StringTable.SliderHeightKey(), r.Height / 4);
                    }
                    float fillHeight = 0;
                    if (Helpers.GetArg<bool>(control, StringTable.CustomFillHeightKey(), false))
                    {
                        fillHeight = Helpers.GetArg<int>(control, StringTable.FillHeightKey(), 25) * r.Height / 100;
                    }
                    else
                    {
                        fillHeight = Helpers.GetArg<float>(control, StringTable.FillHeightKey(), r.Height / 4);
                    }
                    bool hasThumb = Helpers.GetArg<bool>(control, StringTable.HasThumbKey(), true);
                    float thumbSize = 0;
                    if (Helpers.GetArg<bool>(control, StringTable.CustomThumbSizeKey(), false))
                    {
                        thumbSize = Helpers.GetArg<float>(control, StringTable.ThumbSizeKey(), 12.5f) * r.Width / 100;
                    }
                    else
                    {
                        thumbSize = Helpers.GetArg<float>(control, StringTable.ThumbSizeKey(), r.Height);
                    }
                    float minValue = Helpers.GetArg<float>(control, StringTable.SliderMinKey(), 0f);
                    float maxValue = Helpers.GetArg<float>(control, StringTable.SliderMaxKey(), 1f);
                    // Normalised value (v - min)/(max - min): min 0, max 10, v 5 gives 0.5, so a
                    // 160-wide slider fills 80 pixels and the thumb is centred at 80.
                    float value = (Helpers.GetArg<float>(control, StringTable.GetString53(), minValue) - minValue) / (maxValue - minValue);

                    RectangleF backRect = new RectangleF(r.X, r.Y + sliderHeight, r.Width, r.Height - sliderHeight - fillHeight);
                    if (barData != null && barData.image != null)
                    {
                        g.DrawImage(barData.image, backRect, new Rectangle(0, 0, barData.image.Width, barData.image.Height), GraphicsUnit.Pixel);
                    }
                    else
                    {
                        g.FillRectangle(new SolidBrush(Color.FromArgb(180, 180, 180)), backRect);
                    }

                    RectangleF fillRect = new RectangleF(r.X, r.Y + sliderHeight, r.Width * value, r.Height - sliderHeight - fillHeight);
                    if (fillData != null && fillData.image != null)
                    {
                        g.DrawImage(fillData.image, fillRect, new Rectangle(0, 0, fillData.image.Width, fillData.image.Height), GraphicsUnit.Pixel);
                    }
                    else
                    {
                        g.FillRectangle(new SolidBrush(Color.White), fillRect);
                    }
                    if (hasThumb)
                    {
                        RectangleF thumbRect = new RectangleF(r.X + value * r.Width - thumbSize / 2, r.Y, thumbSize, r.Height);
                        if (knobData != null && knobData.image != null)
                        {
                            g.DrawImage(knobData.image, thumbRect, new Rectangle(0, 0, knobData.image.Width, knobData.image.Height), GraphicsUnit.Pixel);
                        }
                        else
                        {
                            g.FillEllipse(new SolidBrush(Color.White), thumbRect);
                            g.DrawEllipse(Pens.Black, thumbRect);
                        }
                    }
                }

                // Clip is reset before the children so each level sets its own clip from the
                // region passed down.
                g.ResetClip();

                if (control.type == (int)NekoControlType.Panel || control.type == (int)NekoControlType.ScrollPanel)
                {
                    if (Helpers.GetArg<bool>(control, StringTable.ClippingKey(), true))
                    {
                        childClipRegion = ClipRegion.Intersect(clipRegion, new ClipRegion(r));
                    }
                }

                // A control that doesn't clip passes its inherited region unchanged to its
                // children.
                if (childClipRegion == null)
                {
                    childClipRegion = clipRegion;
                }
                PaintLayout(g, control.children, childClipRegion);


                // Scroll bars are drawn after the children under the inherited clip only, so
                // content never covers them.
                if (control.type == (int)NekoControlType.ScrollPanel)
                {
                    if (clipRegion != null)
                    {
                        g.SetClip(clipRegion.ToRectangle(), CombineMode.Replace);
                    }
                    using (Brush scrollBarBrush = new SolidBrush(Color.LightGray), scrollThumbBrush = new SolidBrush(Color.White))
                    {
                        if (Helpers.GetArg<bool>(control, StringTable.VerticalScrollBarKey(), false))
                        {
                            if (r2ScrollBar != null)
                            {
                                g.FillRectangle(scrollBarBrush, r2ScrollBar.Value);
                            }
                            if (r2ScrollBarThumb != null)
                            {
                                g.FillRectangle(scrollThumbBrush, r2ScrollBarThumb.Value);
                            }
                        }
                        if (Helpers.GetArg<bool>(control, StringTable.HorizontalScrollBarKey(), false))
                        {
                            if (r3ScrollBar != null)
                            {
                                g.FillRectangle(scrollBarBrush, r3ScrollBar.Value);
                            }
                            if (r3ScrollBarThumb != null)
                            {
                                g.FillRectangle(scrollThumbBrush, r3ScrollBarThumb.Value);
                            }
                        }
                    }
                    g.ResetClip();
                }

                // The type-51 child of a scroll panel is outlined with a dashed pen so its extent
                // is visible.
                if (control.type == 51)
                {
                    using (Pen p = new Pen(Color.White))
                    {
                        p.DashStyle = DashStyle.Dash;
                        g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// On a normal page, paints its controls without showOnTop, then the default-page layer,
        /// then the showOnTop controls, so these cover the default controls. On the default page
        /// only that layer is drawn. Last comes the selection: a yellow outline at the drag
        /// position while moving, else a red outline, plus eight handles at the control's rect.
        /// </summary>
        private void Panel1_Paint(object sender, PaintEventArgs e)
        {
            if (m_currentPage == null)
            {
                e.Graphics.FillRectangle(Brushes.Gray, e.ClipRectangle);
                return;
            }
            Graphics g = e.Graphics;
            if (m_currentPage != m_defaultPage)
            {
                PaintLayout(g, m_currentPage.controls.Where(x => !x.showOnTop).ToList(), null);
            }
            PaintRuleLayout(g);
            if (m_currentPage != m_defaultPage)
            {
                PaintLayout(g, m_currentPage.controls.Where(x => x.showOnTop).ToList(), null);
            }
            if (m_lastSelected == null)
            {
                return;
            }
            
            RectangleF r = m_currentAnchor != -1 ? MoveInEditor(m_lastSelected) : GetRect(m_lastSelected);
            if (m_position != null)
            {
                g.DrawRectangle(Pens.Yellow, m_position.Value.X, m_position.Value.Y, r.Width, r.Height);
            }
            else
            {
                g.DrawRectangle(Pens.Red, r.X, r.Y, r.Width, r.Height);
            }
            for (int i = 0; i < 8; ++i)
            {
                Rectangle rect = GetDrawRect(r, i);
                g.DrawRectangle(Pens.Black, rect);
            }
        }

        /// <summary>
        /// The right button opens the edit menu; the left starts a click, move or resize. A handle
        /// of the current selection is checked first. A click inside the selected control keeps it,
        /// so an overlapping control cannot take over the drag. Otherwise a hit test picks one,
        /// m_eventPoint keeps the grab offset, and the new selection's handles are checked once
        /// more.
        /// </summary>
        private void Panel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                m_contextMenuTree.Show(panel1, new Point(e.X, e.Y));
                return;
            }
            
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Each gesture starts with no move preview and no resize handle.
            m_originPoint = m_currentPoint = new Point(e.X, e.Y);
            m_position = null;
            m_currentAnchor = -1;
            if (m_currentPage != null)
            {
                if (m_lastSelected != null)
                {
                    for (int i = 0; i < 8; ++i)
                    {
                        Rectangle rect = GetDrawRect(m_lastSelected, i);
                        if (rect.Contains(m_originPoint))
                        {
                            m_currentAnchor = i;
                            Refresh();
                            return;
                        }
                    }
                }

                m_currentControl = m_lastSelected;
                if (m_lastSelected != null)
                {
                    if (!GetRect(m_lastSelected, false).Contains(m_currentPoint))
                    {
                        m_lastSelected = GetClickedControl(m_originPoint);
                    }
                }
                else
                {
                    m_lastSelected = GetClickedControl(m_originPoint);
                }
                if (m_lastSelected != null)
                {
                    PointF location = GetControlLocation(m_lastSelected);
                    m_eventPoint = new Point(e.X - (int)location.X, e.Y - (int)location.Y);
                    for (int i = 0; i < 8; ++i)
                    {
                        Rectangle rect = GetDrawRect(m_lastSelected, i);
                        if (rect.Contains(m_originPoint))
                        {
                            m_currentAnchor = i;
                            Refresh();
                            return;
                        }
                    }
                }
            }

            Refresh();
        }

        /// <summary>
        /// Only left drags with a selection act. In a resize, handles 1 and 6 keep X and handles 3
        /// and 4 keep Y; otherwise the drag updates m_position, the top-left preview. Only the
        /// canvas is invalidated, because the model changes on mouse-up.
        /// </summary>
        private void Panel1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (m_lastSelected == null)
            {
                return;
            }

            m_currentPoint = new Point(e.X, e.Y);
            if (m_currentAnchor != -1)
            {
                if (m_currentAnchor == 1 || m_currentAnchor == 6)
                {
                    m_currentPoint.X = m_originPoint.X;
                }
                else if(m_currentAnchor == 3 || m_currentAnchor == 4)
                {
                    m_currentPoint.Y = m_originPoint.Y;
                }
            }
            else
            {
                m_position = new PointF(e.X - m_eventPoint.X, e.Y - m_eventPoint.Y);
            }
            panel1.Invalidate();
        }

        /// <summary>
        /// Ends the gesture. A squared distance under 10 is a click: 3 px one way (9) counts, 3 and
        /// 1 (10) does not. On a click, if the selection did not change at mouse-down,
        /// GetClickedControl advances the overlapping-hit cycle. Otherwise a handle drag becomes a
        /// resize and a body drag a move. Each records a TreeChange built before the change and
        /// resolved with the resulting parent.
        /// </summary>
        private void Panel1_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_lastSelected == null)
            {
                m_position = null;
                m_currentAnchor = -1;
                return;
            }

            if (((m_originPoint.X - e.X) * (m_originPoint.X - e.X) + (m_originPoint.Y - e.Y) * (m_originPoint.Y - e.Y)) < 10)
            {
                if (m_currentControl == m_lastSelected)
                {
                    m_lastSelected = GetClickedControl(new Point(e.X, e.Y));
                }
                m_position = null;
                m_currentAnchor = -1;
                Refresh();
                return;
            }

            if (m_lastSelected != null && m_currentAnchor != -1)
            {
                // Resized
                ControlData parent = FindParentControl(m_lastSelected);
                TreeChange model = new TreeChange(Element.Change, m_currentPage.controls, m_lastSelected);
                ControlData control = m_lastSelected;
                // MoveInEditor still sees the drag points and handle here, since they are reset
                // only at the end.
                RectangleF newRect = ToLayoutRect(MoveInEditor(control), control, parent);
                RefreshLayoutControlSize(m_lastSelected, newRect);
                model.ResolveEntries(parent);
                m_currentHistory.Record(model);
            }
            if (m_lastSelected != null && m_position != null && m_currentAnchor == -1)
            {
                // Moved
                bool findSameRect = false;
                TreeChange model = new TreeChange(Element.Move, m_currentPage.controls, m_lastSelected);
                RectangleF rect = GetRect(m_lastSelected);
                ClipRegion region = new ClipRegion(m_position.Value.X, m_position.Value.Y, rect.Width, rect.Height);
                // On the default page, and for a type-51 control, a move keeps the parent: the new
                // position is converted against the existing parent or the page root.
                if (m_currentPage == m_defaultPage || m_lastSelected.type == 51)
                {
                    ControlData parent = FindParentControl(m_lastSelected);
                    if (parent != null)
                    {
                        ReparentControl(m_lastSelected, parent, region);
                        model.ResolveEntries(parent);
                    }
                    else
                    {
                        RectangleF regionRect = region.ToRectangle();
                        RectangleF newRect = ToLayoutRect(regionRect, m_lastSelected, null);
                        RefreshLayoutControlSize(m_lastSelected, newRect);
                        model.ResolveEntries(null);
                    }
                }
                else
                {
                    // Elsewhere the control goes into the first other control, in breadth-first
                    // order, whose rect contains the mouse-up point and which is not inside the
                    // moved control. That can be its current parent.
                    foreach (ControlData control in _allControls)
                    {
                        if (control != m_lastSelected)
                        {
                            if (GetRect(control).Contains(e.X, e.Y) && !IsRecursionChildren(m_lastSelected, control))
                            {
                                ReparentControl(m_lastSelected, control, region);
                                model.ResolveEntries(control);
                                findSameRect = true;
                                break;
                            }
                        }
                    }

                    // No container hit: the position is converted against the page root, and a
                    // control with a parent is moved to the end of the root list.
                    if (!findSameRect)
                    {
                        RectangleF regionRect = region.ToRectangle();
                        RectangleF newRect = ToLayoutRect(regionRect, m_lastSelected, null);
                        ControlData parent = FindParentControl(m_lastSelected);
                        if (parent != null)
                        {
                            parent.children.Remove(m_lastSelected);
                            m_currentPage.controls.Add(m_lastSelected);
                        }
                        RefreshLayoutControlSize(m_lastSelected, newRect);
                        model.ResolveEntries(null);
                    }
                }
                m_currentHistory.Record(model);
            }

            m_position = null;
            m_currentAnchor = -1;
            Refresh();
        }

        /// <summary>
        /// Scrolls the selected ScrollPanel by changing its vertical position arg. A 120-unit wheel
        /// notch is 4 percent, wheel up lowers the value, and the result is clamped to 0-100.
        /// Refresh runs only when the value changed.
        /// </summary>
        private void Panel1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (m_lastSelected == null || m_lastSelected.type != (int)NekoControlType.ScrollPanel || !Helpers.GetArg<bool>(m_lastSelected, StringTable.HorizontalScrollEnabledKey(), true))
            {
                return;
            }

            int diff = e.Delta / 30;

            int old = Helpers.GetArg<int>(m_lastSelected, StringTable.VerticalSliderPositionKey(), 0);
            int value = old - diff;
            value = value > 100 ? 100 : value < 0 ? 0 : value;
            if (old != value)
            {
                Helpers.SetArg<int>(m_lastSelected, StringTable.VerticalSliderPositionKey(), value);
                Refresh();
            }
        }

        private void Panel1_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing any arrow key ends the acceleration, so the next press steps by 1 again.
            if (new List<Keys>() { Keys.Left, Keys.Right, Keys.Up, Keys.Down }.Contains(e.KeyCode))
            {
                m_keyRepetition = 0;
            }
        }

        /// <summary>
        /// Arrow keys without Shift move the selection. The edit shortcuts mirror the tree's,
        /// except that Ctrl+V calls InsertToolStripMenuItem_Click; on the default page only the
        /// arrow moves run.
        /// </summary>
        private void Panel1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            List<Keys> keys = new List<Keys>() { Keys.Left, Keys.Right, Keys.Up, Keys.Down };
            if (!e.Shift && keys.Contains(e.KeyCode))
            {
                MoveSelectedByKey(e.KeyCode);
            }

            if (m_currentPage != m_defaultPage)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    DeleteToolStripMenuItem_Click(null, null);
                    return;
                }
                if(e.Control && e.KeyCode == Keys.C)
                {
                    CopyToolStripMenuItem_Click(null, null);
                    return;
                }
                if (e.Control && e.KeyCode == Keys.V)
                {
                    InsertToolStripMenuItem_Click();
                    return;
                }
                if (e.Control && e.KeyCode == Keys.X)
                {
                    CutToolStripMenuItem_Click(null, null);
                    return;
                }
                if (e.Control && e.KeyCode == Keys.D)
                {
                    CloneToolStripMenuItem_Click(null, null);
                    return;
                }
            }
        }

        /// <summary>
        /// Ctrl+arrow on the canvas resizes the selection, and returning true tells Windows Forms
        /// the key has been handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ActiveControl == panel1)
            {
                switch (keyData)
                {
                    case Keys.Left | Keys.Control:
                    case Keys.Right | Keys.Control:
                    case Keys.Up | Keys.Control:
                    case Keys.Down | Keys.Control:
                        ResizeSelectedByKey(keyData);
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Changes width or height by 1, 5 or 20 stored units according to the repeat count:
        /// presses 1-14 step 1, 15-29 step 5, from 30 on step 20. Right and Down grow, Left and Up
        /// shrink, never below 0.
        /// </summary>
        private void ResizeSelectedByKey(Keys keyCode)
        {
            if (m_lastSelected == null)
            {
                return;
            }
            
            m_keyRepetition++;
            int rate = m_keyRepetition < 15 ? 1 : (m_keyRepetition < 30 ? 5 : 20);
            float add = 0, adh = 0;
            switch (keyCode)
            {
                case Keys.Down | Keys.Control:
                    adh = rate;
                    break;
                case Keys.Up | Keys.Control:
                    adh = -1 * rate;
                    break;
                case Keys.Left | Keys.Control:
                    add = -1 * rate;
                    break;
                case Keys.Right | Keys.Control:
                    add = rate;
                    break;
            }

            MoveControl(m_lastSelected, 0, 0, add, adh);

            Refresh();
        }

        /// <summary>
        /// Moves by the same accelerating step in stored units. Each key press is recorded as its
        /// own Move entry, so undo steps back one press at a time.
        /// </summary>
        private void MoveSelectedByKey(Keys keyCode)
        {
            if (m_lastSelected == null)
            {
                return;
            }

            m_keyRepetition++;

            int rate = m_keyRepetition < 15 ? 1 : (m_keyRepetition < 30 ? 5 : 20);

            float x = 0f, y = 0f;
            switch (keyCode)
            {
                case Keys.Right:
                    x = rate;
                    break;
                case Keys.Left:
                    x = -1 * rate;
                    break;
                case Keys.Down:
                    y = rate;
                    break;
                case Keys.Up:
                    y = -1 * rate;
                    break;
            }

            TreeChange model = new TreeChange(Element.Move, m_currentPage.controls, m_lastSelected);
            MoveControl(m_lastSelected, x, y, 0, 0);
            model.ResolveEntries(null);
            m_currentHistory.Record(model);
            Refresh();
        }

        /// <summary>
        /// Replaces the default page with a freshly built one and a new history, switches to it and
        /// clears the selection. The old page's history is dropped, and m_modified makes closing
        /// ask to save.
        /// </summary>
        private void ResetDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_historys.Remove(m_defaultPage);
            m_defaultPage = MakeDefaultLayoutPage();
            m_historys.Add(m_defaultPage, new UndoHistory(m_defaultPage.controls));
            m_currentPage = m_defaultPage;
            m_currentHistory = m_historys[m_currentPage];
            m_lastSelected = null;
            sameHitList = null;
            m_modified = true;
            Refresh();
        }

        /// <summary>
        /// Puts the selected control on the clipboard as base64 under the dialog's own format. A
        /// type-51 control is not copied.
        /// </summary>
        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_lastSelected == null)
            {
                return;
            }

            if (m_lastSelected.type == 51)
            {
                return;
            }
            Clipboard.SetData(StringTable.ClipboardFormat(), Helpers.SerializeToBase64(m_lastSelected, false));
        }

        /// <summary>
        /// Copies like CopyToolStripMenuItem_Click, records a Cut change while the control is still
        /// in place, then removes it from its parent or from the page root.
        /// </summary>
        private void CutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_lastSelected == null)
            {
                return;
            }

            if (m_lastSelected.type == 51)
            {
                return;
            }

            Clipboard.SetData(StringTable.ClipboardFormat(), Helpers.SerializeToBase64(m_lastSelected, false));
            ControlData ctrl = FindParentControl(m_lastSelected);
            TreeChange model = new TreeChange(Element.Cut, m_currentPage.controls, m_lastSelected);
            m_currentHistory.Record(model);
            if (ctrl != null)
            {
                ctrl.children.Remove(m_lastSelected);
            }
            else
            {
                m_currentPage?.controls.Remove(m_lastSelected);
            }

            Refresh();
        }

        /// <summary>
        /// Reads a control from the clipboard and adds it as a sibling of the selection: at the end
        /// of the same parent's children, or at the page root when nothing or a root control is
        /// selected. It then selects it and records an Insert. Any exception is caught and the
        /// paste just stops.
        /// </summary>
        private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ControlData ctrl = Helpers.DeserializeFromBase64<ControlData>((string)Clipboard.GetData(StringTable.ClipboardFormat()), false);
                if (ctrl == null)
                {
                    return;
                }
                ControlData parent = m_lastSelected != null ? FindParentControl(m_lastSelected) : null;
                if (parent != null)
                {
                    parent.children.Add(ctrl);
                }
                else
                {
                    m_currentPage?.controls.Add(ctrl);
                }

                TreeChange model = new TreeChange(Element.Insert, m_currentPage.controls, ctrl);
                m_currentHistory.Record(model);
                m_lastSelected = ctrl;
                Refresh();
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Same steps as PasteToolStripMenuItem_Click; the canvas's Ctrl+V uses this one.
        /// </summary>
        private void InsertToolStripMenuItem_Click()
        {
            try
            {
                ControlData ctrl = Helpers.DeserializeFromBase64<ControlData>((string)Clipboard.GetData(StringTable.ClipboardFormat()), false);
                if (ctrl == null)
                {
                    return;
                }
                ControlData parent = m_lastSelected != null ? FindParentControl(m_lastSelected) : null;
                if (parent != null)
                {
                    parent.children.Add(ctrl);
                }
                else
                {
                    m_currentPage?.controls.Add(ctrl);
                }

                TreeChange model = new TreeChange(Element.Insert, m_currentPage.controls, ctrl);
                m_currentHistory.Record(model);
                m_lastSelected = ctrl;
                Refresh();
            }
            catch
            {
                return;
            }
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_currentPage == null || m_lastSelected == null)
            {
                return;
            }
            if (m_lastSelected.type == 51)
            {
                return;
            }
            ControlData target = m_lastSelected;
            ControlData parent = FindParentControl(m_lastSelected);
            // Recorded before removal, while the control is still in its parent's list.
            TreeChange model = new TreeChange(Element.Remove, m_currentPage.controls, m_lastSelected);
            m_currentHistory.Record(model);
            if (parent != null)
            {
                int index = parent.children.IndexOf(target);
                parent.children.Remove(target);
                // Selection moves to the sibling now at the same index, clamped to the last:
                // deleting C from [A, B, C] selects B, deleting A selects B. With no siblings
                // left, the parent is selected.
                m_lastSelected = Helpers.GetAtOrDefault(parent.children, Math.Max(0, Math.Min(parent.children.Count - 1, index)), null);
                if (m_lastSelected == null)
                {
                    m_lastSelected = parent;
                }
            }
            else
            {
                int index = m_currentPage.controls.IndexOf(target);
                m_currentPage.controls.Remove(target);
                // At the root the same clamp applies. When no root control remains, the selection
                // becomes null and the page is selected.
                m_lastSelected = Helpers.GetAtOrDefault(m_currentPage.controls, Math.Max(0, Math.Min(m_currentPage.controls.Count - 1, index)), null);
            }
            Refresh();
        }

        /// <summary>
        /// Appends a copy made with Helpers.DeepCloneMessage at the end of the same parent's
        /// children or of the page root, selects it and records an Insert. A type-51 control is not
        /// cloned.
        /// </summary>
        private void CloneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_lastSelected == null || m_currentPage == null)
            {
                return;
            }
            if (m_lastSelected.type == 51)
            {
                return;
            }
            ControlData ctrl = Helpers.DeepCloneMessage(m_lastSelected);
            ControlData parent = FindParentControl(m_lastSelected);
            if (parent != null)
            {
                parent.children.Add(m_lastSelected = ctrl);
            }
            else
            {
                m_currentPage.controls.Add(m_lastSelected = ctrl);
            }
            TreeChange model = new TreeChange(Element.Insert, m_currentPage.controls, ctrl);
            m_currentHistory.Record(model);
            Refresh();
        }

        /// <summary>
        /// Keyboard edit commands for the tree, ignored on the default page. Ctrl+V here calls
        /// PasteToolStripMenuItem_Click.
        /// </summary>
        private void TreeView1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (m_currentPage == m_defaultPage)
            {
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                DeleteToolStripMenuItem_Click(null, null);
                return;
            }
            if (e.Control && e.KeyCode == Keys.C)
            {
                CopyToolStripMenuItem_Click(null, null);
                return;
            }
            if (e.Control && e.KeyCode == Keys.V)
            {
                PasteToolStripMenuItem_Click(null, null);
                return;
            }
            if (e.Control && e.KeyCode == Keys.X)
            {
                CutToolStripMenuItem_Click(null, null);
                return;
            }
            if (e.Control && e.KeyCode == Keys.D)
            {
                CloneToolStripMenuItem_Click(null, null);
                return;
            }
        }

        private void TreeView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A page row or an empty selection gives null, which means the page itself is
            // selected.
            m_lastSelected = treeView1.SelectedObject as ControlData;
            Refresh();
        }

        /// <summary>
        /// A right click first selects the row under the cursor, then shows the edit menu on normal
        /// pages or the reset menu on the default page.
        /// </summary>
        private void TreeView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (m_currentPage != m_defaultPage)
                {
                    treeView1.SelectedObject = treeView1.GetItemAt(e.X, e.Y, out OLVColumn c)?.RowObject;
                    m_contextMenuTree.Show(treeView1, new Point(e.X, e.Y));
                }
                else
                {
                    treeView1.SelectedObject = treeView1.GetItemAt(e.X, e.Y, out OLVColumn c)?.RowObject;
                    m_contextMenuTreeRef.Show(treeView1, new Point(e.X, e.Y));
                }
                return;
            }
        }

        /// <summary>
        /// Switching pages swaps in that page's undo history and clears the selection and the
        /// click-cycle list.
        /// </summary>
        private void PageListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_currentPage = pageListBox.SelectedValue as LayoutPage;
            m_currentHistory = m_historys[m_currentPage];
            m_lastSelected = null;
            sameHitList = null;
            Refresh();
        }

        /// <summary>
        /// Prompts for a page count from 1 to 65535. When shrinking, pages come off the end and
        /// their histories are removed first: going from 5 to 3 removes those of the pages at index
        /// 4 and 3. After Helpers.Resize, unnamed pages get names, every page's landscape flag is
        /// set to m_landscape, new pages get histories, and the current page is read again from the
        /// list.
        /// </summary>
        private void PageCountButton_Click(object sender, EventArgs e)
        {
            int count = m_pages.Count;
            int oldCount = count;
            int maxValue = count;
            if (EditorState.PromptInt(Strings.SetMaximum, ref count, 1, ushort.MaxValue) == DialogResult.OK)
            {
                for (; count < maxValue; maxValue--)
                {
                    LayoutPage page = m_pages[maxValue - 1];
                    if (m_historys.ContainsKey(page))
                    {
                        m_historys.Remove(page);
                    }
                }
                Helpers.Resize(m_pages, count);
                RefreshLayoutPageNames();

                foreach (LayoutPage newPage in m_pages)
                {
                    newPage.landscape = m_landscape;
                    if (!m_historys.ContainsKey(newPage))
                    {
                        m_historys.Add(newPage, new UndoHistory(newPage.controls));
                    }
                }
                // The first Refresh refills the page list so SelectedValue refers to an existing
                // page before it is read; the second shows that page.
                Refresh();

                m_currentPage = pageListBox.SelectedValue as LayoutPage;
                m_currentHistory = m_historys[m_currentPage];
                m_lastSelected = null;
                Refresh();
            }

            if (oldCount != count)
            {
                m_modified = true;
            }
        }

        /// <summary>
        /// Names each page whose name is null or equals a fixed placeholder: prefix plus its index
        /// in m_pages. If another page already has that name, the suffix is added to the prefix,
        /// repeatedly if needed, until the name is free. Other names are left alone.
        /// </summary>
        private void RefreshLayoutPageNames()
        {
            for (int index = 0; index < m_pages.Count; index++)
            {
                LayoutPage page = m_pages[index];
                if (page != null && (page.name == null || page.name == StringTable.GetString34()))
                {
                    string prefix = StringTable.NewPageNamePrefix();
                    while (m_pages.Exists(x => x.name == prefix + index.ToString()))
                    {
                        prefix = prefix + StringTable.NamePrefixSuffix();
                    }
                    page.name = prefix + index.ToString();
                }
            }
        }

        /// <summary>
        /// Page edits only mark the dialog modified. For a control, the property is found on the
        /// wrapper by the grid label. It is set back to its old value so the TreeChange sees the
        /// previous state, then set to the new value, resolved and recorded. Properties whose label
        /// is in forAssetPath are looked up with FindResource by their string form, and the found
        /// resources' Ids are written, or null if none is found.
        /// </summary>
        private void Property_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (propertyGrid1.SelectedObject.GetType() == typeof(TGameLayoutPageWrapper))
            {
                m_modified = true;
                return;
            }
            object value = e.OldValue;
            TGameLayoutControlWrapper wrapper = propertyGrid1.SelectedObject as TGameLayoutControlWrapper;
            PropertyInfo prop = wrapper.GetType().GetProperty(e.ChangedItem.Label, BindingFlags.Instance | BindingFlags.Public);
            // A label with no writable public property of that name gets no undo entry; the grid
            // has already applied the value, and only Refresh runs.
            if (null != prop && prop.CanWrite)
            {
                List<string> forAssetPath = new List<string>();
                forAssetPath.Add(StringTable.ImagePropertyName());
                forAssetPath.Add(StringTable.SliderBarPropertyName());
                forAssetPath.Add(StringTable.SliderFillPropertyName());
                forAssetPath.Add(StringTable.SliderKnobPropertyName());

                string labelCode = e.ChangedItem.Label;
                object valueCode = prop.GetValue(wrapper);
                if (forAssetPath.Contains(labelCode))
                {
                    ImageAsset data1 = Project.instance.FindResource(StringTable.ImageResourceType(), value.ToString());
                    ImageAsset data2 = Project.instance.FindResource(StringTable.ImageResourceType(), valueCode.ToString());
                    prop.SetValue(wrapper, data1 == null ? null : data1.Id, null);
                    TreeChange model = new TreeChange(Element.Property, m_currentPage.controls, wrapper.GetControl());
                    prop.SetValue(wrapper, data2 == null ? null : data2.Id, null);
                    model.ResolveEntries(null);
                    m_currentHistory.Record(model);
                }
                else
                {
                    prop.SetValue(wrapper, value, null);
                    TreeChange model = new TreeChange(Element.Property, m_currentPage.controls, wrapper.GetControl());
                    prop.SetValue(wrapper, valueCode, null);
                    model.ResolveEntries(null);
                    m_currentHistory.Record(model);
                }
            }
            Refresh();
        }

        /// <summary>
        /// Ctrl+Shift+Z redoes and Ctrl+Z undoes on the current page's history, selecting the
        /// control the history returns. Shift is tested first because Ctrl+Shift+Z also passes the
        /// Ctrl+Z test. Both are skipped when the grid's active control has a set type name,
        /// leaving the key to that editor. KeyPreview lets the form see these keys whichever child
        /// has focus.
        /// </summary>
        private void LayoutManagerDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift && e.Control && e.KeyCode == Keys.Z)
            {
                if (propertyGrid1.ActiveControl?.GetType().Name == StringTable.GridEditorTypeName())
                {
                    return;
                }

                if (m_currentHistory.canRedo)
                {
                    ControlData ctrl = m_currentHistory.Redo();
                    m_lastSelected = ctrl;
                }
                Refresh();
                return;
            }
            if (e.Control && e.KeyCode == Keys.Z)
            {
                if (propertyGrid1.ActiveControl?.GetType().Name == StringTable.GridEditorTypeName())
                {
                    return;
                }

                if (m_currentHistory.canUndo)
                {
                    ControlData ctrl = m_currentHistory.Undo();
                    m_lastSelected = ctrl;
                }
                
                Refresh();
            }
        }

        /// <summary>
        /// Asks to save when any page history can undo or m_modified is set. Yes writes the default
        /// page and m_pages into the project data and saves, No closes without saving, and Cancel
        /// keeps the dialog open.
        /// </summary>
        private void LayoutManagerDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool flag = false;
            foreach (var history in m_historys)
            {
                if (history.Value.canUndo)
                {
                    flag = true;
                }
            }
            if (flag == false && m_modified == false)
            {
                return;
            }

            DialogResult dr = MessageBox.Show(this, Strings.Alert_SaveLayout, Strings.Alert, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
            if (dr == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            if (dr == DialogResult.No)
            {
                return;
            }
            if (dr == DialogResult.Yes && Project.instance != null)
            {
                Project.instance.ProjectData.layoutPages.Clear();
                Project.instance.ProjectData.defaultPage = m_defaultPage;
                Project.instance.ProjectData.layoutPages.AddRange(m_pages);
                Project.instance.SaveProject();
            }
        }

        /// <summary>
        /// After confirmation, serializes m_pages (not the default page) with protobuf-net,
        /// compresses at best compression and writes the result under a fixed file name in the
        /// project folder. GetBuffer can be longer than the data, so only stream.Length bytes are
        /// passed.
        /// </summary>
        private void ExportButton_Click(object sender, EventArgs e)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                if (MessageBox.Show(this, Strings.Alert_ExportLayout, Strings.Alert, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
                Serializer.Serialize(stream, m_pages);
                File.WriteAllBytes(Path.Combine(Project.instance.ProjectPath, StringTable.LayoutFileName()),
                Helpers.Compress(stream.GetBuffer(), (int)stream.Length, CompressionLevel.BestCompression));
            }
        }

        /// <summary>
        /// The chosen file only supplies a folder: the fixed layout file name is read from that
        /// folder, decompressed and deserialized. The pages are appended to m_pages with new
        /// histories. Any exception is caught and ignored.
        /// </summary>
        private void ImportButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = StringTable.LayoutFileFilter();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        List<LayoutPage> pages = Serializer.Deserialize<List<LayoutPage>>(new MemoryStream(Helpers.Decompress(File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(dlg.FileName), StringTable.LayoutFileName())))));
                        foreach (var page in pages)
                        {
                            if (m_historys.ContainsKey(page) == false)
                            {
                                m_historys.Add(page, new UndoHistory(page.controls));
                            }
                        }
                        m_pages = m_pages.Concat(pages).ToList();
                        m_modified = true;
                        Refresh();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Delete on the page list removes the current page after a Yes, unless it is the default
        /// page or the only page. The page now at the same index becomes current, or the new last
        /// page when the removed one was last.
        /// </summary>
        private void PageListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                LayoutPage page = m_currentPage;
                if (page != m_defaultPage)
                {
                    if (MessageBox.Show(this, string.Format(Strings.Alert_DeleteLayout, page.name), Strings.Alert, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        if (m_pages.Count > 1)
                        {
                            int index = m_pages.IndexOf(page);
                            m_pages.Remove(page);
                            m_historys.Remove(page);
                            if (index >= m_pages.Count)
                            {
                                m_currentPage = m_pages.Last();
                            }
                            else
                            {
                                m_currentPage = m_pages[index];
                            }
                            m_currentHistory = m_historys[m_currentPage];
                            m_modified = true;
                            Refresh();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Landscape preview: the form is sized around an 800x480 canvas, and m_rotated becomes
        /// true when the project is portrait, so specifyRotated controls show their alternate
        /// values.
        /// </summary>
        private void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            m_rotated = !m_landscape;
            
            this.Size = new Size(m_diffWidth + 800, m_diffHeight + 480);
            Refresh();
        }

        /// <summary>
        /// Portrait preview: a 480x800 canvas, with m_rotated true when the project is landscape.
        /// </summary>
        private void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            m_rotated = m_landscape;
            
            this.Size = new Size(m_diffWidth + 480, m_diffHeight + 800);
            Refresh();
        }

        /// <summary>
        /// Builds the default page. It holds a type-100 control with a centred type-101 child, a
        /// type-110 control with a centred type-111 child, and four type-120 controls, each with a
        /// copy of a type-121 child. The first control alone has specifyRotated, and m_landscape
        /// decides which of its two value sets is base and which is alternate. The rest use anchor
        /// 8 with negative offsets, placing them up and left of the bottom-right corner.
        /// </summary>
        private LayoutPage MakeDefaultLayoutPage()
        {
            LayoutPage page = new LayoutPage()
            {
                name = StringTable.DefaultPageName(),
                autoRun = true,
                landscape = m_landscape,
            };

            ControlData control = new ControlData()
            {
                id = StringTable.ControllerBallId(),
                type = 100,
                specifyRotated = true,
            };
            if (m_landscape)
            {
                MoveControl(control, 120, -120, 120, 120, 0.5f, 0.5f, NekoAnchorType.BottomLeft);
                MoveControlEX(control, 117.9f, -125.8f, 120, 120, 0.5f, 0.5f, NekoAnchorType.BottomLeft);
            }
            else
            {
                MoveControl(control, 117.9f, -125f, 120, 120, 0.5f, 0.5f, NekoAnchorType.BottomLeft);
                MoveControlEX(control, 120, -120, 120, 120, 0.5f, 0.5f, NekoAnchorType.BottomLeft);
            }

            ControlData slider = new ControlData()
            {
                id = StringTable.ControllerBallInnerId(),
                type = 101,
                specifyRotated = false,
                x = 0,
                y = 0,
                anchor = 4,
                pivotX = .5f,
                pivotY = .5f,
                width = 60,
                height = 60,
            };
            control.children.Add(slider);
            page.controls.Add(control);

            #region Button block

            ControlData button = new ControlData()
            {
                id = StringTable.ChangeSlotId(),
                type = 110,
                specifyRotated = false,
                x = -232.91f,
                y = -82.10001f,
                anchor = 8,
                pivotX = .5f,
                pivotY = .5f,
                width = 55.78f,
                height = 53.50999f,
            };

            ControlData buttonBody = new ControlData()
            {
                id = StringTable.ChangeSlotInnerId(),
                type = 111,
                specifyRotated = false,
                x = 0,
                y = 0,
                anchor = 4,
                pivotX = .5f,
                pivotY = .5f,
                width = 32,
                height = 32,
            };

            button.children.Add(buttonBody);
            page.controls.Add(button);

            ControlData slotBody = new ControlData()
            {
                id = StringTable.QuickSlotInnerId(),
                type = 121,
                specifyRotated = false,
                x = 0,
                y = 0,
                anchor = 4,
                pivotX = .5f,
                pivotY = .5f,
                width = 32,
                height = 32,
            };

            // The four slots form a 2x2 grid, 70 units square, at x -162 or -74 and y -165 or -84
            // from the bottom-right anchor.
            ControlData slot1 = new ControlData()
            {
                id = StringTable.QuickSlot1Id(),
                type = 120,
                specifyRotated = false,
                x = -162,
                y = -165,
                anchor = 8,
                pivotX = .5f,
                pivotY = .5f,
                width = 70,
                height = 70,
            };
            // Each slot receives a copy made with Helpers.DeepCloneMessage rather than slotBody
            // itself.
            slot1.children.Add(Helpers.DeepCloneMessage(slotBody));
            page.controls.Add(slot1);

            ControlData slot2 = new ControlData()
            {
                id = StringTable.QuickSlot2Id(),
                type = 120,
                specifyRotated = false,
                x = -74f,
                y = -165f,
                anchor = 8,
                pivotX = .5f,
                pivotY = .5f,
                width = 70,
                height = 70,
            };
            slot2.children.Add(Helpers.DeepCloneMessage(slotBody));
            page.controls.Add(slot2);

            ControlData slot3 = new ControlData()
            {
                id = StringTable.QuickSlot3Id(),
                type = 120,
                specifyRotated = false,
                x = -162,
                y = -84,
                anchor = 8,
                pivotX = .5f,
                pivotY = .5f,
                width = 70,
                height = 70,
            };
            slot3.children.Add(Helpers.DeepCloneMessage(slotBody));
            page.controls.Add(slot3);

            ControlData slot4 = new ControlData()
            {
                id = StringTable.QuickSlot4Id(),
                type = 120,
                specifyRotated = false,
                x = -74,
                y = -84,
                anchor = 8,
                pivotX = .5f,
                pivotY = .5f,
                width = 70,
                height = 70,
            };
            slot4.children.Add(Helpers.DeepCloneMessage(slotBody));
            page.controls.Add(slot4);
            #endregion
            return page;
        }

        /// <summary>
        /// Sets base values outright, unlike the delta-based MoveControl; MoveControlEX writes the
        /// same values into the alternate args.
        /// </summary>
        private void MoveControl(ControlData control, float x, float y, float width, float height, float pivotX, float pivotY, NekoAnchorType anchor)
        {
            control.x = x;
            control.y = y;
            control.width = width;
            control.height = height;
            control.pivotX = pivotX;
            control.pivotY = pivotY;
            control.anchor = (uint)anchor;
        }
        
        private void MoveControlEX(ControlData control, float x, float y, float width, float height, float pivotX, float pivotY, NekoAnchorType anchor)
        {
            Helpers.SetArg<float>(control, StringTable.XRotatedKey(), x);
            Helpers.SetArg<float>(control, StringTable.YRotatedKey(), y);
            Helpers.SetArg<float>(control, StringTable.WidthRotatedKey(), width);
            Helpers.SetArg<float>(control, StringTable.HeightRotatedKey(), height);
            Helpers.SetArg<float>(control, StringTable.PivotXRotatedKey(), pivotX);
            Helpers.SetArg<float>(control, StringTable.PivotYRotatedKey(), pivotY);
            Helpers.SetArg<uint>(control, StringTable.AnchorRotatedKey(), (uint)anchor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies their resources and wires their events. KeyPreview
        /// lets the form's KeyDown see undo and redo keys, and panel1, a FocusablePanel with
        /// TabStop, can take focus for the arrow and shortcut keys.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayoutManagerDialog));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new BrightIdeasSoftware.TreeListView();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.m_contextMenuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cloneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolPanel = new System.Windows.Forms.Panel();
            this.exportButton = new System.Windows.Forms.Button();
            this.importButton = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.panelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.textToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.buttonToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.imageToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.inputFieldToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.scrollPanelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.sliderToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.miniMapToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new Dialogs.FocusablePanel();
            this.pageCountButton = new System.Windows.Forms.Button();
            this.pageListBox = new Dialogs.BufferedListBox();
            this.radioButtonGroup1 = new App.Sheets.Translation.RadioButtonGroup();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.m_contextMenuTreeRef = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resetDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
            this.m_contextMenuTree.SuspendLayout();
            this.toolPanel.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.radioButtonGroup1.SuspendLayout();
            this.m_contextMenuTreeRef.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, StringTable.SplitContainerName());
            this.splitContainer1.Name = StringTable.SplitContainerName();
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, StringTable.SplitContainerPanel1Name());
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, StringTable.SplitContainerPanel2Name());
            this.splitContainer1.Panel2.Controls.Add(this.propertyGrid1);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, StringTable.TreeViewName());
            this.treeView1.CellEditUseWholeCell = false;
            this.treeView1.CopySelectionOnControlC = false;
            this.treeView1.CopySelectionOnControlCUsesDragSource = false;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.Name = StringTable.TreeViewName();
            this.treeView1.OverlayText.Text = resources.GetString(StringTable.TreeViewOverlayTextKey());
            this.treeView1.ShowGroups = false;
            this.treeView1.UseCompatibleStateImageBehavior = false;
            this.treeView1.View = System.Windows.Forms.View.Details;
            this.treeView1.VirtualMode = true;
            this.treeView1.SelectedIndexChanged += new System.EventHandler(this.TreeView1_SelectedIndexChanged);
            this.treeView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeView1_MouseClick);
            this.treeView1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TreeView1_PreviewKeyDown);
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, StringTable.PropertyGridName());
            this.propertyGrid1.Name = StringTable.PropertyGridName();
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.Property_PropertyValueChanged);
            // 
            // m_contextMenuTree
            // 
            resources.ApplyResources(this.m_contextMenuTree, StringTable.ContextMenuName());
            this.m_contextMenuTree.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.m_contextMenuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator1,
            this.cloneToolStripMenuItem});
            this.m_contextMenuTree.Name = StringTable.ContextMenuName();
            // 
            // copyToolStripMenuItem
            // 
            resources.ApplyResources(this.copyToolStripMenuItem, StringTable.CopyMenuItemName());
            this.copyToolStripMenuItem.Name = StringTable.CopyMenuItemName();
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            resources.ApplyResources(this.cutToolStripMenuItem, StringTable.CutMenuItemName());
            this.cutToolStripMenuItem.Name = StringTable.CutMenuItemName();
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.CutToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteToolStripMenuItem, StringTable.PasteMenuItemName());
            this.pasteToolStripMenuItem.Name = StringTable.PasteMenuItemName();
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteToolStripMenuItem, StringTable.DeleteMenuItemName());
            this.deleteToolStripMenuItem.Name = StringTable.DeleteMenuItemName();
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, StringTable.SeparatorName());
            this.toolStripSeparator1.Name = StringTable.SeparatorName();
            // 
            // cloneToolStripMenuItem
            // 
            resources.ApplyResources(this.cloneToolStripMenuItem, StringTable.CloneMenuItemName());
            this.cloneToolStripMenuItem.Name = StringTable.CloneMenuItemName();
            this.cloneToolStripMenuItem.Click += new System.EventHandler(this.CloneToolStripMenuItem_Click);
            // 
            // toolPanel
            // 
            resources.ApplyResources(this.toolPanel, StringTable.ToolPanelName());
            this.toolPanel.Controls.Add(this.exportButton);
            this.toolPanel.Controls.Add(this.importButton);
            this.toolPanel.Controls.Add(this.toolStrip1);
            this.toolPanel.Controls.Add(this.panel1);
            this.toolPanel.Controls.Add(this.pageCountButton);
            this.toolPanel.Controls.Add(this.pageListBox);
            this.toolPanel.Name = StringTable.ToolPanelName();
            // 
            // exportButton
            // 
            resources.ApplyResources(this.exportButton, StringTable.ExportButtonName());
            this.exportButton.Name = StringTable.ExportButtonName();
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // importButton
            // 
            resources.ApplyResources(this.importButton, StringTable.ImportButtonName());
            this.importButton.Name = StringTable.ImportButtonName();
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.ImportButton_Click);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, StringTable.ToolStripName());
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.panelToolStripButton,
            this.textToolStripButton,
            this.buttonToolStripButton,
            this.imageToolStripButton,
            this.inputFieldToolStripButton,
            this.scrollPanelToolStripButton,
            this.sliderToolStripButton,
            this.miniMapToolStripButton});
            this.toolStrip1.Name = StringTable.ToolStripName();
            // 
            // panelToolStripButton
            // 
            resources.ApplyResources(this.panelToolStripButton, StringTable.PanelButtonName());
            this.panelToolStripButton.Name = StringTable.PanelButtonName();
            this.panelToolStripButton.Click += new System.EventHandler(this.AddControl_Click);
            // 
            // textToolStripButton
            // 
            resources.ApplyResources(this.textToolStripButton, StringTable.TextButtonName());
            this.textToolStripButton.Name = StringTable.TextButtonName();
            this.textToolStripButton.Click += new System.EventHandler(this.AddControl_Click);
            // 
            // buttonToolStripButton
            // 
            resources.ApplyResources(this.buttonToolStripButton, StringTable.ButtonButtonName());
            this.buttonToolStripButton.Name = StringTable.ButtonButtonName();
            this.buttonToolStripButton.Click += new System.EventHandler(this.AddControl_Click);
            // 
            // imageToolStripButton
            // 
            resources.ApplyResources(this.imageToolStripButton, StringTable.ImageButtonName());
            this.imageToolStripButton.Name = StringTable.ImageButtonName();
            this.imageToolStripButton.Click += new System.EventHandler(this.AddControl_Click);
            // 
            // inputFieldToolStripButton
            // 
            resources.ApplyResources(this.inputFieldToolStripButton, StringTable.InputFieldButtonName());
            this.inputFieldToolStripButton.Name = StringTable.InputFieldButtonName();
            this.inputFieldToolStripButton.Click += new System.EventHandler(this.AddControl_Click);
            // 
            // scrollPanelToolStripButton
            // 
            resources.ApplyResources(this.scrollPanelToolStripButton, StringTable.ScrollPanelButtonName());
            this.scrollPanelToolStripButton.Name = StringTable.ScrollPanelButtonName();
            this.scrollPanelToolStripButton.Click += new System.EventHandler(this.AddControl_Click);
            // 
            // sliderToolStripButton
            // 
            resources.ApplyResources(this.sliderToolStripButton, StringTable.SliderButtonName());
            this.sliderToolStripButton.Name = StringTable.SliderButtonName();
            this.sliderToolStripButton.Click += new System.EventHandler(this.AddControl_Click);
            // 
            // miniMapToolStripButton
            // 
            resources.ApplyResources(this.miniMapToolStripButton, StringTable.MiniMapButtonName());
            this.miniMapToolStripButton.Name = StringTable.MiniMapButtonName();
            this.miniMapToolStripButton.Click += new System.EventHandler(this.AddControl_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, StringTable.CanvasName());
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.Name = StringTable.CanvasName();
            this.panel1.TabStop = true;
            this.panel1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Panel1_KeyUp);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel1_Paint);
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseDown);
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseMove);
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseUp);
            this.panel1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseWheel);
            this.panel1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Panel1_PreviewKeyDown);
            // 
            // pageCountButton
            // 
            resources.ApplyResources(this.pageCountButton, StringTable.PageCountButtonName());
            this.pageCountButton.Name = StringTable.PageCountButtonName();
            this.pageCountButton.UseVisualStyleBackColor = true;
            this.pageCountButton.Click += new System.EventHandler(this.PageCountButton_Click);
            // 
            // pageListBox
            // 
            resources.ApplyResources(this.pageListBox, StringTable.PageListName());
            this.pageListBox.FormattingEnabled = true;
            this.pageListBox.Name = StringTable.PageListName();
            this.pageListBox.SelectedIndexChanged += new System.EventHandler(this.PageListBox_SelectedIndexChanged);
            this.pageListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PageListBox_KeyDown);
            // 
            // radioButtonGroup1
            // 
            resources.ApplyResources(this.radioButtonGroup1, StringTable.RadioGroupName());
            this.radioButtonGroup1.Controls.Add(this.radioButton1);
            this.radioButtonGroup1.Controls.Add(this.radioButton2);
            this.radioButtonGroup1.Name = StringTable.RadioGroupName();
            this.radioButtonGroup1.Selected = 0;
            this.radioButtonGroup1.TabStop = false;
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, StringTable.PortraitRadioName());
            this.radioButton1.Name = StringTable.PortraitRadioName();
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.RadioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, StringTable.LandscapeRadioName());
            this.radioButton2.Name = StringTable.LandscapeRadioName();
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.RadioButton2_CheckedChanged);
            // 
            // m_contextMenuTreeRef
            // 
            resources.ApplyResources(this.m_contextMenuTreeRef, StringTable.DefaultMenuName());
            this.m_contextMenuTreeRef.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.m_contextMenuTreeRef.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetDefaultToolStripMenuItem});
            this.m_contextMenuTreeRef.Name = StringTable.DefaultMenuName();
            // 
            // resetDefaultToolStripMenuItem
            // 
            resources.ApplyResources(this.resetDefaultToolStripMenuItem, StringTable.ResetDefaultMenuItemName());
            this.resetDefaultToolStripMenuItem.Name = StringTable.ResetDefaultMenuItemName();
            this.resetDefaultToolStripMenuItem.Click += new System.EventHandler(this.ResetDefaultToolStripMenuItem_Click);
            // 
            // LayoutManagerDialog
            // 
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioButtonGroup1);
            this.Controls.Add(this.toolPanel);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = StringTable.FormName();
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LayoutManagerDialog_FormClosing);
            this.Load += new System.EventHandler(this.LayoutManagerDialog_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LayoutManagerDialog_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
            this.m_contextMenuTree.ResumeLayout(false);
            this.toolPanel.ResumeLayout(false);
            this.toolPanel.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.radioButtonGroup1.ResumeLayout(false);
            this.radioButtonGroup1.PerformLayout();
            this.m_contextMenuTreeRef.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Snapshot of the layout values in effect for one control. It takes the alternate args
        /// when rotated is true and the control has specifyRotated, otherwise the base fields, and
        /// each alternate arg falls back to its base value. GetRect, GetControlLocation and
        /// ToLayoutRect read anchor, pivot, position and size only through it.
        /// </summary>
        private class ControlLayout
        {
            public uint Anchor;
            public float PivotX;
            public float PivotY;
            public float X;
            public bool IsXPercent;
            public float Y;
            public bool IsYPercent;
            public float Width;
            public bool IsWidthPercent;
            public float Height;
            public bool IsHeightPercent;

            public ControlLayout(ControlData control, bool rotated)
            {
                bool useRotated = rotated && control.specifyRotated;
                Anchor = useRotated ? Helpers.GetArg<uint>(control, StringTable.AnchorRotatedKey(), control.anchor) : control.anchor;
                PivotX = useRotated ? Helpers.GetArg<float>(control, StringTable.PivotXRotatedKey(), control.pivotX) : control.pivotX;
                PivotY = useRotated ? Helpers.GetArg<float>(control, StringTable.PivotYRotatedKey(), control.pivotY) : control.pivotY;
                X = useRotated ? Helpers.GetArg<float>(control, StringTable.XRotatedKey(), control.x) : control.x;
                IsXPercent = useRotated ? Helpers.GetArg<bool>(control, StringTable.IsXPercentRotatedKey(), control.isXPercent) : control.isXPercent;
                Y = useRotated ? Helpers.GetArg<float>(control, StringTable.YRotatedKey(), control.y) : control.y;
                IsYPercent = useRotated ? Helpers.GetArg<bool>(control, StringTable.IsYPercentRotatedKey(), control.isYPercent) : control.isYPercent;
                Width = useRotated ? Helpers.GetArg<float>(control, StringTable.WidthRotatedKey(), control.width) : control.width;
                IsWidthPercent = useRotated ? Helpers.GetArg<bool>(control, StringTable.IsWidthPercentRotatedKey(), control.isWidthPercent) : control.isWidthPercent;
                Height = useRotated ? Helpers.GetArg<float>(control, StringTable.HeightRotatedKey(), control.height) : control.height;
                IsHeightPercent = useRotated ? Helpers.GetArg<bool>(control, StringTable.IsHeightPercentRotatedKey(), control.isHeightPercent) : control.isHeightPercent;
            }
        }

        /// <summary>
        /// Axis-aligned clip rectangle passed down PaintLayout. A null region means no clipping, so
        /// Intersect returns the other argument unchanged.
        /// </summary>
        private class ClipRegion
        {
            private float x;
            private float y;
            private float width;
            private float height;

            public ClipRegion(float x, float y, float width, float height)
            {
                this.x = x;
                this.y = y;
                this.width = width;
                this.height = height;
            }

            public ClipRegion(RectangleF rect)
            {
                x = rect.X;
                y = rect.Y;
                width = rect.Width;
                height = rect.Height;
            }

            public RectangleF ToRectangle()
            {
                return new RectangleF(x, y, width, height);
            }

            public static ClipRegion Intersect(ClipRegion a, ClipRegion b)
            {
                if (a == null)
                {
                    return b;
                }
                if (b == null)
                {
                    return a;
                }

                (float, float) horizontal = IntersectRange(a.x, a.width, b.x, b.width);
                (float, float) vertical = IntersectRange(a.y, a.height, b.y, b.height);
                return new ClipRegion(horizontal.Item1, vertical.Item1, horizontal.Item2, vertical.Item2);
            }

            /// <summary>
            /// Overlap of two 1-D ranges given as start and length, in four cases: second inside
            /// first, second covering first, second starting inside first and ending past it, and
            /// second starting before first and ending inside it. Example: (0,100) and (50,200)
            /// fall in the third case, giving start 50 and length 50. Ranges that don't meet give
            /// (0,0), an empty clip.
            /// </summary>
            private static (float, float) IntersectRange(float start1, float length1, float start2, float length2)
            {
                float start = 0f;
                float length = 0f;
                if (start2 >= start1 && start2 + length2 <= start1 + length1)
                {
                    start = start2;
                    length = length2;
                }
                else if (start2 < start1 && start2 + length2 > start1 + length1)
                {
                    start = start1;
                    length = length1;
                }
                else if (start2 <= start1 + length1 && start2 + length2 > start1 + length1)
                {
                    start = start2;
                    length = length1 + start1 - start2;
                }
                else if (start2 < start1 && start2 + length2 >= start1)
                {
                    start = start1;
                    length = length2 + start2 - start1;
                }
                return (start, length);
            }
        }
    }
}
