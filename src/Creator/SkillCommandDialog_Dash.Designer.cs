namespace Creator
{
    partial class SkillCommandDialog_Dash
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkillCommandDialog_Dash));
			this.localCoordinatesCheck = new System.Windows.Forms.RadioButton();
			this.directionMagnitudeNumeric = new Dialogs.NumericInput();
			this.directionMagnitudeGroup = new System.Windows.Forms.GroupBox();
			this.coordinateRadioButton2 = new System.Windows.Forms.RadioButton();
			this.coordinateCombo = new System.Windows.Forms.ComboBox();
			this.coordinateSetButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.groundAccelNumeric = new Dialogs.NumericInput();
			this.groundAccelLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.directionMagnitudeNumeric)).BeginInit();
			this.directionMagnitudeGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groundAccelNumeric)).BeginInit();
			this.SuspendLayout();
			// 
			// localCoordinatesCheck
			// 
			resources.ApplyResources(this.localCoordinatesCheck, "localCoordinatesCheck");
			this.localCoordinatesCheck.Checked = true;
			this.localCoordinatesCheck.Name = "localCoordinatesCheck";
			this.localCoordinatesCheck.TabStop = true;
			this.localCoordinatesCheck.Tag = Localization.StringTable.NumberRadioTag();
			this.localCoordinatesCheck.UseVisualStyleBackColor = true;
			this.localCoordinatesCheck.CheckedChanged += new System.EventHandler(this.Event_CheckBox_CheckChange);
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
			// directionMagnitudeGroup
			// 
			resources.ApplyResources(this.directionMagnitudeGroup, "directionMagnitudeGroup");
			this.directionMagnitudeGroup.Controls.Add(this.coordinateRadioButton2);
			this.directionMagnitudeGroup.Controls.Add(this.coordinateCombo);
			this.directionMagnitudeGroup.Controls.Add(this.coordinateSetButton);
			this.directionMagnitudeGroup.Controls.Add(this.localCoordinatesCheck);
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
			// groundAccelNumeric
			// 
			resources.ApplyResources(this.groundAccelNumeric, "groundAccelNumeric");
			this.groundAccelNumeric.DecimalPlaces = 1;
			this.groundAccelNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.groundAccelNumeric.Maximum = new decimal(new int[] {
            65534,
            0,
            0,
            0});
			this.groundAccelNumeric.Minimum = new decimal(new int[] {
            65534,
            0,
            0,
            -2147483648});
			this.groundAccelNumeric.Name = "groundAccelNumeric";
			this.groundAccelNumeric.Tag = Localization.StringTable.GetString227();
			// 
			// groundAccelLabel
			// 
			resources.ApplyResources(this.groundAccelLabel, "groundAccelLabel");
			this.groundAccelLabel.Name = "groundAccelLabel";
			// 
			// SkillCommandDialog_Dash
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groundAccelLabel);
			this.Controls.Add(this.groundAccelNumeric);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.directionMagnitudeGroup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SkillCommandDialog_Dash";
			this.Load += new System.EventHandler(this.Skill_Command_Dash_dashDialogOpening);
			((System.ComponentModel.ISupportInitialize)(this.directionMagnitudeNumeric)).EndInit();
			this.directionMagnitudeGroup.ResumeLayout(false);
			this.directionMagnitudeGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groundAccelNumeric)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }


		private System.Windows.Forms.RadioButton localCoordinatesCheck;

		private Dialogs.NumericInput directionMagnitudeNumeric;

		private System.Windows.Forms.GroupBox directionMagnitudeGroup;

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.RadioButton coordinateRadioButton2;
		private System.Windows.Forms.ComboBox coordinateCombo;
		private System.Windows.Forms.Button coordinateSetButton;

        #endregion
        private Dialogs.NumericInput groundAccelNumeric;
        private System.Windows.Forms.Label groundAccelLabel;
    }
}
