namespace Creator
{
    partial class SkillCommandDialog_Knockback
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkillCommandDialog_Knockback));
			this.knockbackSpeedLabel = new System.Windows.Forms.Label();
			this.knockbackSpeedNumeric = new Dialogs.NumericInput();
			this.directionMagnitudeGroup = new System.Windows.Forms.GroupBox();
			this.coordinateRadioButton2 = new System.Windows.Forms.RadioButton();
			this.coordinateCombo = new System.Windows.Forms.ComboBox();
			this.coordinateSetButton = new System.Windows.Forms.Button();
			this.localCoordinatesRadioButton = new System.Windows.Forms.RadioButton();
			this.directionMagnitudeNumeric = new Dialogs.NumericInput();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.knockbackHeightGroup = new System.Windows.Forms.GroupBox();
			this.knockbackHeightNumeric = new Dialogs.NumericInput();
			this.knockbackHeightAbsoluteRadioButton = new System.Windows.Forms.RadioButton();
			this.knockbackHeightRelativeRadioButton = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.knockbackSpeedNumeric)).BeginInit();
			this.directionMagnitudeGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.directionMagnitudeNumeric)).BeginInit();
			this.knockbackHeightGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.knockbackHeightNumeric)).BeginInit();
			this.SuspendLayout();
			// 
			// knockbackSpeedLabel
			// 
			resources.ApplyResources(this.knockbackSpeedLabel, "knockbackSpeedLabel");
			this.knockbackSpeedLabel.Name = "knockbackSpeedLabel";
			// 
			// knockbackSpeedNumeric
			// 
			resources.ApplyResources(this.knockbackSpeedNumeric, "knockbackSpeedNumeric");
			this.knockbackSpeedNumeric.DecimalPlaces = 1;
			this.knockbackSpeedNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.knockbackSpeedNumeric.Maximum = new decimal(new int[] {
            65534,
            0,
            0,
            0});
			this.knockbackSpeedNumeric.Minimum = new decimal(new int[] {
            65534,
            0,
            0,
            -2147483648});
			this.knockbackSpeedNumeric.Name = "knockbackSpeedNumeric";
			this.knockbackSpeedNumeric.Tag = Localization.StringTable.GetString227();
			// 
			// directionMagnitudeGroup
			// 
			resources.ApplyResources(this.directionMagnitudeGroup, "directionMagnitudeGroup");
			this.directionMagnitudeGroup.Controls.Add(this.coordinateRadioButton2);
			this.directionMagnitudeGroup.Controls.Add(this.coordinateCombo);
			this.directionMagnitudeGroup.Controls.Add(this.coordinateSetButton);
			this.directionMagnitudeGroup.Controls.Add(this.localCoordinatesRadioButton);
			this.directionMagnitudeGroup.Controls.Add(this.directionMagnitudeNumeric);
			this.directionMagnitudeGroup.Name = "directionMagnitudeGroup";
			this.directionMagnitudeGroup.TabStop = false;
			// 
			// coordinateRadioButton2
			// 
			resources.ApplyResources(this.coordinateRadioButton2, "coordinateRadioButton2");
			this.coordinateRadioButton2.Name = "coordinateRadioButton2";
			this.coordinateRadioButton2.Tag = Localization.StringTable.ValueTypeVariableTag();
			this.coordinateRadioButton2.UseVisualStyleBackColor = true;
			this.coordinateRadioButton2.CheckedChanged += new System.EventHandler(this.Event_CheckBox_CheckChange);
			// 
			// coordinateCombo
			// 
			resources.ApplyResources(this.coordinateCombo, "coordinateCombo");
			this.coordinateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coordinateCombo.FormattingEnabled = true;
			this.coordinateCombo.Name = "coordinateCombo";
			this.coordinateCombo.Tag = Localization.StringTable.GetString178();
			this.coordinateCombo.SelectedIndexChanged += new System.EventHandler(this.coordinateCombo_SelectedIndexChanged);
			// 
			// coordinateSetButton
			// 
			resources.ApplyResources(this.coordinateSetButton, "coordinateSetButton");
			this.coordinateSetButton.Name = "coordinateSetButton";
			this.coordinateSetButton.UseVisualStyleBackColor = true;
			this.coordinateSetButton.Click += new System.EventHandler(this.Button_Click_3);
			// 
			// localCoordinatesRadioButton
			// 
			resources.ApplyResources(this.localCoordinatesRadioButton, "localCoordinatesRadioButton");
			this.localCoordinatesRadioButton.Checked = true;
			this.localCoordinatesRadioButton.Name = "localCoordinatesRadioButton";
			this.localCoordinatesRadioButton.TabStop = true;
			this.localCoordinatesRadioButton.Tag = Localization.StringTable.NumberRadioTag();
			this.localCoordinatesRadioButton.UseVisualStyleBackColor = true;
			this.localCoordinatesRadioButton.CheckedChanged += new System.EventHandler(this.Event_CheckBox_CheckChange);
			// 
			// directionMagnitudeNumeric
			// 
			resources.ApplyResources(this.directionMagnitudeNumeric, "directionMagnitudeNumeric");
			this.directionMagnitudeNumeric.DecimalPlaces = 2;
			this.directionMagnitudeNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.directionMagnitudeNumeric.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.directionMagnitudeNumeric.Minimum = new decimal(new int[] {
            65535,
            0,
            0,
            -2147483648});
			this.directionMagnitudeNumeric.Name = "directionMagnitudeNumeric";
			this.directionMagnitudeNumeric.Tag = Localization.StringTable.ohl();
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.AddCommandToList_dash_btn_Click);
			// 
			// knockbackHeightGroup
			// 
			resources.ApplyResources(this.knockbackHeightGroup, "knockbackHeightGroup");
			this.knockbackHeightGroup.Controls.Add(this.knockbackHeightNumeric);
			this.knockbackHeightGroup.Controls.Add(this.knockbackHeightAbsoluteRadioButton);
			this.knockbackHeightGroup.Controls.Add(this.knockbackHeightRelativeRadioButton);
			this.knockbackHeightGroup.Name = "knockbackHeightGroup";
			this.knockbackHeightGroup.TabStop = false;
			// 
			// knockbackHeightNumeric
			// 
			resources.ApplyResources(this.knockbackHeightNumeric, "knockbackHeightNumeric");
			this.knockbackHeightNumeric.Maximum = new decimal(new int[] {
            65534,
            0,
            0,
            0});
			this.knockbackHeightNumeric.Minimum = new decimal(new int[] {
            65534,
            0,
            0,
            -2147483648});
			this.knockbackHeightNumeric.Name = "knockbackHeightNumeric";
			this.knockbackHeightNumeric.Tag = Localization.StringTable.ohy();
			// 
			// knockbackHeightAbsoluteRadioButton
			// 
			resources.ApplyResources(this.knockbackHeightAbsoluteRadioButton, "knockbackHeightAbsoluteRadioButton");
			this.knockbackHeightAbsoluteRadioButton.Name = "knockbackHeightAbsoluteRadioButton";
			this.knockbackHeightAbsoluteRadioButton.TabStop = true;
			this.knockbackHeightAbsoluteRadioButton.Tag = Localization.StringTable.KnockbackAbsoluteTag();
			this.knockbackHeightAbsoluteRadioButton.UseVisualStyleBackColor = true;
			this.knockbackHeightAbsoluteRadioButton.CheckedChanged += new System.EventHandler(this.Event_CheckBox_CheckChange);
			// 
			// knockbackHeightRelativeRadioButton
			// 
			resources.ApplyResources(this.knockbackHeightRelativeRadioButton, "knockbackHeightRelativeRadioButton");
			this.knockbackHeightRelativeRadioButton.Name = "knockbackHeightRelativeRadioButton";
			this.knockbackHeightRelativeRadioButton.TabStop = true;
			this.knockbackHeightRelativeRadioButton.Tag = Localization.StringTable.KnockbackRelativeTag();
			this.knockbackHeightRelativeRadioButton.UseCompatibleTextRendering = true;
			this.knockbackHeightRelativeRadioButton.UseVisualStyleBackColor = true;
			// 
			// SkillCommandDialog_Knockback
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.knockbackHeightGroup);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.knockbackSpeedLabel);
			this.Controls.Add(this.knockbackSpeedNumeric);
			this.Controls.Add(this.directionMagnitudeGroup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SkillCommandDialog_Knockback";
			this.Load += new System.EventHandler(this.Skill_Command_Knockback_dashDialogOpening);
			((System.ComponentModel.ISupportInitialize)(this.knockbackSpeedNumeric)).EndInit();
			this.directionMagnitudeGroup.ResumeLayout(false);
			this.directionMagnitudeGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.directionMagnitudeNumeric)).EndInit();
			this.knockbackHeightGroup.ResumeLayout(false);
			this.knockbackHeightGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.knockbackHeightNumeric)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }


		private System.Windows.Forms.Label knockbackSpeedLabel;
		private Dialogs.NumericInput knockbackSpeedNumeric;
		private System.Windows.Forms.GroupBox directionMagnitudeGroup;

		private System.Windows.Forms.RadioButton localCoordinatesRadioButton;

		private Dialogs.NumericInput directionMagnitudeNumeric;

		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.RadioButton coordinateRadioButton2;
		private System.Windows.Forms.ComboBox coordinateCombo;
		private System.Windows.Forms.Button coordinateSetButton;
        #endregion
        private System.Windows.Forms.GroupBox knockbackHeightGroup;
        private Dialogs.NumericInput knockbackHeightNumeric;
        private System.Windows.Forms.RadioButton knockbackHeightAbsoluteRadioButton;
        private System.Windows.Forms.RadioButton knockbackHeightRelativeRadioButton;
    }
}
