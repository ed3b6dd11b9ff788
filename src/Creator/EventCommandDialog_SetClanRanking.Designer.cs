using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Sheets.Translation;
using Dialogs;
using Localization;

namespace Creator
{
    public partial class EventCommandDialog_SetClanRanking
    {
        private IContainer components = null;
        private Button okButton;
        private Button cancelButton;
        private RadioButton selectClanRankingFormIdRadioButton;
        private RadioButton selectClanRankingFormIdVariableRadioButton;
        private ComboBox formIdVariableComboBox;
        private NumericInput rankNumericInput;
        private Label label5;
        private NumericInput formIdNumericInput;
        private CheckBox setRewardVariablesCheckBox;
        private RadioButtonGroup rewardRadioButtonGroup;
        private AdvancedRadioButton rewardIdRadioButton;
        private AdvancedRadioButton rewardIdVariableRadioButton;
        private AdvancedRadioButton rewardOtherRadioButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Creator.EventCommandDialog_SetClanRanking));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.selectClanRankingFormIdRadioButton = new System.Windows.Forms.RadioButton();
            this.selectClanRankingFormIdVariableRadioButton = new System.Windows.Forms.RadioButton();
            this.formIdVariableComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.setRewardVariablesCheckBox = new System.Windows.Forms.CheckBox();
            this.rewardRadioButtonGroup = new RadioButtonGroup();
            this.rewardIdRadioButton = new AdvancedRadioButton();
            this.rewardIdVariableRadioButton = new AdvancedRadioButton();
            this.rewardOtherRadioButton = new AdvancedRadioButton();
            this.formIdNumericInput = new NumericInput();
            this.rankNumericInput = new NumericInput();
            this.rewardRadioButtonGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formIdNumericInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rankNumericInput)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, StringTable.OkButtonName());
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = StringTable.OkButtonName();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = StringTable.CancelButtonName();
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // selectClanRankingFormIdRadioButton
            // 
            resources.ApplyResources(this.selectClanRankingFormIdRadioButton, StringTable.DirectRadioButtonName());
            this.selectClanRankingFormIdRadioButton.Name = StringTable.DirectRadioButtonName();
            this.selectClanRankingFormIdRadioButton.Tag = StringTable.DefaultWeatherTag();
            this.selectClanRankingFormIdRadioButton.UseVisualStyleBackColor = true;
            this.selectClanRankingFormIdRadioButton.CheckedChanged += new System.EventHandler(this.selectClanRankingFormIdRadioButton_CheckedChanged);
            // 
            // selectClanRankingFormIdVariableRadioButton
            // 
            resources.ApplyResources(this.selectClanRankingFormIdVariableRadioButton, StringTable.VariableRadioButtonName());
            this.selectClanRankingFormIdVariableRadioButton.Name = StringTable.VariableRadioButtonName();
            this.selectClanRankingFormIdVariableRadioButton.Tag = StringTable.SecondWeatherTag();
            this.selectClanRankingFormIdVariableRadioButton.UseVisualStyleBackColor = true;
            this.selectClanRankingFormIdVariableRadioButton.CheckedChanged += new System.EventHandler(this.selectClanRankingFormIdVariableRadioButton_CheckedChanged);
            // 
            // formIdVariableComboBox
            // 
            this.formIdVariableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formIdVariableComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.formIdVariableComboBox, StringTable.GetString130());
            this.formIdVariableComboBox.Name = StringTable.GetString130();
            this.formIdVariableComboBox.Tag = StringTable.GetString130();
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, StringTable.IntensityLabelName());
            this.label5.Name = StringTable.IntensityLabelName();
            // 
            // setRewardVariablesCheckBox
            // 
            resources.ApplyResources(this.setRewardVariablesCheckBox, StringTable.RewardCheckBoxName());
            this.setRewardVariablesCheckBox.Name = StringTable.RewardCheckBoxName();
            this.setRewardVariablesCheckBox.Tag = StringTable.RewardCheckBoxTag();
            this.setRewardVariablesCheckBox.UseVisualStyleBackColor = true;
            // 
            // rewardRadioButtonGroup
            // 
            this.rewardRadioButtonGroup.Controls.Add(this.rewardIdRadioButton);
            this.rewardRadioButtonGroup.Controls.Add(this.rewardIdVariableRadioButton);
            this.rewardRadioButtonGroup.Controls.Add(this.rewardOtherRadioButton);
            resources.ApplyResources(this.rewardRadioButtonGroup, StringTable.RewardGroupName());
            this.rewardRadioButtonGroup.Name = StringTable.RewardGroupName();
            this.rewardRadioButtonGroup.Selected = 0;
            this.rewardRadioButtonGroup.TabStop = false;
            // 
            // rewardIdRadioButton
            // 
            resources.ApplyResources(this.rewardIdRadioButton, StringTable.RewardIdRadioName());
            this.rewardIdRadioButton.GroupName = null;
            this.rewardIdRadioButton.Name = StringTable.RewardIdRadioName();
            this.rewardIdRadioButton.Tag = StringTable.RewardIdRadioTag();
            this.rewardIdRadioButton.UseVisualStyleBackColor = true;
            // 
            // rewardIdVariableRadioButton
            // 
            resources.ApplyResources(this.rewardIdVariableRadioButton, StringTable.RewardVariableRadioName());
            this.rewardIdVariableRadioButton.GroupName = null;
            this.rewardIdVariableRadioButton.Name = StringTable.RewardVariableRadioName();
            this.rewardIdVariableRadioButton.Tag = StringTable.RewardVariableRadioTag();
            this.rewardIdVariableRadioButton.UseVisualStyleBackColor = true;
            // 
            // rewardOtherRadioButton
            // 
            resources.ApplyResources(this.rewardOtherRadioButton, StringTable.RewardOtherRadioName());
            this.rewardOtherRadioButton.GroupName = null;
            this.rewardOtherRadioButton.Name = StringTable.RewardOtherRadioName();
            this.rewardOtherRadioButton.Tag = StringTable.RewardOtherRadioTag();
            this.rewardOtherRadioButton.UseVisualStyleBackColor = true;
            // 
            // formIdNumericInput
            // 
            resources.ApplyResources(this.formIdNumericInput, StringTable.GetString53());
            this.formIdNumericInput.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.formIdNumericInput.Minimum = new decimal(new int[] {
            2147483646,
            0,
            0,
            -2147483648});
            this.formIdNumericInput.Name = StringTable.GetString53();
            this.formIdNumericInput.Tag = StringTable.GetString53();
            // 
            // rankNumericInput
            // 
            resources.ApplyResources(this.rankNumericInput, StringTable.RankInputName());
            this.rankNumericInput.Name = StringTable.RankInputName();
            this.rankNumericInput.Tag = StringTable.GetString268();
            // 
            // EventCommandDialog_SetClanRanking
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.rewardRadioButtonGroup);
            this.Controls.Add(this.setRewardVariablesCheckBox);
            this.Controls.Add(this.formIdNumericInput);
            this.Controls.Add(this.rankNumericInput);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.formIdVariableComboBox);
            this.Controls.Add(this.selectClanRankingFormIdVariableRadioButton);
            this.Controls.Add(this.selectClanRankingFormIdRadioButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.SetClanRankingFormName();
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.EventCommandDialog_SetClanRanking_Load);
            this.rewardRadioButtonGroup.ResumeLayout(false);
            this.rewardRadioButtonGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formIdNumericInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rankNumericInput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
