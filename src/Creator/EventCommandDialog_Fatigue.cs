/*
 * Dialog that edits a fatigue command, type 86. Two radios choose the direction. A checkbox
 * chooses whether the amount comes from the number input or from a project variable. On Load the
 * variable list is filled, the stored values are loaded and the direction is taken from its own
 * argument. Refresh then enables the inputs to match the checkbox and the project.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Creator.Properties;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
    public class EventCommandDialog_Fatigue : EventCommandDialogBase
    {
        private RadioButton addRadio;
        private RadioButton subtractRadio;
        private CheckBox useVariableCheckBox;
        private NumericUpDown amountInput;
        private ComboBox variableCombo;
        private Button targetPlayersButton;

        public EventCommandDialog_Fatigue()
        {
            InitializeComponent();
        }

        public GameMapEventCommand ShowEditor(GameMapEventCommand data = null)
        {
            return CommandDialogLayout.Edit(this, ref editedCommand, data, 86);
        }

        private void InitializeComponent()
        {
            int y = 12;
            addRadio = CommandDialogLayout.Row(this, (Control)null, new RadioButton { Text = StringTable.CmdIncreaseText(), Tag = StringTable.CmdValueTypeTag0() }, ref y);
            subtractRadio = CommandDialogLayout.Row(this, (Control)null, new RadioButton { Text = StringTable.CmdDecreaseText(), Tag = StringTable.CmdValueTypeTag1() }, ref y);
            amountInput = CommandDialogLayout.Row(this, Strings.Integer, CommandDialogLayout.Number(0, int.MaxValue), ref y);
            amountInput.Tag = StringTable.GetString202();
            useVariableCheckBox = new CheckBox { Text = Strings.Variable, Tag = StringTable.GetString271() };
            variableCombo = CommandDialogLayout.Row(this, useVariableCheckBox, CommandDialogLayout.List(), ref y);
            variableCombo.Tag = StringTable.GetString220();
            targetPlayersButton = CommandDialogLayout.Row(this, Strings.Target, new Button(), ref y);
            targetPlayersButton.Click += (s, e) => SelectTargetPlayers();
            useVariableCheckBox.CheckedChanged += (s, e) => UpdateControlStates();
            CommandDialogLayout.Finish(this, StringTable.CmdFatigueTitle(), y);
            Load += EventCommandDialog_Fatigue_Load;
        }

        private void EventCommandDialog_Fatigue_Load(object sender, EventArgs e)
        {
            ControlExtensions.FillComboBox(variableCombo, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x)), true);
            ControlExtensions.LoadControlValues(this, editedCommand, null);
            // A stored value of 1 selects subtract; 0 or a missing argument selects add. The
            // inverse assignment keeps one radio checked.
            subtractRadio.Checked = Helpers.GetArg(editedCommand, StringTable.GetString182(), 0) == 1;
            addRadio.Checked = !subtractRadio.Checked;
            Refresh();
        }

        private void UpdateControlStates()
        {
            // Unlike the two-radio dialogs, a single checkbox drives both inputs, so exactly one
            // of them is enabled.
            amountInput.Enabled = !useVariableCheckBox.Checked;
            variableCombo.Enabled = useVariableCheckBox.Checked;
            targetPlayersButton.Enabled = Project.instance.ProjectData.gameType == 1;
        }

        public override void Refresh()
        {
            base.Refresh();
            UpdateControlStates();
            UpdateTargetButtonText(targetPlayersButton, null);
        }
    }
}
