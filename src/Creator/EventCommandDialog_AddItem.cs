/*
 * Dialog that edits a command for giving or taking an item, chosen by the add flag. True uses type
 * 18 and the add title; false uses 58 and the remove title. The item and variable lists are filled
 * from project data on Load, before the command's values are loaded. A count input and a variable
 * list are alternatives picked by two radios, and only the chosen one is enabled.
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
    public class EventCommandDialog_AddItem : EventCommandDialogBase
    {
        private readonly bool add;
        private ComboBox itemCombo;
        private RadioButton countRadio;
        private RadioButton variableRadio;
        private NumericUpDown countInput;
        private ComboBox variableCombo;
        private CheckBox includeEquippedCheckBox;
        private Button targetPlayersButton;

        public EventCommandDialog_AddItem(bool add)
        {
            this.add = add;
            InitializeComponent();
        }

        public GameMapEventCommand Edit(GameMapEventCommand data = null)
        {
            return CommandDialogLayout.Edit(this, ref editedCommand, data, add ? 18 : 58);
        }

        private void InitializeComponent()
        {
            int y = 12;
            itemCombo = CommandDialogLayout.Row(this, Strings.Item, CommandDialogLayout.List(), ref y);
            itemCombo.Tag = StringTable.GetString221();
            countRadio = new RadioButton { Text = Strings.Count, Tag = StringTable.CmdTypeTag0() };
            countInput = CommandDialogLayout.Row(this, countRadio, CommandDialogLayout.Number(1, int.MaxValue), ref y);
            countInput.Tag = StringTable.GetString59();
            variableRadio = new RadioButton { Text = Strings.Variable, Tag = StringTable.CmdTypeTag1() };
            variableCombo = CommandDialogLayout.Row(this, variableRadio, CommandDialogLayout.List(), ref y);
            variableCombo.Tag = StringTable.GetString222();
            if (!add)
            {
                includeEquippedCheckBox = CommandDialogLayout.Row(this, (Control)null, new CheckBox { Text = StringTable.CmdIncludeEquippedText(), Tag = StringTable.GetString223() }, ref y);
            }
            targetPlayersButton = CommandDialogLayout.Row(this, Strings.Target, new Button(), ref y);
            targetPlayersButton.Click += (s, e) => SelectTargetPlayers();
            countRadio.CheckedChanged += (s, e) => UpdateControlStates();
            variableRadio.CheckedChanged += (s, e) => UpdateControlStates();
            CommandDialogLayout.Finish(this, add ? StringTable.CmdAddItemTitle() : StringTable.CmdRemoveItemTitle(), y);
            Load += EventCommandDialog_AddItem_Load;
        }

        private void EventCommandDialog_AddItem_Load(object sender, EventArgs e)
        {
            ControlExtensions.FillComboBox(itemCombo, Project.instance.ProjectData.items.Select(x => new NameData<network.TGameItem>(x.name, x)), true);
            ControlExtensions.FillComboBox(variableCombo, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x)), true);
            // Runs after both lists are filled so that stored selections can match their items.
            ControlExtensions.LoadControlValues(this, editedCommand, null);
            variableRadio.Checked = Helpers.GetArg(editedCommand, StringTable.GetString18(), 0) == 1;
            countRadio.Checked = !variableRadio.Checked;
            // Refresh runs UpdateControlStates even when neither radio changed and so no
            // CheckedChanged event fired.
            Refresh();
        }

        private void UpdateControlStates()
        {
            countInput.Enabled = countRadio.Checked;
            variableCombo.Enabled = variableRadio.Checked;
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
