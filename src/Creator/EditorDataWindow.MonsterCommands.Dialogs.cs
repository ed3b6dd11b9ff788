/*
 * Two modal dialogs for editing map event commands: one for spawning a monster and one for a color
 * tone. Each EditCommand call edits either a new command or a deep clone of the one passed in,
 * shows the form, and returns the edited command on OK or null otherwise. The spawn dialog keeps
 * its position and area corners as named int args on the command, and Refresh turns them into
 * button captions. The tone dialog mirrors each track bar with a numeric box. It rebuilds a tinted
 * copy of the picker image for the preview after each change and writes the color back as one ARGB
 * int.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Creator.Components;
using Creator.Properties;
using Actions;
using App.Sheets.Translation;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
    public class EventCommandDialog_SpawnMonster : Form
    {
        /// <summary>
        /// The command being edited; the load handler, the picker buttons and Refresh all read and
        /// write its args directly while the dialog is open.
        /// </summary>
        private GameMapEventCommand currentCommand;
        private IContainer components;
        private Button okButton;
        private Button cancelButton;
        private GroupBox groupBox1;
        private Button button3;
        private RadioButton rb_th_position;
        private RadioButton rb_th_map;
        private ComboBox map;
        private ComboBox monster;
        private Label label1;
        private Button button2;
        private Button button1;
        private RadioButton rb_th_area;

        public EventCommandDialog_SpawnMonster()
        {
            InitializeComponent();
        }

        public GameMapEventCommand EditCommand(GameMapEventCommand command = null)
        {
            // New commands get type 52; existing ones are deep cloned, so the caller's object is
            // not the one changed here.
            currentCommand = (command == null) ? new GameMapEventCommand() { type = 52 } : Helpers.DeepCloneMessage(command);
            if (ShowDialog() == DialogResult.OK) {
                // Control values are saved into the command only on OK; a cancelled dialog returns
                // null.
                ControlExtensions.SaveControlValues(this, currentCommand, null);
                return currentCommand;
            }
            return null;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void EventCommandDialog_SpawnMonster_Load(object sender, EventArgs e)
        {
            // Two fixed entries are placed ahead of the selected map's event names, at indexes 0
            // and 1, so they always head the list.
            List<NameData<string>> list = Project.instance.selectedMap.GetEventNames();
            list.Insert(0, new NameData<string>(StringTable.CurrentMapText(), StringTable.GetString229(), new string[] { }));
            list.Insert(1, new NameData<string>(StringTable.NoMapText(), null, new string[] { }));
            ControlExtensions.FillComboBox<string>(map, list, false);
            var nmonsters = Project.instance.ProjectData.monsters.Select<GameMonster, NameData<GameMonster>>(m => new NameData<GameMonster>(m.name, m, new string[] { }));
            ControlExtensions.FillComboBox<GameMonster>(monster, nmonsters, true);
            // Refresh sets the three picker-button captions from the command before the saved
            // control values are loaded.
            Refresh();
            // This runs after both combo boxes are filled, so the stored selections have list
            // items to match.
            ControlExtensions.LoadControlValues(this, currentCommand, null);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Opens the picker on the selected map, seeded with the stored coordinates; -1 is
            // passed when an arg is missing.
            var list = new EventTeleportDIalog().ShowAt(Project.instance.selectedMap.Id,
                Helpers.GetArg<int>(currentCommand, StringTable.GetString252(), -1),
                Helpers.GetArg<int>(currentCommand, StringTable.GetString253(), -1),
                Project.instance.selectedMap.Id);
            // A null result means the picker was dismissed, and the stored coordinates stay as
            // they were.
            if (list != null) {
                Helpers.SetArg<int>(currentCommand, StringTable.GetString252(), (int)list.Value.Value.X);
                Helpers.SetArg<int>(currentCommand, StringTable.GetString253(), (int)list.Value.Value.Y);
            }
            Refresh();
        }

        public override void Refresh()
        {
            base.Refresh();
            int locatedMapID = Helpers.GetArg<int>(currentCommand, StringTable.GetString252(), -1);
            int locatedMapY = Helpers.GetArg<int>(currentCommand, StringTable.GetString253(), -1);
            // A negative first coordinate means unset: with -1 the caption is the not-set text,
            // while with 3 and 7 both numbers are formatted with PositionFormat.
            button3.Text = (locatedMapID < 0) ? StringTable.NotSetText() : string.Format(StringTable.PositionFormat(), locatedMapID, locatedMapY);
            int locatedMapID1 = Helpers.GetArg<int>(currentCommand, StringTable.AreaStartXKey(), -1);
            int locatedMapY1 = Helpers.GetArg<int>(currentCommand, StringTable.AreaStartYKey(), -1);
            button1.Text = (locatedMapID1 < 0) ? StringTable.NotSetText() : string.Format(StringTable.PositionFormat(), locatedMapID1, locatedMapY1);
            int locatedMapID2 = Helpers.GetArg<int>(currentCommand, StringTable.AreaEndXKey(), -1);
            int locatedMapY2 = Helpers.GetArg<int>(currentCommand, StringTable.AreaEndYKey(), -1);
            button2.Text = (locatedMapID2 < 0) ? StringTable.NotSetText() : string.Format(StringTable.PositionFormat(), locatedMapID2, locatedMapY2);
            UpdateEnabledStates();
        }

        private void rb_th_map_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledStates();
        }

        private void rb_th_position_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledStates();
        }

        /// <summary>
        /// Enables only the inputs of the checked mode: the map combo for map mode, the single
        /// position button for position mode, and both corner buttons for area mode.
        /// </summary>
        public void UpdateEnabledStates()
        {
            map.Enabled = rb_th_map.Checked;
            button3.Enabled = rb_th_position.Checked;
            button1.Enabled = rb_th_area.Checked;
            button2.Enabled = rb_th_area.Checked;
        }

        /// <summary>
        /// Same flow as the position picker, but it reads and writes the area start coordinate
        /// pair.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            var list = new EventTeleportDIalog().ShowAt(Project.instance.selectedMap.Id,
                Helpers.GetArg<int>(currentCommand, StringTable.AreaStartXKey(), -1),
                Helpers.GetArg<int>(currentCommand, StringTable.AreaStartYKey(), -1),
                Project.instance.selectedMap.Id);
            if (list != null) {
                Helpers.SetArg<int>(currentCommand, StringTable.AreaStartXKey(), (int)list.Value.Value.X);
                Helpers.SetArg<int>(currentCommand, StringTable.AreaStartYKey(), (int)list.Value.Value.Y);
            }
            Refresh();
        }

        /// <summary>
        /// Same flow again, for the area end coordinate pair.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            var list = new EventTeleportDIalog().ShowAt(Project.instance.selectedMap.Id,
                Helpers.GetArg<int>(currentCommand, StringTable.AreaEndXKey(), -1),
                Helpers.GetArg<int>(currentCommand, StringTable.AreaEndYKey(), -1),
                Project.instance.selectedMap.Id);
            if (list != null) {
                Helpers.SetArg<int>(currentCommand, StringTable.AreaEndXKey(), (int)list.Value.Value.X);
                Helpers.SetArg<int>(currentCommand, StringTable.AreaEndYKey(), (int)list.Value.Value.Y);
            }
            Refresh();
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
        /// Builds the controls and wires their events; rb_th_map starts checked, so the map combo
        /// is the first input enabled.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog_SpawnMonster));
            okButton = new Button();
            cancelButton = new Button();
            groupBox1 = new GroupBox();
            button2 = new Button();
            button1 = new Button();
            rb_th_area = new RadioButton();
            map = new ComboBox();
            button3 = new Button();
            rb_th_position = new RadioButton();
            rb_th_map = new RadioButton();
            monster = new ComboBox();
            label1 = new Label();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, StringTable.OkButtonName());
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = StringTable.OkButtonName();
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(button1_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, StringTable.CancelButtonName());
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = StringTable.CancelButtonName();
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(button2);
            groupBox1.Controls.Add(button1);
            groupBox1.Controls.Add(rb_th_area);
            groupBox1.Controls.Add(map);
            groupBox1.Controls.Add(button3);
            groupBox1.Controls.Add(rb_th_position);
            groupBox1.Controls.Add(rb_th_map);
            resources.ApplyResources(groupBox1, StringTable.GroupBoxName());
            groupBox1.Name = StringTable.GroupBoxName();
            groupBox1.TabStop = false;
            // 
            // button2
            // 
            resources.ApplyResources(button2, StringTable.AreaEndButtonName());
            button2.Name = StringTable.AreaEndButtonName();
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(button1, StringTable.AreaStartButtonName());
            button1.Name = StringTable.AreaStartButtonName();
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click_1);
            // 
            // rb_th_area
            // 
            resources.ApplyResources(rb_th_area, StringTable.AreaRadioName());
            rb_th_area.Name = StringTable.AreaRadioName();
            rb_th_area.TabStop = true;
            rb_th_area.Tag = StringTable.AreaRadioTag();
            rb_th_area.UseVisualStyleBackColor = true;
            // 
            // map
            // 
            map.DropDownStyle = ComboBoxStyle.DropDownList;
            map.FormattingEnabled = true;
            resources.ApplyResources(map, StringTable.MapComboName());
            map.Name = StringTable.MapComboName();
            map.Tag = StringTable.MapComboTag();
            // 
            // button3
            // 
            resources.ApplyResources(button3, StringTable.PositionButtonName());
            button3.Name = StringTable.PositionButtonName();
            button3.UseVisualStyleBackColor = true;
            button3.Click += new EventHandler(button3_Click);
            // 
            // rb_th_position
            // 
            resources.ApplyResources(rb_th_position, StringTable.PositionRadioName());
            rb_th_position.Name = StringTable.PositionRadioName();
            rb_th_position.TabStop = true;
            rb_th_position.Tag = StringTable.PositionRadioTag();
            rb_th_position.UseVisualStyleBackColor = true;
            rb_th_position.CheckedChanged += new EventHandler(rb_th_position_CheckedChanged);
            // 
            // rb_th_map
            // 
            resources.ApplyResources(rb_th_map, StringTable.MapRadioName());
            rb_th_map.Checked = true;
            rb_th_map.Name = StringTable.MapRadioName();
            rb_th_map.TabStop = true;
            rb_th_map.Tag = StringTable.MapRadioTag();
            rb_th_map.UseVisualStyleBackColor = true;
            rb_th_map.CheckedChanged += new EventHandler(rb_th_map_CheckedChanged);
            // 
            // monster
            // 
            monster.DropDownStyle = ComboBoxStyle.DropDownList;
            monster.FormattingEnabled = true;
            resources.ApplyResources(monster, StringTable.MonsterComboName());
            monster.Name = StringTable.MonsterComboName();
            monster.Tag = StringTable.GetString228();
            // 
            // label1
            // 
            resources.ApplyResources(label1, StringTable.IntensityLabelName());
            label1.Name = StringTable.IntensityLabelName();
            // 
            // EventCommandDialog_SpawnMonster
            // 
            AcceptButton = okButton;
            resources.ApplyResources(this, StringTable.FormResourceName());
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            Controls.Add(label1);
            Controls.Add(monster);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.SpawnMonsterFormName();
            ShowIcon = false;
            SizeGripStyle = SizeGripStyle.Hide;
            Load += new EventHandler(EventCommandDialog_SpawnMonster_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    public class EventCommandDialog_Tone : Form
    {
        private GameMapEventCommand currentCommand;
        /// <summary>
        /// Output bitmap for the preview. ApplyColorAdjustments creates it at the base image's size
        /// the first time it runs, and it is disposed when the form closes.
        /// </summary>
        private Bitmap picker;
        private IContainer components;
        private Button okButton;
        private Button cancelButton;
        private Label label1;
        private TrackBar colorRedTrackBar;
        private NumericInput colorRedValue;
        private NumericInput colorGreenValue;
        private TrackBar colorGreenTrackBar;
        private Label label2;
        private NumericInput colorRGBMultiplyKerValue;
        private Label label3;
        private NumericInput colorBlueValue;
        private TrackBar colorBlueTrackBar;
        private Label label4;
        private NumericInput colorSaturationValue;
        private TrackBar colorSaturationTrackBar;
        private Label label5;
        private FocusablePanel pbPreview;

        public EventCommandDialog_Tone()
        {
            InitializeComponent();
            // Builds the preview once before any command is loaded, using the controls' starting
            // values.
            ApplyColorAdjustments();
            FormClosing += new FormClosingEventHandler(OnFormClosing);
        }

        public GameMapEventCommand EditCommand(GameMapEventCommand command = null)
        {
            // New commands get type 54. On OK the four track bars are packed into one ARGB int,
            // with saturation in the alpha byte, and the scale box is stored as a float.
            currentCommand = (command == null) ? new GameMapEventCommand() { type = 54 } : Helpers.DeepCloneMessage(command);
            if (ShowDialog() == DialogResult.OK) {
                Helpers.SetArg<int>(currentCommand, StringTable.GetString234(), Color.FromArgb(colorSaturationTrackBar.Value, colorRedTrackBar.Value, colorGreenTrackBar.Value, colorBlueTrackBar.Value).ToArgb());
                Helpers.SetArg<float>(currentCommand, StringTable.GetString227(), (float)colorRGBMultiplyKerValue.Value);
                return currentCommand;
            }
            return null;
        }

        private void EventCommandDialog_Tone_Load(object sender, EventArgs e)
        {
            // With no stored color the default -1 unpacks to 255 in all four channels, so every
            // slider starts at its maximum.
            var color = Color.FromArgb(Helpers.GetArg<int>(currentCommand, StringTable.GetString234(), -1));
            colorRedValue.Value = colorRedTrackBar.Value = color.R;
            colorGreenValue.Value = colorGreenTrackBar.Value = color.G;
            colorBlueValue.Value = colorBlueTrackBar.Value = color.B;
            colorSaturationValue.Value = colorSaturationTrackBar.Value = color.A;
            // The scale box falls back to 0.1 when the command has no value for it.
            colorRGBMultiplyKerValue.Value = (decimal)Helpers.GetArg<float>(currentCommand, StringTable.GetString227(), 0.1f);
            Refresh();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Each Scroll and ValueChanged pair copies its value to its partner control, then rebuilds
        /// and repaints the preview.
        /// </summary>
        private void colorRedTrackBar_Scroll(object sender, EventArgs e)
        {
            colorRedValue.Value = colorRedTrackBar.Value;
            ApplyColorAdjustments();
            Refresh();
        }

        private void colorRedValue_ValueChanged(object sender, EventArgs e)
        {
            colorRedTrackBar.Value = (int)colorRedValue.Value;
            ApplyColorAdjustments();
            Refresh();
        }

        private void colorGreenTrackBar_Scroll(object sender, EventArgs e)
        {
            colorGreenValue.Value = colorGreenTrackBar.Value;
            ApplyColorAdjustments();
            Refresh();
        }

        private void colorGreenValue_ValueChanged(object sender, EventArgs e)
        {
            colorGreenTrackBar.Value = (int)colorGreenValue.Value;
            ApplyColorAdjustments();
            Refresh();
        }

        private void colorBlueTrackBar_Scroll(object sender, EventArgs e)
        {
            colorBlueValue.Value = colorBlueTrackBar.Value;
            ApplyColorAdjustments();
            Refresh();
        }

        private void colorBlueValue_ValueChanged(object sender, EventArgs e)
        {
            colorBlueTrackBar.Value = (int)colorBlueValue.Value;
            ApplyColorAdjustments();
            Refresh();
        }

        public override void Refresh()
        {
            base.Refresh();
            // The preview panel is invalidated so that its Paint handler draws the newly built
            // bitmap.
            pbPreview.Invalidate();
        }

        private void colorSaturationTrackBar_Scroll(object sender, EventArgs e)
        {
            colorSaturationValue.Value = colorSaturationTrackBar.Value;
            ApplyColorAdjustments();
            Refresh();
        }

        private void colorSaturationValue_ValueChanged(object sender, EventArgs e)
        {
            colorSaturationTrackBar.Value = (int)colorSaturationValue.Value;
            ApplyColorAdjustments();
            Refresh();
        }

        private void pbPreview_Paint(object sender, PaintEventArgs e)
        {
            // Stretches the adjusted bitmap over the whole client area of the panel.
            e.Graphics.DrawImage(picker, new Rectangle(0, 0, pbPreview.ClientSize.Width, pbPreview.ClientSize.Height));
        }

        public void ApplyColorAdjustments()
        {
            Bitmap baserImage = Resources.picker;
            if (picker == null)
                picker = new Bitmap(baserImage.Width, baserImage.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // The base image is locked as 32bpp ARGB, so each pixel is four bytes in B, G, R, A
            // order; the loop below depends on that layout.
            System.Drawing.Imaging.BitmapData BaseData = baserImage.LockBits(new System.Drawing.Rectangle(0, 0, baserImage.Width, baserImage.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // The buffer covers stride times height. The output bitmap has the same size and
            // format, so the same byte count can be copied back into it.
            byte[] baseColorData = new byte[BaseData.Stride * BaseData.Height];
            Marshal.Copy(BaseData.Scan0, baseColorData, 0, baseColorData.Length);
            baserImage.UnlockBits(BaseData);

            float r = 0, g = 0, b = 0;
            float add_r = (int)this.colorRedValue.Value, add_g = (int)this.colorGreenValue.Value, add_b = (int)this.colorBlueValue.Value, saturation = (int)this.colorSaturationValue.Value;
            for (int i = 0; i + 4 <= baseColorData.Length; i += 4) {
                b = baseColorData[i]; g = baseColorData[i + 1]; r = baseColorData[i + 2];
                // Saturation pulls each channel toward the pixel's average by saturation/255. For
                // B=200, G=100, R=0 at 255, the average is 100 and all three become 100; at 0 this
                // step is skipped.
                if (saturation > 0)
                {
                    float avg = (b + g + r) / 3F;
                    b += (avg - b) * saturation / 0xff;
                    g += (avg - g) * saturation / (float)0xff;
                    r += (avg - r) * saturation / (float)0xff;
                }
                // The channel offsets are added after desaturating, so they tint the grey result
                // as well.
                b += add_b;
                r += add_r;
                g += add_g;

                // Only the upper bound needs clamping: the inputs and offsets are non-negative, so
                // no sum can drop below 0.
                if (r > 255)
                    r = 255;
                if (g > 255)
                    g = 255;
                if (b > 255)
                    b = 255;
                // Only bytes 0 to 2 are written back, so the alpha byte of each pixel keeps the
                // base image's value.
                baseColorData[i] = (byte)b;
                baseColorData[i + 1] = (byte)g;
                baseColorData[i + 2] = (byte)r;
            }
            var colorData = picker.LockBits(new System.Drawing.Rectangle(0, 0, picker.Width, picker.Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Marshal.Copy(baseColorData, 0, colorData.Scan0, baseColorData.Length);
            picker.UnlockBits(colorData);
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
        /// Each track bar and its numeric box share a 0 to 255 range. The scale box shows two
        /// decimal places, steps by 0.1 and starts at 0.1.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog_Tone));
            okButton = new Button();
            cancelButton = new Button();
            label1 = new Label();
            colorRedTrackBar = new TrackBar();
            colorRedValue = new NumericInput();
            colorGreenValue = new NumericInput();
            colorGreenTrackBar = new TrackBar();
            label2 = new Label();
            colorRGBMultiplyKerValue = new NumericInput();
            label3 = new Label();
            pbPreview = new FocusablePanel();
            colorBlueValue = new NumericInput();
            colorBlueTrackBar = new TrackBar();
            label4 = new Label();
            colorSaturationValue = new NumericInput();
            colorSaturationTrackBar = new TrackBar();
            label5 = new Label();
            ((ISupportInitialize)colorRedTrackBar).BeginInit();
            ((ISupportInitialize)colorRedValue).BeginInit();
            ((ISupportInitialize)colorGreenValue).BeginInit();
            ((ISupportInitialize)colorGreenTrackBar).BeginInit();
            ((ISupportInitialize)colorRGBMultiplyKerValue).BeginInit();
            ((ISupportInitialize)colorBlueValue).BeginInit();
            ((ISupportInitialize)colorBlueTrackBar).BeginInit();
            ((ISupportInitialize)colorSaturationValue).BeginInit();
            ((ISupportInitialize)colorSaturationTrackBar).BeginInit();
            SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, StringTable.OkButtonName());
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = StringTable.OkButtonName();
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(button1_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, StringTable.CancelButtonName());
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = StringTable.CancelButtonName();
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, StringTable.IntensityLabelName());
            label1.Name = StringTable.IntensityLabelName();
            // 
            // colorRedTrackBar
            // 
            resources.ApplyResources(colorRedTrackBar, StringTable.RedTrackBarName());
            colorRedTrackBar.Maximum = 255;
            colorRedTrackBar.Name = StringTable.RedTrackBarName();
            colorRedTrackBar.Scroll += new EventHandler(colorRedTrackBar_Scroll);
            // 
            // colorRedValue
            // 
            resources.ApplyResources(colorRedValue, StringTable.RedValueName());
            colorRedValue.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            colorRedValue.Name = StringTable.RedValueName();
            colorRedValue.ValueChanged += new EventHandler(colorRedValue_ValueChanged);
            // 
            // colorGreenValue
            // 
            resources.ApplyResources(colorGreenValue, StringTable.GreenValueName());
            colorGreenValue.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            colorGreenValue.Name = StringTable.GreenValueName();
            colorGreenValue.ValueChanged += new EventHandler(colorGreenValue_ValueChanged);
            // 
            // colorGreenTrackBar
            // 
            resources.ApplyResources(colorGreenTrackBar, StringTable.GreenTrackBarName());
            colorGreenTrackBar.Maximum = 255;
            colorGreenTrackBar.Name = StringTable.GreenTrackBarName();
            colorGreenTrackBar.Scroll += new EventHandler(colorGreenTrackBar_Scroll);
            // 
            // label2
            // 
            resources.ApplyResources(label2, StringTable.DurationLabelName());
            label2.Name = StringTable.DurationLabelName();
            // 
            // colorRGBMultiplyKerValue
            // 
            colorRGBMultiplyKerValue.DecimalPlaces = 2;
            colorRGBMultiplyKerValue.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(colorRGBMultiplyKerValue, StringTable.ScaleBoxName());
            colorRGBMultiplyKerValue.Name = StringTable.ScaleBoxName();
            colorRGBMultiplyKerValue.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // label3
            // 
            resources.ApplyResources(label3, StringTable.ScaleLabelName());
            label3.Name = StringTable.ScaleLabelName();
            // 
            // pbPreview
            // 
            pbPreview.BackColor = Color.White;
            pbPreview.BackgroundImage = Resources.picker;
            resources.ApplyResources(pbPreview, StringTable.PreviewPanelName());
            pbPreview.BorderStyle = BorderStyle.FixedSingle;
            pbPreview.Name = StringTable.PreviewPanelName();
            pbPreview.TabStop = true;
            pbPreview.Paint += new PaintEventHandler(pbPreview_Paint);
            // 
            // colorBlueValue
            // 
            resources.ApplyResources(colorBlueValue, StringTable.BlueValueName());
            colorBlueValue.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            colorBlueValue.Name = StringTable.BlueValueName();
            colorBlueValue.ValueChanged += new EventHandler(colorBlueValue_ValueChanged);
            // 
            // colorBlueTrackBar
            // 
            resources.ApplyResources(colorBlueTrackBar, StringTable.BlueTrackBarName());
            colorBlueTrackBar.Maximum = 255;
            colorBlueTrackBar.Name = StringTable.BlueTrackBarName();
            colorBlueTrackBar.Scroll += new EventHandler(colorBlueTrackBar_Scroll);
            // 
            // label4
            // 
            resources.ApplyResources(label4, StringTable.BlueLabelName());
            label4.Name = StringTable.BlueLabelName();
            // 
            // colorSaturationValue
            // 
            resources.ApplyResources(colorSaturationValue, StringTable.SaturationValueName());
            colorSaturationValue.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            colorSaturationValue.Name = StringTable.SaturationValueName();
            colorSaturationValue.ValueChanged += new EventHandler(colorSaturationValue_ValueChanged);
            // 
            // colorSaturationTrackBar
            // 
            resources.ApplyResources(colorSaturationTrackBar, StringTable.SaturationTrackBarName());
            colorSaturationTrackBar.Maximum = 255;
            colorSaturationTrackBar.Name = StringTable.SaturationTrackBarName();
            colorSaturationTrackBar.Scroll += new EventHandler(colorSaturationTrackBar_Scroll);
            // 
            // label5
            // 
            resources.ApplyResources(label5, StringTable.SaturationLabelName());
            label5.Name = StringTable.SaturationLabelName();
            // 
            // EventCommandDialog_Tone
            // 
            AcceptButton = okButton;
            resources.ApplyResources(this, StringTable.FormResourceName());
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            Controls.Add(colorSaturationValue);
            Controls.Add(colorSaturationTrackBar);
            Controls.Add(label5);
            Controls.Add(colorBlueValue);
            Controls.Add(colorBlueTrackBar);
            Controls.Add(label4);
            Controls.Add(pbPreview);
            Controls.Add(colorRGBMultiplyKerValue);
            Controls.Add(label3);
            Controls.Add(colorGreenValue);
            Controls.Add(colorGreenTrackBar);
            Controls.Add(label2);
            Controls.Add(colorRedValue);
            Controls.Add(colorRedTrackBar);
            Controls.Add(label1);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.ToneFormName();
            ShowIcon = false;
            SizeGripStyle = SizeGripStyle.Hide;
            Load += new EventHandler(EventCommandDialog_Tone_Load);
            ((ISupportInitialize)colorRedTrackBar).EndInit();
            ((ISupportInitialize)colorRedValue).EndInit();
            ((ISupportInitialize)colorGreenValue).EndInit();
            ((ISupportInitialize)colorGreenTrackBar).EndInit();
            ((ISupportInitialize)colorRGBMultiplyKerValue).EndInit();
            ((ISupportInitialize)colorBlueValue).EndInit();
            ((ISupportInitialize)colorBlueTrackBar).EndInit();
            ((ISupportInitialize)colorSaturationValue).EndInit();
            ((ISupportInitialize)colorSaturationTrackBar).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Frees the preview bitmap when the form closes and clears the field;
        /// ApplyColorAdjustments creates a new one only when the field is null.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            picker.Dispose();
            picker = null;
        }
    }

}
