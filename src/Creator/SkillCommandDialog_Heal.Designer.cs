namespace Creator
{
    partial class SkillCommandDialog_Heal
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkillCommandDialog_Heal));
			this.healValueLabel = new System.Windows.Forms.Label();
			this.healValueNumeric = new Dialogs.NumericInput();
			this.originalHealthCheck = new System.Windows.Forms.CheckBox();
			this.healValueUnitLabel = new System.Windows.Forms.Label();
			this.healValueBox = new System.Windows.Forms.TextBox();
			this.healType = new System.Windows.Forms.ComboBox();
			this.unitFlagLabel = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.healValueNumeric)).BeginInit();
			this.SuspendLayout();
			// 
			// healValueLabel
			// 
			resources.ApplyResources(this.healValueLabel, "healValueLabel");
			this.healValueLabel.Name = "healValueLabel";
			// 
			// healValueNumeric
			// 
			this.healValueNumeric.DecimalPlaces = 2;
			this.healValueNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			resources.ApplyResources(this.healValueNumeric, "healValueNumeric");
			this.healValueNumeric.Name = "healValueNumeric";
			this.healValueNumeric.Tag = Localization.StringTable.ohg();
			// 
			// originalHealthCheck
			// 
			resources.ApplyResources(this.originalHealthCheck, "originalHealthCheck");
			this.originalHealthCheck.Name = "originalHealthCheck";
			this.originalHealthCheck.Tag = Localization.StringTable.oha();
			this.originalHealthCheck.UseVisualStyleBackColor = true;
			// 
			// healValueUnitLabel
			// 
			resources.ApplyResources(this.healValueUnitLabel, "healValueUnitLabel");
			this.healValueUnitLabel.Name = "healValueUnitLabel";
			// 
			// healValueBox
			// 
			resources.ApplyResources(this.healValueBox, "healValueBox");
			this.healValueBox.Name = "healValueBox";
			this.healValueBox.Tag = Localization.StringTable.ohr();
			// 
			// healType
			// 
			this.healType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.healType.FormattingEnabled = true;
			this.healType.Items.AddRange(new object[] {
            resources.GetString("healType.Items"),
            resources.GetString("healType.Items1")});
			resources.ApplyResources(this.healType, "healType");
			this.healType.Name = "healType";
			this.healType.Tag = Localization.StringTable.ohv();
			// 
			// unitFlagLabel
			// 
			resources.ApplyResources(this.unitFlagLabel, "unitFlagLabel");
			this.unitFlagLabel.Name = "unitFlagLabel";
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// addButton
			// 
			resources.ApplyResources(this.addButton, "addButton");
			this.addButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.addButton.Name = "addButton";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.AddCommandToList_dash_btn_Click);
			// 
			// SkillCommandDialog_Heal
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.healValueLabel);
			this.Controls.Add(this.healValueNumeric);
			this.Controls.Add(this.originalHealthCheck);
			this.Controls.Add(this.healValueUnitLabel);
			this.Controls.Add(this.healValueBox);
			this.Controls.Add(this.healType);
			this.Controls.Add(this.unitFlagLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.addButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SkillCommandDialog_Heal";
			this.Load += new System.EventHandler(this.Skill_Command_Heal_dashDialogOpening);
			((System.ComponentModel.ISupportInitialize)(this.healValueNumeric)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }


		private System.Windows.Forms.Label healValueLabel;



		private Dialogs.NumericInput healValueNumeric;

		private System.Windows.Forms.CheckBox originalHealthCheck;

		private System.Windows.Forms.Label healValueUnitLabel;
		private System.Windows.Forms.TextBox healValueBox;
		private System.Windows.Forms.ComboBox healType;
		private System.Windows.Forms.Label unitFlagLabel;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button addButton;

        #endregion
    }
}
