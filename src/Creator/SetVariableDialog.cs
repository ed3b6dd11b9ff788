/*
 * Edits the names and count of one of the project's three variable lists, working on deep clones
 * until applied. ShowForScope must set k_category before the dialog opens, because Load uses it to
 * choose the list and the title. Edits go through the text box binding into the selected clone,
 * and update rebuilds the list while keeping the selected index. Apply replaces the project list
 * with fresh clones and notifies listeners; OK applies and closes, while Cancel leaves the project
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Creator.Properties;
using Creator.Components;
using Actions;
using Core;
using Dialogs;
using GameData;
using Localization;
using App.Sheets.Translation;

namespace Creator
{
	public partial class SetVariableDialog : Form
	{
		private LoginStatus k_category = LoginStatus.None;
		private List<GameVariable> m_variables;
		private BindingSource m_data = new BindingSource();

		public SetVariableDialog()
		{
			InitializeComponent();
		}

		private void SetVariableDialog_Load(object a, EventArgs b)
		{
			if (k_category == LoginStatus.Player)
			{
				// Cloning keeps edits away from project data until Apply copies them back.
				m_variables = Project.instance.ProjectData.variables.Select(p => Helpers.DeepCloneMessage(p)).ToList();
				Text = StringTable.PlayerVariablesTitle();
			}
			else if (k_category == LoginStatus.World)
			{
				m_variables = Project.instance.ProjectData.worldVariables.Select(p => Helpers.DeepCloneMessage(p)).ToList();
				Text = StringTable.WorldVariablesTitle();
			}
			else if (k_category == LoginStatus.Status)
			{
				m_variables = Project.instance.ProjectData.fieldVariables.Select(p => Helpers.DeepCloneMessage(p)).ToList();
				Text = StringTable.FieldVariablesTitle();
			}

			update();
			// Set after update so the dialog starts with nothing to apply.
			button_apply.Enabled = false;
		}

		private void update()
		{
			// A missing selection (-1) falls back to the first row after the list is refilled.
			int selectedIndex = Math.Max(0, m_listBox_variable.SelectedIndex);
			ControlExtensions.FillListBox(m_listBox_variable, m_variables.Select(p => new NameData<GameVariable>(p.name, p)), m_data, true);
			ControlExtensions.SelectListIndexSafe(m_listBox_variable, selectedIndex);
			variableDataChanged();
		}

		private void variableDataChanged(object a = null, EventArgs b = null)
		{
			object selectedValue = m_listBox_variable.SelectedValue;
			textBox_name.Enabled = selectedValue != null;
			// Handlers on the text box are detached while its binding is replaced, so rebinding
			// does not run TextChanged and mark the dialog as changed.
			var disabler = new EventHandlerBackup(textBox_name);
			disabler.DetachHandlers();
			textBox_name.DataBindings.Clear();
			if (selectedValue != null)
			{
				ControlExtensions.BindControlSafe(textBox_name, StringTable.BindingPropertyName(), selectedValue, StringTable.GetString278(), false, DataSourceUpdateMode.OnPropertyChanged);
			}
			disabler.ReattachHandlers();
		}

		private void button_ok_Click(object a, EventArgs b)
		{
			button_apply_Click(a, b);
			DialogResult = DialogResult.OK;
		}

		private void textBox_name_Leave(object a, EventArgs b)
		{
			// Rebuilds the list when focus leaves so every label shows the edited names.
			update();
		}

		private void textBox_name_TextChanged(object a, EventArgs b)
		{
			button_apply.Enabled = true;
			NameData<GameVariable> data = m_listBox_variable.SelectedItem as NameData<GameVariable>;
			if (data != null)
			{
				// Renames the selected clone and rebuilds its list label from IndexLabelFormat and
				// the row index, using EmptyCellText when the name is empty.
				data.data.name = textBox_name.Text;
				data.name = string.Format(StringTable.IndexLabelFormat(), m_listBox_variable.SelectedIndex) + (data.data.name != null && data.data.name.Length > 0 ? data.data.name : StringTable.EmptyCellText());
				m_data.ResetBindings(false);
			}
		}

		private void button_cancel_Click(object a, EventArgs b)
		{
		}

		private void button_apply_Click(object a, EventArgs b)
		{
			button_apply.Enabled = false;
			if (m_variables != null)
			{
				if (k_category == LoginStatus.Player)
				{
					Project.instance.ProjectData.variables.Clear();
					// New clones are stored so that later edits in the still-open dialog don't
					// reach project data.
					Project.instance.ProjectData.variables.AddRange(m_variables.Select(p => Helpers.DeepCloneMessage(p)));
				}
				else if (k_category == LoginStatus.World)
				{
					Project.instance.ProjectData.worldVariables.Clear();
					Project.instance.ProjectData.worldVariables.AddRange(m_variables.Select(p => Helpers.DeepCloneMessage(p)));
				}
				else if (k_category == LoginStatus.Status)
				{
					Project.instance.ProjectData.fieldVariables.Clear();
					Project.instance.ProjectData.fieldVariables.AddRange(m_variables.Select(p => Helpers.DeepCloneMessage(p)));
				}

				// Sent only when there is a copy to write back.
				EditorState.NotifyListeners(PacketId.VariablesChanged, null);
			}
		}

		private void button_maximum_Click(object a, EventArgs b)
		{
			int count = m_variables.Count;
			// Current count is the default; only values from 1 to 2048 are accepted.
			if (EditorState.PromptInt(Strings.SetMaximum, ref count, 1, 2048) == DialogResult.OK)
			{
				// Helpers.Resize grows or shrinks the working copy; the list is then refilled to
				// match.
				Helpers.Resize(m_variables, count);
				update();
			}
		}

		public void ShowForScope(LoginStatus category)
		{
			k_category = category;
			// Runs modally; the result is not read, since OK writes its changes through Apply.
			ShowDialog();
		}
	}
}
