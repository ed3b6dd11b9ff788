/*
 * Dialog that edits an add-skill command, type 60. The skill is picked from the project's skills.
 * The level comes either from a fixed number of at least 1 or from a project variable, chosen by
 * two radios. Load fills both lists, loads the stored values and sets the radios from the stored
 * argument. Refresh then enables the chosen input and the target button.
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
    public class EventCommandDialog_AddSkill : EventCommandDialogBase
    {
        private ComboBox skillCombo;
        private RadioButton levelRadio;
        private RadioButton variableRadio;
        private NumericUpDown levelInput;
        private ComboBox variableCombo;
        private Button targetPlayersButton;

        public EventCommandDialog_AddSkill()
        {
            InitializeComponent();
        }

        public GameMapEventCommand Edit(GameMapEventCommand data = null)
        {
            return CommandDialogLayout.Edit(this, ref editedCommand, data, 60);
        }

        private void InitializeComponent()
        {
            int y = 12;
            skillCombo = CommandDialogLayout.Row(this, Strings.Skill, CommandDialogLayout.List(), ref y);
            skillCombo.Tag = StringTable.GetString224();
            levelRadio = new RadioButton { Text = Strings.Level, Tag = StringTable.CmdTypeTag0() };
            levelInput = CommandDialogLayout.Row(this, levelRadio, CommandDialogLayout.Number(1, int.MaxValue), ref y);
            levelInput.Tag = StringTable.GetString225();
            variableRadio = new RadioButton { Text = Strings.Variable, Tag = StringTable.CmdTypeTag1() };
            variableCombo = CommandDialogLayout.Row(this, variableRadio, CommandDialogLayout.List(), ref y);
            variableCombo.Tag = StringTable.GetString226();
            targetPlayersButton = CommandDialogLayout.Row(this, Strings.Target, new Button(), ref y);
            targetPlayersButton.Click += (s, e) => SelectTargetPlayers();
            levelRadio.CheckedChanged += (s, e) => UpdateControlStates();
            variableRadio.CheckedChanged += (s, e) => UpdateControlStates();
            CommandDialogLayout.Finish(this, StringTable.CmdAddSkillTitle(), y);
            Load += EventCommandDialog_AddSkill_Load;
        }

        private void EventCommandDialog_AddSkill_Load(object sender, EventArgs e)
        {
            ControlExtensions.FillComboBox(skillCombo, Project.instance.ProjectData.skills.Select(x => new NameData<GameSkill>(x.name, x)), true);
            ControlExtensions.FillComboBox(variableCombo, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x)), true);
            ControlExtensions.LoadControlValues(this, editedCommand, null);
            // Example: a stored argument of 1 checks variableRadio and unchecks levelRadio, which
            // disables levelInput. A new command reads the default 0 and gets the fixed level.
            variableRadio.Checked = Helpers.GetArg(editedCommand, StringTable.GetString18(), 0) == 1;
            levelRadio.Checked = !variableRadio.Checked;
            // Called last so that the enable states reflect the radios just set.
            Refresh();
        }

        private void UpdateControlStates()
        {
            levelInput.Enabled = levelRadio.Checked;
            variableCombo.Enabled = variableRadio.Checked;
            // As in the other target dialogs, the button depends only on gameType being 1.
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
