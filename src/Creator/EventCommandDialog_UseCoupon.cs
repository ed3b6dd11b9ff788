/*
 * Edits one type-93 event command in a modal form. Load lists the project's variables in the combo
 * and then loads currentCommand into the controls. After OK, the controls are saved back into that
 * object, which Edit returns; any other result returns null.
 */
using GameData;
using Dialogs;
using App.Sheets.Translation;
using Localization;
using Actions;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Creator
{
	public class EventCommandDialog_UseCoupon : Form
	{
		private GameMapEventCommand currentCommand;

		private IContainer components;

		private Button okButton;

		private Button cancelButton;

		private Label intensityLabel;

		private ComboBox variableComboBox;

		private Label durationLabel;

		private NumericInput countInput;

		public EventCommandDialog_UseCoupon()
		{
			InitializeComponent();
		}

		public GameMapEventCommand Edit(GameMapEventCommand command)
		{
			var recordedCommand = currentCommand = command == null ? new GameMapEventCommand() { type = 93 } : Helpers.DeepCloneMessage<GameMapEventCommand>(command);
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

		private void EventCommandDialog_UseCoupon_Load(object obj, EventArgs eventArgs)
		{
			// Each variable is shown by its name. The combo is filled before LoadControlValues so
			// the command's values are applied to a populated list.
			ControlExtensions.FillComboBox(variableComboBox, Project.instance.ProjectData.variables.ToList().Select((GameVariable variable) => new Components.NameData<GameVariable>(variable.name, variable)).ToArray(), true);
			ControlExtensions.LoadControlValues(this, currentCommand, null);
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
		/// The count input runs from 1 to 8 and starts at 1. Each decimal is built from int[]{lo,
		/// mid, hi, flags}, so {8,0,0,0} is 8.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(EventCommandDialog_UseCoupon));
			okButton = new Button();
			cancelButton = new Button();
			intensityLabel = new Label();
			variableComboBox = new ComboBox();
			durationLabel = new Label();
			countInput = new NumericInput();
			countInput.BeginInit();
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
			componentResourceManager.ApplyResources(intensityLabel, StringTable.IntensityLabelName());
			intensityLabel.Name = StringTable.IntensityLabelName();
			componentResourceManager.ApplyResources(variableComboBox, StringTable.VariableComboName());
			variableComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			variableComboBox.FormattingEnabled = true;
			variableComboBox.Name = StringTable.VariableComboName();
			variableComboBox.Tag = StringTable.GetString130();
			componentResourceManager.ApplyResources(durationLabel, StringTable.DurationLabelName());
			durationLabel.Name = StringTable.DurationLabelName();
			componentResourceManager.ApplyResources(countInput, StringTable.CountNumericName());
			countInput.Maximum = new decimal(new int[]
			{
				8,
				0,
				0,
				0
			});
			countInput.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			countInput.Name = StringTable.CountNumericName();
			countInput.Tag = StringTable.CountTag();
			countInput.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			componentResourceManager.ApplyResources(this, StringTable.FormResourceName());
			AcceptButton = okButton;
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			Controls.Add(countInput);
			Controls.Add(durationLabel);
			Controls.Add(variableComboBox);
			Controls.Add(intensityLabel);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.UseCouponFormName();
			ShowIcon = false;
			SizeGripStyle = SizeGripStyle.Hide;
			Load += new EventHandler(EventCommandDialog_UseCoupon_Load);
			countInput.EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
