/*
 * Edits a skill dash command in a modal dialog. Edit works on a deep clone of the given command,
 * or of a new one of type 99. When the form opens, Refresh fills the coordinate combo with the
 * project's variables and sets which controls are enabled, and then the clone's values are loaded
 * into the controls. Confirming writes the control values back into the clone and returns it, so
 * the caller's command stays unchanged until the result is used.
 */
using System;
using System.Windows.Forms;
using System.Linq;

using Creator.Components;



namespace Creator
{
    public partial class SkillCommandDialog_Dash : Form
    {
        private GameData.GameMapEventCommand SkillCommand_Dash { get; set; }
        public SkillCommandDialog_Dash()
        {
            this.InitializeComponent();

        }
        public GameData.GameMapEventCommand Edit(GameData.GameMapEventCommand skillCmd_dash = null)
        {
            // A null argument starts a new command of type 99. Any result other than OK returns
            // null.
            GameData.GameMapEventCommand cmd = skillCmd_dash ?? new GameData.GameMapEventCommand() { type = 99 };
            SkillCommand_Dash = GameData.Helpers.DeepCloneMessage(cmd);
            if (ShowDialog() == DialogResult.OK)
            {
                App.Sheets.Translation.ControlExtensions.SaveControlValues(this, SkillCommand_Dash, null);

                return SkillCommand_Dash;
            }
            else
                return null;
        }
		private void Skill_Command_Dash_dashDialogOpening(object sender, EventArgs e)
        {
            this.Refresh();
            // Refresh runs first so the combo already holds the variable items when the loaded
            // values select one.
            App.Sheets.Translation.ControlExtensions.LoadControlValues(this, SkillCommand_Dash, null);
        }
        public override void Refresh()
        {
            base.Refresh();

            var vars = Actions.Project.instance.ProjectData.variables.Select(e => new NameData<GameData.GameVariable>(e.name, e));
            App.Sheets.Translation.ControlExtensions.FillComboBox(coordinateCombo, vars, true);

            UpdateEnabledState();
        }
		public void UpdateEnabledState()
        {
            // The magnitude field is editable only while local coordinates is checked, and the
            // variable combo only while the second coordinate radio button is checked.
            directionMagnitudeNumeric.Enabled = localCoordinatesCheck.Checked;
            coordinateCombo.Enabled = coordinateRadioButton2.Checked;
        }
        private void AddCommandToList_dash_btn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void Event_CheckBox_CheckChange(object sender, EventArgs e)
        {
            UpdateEnabledState();
        }


        private void Button_Click_3(object sender, EventArgs e)
        {
            new SetVariableDialog().ShowForScope(GameData.LoginStatus.Vector2);
            // Refills the combo afterwards, keeping the current index, so a variable added in that
            // dialog appears in the list.
            RefreshVarCombobox();
        }
        private void RefreshVarCombobox()
        {
            App.Sheets.Translation.ControlExtensions.FillComboBoxKeepIndex(coordinateCombo, Actions.Project.instance.ProjectData.variables.Select(e => new NameData<GameData.GameVariable>(e.name, e)), true);
        }

        private void coordinateCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshVarCombobox();
        }
    }
}
