/*
 * Modal editor for a map event command (type 82 when new) holding a variable target, a control
 * type with its numeric argument, and a list of nested option commands. Edit prepares the working
 * command and an empty option list. ShowDialog then runs Form_Load, which decodes the nested
 * commands from numbered arguments and fills the controls. On OK the control values are saved and
 * the options are re-encoded as Base64 arguments numbered from zero; cancel returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using BrightIdeasSoftware;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
    public class EventCommandDialog_SetOptions : Form
    {
        GameMapEventCommand data;
        IContainer components;
        Button _Ok;
        Button _Cancel;
        GroupBox groupBox_Variable;
        GroupBox groupBox_If;
        RadioButton radioButton_Not;
        ComboBox comboBox_Variable;
        Label label_Choice;
        NumericInput numericUpDown_Min;
        NumericInput numericUpDown_Max;
        NumericInput numericUpDown_NotEqual;
        Label label_Max;
        NumericInput numericUpDown_Equal;
        RadioButton radioButton_Less;
        RadioButton radioButton_Greater;
        NumericInput numericUpDown_Greater;
        RadioButton radioButton_LessEqual;
        TraitListView listController_Options;
        Label label_Option;
        RadioButton radioButton_MultipleChoice;
        Button button_SetVariable;
        Label label35;
        RadioButton radioButton_Input;
        public EventCommandDialog_SetOptions()
        {
            InitializeComponent();

            // Editing a row opens DatabaseDialog_AddOption on that row and returns its result.
            listController_Options.onShowEditor = (data_, db) => 
            {
                return new DatabaseDialog_AddOption().EditOption(data_);
            };
            // 一部の列のみ、または別データから参照される情報の加工
            OLVColumn column = new OLVColumn("SetOptions_OptionID", "SetOptions_OptionID");
            listController_Options.Columns.Add(column);
            column.Sortable = false;
            {
                // With delegates combined by +, the shown value is what the last-added lambda
                // returns: abilityid 3 shows "3UnitFormat_ID", a missing abilityid shows
                // "0UnitFormat_ID", and other row objects pass through unchanged.
                column.AspectGetter = (column.AspectGetter
                    + ((rowObject) =>
                    {
                        if (rowObject is GameMapEventCommand)
                        {
                            return Helpers.GetArg<float>(rowObject as GameMapEventCommand, "abilityid", 0f).ToString() + "UnitFormat_ID";
                        }
                        return rowObject;
                    }));
            }
        }
        /// <summary>
        /// Runs inside ShowDialog, so it relies on the data and empty option list that Edit set up
        /// beforehand.
        /// </summary>
        void Form_Load(object sender, EventArgs e)
        {
            listController_Options.Columns[0].Width = listController_Options.ClientSize.Width / 2;
            comboBox_Variable_refresh();
            radioButton_Input_refresh();
            radioButton_Equal_refresh();
            for (int index = 0;; index++)
            {
                // Keys are the prefix plus 0, 1, 2 and so on, and the first missing index ends the
                // loop, so a gap hides every later entry.
                string key = Helpers.GetArg<string>(data, StringTable.GetString264() + index, null);
                if (key == null)
                {
                    break;
                }
                // An entry that fails to decode is skipped and reading continues. It is then
                // absent from the list, and from the saved command after OK.
                try
                {
                    listController_Options.DataSource.Add(Helpers.DeserializeFromBase64<GameMapEventCommand>(key, false));
                }
                catch { }
            }
            listController_Options.RefreshTraits();
            ControlExtensions.LoadControlValues(this, data, null);
        }
        /// <summary>
        /// Null starts a new type-82 command; otherwise edits go to what DeepCloneMessage returns.
        /// </summary>
        public GameMapEventCommand Edit(GameMapEventCommand data = null)
        {
            if (data == null)
            {
                // 新規データ作成
                this.data = new GameMapEventCommand();
                this.data.type = 82;
            }
            else
            {
                // 既存データコピー
                this.data = Helpers.DeepCloneMessage(data);
            }
            // A fresh list on each call keeps Form_Load's appends from mixing with earlier
            // options.
            listController_Options.DataSource = new List<GameMapEventCommand>();
            if (this.ShowDialog() == DialogResult.OK)
            {
                ControlExtensions.SaveControlValues(this, this.data, null);
                // Old option keys are removed before rewriting so deleted rows leave none behind.
                // Five stored options edited down to three end as indices 0 to 2, contiguous as
                // Form_Load's read requires.
                this.data.args.RemoveAll(x => x.key.StartsWith(StringTable.GetString264()));
                int count = 0;
                foreach (GameMapEventCommand item in listController_Options.DataSource)
                {
                    Helpers.SetArg<string>(this.data, StringTable.GetString264() + count++, Helpers.SerializeToBase64(item, false));
                }
                return this.data;
            }
            else
            {
                return null;
            }
        }
        void _Ok_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        private void button_SetVariable_Click(object sender, EventArgs e)
        {
            // The combo box is refilled afterwards so variables added in that dialog become
            // selectable.
            new SetVariableDialog().ShowForScope(default(LoginStatus));
            comboBox_Variable_refresh();
        }
        /// <summary>
        /// Caps both range inputs at the last item index; with 4 variables the limit is 3.
        /// </summary>
        private void comboBox_Variable_refresh()
        {
            ControlExtensions.FillComboBoxKeepIndex(comboBox_Variable, Project.instance.ProjectData.variables.Select(
                    (x) => new Creator.Components.NameData<GameVariable>(x.name, x)
                ), true);
            numericUpDown_Max.Maximum = comboBox_Variable.Items.Count - 1;
            numericUpDown_Min.Maximum = comboBox_Variable.Items.Count - 1;
        }
        /// <summary>
        /// Multiple choice enables the variable picker, and input mode enables the min/max range.
        /// </summary>
        private void radioButton_Input_refresh()
        {
            comboBox_Variable.Enabled = radioButton_MultipleChoice.Checked;
            numericUpDown_Max.Enabled = numericUpDown_Min.Enabled = radioButton_Input.Checked;
        }
        private void radioButton_Input_CheckedChanged(object sender, EventArgs e)
        {
            radioButton_Input_refresh();
        }
        private void radioButton_MultipleChoice_CheckedChanged(object sender, EventArgs e)
        {
            radioButton_Input_refresh();
        }
        /// <summary>
        /// This handler is attached to numericUpDown_Max. Lowering max below min pulls min down, so
        /// min 5 with max set to 3 gives min 3.
        /// </summary>
        private void numericUpDown_Min_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_Max.Value < numericUpDown_Min.Value)
            {
                numericUpDown_Min.Value = numericUpDown_Max.Value;
            }
        }
        /// <summary>
        /// This handler is attached to numericUpDown_Min. Raising min above max pushes max up to
        /// match.
        /// </summary>
        private void numericUpDown_Max_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_Min.Value > numericUpDown_Max.Value)
            {
                numericUpDown_Max.Value = numericUpDown_Min.Value;
            }
        }
        /// <summary>
        /// Each numeric argument is enabled only under its own control type: controlAddOption for
        /// 0, controlRemoveOption for 1 and controlReplaceOption for 2. The option list is enabled
        /// for 0 and 2, and type 3 enables none.
        /// </summary>
        private void radioButton_Equal_refresh()
        {
            numericUpDown_Greater.Enabled = radioButton_LessEqual.Checked;
            numericUpDown_Equal.Enabled = radioButton_Greater.Checked;
            numericUpDown_NotEqual.Enabled = radioButton_Less.Checked;
            listController_Options.Enabled = radioButton_LessEqual.Checked || radioButton_Less.Checked;
        }
        /// <summary>
        /// Every control-type radio button routes here so the enable states follow the checked one.
        /// </summary>
        private void radioButton_If_CheckedChanged(object sender, EventArgs e)
        {
            radioButton_Equal_refresh();
        }
        private void radioButton_NotEqual_CheckedChanged(object sender, EventArgs e)
        {
            radioButton_Equal_refresh();
        }
        private void radioButton_GreaterEqual_CheckedChanged(object sender, EventArgs e)
        {
            radioButton_Equal_refresh();
        }

        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            radioButton_Equal_refresh();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Controls carry Tag strings such as "variableID" or "targetType=1". Multiple choice
        /// starts checked, and numericUpDown_Greater starts at its minimum of 1.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_SetOptions));
            this._Ok = new System.Windows.Forms.Button();
            this._Cancel = new System.Windows.Forms.Button();
            this.groupBox_Variable = new System.Windows.Forms.GroupBox();
            this.button_SetVariable = new System.Windows.Forms.Button();
            this.label_Choice = new System.Windows.Forms.Label();
            this.numericUpDown_Min = new Dialogs.NumericInput();
            this.numericUpDown_Max = new Dialogs.NumericInput();
            this.comboBox_Variable = new System.Windows.Forms.ComboBox();
            this.radioButton_Input = new System.Windows.Forms.RadioButton();
            this.radioButton_MultipleChoice = new System.Windows.Forms.RadioButton();
            this.groupBox_If = new System.Windows.Forms.GroupBox();
            this.label_Option = new System.Windows.Forms.Label();
            this.radioButton_Not = new System.Windows.Forms.RadioButton();
            this.label35 = new System.Windows.Forms.Label();
            this.numericUpDown_NotEqual = new Dialogs.NumericInput();
            this.label_Max = new System.Windows.Forms.Label();
            this.numericUpDown_Equal = new Dialogs.NumericInput();
            this.radioButton_Less = new System.Windows.Forms.RadioButton();
            this.radioButton_Greater = new System.Windows.Forms.RadioButton();
            this.numericUpDown_Greater = new Dialogs.NumericInput();
            this.radioButton_LessEqual = new System.Windows.Forms.RadioButton();
            this.listController_Options = new App.Sheets.Translation.TraitListView();
            this.groupBox_Variable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Max)).BeginInit();
            this.groupBox_If.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NotEqual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Equal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Greater)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listController_Options)).BeginInit();
            this.SuspendLayout();
            // 
            // _Ok
            // 
            resources.ApplyResources(this._Ok, "_Ok");
            this._Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._Ok.Name = "_Ok";
            this._Ok.UseVisualStyleBackColor = true;
            this._Ok.Click += new System.EventHandler(this._Ok_Click);
            // 
            // _Cancel
            // 
            resources.ApplyResources(this._Cancel, "_Cancel");
            this._Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._Cancel.Name = "_Cancel";
            this._Cancel.UseVisualStyleBackColor = true;
            // 
            // groupBox_Variable
            // 
            this.groupBox_Variable.Controls.Add(this.button_SetVariable);
            this.groupBox_Variable.Controls.Add(this.label_Choice);
            this.groupBox_Variable.Controls.Add(this.numericUpDown_Min);
            this.groupBox_Variable.Controls.Add(this.numericUpDown_Max);
            this.groupBox_Variable.Controls.Add(this.comboBox_Variable);
            this.groupBox_Variable.Controls.Add(this.radioButton_Input);
            this.groupBox_Variable.Controls.Add(this.radioButton_MultipleChoice);
            resources.ApplyResources(this.groupBox_Variable, "groupBox_Variable");
            this.groupBox_Variable.Name = "groupBox_Variable";
            this.groupBox_Variable.TabStop = false;
            // 
            // button_SetVariable
            // 
            resources.ApplyResources(this.button_SetVariable, "button_SetVariable");
            this.button_SetVariable.Name = "button_SetVariable";
            this.button_SetVariable.UseVisualStyleBackColor = true;
            this.button_SetVariable.Click += new System.EventHandler(this.button_SetVariable_Click);
            // 
            // label_Choice
            // 
            resources.ApplyResources(this.label_Choice, "label_Choice");
            this.label_Choice.Name = "label_Choice";
            // 
            // numericUpDown_Min
            // 
            resources.ApplyResources(this.numericUpDown_Min, "numericUpDown_Min");
            this.numericUpDown_Min.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown_Min.Name = "numericUpDown_Min";
            this.numericUpDown_Min.Tag = "variableRangeStart";
            this.numericUpDown_Min.ValueChanged += new System.EventHandler(this.numericUpDown_Max_ValueChanged);
            // 
            // numericUpDown_Max
            // 
            resources.ApplyResources(this.numericUpDown_Max, "numericUpDown_Max");
            this.numericUpDown_Max.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown_Max.Name = "numericUpDown_Max";
            this.numericUpDown_Max.Tag = "variableRangeEnd";
            this.numericUpDown_Max.ValueChanged += new System.EventHandler(this.numericUpDown_Min_ValueChanged);
            // 
            // comboBox_Variable
            // 
            this.comboBox_Variable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Variable.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Variable, "comboBox_Variable");
            this.comboBox_Variable.Name = "comboBox_Variable";
            this.comboBox_Variable.Tag = "variableID";
            // 
            // radioButton_Input
            // 
            resources.ApplyResources(this.radioButton_Input, "radioButton_Input");
            this.radioButton_Input.Name = "radioButton_Input";
            this.radioButton_Input.Tag = "targetType=1";
            this.radioButton_Input.UseVisualStyleBackColor = true;
            this.radioButton_Input.CheckedChanged += new System.EventHandler(this.radioButton_Input_CheckedChanged);
            // 
            // radioButton_MultipleChoice
            // 
            resources.ApplyResources(this.radioButton_MultipleChoice, "radioButton_MultipleChoice");
            this.radioButton_MultipleChoice.Checked = true;
            this.radioButton_MultipleChoice.Name = "radioButton_MultipleChoice";
            this.radioButton_MultipleChoice.TabStop = true;
            this.radioButton_MultipleChoice.Tag = "targetType=0";
            this.radioButton_MultipleChoice.UseVisualStyleBackColor = true;
            this.radioButton_MultipleChoice.CheckedChanged += new System.EventHandler(this.radioButton_MultipleChoice_CheckedChanged);
            // 
            // groupBox_If
            // 
            this.groupBox_If.Controls.Add(this.label_Option);
            this.groupBox_If.Controls.Add(this.radioButton_Not);
            this.groupBox_If.Controls.Add(this.label35);
            this.groupBox_If.Controls.Add(this.numericUpDown_NotEqual);
            this.groupBox_If.Controls.Add(this.label_Max);
            this.groupBox_If.Controls.Add(this.numericUpDown_Equal);
            this.groupBox_If.Controls.Add(this.radioButton_Less);
            this.groupBox_If.Controls.Add(this.radioButton_Greater);
            this.groupBox_If.Controls.Add(this.numericUpDown_Greater);
            this.groupBox_If.Controls.Add(this.radioButton_LessEqual);
            resources.ApplyResources(this.groupBox_If, "groupBox_If");
            this.groupBox_If.Name = "groupBox_If";
            this.groupBox_If.TabStop = false;
            // 
            // label_Option
            // 
            resources.ApplyResources(this.label_Option, "label_Option");
            this.label_Option.Name = "label_Option";
            // 
            // radioButton_Not
            // 
            resources.ApplyResources(this.radioButton_Not, "radioButton_Not");
            this.radioButton_Not.Checked = true;
            this.radioButton_Not.Name = "radioButton_Not";
            this.radioButton_Not.TabStop = true;
            this.radioButton_Not.Tag = "controlType=3";
            this.radioButton_Not.UseVisualStyleBackColor = true;
            this.radioButton_Not.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // numericUpDown_NotEqual
            // 
            resources.ApplyResources(this.numericUpDown_NotEqual, "numericUpDown_NotEqual");
            this.numericUpDown_NotEqual.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_NotEqual.Name = "numericUpDown_NotEqual";
            this.numericUpDown_NotEqual.Tag = "controlReplaceOption";
            // 
            // label_Max
            // 
            resources.ApplyResources(this.label_Max, "label_Max");
            this.label_Max.Name = "label_Max";
            // 
            // numericUpDown_Equal
            // 
            resources.ApplyResources(this.numericUpDown_Equal, "numericUpDown_Equal");
            this.numericUpDown_Equal.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_Equal.Name = "numericUpDown_Equal";
            this.numericUpDown_Equal.Tag = "controlRemoveOption";
            // 
            // radioButton_Less
            // 
            resources.ApplyResources(this.radioButton_Less, "radioButton_Less");
            this.radioButton_Less.Checked = true;
            this.radioButton_Less.Name = "radioButton_Less";
            this.radioButton_Less.TabStop = true;
            this.radioButton_Less.Tag = "controlType=2";
            this.radioButton_Less.UseVisualStyleBackColor = true;
            this.radioButton_Less.CheckedChanged += new System.EventHandler(this.radioButton_GreaterEqual_CheckedChanged);
            // 
            // radioButton_Greater
            // 
            resources.ApplyResources(this.radioButton_Greater, "radioButton_Greater");
            this.radioButton_Greater.Checked = true;
            this.radioButton_Greater.Name = "radioButton_Greater";
            this.radioButton_Greater.TabStop = true;
            this.radioButton_Greater.Tag = "controlType=1";
            this.radioButton_Greater.UseVisualStyleBackColor = true;
            this.radioButton_Greater.CheckedChanged += new System.EventHandler(this.radioButton_NotEqual_CheckedChanged);
            // 
            // numericUpDown_Greater
            // 
            resources.ApplyResources(this.numericUpDown_Greater, "numericUpDown_Greater");
            this.numericUpDown_Greater.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_Greater.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Greater.Name = "numericUpDown_Greater";
            this.numericUpDown_Greater.Tag = "controlAddOption";
            this.numericUpDown_Greater.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // radioButton_LessEqual
            // 
            resources.ApplyResources(this.radioButton_LessEqual, "radioButton_LessEqual");
            this.radioButton_LessEqual.Name = "radioButton_LessEqual";
            this.radioButton_LessEqual.Tag = "controlType=0";
            this.radioButton_LessEqual.UseVisualStyleBackColor = true;
            this.radioButton_LessEqual.CheckedChanged += new System.EventHandler(this.radioButton_If_CheckedChanged);
            // 
            // listController_Options
            // 
            this.listController_Options.CellEditUseWholeCell = false;
            this.listController_Options.Cursor = System.Windows.Forms.Cursors.Default;
            this.listController_Options.DataSource = null;
            this.listController_Options.FullRowSelect = true;
            resources.ApplyResources(this.listController_Options, "listController_Options");
            this.listController_Options.Name = "listController_Options";
            this.listController_Options.UseCompatibleStateImageBehavior = false;
            this.listController_Options.View = System.Windows.Forms.View.Details;
            // 
            // EventCommandDialog_SetOptions
            // 
            this.AcceptButton = this._Ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._Cancel;
            this.Controls.Add(this.listController_Options);
            this.Controls.Add(this.groupBox_If);
            this.Controls.Add(this.groupBox_Variable);
            this.Controls.Add(this._Cancel);
            this.Controls.Add(this._Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventCommandDialog_SetOptions";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.Form_Load);
            this.groupBox_Variable.ResumeLayout(false);
            this.groupBox_Variable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Max)).EndInit();
            this.groupBox_If.ResumeLayout(false);
            this.groupBox_If.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NotEqual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Equal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Greater)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listController_Options)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
