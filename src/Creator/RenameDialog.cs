/*
 * Modal text prompt. PromptForName puts the given text in the text box and in CacheString, then
 * shows the dialog. Only the OK handler copies the edited text into CacheString. After Cancel or
 * closing the window, CacheString keeps the original text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Localization;

namespace Creator {
	public class RenameDialog : Form {

		private IContainer components;
		private TextBox nameTextBox;
		private Label nameLabel;
		private Button okButton;
		private Button cancelButton;

		public string CacheString { get { return cacheString; } }
		private string cacheString = string.Empty;

		public RenameDialog() {
			InitializeComponent();
		}


		void OnConfirm(object sender, EventArgs e) {
			DialogResult = DialogResult.OK;
		}


		public DialogResult PromptForName(string text) {
			DialogResult = DialogResult.Cancel;
			cacheString = text;
			nameTextBox.Text = cacheString;
			return ShowDialog();
		}

		void OnOkClick(object sender, EventArgs e) {
			cacheString = nameTextBox.Text;
			DialogResult = DialogResult.OK;
		}
		void OnCancelClick(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
		} 

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RenameDialog));
			this.nameTextBox = new TextBox();
			this.nameLabel = new Label();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.SuspendLayout();
			resources.ApplyResources(this.nameTextBox, StringTable.NameTextBoxName());
			this.nameTextBox.Name = StringTable.NameTextBoxName();
			resources.ApplyResources(this.nameLabel, StringTable.IntensityLabelName());
			this.nameLabel.Name = StringTable.IntensityLabelName();
			resources.ApplyResources(this.okButton, StringTable.OkButtonName());
			this.okButton.Name = StringTable.OkButtonName();
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += OnOkClick;
			resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
			this.cancelButton.Name = StringTable.CancelButtonName();
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += OnCancelClick;
			resources.ApplyResources(this, StringTable.FormResourceName());
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.nameTextBox);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = StringTable.RenameFormName();
			this.ShowIcon = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
