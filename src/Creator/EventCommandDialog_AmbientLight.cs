/*
 * Modal editor for an ambient-light event command that holds one packed ARGB colour and one float.
 * EditCommand prepares a working command, shows the form, and on OK writes the values back into
 * that command. The Load handler unpacks the stored colour into four track bars, and each bar is
 * paired with a numeric input whose handlers keep the two in step. Each channel change calls the
 * overridden Refresh, which repaints the preview panel from the track bars.
 */
namespace Creator
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class EventCommandDialog_AmbientLight : Form
    {
        /// <summary>
        /// Working command that EditCommand assigns before ShowDialog; it must be set first because
        /// the Load handler reads it.
        /// </summary>
        private GameData.GameMapEventCommand eventCommand;
        private IContainer components;
        private Button button1;
        private Button button2;
        private Label label1;
        /// <summary>
        /// Track bars 1 to 4 hold red, green, blue and alpha, as their argument order in each
        /// Color.FromArgb call shows.
        /// </summary>
        private TrackBar trackBar1;
        private Dialogs.NumericInput intUpDown1;
        private Dialogs.NumericInput intUpDown2;
        private TrackBar trackBar2;
        private Label label2;
        private Dialogs.NumericInput floatUpDown1;
        private Label label3;
        private Dialogs.FocusablePanel pictureBox1;
        private Dialogs.NumericInput intUpDown3;
        private TrackBar trackBar3;
        private Label label31;
        private Dialogs.NumericInput intUpDown4;
        private TrackBar trackBar4;
        private Label label4;

        public EventCommandDialog_AmbientLight() => this.InitializeComponent();

        /// <summary>
        /// Returns the edited command on OK or null on cancel. A null argument starts a fresh
        /// command of type 74; otherwise the dialog edits the object returned by DeepCloneMessage,
        /// not the argument itself.
        /// </summary>
        public GameData.GameMapEventCommand EditCommand(GameData.GameMapEventCommand eventCommand = null)
        {
            EventCommandDialog_AmbientLight commandDialogAmbientLight = this;
            GameData.GameMapEventCommand dg1;
            if (eventCommand == null)
            {
                dg1 = new GameData.GameMapEventCommand();
                dg1.type = 74;
            }
            else
                dg1 = GameData.Helpers.DeepCloneMessage<GameData.GameMapEventCommand>(eventCommand);
            commandDialogAmbientLight.eventCommand = dg1;
            if (this.ShowDialog() == DialogResult.OK)
            {
                // Packs alpha, red, green and blue into one int. For example, alpha 255, red 128,
                // green 0 and blue 0 give 0xFF800000, which is stored as -8388608.
                GameData.Helpers.SetArg<int>(this.eventCommand, Localization.StringTable.GetString234(), Color.FromArgb(this.trackBar4.Value, this.trackBar1.Value, this.trackBar2.Value, this.trackBar3.Value).ToArgb());
                // The float input has no change handler, so its value is read only here.
                GameData.Helpers.SetArg<float>(this.eventCommand, Localization.StringTable.GetString227(), (float)this.floatUpDown1.Value);
                return this.eventCommand;
            }
            return null;
        }

        private void okButton_Click(object sender, EventArgs e) => this.DialogResult = DialogResult.OK;

        private void EventCommandDialog_AmbientLight_Load(object sender, EventArgs e)
        {
            // A missing colour falls back to -1, which is 0xFFFFFFFF and unpacks to opaque white
            // with every channel at 255.
            Color color = Color.FromArgb(GameData.Helpers.GetArg<int>(this.eventCommand, Localization.StringTable.GetString234(), -1));
            // Each assignment expression yields the channel value, so the track bar and its
            // numeric input get the same number in one statement.
            this.intUpDown1.Value = (Decimal)(this.trackBar1.Value = (int)color.R);
            this.intUpDown2.Value = (Decimal)(this.trackBar2.Value = (int)color.G);
            this.intUpDown3.Value = (Decimal)(this.trackBar3.Value = (int)color.B);
            this.intUpDown4.Value = (Decimal)(this.trackBar4.Value = (int)color.A);
            // A missing float argument defaults to 0.1.
            this.floatUpDown1.Value = (Decimal)GameData.Helpers.GetArg<float>(this.eventCommand, Localization.StringTable.GetString227(), 0.1f);
            this.Refresh();
        }

        /// <summary>
        /// Scroll on a bar and ValueChanged on its input each copy the value into the other control
        /// and then repaint. The same pattern repeats for all four channels.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            this.intUpDown1.Value = (Decimal)this.trackBar1.Value;
            this.Refresh();
        }

        private void intUpDown1_ValueChanged(object sender, EventArgs e)
        {
            this.trackBar1.Value = (int)this.intUpDown1.Value;
            this.Refresh();
        }

        private void trackBar2_Scroll(object sender, EventArgs e)
        {
            this.intUpDown2.Value = (Decimal)this.trackBar2.Value;
            this.Refresh();
        }

        private void intUpDown2_ValueChanged(object sender, EventArgs e)
        {
            this.trackBar2.Value = (int)this.intUpDown2.Value;
            this.Refresh();
        }

        private void trackBar3_Scroll(object sender, EventArgs e)
        {
            this.intUpDown3.Value = (Decimal)this.trackBar3.Value;
            this.Refresh();
        }

        private void intUpDown3_ValueChanged(object sender, EventArgs e)
        {
            this.trackBar3.Value = (int)this.intUpDown3.Value;
            this.Refresh();
        }

        /// <summary>
        /// Each channel handler calls this method. It takes the preview colour, alpha included,
        /// from the track bars rather than from the inputs.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            this.pictureBox1.BackColor = Color.FromArgb(this.trackBar4.Value, this.trackBar1.Value, this.trackBar2.Value, this.trackBar3.Value);
        }

        private void trackBar4_Scroll(object sender, EventArgs e)
        {
            this.intUpDown4.Value = (Decimal)this.trackBar4.Value;
            this.Refresh();
        }

        private void intUpDown4_ValueChanged(object sender, EventArgs e)
        {
            this.trackBar4.Value = (int)this.intUpDown4.Value;
            this.Refresh();
        }

        /// <summary>
        /// The designer's component container is disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Track bars and integer inputs are capped at 255 and start at 255. The float input steps
        /// by 0.1 from 0.1 and shows two decimals. The decimal parts {1,0,0,65536} put scale 1 in
        /// the flags word, which gives 1/10.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog_AmbientLight));
            this.button1 = new Button();
            this.button2 = new Button();
            this.label1 = new Label();
            this.trackBar1 = new TrackBar();
            this.intUpDown1 = new Dialogs.NumericInput();
            this.intUpDown2 = new Dialogs.NumericInput();
            this.trackBar2 = new TrackBar();
            this.label2 = new Label();
            this.floatUpDown1 = new Dialogs.NumericInput();
            this.label3 = new Label();
            this.pictureBox1 = new Dialogs.FocusablePanel();
            this.intUpDown3 = new Dialogs.NumericInput();
            this.trackBar3 = new TrackBar();
            this.label31 = new Label();
            this.intUpDown4 = new Dialogs.NumericInput();
            this.trackBar4 = new TrackBar();
            this.label4 = new Label();
            ((ISupportInitialize)this.trackBar1).BeginInit();
            ((ISupportInitialize)this.intUpDown1).BeginInit();
            ((ISupportInitialize)this.intUpDown2).BeginInit();
            ((ISupportInitialize)this.trackBar2).BeginInit();
            ((ISupportInitialize)this.floatUpDown1).BeginInit();
            ((ISupportInitialize)this.intUpDown3).BeginInit();
            ((ISupportInitialize)this.trackBar3).BeginInit();
            ((ISupportInitialize)this.intUpDown4).BeginInit();
            ((ISupportInitialize)this.trackBar4).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.button1, Localization.StringTable.OkButtonName());
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Name = Localization.StringTable.OkButtonName();
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.okButton_Click);
            resources.ApplyResources(this.button2, Localization.StringTable.CancelButtonName());
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Name = Localization.StringTable.CancelButtonName();
            this.button2.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.label1, Localization.StringTable.IntensityLabelName());
            this.label1.Name = Localization.StringTable.IntensityLabelName();
            resources.ApplyResources(this.trackBar1, Localization.StringTable.RedTrackBarName());
            this.trackBar1.Maximum = 255;
            this.trackBar1.Name = Localization.StringTable.RedTrackBarName();
            this.trackBar1.Value = 255;
            this.trackBar1.Scroll += new EventHandler(this.trackBar1_Scroll);
            this.intUpDown1.Maximum = new Decimal(new int[] { 255, 0, 0, 0 });
            resources.ApplyResources(this.intUpDown1, Localization.StringTable.RedInputName());
            this.intUpDown1.Name = Localization.StringTable.RedInputName();
            this.intUpDown1.Value = new Decimal(new int[] { 255, 0, 0, 0 });
            this.intUpDown1.ValueChanged += new EventHandler(this.intUpDown1_ValueChanged);
            this.intUpDown2.Maximum = new Decimal(new int[] { 255, 0, 0, 0 });
            resources.ApplyResources(this.intUpDown2, Localization.StringTable.GreenInputName());
            this.intUpDown2.Name = Localization.StringTable.GreenInputName();
            this.intUpDown2.Value = new Decimal(new int[] { 255, 0, 0, 0 });
            this.intUpDown2.ValueChanged += new EventHandler(this.intUpDown2_ValueChanged);
            resources.ApplyResources(this.trackBar2, Localization.StringTable.GreenTrackBarName());
            this.trackBar2.Maximum = 255;
            this.trackBar2.Name = Localization.StringTable.GreenTrackBarName();
            this.trackBar2.Value = 255;
            this.trackBar2.Scroll += new EventHandler(this.trackBar2_Scroll);
            resources.ApplyResources(this.label2, Localization.StringTable.DurationLabelName());
            this.label2.Name = Localization.StringTable.DurationLabelName();
            this.floatUpDown1.DecimalPlaces = 2;
            this.floatUpDown1.Increment = new Decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.floatUpDown1, Localization.StringTable.ScaleBoxName());
            this.floatUpDown1.Name = Localization.StringTable.ScaleBoxName();
            this.floatUpDown1.Value = new Decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.label3, Localization.StringTable.ScaleLabelName());
            this.label3.Name = Localization.StringTable.ScaleLabelName();
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBox1, Localization.StringTable.PreviewPanelName());
            this.pictureBox1.Name = Localization.StringTable.PreviewPanelName();
            this.pictureBox1.TabStop = true;
            this.intUpDown3.Maximum = new Decimal(new int[] { 255, 0, 0, 0 });
            resources.ApplyResources(this.intUpDown3, Localization.StringTable.BlueInputName());
            this.intUpDown3.Name = Localization.StringTable.BlueInputName();
            this.intUpDown3.Value = new Decimal(new int[] { 255, 0, 0, 0 });
            this.intUpDown3.ValueChanged += new EventHandler(this.intUpDown3_ValueChanged);
            resources.ApplyResources(this.trackBar3, Localization.StringTable.BlueTrackBarName());
            this.trackBar3.Maximum = 255;
            this.trackBar3.Name = Localization.StringTable.BlueTrackBarName();
            this.trackBar3.Value = 255;
            this.trackBar3.Scroll += new EventHandler(this.trackBar3_Scroll);
            resources.ApplyResources(this.label31, Localization.StringTable.BlueLabelName());
            this.label31.Name = Localization.StringTable.BlueLabelName();
            this.intUpDown4.Maximum = new Decimal(new int[] { 255, 0, 0, 0 });
            resources.ApplyResources(this.intUpDown4, Localization.StringTable.AlphaInputName());
            this.intUpDown4.Name = Localization.StringTable.AlphaInputName();
            this.intUpDown4.Value = new Decimal(new int[] { 255, 0, 0, 0 });
            this.intUpDown4.ValueChanged += new EventHandler(this.intUpDown4_ValueChanged);
            resources.ApplyResources(this.trackBar4, Localization.StringTable.AlphaTrackBarName());
            this.trackBar4.Maximum = 255;
            this.trackBar4.Name = Localization.StringTable.AlphaTrackBarName();
            this.trackBar4.Value = 255;
            this.trackBar4.Scroll += new EventHandler(this.trackBar4_Scroll);
            resources.ApplyResources(this.label4, Localization.StringTable.AlphaLabelName());
            this.label4.Name = Localization.StringTable.AlphaLabelName();
            this.AcceptButton = this.button1;
            resources.ApplyResources(this, Localization.StringTable.FormResourceName());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.Controls.Add(this.intUpDown4);
            this.Controls.Add(this.trackBar4);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.intUpDown3);
            this.Controls.Add(this.trackBar3);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.floatUpDown1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.intUpDown2);
            this.Controls.Add(this.trackBar2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.intUpDown1);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Localization.StringTable.AmbientLightFormName();
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Load += new EventHandler(this.EventCommandDialog_AmbientLight_Load);
            ((ISupportInitialize)this.trackBar1).EndInit();
            ((ISupportInitialize)this.intUpDown1).EndInit();
            ((ISupportInitialize)this.intUpDown2).EndInit();
            ((ISupportInitialize)this.trackBar2).EndInit();
            ((ISupportInitialize)this.floatUpDown1).EndInit();
            ((ISupportInitialize)this.intUpDown3).EndInit();
            ((ISupportInitialize)this.trackBar3).EndInit();
            ((ISupportInitialize)this.intUpDown4).EndInit();
            ((ISupportInitialize)this.trackBar4).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
