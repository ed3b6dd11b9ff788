/*
 * Lets the user edit a rotate-picture event command. Edit clones or creates the command and shows
 * the dialog modally; on OK it copies control values back through
 * ControlExtensions.SaveControlValues. On load, the variable list is filled from the project
 * before saved values are loaded. The radio buttons then decide whether the fixed value input or
 * the variable combo box is active. The target-player button calls the base class's
 * SelectTargetPlayers, and its caption is refreshed through UpdateTargetButtonText.
 */
namespace Creator
{
    using Creator.Components;
    using Localization;
    using GameData;
    using Dialogs;
    using Actions;
    using App.Sheets.Translation;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Resources;
    using System.Windows.Forms;

    public class EventCommandDialog_RotatePicture : EventCommandDialogBase
    {
        public EventCommandDialog_RotatePicture()
        {
            this.InitializeComponent();
        }

        public GameMapEventCommand Edit(GameMapEventCommand command = null)
        {
            // Working on a deep clone keeps the caller's command unchanged when the dialog is
            // cancelled; a null argument starts a fresh command of type 34.
            this.editedCommand = (command == null) ? new GameMapEventCommand { type = 34 } : Helpers.DeepCloneMessage<GameMapEventCommand>(command);
            if (base.ShowDialog() != DialogResult.OK)
            {
                // Cancel returns null, so callers see null as no change rather than an edited
                // command.
                return null;
            }
            ControlExtensions.SaveControlValues(this, this.editedCommand, null);
            return this.editedCommand;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        private void Dialog_Load(object sender, EventArgs e)
        {
            // The combo box is filled before LoadControlValues so that a stored variable can be
            // selected among items that already exist.
            ControlExtensions.FillComboBox<GameVariable>(this.variableComboBox, from a in Project.instance.ProjectData.variables 
                                    select new NameData<GameVariable>(a.name, a, Array.Empty<string>()), 
                                    true);
            
            ControlExtensions.LoadControlValues(this, this.editedCommand, null);
            this.Refresh();
            // Runs last so the enabled states follow the radio buttons as they stand after the
            // load.
            this.UpdateEnabledState();
        }

        private void valueRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateEnabledState();
        }

        public override void Refresh()
        {
            base.Refresh();
            this.UpdateTargetButtonText(this.variableButton, null);
        }

        public void UpdateEnabledState()
        {
            // Only one input is enabled: the numeric value when the value radio is checked,
            // otherwise the variable combo box. The target button depends only on the project's
            // gameType being 1.
            this.valueInput.Enabled = this.valueRadioButton.Checked;
            this.variableComboBox.Enabled = !this.valueRadioButton.Checked;
            this.variableButton.Enabled = (Project.instance.ProjectData.gameType == 1);
        }

        private void variableRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateEnabledState();
        }

        private void variableButton_Click(object sender, EventArgs e)
        {
            this.SelectTargetPlayers();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog_RotatePicture));
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.intensityLabel = new Label();
            this.intensityInput = new NumericInput();
            this.groupBox = new GroupBox();
            this.variableButton = new Button();
            this.variableComboBox = new ComboBox();
            this.variableLabel = new Label();
            this.scaleInput = new NumericInput();
            this.durationLabel = new Label();
            this.valueLabel = new Label();
            this.valueInput = new NumericInput();
            this.scaleLabel = new Label();
            this.variableRadioButton = new RadioButton();
            this.valueRadioButton = new RadioButton();
            this.intensityInput.BeginInit();
            this.groupBox.SuspendLayout();
            this.scaleInput.BeginInit();
            this.valueInput.BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.okButton, StringTable.OkButtonName());
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = StringTable.OkButtonName();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = StringTable.CancelButtonName();
            this.cancelButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.intensityLabel, StringTable.IntensityLabelName());
            this.intensityLabel.Name = StringTable.IntensityLabelName();
            resources.ApplyResources(this.intensityInput, StringTable.noo());
            this.intensityInput.Name = StringTable.noo();
            this.intensityInput.Tag = StringTable.ncg();
            this.groupBox.Controls.Add(this.variableButton);
            this.groupBox.Controls.Add(this.variableComboBox);
            this.groupBox.Controls.Add(this.variableLabel);
            this.groupBox.Controls.Add(this.scaleInput);
            this.groupBox.Controls.Add(this.durationLabel);
            this.groupBox.Controls.Add(this.valueLabel);
            this.groupBox.Controls.Add(this.valueInput);
            this.groupBox.Controls.Add(this.scaleLabel);
            this.groupBox.Controls.Add(this.variableRadioButton);
            this.groupBox.Controls.Add(this.valueRadioButton);
            resources.ApplyResources(this.groupBox, StringTable.GroupBoxName());
            this.groupBox.Name = StringTable.GroupBoxName();
            this.groupBox.TabStop = false;
            resources.ApplyResources(this.variableButton, StringTable.mzd());
            this.variableButton.Name = StringTable.mzd();
            this.variableButton.UseVisualStyleBackColor = true;
            this.variableButton.Click += new EventHandler(this.variableButton_Click);
            this.variableComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.variableComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.variableComboBox, StringTable.GetString130());
            this.variableComboBox.Name = StringTable.GetString130();
            this.variableComboBox.Tag = StringTable.GetString130();
            resources.ApplyResources(this.variableLabel, StringTable.qnj());
            this.variableLabel.Name = StringTable.qnj();
            this.scaleInput.DecimalPlaces = 2;
            this.scaleInput.Increment = new decimal(new int[]
            {
                1,
                0,
                0,
                65536
            });
            resources.ApplyResources(this.scaleInput, StringTable.ScaleBoxName());
            this.scaleInput.Minimum = new decimal(new int[]
            {
                1,
                0,
                0,
                65536
            });
            this.scaleInput.Name = StringTable.ScaleBoxName();
            this.scaleInput.Tag = StringTable.GetString227();
            this.scaleInput.Value = new decimal(new int[]
            {
                1,
                0,
                0,
                65536
            });
            resources.ApplyResources(this.durationLabel, StringTable.DurationLabelName());
            this.durationLabel.Name = StringTable.DurationLabelName();
            resources.ApplyResources(this.valueLabel, StringTable.nfm());
            this.valueLabel.Name = StringTable.nfm();
            resources.ApplyResources(this.valueInput, StringTable.rbs());
            this.valueInput.Maximum = new decimal(new int[]
            {
                100000,
                0,
                0,
                0
            });
            this.valueInput.Minimum = new decimal(new int[]
            {
                100000,
                0,
                0,
                -2147483648
            });
            this.valueInput.Name = StringTable.rbs();
            this.valueInput.Tag = StringTable.GetString245();
            resources.ApplyResources(this.scaleLabel, StringTable.ScaleLabelName());
            this.scaleLabel.Name = StringTable.ScaleLabelName();
            resources.ApplyResources(this.variableRadioButton, StringTable.nof());
            this.variableRadioButton.Name = StringTable.nof();
            this.variableRadioButton.TabStop = true;
            this.variableRadioButton.Tag = StringTable.SecondWeatherTag();
            this.variableRadioButton.UseVisualStyleBackColor = true;
            this.variableRadioButton.CheckedChanged += new EventHandler(this.variableRadioButton_CheckedChanged);
            resources.ApplyResources(this.valueRadioButton, StringTable.nod());
            this.valueRadioButton.Checked = true;
            this.valueRadioButton.Name = StringTable.nod();
            this.valueRadioButton.TabStop = true;
            this.valueRadioButton.Tag = StringTable.DefaultWeatherTag();
            this.valueRadioButton.UseVisualStyleBackColor = true;
            this.valueRadioButton.CheckedChanged += new EventHandler(this.valueRadioButton_CheckedChanged);
            base.AcceptButton = this.okButton;
            resources.ApplyResources(this, StringTable.FormResourceName());
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.cancelButton;
            base.Controls.Add(this.intensityInput);
            base.Controls.Add(this.intensityLabel);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.groupBox);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = StringTable.rbt();
            base.ShowIcon = false;
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.Load += new EventHandler(this.Dialog_Load);
            this.intensityInput.EndInit();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.scaleInput.EndInit();
            this.valueInput.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private IContainer components;

        private Button okButton;

        private Button cancelButton;

        private Label intensityLabel;

        private NumericInput intensityInput;

        private GroupBox groupBox;

        private Button variableButton;

        private ComboBox variableComboBox;

        private Label variableLabel;

        private NumericInput scaleInput;

        private Label durationLabel;

        private Label valueLabel;

        private NumericInput valueInput;

        private Label scaleLabel;

        private RadioButton variableRadioButton;

        private RadioButton valueRadioButton;
    }
}
