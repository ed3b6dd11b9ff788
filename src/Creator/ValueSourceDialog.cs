/*
 * Edits a command whose value comes from one of three sources: a player stat, a project variable
 * or an item. Each source has its own radio button and combo. CommandDialogLayout.Edit manages the
 * working copy. The Load handler fills the combos, loads the stored values and checks the radio
 * that matches the type argument.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Creator.Properties;
using GameData;
using Localization;

namespace Creator
{
    public class ValueSourceDialog : Form
    {
        private GameMapEventCommand editedCommand;
        private RadioButton statRadio;
        private RadioButton variableRadio;
        private RadioButton itemRadio;
        private ComboBox statCombo;
        private ComboBox variableCombo;
        private ComboBox itemCombo;

        public ValueSourceDialog()
        {
            InitializeComponent();
        }

        public GameMapEventCommand EditItem(GameMapEventCommand data = null)
        {
            // The field is passed by ref so Edit can set the command that the Load handler reads;
            // 98 is the type code handed to that call.
            return CommandDialogLayout.Edit(this, ref editedCommand, data, 98);
        }

        private void InitializeComponent()
        {
            int y = 12;
            CommandDialogLayout.Row(this, StringTable.CmdScoreboardText(), CommandDialogLayout.List(StringTable.CmdHideText(), StringTable.CmdShowText()), ref y).Tag = StringTable.GetString213();
            statRadio = new RadioButton { Text = StringTable.CmdPlayerStatText(), Tag = StringTable.CmdTypeTag0() };
            statCombo = CommandDialogLayout.Row(this, statRadio, CommandDialogLayout.List(), ref y);
            statCombo.Tag = StringTable.CmdPlayerStatValueTag();
            variableRadio = new RadioButton { Text = Strings.Variable, Tag = StringTable.CmdTypeTag1() };
            variableCombo = CommandDialogLayout.Row(this, variableRadio, CommandDialogLayout.List(), ref y);
            variableCombo.Tag = StringTable.GetString130();
            itemRadio = new RadioButton { Text = Strings.Item, Tag = StringTable.CmdTypeTag2() };
            itemCombo = CommandDialogLayout.Row(this, itemRadio, CommandDialogLayout.List(), ref y);
            itemCombo.Tag = StringTable.GetString286();
            foreach (RadioButton radio in new[] { statRadio, variableRadio, itemRadio })
            {
                radio.CheckedChanged += (s, e) => UpdateControlStates();
            }
            CommandDialogLayout.Finish(this, StringTable.CmdScoreboardTitle(), y);
            Load += ValueSourceDialog_Load;
        }

        private void ValueSourceDialog_Load(object sender, EventArgs e)
        {
            ControlExtensions.FillComboBox(statCombo, new[]
            {
                new NameData<string>(Strings.Level, StringTable.GetString225()),
                new NameData<string>(StringTable.CmdGameMoneyText(), StringTable.GetString284()),
                new NameData<string>(StringTable.CmdExpText(), StringTable.GetString285())
            }, false);
            // The combos are filled before LoadControlValues runs, so stored selections have items
            // to match.
            ControlExtensions.FillComboBox(variableCombo, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x)), true);
            ControlExtensions.FillComboBox(itemCombo, Project.instance.ProjectData.items.Select(x => new NameData<network.TGameItem>(x.name, x)), true);
            // A command with no value under this key is given 1 before the controls are loaded.
            if (Helpers.GetArg<string>(editedCommand, StringTable.GetString213(), null) == null)
            {
                Helpers.SetArg(editedCommand, StringTable.GetString213(), 1);
            }
            ControlExtensions.LoadControlValues(this, editedCommand, null);
            // Types 0, 1 and 2 check the stat, variable and item radios. Any other number leaves
            // all three unchecked and, through UpdateControlStates, all combos disabled.
            int type = Helpers.GetArg(editedCommand, StringTable.GetString18(), 0);
            statRadio.Checked = type == 0;
            variableRadio.Checked = type == 1;
            itemRadio.Checked = type == 2;
            UpdateControlStates();
        }

        private void UpdateControlStates()
        {
            statCombo.Enabled = statRadio.Checked;
            variableCombo.Enabled = variableRadio.Checked;
            itemCombo.Enabled = itemRadio.Checked;
        }
    }
}
