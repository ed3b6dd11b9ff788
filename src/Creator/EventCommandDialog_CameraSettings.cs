/*
 * Edits a camera-settings event command of type 103 in a modal dialog. Edit clones the given
 * command or creates a new one, and copies control values back into it only when OK is chosen.
 * Load fills the focus target list from the selected map's event names, then reloads the values.
 * Any radio change or locate dropdown change calls Refresh, which enables only the inputs that
 * belong to the chosen options.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
    /// <summary>
    /// カメラの設定
    /// </summary>
    public class EventCommandDialog_CameraSettings : EventCommandDialogBase
    {
        private IContainer components;
        private RadioButton locateNow;
        private RadioButton resetNow;
        private Button okButton;
        private Button cancelButton;
        private ComboBox locateEnable;
        private NumericUpDown locationTime;
        private Label intensityLabel;
        private RadioButtonGroup resetTarget;
        private NumericUpDown focusValue;
        private RadioButton focusDefault;
        private RadioButton focusValueNow;
        private RadioButton focusTargetNow;
        private ComboBox focusTarget;

        public EventCommandDialog_CameraSettings()
        {
            this.InitializeComponent();
        }

        void OnLoad(object sender, System.EventArgs e)
        {
            var data = Project.instance.selectedMap.GetEventNames();
            if (data.Count > 0)
            {
                // The list is filled only when the map has events; with none it stays empty and
                // SelectedIndex is left alone, because index 0 would not exist.
                ControlExtensions.FillComboBox(focusTarget, data, false);
                focusTarget.SelectedIndex = 0;
            }

            Refresh();
            // Values are loaded a second time here because the load in Edit runs before the focus
            // list has any items.
            ControlExtensions.LoadControlValues(this, editedCommand, null);
        }


        /// <summary>
        /// イベントコマンド
        /// </summary>
        public GameMapEventCommand Edit(GameMapEventCommand defaultCommand = null)
        {
            // Cloning leaves the caller's command untouched when the dialog is cancelled.
            this.editedCommand = defaultCommand == null
                ? new GameMapEventCommand
                {
                    type = 103,
                }
                : Helpers.DeepCloneMessage(defaultCommand);

            ControlExtensions.LoadControlValues(this, editedCommand, null);

            if (ShowDialog() == DialogResult.OK)
            {
                ControlExtensions.SaveControlValues(this, editedCommand, null);
                return this.editedCommand;
            }

            return null;
        }

        public override void Refresh()
        {
            base.Refresh();
            this.locateEnable.Enabled = this.locateNow.Checked;
            // Timing is editable only while locating with the second dropdown item chosen; with
            // index 0 it stays disabled even when locateNow is checked.
            this.locationTime.Enabled = this.locateNow.Checked && this.locateEnable.SelectedIndex == 1;

            this.resetTarget.Enabled = this.resetNow.Checked;

            this.focusTarget.Enabled = this.focusTargetNow.Checked;
            this.focusValue.Enabled = this.focusValueNow.Checked;
        }


        /// <summary>
        /// Shared by the radio buttons and by locateEnable's SelectedIndexChanged, so a dropdown
        /// change also re-evaluates locationTime.
        /// </summary>
        void OnCheckedChanged(object sender, System.EventArgs e)
        {
            Refresh();
        }


        void OnOKPressed(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        void OnCancelPressed(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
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
        /// locateNow and resetNow share the form as parent, so checking one clears the other. The
        /// three focus radios sit inside resetTarget, so they exclude only each other, and Refresh
        /// disables that whole group unless resetNow is checked.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog_CameraSettings));
            this.locateNow = new RadioButton();
            this.resetNow = new RadioButton();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.locateEnable = new ComboBox();
            this.locationTime = new NumericInput();
            this.intensityLabel = new Label();
            this.resetTarget = new RadioButtonGroup();
            this.focusTarget = new ComboBox();
            this.focusValue = new NumericInput();
            this.focusDefault = new RadioButton();
            this.focusValueNow = new RadioButton();
            this.focusTargetNow = new RadioButton();
            ((ISupportInitialize)this.locationTime).BeginInit();
            this.resetTarget.SuspendLayout();
            ((ISupportInitialize)this.focusValue).BeginInit();
            this.SuspendLayout();
            // 
            // locateNow
            // 
            resources.ApplyResources(this.locateNow, StringTable.LocateNowName());
            this.locateNow.Name = StringTable.LocateNowName();
            this.locateNow.TabStop = true;
            this.locateNow.Tag = StringTable.DefaultWeatherTag();
            this.locateNow.UseVisualStyleBackColor = true;
            this.locateNow.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // resetNow
            // 
            resources.ApplyResources(this.resetNow, StringTable.ResetNowName());
            this.resetNow.Name = StringTable.ResetNowName();
            this.resetNow.TabStop = true;
            this.resetNow.Tag = StringTable.SecondWeatherTag();
            this.resetNow.UseVisualStyleBackColor = true;
            this.resetNow.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, StringTable.OkButtonName());
            this.okButton.Name = StringTable.OkButtonName();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OnOKPressed);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
            this.cancelButton.Name = StringTable.CancelButtonName();
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.OnCancelPressed);
            // 
            // locateEnable
            // 
            resources.ApplyResources(this.locateEnable, StringTable.LocateEnableName());
            this.locateEnable.DropDownStyle = ComboBoxStyle.DropDownList;
            this.locateEnable.FormattingEnabled = true;
            this.locateEnable.Items.AddRange(new object[]
            {
                resources.GetString(StringTable.LocateEnableFirstItemKey()),
                resources.GetString(StringTable.LocateEnableSecondItemKey())
            });
            this.locateEnable.Name = StringTable.LocateEnableName();
            this.locateEnable.Tag = StringTable.LocateEnableTag();
            this.locateEnable.SelectedIndexChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // locationTime
            // 
            resources.ApplyResources(this.locationTime, StringTable.LocationTimeName());
            this.locationTime.DecimalPlaces = 2;
            this.locationTime.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.locationTime.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.locationTime.Name = StringTable.LocationTimeName();
            this.locationTime.Tag = StringTable.LocationTimeTag();
            // 
            // intensityLabel
            // 
            resources.ApplyResources(this.intensityLabel, StringTable.IntensityLabelName());
            this.intensityLabel.Name = StringTable.IntensityLabelName();
            // 
            // resetTarget
            // 
            resources.ApplyResources(this.resetTarget, StringTable.ResetTargetName());
            this.resetTarget.Controls.Add(this.focusTarget);
            this.resetTarget.Controls.Add(this.focusValue);
            this.resetTarget.Controls.Add(this.focusDefault);
            this.resetTarget.Controls.Add(this.focusValueNow);
            this.resetTarget.Controls.Add(this.focusTargetNow);
            this.resetTarget.Name = StringTable.ResetTargetName();
            this.resetTarget.Selected = 0;
            this.resetTarget.TabStop = false;
            // 
            // focusTarget
            // 
            resources.ApplyResources(this.focusTarget, StringTable.FocusTargetName());
            this.focusTarget.DropDownStyle = ComboBoxStyle.DropDownList;
            this.focusTarget.FormattingEnabled = true;
            this.focusTarget.Name = StringTable.FocusTargetName();
            this.focusTarget.Tag = StringTable.FocusTargetTag();
            // 
            // focusValue
            // 
            resources.ApplyResources(this.focusValue, StringTable.FocusValueName());
            this.focusValue.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.focusValue.Name = StringTable.FocusValueName();
            this.focusValue.Tag = StringTable.GetString293();
            // 
            // focusDefault
            // 
            resources.ApplyResources(this.focusDefault, StringTable.FocusDefaultName());
            this.focusDefault.Name = StringTable.FocusDefaultName();
            this.focusDefault.TabStop = true;
            this.focusDefault.Tag = StringTable.FocusDefaultTag();
            this.focusDefault.UseVisualStyleBackColor = true;
            this.focusDefault.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // focusValueNow
            // 
            resources.ApplyResources(this.focusValueNow, StringTable.FocusValueNowName());
            this.focusValueNow.Name = StringTable.FocusValueNowName();
            this.focusValueNow.TabStop = true;
            this.focusValueNow.Tag = StringTable.FirstOptionTag();
            this.focusValueNow.UseVisualStyleBackColor = true;
            this.focusValueNow.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // focusTargetNow
            // 
            resources.ApplyResources(this.focusTargetNow, StringTable.FocusTargetNowName());
            this.focusTargetNow.Name = StringTable.FocusTargetNowName();
            this.focusTargetNow.TabStop = true;
            this.focusTargetNow.Tag = StringTable.SecondOptionTag();
            this.focusTargetNow.UseVisualStyleBackColor = true;
            this.focusTargetNow.CheckedChanged += new EventHandler(this.OnCheckedChanged);
            // 
            // EventCommandDialog_CameraSettings
            // 
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.resetTarget);
            this.Controls.Add(this.intensityLabel);
            this.Controls.Add(this.locationTime);
            this.Controls.Add(this.locateEnable);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.resetNow);
            this.Controls.Add(this.locateNow);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = StringTable.CameraSettingsFormName();
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.OnLoad);
            ((ISupportInitialize)this.locationTime).EndInit();
            this.resetTarget.ResumeLayout(false);
            this.resetTarget.PerformLayout();
            ((ISupportInitialize)this.focusValue).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
