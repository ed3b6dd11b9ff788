using System.Windows.Forms;
using Localization;

namespace Creator
{
    public partial class EventCommandDialog_SetHomePosition
    {
        private System.ComponentModel.IContainer components = null;
        private Button targetPlayersButton;
        private Label label6;
        private Label label7;
        private ComboBox mapIdVariableSelector;
        private Label label8;
        private ComboBox xVariableSelector;
        private Label positionYLabel;
        private ComboBox yVariableSelector;
        private RadioButton selectMapPositionXVariableRadioButton;
        private Button selectMapPositionOpenDialogButton;
        private RadioButton selectMapPositionIdVariableRadioButton;
        private Button cancelButton;
        private Button okButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Creator.EventCommandDialog_SetHomePosition));
            this.targetPlayersButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.mapIdVariableSelector = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.xVariableSelector = new System.Windows.Forms.ComboBox();
            this.positionYLabel = new System.Windows.Forms.Label();
            this.yVariableSelector = new System.Windows.Forms.ComboBox();
            this.selectMapPositionXVariableRadioButton = new System.Windows.Forms.RadioButton();
            this.selectMapPositionOpenDialogButton = new System.Windows.Forms.Button();
            this.selectMapPositionIdVariableRadioButton = new System.Windows.Forms.RadioButton();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // targetPlayersButton
            // 
            resources.ApplyResources(this.targetPlayersButton, StringTable.TargetPlayersButtonName());
            this.targetPlayersButton.Name = StringTable.TargetPlayersButtonName();
            this.targetPlayersButton.UseVisualStyleBackColor = true;
            this.targetPlayersButton.Click += new System.EventHandler(this.targetPlayersButton_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, StringTable.PositionLabelName());
            this.label6.Name = StringTable.PositionLabelName();
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, StringTable.ScaleLabelName());
            this.label7.Name = StringTable.ScaleLabelName();
            // 
            // mapIdVariableSelector
            // 
            this.mapIdVariableSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mapIdVariableSelector.FormattingEnabled = true;
            resources.ApplyResources(this.mapIdVariableSelector, StringTable.GetString251());
            this.mapIdVariableSelector.Name = StringTable.GetString251();
            this.mapIdVariableSelector.Tag = StringTable.GetString251();
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, StringTable.DurationLabelName());
            this.label8.Name = StringTable.DurationLabelName();
            // 
            // xVariableSelector
            // 
            this.xVariableSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xVariableSelector.FormattingEnabled = true;
            resources.ApplyResources(this.xVariableSelector, StringTable.GetString250());
            this.xVariableSelector.Name = StringTable.GetString250();
            this.xVariableSelector.Tag = StringTable.GetString250();
            // 
            // positionYLabel
            // 
            resources.ApplyResources(this.positionYLabel, StringTable.IntensityLabelName());
            this.positionYLabel.Name = StringTable.IntensityLabelName();
            // 
            // yVariableSelector
            // 
            this.yVariableSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yVariableSelector.FormattingEnabled = true;
            resources.ApplyResources(this.yVariableSelector, StringTable.GetString249());
            this.yVariableSelector.Name = StringTable.GetString249();
            this.yVariableSelector.Tag = StringTable.GetString249();
            // 
            // selectMapPositionXVariableRadioButton
            // 
            resources.ApplyResources(this.selectMapPositionXVariableRadioButton, StringTable.VariableRadioButtonName());
            this.selectMapPositionXVariableRadioButton.Name = StringTable.VariableRadioButtonName();
            this.selectMapPositionXVariableRadioButton.Tag = StringTable.SecondWeatherTag();
            this.selectMapPositionXVariableRadioButton.UseVisualStyleBackColor = true;
            this.selectMapPositionXVariableRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_1_CheckedChanged);
            // 
            // selectMapPositionOpenDialogButton
            // 
            resources.ApplyResources(this.selectMapPositionOpenDialogButton, StringTable.MapPositionButtonName());
            this.selectMapPositionOpenDialogButton.Name = StringTable.MapPositionButtonName();
            this.selectMapPositionOpenDialogButton.UseVisualStyleBackColor = true;
            this.selectMapPositionOpenDialogButton.Click += new System.EventHandler(this.selectMapPositionOpenDialogButton_Click);
            // 
            // selectMapPositionIdVariableRadioButton
            // 
            resources.ApplyResources(this.selectMapPositionIdVariableRadioButton, StringTable.DirectRadioButtonName());
            this.selectMapPositionIdVariableRadioButton.Name = StringTable.DirectRadioButtonName();
            this.selectMapPositionIdVariableRadioButton.Tag = StringTable.DefaultWeatherTag();
            this.selectMapPositionIdVariableRadioButton.UseVisualStyleBackColor = true;
            this.selectMapPositionIdVariableRadioButton.CheckedChanged += new System.EventHandler(this.selectMapPositionIdVariableRadioButton_CheckedChanged);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = StringTable.CancelButtonName();
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, StringTable.OkButtonName());
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = StringTable.OkButtonName();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // EventCommandDialog_SetHomePosition
            // 
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.targetPlayersButton);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.mapIdVariableSelector);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.xVariableSelector);
            this.Controls.Add(this.positionYLabel);
            this.Controls.Add(this.yVariableSelector);
            this.Controls.Add(this.selectMapPositionXVariableRadioButton);
            this.Controls.Add(this.selectMapPositionOpenDialogButton);
            this.Controls.Add(this.selectMapPositionIdVariableRadioButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = StringTable.SetHomePositionFormName();
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.EventCommandDialog_SetHomePosition_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
