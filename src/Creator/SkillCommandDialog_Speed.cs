/*
 * Edits a speed skill command in a modal dialog: ShowEditor works on a copy, the form's Load event
 * pushes that copy into the controls, and OK saves the controls back into it.
 */
using System;
using System.Windows.Forms;
using App.Sheets.Translation;
using GameData;

namespace Creator
{
    public partial class SkillCommandDialog_Speed : Form
    {
        /// <summary>
        /// The command being edited; ShowEditor sets it before ShowDialog so the Load handler has
        /// values to bind.
        /// </summary>
        GameMapEventCommand datas;

        public SkillCommandDialog_Speed()
        {
            InitializeComponent();
            // Enter and Escape close the dialog through these buttons with their OK and Cancel
            // results.
            AcceptButton = nop_okBtn;
            CancelButton = nop_cancelBtn;
        }

        public GameMapEventCommand ShowEditor(GameMapEventCommand command = null)
        {
            // With no command, editing starts from a new one of type 99; otherwise a deep clone is
            // edited so the caller's command stays untouched on cancel.
            datas = command == null ? new GameMapEventCommand{type= 99} : Helpers.DeepCloneMessage(command);
            if(ShowDialog() == DialogResult.OK)
            {
                // Control values reach the clone only after OK; any other result returns null.
                ControlExtensions.SaveControlValues(this, datas, null);
                return this.datas;
            }
            return null;
        }

        void nop_child_load(object sender, EventArgs e)
        {
            Refresh();
            ControlExtensions.LoadControlValues(this, datas, null);
        }

        public override void Refresh()
        {
            base.Refresh();
            UpdateState();
        }

        public void UpdateState()
        {

        }

        void nop_okBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        void nop_cancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        void nop_number_ValueChanged(object sender, EventArgs e)
        {
            UpdateState();
        }
    }
}
