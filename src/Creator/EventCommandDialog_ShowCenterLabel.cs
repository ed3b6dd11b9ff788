/*
 * Edits one event command in a modal form. Edit sets editedCommand to a new type-70 command or to
 * a DeepCloneMessage copy of the given one. Load copies that command into the controls and calls
 * Refresh. After OK, SaveControlValues writes the controls back into the same object, which Edit
 * returns; any other result returns null. The target button is enabled only for mode index 2 in
 * projects whose gameType is 1.
 */
using GameData;
using Dialogs;
using App.Sheets.Translation;
using Localization;
using Actions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Creator
{
	public class EventCommandDialog_ShowCenterLabel : EventCommandDialogBase
	{
		private IContainer components;
		private Label intensityLabel;
		private Button okButton;
		private Button cancelButton;
		private TextBox labelTextBox;
		private ComboBox modeComboBox;
		private GroupBox groupBox;
		private Label scaleLabel;
		private Button targetButton;
		private Label infoLabel;
		private Label durationLabel;

		public EventCommandDialog_ShowCenterLabel()
		{
			InitializeComponent();
		}

		public GameMapEventCommand Edit(GameMapEventCommand command)
		{
			// Both variables name one object, so the command Load reads is the one saved and
			// returned after OK.
			var recordedCommand = editedCommand = command == null ? new GameMapEventCommand() { type = 70 } : Helpers.DeepCloneMessage<GameMapEventCommand>(command) ;
			if (ShowDialog() == DialogResult.OK)
			{
				ControlExtensions.SaveControlValues(this, recordedCommand, null);
				return recordedCommand;
			}
			return null;
		}

		private void OkButton_Click(object obj, EventArgs eventArgs)
		{
			base.DialogResult = DialogResult.OK;
		}

		private void EventCommandDialog_ShowCenterLabel_Load(object obj, EventArgs eventArgs)
		{
			ControlExtensions.LoadControlValues(this, editedCommand, null);
			// Called after loading so the target button matches the loaded mode even when loading
			// raised no index change.
			Refresh();
		}

		private void ModeComboBox_SelectedIndexChanged(object obj, EventArgs eventArgs)
		{
			// Same rule as in Refresh; change both together.
			targetButton.Enabled = modeComboBox.SelectedIndex == 2 && Project.instance.ProjectData.gameType == 1;
		}

		public override void Refresh()
		{
			base.Refresh();
			targetButton.Enabled = modeComboBox.SelectedIndex == 2 && Project.instance.ProjectData.gameType == 1;
			UpdateTargetButtonText(targetButton, null);
		}

		private void TargetButton_Click(object obj, EventArgs eventArgs)
		{
			SelectTargetPlayers();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(EventCommandDialog_ShowCenterLabel));
			intensityLabel = new Label();
			okButton = new Button();
			cancelButton = new Button();
			labelTextBox = new TextBox();
			modeComboBox = new ComboBox();
			groupBox = new GroupBox();
			scaleLabel = new Label();
			targetButton = new Button();
			infoLabel = new Label();
			durationLabel = new Label();
			groupBox.SuspendLayout();
			SuspendLayout();
			componentResourceManager.ApplyResources(intensityLabel, StringTable.IntensityLabelName());
			intensityLabel.Name = StringTable.IntensityLabelName();
			componentResourceManager.ApplyResources(okButton, StringTable.OkButtonName());
			okButton.DialogResult = DialogResult.OK;
			okButton.Name = StringTable.OkButtonName();
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += new EventHandler(OkButton_Click);
			componentResourceManager.ApplyResources(cancelButton, StringTable.CancelButtonName());
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Name = StringTable.CancelButtonName();
			cancelButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(labelTextBox, StringTable.LabelTextBoxName());
			labelTextBox.Name = StringTable.LabelTextBoxName();
			labelTextBox.Tag = StringTable.GetString208();
			modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			componentResourceManager.ApplyResources(modeComboBox, StringTable.GetString149());
			modeComboBox.FormattingEnabled = true;
			modeComboBox.Items.AddRange(new object[]
			{
				componentResourceManager.GetString(StringTable.ModeItem0()),
				componentResourceManager.GetString(StringTable.ModeItem1()),
				componentResourceManager.GetString(StringTable.ModeItem2()),
				componentResourceManager.GetString(StringTable.ModeItem3())
			});
			modeComboBox.Name = StringTable.GetString149();
			modeComboBox.Tag = StringTable.GetString149();
			modeComboBox.SelectedIndexChanged += new EventHandler(ModeComboBox_SelectedIndexChanged);
			groupBox.Controls.Add(scaleLabel);
			componentResourceManager.ApplyResources(groupBox, StringTable.GroupBoxName());
			groupBox.Name = StringTable.GroupBoxName();
			groupBox.TabStop = false;
			componentResourceManager.ApplyResources(scaleLabel, StringTable.ScaleLabelName());
			scaleLabel.Name = StringTable.ScaleLabelName();
			componentResourceManager.ApplyResources(targetButton, StringTable.EditButtonName());
			targetButton.Name = StringTable.EditButtonName();
			targetButton.UseVisualStyleBackColor = true;
			targetButton.Click += new EventHandler(TargetButton_Click);
			componentResourceManager.ApplyResources(infoLabel, StringTable.InfoLabelName());
			infoLabel.Name = StringTable.InfoLabelName();
			componentResourceManager.ApplyResources(durationLabel, StringTable.DurationLabelName());
			durationLabel.Name = StringTable.DurationLabelName();
			componentResourceManager.ApplyResources(this, StringTable.FormResourceName());
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			Controls.Add(durationLabel);
			Controls.Add(targetButton);
			Controls.Add(infoLabel);
			Controls.Add(groupBox);
			Controls.Add(modeComboBox);
			Controls.Add(labelTextBox);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			Controls.Add(intensityLabel);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.CenterLabelFormName();
			ShowIcon = false;
			SizeGripStyle = SizeGripStyle.Hide;
			Load += new EventHandler(EventCommandDialog_ShowCenterLabel_Load);
			groupBox.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
