/*
 * Edits a screen-shake event command in a modal dialog based on Dialogs.EventCommandDialogBase.
 * ShowCommand puts the command to edit into editedCommand before ShowDialog, because the Load
 * handler fills the controls from it. On OK, the control values are saved back into it and it is
 * returned; cancel returns null. Each setting has a numeric box and a track bar that paired
 * handlers keep in step, and both controls of a pair carry the same Tag.
 */
using System;
using System.Windows.Forms;

namespace Creator
{
    public class EventCommandDialog_Shake : Dialogs.EventCommandDialogBase
    {
        private System.ComponentModel.IContainer components = null;
        private Button uiOK;
        private Button uiCancel;
        private Label uiWidthLabel;
        private TrackBar uiWidthBar;
        /// <summary>
        /// Despite the names, this box and uiWidthBar carry the intensity argument through their
        /// Tag, while uiHeight and uiHeightBar carry the shake speed.
        /// </summary>
        private Dialogs.NumericInput uiWidth;
        private Dialogs.NumericInput uiHeight;
        private TrackBar uiHeightBar;
        private Label uiHeightLabel;
        /// <summary>
        /// A decimal box whose minimum, start value and step are each 0.1 (scale 1 in the decimal
        /// constructor), shown with two decimal places and linked to no bar.
        /// </summary>
        private Dialogs.NumericInput uiScale;
        private Label uiScaleLabel;

        public EventCommandDialog_Shake()
        {
            this.InitializeComponent();
        }

        public GameData.GameMapEventCommand ShowCommand(GameData.GameMapEventCommand eventCommand = null)
        {
            // A new command gets type 31 with intensity and shake speed both set to 10, the top of
            // their 1 to 10 boxes. SetArg returns the command it was given, which is why the two
            // calls can nest.
            this.editedCommand = null != eventCommand
                ? GameData.Helpers.DeepCloneMessage(eventCommand)
                : GameData.Helpers.SetArg(GameData.Helpers.SetArg(new GameData.GameMapEventCommand() { type = 31 }, Localization.StringTable.IntensityKey(), 10), Localization.StringTable.ShakeSpeedKey(), 10);

            if (DialogResult.OK == this.ShowDialog())
            {
                App.Sheets.Translation.ControlExtensions.SaveControlValues(this, this.editedCommand);
                return this.editedCommand;
            }

            return null;
        }

        public override void Refresh()
        {
            base.Refresh();
        }

        private void OnClick_OK(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            App.Sheets.Translation.ControlExtensions.LoadControlValues(this, this.editedCommand);

            // Refresh here only calls the base implementation, so this just redraws the form after
            // the values load.
            this.Refresh();
        }

        private void OnValueChanged_uiWidth(object sender, EventArgs e)
        {
            this.uiWidthBar.Value = (int)this.uiWidth.Value;
        }

        private void OnValueChanged_uiHeight(object sender, EventArgs e)
        {
            this.uiHeightBar.Value = (int)this.uiHeight.Value;
        }

        private void OnValueChanged_uiWidthBar(object sender, EventArgs e)
        {
            // The bar and the box both have Minimum 1, so a value copied from the bar stays within
            // the box's range at the low end.
            this.uiWidth.Value = (int)this.uiWidthBar.Value;
        }

        private void OnValueChanged_uiHeightBar(object sender, EventArgs e)
        {
            this.uiHeight.Value = (int)this.uiHeightBar.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_Shake));
            this.uiOK = new Button();
            this.uiCancel = new Button();
            this.uiWidthLabel = new Label();
            this.uiWidthBar = new TrackBar();
            this.uiWidth = new Dialogs.NumericInput();
            this.uiHeight = new Dialogs.NumericInput();
            this.uiHeightBar = new TrackBar();
            this.uiHeightLabel = new Label();
            this.uiScale = new Dialogs.NumericInput();
            this.uiScaleLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.uiWidthBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiHeightBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiScale)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.uiOK, Localization.StringTable.OkButtonName());
            this.uiOK.DialogResult = DialogResult.OK;
            this.uiOK.Name = Localization.StringTable.OkButtonName();
            this.uiOK.UseVisualStyleBackColor = true;
            this.uiOK.Click += new EventHandler(this.OnClick_OK);

            resources.ApplyResources(this.uiCancel, Localization.StringTable.CancelButtonName());
            this.uiCancel.DialogResult = DialogResult.Cancel;
            this.uiCancel.Name = Localization.StringTable.CancelButtonName();
            this.uiCancel.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.uiWidthLabel, Localization.StringTable.IntensityLabelName());
            this.uiWidthLabel.Name = Localization.StringTable.IntensityLabelName();

            resources.ApplyResources(this.uiWidthBar, Localization.StringTable.IntensityBarName());
            this.uiWidthBar.Minimum = 1;
            this.uiWidthBar.Name = Localization.StringTable.IntensityBarName();
            this.uiWidthBar.Tag = Localization.StringTable.IntensityKey();
            this.uiWidthBar.Value = 1;
            this.uiWidthBar.Scroll += new EventHandler(this.OnValueChanged_uiWidthBar);

            resources.ApplyResources(this.uiWidth, Localization.StringTable.IntensityBoxName());
            this.uiWidth.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.uiWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.uiWidth.Name = Localization.StringTable.IntensityBoxName();
            this.uiWidth.Tag = Localization.StringTable.IntensityKey();
            this.uiWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.uiWidth.ValueChanged += new EventHandler(this.OnValueChanged_uiWidth);

            resources.ApplyResources(this.uiHeight, Localization.StringTable.DurationBoxName());
            this.uiHeight.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.uiHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.uiHeight.Name = Localization.StringTable.DurationBoxName();
            this.uiHeight.Tag = Localization.StringTable.ShakeSpeedKey();
            this.uiHeight.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.uiHeight.ValueChanged += new EventHandler(this.OnValueChanged_uiHeight);

            resources.ApplyResources(this.uiHeightBar, Localization.StringTable.DurationBarName());
            this.uiHeightBar.Minimum = 1;
            this.uiHeightBar.Name = Localization.StringTable.DurationBarName();
            this.uiHeightBar.Tag = Localization.StringTable.ShakeSpeedKey();
            this.uiHeightBar.Value = 1;
            this.uiHeightBar.Scroll += new EventHandler(this.OnValueChanged_uiHeightBar);

            resources.ApplyResources(this.uiHeightLabel, Localization.StringTable.DurationLabelName());
            this.uiHeightLabel.Name = Localization.StringTable.DurationLabelName();

            this.uiScale.DecimalPlaces = 2;
            this.uiScale.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.uiScale, Localization.StringTable.ScaleBoxName());
            this.uiScale.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.uiScale.Name = Localization.StringTable.ScaleBoxName();
            this.uiScale.Tag = Localization.StringTable.GetString227();
            this.uiScale.Value = new decimal(new int[] { 1, 0, 0, 65536 });

            resources.ApplyResources(this.uiScaleLabel, Localization.StringTable.ScaleLabelName());
            this.uiScaleLabel.Name = Localization.StringTable.ScaleLabelName();

            this.AcceptButton = this.uiOK;
            resources.ApplyResources(this, Localization.StringTable.FormResourceName());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.uiCancel;
            this.Controls.Add(this.uiScale);
            this.Controls.Add(this.uiScaleLabel);
            this.Controls.Add(this.uiHeight);
            this.Controls.Add(this.uiHeightBar);
            this.Controls.Add(this.uiHeightLabel);
            this.Controls.Add(this.uiWidth);
            this.Controls.Add(this.uiWidthBar);
            this.Controls.Add(this.uiWidthLabel);
            this.Controls.Add(this.uiCancel);
            this.Controls.Add(this.uiOK);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Localization.StringTable.ShakeDialogName();
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Load += new EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.uiWidthBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiHeightBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiScale)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
