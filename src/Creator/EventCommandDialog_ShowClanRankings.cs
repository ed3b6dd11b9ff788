/*
 * Edits one event command in a modal form. Edit prepares currentCommand and Load copies it into
 * the controls. After OK, SaveControlValues writes the controls back into that object and returns
 * it; any other result gives null.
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
	public class EventCommandDialog_ShowClanRankings : Form
	{
		private GameMapEventCommand currentCommand;

		private IContainer components;

		private Button okButton;

		private Button cancelButton;

		private NumericInput numericInput;

		private Label intensityLabel;

		private Label durationLabel;

		private CheckBox checkBox;

		private TextBox valueTextBox;

		public EventCommandDialog_ShowClanRankings()
		{
			InitializeComponent();
		}

		public GameMapEventCommand Edit(GameMapEventCommand command = null)
		{
			// A new command gets type 95 and the argument named by ClanRankingsArgName set to
			// true, the same name the checkbox carries as its Tag. A given command is edited
			// through a DeepCloneMessage copy rather than directly.
			this.currentCommand = ((command != null) ? Helpers.DeepCloneMessage<GameMapEventCommand>(command) : Helpers.SetArg<bool>(new GameMapEventCommand
			{
				type = 95
			}, StringTable.ClanRankingsArgName(), true));
			if (base.ShowDialog() == DialogResult.OK)
			{
				ControlExtensions.SaveControlValues(this, this.currentCommand, null);
				return this.currentCommand;
			}
			return null;
		}

		private void OkButton_Click(object obj, EventArgs eventArgs)
		{
			base.DialogResult = DialogResult.OK;
		}

		private void EventCommandDialog_ShowClanRankings_Load(object obj, EventArgs eventArgs)
		{
			ControlExtensions.LoadControlValues(this, this.currentCommand, null);
			Refresh();
		}

		public override void Refresh()
		{
			base.Refresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(EventCommandDialog_ShowClanRankings));
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.intensityLabel = new Label();
			this.durationLabel = new Label();
			this.checkBox = new CheckBox();
			this.valueTextBox = new TextBox();
			this.numericInput = new NumericInput();
			((ISupportInitialize)this.numericInput).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.okButton, StringTable.OkButtonName());
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Name = StringTable.OkButtonName();
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(OkButton_Click);
			componentResourceManager.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Name = StringTable.CancelButtonName();
			this.cancelButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.intensityLabel, StringTable.IntensityLabelName());
			this.intensityLabel.Name = StringTable.IntensityLabelName();
			componentResourceManager.ApplyResources(this.durationLabel, StringTable.DurationLabelName());
			this.durationLabel.Name = StringTable.DurationLabelName();
			componentResourceManager.ApplyResources(this.checkBox, StringTable.CheckBoxName());
			this.checkBox.Name = StringTable.CheckBoxName();
			this.checkBox.Tag = StringTable.ClanRankingsArgName();
			this.checkBox.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.valueTextBox, StringTable.ValueTextBoxName());
			this.valueTextBox.Name = StringTable.ValueTextBoxName();
			this.valueTextBox.Tag = StringTable.GetString278();
			componentResourceManager.ApplyResources(this.numericInput, StringTable.NumericName());
			this.numericInput.Name = StringTable.NumericName();
			this.numericInput.Tag = StringTable.GetString268();
			componentResourceManager.ApplyResources(this, StringTable.FormResourceName());
			base.AcceptButton = this.okButton;
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.cancelButton;
			base.Controls.Add(this.valueTextBox);
			base.Controls.Add(this.checkBox);
			base.Controls.Add(this.durationLabel);
			base.Controls.Add(this.numericInput);
			base.Controls.Add(this.intensityLabel);
			base.Controls.Add(this.cancelButton);
			base.Controls.Add(this.okButton);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringTable.ClanRankingsFormName();
			base.ShowIcon = false;
			base.SizeGripStyle = SizeGripStyle.Hide;
			base.Load += new EventHandler(EventCommandDialog_ShowClanRankings_Load);
			((ISupportInitialize)this.numericInput).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
