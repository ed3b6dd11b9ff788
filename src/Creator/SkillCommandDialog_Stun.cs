/*
 * Edits a stun skill command whose value is either a typed number or a project variable, chosen by
 * two radio buttons. ShowEditor hands a new or cloned command to the form, Load fills the variable
 * list and then loads that command's values into the controls, and OK saves them back.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using GameData;

namespace Creator
{
    public partial class SkillCommandDialog_Stun : Form
    {
        GameMapEventCommand datas;

        public SkillCommandDialog_Stun()
        {
            InitializeComponent();
        }

        public GameMapEventCommand ShowEditor(GameMapEventCommand command = null)
        {
            // A new command of type 99 is used when none is passed; otherwise a deep clone, so
            // cancelling returns null and leaves the input unchanged.
            datas = command == null ? new GameMapEventCommand{type= 99 } : Helpers.DeepCloneMessage(command);
            if(ShowDialog() == DialogResult.OK)
            {
                ControlExtensions.SaveControlValues(this, datas, null);
                return this.datas;
            }
            return null;
        }

        void nop_child_load(object sender, EventArgs e)
        {
            // Refresh fills the variable combo before LoadControlValues runs, so a saved variable
            // can be selected in it.
            Refresh();
            ControlExtensions.LoadControlValues(this, datas, null);
        }

        public override void Refresh()
        {
            base.Refresh();
            // Each project variable is listed under its name, carrying the variable itself as the
            // item's data.
            var values = Project.instance.ProjectData.variables.Select(_ => new NameData<GameVariable>(_.name, _));
            ControlExtensions.FillComboBox<GameVariable>(nop_vars, values, true);
            UpdateEnabledState();
        }

        public void UpdateEnabledState()
        {
            // Only the input matching the checked radio button is enabled; both radios'
            // CheckedChanged events reach this through nop_var_CheckedChanged.
            nop_num.Enabled = nop_number.Checked;
            nop_vars.Enabled = nop_var.Checked;
        }

        private void nop_vars_fill()
        {
            ControlExtensions.FillComboBoxKeepIndex<GameVariable>(nop_vars, Project.instance.ProjectData.variables.Select(_ => new NameData<GameVariable>(_.name, _)), true);
        }

        void nop_okBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        void nop_number_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledState();
        }

        void nop_addvar_Click(object sender, EventArgs e)
        {
            // After the variable dialog closes, the list is refilled keeping the current index so
            // variables added there show up.
            new SetVariableDialog().ShowForScope(default(LoginStatus));
            nop_vars_fill();
        }

        void nop_vars_SelectedIndexChanged(object sender, EventArgs e)
        {
            nop_vars_fill();
        }

        void nop_var_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledState();
        }
    }
}
