/*
 * Dialog that edits a selection command, type 1, with four choice text boxes and a combo for what
 * cancel does.
 */
using System;
using System.Windows.Forms;
using App.Sheets.Translation;
using Creator.Properties;
using GameData;
using Localization;

namespace Creator
{
    public class EventCommandDialog_Selection : Form
    {
        private GameMapEventCommand editedCommand;
        private ComboBox cancelCombo;

        public EventCommandDialog_Selection()
        {
            InitializeComponent();
        }

        public GameMapEventCommand EditItem(GameMapEventCommand data = null)
        {
            return CommandDialogLayout.Edit(this, ref editedCommand, data, 1);
        }

        private void InitializeComponent()
        {
            int y = 12;
            string[] keys = { StringTable.GetString209(), StringTable.GetString210(), StringTable.GetString211(), StringTable.GetString212() };
            for (int i = 0; i < keys.Length; i++)
            {
                CommandDialogLayout.Row(this, string.Format(StringTable.CmdChoiceFormat(), i + 1), new TextBox { Tag = keys[i] }, ref y);
            }
            cancelCombo = CommandDialogLayout.Row(this, StringTable.CmdOnCancelText(), CommandDialogLayout.List(StringTable.CmdDisallowText(), string.Format(StringTable.CmdChoiceFormat(), 1), string.Format(StringTable.CmdChoiceFormat(), 2), string.Format(StringTable.CmdChoiceFormat(), 3), string.Format(StringTable.CmdChoiceFormat(), 4), Strings.Cmd_Branch_Cancel), ref y);
            cancelCombo.Tag = StringTable.CmdCancelKey();
            CommandDialogLayout.Finish(this, StringTable.CmdSelectionTitle(), y);
            Load += (s, e) => ControlExtensions.LoadControlValues(this, editedCommand, null);
        }
    }
}
