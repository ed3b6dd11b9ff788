/*
 * Modal editor for a type 2 event command that picks a project variable and a digit count. Edit
 * clones the given command or creates a new one, then shows the form. On OK it saves the control
 * values into that copy and returns it. On any other result it returns null. The Load handler
 * fills the variable list first, then loads the command's values into the controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Dialogs;
using GameData;
using Localization;

#pragma warning disable IDE0068 // Use recommended dispose pattern

namespace Creator
{
	public class EventCommandDialog_ShowNumberInput : Form
	{
		GameMapEventCommand evCommand;
		System.ComponentModel.IContainer components;
		Button btn_Accept;
		Button btn_Cancel;
		Label lbl_Variable;
		ComboBox combo_variable;
		Label lbl_Digits;
		NumericInput num_Digits;

		public EventCommandDialog_ShowNumberInput()
		{
			InitializeComponent();
		}

		public GameMapEventCommand Edit(GameMapEventCommand data)
		{
			GameMapEventCommand command = data == null ? new GameMapEventCommand
			{
				type = 2
			}
			: Helpers.DeepCloneMessage<GameMapEventCommand>(data);

			// The Load handler reads evCommand, so it must be assigned before ShowDialog.
			evCommand = command;

			if (base.ShowDialog() == DialogResult.OK)
			{
				ControlExtensions.SaveControlValues(this, evCommand, null);

				return evCommand;
			}
			return null;
		}

		void btn_Accept_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		void EventCommandDialog_ShowNumberInput_Load(object sender, EventArgs e)
		{
			// Each variable becomes an item with its name as the text and the variable object as
			// the value.
			var _items = Project.instance.ProjectData.variables.ToList().Select(x => new NameData<GameVariable>(x.name, x)).ToArray();
			ControlExtensions.FillComboBox(combo_variable, _items, true);

			// Runs after the combo is filled, so the loaded selection can refer to its items.
			ControlExtensions.LoadControlValues(this, evCommand, null);
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}

		/// <summary>
		/// The digit count is limited to 1 through 8 and starts at 1. The check box starts checked
		/// and is a local, reachable only through Controls.
		/// </summary>
		void InitializeComponent()
		{
			CheckBox checkBox;
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_ShowNumberInput));
			btn_Accept = new Button();
			btn_Cancel = new Button();
			lbl_Variable = new Label();
			combo_variable = new ComboBox();
			lbl_Digits = new Label();
			num_Digits = new NumericInput();
			checkBox = new CheckBox();
			((System.ComponentModel.ISupportInitialize)num_Digits).BeginInit();
			SuspendLayout();
			// checkBox
			resources.ApplyResources(checkBox, StringTable.OptionCheckBoxName());
			checkBox.Checked = true;
			checkBox.CheckState = CheckState.Checked;
			checkBox.Name = StringTable.OptionCheckBoxName();
			checkBox.Tag = StringTable.GetString201();
			checkBox.UseVisualStyleBackColor = true;
			// btn_Accept
			resources.ApplyResources(btn_Accept, StringTable.OkButtonName());
			btn_Accept.DialogResult = DialogResult.OK;
			btn_Accept.Name = StringTable.OkButtonName();
			btn_Accept.UseVisualStyleBackColor = true;
			btn_Accept.Click += new EventHandler(btn_Accept_Click);
			// btn_Cancel
			resources.ApplyResources(btn_Cancel, StringTable.CancelButtonName());
			btn_Cancel.DialogResult = DialogResult.Cancel;
			btn_Cancel.Name = StringTable.CancelButtonName();
			btn_Cancel.UseVisualStyleBackColor = true;
			// lbl_Variable
			resources.ApplyResources(lbl_Variable, StringTable.IntensityLabelName());
			lbl_Variable.Name = StringTable.IntensityLabelName();
			// combo_variable
			resources.ApplyResources(combo_variable, StringTable.VariableComboName());
			combo_variable.DropDownStyle = ComboBoxStyle.DropDownList;
			combo_variable.FormattingEnabled = true;
			combo_variable.Name = StringTable.VariableComboName();
			combo_variable.Tag = StringTable.GetString130();
			// lbl_Digits
			resources.ApplyResources(lbl_Digits, StringTable.DurationLabelName());
			lbl_Digits.Name = StringTable.DurationLabelName();
			// num_Digits
			resources.ApplyResources(num_Digits, StringTable.DigitsInputName());
			num_Digits.Maximum = 8;
			num_Digits.Minimum = 1;
			num_Digits.Name = StringTable.DigitsInputName();
			num_Digits.Tag = StringTable.DigitsInputTag();
			num_Digits.Value = 1;
			// form
			AcceptButton = btn_Accept;
			resources.ApplyResources(this, StringTable.FormResourceName());
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btn_Cancel;
			Controls.Add(checkBox);
			Controls.Add(num_Digits);
			Controls.Add(lbl_Digits);
			Controls.Add(combo_variable);
			Controls.Add(lbl_Variable);
			Controls.Add(btn_Cancel);
			Controls.Add(btn_Accept);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.ShowNumberInputFormName();
			ShowIcon = false;
			SizeGripStyle = SizeGripStyle.Hide;
			Load += new EventHandler(EventCommandDialog_ShowNumberInput_Load);
			((System.ComponentModel.ISupportInitialize)num_Digits).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}

}
#pragma warning restore IDE0068 // Use recommended dispose pattern
