/*
 * Language picker that allows only one choice. The constructor lists LanguageCodes under localized
 * names. SelectLanguages stores the incoming comma-separated codes, and the Load handler ticks
 * matching rows. The check handlers keep at most one row ticked. OK returns the ticked code joined
 * with StringTable.LanguageSeparator(), and cancel returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using Localization;

namespace Creator {
	public class SetLanguagesDialog : Form {
		public static readonly string[] LanguageCodes = new string[] {
			StringTable.FirstLanguageCode(), StringTable.SecondLanguageCode(), StringTable.ThirdLanguageCode()
		};
		string[] currentCodes;

		private IContainer components;
		private Button okButton;
		private Button cancelButton;
		private GroupBox groupBox;
		private CheckedListBox checkedListBox1;


		private class LanguageItem {
			public readonly string DisplayName;
			public readonly string Code;

			public LanguageItem(string name, string id) {
				DisplayName = name;
				Code = id;
			}

			public override string ToString() {

				return DisplayName;
			}
		}


		public SetLanguagesDialog() {
			InitializeComponent();

			// Removes the eight resource strings InitializeComponent adds. The list then holds
			// only LanguageItem entries, which the casts in SelectLanguages and the Load handler
			// need.
			checkedListBox1.Items.Clear();
			foreach(string language in LanguageCodes) {
				checkedListBox1.Items.Add(new LanguageItem(Properties.Strings.ResourceManager.GetString(language, Properties.Strings.Culture), language));
			}
		}
		/// <summary>
		/// Idioma/os que se quiera establecer. Igualar a null cuando se quiera cancelar el diálogo.
		/// </summary>
		public string SelectLanguages(string languages) {
			// languages must not be null. "a,b" gives two codes, and a code not in LanguageCodes
			// ticks nothing.
			currentCodes = languages.Split(',');
			if(ShowDialog() == DialogResult.OK) {
				List<string> langList = new List<string>();
				for(int i = 0;i < checkedListBox1.CheckedItems.Count;i++) {
					langList.Add((checkedListBox1.CheckedItems[i] as SetLanguagesDialog.LanguageItem).Code);
				}
				return string.Join(StringTable.LanguageSeparator(), langList);
			}
			else
				return null;
		}

		void OnOkClick(object sender, EventArgs e) {
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Runs inside ShowDialog, after SelectLanguages has set currentCodes. If several codes
		/// match, ItemCheck leaves only the last one ticked.
		/// </summary>
		private void SetLanguagesDialog_Load(object sender, EventArgs e) {
			for(int i = 0;i < checkedListBox1.Items.Count;i++) {
				LanguageItem item = checkedListBox1.Items[i] as LanguageItem;
				if (currentCodes.Any((id) => id == item.Code)) {
					checkedListBox1.SetItemChecked(i, true);
				}
			}
		}

		private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e) {
			// e.Index is not yet in CheckedIndices. With row 0 ticked, ticking row 2 unticks 0,
			// and row 2 then becomes checked.
			if (e.NewValue == CheckState.Checked && checkedListBox1.CheckedItems.Count>=1) {
				foreach (int i in checkedListBox1.CheckedIndices.Cast<int>().ToList()) {
					checkedListBox1.SetItemChecked(i, i == e.Index);
				}
				e.NewValue = CheckState.Checked;
			}
		}

		private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e) {
			if (checkedListBox1.SelectedIndex < 0)
				return;
			// Clicking a row toggles it. A ticked row is cleared; an unticked one clears all
			// others and is ticked.
			if (checkedListBox1.GetItemChecked(checkedListBox1.SelectedIndex)) {
				checkedListBox1.SetItemChecked(checkedListBox1.SelectedIndex, false);
			}
			else {
				foreach (int i in checkedListBox1.CheckedIndices.Cast<int>().ToList()) {
					checkedListBox1.SetItemChecked(i, checkedListBox1.SelectedIndex == i);
				}
				checkedListBox1.SetItemChecked(checkedListBox1.SelectedIndex, true);
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SetLanguagesDialog));
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.groupBox = new GroupBox();
			this.checkedListBox1 = new CheckedListBox();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.okButton, StringTable.OkButtonName());
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Name = StringTable.OkButtonName();
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += OnOkClick;
			resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Name = StringTable.CancelButtonName();
			this.cancelButton.UseVisualStyleBackColor = true;
			this.groupBox.Controls.Add(this.checkedListBox1);
			resources.ApplyResources(this.groupBox, StringTable.GroupBoxName());
			this.groupBox.Name = StringTable.GroupBoxName();
			this.groupBox.TabStop = false;
			this.checkedListBox1.FormattingEnabled = true;
			this.checkedListBox1.Items.AddRange(new object[] {
				resources.GetString(StringTable.LanguageListItemKey1()),
				resources.GetString(StringTable.LanguageListItemKey2()),
				resources.GetString(StringTable.LanguageListItemKey3()),
				resources.GetString(StringTable.LanguageListItemKey4()),
				resources.GetString(StringTable.LanguageListItemKey5()),
				resources.GetString(StringTable.LanguageListItemKey6()),
				resources.GetString(StringTable.LanguageListItemKey7()),
				resources.GetString(StringTable.LanguageListItemKey8())});
			resources.ApplyResources(this.checkedListBox1, StringTable.LanguageListName());
			this.checkedListBox1.Name = StringTable.LanguageListName();
			this.checkedListBox1.ItemCheck += checkedListBox1_ItemCheck;
			this.checkedListBox1.SelectedIndexChanged += checkedListBox1_SelectedIndexChanged;
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, StringTable.FormResourceName());
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.groupBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.SetLanguagesFormName();
			this.ShowIcon = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.Load += SetLanguagesDialog_Load;
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
