/*
 * Edits a skill heal command in a modal dialog. Edit works on a deep clone of the given command,
 * or of a new one of type 99, and the opening handler loads the clone's values into the controls.
 * Only an OK result, which the add button sets, writes the controls back into the clone and
 * returns it. Any other result returns null and leaves the passed command unmodified.
 */
using System;
using System.Windows.Forms;



namespace Creator
{
    public partial class SkillCommandDialog_Heal : Form
    {
        private GameData.GameMapEventCommand SkillCommand_Heal { get; set; }
        public SkillCommandDialog_Heal()
        {
            this.InitializeComponent();
            

        }
        public GameData.GameMapEventCommand Edit(GameData.GameMapEventCommand skillCmd_heal = null)
        {
            GameData.GameMapEventCommand cmd = skillCmd_heal ?? new GameData.GameMapEventCommand() { type = 99 };
            SkillCommand_Heal = GameData.Helpers.DeepCloneMessage(cmd);
            if (ShowDialog() == DialogResult.OK)
            {
                App.Sheets.Translation.ControlExtensions.SaveControlValues(this, SkillCommand_Heal, null);

                return SkillCommand_Heal;
            }
            else
                return null;
        }
		private void Skill_Command_Heal_dashDialogOpening(object sender, EventArgs e)
        {
            this.Refresh();
            App.Sheets.Translation.ControlExtensions.LoadControlValues(this, SkillCommand_Heal, null);
        }
        public override void Refresh()
        {
            base.Refresh();
        }
        private void AddCommandToList_dash_btn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

    }
}
