/*
 * Dialog that edits a set-job command, type 57. The new job comes either from the job list or from
 * a variable, picked by two radios. Two checkboxes carry only a tag and have no field. Load fills
 * both lists from project data, loads the stored values, sets the radios from their argument and
 * refreshes.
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
    public class EventCommandDialog_SetJob : EventCommandDialogBase
    {
        private RadioButton jobRadio;
        private RadioButton variableRadio;
        private ComboBox jobCombo;
        private ComboBox variableCombo;
        private Button targetPlayersButton;

        public EventCommandDialog_SetJob()
        {
            InitializeComponent();
        }

        public GameMapEventCommand EditCommand(GameMapEventCommand data = null)
        {
            return CommandDialogLayout.Edit(this, ref editedCommand, data, 57);
        }

        private void InitializeComponent()
        {
            int y = 12;
            jobRadio = new RadioButton { Text = StringTable.CmdJobText(), Tag = StringTable.CmdTargetTypeTag0() };
            jobCombo = CommandDialogLayout.Row(this, jobRadio, CommandDialogLayout.List(), ref y);
            jobCombo.Tag = StringTable.GetString258();
            variableRadio = new RadioButton { Text = Strings.Variable, Tag = StringTable.CmdTargetTypeTag1() };
            variableCombo = CommandDialogLayout.Row(this, variableRadio, CommandDialogLayout.List(), ref y);
            variableCombo.Tag = StringTable.GetString178();
            CommandDialogLayout.Row(this, (Control)null, new CheckBox { Text = StringTable.CmdKeepSkillsText(), Tag = StringTable.GetString259() }, ref y);
            CommandDialogLayout.Row(this, (Control)null, new CheckBox { Text = StringTable.CmdKeepEquipSlotsText(), Tag = StringTable.GetString260() }, ref y);
            targetPlayersButton = CommandDialogLayout.Row(this, Strings.Target, new Button(), ref y);
            targetPlayersButton.Click += (s, e) => SelectTargetPlayers();
            jobRadio.CheckedChanged += (s, e) => UpdateControlStates();
            variableRadio.CheckedChanged += (s, e) => UpdateControlStates();
            CommandDialogLayout.Finish(this, Strings.EventTitle_SetJob, y);
            Load += EventCommandDialog_SetJob_Load;
        }

        private void EventCommandDialog_SetJob_Load(object sender, EventArgs e)
        {
            ControlExtensions.FillComboBox(jobCombo, Project.instance.ProjectData.jobs.Select(x => new NameData<GameJob>(x.name, x)), true);
            ControlExtensions.FillComboBox(variableCombo, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x)), true);
            ControlExtensions.LoadControlValues(this, editedCommand, null);
            // A stored 1 selects the variable source; a missing or other value selects the job
            // list.
            variableRadio.Checked = Helpers.GetArg(editedCommand, StringTable.GetString149(), 0) == 1;
            jobRadio.Checked = !variableRadio.Checked;
            // Refresh applies the enable states and the target button text after the radios are
            // set.
            Refresh();
        }

        private void UpdateControlStates()
        {
            jobCombo.Enabled = jobRadio.Checked;
            variableCombo.Enabled = variableRadio.Checked;
            // The target button is enabled only when gameType is 1, whatever the source.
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
