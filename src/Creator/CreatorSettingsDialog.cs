/*
 * Edits four application settings: OnLoad copies them from Settings.Default into the controls, and
 * OnSave writes them back and persists them, while Close discards edits. Each category list item
 * carries its panel in Tag; selecting one hides the previous panel and shows that one. The delay
 * box is enabled only while auto-saving is checked.
 */
namespace Creator
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using Creator.Properties;

	using ScintillaNET;

	public partial class CreatorSettingsDialog : Form
	{
		public CreatorSettingsDialog()
		{
			this.InitializeComponent();

			this.settingsList.View = View.List;

			// Tag links each item to its panel for OnSettingListSelect; items appear in this call
			// order.
			this.add(Localization.StringTable.ModelsCategoryName(), this.settingsModels);
			this.add(Localization.StringTable.AudioCategoryName(), this.settingsAudio);
			this.add(Localization.StringTable.EditorCategoryName(), this.settingsEditor);
		}

		private void OnLoad(object sender, EventArgs e)
		{
			this.useAutoSaving.Checked = Settings.Default.UseAutoSaving;
			this.autoSavingDelay.Value = Settings.Default.AutoSavingDelay;

			this.useDatabaseCaching.Checked = Settings.Default.UseDatabaseCaching;

			this.keepEditorPersonalSettings.Checked = Settings.Default.KeepEditorPersonalSettings;

			// Needed because assigning Checked above raises CheckedChanged only when the value
			// actually changes.
			this.autoSavingDelay.Enabled = this.useAutoSaving.Checked;
		}

		public void ShowSettingsDialog()
		{
			base.ShowDialog();
		}

		private void OnSettingListSelect(object sender, EventArgs e)
		{
			// Deselecting also raises this event with no selection; returning keeps the current
			// panel shown.
			var selectedItem = this.settingsList.SelectedItems.Count == 1 ? this.settingsList.SelectedItems[0] : null;

			if (selectedItem == null)
			{
				return;
			}

			if (this.selectedSettings != null)
			{
				this.selectedSettings.Visible = false;
			}

			this.selectedSettings = selectedItem.Tag as Panel;

			this.selectedSettings.Enabled = true;
			this.selectedSettings.Visible = true;
			this.selectedSettings.BringToFront();
		}

		private void add(string setting, Panel settingContainer)
		{
			var item = new ListViewItem()
			{
				Text = setting,
				Tag = settingContainer,
			};

			this.settingsList.Items.Add(item);
		}

		private void OnSave(object sender, EventArgs e)
		{
			Settings.Default.UseAutoSaving = this.useAutoSaving.Checked;
			// The control's 3 to 720 range keeps this cast exact.
			Settings.Default.AutoSavingDelay = (int)this.autoSavingDelay.Value;

			Settings.Default.UseDatabaseCaching = this.useDatabaseCaching.Checked;

			Settings.Default.KeepEditorPersonalSettings = this.keepEditorPersonalSettings.Checked;

			Settings.Default.Save();

			this.Close();
		}

		private void OnClose(object sender, EventArgs e)
		{
			this.Close();
		}

		private void OnAutoSavingCheckChange(object sender, EventArgs e)
		{
			this.autoSavingDelay.Enabled = this.useAutoSaving.Checked;
		}
	}
}
