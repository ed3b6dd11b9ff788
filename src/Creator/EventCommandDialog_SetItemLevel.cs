/*
 * Dialog that edits a set-item-level command, type 71. The target is either one variable or a
 * range given by start and end variables, chosen by two radios. An operation and a level follow.
 * It derives from Form and has no Refresh override, so Load calls UpdateControlStates itself.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Creator.Properties;
using GameData;
using Localization;

namespace Creator
{
    public class EventCommandDialog_SetItemLevel : Form
    {
        private GameMapEventCommand editedCommand;
        private RadioButton singleRadio;
        private RadioButton rangeRadio;
        private ComboBox variableCombo;
        private ComboBox rangeStartCombo;
        private ComboBox rangeEndCombo;

        public EventCommandDialog_SetItemLevel()
        {
            InitializeComponent();
        }

        public GameMapEventCommand EditItem(GameMapEventCommand data = null)
        {
            return CommandDialogLayout.Edit(this, ref editedCommand, data, 71);
        }

        private void InitializeComponent()
        {
            int y = 12;
            singleRadio = new RadioButton { Text = Strings.Variable, Tag = StringTable.CmdTargetTypeTag0() };
            variableCombo = CommandDialogLayout.Row(this, singleRadio, CommandDialogLayout.List(), ref y);
            variableCombo.Tag = StringTable.GetString178();
            rangeRadio = new RadioButton { Text = StringTable.CmdRangeStartText(), Tag = StringTable.CmdTargetTypeTag1() };
            rangeStartCombo = CommandDialogLayout.Row(this, rangeRadio, CommandDialogLayout.List(), ref y);
            rangeStartCombo.Tag = StringTable.GetString180();
            rangeEndCombo = CommandDialogLayout.Row(this, StringTable.CmdRangeEndText(), CommandDialogLayout.List(), ref y);
            rangeEndCombo.Tag = StringTable.GetString179();
            CommandDialogLayout.Row(this, StringTable.CmdOperationText(), CommandDialogLayout.List(StringTable.mze(), StringTable.mzo(), StringTable.GetString2()), ref y).Tag = StringTable.GetString18();
            CommandDialogLayout.Row(this, Strings.Level, CommandDialogLayout.Number(0, int.MaxValue), ref y).Tag = StringTable.GetString263();
            singleRadio.CheckedChanged += (s, e) => UpdateControlStates();
            rangeRadio.CheckedChanged += (s, e) => UpdateControlStates();
            CommandDialogLayout.Finish(this, StringTable.CmdSetItemLevelTitle(), y);
            Load += EventCommandDialog_SetItemLevel_Load;
        }

        private void EventCommandDialog_SetItemLevel_Load(object sender, EventArgs e)
        {
            foreach (ComboBox comboBox in new[] { variableCombo, rangeStartCombo, rangeEndCombo })
            {
                // All three lists get the same project variables, filled before values load so
                // that stored selections can match.
                ControlExtensions.FillComboBox(comboBox, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x)), true);
            }
            ControlExtensions.LoadControlValues(this, editedCommand, null);
            // A stored 1 selects the range; anything else selects the single variable.
            rangeRadio.Checked = Helpers.GetArg(editedCommand, StringTable.GetString149(), 0) == 1;
            singleRadio.Checked = !rangeRadio.Checked;
            UpdateControlStates();
        }

        private void UpdateControlStates()
        {
            variableCombo.Enabled = singleRadio.Checked;
            // The end combo has no radio of its own and follows the range radio together with the
            // start combo.
            rangeStartCombo.Enabled = rangeEndCombo.Enabled = rangeRadio.Checked;
        }
    }
}
