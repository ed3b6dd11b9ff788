/*
 * Dialog that edits a camera command, type 104, with three modes chosen by radio. The third mode
 * enables a size input from 1 to 10000. It derives from Form directly and has no target player
 * button.
 */
using System;
using System.Windows.Forms;
using App.Sheets.Translation;
using Creator.Properties;
using GameData;
using Localization;

namespace Creator
{
    public class EventCommandDialog_CameraFOV : Form
    {
        private GameMapEventCommand editedCommand;
        private RadioButton landscapeRadio;
        private RadioButton portraitRadio;
        private RadioButton customRadio;
        private NumericUpDown sizeInput;

        public EventCommandDialog_CameraFOV()
        {
            InitializeComponent();
        }

        public GameMapEventCommand ShowEditor(GameMapEventCommand data = null)
        {
            return CommandDialogLayout.Edit(this, ref editedCommand, data, 104);
        }

        private void InitializeComponent()
        {
            int y = 12;
            landscapeRadio = CommandDialogLayout.Row(this, (Control)null, new RadioButton { Text = Strings.SetLandScape, Tag = StringTable.CmdTypeTag0() }, ref y);
            portraitRadio = CommandDialogLayout.Row(this, (Control)null, new RadioButton { Text = Strings.SetPortrait, Tag = StringTable.CmdTypeTag1() }, ref y);
            customRadio = new RadioButton { Text = StringTable.CmdCustomSizeText(), Tag = StringTable.CmdTypeTag2() };
            sizeInput = CommandDialogLayout.Row(this, customRadio, CommandDialogLayout.Number(1, 10000, 1), ref y);
            sizeInput.Tag = StringTable.ndk();
            customRadio.CheckedChanged += (s, e) => sizeInput.Enabled = customRadio.Checked;
            CommandDialogLayout.Finish(this, StringTable.CmdCameraFovTitle(), y);
            Load += EventCommandDialog_CameraFOV_Load;
        }

        private void EventCommandDialog_CameraFOV_Load(object sender, EventArgs e)
        {
            ControlExtensions.LoadControlValues(this, editedCommand, null);
            // Type 0, 1 or 2 checks the matching radio; any other value leaves all three
            // unchecked.
            int type = Helpers.GetArg(editedCommand, StringTable.GetString18(), 0);
            landscapeRadio.Checked = type == 0;
            portraitRadio.Checked = type == 1;
            customRadio.Checked = type == 2;
            // Read as a float defaulting to 200, so a command without the size argument shows 200.
            sizeInput.SetFloatValue(Helpers.GetArg(editedCommand, StringTable.ndk(), 200f));
            // Set explicitly because an unchanged customRadio raises no event and would leave the
            // box in its default enabled state.
            sizeInput.Enabled = customRadio.Checked;
        }
    }
}
