/*
 * Edits a pet-change event command of type 92 in a modal dialog. Edit clones the given command or
 * creates a new one and shows the form. On OK it writes the control values into the command and
 * returns it; otherwise it returns null. Load fills the character, job and variable lists from
 * project data before loading the command's values into the controls. Check boxes switch
 * individual changes on, and nested radio groups choose whether the value and the option come from
 * a fixed number or a variable. UpdateEnabledStates keeps only the inputs for the chosen path
 * enabled.
 */
using System;
using System.ComponentModel;
using System.Linq;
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
    /// ペットの変更
    /// </summary>
    public class EventCommandDialog_ChangePet : Form
    {
        /// <summary>
        /// 結果
        /// </summary>
        private GameMapEventCommand Result;

        private IContainer components;
        private NumericInput valueData;
        private CheckBox nameNow;
        private CheckBox jobNow;
        private CheckBox statusNow;
        private ComboBox nameTarget;
        private ComboBox jobTarget;
        private GroupBox groupBox;
        private TextBox statusValue;
        private Button cancelButton;
        private Button okButton;
        private ComboBox variabelTarget;
        private Button variableEditButton;
        private RadioButtonGroup valueMode;
        private RadioButton variableNow;
        private RadioButton valueNow;
        private CheckBox optionNow;
        private RadioButtonGroup optionSource;
        private RadioButton optionFromVariable;
        private RadioButton optionFromValue;
        private ComboBox optionVariable;
        private NumericInput optionValue;
        private Button optionVariableEditButton;
        private RadioButtonGroup optionMode;
        private RadioButton optionClear;
        private RadioButton optionSet;


        public EventCommandDialog_ChangePet()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// コマンドの表示
        /// </summary>
        public GameMapEventCommand Edit(GameMapEventCommand defaultCommand = null)
        {
            // Cloning keeps the caller's command unchanged on cancel, because values are saved
            // into Result only after OK.
            this.Result = defaultCommand == null
                ? new GameMapEventCommand
                {
                    type = 92
                }
                : Helpers.DeepCloneMessage(defaultCommand);

            // Both buttons carry a DialogResult, so either click closes the modal form and decides
            // this branch.
            if (ShowDialog() == DialogResult.OK)
            {
                ControlExtensions.SaveControlValues(this, this.Result, null);
                return this.Result;
            }

            return null;
        }


        void OnOKPressed(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }


        void OnLoad(object sender, System.EventArgs e)
        {
            // Each entry pairs the display name with the data object itself.
            var characters = Project.instance.ProjectData.characters
                .Select(d => new NameData<GameCharacter>(d.name, d));

            ControlExtensions.FillComboBox(nameTarget, characters, true);

            var jobs = Project.instance.ProjectData.jobs
                .Select(d => new NameData<GameJob>(d.name, d));

            ControlExtensions.FillComboBox(jobTarget, jobs, true);

            Refresh();
            BindVariable();
            // This runs last, so the character, job and variable lists are already filled when the
            // stored selections are applied.
            ControlExtensions.LoadControlValues(this, this.Result, null);
        }

        public override void Refresh()
        {
            base.Refresh();
            UpdateEnabledStates();
        }

        public void UpdateEnabledStates()
        {
            nameTarget.Enabled = this.nameNow.Checked;
            jobTarget.Enabled = this.jobNow.Checked;
            statusValue.Enabled = this.statusNow.Checked;
            valueData.Enabled = this.valueNow.Checked;
            variabelTarget.Enabled = this.variableNow.Checked;
            optionMode.Enabled = this.optionNow.Checked;
            // The option source and both of its inputs depend on optionSet. For example, choosing
            // optionClear disables optionSource, optionVariable and optionValue together.
            optionSource.Enabled = this.optionSet.Checked;
            // A variable source needs both optionSet and optionFromVariable checked; a fixed value
            // needs optionSet and optionFromValue.
            optionVariable.Enabled = this.optionSet.Checked && this.optionFromVariable.Checked;
            optionValue.Enabled = this.optionSet.Checked && this.optionFromValue.Checked;
        }


        void OnChecked(object sender, System.EventArgs e)
        {
            UpdateEnabledStates();
        }


        // 編集.
        void OnVariableEditPressed(object sender, System.EventArgs e)
        {
            // Both variable edit buttons are routed here. After the variable dialog closes, both
            // variable lists are refilled to reflect the edits.
            new SetVariableDialog().ShowForScope(default(LoginStatus));
            BindVariable();
        }


        void BindVariable()
        {
            ControlExtensions.FillComboBoxKeepIndex(this.variabelTarget, Project.instance.ProjectData.variables.Select(d => new NameData<GameVariable>(d.name, d)), true);
            ControlExtensions.FillComboBoxKeepIndex(this.optionVariable, Project.instance.ProjectData.variables.Select(d => new NameData<GameVariable>(d.name, d)), true);
        }


        void OnRadioChanged(object sender, System.EventArgs e)
        {
            UpdateEnabledStates();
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
        /// Radio buttons that share a parent container exclude each other. variableNow and valueNow
        /// live in valueMode, optionClear and optionSet live in optionMode, and the two source
        /// radios live in optionSource, so each pair is chosen independently.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog_ChangePet));
            this.nameNow = new CheckBox();
            this.jobNow = new CheckBox();
            this.statusNow = new CheckBox();
            this.nameTarget = new ComboBox();
            this.jobTarget = new ComboBox();
            this.groupBox = new GroupBox();
            this.optionNow = new CheckBox();
            this.statusValue = new TextBox();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.valueMode = new RadioButtonGroup();
            this.variableNow = new RadioButton();
            this.valueNow = new RadioButton();
            this.variabelTarget = new ComboBox();
            this.valueData = new NumericInput();
            this.variableEditButton = new Button();
            this.optionMode = new RadioButtonGroup();
            this.optionClear = new RadioButton();
            this.optionSet = new RadioButton();
            this.optionSource = new RadioButtonGroup();
            this.optionFromVariable = new RadioButton();
            this.optionFromValue = new RadioButton();
            this.optionVariable = new ComboBox();
            this.optionValue = new NumericInput();
            this.optionVariableEditButton = new Button();
            this.groupBox.SuspendLayout();
            this.valueMode.SuspendLayout();
            ((ISupportInitialize)this.valueData).BeginInit();
            this.optionMode.SuspendLayout();
            this.optionSource.SuspendLayout();
            ((ISupportInitialize)this.optionValue).BeginInit();
            this.SuspendLayout();
            // 
            // nameNow
            // 
            resources.ApplyResources(this.nameNow, StringTable.NameNowName());
            this.nameNow.Name = StringTable.NameNowName();
            this.nameNow.Tag = StringTable.GetString274();
            this.nameNow.UseVisualStyleBackColor = true;
            this.nameNow.CheckedChanged += new EventHandler(this.OnChecked);
            // 
            // jobNow
            // 
            resources.ApplyResources(this.jobNow, StringTable.JobNowName());
            this.jobNow.Name = StringTable.JobNowName();
            this.jobNow.Tag = StringTable.GetString275();
            this.jobNow.UseVisualStyleBackColor = true;
            this.jobNow.CheckedChanged += new EventHandler(this.OnChecked);
            // 
            // statusNow
            // 
            resources.ApplyResources(this.statusNow, StringTable.StatusNowName());
            this.statusNow.Name = StringTable.StatusNowName();
            this.statusNow.Tag = StringTable.GetString276();
            this.statusNow.UseVisualStyleBackColor = true;
            this.statusNow.CheckedChanged += new EventHandler(this.OnChecked);
            // 
            // nameTarget
            // 
            this.nameTarget.DropDownStyle = ComboBoxStyle.DropDownList;
            this.nameTarget.FormattingEnabled = true;
            resources.ApplyResources(this.nameTarget, StringTable.NameTargetName());
            this.nameTarget.Name = StringTable.NameTargetName();
            this.nameTarget.Tag = StringTable.GetString261();
            // 
            // jobTarget
            // 
            this.jobTarget.DropDownStyle = ComboBoxStyle.DropDownList;
            this.jobTarget.FormattingEnabled = true;
            resources.ApplyResources(this.jobTarget, StringTable.JobTargetName());
            this.jobTarget.Name = StringTable.JobTargetName();
            this.jobTarget.Tag = StringTable.GetString258();
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.optionMode);
            this.groupBox.Controls.Add(this.optionNow);
            this.groupBox.Controls.Add(this.statusValue);
            this.groupBox.Controls.Add(this.nameNow);
            this.groupBox.Controls.Add(this.jobTarget);
            this.groupBox.Controls.Add(this.jobNow);
            this.groupBox.Controls.Add(this.nameTarget);
            this.groupBox.Controls.Add(this.statusNow);
            resources.ApplyResources(this.groupBox, StringTable.GroupBoxName());
            this.groupBox.Name = StringTable.GroupBoxName();
            this.groupBox.TabStop = false;
            // 
            // optionNow
            // 
            resources.ApplyResources(this.optionNow, StringTable.OptionNowName());
            this.optionNow.Name = StringTable.OptionNowName();
            this.optionNow.Tag = StringTable.GetString277();
            this.optionNow.UseVisualStyleBackColor = true;
            this.optionNow.CheckedChanged += new EventHandler(this.OnChecked);
            // 
            // statusValue
            // 
            resources.ApplyResources(this.statusValue, StringTable.StatusValueName());
            this.statusValue.Name = StringTable.StatusValueName();
            this.statusValue.Tag = StringTable.GetString278();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = StringTable.CancelButtonName();
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, StringTable.OkButtonName());
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = StringTable.OkButtonName();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OnOKPressed);
            // 
            // valueMode
            // 
            this.valueMode.Controls.Add(this.variableNow);
            this.valueMode.Controls.Add(this.valueNow);
            this.valueMode.Controls.Add(this.variabelTarget);
            this.valueMode.Controls.Add(this.valueData);
            this.valueMode.Controls.Add(this.variableEditButton);
            resources.ApplyResources(this.valueMode, StringTable.ValueModeName());
            this.valueMode.Name = StringTable.ValueModeName();
            this.valueMode.Selected = 0;
            this.valueMode.TabStop = false;
            // 
            // variableNow
            // 
            resources.ApplyResources(this.variableNow, StringTable.VariableNowName());
            this.variableNow.Name = StringTable.VariableNowName();
            this.variableNow.Tag = StringTable.FirstOptionTag();
            this.variableNow.UseVisualStyleBackColor = true;
            this.variableNow.CheckedChanged += new EventHandler(this.OnRadioChanged);
            // 
            // valueNow
            // 
            resources.ApplyResources(this.valueNow, StringTable.ValueNowName());
            this.valueNow.Checked = true;
            this.valueNow.Name = StringTable.ValueNowName();
            this.valueNow.TabStop = true;
            this.valueNow.Tag = StringTable.SecondOptionTag();
            this.valueNow.UseVisualStyleBackColor = true;
            this.valueNow.CheckedChanged += new EventHandler(this.OnRadioChanged);
            // 
            // variabelTarget
            // 
            this.variabelTarget.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.variabelTarget, StringTable.VariableTargetName());
            this.variabelTarget.FormattingEnabled = true;
            this.variabelTarget.Name = StringTable.VariableTargetName();
            this.variabelTarget.Tag = StringTable.GetString178();
            // 
            // valueData
            // 
            resources.ApplyResources(this.valueData, StringTable.GetString273());
            this.valueData.Name = StringTable.GetString273();
            this.valueData.Tag = StringTable.GetString273();
            // 
            // variableEditButton
            // 
            resources.ApplyResources(this.variableEditButton, StringTable.VariableEditButtonName());
            this.variableEditButton.Name = StringTable.VariableEditButtonName();
            this.variableEditButton.UseVisualStyleBackColor = true;
            this.variableEditButton.Click += new EventHandler(this.OnVariableEditPressed);
            // 
            // optionMode
            // 
            this.optionMode.Controls.Add(this.optionClear);
            this.optionMode.Controls.Add(this.optionSet);
            this.optionMode.Controls.Add(this.optionSource);
            resources.ApplyResources(this.optionMode, StringTable.OptionModeName());
            this.optionMode.Name = StringTable.OptionModeName();
            this.optionMode.Selected = 0;
            this.optionMode.TabStop = false;
            // 
            // optionClear
            // 
            resources.ApplyResources(this.optionClear, StringTable.OptionClearName());
            this.optionClear.Name = StringTable.OptionClearName();
            this.optionClear.Tag = StringTable.OptionClearTag();
            this.optionClear.UseVisualStyleBackColor = true;
            this.optionClear.CheckedChanged += new EventHandler(this.OnRadioChanged);
            // 
            // optionSet
            // 
            resources.ApplyResources(this.optionSet, StringTable.OptionSetName());
            this.optionSet.Checked = true;
            this.optionSet.Name = StringTable.OptionSetName();
            this.optionSet.TabStop = true;
            this.optionSet.Tag = StringTable.OptionSetTag();
            this.optionSet.UseVisualStyleBackColor = true;
            this.optionSet.CheckedChanged += new EventHandler(this.OnRadioChanged);
            // 
            // optionSource
            // 
            this.optionSource.Controls.Add(this.optionFromVariable);
            this.optionSource.Controls.Add(this.optionFromValue);
            this.optionSource.Controls.Add(this.optionVariable);
            this.optionSource.Controls.Add(this.optionValue);
            this.optionSource.Controls.Add(this.optionVariableEditButton);
            resources.ApplyResources(this.optionSource, StringTable.OptionSourceName());
            this.optionSource.Name = StringTable.OptionSourceName();
            this.optionSource.Selected = 0;
            this.optionSource.TabStop = false;
            // 
            // optionFromVariable
            // 
            resources.ApplyResources(this.optionFromVariable, StringTable.OptionFromVariableName());
            this.optionFromVariable.Name = StringTable.OptionFromVariableName();
            this.optionFromVariable.Tag = StringTable.OptionFromVariableTag();
            this.optionFromVariable.UseVisualStyleBackColor = true;
            this.optionFromVariable.CheckedChanged += new EventHandler(this.OnRadioChanged);
            // 
            // optionFromValue
            // 
            resources.ApplyResources(this.optionFromValue, StringTable.OptionFromValueName());
            this.optionFromValue.Checked = true;
            this.optionFromValue.Name = StringTable.OptionFromValueName();
            this.optionFromValue.TabStop = true;
            this.optionFromValue.Tag = StringTable.OptionFromValueTag();
            this.optionFromValue.UseVisualStyleBackColor = true;
            this.optionFromValue.CheckedChanged += new EventHandler(this.OnRadioChanged);
            // 
            // optionVariable
            // 
            this.optionVariable.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.optionVariable, StringTable.OptionVariableName());
            this.optionVariable.FormattingEnabled = true;
            this.optionVariable.Name = StringTable.OptionVariableName();
            this.optionVariable.Tag = StringTable.GetString282();
            // 
            // optionValue
            // 
            resources.ApplyResources(this.optionValue, StringTable.OptionValueName());
            this.optionValue.Maximum = new decimal(new int[] { 2147438647, 0, 0, 0 });
            this.optionValue.Minimum = new decimal(new int[] { -2147483648, 0, 0, -2147483648 });
            this.optionValue.Name = StringTable.OptionValueName();
            this.optionValue.Tag = StringTable.GetString281();
            // 
            // optionVariableEditButton
            // 
            resources.ApplyResources(this.optionVariableEditButton, StringTable.OptionVariableEditButtonName());
            this.optionVariableEditButton.Name = StringTable.OptionVariableEditButtonName();
            this.optionVariableEditButton.UseVisualStyleBackColor = true;
            this.optionVariableEditButton.Click += new EventHandler(this.OnVariableEditPressed);
            // 
            // EventCommandDialog_ChangePet
            // 
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.valueMode);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = StringTable.ChangePetFormName();
            this.Load += new EventHandler(this.OnLoad);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.valueMode.ResumeLayout(false);
            this.valueMode.PerformLayout();
            ((ISupportInitialize)this.valueData).EndInit();
            this.optionMode.ResumeLayout(false);
            this.optionMode.PerformLayout();
            this.optionSource.ResumeLayout(false);
            this.optionSource.PerformLayout();
            ((ISupportInitialize)this.optionValue).EndInit();
            this.ResumeLayout(false);
        }
    }
}
