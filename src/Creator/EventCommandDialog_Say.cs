/*
 * Dialog that edits a say command, type 66, with a speaker, a multi-line message and target
 * players. The speaker list holds the current map's events with a Player entry added in front. The
 * target button is available only for that entry.
 */
using System;
using System.Collections.Generic;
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
    public class EventCommandDialog_Say : EventCommandDialogBase
    {
        private ComboBox speakerCombo;
        private TextBox messageText;
        private Button targetPlayersButton;

        public EventCommandDialog_Say()
        {
            InitializeComponent();
        }

        public GameMapEventCommand ShowEditor(GameMapEventCommand data = null)
        {
            return CommandDialogLayout.Edit(this, ref editedCommand, data, 66);
        }

        private void InitializeComponent()
        {
            int y = 12;
            speakerCombo = CommandDialogLayout.Row(this, Strings.Event, CommandDialogLayout.List(), ref y);
            speakerCombo.Tag = StringTable.CmdTargetIdValueTag();
            speakerCombo.SelectedIndexChanged += (s, e) => UpdateControlStates();
            messageText = CommandDialogLayout.Row(this, StringTable.CmdMessageText(), new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Height = 96 }, ref y);
            messageText.Tag = StringTable.GetString208();
            targetPlayersButton = CommandDialogLayout.Row(this, Strings.Target, new Button(), ref y);
            targetPlayersButton.Click += (s, e) => SelectTargetPlayers();
            CommandDialogLayout.Finish(this, StringTable.CmdSayTitle(), y);
            Load += EventCommandDialog_Say_Load;
        }

        private void EventCommandDialog_Say_Load(object sender, EventArgs e)
        {
            List<NameData<string>> events = Project.instance.selectedMap.GetEventNames();
            // Player goes in at index 0 with a null value, so index 0 means the player and later
            // indices map to events.
            events.Insert(0, new NameData<string>(Strings.Player, null));
            ControlExtensions.FillComboBox(speakerCombo, events, false);
            ControlExtensions.LoadControlValues(this, editedCommand, null);
            Refresh();
        }

        private void UpdateControlStates()
        {
            // Index 0, or -1 when nothing is selected, counts as the player; for example, index 2,
            // an event, disables the button. gameType must also be 1.
            targetPlayersButton.Enabled = speakerCombo.SelectedIndex <= 0 && Project.instance.ProjectData.gameType == 1;
        }

        public override void Refresh()
        {
            base.Refresh();
            UpdateControlStates();
            UpdateTargetButtonText(targetPlayersButton, null);
        }
    }
}
