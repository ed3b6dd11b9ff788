/*
 * Edits one event command in a modal form. Edit sets currentCommand to a new type-100 command or
 * to a DeepCloneMessage copy of the given one, and Load copies it into the controls. After OK,
 * SaveControlValues writes the controls back and the same object is returned; otherwise the result
 * is null.
 */
using GameData;
using Dialogs;
using App.Sheets.Translation;
using Localization;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Creator
{
	public class EventCommandDialog_ShowVideoAD : Form
	{
		private GameMapEventCommand currentCommand;

		private IContainer components;

		private Button okButton;

		private Button cancelButton;

		private CheckBox checkBox;

		private TextBox valueTextBox;

		public EventCommandDialog_ShowVideoAD()
		{
			InitializeComponent();
		}

		public GameMapEventCommand Edit(GameMapEventCommand command = null)
		{
			var recordedCommand = currentCommand = command == null ? new GameMapEventCommand() { type = 100 } : Helpers.DeepCloneMessage<GameMapEventCommand>(command);
			if (ShowDialog() == DialogResult.OK)
			{
				ControlExtensions.SaveControlValues(this, recordedCommand, null);
				return recordedCommand;
			}
			return null;
		}

		private void OkButton_Click(object obj, EventArgs eventArgs)
		{
			DialogResult = DialogResult.OK;
		}

		private void EventCommandDialog_ShowVideoAD_Load(object obj, EventArgs eventArgs)
		{
			ControlExtensions.LoadControlValues(this, currentCommand, null);
			Refresh();
		}

		public override void Refresh()
		{
			base.Refresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only the checkbox gets a Tag, VideoAdArgName; the value text box is read-only and has no
		/// Tag.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(EventCommandDialog_ShowVideoAD));
			okButton = new Button();
			cancelButton = new Button();
			checkBox = new CheckBox();
			valueTextBox = new TextBox();
			SuspendLayout();
			componentResourceManager.ApplyResources(okButton, StringTable.OkButtonName());
			okButton.DialogResult = DialogResult.OK;
			okButton.Name = StringTable.OkButtonName();
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += new EventHandler(OkButton_Click);
			componentResourceManager.ApplyResources(cancelButton, StringTable.CancelButtonName());
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Name = StringTable.CancelButtonName();
			cancelButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(checkBox, StringTable.CheckBoxName());
			checkBox.Name = StringTable.CheckBoxName();
			checkBox.Tag = StringTable.VideoAdArgName();
			checkBox.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(valueTextBox, StringTable.ValueTextBoxName());
			valueTextBox.Name = StringTable.ValueTextBoxName();
			valueTextBox.ReadOnly = true;
			componentResourceManager.ApplyResources(this, StringTable.FormResourceName());
			AcceptButton = okButton;
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			Controls.Add(valueTextBox);
			Controls.Add(checkBox);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.VideoAdFormName();
			ShowIcon = false;
			SizeGripStyle = SizeGripStyle.Hide;
			Load += new EventHandler(EventCommandDialog_ShowVideoAD_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
