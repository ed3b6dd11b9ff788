using Dialogs;
using Localization;

namespace Creator {
    partial class SkillCommandDialog {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cb_Skill_Action;
        private System.Windows.Forms.Label lbl_Action;
        private NumericInput gb_Animation;
        private System.Windows.Forms.Label lbl_Time;
        private System.Windows.Forms.ComboBox nud_Type;
        private System.Windows.Forms.Label lbl_Type;
        private System.Windows.Forms.ComboBox gb_FollowId;
        private System.Windows.Forms.Label lbl_FollowId;
        private System.Windows.Forms.GroupBox gb_Command;
        private System.Windows.Forms.ComboBox nud_AnimationId;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Edit;
        private System.Windows.Forms.Label lbl_TargetType;
        private System.Windows.Forms.ComboBox nud_TargetType;
        private NumericInput nud_SummonCount;
        private System.Windows.Forms.Label lbl_Summon;
        private System.Windows.Forms.GroupBox gb_Summon;
        private System.Windows.Forms.CheckBox chk_Summon;
        private System.Windows.Forms.ComboBox nud_Next_Type;
        private System.Windows.Forms.Label lbl_AnimationId;
        private System.Windows.Forms.CheckBox chk_StopOnDone;
        private System.Windows.Forms.GroupBox gb_Target;
        private System.Windows.Forms.GroupBox gb_TargetSelect;
        private System.Windows.Forms.GroupBox gb_Next;
        private System.Windows.Forms.Label lbl_Next;
        private NumericInput nud_Next;
        private System.Windows.Forms.ComboBox ndParticleVectors;
        private System.Windows.Forms.Label lbl_ParticleVectors;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkillCommandDialog));
            this.cb_Skill_Action = new System.Windows.Forms.ComboBox();
            this.lbl_Action = new System.Windows.Forms.Label();
            this.lbl_Time = new System.Windows.Forms.Label();
            this.nud_Type = new System.Windows.Forms.ComboBox();
            this.lbl_Type = new System.Windows.Forms.Label();
            this.gb_FollowId = new System.Windows.Forms.ComboBox();
            this.lbl_FollowId = new System.Windows.Forms.Label();
            this.gb_Command = new System.Windows.Forms.GroupBox();
            this.ndParticleVectors = new System.Windows.Forms.ComboBox();
            this.lbl_ParticleVectors = new System.Windows.Forms.Label();
            this.btn_Edit = new System.Windows.Forms.Button();
            this.chk_StopOnDone = new System.Windows.Forms.CheckBox();
            this.nud_Next_Type = new System.Windows.Forms.ComboBox();
            this.nud_AnimationId = new System.Windows.Forms.ComboBox();
            this.lbl_AnimationId = new System.Windows.Forms.Label();
            this.gb_Animation = new NumericInput();
            this.lbl_TargetType = new System.Windows.Forms.Label();
            this.nud_TargetType = new System.Windows.Forms.ComboBox();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.lbl_Summon = new System.Windows.Forms.Label();
            this.gb_Summon = new System.Windows.Forms.GroupBox();
            this.chk_Summon = new System.Windows.Forms.CheckBox();
            this.nud_SummonCount = new NumericInput();
            this.gb_Target = new System.Windows.Forms.GroupBox();
            this.gb_TargetSelect = new System.Windows.Forms.GroupBox();
            this.gb_Next = new System.Windows.Forms.GroupBox();
            this.lbl_Next = new System.Windows.Forms.Label();
            this.nud_Next = new NumericInput();
            this.gb_Command.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gb_Animation)).BeginInit();
            this.gb_Summon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_SummonCount)).BeginInit();
            this.gb_Target.SuspendLayout();
            this.gb_TargetSelect.SuspendLayout();
            this.gb_Next.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Next)).BeginInit();
            this.SuspendLayout();
            // 
            // cb_Skill_Action
            // 
            this.cb_Skill_Action.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Skill_Action.FormattingEnabled = true;
            this.cb_Skill_Action.Items.AddRange(new object[] {
            resources.GetString(StringTable.SkillActionItem0()),
            resources.GetString(StringTable.SkillActionItem1()),
            resources.GetString(StringTable.SkillActionItem2()),
            resources.GetString(StringTable.SkillActionItem3()),
            resources.GetString(StringTable.SkillActionItem4()),
            resources.GetString(StringTable.SkillActionItem5()),
            resources.GetString(StringTable.SkillActionItem6())});
            resources.ApplyResources(this.cb_Skill_Action, StringTable.SkillActionComboName());
            this.cb_Skill_Action.Name = StringTable.SkillActionComboName();
            this.cb_Skill_Action.Tag = StringTable.mwa();
            // 
            // lbl_Action
            // 
            resources.ApplyResources(this.lbl_Action, StringTable.ActionLabelName());
            this.lbl_Action.Name = StringTable.ActionLabelName();
            // 
            // lbl_Time
            // 
            resources.ApplyResources(this.lbl_Time, StringTable.TimeLabelName());
            this.lbl_Time.Name = StringTable.TimeLabelName();
            // 
            // nud_Type
            // 
            this.nud_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nud_Type.FormattingEnabled = true;
            this.nud_Type.Items.AddRange(new object[] {
            resources.GetString(StringTable.TargetKindItem0()),
            resources.GetString(StringTable.TargetKindItem1()),
            resources.GetString(StringTable.TargetKindItem2()),
            resources.GetString(StringTable.TargetKindItem3()),
            resources.GetString(StringTable.TargetKindItem4())});
            resources.ApplyResources(this.nud_Type, StringTable.TargetKindComboName());
            this.nud_Type.Name = StringTable.TargetKindComboName();
            this.nud_Type.Tag = StringTable.TargetKindKey();
            this.nud_Type.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // lbl_Type
            // 
            resources.ApplyResources(this.lbl_Type, StringTable.IntensityLabelName());
            this.lbl_Type.Name = StringTable.IntensityLabelName();
            // 
            // gb_FollowId
            // 
            this.gb_FollowId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gb_FollowId.FormattingEnabled = true;
            this.gb_FollowId.Items.AddRange(new object[] {
            resources.GetString(StringTable.FollowIdItem0()),
            resources.GetString(StringTable.FollowIdItem1()),
            resources.GetString(StringTable.FollowIdItem2()),
            resources.GetString(StringTable.FollowIdItem3()),
            resources.GetString(StringTable.FollowIdItem4()),
            resources.GetString(StringTable.FollowIdItem5()),
            resources.GetString(StringTable.FollowIdItem6()),
            resources.GetString(StringTable.FollowIdItem7())});
            resources.ApplyResources(this.gb_FollowId, StringTable.FollowIdComboName());
            this.gb_FollowId.Name = StringTable.FollowIdComboName();
            this.gb_FollowId.Tag = StringTable.FollowIdKey();
            // 
            // lbl_FollowId
            // 
            resources.ApplyResources(this.lbl_FollowId, StringTable.ScaleLabelName());
            this.lbl_FollowId.Name = StringTable.ScaleLabelName();
            this.lbl_FollowId.Tag = "";
            // 
            // gb_Command
            // 
            this.gb_Command.Controls.Add(this.ndParticleVectors);
            this.gb_Command.Controls.Add(this.lbl_ParticleVectors);
            this.gb_Command.Controls.Add(this.btn_Edit);
            this.gb_Command.Controls.Add(this.lbl_Action);
            this.gb_Command.Controls.Add(this.chk_StopOnDone);
            this.gb_Command.Controls.Add(this.cb_Skill_Action);
            this.gb_Command.Controls.Add(this.nud_Next_Type);
            this.gb_Command.Controls.Add(this.nud_AnimationId);
            this.gb_Command.Controls.Add(this.lbl_AnimationId);
            this.gb_Command.Controls.Add(this.lbl_Time);
            this.gb_Command.Controls.Add(this.gb_Animation);
            resources.ApplyResources(this.gb_Command, StringTable.GroupBoxName());
            this.gb_Command.Name = StringTable.GroupBoxName();
            this.gb_Command.TabStop = false;
            // 
            // ndParticleVectors
            // 
            this.ndParticleVectors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ndParticleVectors.FormattingEnabled = true;
            this.ndParticleVectors.Items.AddRange(new object[] {
            resources.GetString(StringTable.ParticleVectorsItem0()),
            resources.GetString(StringTable.ParticleVectorsItem1())});
            resources.ApplyResources(this.ndParticleVectors, StringTable.ParticleVectorsComboName());
            this.ndParticleVectors.Name = StringTable.ParticleVectorsComboName();
            this.ndParticleVectors.Tag = StringTable.ParticleVectorsKey();
            // 
            // lbl_ParticleVectors
            // 
            resources.ApplyResources(this.lbl_ParticleVectors, StringTable.ParticleVectorsLabelName());
            this.lbl_ParticleVectors.Name = StringTable.ParticleVectorsLabelName();
            this.lbl_ParticleVectors.Tag = "";
            // 
            // btn_Edit
            // 
            resources.ApplyResources(this.btn_Edit, StringTable.EditButtonName());
            this.btn_Edit.Name = StringTable.EditButtonName();
            this.btn_Edit.UseVisualStyleBackColor = true;
            this.btn_Edit.Click += new System.EventHandler(this.ComboBox_Skill_Action_SelectedIndexChanged);
            // 
            // chk_StopOnDone
            // 
            resources.ApplyResources(this.chk_StopOnDone, StringTable.StopOnDoneCheckName());
            this.chk_StopOnDone.Name = StringTable.StopOnDoneCheckName();
            this.chk_StopOnDone.Tag = StringTable.StopOnDoneKey();
            this.chk_StopOnDone.UseVisualStyleBackColor = true;
            this.chk_StopOnDone.CheckedChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // nud_Next_Type
            // 
            this.nud_Next_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nud_Next_Type.FormattingEnabled = true;
            this.nud_Next_Type.Items.AddRange(new object[] {
            resources.GetString(StringTable.NextTypeItem0()),
            resources.GetString(StringTable.NextTypeItem1()),
            resources.GetString(StringTable.NextTypeItem2())});
            resources.ApplyResources(this.nud_Next_Type, StringTable.NextTypeComboName());
            this.nud_Next_Type.Name = StringTable.NextTypeComboName();
            this.nud_Next_Type.Tag = StringTable.NextTypeKey();
            this.nud_Next_Type.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // nud_AnimationId
            // 
            this.nud_AnimationId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nud_AnimationId.FormattingEnabled = true;
            resources.ApplyResources(this.nud_AnimationId, StringTable.AnimationComboName());
            this.nud_AnimationId.Name = StringTable.AnimationComboName();
            this.nud_AnimationId.Tag = StringTable.AnimationIdKey();
            this.nud_AnimationId.SelectedIndexChanged += new System.EventHandler(this.Animation_SkillCommand_SelectedIndexChanged);
            // 
            // lbl_AnimationId
            // 
            resources.ApplyResources(this.lbl_AnimationId, StringTable.DurationLabelName());
            this.lbl_AnimationId.Name = StringTable.DurationLabelName();
            this.lbl_AnimationId.Tag = "";
            // 
            // gb_Animation
            // 
            this.gb_Animation.DecimalPlaces = 2;
            this.gb_Animation.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.gb_Animation, StringTable.AnimationValueInputName());
            this.gb_Animation.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.gb_Animation.Name = StringTable.AnimationValueInputName();
            this.gb_Animation.Tag = StringTable.AnimationValueKey();
            // 
            // lbl_TargetType
            // 
            resources.ApplyResources(this.lbl_TargetType, StringTable.TargetTypeLabelName());
            this.lbl_TargetType.Name = StringTable.TargetTypeLabelName();
            // 
            // nud_TargetType
            // 
            this.nud_TargetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nud_TargetType.FormattingEnabled = true;
            this.nud_TargetType.Items.AddRange(new object[] {
            resources.GetString(StringTable.TargetTypeItem0()),
            resources.GetString(StringTable.TargetTypeItem1()),
            resources.GetString(StringTable.TargetTypeItem2())});
            resources.ApplyResources(this.nud_TargetType, StringTable.TargetTypeComboName());
            this.nud_TargetType.Name = StringTable.TargetTypeComboName();
            this.nud_TargetType.Tag = StringTable.TargetTypeKey();
            this.nud_TargetType.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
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
            // lbl_Summon
            // 
            resources.ApplyResources(this.lbl_Summon, StringTable.SummonLabelName());
            this.lbl_Summon.Name = StringTable.SummonLabelName();
            // 
            // gb_Summon
            // 
            this.gb_Summon.Controls.Add(this.lbl_Summon);
            this.gb_Summon.Controls.Add(this.chk_Summon);
            this.gb_Summon.Controls.Add(this.nud_SummonCount);
            resources.ApplyResources(this.gb_Summon, StringTable.SummonGroupName());
            this.gb_Summon.Name = StringTable.SummonGroupName();
            this.gb_Summon.TabStop = false;
            // 
            // chk_Summon
            // 
            resources.ApplyResources(this.chk_Summon, StringTable.SummonCheckName());
            this.chk_Summon.Name = StringTable.SummonCheckName();
            this.chk_Summon.Tag = StringTable.SummonFlagKey();
            this.chk_Summon.UseVisualStyleBackColor = true;
            // 
            // nud_SummonCount
            // 
            resources.ApplyResources(this.nud_SummonCount, StringTable.SummonCountInputName());
            this.nud_SummonCount.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nud_SummonCount.Name = StringTable.SummonCountInputName();
            this.nud_SummonCount.Tag = StringTable.SummonCountKey();
            // 
            // gb_Target
            // 
            this.gb_Target.Controls.Add(this.lbl_Type);
            this.gb_Target.Controls.Add(this.nud_Type);
            this.gb_Target.Controls.Add(this.gb_Summon);
            this.gb_Target.Controls.Add(this.lbl_FollowId);
            this.gb_Target.Controls.Add(this.gb_FollowId);
            resources.ApplyResources(this.gb_Target, StringTable.TargetGroupName());
            this.gb_Target.Name = StringTable.TargetGroupName();
            this.gb_Target.TabStop = false;
            // 
            // gb_TargetSelect
            // 
            this.gb_TargetSelect.Controls.Add(this.gb_Next);
            this.gb_TargetSelect.Controls.Add(this.lbl_TargetType);
            this.gb_TargetSelect.Controls.Add(this.nud_TargetType);
            resources.ApplyResources(this.gb_TargetSelect, StringTable.TargetSelectGroupName());
            this.gb_TargetSelect.Name = StringTable.TargetSelectGroupName();
            this.gb_TargetSelect.TabStop = false;
            // 
            // gb_Next
            // 
            this.gb_Next.Controls.Add(this.lbl_Next);
            this.gb_Next.Controls.Add(this.nud_Next);
            resources.ApplyResources(this.gb_Next, StringTable.NextGroupName());
            this.gb_Next.Name = StringTable.NextGroupName();
            this.gb_Next.TabStop = false;
            // 
            // lbl_Next
            // 
            resources.ApplyResources(this.lbl_Next, StringTable.NextLabelName());
            this.lbl_Next.Name = StringTable.NextLabelName();
            // 
            // nud_Next
            // 
            resources.ApplyResources(this.nud_Next, StringTable.NextValueInputName());
            this.nud_Next.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nud_Next.Name = StringTable.NextValueInputName();
            this.nud_Next.Tag = StringTable.NextValueKey();
            // 
            // SkillCommandDialog
            // 
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_TargetSelect);
            this.Controls.Add(this.gb_Target);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.gb_Command);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = StringTable.SkillCommandDialogName();
            this.Load += new System.EventHandler(this.SkillCommandDialog_Load);
            this.gb_Command.ResumeLayout(false);
            this.gb_Command.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gb_Animation)).EndInit();
            this.gb_Summon.ResumeLayout(false);
            this.gb_Summon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_SummonCount)).EndInit();
            this.gb_Target.ResumeLayout(false);
            this.gb_Target.PerformLayout();
            this.gb_TargetSelect.ResumeLayout(false);
            this.gb_TargetSelect.PerformLayout();
            this.gb_Next.ResumeLayout(false);
            this.gb_Next.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Next)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
