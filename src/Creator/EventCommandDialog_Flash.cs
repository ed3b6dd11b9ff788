/*
 * Dialog that edits a flash command, type 30, with a colour, an opacity from 0 to 255, a time and
 * target players. Its controls carry no tags, so the colour and time are read and written by hand.
 * Load splits one stored ARGB integer into the button colour and the opacity, and ShowColorEditor
 * joins them back on OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Properties;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
    public class EventCommandDialog_Flash : EventCommandDialogBase
    {
        private Button colorButton;
        private NumericUpDown alphaInput;
        private NumericUpDown timeInput;
        private Button targetPlayersButton;

        public EventCommandDialog_Flash()
        {
            InitializeComponent();
        }

        public GameMapEventCommand ShowColorEditor(GameMapEventCommand data = null)
        {
            // A new command gets type 30; an existing one goes through Helpers.DeepCloneMessage,
            // and the controls edit that result.
            editedCommand = data == null ? new GameMapEventCommand { type = 30 } : Helpers.DeepCloneMessage(data);
            if (ShowDialog() == DialogResult.OK)
            {
                // Joins the opacity with the button's RGB; for example, opacity 128 and a red
                // button store ARGB 128,255,0,0. The input's 0 to 255 range keeps the alpha valid
                // for Color.FromArgb.
                Helpers.SetArg(editedCommand, StringTable.GetString234(), Color.FromArgb((int)alphaInput.Value, colorButton.BackColor).ToArgb());
                Helpers.SetArg(editedCommand, StringTable.GetString227(), (float)timeInput.Value);
                return editedCommand;
            }
            // Cancel returns null and writes no arguments.
            return null;
        }

        private void InitializeComponent()
        {
            int y = 12;
            colorButton = CommandDialogLayout.Row(this, StringTable.CmdColorText(), new Button { FlatStyle = FlatStyle.Flat }, ref y);
            colorButton.Click += ColorButton_Click;
            alphaInput = CommandDialogLayout.Row(this, StringTable.CmdOpacityText(), CommandDialogLayout.Number(0, 255), ref y);
            timeInput = CommandDialogLayout.Row(this, StringTable.CmdSecondsText(), CommandDialogLayout.Number(0, 3600, 2), ref y);
            targetPlayersButton = CommandDialogLayout.Row(this, Strings.Target, new Button(), ref y);
            targetPlayersButton.Click += (s, e) => SelectTargetPlayers();
            CommandDialogLayout.Finish(this, StringTable.CmdFlashTitle(), y);
            Load += EventCommandDialog_Flash_Load;
        }

        private void EventCommandDialog_Flash_Load(object sender, EventArgs e)
        {
            // The default -1 is ARGB 255,255,255,255, so a new command starts white at full
            // opacity.
            Color color = Color.FromArgb(Helpers.GetArg(editedCommand, StringTable.GetString234(), -1));
            // The button shows only RGB at full alpha; the alpha is kept in alphaInput.
            colorButton.BackColor = Color.FromArgb(color.R, color.G, color.B);
            alphaInput.Value = color.A;
            // The time defaults to 0.5 when the argument is absent.
            timeInput.SetFloatValue(Helpers.GetArg(editedCommand, StringTable.GetString227(), 0.5f));
            Refresh();
        }

        private void ColorButton_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog { Color = colorButton.BackColor, FullOpen = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    colorButton.BackColor = dialog.Color;
                }
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            targetPlayersButton.Enabled = Project.instance.ProjectData.gameType == 1;
            UpdateTargetButtonText(targetPlayersButton, null);
        }
    }
}
