/*
 * Edits a self-switch event command in a modal dialog. It works on a copy, which the Load handler
 * copies into the controls. On OK it writes the control values and the on/off choice back and
 * returns the copy; a new command starts with the off radio checked, and cancelling returns null.
 */
using System;
using System.Windows.Forms;
using App.Sheets.Translation;
using Creator.Properties;
using GameData;
using Localization;

namespace Creator
{
    public class EventCommandDialog_SetSelfSwitch : Form
    {
        private GameMapEventCommand editedCommand;
        private RadioButton onRadio;
        private RadioButton offRadio;

        public EventCommandDialog_SetSelfSwitch()
        {
            InitializeComponent();
        }

        public GameMapEventCommand ShowEditor(GameMapEventCommand data = null)
        {
            // Cloning means a cancelled edit leaves the caller's command untouched.
            editedCommand = data == null ? new GameMapEventCommand { type = 65 } : Helpers.DeepCloneMessage(data);
            if (ShowDialog() == DialogResult.OK)
            {
                ControlExtensions.SaveControlValues(this, editedCommand, null);
                Helpers.SetArg(editedCommand, StringTable.GetString213(), onRadio.Checked);
                return editedCommand;
            }
            return null;
        }

        private void InitializeComponent()
        {
            int y = 12;
            CommandDialogLayout.Row(this, Strings.SelfSwitch, CommandDialogLayout.List(StringTable.mzp(), StringTable.GetString8(), StringTable.mzq(), StringTable.mzr()), ref y).Tag = StringTable.GetString145();
            onRadio = CommandDialogLayout.Row(this, (Control)null, new RadioButton { Text = StringTable.nbk() }, ref y);
            offRadio = CommandDialogLayout.Row(this, (Control)null, new RadioButton { Text = StringTable.nbj() }, ref y);
            CommandDialogLayout.Finish(this, StringTable.CmdSelfSwitchTitle(), y);
            Load += (s, e) =>
            {
                ControlExtensions.LoadControlValues(this, editedCommand, null);
                onRadio.Checked = Helpers.GetArg(editedCommand, StringTable.GetString213(), false);
                offRadio.Checked = !onRadio.Checked;
            };
        }
    }
}
