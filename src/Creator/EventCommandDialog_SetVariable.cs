/*
 * A modal WinForms dialog that edits one variable-setting event command. Open picks the variable
 * scope, works on a deep copy or a fresh command, shows the form, and copies the control values
 * back into the command only when the user confirms. On load, the combo boxes are filled from
 * project data, then LoadControlValues pushes the command's stored values into controls whose Tag
 * strings look like "variableID" or "valueType=5". UpdateControlStates then enables only the
 * inputs that belong to checked radio buttons. Every checked-state handler calls
 * UpdateControlStates. Refresh rebuilds the captions of the two target buttons from the command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using network;
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Creator.Properties;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
	public class EventCommandDialog_SetVariable : EventCommandDialogBase
	{
		/// <summary>
		/// Set by Open before the form loads. It chooses the list shown in comboBox_Variable, the
		/// window title, and the scope handed to the variable editor.
		/// </summary>
		private LoginStatus variableScope;

		private IContainer components = null;

		private Button button_Cancel;

		private Button button_OK;

		private GroupBox groupBox_Operation;

		private GroupBox groupBox_Value;

		private GroupBox groupBox_SpecifyOperand;

		private RadioButton radioButton_SetVariable;

		private RadioButton radioButton_RandomInt;

		private ComboBox comboBox_Variable;

		private Label label_Variable;

		private NumericInput intUpDownEx_RandomMax;

		private NumericInput intUpDownEx_RandomMin;

		private RadioButton radioButton_Remainder;

		private RadioButton radioButton_Multiplication;

		private RadioButton radioButton_Addition;

		private ComboBox comboBox_Variable2;

		private RadioButton radioButton_Subtraction;

		private RadioButton radioButton_Division;

		private RadioButton radioButton_NoOperate;

		private RadioButton radioButton_Variable;

		private NumericInput intUpDownEx_Value;

		private RadioButton radioButton_Value;

		private NumericInput intUpDownEx_RandomOperandMin;

		private NumericInput intUpDownEx_RandomOperandMax;

		private RadioButton radioButton_Random;

		private ComboBox comboBox_MapID;

		private ComboBox comboBox_EventID;

		private ComboBox comboBox_Field;

		private ComboBox comboBox_Item;

		private RadioButton radioButton_GetMapID;

		private RadioButton radioButton_GetEventID;

		private RadioButton radioButton_Field;

		private RadioButton radioButton_Item;

		private Button button_SelectVariable;

		private RadioButton radioButton_GetActorAttribute;

		private ComboBox comboBox_ActorIDVariable;

		private TextBox textBox_CharacterString;

		private RadioButton radioButton_SwitchCharacterString;

		private ComboBox comboBox_ActorVariable;

		private ComboBox comboBox_EnemyVariable;

		private Label label_Operand;

		private ComboBox comboBox_WorldVariable;

		private RadioButton radioButton_WorldVariable;

		private ComboBox comboBox_WorldVariable1;

		private RadioButton radioButton_WorldVariable1;

		private Button button_VariableEdit;

		private ComboBox comboBox_ActorVariable1;

		private RadioButton radioButton_ActorVariable;

		private ComboBox comboBox_ValueActorAttribute;

		private Label label_Target;

		private Button button_SelectPossessedItem;

		private RadioButton radioButton_MapEventChoose;

		public EventCommandDialog_SetVariable()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The type code depends on the scope: FieldVariable gives 84, Variable gives 15, and any
		/// other scope gives 69. An existing command is deep-cloned, so a cancelled dialog leaves
		/// the caller's command untouched.
		/// </summary>
		public GameMapEventCommand Open(LoginStatus variableScope, GameMapEventCommand command = null)
		{
			this.variableScope = variableScope;
			this.editedCommand = ((command != null) ? Helpers.DeepCloneMessage<GameMapEventCommand>(command) : new GameMapEventCommand
			{
				type = ((variableScope == LoginStatus.FieldVariable) ? 84 : ((variableScope != LoginStatus.Variable) ? 69 : 15))
			});
			// A scope with no case here leaves the title as the form's resources set it.
			switch (variableScope)
			{
			case LoginStatus.Variable:
				base.Text = Strings.SetVariable;
				break;
			case LoginStatus.FieldVariable:
				base.Text = Strings.SetFieldVariable;
				break;
			case LoginStatus.WorldVariable:
				base.Text = Strings.SetWorldVariable;
				break;
			}
			// Cancel or close returns null and discards the edits made to the clone.
			bool flag = base.ShowDialog() != DialogResult.OK;
			GameMapEventCommand result;
			if (flag)
			{
				result = null;
			}
			else
			{
				// Values are read back from the controls only after the OK path. Until then,
				// editedCommand holds what LoadControlValues and the button handlers wrote into
				// it.
				ControlExtensions.SaveControlValues(this, this.editedCommand, null);
				result = this.editedCommand;
			}
			return result;
		}

		private void OK_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
		}

		private void EventCommandDialog_SetVariable_Load(object sender, EventArgs e)
		{
			// When no map is selected, comboBox_MapID stays empty.
			bool flag = Project.instance.selectedMap != null;
			if (flag)
			{
				List<NameData<string>> list = Project.instance.selectedMap.GetEventNames();
				// The player entry is inserted at index 0 with a null value, so the map's events
				// start at index 1.
				list.Insert(0, new NameData<string>(StringTable.PlayerIdText(), null, new string[0]));
				ControlExtensions.FillComboBox<string>(this.comboBox_MapID, list, false);
			}
			this.RefreshVariablePage();
			ControlExtensions.FillComboBox<TGameItem>(this.comboBox_Item, from G in Project.instance.ProjectData.items
			select new NameData<TGameItem>(G.name, G, new string[0]), true);
			// The range bounds are capped at the last index of comboBox_Variable. For example, 10
			// entries give a maximum of 9. This must follow RefreshVariablePage, which fills the
			// list, and precede LoadControlValues, so the limits are already in place when stored
			// values arrive.
			this.intUpDownEx_RandomMin.Maximum = (decimal)(this.comboBox_Variable.Items.Count - 1);
			this.intUpDownEx_RandomMax.Maximum = (decimal)(this.comboBox_Variable.Items.Count - 1);
			// The loaded radio checks decide which inputs are enabled, so UpdateControlStates runs
			// last. Refresh runs before it so the button captions match the loaded command.
			ControlExtensions.LoadControlValues(this, this.editedCommand, null);
			this.Refresh();
			this.UpdateControlStates();
		}

		/// <summary>
		/// Only comboBox_Variable follows the scope. The operand lists are fixed:
		/// comboBox_Variable2 and comboBox_ActorVariable show the project variables,
		/// comboBox_WorldVariable shows the world variables, and comboBox_WorldVariable1 shows the
		/// field variables. The KeepIndex fill keeps the current selections when this runs again
		/// after the variable editor closes.
		/// </summary>
		private void RefreshVariablePage()
		{
			List<GameVariable> list = Project.instance.ProjectData.variables;
			bool flag = this.variableScope == LoginStatus.WorldVariable;
			if (flag)
			{
				list = Project.instance.ProjectData.worldVariables;
			}
			else
			{
				bool flag2 = this.variableScope == LoginStatus.FieldVariable;
				if (flag2)
				{
					list = Project.instance.ProjectData.fieldVariables;
				}
			}
			ControlExtensions.FillComboBoxKeepIndex<GameVariable>(this.comboBox_Variable, from v in list
			select new NameData<GameVariable>(v.name, v, new string[0]), true);
			ControlExtensions.FillComboBoxKeepIndex<GameVariable>(this.comboBox_Variable2, from v in Project.instance.ProjectData.variables
			select new NameData<GameVariable>(v.name, v, new string[0]), true);
			ControlExtensions.FillComboBoxKeepIndex<GameVariable>(this.comboBox_WorldVariable, from v in Project.instance.ProjectData.worldVariables
			select new NameData<GameVariable>(v.name, v, new string[0]), true);
			ControlExtensions.FillComboBoxKeepIndex<GameVariable>(this.comboBox_WorldVariable1, from v in Project.instance.ProjectData.fieldVariables
			select new NameData<GameVariable>(v.name, v, new string[0]), true);
			ControlExtensions.FillComboBoxKeepIndex<GameVariable>(this.comboBox_ActorVariable, from v in Project.instance.ProjectData.variables
			select new NameData<GameVariable>(v.name, v, new string[0]), true);
		}

		private void radioButton_SwitchCharacterString_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControlStates();
		}

		private void radioButton_SetVariable_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControlStates();
		}

		private void radioButton_RandomInt_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControlStates();
		}

		private void radioButton_Value_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControlStates();
		}

		private void radioButton_Variable_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControlStates();
		}

		private void radioButton_Random_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControlStates();
		}

		private void radioButton_Item_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControlStates();
		}

		private void radioButton_Field_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControlStates();
		}

		/// <summary>
		/// Each input is enabled exactly while its radio button is checked. Some pairs share a
		/// radio button: comboBox_MapID and comboBox_EnemyVariable follow radioButton_GetMapID, and
		/// both actor-variable combos follow radioButton_ActorVariable.
		/// </summary>
		public void UpdateControlStates()
		{
			this.comboBox_Variable.Enabled = this.radioButton_SetVariable.Checked;
			this.intUpDownEx_RandomMin.Enabled = (this.intUpDownEx_RandomMax.Enabled = this.radioButton_RandomInt.Checked);
			this.intUpDownEx_Value.Enabled = this.radioButton_Value.Checked;
			this.comboBox_Variable2.Enabled = this.radioButton_Variable.Checked;
			this.comboBox_WorldVariable.Enabled = this.radioButton_WorldVariable.Checked;
			this.comboBox_WorldVariable1.Enabled = this.radioButton_WorldVariable1.Checked;
			this.intUpDownEx_RandomOperandMax.Enabled = (this.intUpDownEx_RandomOperandMin.Enabled = this.radioButton_Random.Checked);
			this.comboBox_Item.Enabled = this.radioButton_Item.Checked;
			this.comboBox_Field.Enabled = this.radioButton_Field.Checked;
			this.comboBox_MapID.Enabled = (this.comboBox_EnemyVariable.Enabled = this.radioButton_GetMapID.Checked);
			this.comboBox_EventID.Enabled = this.radioButton_GetEventID.Checked;
			this.textBox_CharacterString.Enabled = this.radioButton_SwitchCharacterString.Checked;
			this.comboBox_ActorVariable.Enabled = (this.comboBox_ActorVariable1.Enabled = this.radioButton_ActorVariable.Checked);
			this.comboBox_ValueActorAttribute.Enabled = this.radioButton_GetActorAttribute.Checked;
		}

		private void groupBox_SpecifyOperand_Enter(object sender, EventArgs e)
		{
		}

		private void radioButton_GetMapID_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControlStates();
		}

		private void radioButton_GetEventID_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControlStates();
		}

		/// <summary>
		/// The editor may add or rename variables, so the lists are refilled once it returns.
		/// </summary>
		private void Button_VariableEdit_Click(object sender, EventArgs e)
		{
			new SetVariableDialog().ShowForScope(this.variableScope);
			this.RefreshVariablePage();
		}

		private void radioButton_WorldVariable1_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControlStates();
		}

		private void radioButton_GetActorAttribute_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControlStates();
		}

		/// <summary>
		/// Delegates the target choice to the base dialog.
		/// </summary>
		private void button_SelectVariable_Click(object sender, EventArgs e)
		{
			this.SelectTargetPlayers();
		}

		/// <summary>
		/// Both target buttons are re-captioned. The possessed-item list is stored as a
		/// comma-separated string under the key from GetString198. When that string is missing or
		/// equals GetString34, the button gets null. Otherwise "3,7" becomes [3, 7]. A part that is
		/// not numeric makes int.Parse throw.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			this.UpdateTargetButtonText(this.button_SelectVariable, null);
			string text = Helpers.GetArg<string>(this.editedCommand, StringTable.GetString198(), StringTable.GetString34()) ?? StringTable.GetString34();
			List<int> values = (text == StringTable.GetString34()) ? null : text.Split(new char[]
			{
				','
			}).Select(new Func<string, int>(int.Parse)).ToList<int>();
			this.UpdateTargetButtonText(this.button_SelectPossessedItem, values);
		}

		/// <summary>
		/// The list is parsed the same way as in Refresh and is offered as the current selection.
		/// If the selection dialog returns null, the argument is left as it was.
		/// </summary>
		private void button_SelectPossessedItem_Click(object sender, EventArgs e)
		{
			string text = Helpers.GetArg<string>(this.editedCommand, StringTable.GetString198(), StringTable.GetString34()) ?? StringTable.GetString34();
			List<int> values = (text == StringTable.GetString34()) ? null : text.Split(new char[]
			{
				','
			}).Select(new Func<string, int>(int.Parse)).ToList<int>();
			List<int> list = new PlayerSelectDialog().SelectPlayers(values, null);
			bool flag = list != null;
			if (flag)
			{
				// The chosen IDs are joined with ListSeparator and stored. Refresh then shows the
				// new selection on the button.
				Helpers.SetArg<string>(this.editedCommand, StringTable.GetString198(), string.Join<int>(StringTable.ListSeparator(), list));
				this.Refresh();
			}
		}

		/// <summary>
		/// Disposes the designer component container, if one exists, before the base form's own
		/// cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds all controls while layout is suspended and resumes layout at the end. Radio
		/// buttons carry Tags that pair a field with a value, using targetType, controlType or
		/// valueType. Inputs carry Tags that name a single field. The defaults are
		/// radioButton_SetVariable, radioButton_NoOperate and radioButton_Variable checked. Several
		/// operand range inputs accept values from -2147483647 to 2147483647.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(EventCommandDialog_SetVariable));
			this.button_Cancel = new Button();
			this.button_OK = new Button();
			this.groupBox_Operation = new GroupBox();
			this.button_VariableEdit = new Button();
			this.label_Variable = new Label();
			this.intUpDownEx_RandomMax = new NumericInput();
			this.intUpDownEx_RandomMin = new NumericInput();
			this.comboBox_Variable = new ComboBox();
			this.radioButton_RandomInt = new RadioButton();
			this.radioButton_SetVariable = new RadioButton();
			this.groupBox_Value = new GroupBox();
			this.radioButton_Remainder = new RadioButton();
			this.radioButton_Multiplication = new RadioButton();
			this.radioButton_Addition = new RadioButton();
			this.radioButton_Subtraction = new RadioButton();
			this.radioButton_Division = new RadioButton();
			this.radioButton_NoOperate = new RadioButton();
			this.groupBox_SpecifyOperand = new GroupBox();
			this.comboBox_ActorIDVariable = new ComboBox();
			this.button_SelectPossessedItem = new Button();
			this.radioButton_MapEventChoose = new RadioButton();
			this.comboBox_ValueActorAttribute = new ComboBox();
			this.radioButton_GetActorAttribute = new RadioButton();
			this.comboBox_ActorVariable1 = new ComboBox();
			this.radioButton_ActorVariable = new RadioButton();
			this.comboBox_ActorVariable = new ComboBox();
			this.comboBox_WorldVariable1 = new ComboBox();
			this.radioButton_WorldVariable1 = new RadioButton();
			this.comboBox_WorldVariable = new ComboBox();
			this.radioButton_WorldVariable = new RadioButton();
			this.comboBox_EventID = new ComboBox();
			this.comboBox_EnemyVariable = new ComboBox();
			this.comboBox_MapID = new ComboBox();
			this.comboBox_Field = new ComboBox();
			this.comboBox_Item = new ComboBox();
			this.radioButton_GetEventID = new RadioButton();
			this.radioButton_GetMapID = new RadioButton();
			this.radioButton_Field = new RadioButton();
			this.radioButton_Item = new RadioButton();
			this.textBox_CharacterString = new TextBox();
			this.radioButton_SwitchCharacterString = new RadioButton();
			this.label_Operand = new Label();
			this.intUpDownEx_RandomOperandMin = new NumericInput();
			this.intUpDownEx_RandomOperandMax = new NumericInput();
			this.radioButton_Random = new RadioButton();
			this.comboBox_Variable2 = new ComboBox();
			this.radioButton_Variable = new RadioButton();
			this.intUpDownEx_Value = new NumericInput();
			this.radioButton_Value = new RadioButton();
			this.label_Target = new Label();
			this.button_SelectVariable = new Button();
			this.groupBox_Operation.SuspendLayout();
			((ISupportInitialize)this.intUpDownEx_RandomMax).BeginInit();
			((ISupportInitialize)this.intUpDownEx_RandomMin).BeginInit();
			this.groupBox_Value.SuspendLayout();
			this.groupBox_SpecifyOperand.SuspendLayout();
			((ISupportInitialize)this.intUpDownEx_RandomOperandMin).BeginInit();
			((ISupportInitialize)this.intUpDownEx_RandomOperandMax).BeginInit();
			((ISupportInitialize)this.intUpDownEx_Value).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.DialogResult = DialogResult.Cancel;
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.button_OK, "button_OK");
			this.button_OK.DialogResult = DialogResult.OK;
			this.button_OK.Name = "button_OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new EventHandler(this.OK_Click);
			this.groupBox_Operation.Controls.Add(this.button_VariableEdit);
			this.groupBox_Operation.Controls.Add(this.label_Variable);
			this.groupBox_Operation.Controls.Add(this.intUpDownEx_RandomMax);
			this.groupBox_Operation.Controls.Add(this.intUpDownEx_RandomMin);
			this.groupBox_Operation.Controls.Add(this.comboBox_Variable);
			this.groupBox_Operation.Controls.Add(this.radioButton_RandomInt);
			this.groupBox_Operation.Controls.Add(this.radioButton_SetVariable);
			componentResourceManager.ApplyResources(this.groupBox_Operation, "groupBox_Operation");
			this.groupBox_Operation.Name = "groupBox_Operation";
			this.groupBox_Operation.TabStop = false;
			componentResourceManager.ApplyResources(this.button_VariableEdit, "button_VariableEdit");
			this.button_VariableEdit.Name = "button_VariableEdit";
			this.button_VariableEdit.UseVisualStyleBackColor = true;
			this.button_VariableEdit.Click += new EventHandler(this.Button_VariableEdit_Click);
			componentResourceManager.ApplyResources(this.label_Variable, "label_Variable");
			this.label_Variable.Name = "label_Variable";
			componentResourceManager.ApplyResources(this.intUpDownEx_RandomMax, "intUpDownEx_RandomMax");
			this.intUpDownEx_RandomMax.Maximum = 2147483647m;
			this.intUpDownEx_RandomMax.Name = "intUpDownEx_RandomMax";
			this.intUpDownEx_RandomMax.Tag = "variableRangeEnd";
			componentResourceManager.ApplyResources(this.intUpDownEx_RandomMin, "intUpDownEx_RandomMin");
			this.intUpDownEx_RandomMin.Maximum = 2147483647m;
			this.intUpDownEx_RandomMin.Name = "intUpDownEx_RandomMin";
			this.intUpDownEx_RandomMin.Tag = "variableRangeStart";
			this.comboBox_Variable.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_Variable.FormattingEnabled = true;
			componentResourceManager.ApplyResources(this.comboBox_Variable, "comboBox_Variable");
			this.comboBox_Variable.Name = "comboBox_Variable";
			this.comboBox_Variable.Tag = "variableID";
			componentResourceManager.ApplyResources(this.radioButton_RandomInt, "radioButton_RandomInt");
			this.radioButton_RandomInt.Name = "radioButton_RandomInt";
			this.radioButton_RandomInt.Tag = "targetType=1";
			this.radioButton_RandomInt.UseVisualStyleBackColor = true;
			this.radioButton_RandomInt.CheckedChanged += new EventHandler(this.radioButton_RandomInt_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioButton_SetVariable, "radioButton_SetVariable");
			this.radioButton_SetVariable.Checked = true;
			this.radioButton_SetVariable.Name = "radioButton_SetVariable";
			this.radioButton_SetVariable.TabStop = true;
			this.radioButton_SetVariable.Tag = "targetType=0";
			this.radioButton_SetVariable.UseVisualStyleBackColor = true;
			this.radioButton_SetVariable.CheckedChanged += new EventHandler(this.radioButton_SetVariable_CheckedChanged);
			this.groupBox_Value.Controls.Add(this.radioButton_Remainder);
			this.groupBox_Value.Controls.Add(this.radioButton_Multiplication);
			this.groupBox_Value.Controls.Add(this.radioButton_Addition);
			this.groupBox_Value.Controls.Add(this.radioButton_Subtraction);
			this.groupBox_Value.Controls.Add(this.radioButton_Division);
			this.groupBox_Value.Controls.Add(this.radioButton_NoOperate);
			componentResourceManager.ApplyResources(this.groupBox_Value, "groupBox_Value");
			this.groupBox_Value.Name = "groupBox_Value";
			this.groupBox_Value.TabStop = false;
			componentResourceManager.ApplyResources(this.radioButton_Remainder, "radioButton_Remainder");
			this.radioButton_Remainder.Name = "radioButton_Remainder";
			this.radioButton_Remainder.TabStop = true;
			this.radioButton_Remainder.Tag = "controlType=5";
			this.radioButton_Remainder.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.radioButton_Multiplication, "radioButton_Multiplication");
			this.radioButton_Multiplication.Name = "radioButton_Multiplication";
			this.radioButton_Multiplication.TabStop = true;
			this.radioButton_Multiplication.Tag = "controlType=3";
			this.radioButton_Multiplication.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.radioButton_Addition, "radioButton_Addition");
			this.radioButton_Addition.Name = "radioButton_Addition";
			this.radioButton_Addition.TabStop = true;
			this.radioButton_Addition.Tag = "controlType=1";
			this.radioButton_Addition.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.radioButton_Subtraction, "radioButton_Subtraction");
			this.radioButton_Subtraction.Name = "radioButton_Subtraction";
			this.radioButton_Subtraction.TabStop = true;
			this.radioButton_Subtraction.Tag = "controlType=2";
			this.radioButton_Subtraction.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.radioButton_Division, "radioButton_Division");
			this.radioButton_Division.Name = "radioButton_Division";
			this.radioButton_Division.TabStop = true;
			this.radioButton_Division.Tag = "controlType=4";
			this.radioButton_Division.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.radioButton_NoOperate, "radioButton_NoOperate");
			this.radioButton_NoOperate.Checked = true;
			this.radioButton_NoOperate.Name = "radioButton_NoOperate";
			this.radioButton_NoOperate.TabStop = true;
			this.radioButton_NoOperate.Tag = "controlType=0";
			this.radioButton_NoOperate.UseVisualStyleBackColor = true;
			this.groupBox_SpecifyOperand.Controls.Add(this.comboBox_ActorIDVariable);
			this.groupBox_SpecifyOperand.Controls.Add(this.button_SelectPossessedItem);
			this.groupBox_SpecifyOperand.Controls.Add(this.radioButton_MapEventChoose);
			this.groupBox_SpecifyOperand.Controls.Add(this.comboBox_ValueActorAttribute);
			this.groupBox_SpecifyOperand.Controls.Add(this.radioButton_GetActorAttribute);
			this.groupBox_SpecifyOperand.Controls.Add(this.comboBox_ActorVariable1);
			this.groupBox_SpecifyOperand.Controls.Add(this.radioButton_ActorVariable);
			this.groupBox_SpecifyOperand.Controls.Add(this.comboBox_ActorVariable);
			this.groupBox_SpecifyOperand.Controls.Add(this.comboBox_WorldVariable1);
			this.groupBox_SpecifyOperand.Controls.Add(this.radioButton_WorldVariable1);
			this.groupBox_SpecifyOperand.Controls.Add(this.comboBox_WorldVariable);
			this.groupBox_SpecifyOperand.Controls.Add(this.radioButton_WorldVariable);
			this.groupBox_SpecifyOperand.Controls.Add(this.comboBox_EventID);
			this.groupBox_SpecifyOperand.Controls.Add(this.comboBox_EnemyVariable);
			this.groupBox_SpecifyOperand.Controls.Add(this.comboBox_MapID);
			this.groupBox_SpecifyOperand.Controls.Add(this.comboBox_Field);
			this.groupBox_SpecifyOperand.Controls.Add(this.comboBox_Item);
			this.groupBox_SpecifyOperand.Controls.Add(this.radioButton_GetEventID);
			this.groupBox_SpecifyOperand.Controls.Add(this.radioButton_GetMapID);
			this.groupBox_SpecifyOperand.Controls.Add(this.radioButton_Field);
			this.groupBox_SpecifyOperand.Controls.Add(this.radioButton_Item);
			this.groupBox_SpecifyOperand.Controls.Add(this.textBox_CharacterString);
			this.groupBox_SpecifyOperand.Controls.Add(this.radioButton_SwitchCharacterString);
			this.groupBox_SpecifyOperand.Controls.Add(this.label_Operand);
			this.groupBox_SpecifyOperand.Controls.Add(this.intUpDownEx_RandomOperandMin);
			this.groupBox_SpecifyOperand.Controls.Add(this.intUpDownEx_RandomOperandMax);
			this.groupBox_SpecifyOperand.Controls.Add(this.radioButton_Random);
			this.groupBox_SpecifyOperand.Controls.Add(this.comboBox_Variable2);
			this.groupBox_SpecifyOperand.Controls.Add(this.radioButton_Variable);
			this.groupBox_SpecifyOperand.Controls.Add(this.intUpDownEx_Value);
			this.groupBox_SpecifyOperand.Controls.Add(this.radioButton_Value);
			componentResourceManager.ApplyResources(this.groupBox_SpecifyOperand, "groupBox_SpecifyOperand");
			this.groupBox_SpecifyOperand.Name = "groupBox_SpecifyOperand";
			this.groupBox_SpecifyOperand.TabStop = false;
			this.groupBox_SpecifyOperand.Enter += new EventHandler(this.groupBox_SpecifyOperand_Enter);
			this.comboBox_ActorIDVariable.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_ActorIDVariable.FormattingEnabled = true;
			this.comboBox_ActorIDVariable.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("comboBox_ActorIDVariable.Items")
			});
			componentResourceManager.ApplyResources(this.comboBox_ActorIDVariable, "comboBox_ActorIDVariable");
			this.comboBox_ActorIDVariable.Name = "comboBox_ActorIDVariable";
			this.comboBox_ActorIDVariable.Tag = "valueTeamType";
			componentResourceManager.ApplyResources(this.button_SelectPossessedItem, "button_SelectPossessedItem");
			this.button_SelectPossessedItem.Name = "button_SelectPossessedItem";
			this.button_SelectPossessedItem.Tag = "VariableListUnset";
			this.button_SelectPossessedItem.UseVisualStyleBackColor = true;
			this.button_SelectPossessedItem.Click += new EventHandler(this.button_SelectPossessedItem_Click);
			componentResourceManager.ApplyResources(this.radioButton_MapEventChoose, "radioButton_MapEventChoose");
			this.radioButton_MapEventChoose.Name = "radioButton_MapEventChoose";
			this.radioButton_MapEventChoose.TabStop = true;
			this.radioButton_MapEventChoose.Tag = "valueType=12";
			this.radioButton_MapEventChoose.UseVisualStyleBackColor = true;
			this.comboBox_ValueActorAttribute.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_ValueActorAttribute.FormattingEnabled = true;
			this.comboBox_ValueActorAttribute.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("comboBox_ValueActorAttribute.Items"),
				componentResourceManager.GetString("comboBox_ValueActorAttribute.Items1")
			});
			componentResourceManager.ApplyResources(this.comboBox_ValueActorAttribute, "comboBox_ValueActorAttribute");
			this.comboBox_ValueActorAttribute.Name = "comboBox_ValueActorAttribute";
			this.comboBox_ValueActorAttribute.Tag = "valuePetActorType";
			componentResourceManager.ApplyResources(this.radioButton_GetActorAttribute, "radioButton_GetActorAttribute");
			this.radioButton_GetActorAttribute.Name = "radioButton_GetActorAttribute";
			this.radioButton_GetActorAttribute.Tag = "valueType=11";
			this.radioButton_GetActorAttribute.UseVisualStyleBackColor = true;
			this.radioButton_GetActorAttribute.CheckedChanged += new EventHandler(this.radioButton_GetActorAttribute_CheckedChanged);
			this.comboBox_ActorVariable1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_ActorVariable1.FormattingEnabled = true;
			this.comboBox_ActorVariable1.Items.AddRange(new object[]
			{
				componentResourceManager.GetString(StringTable.ActorVariable1Item1()),
				componentResourceManager.GetString(StringTable.ActorVariable1Item2()),
				componentResourceManager.GetString(StringTable.ActorVariable1Item3()),
				componentResourceManager.GetString(StringTable.ActorVariable1Item4()),
				componentResourceManager.GetString(StringTable.ActorVariable1Item5())
			});
			componentResourceManager.ApplyResources(this.comboBox_ActorVariable1, "comboBox_ActorVariable1");
			this.comboBox_ActorVariable1.Name = "comboBox_ActorVariable1";
			this.comboBox_ActorVariable1.Tag = "targetItemType";
			componentResourceManager.ApplyResources(this.radioButton_ActorVariable, "radioButton_ActorVariable");
			this.radioButton_ActorVariable.Name = "radioButton_ActorVariable";
			this.radioButton_ActorVariable.TabStop = true;
			this.radioButton_ActorVariable.Tag = "valueType=10";
			this.radioButton_ActorVariable.UseVisualStyleBackColor = true;
			this.comboBox_ActorVariable.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_ActorVariable.FormattingEnabled = true;
			componentResourceManager.ApplyResources(this.comboBox_ActorVariable, "comboBox_ActorVariable");
			this.comboBox_ActorVariable.Name = "comboBox_ActorVariable";
			this.comboBox_ActorVariable.Tag = "targetItemVariableID";
			this.comboBox_WorldVariable1.DropDownStyle = ComboBoxStyle.DropDownList;
			componentResourceManager.ApplyResources(this.comboBox_WorldVariable1, "comboBox_WorldVariable1");
			this.comboBox_WorldVariable1.Name = "comboBox_WorldVariable1";
			this.comboBox_WorldVariable1.Tag = "valueFieldVariableID";
			componentResourceManager.ApplyResources(this.radioButton_WorldVariable1, "radioButton_WorldVariable1");
			this.radioButton_WorldVariable1.Name = "radioButton_WorldVariable1";
			this.radioButton_WorldVariable1.Tag = "valueType=9";
			this.radioButton_WorldVariable1.UseVisualStyleBackColor = true;
			this.radioButton_WorldVariable1.CheckedChanged += new EventHandler(this.radioButton_WorldVariable1_CheckedChanged);
			this.comboBox_WorldVariable.DropDownStyle = ComboBoxStyle.DropDownList;
			componentResourceManager.ApplyResources(this.comboBox_WorldVariable, "comboBox_WorldVariable");
			this.comboBox_WorldVariable.Name = "comboBox_WorldVariable";
			this.comboBox_WorldVariable.Tag = "valueWorldVariableID";
			componentResourceManager.ApplyResources(this.radioButton_WorldVariable, "radioButton_WorldVariable");
			this.radioButton_WorldVariable.Name = "radioButton_WorldVariable";
			this.radioButton_WorldVariable.Tag = "valueType=8";
			this.radioButton_WorldVariable.UseVisualStyleBackColor = true;
			this.comboBox_EventID.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_EventID.FormattingEnabled = true;
			this.comboBox_EventID.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("comboBox_EventID.Items"),
				componentResourceManager.GetString("comboBox_EventID.Items1"),
				componentResourceManager.GetString("comboBox_EventID.Items2"),
				componentResourceManager.GetString("comboBox_EventID.Items3"),
				componentResourceManager.GetString("comboBox_EventID.Items4"),
				componentResourceManager.GetString("comboBox_EventID.Items5"),
				componentResourceManager.GetString("comboBox_EventID.Items6")
			});
			componentResourceManager.ApplyResources(this.comboBox_EventID, "comboBox_EventID");
			this.comboBox_EventID.Name = "comboBox_EventID";
			this.comboBox_EventID.Tag = "valueOthersType";
			this.comboBox_EnemyVariable.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_EnemyVariable.FormattingEnabled = true;
			this.comboBox_EnemyVariable.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("comboBox_EnemyVariable.Items"),
				componentResourceManager.GetString("comboBox_EnemyVariable.Items1"),
				componentResourceManager.GetString("comboBox_EnemyVariable.Items2"),
				componentResourceManager.GetString("comboBox_EnemyVariable.Items3")
			});
			componentResourceManager.ApplyResources(this.comboBox_EnemyVariable, "comboBox_EnemyVariable");
			this.comboBox_EnemyVariable.Name = "comboBox_EnemyVariable";
			this.comboBox_EnemyVariable.Tag = "valueEventType";
			this.comboBox_MapID.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_MapID.FormattingEnabled = true;
			componentResourceManager.ApplyResources(this.comboBox_MapID, "comboBox_MapID");
			this.comboBox_MapID.Name = "comboBox_MapID";
			this.comboBox_MapID.Tag = "valueEventID=-";
			this.comboBox_Field.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_Field.FormattingEnabled = true;
			this.comboBox_Field.Items.AddRange(new object[]
			{
				componentResourceManager.GetString(StringTable.FieldItem1()),
				componentResourceManager.GetString(StringTable.FieldItem2()),
				componentResourceManager.GetString(StringTable.FieldItem3()),
				componentResourceManager.GetString(StringTable.FieldItem4()),
				componentResourceManager.GetString(StringTable.FieldItem5()),
				componentResourceManager.GetString(StringTable.FieldItem6()),
				componentResourceManager.GetString(StringTable.FieldItem7()),
				componentResourceManager.GetString(StringTable.FieldItem8()),
				componentResourceManager.GetString(StringTable.FieldItem9()),
				componentResourceManager.GetString(StringTable.FieldItem10()),
				componentResourceManager.GetString(StringTable.FieldItem11())
			});
			componentResourceManager.ApplyResources(this.comboBox_Field, "comboBox_Field");
			this.comboBox_Field.Name = "comboBox_Field";
			this.comboBox_Field.Tag = "valueActorType";
			this.comboBox_Item.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_Item.FormattingEnabled = true;
			componentResourceManager.ApplyResources(this.comboBox_Item, "comboBox_Item");
			this.comboBox_Item.Name = "comboBox_Item";
			this.comboBox_Item.Tag = "valueItemID";
			componentResourceManager.ApplyResources(this.radioButton_GetEventID, "radioButton_GetEventID");
			this.radioButton_GetEventID.Name = "radioButton_GetEventID";
			this.radioButton_GetEventID.Tag = "valueType=6";
			this.radioButton_GetEventID.UseVisualStyleBackColor = true;
			this.radioButton_GetEventID.CheckedChanged += new EventHandler(this.radioButton_GetEventID_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioButton_GetMapID, "radioButton_GetMapID");
			this.radioButton_GetMapID.Name = "radioButton_GetMapID";
			this.radioButton_GetMapID.Tag = "valueType=5";
			this.radioButton_GetMapID.UseVisualStyleBackColor = true;
			this.radioButton_GetMapID.CheckedChanged += new EventHandler(this.radioButton_GetMapID_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioButton_Field, "radioButton_Field");
			this.radioButton_Field.Name = "radioButton_Field";
			this.radioButton_Field.Tag = "valueType=4";
			this.radioButton_Field.UseVisualStyleBackColor = true;
			this.radioButton_Field.CheckedChanged += new EventHandler(this.radioButton_Field_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioButton_Item, "radioButton_Item");
			this.radioButton_Item.Name = "radioButton_Item";
			this.radioButton_Item.Tag = "valueType=3";
			this.radioButton_Item.UseVisualStyleBackColor = true;
			this.radioButton_Item.CheckedChanged += new EventHandler(this.radioButton_Item_CheckedChanged);
			componentResourceManager.ApplyResources(this.textBox_CharacterString, StringTable.GetString192());
			this.textBox_CharacterString.Name = StringTable.GetString192();
			this.textBox_CharacterString.Tag = StringTable.GetString192();
			componentResourceManager.ApplyResources(this.radioButton_SwitchCharacterString, "radioButton_SwitchCharacterString");
			this.radioButton_SwitchCharacterString.Name = "radioButton_SwitchCharacterString";
			this.radioButton_SwitchCharacterString.Tag = "valueType=7";
			this.radioButton_SwitchCharacterString.UseVisualStyleBackColor = true;
			this.radioButton_SwitchCharacterString.CheckedChanged += new EventHandler(this.radioButton_SwitchCharacterString_CheckedChanged);
			componentResourceManager.ApplyResources(this.label_Operand, "label_Operand");
			this.label_Operand.Name = "label_Operand";
			componentResourceManager.ApplyResources(this.intUpDownEx_RandomOperandMin, StringTable.GetString186());
			this.intUpDownEx_RandomOperandMin.Maximum = 2147483647m;
			this.intUpDownEx_RandomOperandMin.Minimum = -2147483647m;
			this.intUpDownEx_RandomOperandMin.Name = StringTable.GetString186();
			this.intUpDownEx_RandomOperandMin.Tag = StringTable.GetString186();
			componentResourceManager.ApplyResources(this.intUpDownEx_RandomOperandMax, StringTable.GetString185());
			this.intUpDownEx_RandomOperandMax.Maximum = 2147483647m;
			this.intUpDownEx_RandomOperandMax.Minimum = -2147483647m;
			this.intUpDownEx_RandomOperandMax.Name = StringTable.GetString185();
			this.intUpDownEx_RandomOperandMax.Tag = StringTable.GetString185();
			componentResourceManager.ApplyResources(this.radioButton_Random, StringTable.RandomRadioName());
			this.radioButton_Random.Name = StringTable.RandomRadioName();
			this.radioButton_Random.Tag = StringTable.RandomRadioTag();
			this.radioButton_Random.UseVisualStyleBackColor = true;
			this.radioButton_Random.CheckedChanged += new EventHandler(this.radioButton_Random_CheckedChanged);
			this.comboBox_Variable2.DropDownStyle = ComboBoxStyle.DropDownList;
			componentResourceManager.ApplyResources(this.comboBox_Variable2, "comboBox_Variable2");
			this.comboBox_Variable2.Name = "comboBox_Variable2";
			this.comboBox_Variable2.Tag = "valueVariableID";
			componentResourceManager.ApplyResources(this.radioButton_Variable, "radioButton_Variable");
			this.radioButton_Variable.Checked = true;
			this.radioButton_Variable.Name = "radioButton_Variable";
			this.radioButton_Variable.TabStop = true;
			this.radioButton_Variable.Tag = "valueType=1";
			this.radioButton_Variable.UseVisualStyleBackColor = true;
			this.radioButton_Variable.CheckedChanged += new EventHandler(this.radioButton_Variable_CheckedChanged);
			componentResourceManager.ApplyResources(this.intUpDownEx_Value, StringTable.GetString183());
			this.intUpDownEx_Value.Maximum = 2147483647m;
			this.intUpDownEx_Value.Minimum = -2147483647m;
			this.intUpDownEx_Value.Name = StringTable.GetString183();
			this.intUpDownEx_Value.Tag = StringTable.GetString183();
			componentResourceManager.ApplyResources(this.radioButton_Value, StringTable.ValueRadioName());
			this.radioButton_Value.Name = StringTable.ValueRadioName();
			this.radioButton_Value.Tag = "valueType=0";
			this.radioButton_Value.UseVisualStyleBackColor = true;
			this.radioButton_Value.CheckedChanged += new EventHandler(this.radioButton_Value_CheckedChanged);
			componentResourceManager.ApplyResources(this.label_Target, StringTable.TargetLabelName());
			this.label_Target.Name = StringTable.TargetLabelName();
			componentResourceManager.ApplyResources(this.button_SelectVariable, "button_SelectVariable");
			this.button_SelectVariable.Name = "button_SelectVariable";
			this.button_SelectVariable.UseVisualStyleBackColor = true;
			this.button_SelectVariable.Click += new EventHandler(this.button_SelectVariable_Click);
			base.AcceptButton = this.button_OK;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.button_Cancel;
			base.Controls.Add(this.button_SelectVariable);
			base.Controls.Add(this.label_Target);
			base.Controls.Add(this.groupBox_SpecifyOperand);
			base.Controls.Add(this.groupBox_Value);
			base.Controls.Add(this.groupBox_Operation);
			base.Controls.Add(this.button_Cancel);
			base.Controls.Add(this.button_OK);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "EventCommandDialog_SetVariable";
			base.ShowIcon = false;
			base.SizeGripStyle = SizeGripStyle.Hide;
			base.Load += new EventHandler(this.EventCommandDialog_SetVariable_Load);
			this.groupBox_Operation.ResumeLayout(false);
			this.groupBox_Operation.PerformLayout();
			((ISupportInitialize)this.intUpDownEx_RandomMax).EndInit();
			((ISupportInitialize)this.intUpDownEx_RandomMin).EndInit();
			this.groupBox_Value.ResumeLayout(false);
			this.groupBox_Value.PerformLayout();
			this.groupBox_SpecifyOperand.ResumeLayout(false);
			this.groupBox_SpecifyOperand.PerformLayout();
			((ISupportInitialize)this.intUpDownEx_RandomOperandMin).EndInit();
			((ISupportInitialize)this.intUpDownEx_RandomOperandMax).EndInit();
			((ISupportInitialize)this.intUpDownEx_Value).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
