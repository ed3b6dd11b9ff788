using Localization;

namespace Creator
{
    partial class SkillCommandDialog_Stun
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkillCommandDialog_Stun));
            this.nop_cancelBtn = new System.Windows.Forms.Button();
            this.nop_okBtn = new System.Windows.Forms.Button();
            this.nop_group = new System.Windows.Forms.GroupBox();
            this.nop_var = new System.Windows.Forms.RadioButton();
            this.nop_vars = new System.Windows.Forms.ComboBox();
            this.nop_addvar = new System.Windows.Forms.Button();
            this.nop_number = new System.Windows.Forms.RadioButton();
            this.nop_num = new Dialogs.NumericInput();
            this.nop_group.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nop_num)).BeginInit();
            this.SuspendLayout();
            // 
            // nop_cancelBtn
            // 
            resources.ApplyResources(this.nop_cancelBtn, StringTable.CancelButtonName());
            this.nop_cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.nop_cancelBtn.Name = StringTable.CancelButtonName();
            this.nop_cancelBtn.UseVisualStyleBackColor = true;
            // 
            // nop_okBtn
            // 
            resources.ApplyResources(this.nop_okBtn, StringTable.OkButtonName());
            this.nop_okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.nop_okBtn.Name = StringTable.OkButtonName();
            this.nop_okBtn.UseVisualStyleBackColor = true;
            this.nop_okBtn.Click += new System.EventHandler(this.nop_okBtn_Click);
            // 
            // nop_group
            // 
            resources.ApplyResources(this.nop_group, StringTable.GroupBoxName());
            this.nop_group.Controls.Add(this.nop_var);
            this.nop_group.Controls.Add(this.nop_vars);
            this.nop_group.Controls.Add(this.nop_addvar);
            this.nop_group.Controls.Add(this.nop_number);
            this.nop_group.Controls.Add(this.nop_num);
            this.nop_group.Name = StringTable.GroupBoxName();
            this.nop_group.TabStop = false;
            // 
            // nop_var
            // 
            resources.ApplyResources(this.nop_var, StringTable.VariableRadioName());
            this.nop_var.Name = StringTable.VariableRadioName();
            this.nop_var.Tag = StringTable.ValueTypeVariableTag();
            this.nop_var.UseVisualStyleBackColor = true;
            this.nop_var.CheckedChanged += new System.EventHandler(this.nop_var_CheckedChanged);
            // 
            // nop_vars
            // 
            resources.ApplyResources(this.nop_vars, StringTable.VariableComboName());
            this.nop_vars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nop_vars.FormattingEnabled = true;
            this.nop_vars.Name = StringTable.VariableComboName();
            this.nop_vars.Tag = StringTable.GetString178();
            this.nop_vars.SelectedIndexChanged += new System.EventHandler(this.nop_vars_SelectedIndexChanged);
            // 
            // nop_addvar
            // 
            resources.ApplyResources(this.nop_addvar, StringTable.AddVariableButtonName());
            this.nop_addvar.Name = StringTable.AddVariableButtonName();
            this.nop_addvar.UseVisualStyleBackColor = true;
            this.nop_addvar.Click += new System.EventHandler(this.nop_addvar_Click);
            // 
            // nop_number
            // 
            resources.ApplyResources(this.nop_number, StringTable.NumberRadioName());
            this.nop_number.Checked = true;
            this.nop_number.Name = StringTable.NumberRadioName();
            this.nop_number.TabStop = true;
            this.nop_number.Tag = StringTable.NumberRadioTag();
            this.nop_number.UseVisualStyleBackColor = true;
            this.nop_number.CheckedChanged += new System.EventHandler(this.nop_var_CheckedChanged);
            // 
            // nop_num
            // 
            resources.ApplyResources(this.nop_num, StringTable.NumberInputName());
            this.nop_num.DecimalPlaces = 2;
            this.nop_num.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.nop_num.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.nop_num.Minimum = new decimal(new int[] { int.MaxValue, 0, 0, int.MinValue });
            this.nop_num.Name = StringTable.NumberInputName();
            this.nop_num.Tag = StringTable.GetString227();
            // 
            // SkillCommandDialog_Stun
            // 
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nop_cancelBtn);
            this.Controls.Add(this.nop_okBtn);
            this.Controls.Add(this.nop_group);
            this.Name = StringTable.StunDialogName();
            this.Load += new System.EventHandler(this.nop_child_load);
            this.nop_group.ResumeLayout(false);
            this.nop_group.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nop_num)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button nop_cancelBtn;
        private System.Windows.Forms.Button nop_okBtn;
        private System.Windows.Forms.GroupBox nop_group;
        private System.Windows.Forms.RadioButton nop_var;
        private System.Windows.Forms.ComboBox nop_vars;
        private System.Windows.Forms.Button nop_addvar;
        private System.Windows.Forms.RadioButton nop_number;
        private Dialogs.NumericInput nop_num;
    }
}
