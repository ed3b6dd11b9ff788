/*
 * Edits a skill-level command in a modal dialog. EditCommand works on a clone of the given
 * command, or on a new type 96 command when none is given. Load fills the skill list, loads the
 * command into the controls and refreshes, and OK saves the control values back. The min and max
 * inputs are kept in order by paired ValueChanged handlers, and their upper limit follows the size
 * of the skill list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Dialogs;
using GameData;
namespace Creator
{
    public partial class EventCommandDialog_SetSkillLevel : EventCommandDialogBase
    {
        public EventCommandDialog_SetSkillLevel()
        {
            this.InitializeComponent();
        }

        void EventCommandDialog_SetSkillLevel_Load(object sender, EventArgs e)
        {
            this.InitializeSkillData();
            ControlExtensions.LoadControlValues(this, editedCommand, null);
            this.Refresh();
        }

        public GameMapEventCommand EditCommand(GameMapEventCommand defalutValue)
        {
            // A cancelled dialog leaves the caller's command untouched because only the clone is
            // edited.
            this.editedCommand = defalutValue == null ? new GameMapEventCommand { type = 96 } : Helpers.DeepCloneMessage(defalutValue);
            if (this.ShowDialog() != DialogResult.OK) { return null; }
            ControlExtensions.SaveControlValues(this, this.editedCommand, null);
            return this.editedCommand;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Last guard before closing. For example, min 5 and max 3 raise max to 5.
            if (this.minNumericUpDown.Value > this.maxNumericUpDown.Value)
            {
                this.maxNumericUpDown.Value = this.minNumericUpDown.Value;
            }

            this.DialogResult = DialogResult.OK;
        }


        private void InitializeSkillData()
        {
            ControlExtensions.FillComboBoxKeepIndex(comboBox1, Project.instance.ProjectData.skills.Select(data => new Creator.Components.NameData<GameSkill>(data.name, data)), true);
            // Maximum is the last skill index: 4 skills give a range of 0 to 3, and an empty list
            // gives -1.
            minNumericUpDown.Maximum = (decimal)(comboBox1.Items.Count - 1);
            maxNumericUpDown.Maximum = (decimal)(comboBox1.Items.Count - 1);
        }

        void maxNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Lowering max below min pulls min down with it. That change fires the min handler,
            // which finds the two equal and stops.
            if (this.maxNumericUpDown.Value < this.minNumericUpDown.Value)
            {
                this.minNumericUpDown.Value = this.maxNumericUpDown.Value;
            }
        }

        void minNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (this.minNumericUpDown.Value > this.maxNumericUpDown.Value)
            {
                this.maxNumericUpDown.Value = this.minNumericUpDown.Value;
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            this.buttonPositionCalculator.Enabled = Project.instance.ProjectData.gameType == 1;
            this.UpdateTargetButtonText(this.buttonPositionCalculator, null);
            // The skill list and both limits are rebuilt on every Refresh, so Load fills them
            // twice.
            this.InitializeSkillData();
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            this.SelectTargetPlayers();
        }
    }
}
