/*
 * A modal editor for one event command. EditCommand sets up the command and shows the form, and on
 * OK writes the control values back into it. On load, the variable combo box is filled from the
 * project's variables, the controls are loaded from the command, and Refresh decides which form-id
 * input is enabled. Either radio button changing re-runs that enabling.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using GameData;

namespace Creator
{
    public partial class EventCommandDialog_SetClanRanking : Form
    {
        private GameMapEventCommand commandData;

        public EventCommandDialog_SetClanRanking()
        {
            InitializeComponent();
        }

        public GameMapEventCommand EditCommand(GameMapEventCommand src = null)
        {
            this.commandData = (src == null) ? new GameMapEventCommand { type = 94 } : Helpers.DeepCloneMessage(src);
            // Any result other than OK, such as closing through the cancel button, returns null,
            // and control values are saved into the command only after OK.
            if (ShowDialog() == DialogResult.OK)
            {
                ControlExtensions.SaveControlValues(this, this.commandData, null);
                return this.commandData;
            }
            return null;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void EventCommandDialog_SetClanRanking_Load(object sender, EventArgs e)
        {
            #region UI部品の初期化

            ControlExtensions.FillComboBox<GameVariable>(this.formIdVariableComboBox,
                Project.instance.ProjectData.variables.Select((x) => new Creator.Components.NameData<GameVariable>(x.name, x)), true);
            
            // This runs after the combo box is filled so that its items exist when stored values
            // are applied. The Refresh that follows matches the enabled inputs to the loaded radio
            // state.
            ControlExtensions.LoadControlValues(this, this.commandData, null);

            this.Refresh();
            
            #endregion
        }

        public override void Refresh()
        {
            base.Refresh();
            this.UpdateControlStates();
        }

        public void UpdateControlStates()
        {
            this.formIdNumericInput.Enabled = this.selectClanRankingFormIdRadioButton.Checked;
            this.formIdVariableComboBox.Enabled = this.selectClanRankingFormIdVariableRadioButton.Checked;
        }

        private void selectClanRankingFormIdRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateControlStates();
        }

        private void selectClanRankingFormIdVariableRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateControlStates();
        }
    }
}
