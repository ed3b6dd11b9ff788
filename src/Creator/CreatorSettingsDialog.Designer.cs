namespace Creator
{
	partial class CreatorSettingsDialog
	{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreatorSettingsDialog));
			this.settingsList = new System.Windows.Forms.ListView();
			this.settingsModels = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.asf = new System.Windows.Forms.Label();
			this.useAutoSaving = new System.Windows.Forms.CheckBox();
			this.autoSavingDelay = new System.Windows.Forms.NumericUpDown();
			this.lsdg = new System.Windows.Forms.Label();
			this.settingsAudio = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.useDatabaseCaching = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.settingsEditor = new System.Windows.Forms.Panel();
			this.keepEditorPersonalSettings = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.settingsModels.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.autoSavingDelay)).BeginInit();
			this.settingsAudio.SuspendLayout();
			this.settingsEditor.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.settingsList, "settingsList");
			this.settingsList.FullRowSelect = true;
			this.settingsList.HideSelection = false;
			this.settingsList.MultiSelect = false;
			this.settingsList.Name = "settingsList";
			this.settingsList.UseCompatibleStateImageBehavior = false;
			this.settingsList.SelectedIndexChanged += new System.EventHandler(this.OnSettingListSelect);
			resources.ApplyResources(this.settingsModels, "settingsModels");
			this.settingsModels.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.settingsModels.Controls.Add(this.label1);
			this.settingsModels.Controls.Add(this.asf);
			this.settingsModels.Controls.Add(this.useAutoSaving);
			this.settingsModels.Controls.Add(this.autoSavingDelay);
			this.settingsModels.Controls.Add(this.lsdg);
			this.settingsModels.Name = "settingsModels";
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.asf, "asf");
			this.asf.Name = "asf";
			resources.ApplyResources(this.useAutoSaving, "useAutoSaving");
			this.useAutoSaving.Name = "useAutoSaving";
			this.useAutoSaving.UseVisualStyleBackColor = true;
			this.useAutoSaving.CheckedChanged += new System.EventHandler(this.OnAutoSavingCheckChange);
			resources.ApplyResources(this.autoSavingDelay, "autoSavingDelay");
			this.autoSavingDelay.Maximum = new decimal(new int[] {
            720,
            0,
            0,
            0});
			this.autoSavingDelay.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.autoSavingDelay.Name = "autoSavingDelay";
			this.autoSavingDelay.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			resources.ApplyResources(this.lsdg, "lsdg");
			this.lsdg.Name = "lsdg";
			resources.ApplyResources(this.settingsAudio, "settingsAudio");
			this.settingsAudio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.settingsAudio.Controls.Add(this.label6);
			this.settingsAudio.Controls.Add(this.useDatabaseCaching);
			this.settingsAudio.Controls.Add(this.label2);
			this.settingsAudio.Name = "settingsAudio";
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			resources.ApplyResources(this.useDatabaseCaching, "useDatabaseCaching");
			this.useDatabaseCaching.Name = "useDatabaseCaching";
			this.useDatabaseCaching.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.buttonSave, "buttonSave");
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.OnSave);
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.OnClose);
			resources.ApplyResources(this.settingsEditor, "settingsEditor");
			this.settingsEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.settingsEditor.Controls.Add(this.keepEditorPersonalSettings);
			this.settingsEditor.Controls.Add(this.label5);
			this.settingsEditor.Name = "settingsEditor";
			resources.ApplyResources(this.keepEditorPersonalSettings, "keepEditorPersonalSettings");
			this.keepEditorPersonalSettings.Name = "keepEditorPersonalSettings";
			this.keepEditorPersonalSettings.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.settingsList);
			this.Controls.Add(this.settingsEditor);
			this.Controls.Add(this.settingsModels);
			this.Controls.Add(this.settingsAudio);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "CreatorSettingsDialog";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.OnLoad);
			this.settingsModels.ResumeLayout(false);
			this.settingsModels.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.autoSavingDelay)).EndInit();
			this.settingsAudio.ResumeLayout(false);
			this.settingsAudio.PerformLayout();
			this.settingsEditor.ResumeLayout(false);
			this.settingsEditor.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel selectedSettings;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView settingsList;
		private System.Windows.Forms.Panel settingsModels;
		private System.Windows.Forms.NumericUpDown autoSavingDelay;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label asf;
		private System.Windows.Forms.CheckBox useAutoSaving;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Panel settingsAudio;
		private System.Windows.Forms.CheckBox useDatabaseCaching;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lsdg;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Panel settingsEditor;
		private System.Windows.Forms.CheckBox keepEditorPersonalSettings;
		private System.Windows.Forms.Label label5;
	}
}
