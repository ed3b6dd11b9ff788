/*
 * Modal dialog for one map event command. EditCommand takes the command, or a new one with type 83
 * when given null. It hands that to ControlExtensions to fill the controls, shows the dialog and
 * reads the controls back into it only after OK. The two option radios carry tag strings from
 * StringTable.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GameData;
using Localization;
using App.Sheets.Translation;

namespace Creator {
	public class EventCommandDialog_ShowController : Form {

		GameMapEventCommand editedCommand;

		private IContainer components;
		private Button cancelButton;
		private Button okButton;
		private RadioButton firstOptionRadio;
		private RadioButton secondOptionRadio;

		public EventCommandDialog_ShowController() {
			InitializeComponent();
		}

		/// <summary>
		/// Shows this dialog.
		/// </summary>
		/// <param name="command">The command to show.</param>
		/// <returns>The changed command, or null if the changes were cancelled.</returns>
		public GameMapEventCommand EditCommand(GameMapEventCommand command) {
			editedCommand = command == null ? new GameMapEventCommand() { type = 83 } : Helpers.DeepCloneMessage(command);
			ControlExtensions.LoadControlValues(this, editedCommand, null);
			if (ShowDialog() == DialogResult.OK) {
				// Values are read back only on OK; any other result returns null.
				ControlExtensions.SaveControlValues(this, editedCommand, null);
				return editedCommand;
			}
			else {
				return null;
			}
		}

		void OnOkClick(object sender, EventArgs e) {
			DialogResult = DialogResult.OK;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The OK button both has DialogResult OK and sets it again in OnOkClick.
		/// </summary>
		void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog_ShowController));
			this.cancelButton = new Button();
			this.okButton = new Button();
			this.firstOptionRadio = new RadioButton();
			this.secondOptionRadio = new RadioButton();
			this.SuspendLayout();
			resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Name = StringTable.CancelButtonName();
			this.cancelButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.okButton, StringTable.OkButtonName());
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Name = StringTable.OkButtonName();
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += OnOkClick;
			resources.ApplyResources(this.firstOptionRadio, StringTable.FirstOptionRadioName());
			this.firstOptionRadio.Checked = true;
			this.firstOptionRadio.Name = StringTable.FirstOptionRadioName();
			this.firstOptionRadio.TabStop = true;
			this.firstOptionRadio.Tag = StringTable.ControllerShowTag();
			this.firstOptionRadio.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.secondOptionRadio, StringTable.SecondOptionRadioName());
			this.secondOptionRadio.Name = StringTable.SecondOptionRadioName();
			this.secondOptionRadio.Tag = StringTable.ControllerHideTag();
			this.secondOptionRadio.UseVisualStyleBackColor = true;
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, StringTable.FormResourceName());
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.secondOptionRadio);
			this.Controls.Add(this.firstOptionRadio);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.ShowControllerFormName();
			this.ShowIcon = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
