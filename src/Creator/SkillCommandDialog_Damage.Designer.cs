using Dialogs;
using Localization;

namespace Creator {
    partial class SkillCommandDialog_Damage {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.ComboBox cb_Kind;
        private System.Windows.Forms.Label lbl_Kind;
        private System.Windows.Forms.Label lbl_Text;
        private System.Windows.Forms.TextBox txt_Value;
        private System.Windows.Forms.Label lbl_Amount;
        private NumericInput nud_Amount;
        private System.Windows.Forms.CheckBox chk_Option;
        private System.Windows.Forms.ComboBox cb_Mode;
        private System.Windows.Forms.Label lbl_Action;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkillCommandDialog_Damage));
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.cb_Kind = new System.Windows.Forms.ComboBox();
            this.lbl_Kind = new System.Windows.Forms.Label();
            this.lbl_Text = new System.Windows.Forms.Label();
            this.txt_Value = new System.Windows.Forms.TextBox();
            this.lbl_Amount = new System.Windows.Forms.Label();
            this.chk_Option = new System.Windows.Forms.CheckBox();
            this.cb_Mode = new System.Windows.Forms.ComboBox();
            this.lbl_Action = new System.Windows.Forms.Label();
            this.nud_Amount = new NumericInput();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Amount)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, StringTable.CancelButtonName());
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Name = StringTable.CancelButtonName();
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, StringTable.OkButtonName());
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Name = StringTable.OkButtonName();
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.SkillCommandDialog_OKClick);
            // 
            // cb_Kind
            // 
            this.cb_Kind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Kind.FormattingEnabled = true;
            this.cb_Kind.Items.AddRange(new object[] {
            resources.GetString(StringTable.DamageKindItem0()),
            resources.GetString(StringTable.DamageKindItem1())});
            resources.ApplyResources(this.cb_Kind, StringTable.DamageKindComboName());
            this.cb_Kind.Name = StringTable.DamageKindComboName();
            this.cb_Kind.Tag = StringTable.DamageKindKey();
            this.cb_Kind.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lbl_Kind
            // 
            resources.ApplyResources(this.lbl_Kind, StringTable.DamageKindLabelName());
            this.lbl_Kind.Name = StringTable.DamageKindLabelName();
            // 
            // lbl_Text
            // 
            resources.ApplyResources(this.lbl_Text, StringTable.DamageTextLabelName());
            this.lbl_Text.Name = StringTable.DamageTextLabelName();
            // 
            // txt_Value
            // 
            resources.ApplyResources(this.txt_Value, StringTable.DamageTextBoxName());
            this.txt_Value.Name = StringTable.DamageTextBoxName();
            this.txt_Value.Tag = StringTable.DamageTextKey();
            // 
            // lbl_Amount
            // 
            resources.ApplyResources(this.lbl_Amount, StringTable.DamageAmountLabelName());
            this.lbl_Amount.Name = StringTable.DamageAmountLabelName();
            // 
            // chk_Option
            // 
            resources.ApplyResources(this.chk_Option, StringTable.DamageOptionCheckName());
            this.chk_Option.Name = StringTable.DamageOptionCheckName();
            this.chk_Option.Tag = StringTable.DamageOptionKey();
            this.chk_Option.UseVisualStyleBackColor = true;
            // 
            // cb_Mode
            // 
            this.cb_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Mode.FormattingEnabled = true;
            this.cb_Mode.Items.AddRange(new object[] {
            resources.GetString(StringTable.DamageModeItem0()),
            resources.GetString(StringTable.DamageModeItem1())});
            resources.ApplyResources(this.cb_Mode, StringTable.DamageModeComboName());
            this.cb_Mode.Name = StringTable.DamageModeComboName();
            this.cb_Mode.Tag = StringTable.DamageModeKey();
            // 
            // lbl_Action
            // 
            resources.ApplyResources(this.lbl_Action, StringTable.ActionLabelName());
            this.lbl_Action.Name = StringTable.ActionLabelName();
            // 
            // nud_Amount
            // 
            this.nud_Amount.DecimalPlaces = 2;
            this.nud_Amount.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.nud_Amount, StringTable.DamageAmountInputName());
            this.nud_Amount.Name = StringTable.DamageAmountInputName();
            this.nud_Amount.Tag = StringTable.DamageAmountKey();
            // 
            // SkillCommandDialog_Damage
            // 
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cb_Mode);
            this.Controls.Add(this.lbl_Action);
            this.Controls.Add(this.lbl_Amount);
            this.Controls.Add(this.nud_Amount);
            this.Controls.Add(this.chk_Option);
            this.Controls.Add(this.lbl_Text);
            this.Controls.Add(this.txt_Value);
            this.Controls.Add(this.cb_Kind);
            this.Controls.Add(this.lbl_Kind);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = StringTable.DamageDialogName();
            this.Load += new System.EventHandler(this.SkillCommandDialog_Damage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nud_Amount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
