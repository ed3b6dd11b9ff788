using Localization;

namespace Creator
{
    partial class SkillCommandDialog_Speed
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkillCommandDialog_Speed));
            this.nop_label = new System.Windows.Forms.Label();
            this.nop_value = new System.Windows.Forms.TextBox();
            this.nop_cancelBtn = new System.Windows.Forms.Button();
            this.nop_okBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // nop_label
            // 
            resources.ApplyResources(this.nop_label, StringTable.LabelName());
            this.nop_label.Name = StringTable.LabelName();
            // 
            // nop_value
            // 
            resources.ApplyResources(this.nop_value, StringTable.ValueTextBoxName());
            this.nop_value.Name = StringTable.ValueTextBoxName();
            this.nop_value.Tag = StringTable.ValueTextBoxTag();
            // 
            // nop_cancelBtn
            // 
            resources.ApplyResources(this.nop_cancelBtn, StringTable.CancelButtonName());
            this.nop_cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.nop_cancelBtn.Name = StringTable.CancelButtonName();
            this.nop_cancelBtn.UseVisualStyleBackColor = true;
            this.nop_cancelBtn.Click += new System.EventHandler(this.nop_cancelBtn_Click);
            // 
            // nop_okBtn
            // 
            resources.ApplyResources(this.nop_okBtn, StringTable.OkButtonName());
            this.nop_okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.nop_okBtn.Name = StringTable.OkButtonName();
            this.nop_okBtn.UseVisualStyleBackColor = true;
            this.nop_okBtn.Click += new System.EventHandler(this.nop_okBtn_Click);
            // 
            // SkillCommandDialog_Speed
            // 
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nop_cancelBtn);
            this.Controls.Add(this.nop_okBtn);
            this.Controls.Add(this.nop_label);
            this.Controls.Add(this.nop_value);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = StringTable.SpeedDialogName();
            this.Load += new System.EventHandler(this.nop_child_load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label nop_label;
        private System.Windows.Forms.TextBox nop_value;
        private System.Windows.Forms.Button nop_cancelBtn;
        private System.Windows.Forms.Button nop_okBtn;
    }
}
