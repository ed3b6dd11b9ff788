/*
 * Edits a timer event command with a scope combo, start/stop radios, a seconds field and a target
 * button. Load copies the working command into the controls and then calls Refresh, which
 * recomputes which controls are enabled. EditItem writes the values back when the dialog closes
 * with OK.
 */
using System;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Properties;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
    public class EventCommandDialog_SetTimer : EventCommandDialogBase
    {
        private ComboBox scopeCombo;
        private RadioButton startRadio;
        private RadioButton stopRadio;
        private NumericUpDown timeInput;
        private Button targetPlayersButton;

        public EventCommandDialog_SetTimer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the edited copy on OK and null on cancel; a new command starts on the start
        /// radio because Load reads the start flag with a default of true.
        /// </summary>
        public GameMapEventCommand EditItem(GameMapEventCommand data = null)
        {
            editedCommand = data == null ? new GameMapEventCommand { type = 16 } : Helpers.DeepCloneMessage(data);
            if (ShowDialog() == DialogResult.OK)
            {
                ControlExtensions.SaveControlValues(this, editedCommand, null);
                Helpers.SetArg(editedCommand, StringTable.GetString213(), startRadio.Checked);
                return editedCommand;
            }
            return null;
        }

        private void InitializeComponent()
        {
            int y = 12;
            scopeCombo = CommandDialogLayout.Row(this, StringTable.CmdTimerText(), CommandDialogLayout.List(Strings.World, Strings.Map, Strings.Player), ref y);
            scopeCombo.Tag = StringTable.GetString149();
            scopeCombo.SelectedIndexChanged += (s, e) => UpdateControlStates();
            startRadio = CommandDialogLayout.Row(this, (Control)null, new RadioButton { Text = StringTable.CmdStartText() }, ref y);
            stopRadio = CommandDialogLayout.Row(this, (Control)null, new RadioButton { Text = StringTable.CmdStopText() }, ref y);
            startRadio.CheckedChanged += (s, e) => UpdateControlStates();
            timeInput = CommandDialogLayout.Row(this, StringTable.CmdSecondsText(), CommandDialogLayout.Number(0, int.MaxValue), ref y);
            timeInput.Tag = StringTable.GetString227();
            targetPlayersButton = CommandDialogLayout.Row(this, Strings.Target, new Button(), ref y);
            targetPlayersButton.Click += (s, e) => SelectTargetPlayers();
            CommandDialogLayout.Finish(this, StringTable.CmdTimerTitle(), y);
            Load += EventCommandDialog_SetTimer_Load;
        }

        private void EventCommandDialog_SetTimer_Load(object sender, EventArgs e)
        {
            ControlExtensions.LoadControlValues(this, editedCommand, null);
            startRadio.Checked = Helpers.GetArg(editedCommand, StringTable.GetString213(), true);
            stopRadio.Checked = !startRadio.Checked;
            // Refresh runs after the radios are set, so the enabled states follow the values just
            // loaded rather than the controls' initial state.
            Refresh();
        }

        private void UpdateControlStates()
        {
            timeInput.Enabled = startRadio.Checked;
            // Index 2 is the third scope entry, Strings.Player, and 1 equals GameType.BATTLE; the
            // button is enabled only when both hold, and the seconds field only while start is
            // checked.
            targetPlayersButton.Enabled = scopeCombo.SelectedIndex == 2 && Project.instance.ProjectData.gameType == 1;
        }

        public override void Refresh()
        {
            base.Refresh();
            UpdateControlStates();
            UpdateTargetButtonText(targetPlayersButton, null);
        }
    }
}
