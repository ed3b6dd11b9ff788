/*
 * Provides a modal editor for a sprite sheet image. EditSprite clones the asset, and edits go to
 * that clone until Apply or OK writes its data back through Project.instance. In single-sprite
 * mode UpdateSpriteCutter slices the sheet into a grid, with one action per row and one frame per
 * column. In multi-sprite mode the user drags rectangles on the sheet to append frames to the
 * selected action. The two UpdateAnimationEditor overloads keep the action list, property grid and
 * frame strip in step, and a 10 ms timer repaints an animated preview whose frame is chosen from
 * elapsed wall-clock time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
    public class SpriteDialog : Form
    {
        /// <summary>
        /// Working clone of the asset being edited; every handler reads and mutates this copy,
        /// never the caller's object.
        /// </summary>
        ImageAsset image;

        /// <summary>
        /// Millisecond timestamp that the preview counts frames from; the constructor and the play
        /// button reset it.
        /// </summary>
        double lastTick;
        /// <summary>
        /// Index of the highlighted frame in the selected action. A click on the frame strip sets
        /// it, and adding a frame moves it to the new last frame. It becomes -1 when the last frame
        /// is deleted, which disables the node buttons on the next paint.
        /// </summary>
        int currentNode;
        HScrollBar spriteActionNodesScrollbar;
        /// <summary>
        /// Stays false until the Load handler has finished binding. This stops the cell-count
        /// ValueChanged handlers from regenerating actions while the bindings push their initial
        /// values.
        /// </summary>
        private bool firstshow;
        private Point selectAreaMouseDown;
        /// <summary>
        /// Drag rectangle in sheet pixels; null when no drag is in progress.
        /// </summary>
        private Rectangle? selectedArea;

        /// <summary>
        /// Created in the constructor rather than by the designer, so it owns the preview timer and
        /// Dispose stops that timer with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TabControl showSpriteBox;
        private System.Windows.Forms.TabPage showSpriteTabPage;
        private System.Windows.Forms.ListBox actionList;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.TabPage spriteActionTab;
        private System.Windows.Forms.Panel spriteActionGroup;
        private System.Windows.Forms.Button deleteActionButton;
        private System.Windows.Forms.Button addActionButton;
        private System.Windows.Forms.Button duplicateActionButton;
        private FocusablePanel spriteActionNodes;
        private System.Windows.Forms.GroupBox spriteTypeGroup;
        private System.Windows.Forms.Label spriteColsLabel;
        private System.Windows.Forms.Label spriteRowsLabel;
        private NumericInput spriteRows;
        private NumericInput spriteCols;
        private System.Windows.Forms.RadioButton multiSpriteRadio;
        private System.Windows.Forms.RadioButton singleSpriteRadio;
        private System.Windows.Forms.GroupBox spriteBorderGroup;
        private System.Windows.Forms.Label leftBorderLabel;
        private NumericInput leftNumeric;
        private System.Windows.Forms.Label topBorderLabel;
        private NumericInput topNumeric;
        private System.Windows.Forms.Label rightBorderLabel;
        private NumericInput rightNumberic;
        private System.Windows.Forms.Label bottomBorderLabel;
        private NumericInput bottomNumeric;
        private System.Windows.Forms.GroupBox pictureBoxGroup;
        private System.Windows.Forms.Label pictureBoxLabel;
        private System.Windows.Forms.Label pictureBoxSizeLabel;
        private System.Windows.Forms.SplitContainer spriteCutGroup;
        private System.Windows.Forms.PictureBox actionPreviewPictureBox;
        private System.Windows.Forms.Panel spriteCutPanel;
        private System.Windows.Forms.PictureBox spritePreview;
        private System.Windows.Forms.Panel spriteRightPanel;
        private NumericInput gridRows;
        private System.Windows.Forms.Label gridSizeLabel;
        private NumericInput gridCols;
        private System.Windows.Forms.CheckBox snapToGridCheck;
        private System.Windows.Forms.CheckBox showGridCheck;
        private System.Windows.Forms.Panel spriteLeftPanel;
        private System.Windows.Forms.CheckBox loopCheck;
        private System.Windows.Forms.Button playActionButton;
        private System.Windows.Forms.Button deleteNodeButton;
        private System.Windows.Forms.Button addNodeButton;
        private System.Windows.Forms.GroupBox spriteAnchorGroup;
        private System.Windows.Forms.Label spriteAnchorExpandLabel;
        private NumericInput ambientExpand;
        private System.Windows.Forms.Label anchorYLabel;
        private NumericInput anchorYnumeric;
        private System.Windows.Forms.Label anchorXLabel;
        private NumericInput anchorXnumeric;
        private System.Windows.Forms.CheckBox showAnchorCheck;
        private System.Windows.Forms.GroupBox ambientLightingGroup;
        private System.Windows.Forms.Label ambientOffsetXLabel;
        private System.Windows.Forms.Label ambientOffsetYLabel;
        private NumericInput ambientOffsetYNumeric;
        private NumericInput ambientOffsetXNumeric;
        private System.Windows.Forms.GroupBox spriteCollisionGroup;
        private System.Windows.Forms.Label collisionWidthLabel;
        private NumericInput collisionWidth;
        private System.Windows.Forms.Label collisionOffsetXLabel;
        private System.Windows.Forms.Label collisionOffsetYLabel;
        private NumericInput collisionOffsetYNumeric;
        private NumericInput collisionOffsetXNumeric;
        private System.Windows.Forms.Label collisionHeightLabel;
        private NumericInput collisionHeight;
        private System.Windows.Forms.CheckBox showCollisionCheck;
        private NumericInput ambientIntensity;
        private System.Windows.Forms.Label ambientIntensityLabel;

        /// <summary>
        /// Adds a scrollbar docked to the bottom of the frame strip, because the strip paints its
        /// frames itself. It then starts the 10 ms repaint timer.
        /// </summary>
        public SpriteDialog()
        {
            InitializeComponent();//设置窗体的初始状态

            spriteActionNodesScrollbar = new HScrollBar();
            spriteActionNodesScrollbar.Dock = DockStyle.Bottom;
            spriteActionNodesScrollbar.Scroll += spriteActionNodesScrollbar_Scroll;
            spriteActionNodes.Controls.Add(spriteActionNodesScrollbar);

            lastTick = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            components = new System.ComponentModel.Container();
            var timer = new System.Windows.Forms.Timer(components) { Interval = 10 };
            timer.Tick += timer_Tick;
            timer.Start();//设置并开始计时
        }

        void spriteActionNodesScrollbar_Scroll(object sender, ScrollEventArgs e)
        {
            spriteActionNodes.Invalidate();
        }

        /// <summary>
        /// Binds the property grid to an adapter over the action and sizes the scroll range from
        /// the frame widths. Each frame takes its width plus 10 px of gap, after a 5 px lead. Three
        /// 32 px frames give 5 + 3 × 42 = 131. With a 100 px wide scrollbar, Maximum becomes 31. A
        /// null action clears the grid and the range.
        /// </summary>
        void UpdateAnimationEditor(SpriteAction action)
        {
            propertyGrid1.SelectedObject = action != null ? new SoundEntryAdapter(action) : null;
            if (action != null)
            {
                int w = 5;
                foreach (var node in action.nodes)
                {
                    w += node.width + 10;
                }
                spriteActionNodesScrollbar.Maximum = Math.Max(0, w - spriteActionNodesScrollbar.Size.Width);
                spriteActionNodesScrollbar.SmallChange = 8;
            }
            else
            {
                spriteActionNodesScrollbar.Maximum = 0;
            }
            spriteActionNodes.Invalidate();
        }

        /// <summary>
        /// Wired to the add-node button. It inserts a deep copy of the highlighted frame at the
        /// same index, so the copy takes the highlight and the original shifts one place right.
        /// Nothing happens when currentNode is out of range.
        /// </summary>
        void duplicateActionButton_Click(object sender, EventArgs e)
        {
            var action = actionList.SelectedValue as SpriteAction;
            if (action != null)
            {
                if (currentNode >= 0 && currentNode < action.nodes.Count)
                {
                    action.nodes.Insert(currentNode, Helpers.DeepCloneMessage(action.nodes[currentNode]));
                }

                spriteActionNodes.Invalidate();
            }
        }

        /// <summary>
        /// Wired to the delete-node button and to the Delete and Backspace keys. After removal,
        /// currentNode is clamped to the new last index. With three frames and index 2, removal
        /// leaves index 1. When the list becomes empty, Min(0, -1) yields -1.
        /// </summary>
        void deleteActionButton_Click(object sender, EventArgs e)
        {
            var action = actionList.SelectedValue as SpriteAction;
            if (action != null)
            {
                if (currentNode >= 0 && currentNode < action.nodes.Count)
                {
                    action.nodes.RemoveAt(currentNode);
                }
                // Clamps after removal; Max runs first, so an empty list still ends at -1.
                currentNode = Math.Min(Math.Max(0, currentNode), action.nodes.Count - 1);

                spriteActionNodes.Invalidate();
            }
        }

        /// <summary>
        /// Hooks up selection, key and property-grid events, then binds each numeric box to its
        /// data property with OnPropertyChanged updates. Binding pushes values into the boxes and
        /// raises ValueChanged, so firstshow is set only after all of this is done.
        /// </summary>
        void SpriteDialog_Load(object sender, EventArgs e)
        {
            KeyPreview = true;
            actionList.SelectedValueChanged += actionList_SelectedValueChanged;

            spriteActionNodes.PreviewKeyDown += new PreviewKeyDownEventHandler(Layout_PreviewKeyDown);
            propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(PropertyGrid1_PropertyValueChanged);

            // If the stored type is 1, unchecking the single radio (checked by default in the
            // designer) raises its CheckedChanged handler, which enables Apply.
            singleSpriteRadio.Checked = image.Data.spriteType == 0;
            multiSpriteRadio.Checked = image.Data.spriteType == 1;
            ControlExtensions.BindControlSafe(spriteCols, StringTable.BindingValueMember(), image.Data, StringTable.image_data_spriteCellX(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(spriteRows, StringTable.BindingValueMember(), image.Data, StringTable.image_data_spriteCellY(), false, DataSourceUpdateMode.OnPropertyChanged);

            ControlExtensions.BindControlSafe(leftNumeric, StringTable.BindingValueMember(), image.Data, StringTable.image_data_spriteBorderLeft(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(topNumeric, StringTable.BindingValueMember(), image.Data, StringTable.image_data_spriteBorderTop(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(rightNumberic, StringTable.BindingValueMember(), image.Data, StringTable.image_data_spriteBorderRight(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(bottomNumeric, StringTable.BindingValueMember(), image.Data, StringTable.image_data_spriteBorderBottom(), false, DataSourceUpdateMode.OnPropertyChanged);

            ControlExtensions.BindControlSafe(ambientExpand, StringTable.BindingValueMember(), image.Data, StringTable.image_data_ambientExpand(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(anchorXnumeric, StringTable.BindingValueMember(), image.Data, StringTable.image_data_anchorX(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(anchorYnumeric, StringTable.BindingValueMember(), image.Data, StringTable.image_data_anchorY(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(ambientOffsetXNumeric, StringTable.BindingValueMember(), image.Data, StringTable.image_data_ambientOffsetX(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(ambientOffsetYNumeric, StringTable.BindingValueMember(), image.Data, StringTable.image_data_ambientOffsetY(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(ambientIntensity, StringTable.BindingValueMember(), image.Data, StringTable.image_data_ambientIntensity(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(collisionOffsetXNumeric, StringTable.BindingValueMember(), image.Data, StringTable.image_data_collisionOffsetX(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(collisionOffsetYNumeric, StringTable.BindingValueMember(), image.Data, StringTable.image_data_collisionOffsetY(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(collisionWidth, StringTable.BindingValueMember(), image.Data, StringTable.image_data_collisionWidth(), false, DataSourceUpdateMode.OnPropertyChanged);
            ControlExtensions.BindControlSafe(collisionHeight, StringTable.BindingValueMember(), image.Data, StringTable.image_data_collisionHeight(), false, DataSourceUpdateMode.OnPropertyChanged);

            if (image.image != null)
            {
                spritePreview.Width = image.image.Width;
                spritePreview.Height = image.image.Height;
            }

            Refresh();

            // Calls the bool overload: refills the action list and loads the first action into the
            // editor.
            UpdateAnimationEditor(true);

            firstshow = true;
        }

        /// <summary>
        /// Sheets with a zero or negative cell count fall back to 4 × 4. The grid is cut before the
        /// dialog is shown, so single-mode actions already exist when the Load handler fills the
        /// list. Assets in the special sprites folder cannot change their type or border.
        /// </summary>
        public DialogResult EditSprite(ref ImageAsset c)
        {
            image = c.Clone();
            if (image.Data.spriteCellX <= 0)
            {
                image.Data.spriteCellX = 4;
            }
            if (image.Data.spriteCellY <= 0)
            {
                image.Data.spriteCellY = 4;
            }
            UpdateSpriteCutter();

            if (c != null && c.image != null)
            {
                pictureBoxSizeLabel.Text = string.Format(StringTable.SpriteSizeFormat(), c.image.Width, c.image.Height);
            }

            if (c.Data.folder == StringTable.SpecialSpritesFolder())
            {
                spriteTypeGroup.Enabled = false;
                spriteBorderGroup.Enabled = false;
            }

            return base.ShowDialog();
        }

        /// <summary>
        /// Appends an action with a 100 ms frame delay. The list is detached from its data source
        /// so that it refills, and then the new last entry is selected.
        /// </summary>
        void addActionButton_Click(object sender, EventArgs e)
        {
            image.Data.actions.Add(new SpriteAction() { delay = 100 });
            applyButton.Enabled = true;
            actionList.BeginUpdate();
            actionList.DataSource = null;
            UpdateAnimationEditor(true);
            actionList.SelectedIndex = actionList.Items.Count - 1;
            actionList.EndUpdate();
        }

        /// <summary>
        /// Shows each action under its name, or under the EmptyCellText placeholder when the name
        /// is null or empty. With select set, the editor moves to the first action, or to null when
        /// there are none.
        /// </summary>
        void UpdateAnimationEditor(bool select = true)
        {
            ControlExtensions.FillListBox<SpriteAction>(actionList, image.Data.actions.Select(a => new Components.NameData<SpriteAction>(a.name != null && a.name.Length > 0 ? a.name : StringTable.EmptyCellText(), a)), null, false);
            if (select)
            {
                UpdateAnimationEditor(image.Data.actions.FirstOrDefault());
            }
        }

        /// <summary>
        /// Applies the mode rules. Snap works only while the grid is shown. The cell-count boxes
        /// are active only in single mode. The cutter panel, frame strip, property grid and action
        /// buttons are active only in multi mode.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            snapToGridCheck.Enabled = showGridCheck.Checked;
            spriteCols.Enabled = singleSpriteRadio.Checked;
            spriteRows.Enabled = singleSpriteRadio.Checked;
            EditorState.SetChildrenEnabled(spriteCutGroup.Panel2, multiSpriteRadio.Checked);
            spriteActionNodes.Enabled = multiSpriteRadio.Checked;

            propertyGrid1.Enabled = multiSpriteRadio.Checked;
            deleteActionButton.Enabled = multiSpriteRadio.Checked;
            duplicateActionButton.Enabled = multiSpriteRadio.Checked;
            addActionButton.Enabled = multiSpriteRadio.Checked;

            spritePreview.Invalidate();
            spriteActionNodes.Invalidate();
        }

        /// <summary>
        /// Wired to the delete-action button. It removes the selected action, rebuilds the list,
        /// and selects the last remaining action if any are left.
        /// </summary>
        void deleteButton_Click(object sender, EventArgs e)
        {
            var action = actionList.SelectedValue as SpriteAction;
            if (action != null)
            {
                image.Data.actions.Remove(action);

                applyButton.Enabled = true;
                actionList.BeginUpdate();
                actionList.DataSource = null;
                UpdateAnimationEditor(true);
                if (actionList.Items.Count > 0)
                {
                    actionList.SelectedIndex = actionList.Items.Count - 1;
                }
                actionList.EndUpdate();
            }
        }

        /// <summary>
        /// Wired to the duplicate-action button. It appends a deep copy of the selected action at
        /// the end and selects the copy.
        /// </summary>
        void duplicateButton_Click(object sender, EventArgs e)
        {
            var action = actionList.SelectedValue as SpriteAction;
            if (action != null)
            {
                image.Data.actions.Add(action = Helpers.DeepCloneMessage(action));

                applyButton.Enabled = true;
                actionList.BeginUpdate();
                actionList.DataSource = null;
                UpdateAnimationEditor(true);
                actionList.SelectedIndex = actionList.Items.Count - 1;
                actionList.EndUpdate();
            }
        }

        /// <summary>
        /// Draws the sheet at its native size. Grid cells are image size divided by the grid count,
        /// with at least 1 px per cell. A 128 px wide sheet with 4 columns gives 32 px cells and
        /// lines at 0, 32, 64, 96 and 128, because the loop runs up to and including width / w.
        /// </summary>
        void PaintCutter(Object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(image.image, 0, 0, image.image.Width, image.image.Height);
            if (showGridCheck.Checked)
            {
                var w = Math.Max(1, image.image.Width / (int)gridCols.Value);
                var h = Math.Max(1, image.image.Height / (int)gridRows.Value);
                using (var p = new Pen(Color.FromArgb(30, 0, 0, 0)))
                {
                    for (var i = 0; i <= image.image.Width / w; ++i)
                    {
                        e.Graphics.DrawLine(p, new Point(i * w, 0), new Point(i * w, image.image.Height));
                    }
                    for (var i = 0; i <= image.image.Height / h; ++i)
                    {
                        e.Graphics.DrawLine(p, new Point(0, i * h), new Point(image.image.Width, i * h));
                    }
                }
            }
            if (selectedArea != null)
            {
                e.Graphics.DrawRectangle(Pens.Black, selectedArea.Value);
            }
        }

        /// <summary>
        /// Frame index = elapsed ms / delay, with the delay floored at 1. With a 100 ms delay and
        /// 450 ms elapsed on four frames, the index is 4. Looping (the checkbox or the action's own
        /// flag) wraps this to 0; otherwise it holds at the last frame, 3. The frame is centred in
        /// the box, and a light-gray rectangle shows it inset by the four border values.
        /// </summary>
        void actionPreviewPictureBox_Paint(Object sender, PaintEventArgs e)
        {
            if (!Visible)
            {
                return;
            }

            e.Graphics.Clear(Color.LightGray);

            var action = actionList.SelectedValue as SpriteAction;
            if (action == null || action.nodes.Count == 0)
            {
                return;
            }

            var i = (int)(((DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) - lastTick) / Math.Max(1, action.delay));
            if (loopCheck.Checked || action.loop)
            {
                i = i % action.nodes.Count;
            }
            else if (i >= action.nodes.Count)
            {
                i = action.nodes.Count - 1;
            }

            var node = action.nodes[i];
            var pt = new Rectangle((actionPreviewPictureBox.ClientSize.Width - node.width) / 2, (actionPreviewPictureBox.ClientSize.Height - node.height) / 2, node.width, node.height);
            e.Graphics.FillRectangle(Brushes.White, pt);
            e.Graphics.DrawImage(image.image, pt, new Rectangle(node.x, node.y, node.width, node.height), GraphicsUnit.Pixel);
            pt.X += image.Data.spriteBorderLeft;
            pt.Y += image.Data.spriteBorderTop;
            pt.Width -= image.Data.spriteBorderLeft + image.Data.spriteBorderRight;
            pt.Height -= image.Data.spriteBorderTop + image.Data.spriteBorderBottom;
            e.Graphics.DrawRectangle(Pens.LightGray, pt);

            if (showAnchorCheck.Checked)
            {
                // The diameter is intensity × 0.008 × 128, so an intensity of 1 gives about 1.02
                // px. The ellipse is centred on the frame centre, shifted right by offset X and up
                // by offset Y (screen Y is inverted), plus 8 px down.
                var r = image.Data.ambientIntansity * 0.008f * 128;
                e.Graphics.FillEllipse(DatabaseDialog.ShadowBrush, (actionPreviewPictureBox.ClientSize.Width - node.width) / 2 + node.width / 2 - r / 2f + image.Data.ambientOffsetX, (actionPreviewPictureBox.ClientSize.Height - node.height) / 2 + node.height / 2 - r / 2f - image.Data.ambientOffsetY + 8, r, r);
            }

            if (showCollisionCheck.Checked)
            {
                // The collision box is centred horizontally on the frame. Vertically, its centre
                // sits at the frame bottom minus the offset, and the net shift of +8 − 24 lifts it
                // 16 px.
                e.Graphics.FillRectangle(DatabaseDialog.ShadowBrush, (actionPreviewPictureBox.ClientSize.Width - node.width) / 2 + node.width / 2 - image.Data.collisionWidth / 2 + image.Data.collisionOffsetX, (actionPreviewPictureBox.ClientSize.Height - node.height) / 2 + node.height - image.Data.collisionHeight / 2 - image.Data.collisionOffsetY + 8 - 24, image.Data.collisionWidth, image.Data.collisionHeight);
            }
        }

        /// <summary>
        /// Lays frames left to right from x = 5, less the scroll value. Frames taller than the
        /// strip height minus 45 px are scaled down to fit. With that height at 100 and a 200 px
        /// frame, s = 0.5 and the frame is drawn at half width and height. Labels use 1-based
        /// numbers, and the highlighted frame gets a red outline.
        /// </summary>
        void actionNodesPictureBox_Paint(Object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;

            var action = actionList.SelectedValue as SpriteAction;
            if (action == null)
            {
                addNodeButton.Enabled = deleteNodeButton.Enabled = false;
                return;
            }
            float x = 5 - spriteActionNodesScrollbar.Value;

            var node = 1;

            var font = SystemFonts.DefaultFont;

            var height = spriteActionNodes.ClientSize.Height - 45;

            foreach (var n in action.nodes)
            {
                var s = (float)(n.height < height ? 1 : ((float)height) / n.height);
                e.Graphics.DrawRectangle(currentNode == (node - 1) ? Pens.Red : Pens.LightGray, x, 17, n.width * s, n.height * s);
                e.Graphics.DrawImage(image.image, new RectangleF(x, 17, n.width * s, n.height * s), new RectangleF(n.x, n.y, n.width, n.height), GraphicsUnit.Pixel);
                e.Graphics.DrawString(StringTable.SpriteNodeIndexFormat() + node.ToString(), font, Brushes.Black, x, 5);
                x += n.width * s + 10;

                node++;
            }

            // Node buttons are enabled only in multi mode and only while currentNode points at an
            // existing frame.
            addNodeButton.Enabled = deleteNodeButton.Enabled = multiSpriteRadio.Checked && currentNode >= 0 && currentNode < action.nodes.Count;
        }

        /// <summary>
        /// Wired to MouseClick on the frame strip. It repeats the paint layout and shifts the mouse
        /// X by the scroll value, so hits line up with what was drawn. A click between frames
        /// leaves currentNode unchanged.
        /// </summary>
        void actionNodePicture_MouseMove(object sender, MouseEventArgs e)
        {
            var action = actionList.SelectedValue as SpriteAction;
            if (action == null)
            {
                return;
            }

            var x = 5f;
            var node = 0;
            var height = spriteActionNodes.ClientSize.Height - 45;
            foreach (var n in action.nodes)
            {
                var s = (float)(n.height < height ? 1 : ((float)height) / n.height);
                var r = new RectangleF(x, 17, n.width * s, n.height * s);
                if (r.Contains(e.X + spriteActionNodesScrollbar.Value, e.Y))
                {
                    currentNode = node;
                    spriteActionNodes.Invalidate();
                    return;
                }

                x = x + n.width * s + 10;
                node++;
            }
        }

        /// <summary>
        /// Stores the sprite type from the radio buttons and hands the clone's data to the project
        /// resource with the same Id. It then disables Apply until the next change.
        /// </summary>
        void applyButton_Click(object sender, EventArgs e)
        {
            image.Data.spriteType = singleSpriteRadio.Checked ? 0 : 1;
            Project.instance.GetResource(image.Id).SetData(image.Data);
            applyButton.Enabled = false;
        }

        void okButton_Click(object sender, EventArgs e)
        {
            applyButton_Click(sender, e);
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Records the drag anchor and builds the first rectangle at once, so a plain click already
        /// shows a selection.
        /// </summary>
        void spritePreview_MouseDown(object sender, MouseEventArgs e)
        {
            selectAreaMouseDown = e.Location;
            spritePreview_MouseMove(sender, e);
        }

        void spritePreview_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Here cols and rows are cell sizes in pixels, not counts. Without snapping they are
            // 1, so the selection is pixel-exact.
            var cols = 1;
            var rows = 1;
            if (showGridCheck.Enabled && snapToGridCheck.Checked)
            {
                cols = image.image.Width / (int)gridCols.Value;
                rows = image.image.Height / (int)gridRows.Value;
            }

            // The low edges are floored and the high edges are ceiled to the cell size, and both
            // are capped at the image size. With 32 px cells, a drag from x 40 to x 70 gives a =
            // 32 and c = 96, a selection 64 px wide.
            var a = Math.Min(image.image.Width, Math.Min(selectAreaMouseDown.X, e.X)) / cols * cols;
            var b = Math.Min(image.image.Height, Math.Min(selectAreaMouseDown.Y, e.Y)) / rows * rows;
            var c = (int)Math.Ceiling((float)Math.Min(image.image.Width, Math.Max(selectAreaMouseDown.X, e.X)) / cols) * cols;
            var d = (int)Math.Ceiling((float)Math.Min(image.image.Height, Math.Max(selectAreaMouseDown.Y, e.Y)) / rows) * rows;

            selectedArea = new Rectangle(a, b, c - a, d - b);

            this.spritePreview.Invalidate();
        }

        /// <summary>
        /// On release, a non-empty selection becomes a new last frame of the selected action and
        /// takes the highlight. The selection is always cleared, even if no frame was added.
        /// </summary>
        void spritePreview_MouseUp(object sender, MouseEventArgs e)
        {
            if ((selectedArea != null) && (e.Button == MouseButtons.Left))
            {
                var action = (actionList.SelectedValue as SpriteAction);
                if (action != null)
                {
                    if (selectedArea.Value.Width > 0 && selectedArea.Value.Height > 0)
                    {
                        action.nodes.Add(new SpriteActionCell() { x = selectedArea.Value.X, y = selectedArea.Value.Y, width = selectedArea.Value.Width, height = selectedArea.Value.Height });

                        currentNode = action.nodes.Count - 1;
                        UpdateAnimationEditor(action);
                        applyButton.Enabled = true;
                    }
                }
            }

            selectedArea = null;
            this.spritePreview.Invalidate();
        }

        void spriteActionNodes_Click(object sender, EventArgs e)
        {
        }

        void showGrid_CheckedChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        void snapToGrid_CheckedChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        void gridCols_ValueChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        void gridRows_ValueChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Fires when the single radio is checked and when it is unchecked. Switching to single
        /// mode regenerates all actions from the grid, which replaces any hand-made actions.
        /// </summary>
        void singleSpriteRadio_CheckedChanged(object sender, EventArgs e)
        {  
            applyButton.Enabled = true;
            image.Data.spriteType = singleSpriteRadio.Checked ? 0 : 1;
            Refresh();
            UpdateSpriteCutter();
        }

        /// <summary>
        /// Acts only in single mode. It clears the actions and cuts the sheet into spriteCellX by
        /// spriteCellY cells, with one action per row and one frame per column. For a 128 × 192
        /// sheet at 4 × 4, cells are 32 × 48, and row 2, frame 3 sits at (96, 96). Only the first
        /// four rows get names; any further rows show the placeholder in the list.
        /// </summary>
        void UpdateSpriteCutter()
        {
            if (image.Data.spriteType == 0)
            {
                image.Data.actions.Clear();
                var w = image.image.Width / image.Data.spriteCellX;
                var h = image.image.Height / image.Data.spriteCellY;
                for (var action = 0; action < image.Data.spriteCellY; action++)
                {
                    var real_action = new SpriteAction() { delay = 100 };
                    image.Data.actions.Add(real_action);
                    if (action == 0)
                    {
                        real_action.name = StringTable.ActionStatic();
                    }
                    else if (action == 1)
                    {
                        real_action.name = StringTable.ActionIdle();
                    }
                    else if (action == 2)
                    {
                        real_action.name = StringTable.ActionMove();
                    }
                    else if (action == 3)
                    {
                        real_action.name = StringTable.ActionSpecial();
                    }

                    for (var frame = 0; frame < image.Data.spriteCellX; frame++)
                    {
                        real_action.nodes.Add(new SpriteActionCell() { x = frame * w, y = action * h, width = w, height = h });
                    }
                }
                UpdateAnimationEditor(true);
            }
        }

        /// <summary>
        /// Only enables Apply and refreshes; the sprite type itself is stored by the single radio's
        /// handler.
        /// </summary>
        void multiSpriteRadio_CheckedChanged(object sender, EventArgs e)
        {
            applyButton.Enabled = true;
            Refresh();
        }

        void actionList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        void pictureBoxGroup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After load, a new column count is written to the data, copied to the grid column count
        /// so the grid matches the cut, and then the sheet is recut.
        /// </summary>
        void spriteCols_ValueChanged(object sender, EventArgs e)
        {
            if (firstshow)
            {
                image.Data.spriteCellX = (int)spriteCols.Value;
                gridCols.Value = spriteCols.Value;
                UpdateSpriteCutter();
            }
        }       

        void spriteRows_ValueChanged(object sender, EventArgs e)
        {
            if (firstshow)
            {
                image.Data.spriteCellY = (int)spriteRows.Value;
                gridRows.Value = spriteRows.Value;
                UpdateSpriteCutter();
            }
        }

        /// <summary>
        /// The play button is disabled while looping, because a looping preview runs on its own.
        /// </summary>
        void loopCheck_CheckedChanged(object sender, EventArgs e)
        {
            playActionButton.Enabled = !loopCheck.Checked;
        }

        /// <summary>
        /// Restarts the preview from frame 0 by moving the start time to now.
        /// </summary>
        void playActionButton_Click(object sender, EventArgs e)
        {
            lastTick = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            actionPreviewPictureBox.Invalidate();
        }

        /// <summary>
        /// Disposing components also disposes the preview timer that the constructor registered
        /// there.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. The defaults are a 4 × 4 grid, show grid and snap on, loop on,
        /// and single mode. The wiring is indirect in places: the add-node and delete-node buttons
        /// call duplicateActionButton_Click and deleteActionButton_Click, the action buttons call
        /// duplicateButton_Click and deleteButton_Click, and a frame-strip click calls
        /// actionNodePicture_MouseMove.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SpriteDialog));
            this.spriteCutGroup = new System.Windows.Forms.SplitContainer();
            this.actionPreviewPictureBox = new System.Windows.Forms.PictureBox();
            this.spriteLeftPanel = new System.Windows.Forms.Panel();
            this.showCollisionCheck = new System.Windows.Forms.CheckBox();
            this.showAnchorCheck = new System.Windows.Forms.CheckBox();
            this.playActionButton = new System.Windows.Forms.Button();
            this.loopCheck = new System.Windows.Forms.CheckBox();
            this.spriteCutPanel = new System.Windows.Forms.Panel();
            this.spritePreview = new System.Windows.Forms.PictureBox();
            this.spriteRightPanel = new System.Windows.Forms.Panel();
            this.gridRows = new NumericInput();
            this.gridSizeLabel = new System.Windows.Forms.Label();
            this.gridCols = new NumericInput();
            this.snapToGridCheck = new System.Windows.Forms.CheckBox();
            this.showGridCheck = new System.Windows.Forms.CheckBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.showSpriteBox = new System.Windows.Forms.TabControl();
            this.showSpriteTabPage = new System.Windows.Forms.TabPage();
            this.spriteCollisionGroup = new System.Windows.Forms.GroupBox();
            this.collisionHeightLabel = new System.Windows.Forms.Label();
            this.collisionHeight = new NumericInput();
            this.collisionWidthLabel = new System.Windows.Forms.Label();
            this.collisionWidth = new NumericInput();
            this.collisionOffsetXLabel = new System.Windows.Forms.Label();
            this.collisionOffsetYLabel = new System.Windows.Forms.Label();
            this.collisionOffsetYNumeric = new NumericInput();
            this.collisionOffsetXNumeric = new NumericInput();
            this.ambientLightingGroup = new System.Windows.Forms.GroupBox();
            this.ambientIntensity = new NumericInput();
            this.ambientIntensityLabel = new System.Windows.Forms.Label();
            this.ambientOffsetXLabel = new System.Windows.Forms.Label();
            this.ambientOffsetYLabel = new System.Windows.Forms.Label();
            this.ambientOffsetYNumeric = new NumericInput();
            this.ambientOffsetXNumeric = new NumericInput();
            this.spriteAnchorGroup = new System.Windows.Forms.GroupBox();
            this.anchorYLabel = new System.Windows.Forms.Label();
            this.anchorYnumeric = new NumericInput();
            this.anchorXLabel = new System.Windows.Forms.Label();
            this.anchorXnumeric = new NumericInput();
            this.spriteAnchorExpandLabel = new System.Windows.Forms.Label();
            this.ambientExpand = new NumericInput();
            this.pictureBoxGroup = new System.Windows.Forms.GroupBox();
            this.pictureBoxSizeLabel = new System.Windows.Forms.Label();
            this.pictureBoxLabel = new System.Windows.Forms.Label();
            this.spriteBorderGroup = new System.Windows.Forms.GroupBox();
            this.topBorderLabel = new System.Windows.Forms.Label();
            this.topNumeric = new NumericInput();
            this.rightBorderLabel = new System.Windows.Forms.Label();
            this.rightNumberic = new NumericInput();
            this.bottomBorderLabel = new System.Windows.Forms.Label();
            this.bottomNumeric = new NumericInput();
            this.leftBorderLabel = new System.Windows.Forms.Label();
            this.leftNumeric = new NumericInput();
            this.spriteTypeGroup = new System.Windows.Forms.GroupBox();
            this.spriteColsLabel = new System.Windows.Forms.Label();
            this.spriteRowsLabel = new System.Windows.Forms.Label();
            this.spriteRows = new NumericInput();
            this.spriteCols = new NumericInput();
            this.multiSpriteRadio = new System.Windows.Forms.RadioButton();
            this.singleSpriteRadio = new System.Windows.Forms.RadioButton();
            this.spriteActionTab = new System.Windows.Forms.TabPage();
            this.actionList = new System.Windows.Forms.ListBox();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.spriteActionGroup = new System.Windows.Forms.Panel();
            this.spriteActionNodes = new FocusablePanel();
            this.deleteActionButton = new System.Windows.Forms.Button();
            this.addActionButton = new System.Windows.Forms.Button();
            this.duplicateActionButton = new System.Windows.Forms.Button();
            this.deleteNodeButton = new System.Windows.Forms.Button();
            this.addNodeButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.spriteCutGroup)).BeginInit();
            this.spriteCutGroup.Panel1.SuspendLayout();
            this.spriteCutGroup.Panel2.SuspendLayout();
            this.spriteCutGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionPreviewPictureBox)).BeginInit();
            this.spriteLeftPanel.SuspendLayout();
            this.spriteCutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spritePreview)).BeginInit();
            this.spriteRightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCols)).BeginInit();
            this.showSpriteBox.SuspendLayout();
            this.showSpriteTabPage.SuspendLayout();
            this.spriteCollisionGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.collisionHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionOffsetYNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionOffsetXNumeric)).BeginInit();
            this.ambientLightingGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ambientIntensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientOffsetYNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientOffsetXNumeric)).BeginInit();
            this.spriteAnchorGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.anchorYnumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.anchorXnumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientExpand)).BeginInit();
            this.pictureBoxGroup.SuspendLayout();
            this.spriteBorderGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightNumberic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftNumeric)).BeginInit();
            this.spriteTypeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spriteRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spriteCols)).BeginInit();
            this.spriteActionTab.SuspendLayout();
            this.spriteActionGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // spriteCutGroup
            // 
            resources.ApplyResources(this.spriteCutGroup, "spriteCutGroup");
            this.spriteCutGroup.Name = "spriteCutGroup";
            // 
            // spriteCutGroup.Panel1
            // 
            resources.ApplyResources(this.spriteCutGroup.Panel1, "spriteCutGroup.Panel1");
            this.spriteCutGroup.Panel1.Controls.Add(this.actionPreviewPictureBox);
            this.spriteCutGroup.Panel1.Controls.Add(this.spriteLeftPanel);
            // 
            // spriteCutGroup.Panel2
            // 
            resources.ApplyResources(this.spriteCutGroup.Panel2, "spriteCutGroup.Panel2");
            this.spriteCutGroup.Panel2.Controls.Add(this.spriteCutPanel);
            this.spriteCutGroup.Panel2.Controls.Add(this.spriteRightPanel);
            // 
            // actionPreviewPictureBox
            // 
            resources.ApplyResources(this.actionPreviewPictureBox, "actionPreviewPictureBox");
            this.actionPreviewPictureBox.Name = "actionPreviewPictureBox";
            this.actionPreviewPictureBox.TabStop = false;
            this.actionPreviewPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.actionPreviewPictureBox_Paint);
            // 
            // spriteLeftPanel
            // 
            resources.ApplyResources(this.spriteLeftPanel, "spriteLeftPanel");
            this.spriteLeftPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.spriteLeftPanel.Controls.Add(this.showCollisionCheck);
            this.spriteLeftPanel.Controls.Add(this.showAnchorCheck);
            this.spriteLeftPanel.Controls.Add(this.playActionButton);
            this.spriteLeftPanel.Controls.Add(this.loopCheck);
            this.spriteLeftPanel.Name = "spriteLeftPanel";
            // 
            // showCollisionCheck
            // 
            resources.ApplyResources(this.showCollisionCheck, "showCollisionCheck");
            this.showCollisionCheck.Name = "showCollisionCheck";
            this.showCollisionCheck.UseVisualStyleBackColor = true;
            // 
            // showAnchorCheck
            // 
            resources.ApplyResources(this.showAnchorCheck, "showAnchorCheck");
            this.showAnchorCheck.Name = "showAnchorCheck";
            this.showAnchorCheck.UseVisualStyleBackColor = true;
            // 
            // playActionButton
            // 
            resources.ApplyResources(this.playActionButton, "playActionButton");
            this.playActionButton.Name = "playActionButton";
            this.playActionButton.UseVisualStyleBackColor = true;
            this.playActionButton.Click += new System.EventHandler(this.playActionButton_Click);
            // 
            // loopCheck
            // 
            resources.ApplyResources(this.loopCheck, "loopCheck");
            this.loopCheck.Checked = true;
            this.loopCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.loopCheck.Name = "loopCheck";
            this.loopCheck.UseVisualStyleBackColor = true;
            this.loopCheck.CheckedChanged += new System.EventHandler(this.loopCheck_CheckedChanged);
            // 
            // spriteCutPanel
            // 
            resources.ApplyResources(this.spriteCutPanel, "spriteCutPanel");
            this.spriteCutPanel.Controls.Add(this.spritePreview);
            this.spriteCutPanel.Name = "spriteCutPanel";
            // 
            // spritePreview
            // 
            resources.ApplyResources(this.spritePreview, "spritePreview");
            this.spritePreview.Name = "spritePreview";
            this.spritePreview.TabStop = false;
            this.spritePreview.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintCutter);
            this.spritePreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.spritePreview_MouseDown);
            this.spritePreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.spritePreview_MouseMove);
            this.spritePreview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spritePreview_MouseUp);
            // 
            // spriteRightPanel
            // 
            resources.ApplyResources(this.spriteRightPanel, "spriteRightPanel");
            this.spriteRightPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.spriteRightPanel.Controls.Add(this.gridRows);
            this.spriteRightPanel.Controls.Add(this.gridSizeLabel);
            this.spriteRightPanel.Controls.Add(this.gridCols);
            this.spriteRightPanel.Controls.Add(this.snapToGridCheck);
            this.spriteRightPanel.Controls.Add(this.showGridCheck);
            this.spriteRightPanel.Name = "spriteRightPanel";
            // 
            // gridRows
            // 
            resources.ApplyResources(this.gridRows, "gridRows");
            this.gridRows.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.gridRows.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.gridRows.Name = "gridRows";
            this.gridRows.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.gridRows.ValueChanged += new System.EventHandler(this.gridRows_ValueChanged);
            // 
            // gridSizeLabel
            // 
            resources.ApplyResources(this.gridSizeLabel, "gridSizeLabel");
            this.gridSizeLabel.Name = "gridSizeLabel";
            // 
            // gridCols
            // 
            resources.ApplyResources(this.gridCols, "gridCols");
            this.gridCols.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.gridCols.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.gridCols.Name = "gridCols";
            this.gridCols.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.gridCols.ValueChanged += new System.EventHandler(this.gridCols_ValueChanged);
            // 
            // snapToGridCheck
            // 
            resources.ApplyResources(this.snapToGridCheck, "snapToGridCheck");
            this.snapToGridCheck.Checked = true;
            this.snapToGridCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.snapToGridCheck.Name = "snapToGridCheck";
            this.snapToGridCheck.UseVisualStyleBackColor = true;
            this.snapToGridCheck.CheckedChanged += new System.EventHandler(this.snapToGrid_CheckedChanged);
            // 
            // showGridCheck
            // 
            resources.ApplyResources(this.showGridCheck, "showGridCheck");
            this.showGridCheck.Checked = true;
            this.showGridCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showGridCheck.Name = "showGridCheck";
            this.showGridCheck.UseVisualStyleBackColor = true;
            this.showGridCheck.CheckedChanged += new System.EventHandler(this.showGrid_CheckedChanged);
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // showSpriteBox
            // 
            resources.ApplyResources(this.showSpriteBox, "showSpriteBox");
            this.showSpriteBox.Controls.Add(this.showSpriteTabPage);
            this.showSpriteBox.Controls.Add(this.spriteActionTab);
            this.showSpriteBox.Name = "showSpriteBox";
            this.showSpriteBox.SelectedIndex = 0;
            // 
            // showSpriteTabPage
            // 
            resources.ApplyResources(this.showSpriteTabPage, "showSpriteTabPage");
            this.showSpriteTabPage.Controls.Add(this.spriteCollisionGroup);
            this.showSpriteTabPage.Controls.Add(this.ambientLightingGroup);
            this.showSpriteTabPage.Controls.Add(this.spriteAnchorGroup);
            this.showSpriteTabPage.Controls.Add(this.pictureBoxGroup);
            this.showSpriteTabPage.Controls.Add(this.spriteBorderGroup);
            this.showSpriteTabPage.Controls.Add(this.spriteTypeGroup);
            this.showSpriteTabPage.Name = "showSpriteTabPage";
            this.showSpriteTabPage.UseVisualStyleBackColor = true;
            // 
            // spriteCollisionGroup
            // 
            resources.ApplyResources(this.spriteCollisionGroup, "spriteCollisionGroup");
            this.spriteCollisionGroup.Controls.Add(this.collisionHeightLabel);
            this.spriteCollisionGroup.Controls.Add(this.collisionHeight);
            this.spriteCollisionGroup.Controls.Add(this.collisionWidthLabel);
            this.spriteCollisionGroup.Controls.Add(this.collisionWidth);
            this.spriteCollisionGroup.Controls.Add(this.collisionOffsetXLabel);
            this.spriteCollisionGroup.Controls.Add(this.collisionOffsetYLabel);
            this.spriteCollisionGroup.Controls.Add(this.collisionOffsetYNumeric);
            this.spriteCollisionGroup.Controls.Add(this.collisionOffsetXNumeric);
            this.spriteCollisionGroup.Name = "spriteCollisionGroup";
            this.spriteCollisionGroup.TabStop = false;
            // 
            // collisionHeightLabel
            // 
            resources.ApplyResources(this.collisionHeightLabel, "collisionHeightLabel");
            this.collisionHeightLabel.Name = "collisionHeightLabel";
            // 
            // collisionHeight
            // 
            resources.ApplyResources(this.collisionHeight, "collisionHeight");
            this.collisionHeight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.collisionHeight.Name = "collisionHeight";
            this.collisionHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // collisionWidthLabel
            // 
            resources.ApplyResources(this.collisionWidthLabel, "collisionWidthLabel");
            this.collisionWidthLabel.Name = "collisionWidthLabel";
            // 
            // collisionWidth
            // 
            resources.ApplyResources(this.collisionWidth, "collisionWidth");
            this.collisionWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.collisionWidth.Name = "collisionWidth";
            this.collisionWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // collisionOffsetXLabel
            // 
            resources.ApplyResources(this.collisionOffsetXLabel, "collisionOffsetXLabel");
            this.collisionOffsetXLabel.Name = "collisionOffsetXLabel";
            // 
            // collisionOffsetYLabel
            // 
            resources.ApplyResources(this.collisionOffsetYLabel, "collisionOffsetYLabel");
            this.collisionOffsetYLabel.Name = "collisionOffsetYLabel";
            // 
            // collisionOffsetYNumeric
            // 
            resources.ApplyResources(this.collisionOffsetYNumeric, "collisionOffsetYNumeric");
            this.collisionOffsetYNumeric.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.collisionOffsetYNumeric.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.collisionOffsetYNumeric.Name = "collisionOffsetYNumeric";
            this.collisionOffsetYNumeric.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // collisionOffsetXNumeric
            // 
            resources.ApplyResources(this.collisionOffsetXNumeric, "collisionOffsetXNumeric");
            this.collisionOffsetXNumeric.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.collisionOffsetXNumeric.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.collisionOffsetXNumeric.Name = "collisionOffsetXNumeric";
            this.collisionOffsetXNumeric.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ambientLightingGroup
            // 
            resources.ApplyResources(this.ambientLightingGroup, "ambientLightingGroup");
            this.ambientLightingGroup.Controls.Add(this.ambientIntensity);
            this.ambientLightingGroup.Controls.Add(this.ambientIntensityLabel);
            this.ambientLightingGroup.Controls.Add(this.ambientOffsetXLabel);
            this.ambientLightingGroup.Controls.Add(this.ambientOffsetYLabel);
            this.ambientLightingGroup.Controls.Add(this.ambientOffsetYNumeric);
            this.ambientLightingGroup.Controls.Add(this.ambientOffsetXNumeric);
            this.ambientLightingGroup.Name = "ambientLightingGroup";
            this.ambientLightingGroup.TabStop = false;
            // 
            // ambientIntensity
            // 
            resources.ApplyResources(this.ambientIntensity, "ambientIntensity");
            this.ambientIntensity.DecimalPlaces = 1;
            this.ambientIntensity.Name = "ambientIntensity";
            this.ambientIntensity.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ambientIntensityLabel
            // 
            resources.ApplyResources(this.ambientIntensityLabel, "ambientIntensityLabel");
            this.ambientIntensityLabel.Name = "ambientIntensityLabel";
            // 
            // ambientOffsetXLabel
            // 
            resources.ApplyResources(this.ambientOffsetXLabel, "ambientOffsetXLabel");
            this.ambientOffsetXLabel.Name = "ambientOffsetXLabel";
            // 
            // ambientOffsetYLabel
            // 
            resources.ApplyResources(this.ambientOffsetYLabel, "ambientOffsetYLabel");
            this.ambientOffsetYLabel.Name = "ambientOffsetYLabel";
            // 
            // ambientOffsetYNumeric
            // 
            resources.ApplyResources(this.ambientOffsetYNumeric, "ambientOffsetYNumeric");
            this.ambientOffsetYNumeric.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ambientOffsetYNumeric.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ambientOffsetYNumeric.Name = "ambientOffsetYNumeric";
            this.ambientOffsetYNumeric.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ambientOffsetXNumeric
            // 
            resources.ApplyResources(this.ambientOffsetXNumeric, "ambientOffsetXNumeric");
            this.ambientOffsetXNumeric.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ambientOffsetXNumeric.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.ambientOffsetXNumeric.Name = "ambientOffsetXNumeric";
            this.ambientOffsetXNumeric.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // spriteAnchorGroup
            // 
            resources.ApplyResources(this.spriteAnchorGroup, "spriteAnchorGroup");
            this.spriteAnchorGroup.Controls.Add(this.anchorYLabel);
            this.spriteAnchorGroup.Controls.Add(this.anchorYnumeric);
            this.spriteAnchorGroup.Controls.Add(this.anchorXLabel);
            this.spriteAnchorGroup.Controls.Add(this.anchorXnumeric);
            this.spriteAnchorGroup.Controls.Add(this.spriteAnchorExpandLabel);
            this.spriteAnchorGroup.Controls.Add(this.ambientExpand);
            this.spriteAnchorGroup.Name = "spriteAnchorGroup";
            this.spriteAnchorGroup.TabStop = false;
            // 
            // anchorYLabel
            // 
            resources.ApplyResources(this.anchorYLabel, "anchorYLabel");
            this.anchorYLabel.Name = "anchorYLabel";
            // 
            // anchorYnumeric
            // 
            resources.ApplyResources(this.anchorYnumeric, "anchorYnumeric");
            this.anchorYnumeric.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.anchorYnumeric.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.anchorYnumeric.Name = "anchorYnumeric";
            // 
            // anchorXLabel
            // 
            resources.ApplyResources(this.anchorXLabel, "anchorXLabel");
            this.anchorXLabel.Name = "anchorXLabel";
            // 
            // anchorXnumeric
            // 
            resources.ApplyResources(this.anchorXnumeric, "anchorXnumeric");
            this.anchorXnumeric.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.anchorXnumeric.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.anchorXnumeric.Name = "anchorXnumeric";
            // 
            // spriteAnchorExpandLabel
            // 
            resources.ApplyResources(this.spriteAnchorExpandLabel, "spriteAnchorExpandLabel");
            this.spriteAnchorExpandLabel.Name = "spriteAnchorExpandLabel";
            // 
            // ambientExpand
            // 
            resources.ApplyResources(this.ambientExpand, "ambientExpand");
            this.ambientExpand.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ambientExpand.Name = "ambientExpand";
            // 
            // pictureBoxGroup
            // 
            resources.ApplyResources(this.pictureBoxGroup, "pictureBoxGroup");
            this.pictureBoxGroup.Controls.Add(this.pictureBoxSizeLabel);
            this.pictureBoxGroup.Controls.Add(this.pictureBoxLabel);
            this.pictureBoxGroup.Name = "pictureBoxGroup";
            this.pictureBoxGroup.TabStop = false;
            this.pictureBoxGroup.Enter += new System.EventHandler(this.pictureBoxGroup_Enter);
            // 
            // pictureBoxSizeLabel
            // 
            resources.ApplyResources(this.pictureBoxSizeLabel, "pictureBoxSizeLabel");
            this.pictureBoxSizeLabel.Name = "pictureBoxSizeLabel";
            // 
            // pictureBoxLabel
            // 
            resources.ApplyResources(this.pictureBoxLabel, "pictureBoxLabel");
            this.pictureBoxLabel.Name = "pictureBoxLabel";
            // 
            // spriteBorderGroup
            // 
            resources.ApplyResources(this.spriteBorderGroup, "spriteBorderGroup");
            this.spriteBorderGroup.Controls.Add(this.topBorderLabel);
            this.spriteBorderGroup.Controls.Add(this.topNumeric);
            this.spriteBorderGroup.Controls.Add(this.rightBorderLabel);
            this.spriteBorderGroup.Controls.Add(this.rightNumberic);
            this.spriteBorderGroup.Controls.Add(this.bottomBorderLabel);
            this.spriteBorderGroup.Controls.Add(this.bottomNumeric);
            this.spriteBorderGroup.Controls.Add(this.leftBorderLabel);
            this.spriteBorderGroup.Controls.Add(this.leftNumeric);
            this.spriteBorderGroup.Name = "spriteBorderGroup";
            this.spriteBorderGroup.TabStop = false;
            // 
            // topBorderLabel
            // 
            resources.ApplyResources(this.topBorderLabel, "topBorderLabel");
            this.topBorderLabel.Name = "topBorderLabel";
            // 
            // topNumeric
            // 
            resources.ApplyResources(this.topNumeric, "topNumeric");
            this.topNumeric.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.topNumeric.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.topNumeric.Name = "topNumeric";
            // 
            // rightBorderLabel
            // 
            resources.ApplyResources(this.rightBorderLabel, "rightBorderLabel");
            this.rightBorderLabel.Name = "rightBorderLabel";
            // 
            // rightNumberic
            // 
            resources.ApplyResources(this.rightNumberic, "rightNumberic");
            this.rightNumberic.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.rightNumberic.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.rightNumberic.Name = "rightNumberic";
            // 
            // bottomBorderLabel
            // 
            resources.ApplyResources(this.bottomBorderLabel, "bottomBorderLabel");
            this.bottomBorderLabel.Name = "bottomBorderLabel";
            // 
            // bottomNumeric
            // 
            resources.ApplyResources(this.bottomNumeric, "bottomNumeric");
            this.bottomNumeric.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.bottomNumeric.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.bottomNumeric.Name = "bottomNumeric";
            // 
            // leftBorderLabel
            // 
            resources.ApplyResources(this.leftBorderLabel, "leftBorderLabel");
            this.leftBorderLabel.Name = "leftBorderLabel";
            // 
            // leftNumeric
            // 
            resources.ApplyResources(this.leftNumeric, "leftNumeric");
            this.leftNumeric.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.leftNumeric.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.leftNumeric.Name = "leftNumeric";
            // 
            // spriteTypeGroup
            // 
            resources.ApplyResources(this.spriteTypeGroup, "spriteTypeGroup");
            this.spriteTypeGroup.Controls.Add(this.spriteColsLabel);
            this.spriteTypeGroup.Controls.Add(this.spriteRowsLabel);
            this.spriteTypeGroup.Controls.Add(this.spriteRows);
            this.spriteTypeGroup.Controls.Add(this.spriteCols);
            this.spriteTypeGroup.Controls.Add(this.multiSpriteRadio);
            this.spriteTypeGroup.Controls.Add(this.singleSpriteRadio);
            this.spriteTypeGroup.Name = "spriteTypeGroup";
            this.spriteTypeGroup.TabStop = false;
            // 
            // spriteColsLabel
            // 
            resources.ApplyResources(this.spriteColsLabel, "spriteColsLabel");
            this.spriteColsLabel.Name = "spriteColsLabel";
            // 
            // spriteRowsLabel
            // 
            resources.ApplyResources(this.spriteRowsLabel, "spriteRowsLabel");
            this.spriteRowsLabel.Name = "spriteRowsLabel";
            // 
            // spriteRows
            // 
            resources.ApplyResources(this.spriteRows, "spriteRows");
            this.spriteRows.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spriteRows.Name = "spriteRows";
            this.spriteRows.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spriteRows.ValueChanged += new System.EventHandler(this.spriteRows_ValueChanged);
            // 
            // spriteCols
            // 
            resources.ApplyResources(this.spriteCols, "spriteCols");
            this.spriteCols.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spriteCols.Name = "spriteCols";
            this.spriteCols.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spriteCols.ValueChanged += new System.EventHandler(this.spriteCols_ValueChanged);
            // 
            // multiSpriteRadio
            // 
            resources.ApplyResources(this.multiSpriteRadio, "multiSpriteRadio");
            this.multiSpriteRadio.Name = "multiSpriteRadio";
            this.multiSpriteRadio.UseVisualStyleBackColor = true;
            this.multiSpriteRadio.CheckedChanged += new System.EventHandler(this.multiSpriteRadio_CheckedChanged);
            // 
            // singleSpriteRadio
            // 
            resources.ApplyResources(this.singleSpriteRadio, "singleSpriteRadio");
            this.singleSpriteRadio.Checked = true;
            this.singleSpriteRadio.Name = "singleSpriteRadio";
            this.singleSpriteRadio.TabStop = true;
            this.singleSpriteRadio.UseVisualStyleBackColor = true;
            this.singleSpriteRadio.CheckedChanged += new System.EventHandler(this.singleSpriteRadio_CheckedChanged);
            // 
            // spriteActionTab
            // 
            resources.ApplyResources(this.spriteActionTab, "spriteActionTab");
            this.spriteActionTab.Controls.Add(this.spriteCutGroup);
            this.spriteActionTab.Name = "spriteActionTab";
            this.spriteActionTab.UseVisualStyleBackColor = true;
            // 
            // actionList
            // 
            resources.ApplyResources(this.actionList, "actionList");
            this.actionList.FormattingEnabled = true;
            this.actionList.Name = "actionList";
            this.actionList.SelectedIndexChanged += new System.EventHandler(this.actionList_SelectedIndexChanged);
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.Name = "propertyGrid1";
            // 
            // spriteActionGroup
            // 
            resources.ApplyResources(this.spriteActionGroup, "spriteActionGroup");
            this.spriteActionGroup.Controls.Add(this.spriteActionNodes);
            this.spriteActionGroup.Name = "spriteActionGroup";
            // 
            // spriteActionNodes
            // 
            resources.ApplyResources(this.spriteActionNodes, "spriteActionNodes");
            this.spriteActionNodes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spriteActionNodes.Name = "spriteActionNodes";
            this.spriteActionNodes.TabStop = true;
            this.spriteActionNodes.Click += new System.EventHandler(this.spriteActionNodes_Click);
            this.spriteActionNodes.Paint += new System.Windows.Forms.PaintEventHandler(this.actionNodesPictureBox_Paint);
            this.spriteActionNodes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.actionNodePicture_MouseMove);
            // 
            // deleteActionButton
            // 
            resources.ApplyResources(this.deleteActionButton, "deleteActionButton");
            this.deleteActionButton.Name = "deleteActionButton";
            this.deleteActionButton.UseVisualStyleBackColor = true;
            this.deleteActionButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // addActionButton
            // 
            resources.ApplyResources(this.addActionButton, "addActionButton");
            this.addActionButton.Name = "addActionButton";
            this.addActionButton.UseVisualStyleBackColor = true;
            this.addActionButton.Click += new System.EventHandler(this.addActionButton_Click);
            // 
            // duplicateActionButton
            // 
            resources.ApplyResources(this.duplicateActionButton, "duplicateActionButton");
            this.duplicateActionButton.Name = "duplicateActionButton";
            this.duplicateActionButton.UseVisualStyleBackColor = true;
            this.duplicateActionButton.Click += new System.EventHandler(this.duplicateButton_Click);
            // 
            // deleteNodeButton
            // 
            resources.ApplyResources(this.deleteNodeButton, "deleteNodeButton");
            this.deleteNodeButton.Name = "deleteNodeButton";
            this.deleteNodeButton.UseVisualStyleBackColor = true;
            this.deleteNodeButton.Click += new System.EventHandler(this.deleteActionButton_Click);
            // 
            // addNodeButton
            // 
            resources.ApplyResources(this.addNodeButton, "addNodeButton");
            this.addNodeButton.Name = "addNodeButton";
            this.addNodeButton.UseVisualStyleBackColor = true;
            this.addNodeButton.Click += new System.EventHandler(this.duplicateActionButton_Click);
            // 
            // SpriteDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.addNodeButton);
            this.Controls.Add(this.deleteNodeButton);
            this.Controls.Add(this.duplicateActionButton);
            this.Controls.Add(this.deleteActionButton);
            this.Controls.Add(this.addActionButton);
            this.Controls.Add(this.spriteActionGroup);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.actionList);
            this.Controls.Add(this.showSpriteBox);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpriteDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.SpriteDialog_Load);
            this.spriteCutGroup.Panel1.ResumeLayout(false);
            this.spriteCutGroup.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spriteCutGroup)).EndInit();
            this.spriteCutGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actionPreviewPictureBox)).EndInit();
            this.spriteLeftPanel.ResumeLayout(false);
            this.spriteLeftPanel.PerformLayout();
            this.spriteCutPanel.ResumeLayout(false);
            this.spriteCutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spritePreview)).EndInit();
            this.spriteRightPanel.ResumeLayout(false);
            this.spriteRightPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCols)).EndInit();
            this.showSpriteBox.ResumeLayout(false);
            this.showSpriteTabPage.ResumeLayout(false);
            this.spriteCollisionGroup.ResumeLayout(false);
            this.spriteCollisionGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.collisionHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionOffsetYNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionOffsetXNumeric)).EndInit();
            this.ambientLightingGroup.ResumeLayout(false);
            this.ambientLightingGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ambientIntensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientOffsetYNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientOffsetXNumeric)).EndInit();
            this.spriteAnchorGroup.ResumeLayout(false);
            this.spriteAnchorGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.anchorYnumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.anchorXnumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientExpand)).EndInit();
            this.pictureBoxGroup.ResumeLayout(false);
            this.pictureBoxGroup.PerformLayout();
            this.spriteBorderGroup.ResumeLayout(false);
            this.spriteBorderGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightNumberic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftNumeric)).EndInit();
            this.spriteTypeGroup.ResumeLayout(false);
            this.spriteTypeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spriteRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spriteCols)).EndInit();
            this.spriteActionTab.ResumeLayout(false);
            this.spriteActionGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Only invalidates the preview. The frame comes from wall-clock time, so the timer rate
        /// sets the smoothness, not the playback speed.
        /// </summary>
        void timer_Tick(Object sender, EventArgs e)
        {
            actionPreviewPictureBox.Invalidate();
        }

        void actionList_SelectedValueChanged(Object sender, EventArgs e)
        {
            var action = actionList.SelectedValue as SpriteAction;//可以通过选中动作来编辑节点
            UpdateAnimationEditor(action);
        }

        /// <summary>
        /// Delete and Backspace remove the highlighted frame, but only while the frame strip is
        /// enabled, that is, in multi mode.
        /// </summary>
        void Layout_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (!spriteActionNodes.Enabled)
            {
                return;
            }

            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                deleteActionButton_Click(null, null);
                spriteActionNodes.Invalidate();
            }
        }

        /// <summary>
        /// Refills the list so that renamed actions show their new names. It passes false so that
        /// the editor is not switched back to the first action.
        /// </summary>
        void PropertyGrid1_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            UpdateAnimationEditor(false);
        }
    }
}
