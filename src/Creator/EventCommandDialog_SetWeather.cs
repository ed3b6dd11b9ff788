/*
 * Edits a weather event command in a modal dialog. ShowCommand stores the working command in
 * mLastEventCommand before showing the form, because the Load handler reads it to fill the
 * controls. On OK, the control values and an intensity argument are written back into that command
 * and it is returned; on cancel, null is returned. Intensity is saved as a fraction of the numeric
 * box's maximum and shown as a whole step on a linked box and track bar.
 */
using System;
using System.Windows.Forms;

namespace Creator
{
    public class EventCommandDialog_SetWeather : Form
    {
        /// <summary>
        /// Set by ShowCommand before ShowDialog and read by OnLoad while the dialog opens, so
        /// ShowCommand must assign it first.
        /// </summary>
        private GameData.GameMapEventCommand mLastEventCommand;

        private System.ComponentModel.IContainer components = null;
        private Button uiOK;
        private Button uiCancel;
        private GroupBox uiGroup;
        private RadioButton uiWeatherDefault;
        private RadioButton uiWeatherSecond;
        private RadioButton uiWeatherFirst;
        private Label uiOpacityLabel;
        private TrackBar uiOpacityBar;
        private Dialogs.NumericInput uiOpacity;

        public EventCommandDialog_SetWeather()
        {
            this.InitializeComponent();
        }

        public GameData.GameMapEventCommand ShowCommand(GameData.GameMapEventCommand eventCommand = null)
        {
            // A new command starts with type 37 and no arguments, so OnLoad falls back to the
            // intensity default.
            this.mLastEventCommand = null == eventCommand ? new GameData.GameMapEventCommand() { type = 37 } : GameData.Helpers.DeepCloneMessage(eventCommand);

            if (DialogResult.OK == this.ShowDialog())
            {
                App.Sheets.Translation.ControlExtensions.SaveControlValues(this, this.mLastEventCommand);
                // Decimal division turns the box value into a fraction of its maximum: with
                // Maximum 10, a value of 7 is stored as 0.7.
                GameData.Helpers.SetArg(this.mLastEventCommand, Localization.StringTable.IntensityKey(), (float)(this.uiOpacity.Value / this.uiOpacity.Maximum));
                return this.mLastEventCommand;
            }

            return null;
        }

        private void OnClick_OK(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            App.Sheets.Translation.ControlExtensions.LoadControlValues(this, this.mLastEventCommand);

            // This reverses the save step: a stored 0.7 times Maximum 10 gives 7, and a missing
            // argument gives the default of 0.
            var opacity = (int)(GameData.Helpers.GetArg(this.mLastEventCommand, Localization.StringTable.IntensityKey(), default(float)) * (float)this.uiOpacity.Maximum);
            App.Sheets.Translation.ControlExtensions.ClampTrackValue(this.uiOpacityBar, opacity);
            App.Sheets.Translation.ControlExtensions.ClampNumericValue(this.uiOpacity, opacity);
        }

        private void OnValueChanged_uiOpacity(object sender, EventArgs e)
        {
            // Setting the bar from code does not raise its Scroll event, so these two handlers
            // don't keep calling each other.
            this.uiOpacityBar.Value = (int)this.uiOpacity.Value;
        }

        private void OnValueChanged_uiOpacityBar(object sender, EventArgs e)
        {
            this.uiOpacity.Value = this.uiOpacityBar.Value;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_SetWeather));
            this.uiOK = new Button();
            this.uiCancel = new Button();
            this.uiGroup = new GroupBox();
            this.uiWeatherFirst = new RadioButton();
            this.uiWeatherSecond = new RadioButton();
            this.uiWeatherDefault = new RadioButton();
            this.uiOpacityLabel = new Label();
            this.uiOpacityBar = new TrackBar();
            this.uiOpacity = new Dialogs.NumericInput();
            this.uiGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiOpacityBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiOpacity)).BeginInit();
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

            this.uiGroup.Controls.Add(this.uiWeatherFirst);
            this.uiGroup.Controls.Add(this.uiWeatherSecond);
            this.uiGroup.Controls.Add(this.uiWeatherDefault);
            resources.ApplyResources(this.uiGroup, Localization.StringTable.GroupBoxName());
            this.uiGroup.Name = Localization.StringTable.GroupBoxName();
            this.uiGroup.TabStop = false;

            resources.ApplyResources(this.uiWeatherFirst, Localization.StringTable.FirstWeatherRadioName());
            this.uiWeatherFirst.Name = Localization.StringTable.FirstWeatherRadioName();
            this.uiWeatherFirst.Tag = Localization.StringTable.FirstWeatherTag();
            this.uiWeatherFirst.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.uiWeatherSecond, Localization.StringTable.SecondWeatherRadioName());
            this.uiWeatherSecond.Name = Localization.StringTable.SecondWeatherRadioName();
            this.uiWeatherSecond.Tag = Localization.StringTable.SecondWeatherTag();
            this.uiWeatherSecond.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.uiWeatherDefault, Localization.StringTable.DefaultWeatherRadioName());
            this.uiWeatherDefault.Checked = true;
            this.uiWeatherDefault.Name = Localization.StringTable.DefaultWeatherRadioName();
            this.uiWeatherDefault.TabStop = true;
            this.uiWeatherDefault.Tag = Localization.StringTable.DefaultWeatherTag();
            this.uiWeatherDefault.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.uiOpacityLabel, Localization.StringTable.IntensityLabelName());
            this.uiOpacityLabel.Name = Localization.StringTable.IntensityLabelName();

            resources.ApplyResources(this.uiOpacityBar, Localization.StringTable.IntensityBarName());
            this.uiOpacityBar.Name = Localization.StringTable.IntensityBarName();
            this.uiOpacityBar.Scroll += new EventHandler(this.OnValueChanged_uiOpacityBar);

            resources.ApplyResources(this.uiOpacity, Localization.StringTable.IntensityBoxName());
            this.uiOpacity.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.uiOpacity.Name = Localization.StringTable.IntensityBoxName();
            this.uiOpacity.Tag = Localization.StringTable.GetString34();
            this.uiOpacity.ValueChanged += new EventHandler(this.OnValueChanged_uiOpacity);

            this.AcceptButton = this.uiOK;
            resources.ApplyResources(this, Localization.StringTable.FormResourceName());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.uiCancel;
            this.Controls.Add(this.uiOpacity);
            this.Controls.Add(this.uiOpacityBar);
            this.Controls.Add(this.uiOpacityLabel);
            this.Controls.Add(this.uiGroup);
            this.Controls.Add(this.uiCancel);
            this.Controls.Add(this.uiOK);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Localization.StringTable.WeatherDialogName();
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Load += new EventHandler(this.OnLoad);
            this.uiGroup.ResumeLayout(false);
            this.uiGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiOpacityBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiOpacity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
