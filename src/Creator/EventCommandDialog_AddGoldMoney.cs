/*
 * Dialog that edits a command for adding or removing gold, chosen by the add flag given at
 * construction. InitializeComponent lays out two sources, a fixed amount or a project variable,
 * plus a target button. Load fills the variable list, loads the command's values and picks the
 * radio from the stored argument. Refresh then enables only the input for the chosen source.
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
    public class EventCommandDialog_AddGoldMoney : EventCommandDialogBase
    {
        /// <summary>
        /// Picks both the title and the command type code: true gives 17 and the add title, false
        /// gives 63 and the remove title.
        /// </summary>
        private readonly bool add;
        private RadioButton amountRadio;
        private RadioButton variableRadio;
        private NumericUpDown amountInput;
        private ComboBox variableCombo;
        private Button targetPlayersButton;

        public EventCommandDialog_AddGoldMoney(bool add)
        {
            this.add = add;
            InitializeComponent();
        }

        public GameMapEventCommand Edit(GameMapEventCommand data = null)
        {
            return CommandDialogLayout.Edit(this, ref editedCommand, data, add ? 17 : 63);
        }

        private void InitializeComponent()
        {
            int y = 12;
            amountRadio = new RadioButton { Text = Strings.Integer, Tag = StringTable.CmdTypeTag0() };
            amountInput = CommandDialogLayout.Row(this, amountRadio, CommandDialogLayout.Number(0, int.MaxValue), ref y);
            amountInput.Tag = StringTable.GetString202();
            variableRadio = new RadioButton { Text = Strings.Variable, Tag = StringTable.CmdTypeTag1() };
            variableCombo = CommandDialogLayout.Row(this, variableRadio, CommandDialogLayout.List(), ref y);
            variableCombo.Tag = StringTable.GetString220();
            targetPlayersButton = CommandDialogLayout.Row(this, Strings.Target, new Button(), ref y);
            targetPlayersButton.Click += (s, e) => SelectTargetPlayers();
            amountRadio.CheckedChanged += (s, e) => UpdateControlStates();
            variableRadio.CheckedChanged += (s, e) => UpdateControlStates();
            CommandDialogLayout.Finish(this, add ? Strings.EventTitle_AddGold : Strings.EventTitle_RemoveGold, y);
            Load += EventCommandDialog_AddGoldMoney_Load;
        }

        private void EventCommandDialog_AddGoldMoney_Load(object sender, EventArgs e)
        {
            ControlExtensions.FillComboBox(variableCombo, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x)), true);
            ControlExtensions.LoadControlValues(this, editedCommand, null);
            // A stored value of 1 selects the variable; any other value, including the default 0
            // for a new command, selects the fixed amount. Setting the other radio to the inverse
            // keeps exactly one checked.
            variableRadio.Checked = Helpers.GetArg(editedCommand, StringTable.GetString18(), 0) == 1;
            amountRadio.Checked = !variableRadio.Checked;
            Refresh();
        }

        private void UpdateControlStates()
        {
            amountInput.Enabled = amountRadio.Checked;
            variableCombo.Enabled = variableRadio.Checked;
            // The target button is usable only when the project's gameType is 1, whichever source
            // is chosen.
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
