/*
 * Dialog that edits a fog command, type 62, with an image resource, opacity, blend mode and X and
 * Y speeds. Most values are saved from the controls on OK. The image is written into editedCommand
 * as soon as it is picked.
 */
using System;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using GameData;
using Localization;

namespace Creator
{
    public class EventCommandDialog_SetFog : Form
    {
        private GameMapEventCommand editedCommand;
        private Button imageButton;

        public EventCommandDialog_SetFog()
        {
            InitializeComponent();
        }

        public GameMapEventCommand ShowEditor(GameMapEventCommand data = null)
        {
            if (data == null)
            {
                data = new GameMapEventCommand { type = 62 };
                // These defaults use the same keys as the opacity and speed controls' tags, so a
                // new fog opens with opacity 255 and both speeds at 100.
                Helpers.SetArg(data, StringTable.GetString239(), 255);
                Helpers.SetArg(data, StringTable.GetString241(), 100);
                Helpers.SetArg(data, StringTable.GetString242(), 100);
            }
            editedCommand = Helpers.DeepCloneMessage(data);
            if (ShowDialog() == DialogResult.OK)
            {
                // Saved only on OK; cancel returns null.
                ControlExtensions.SaveControlValues(this, editedCommand, null);
                return editedCommand;
            }
            return null;
        }

        private void InitializeComponent()
        {
            int y = 12;
            imageButton = CommandDialogLayout.Row(this, StringTable.CmdImageText(), new Button(), ref y);
            imageButton.Click += ImageButton_Click;
            CommandDialogLayout.Row(this, StringTable.CmdOpacityText(), CommandDialogLayout.Number(0, 255), ref y).Tag = StringTable.GetString239();
            CommandDialogLayout.Row(this, StringTable.CmdBlendModeText(), CommandDialogLayout.List(StringTable.CmdBlendNormalText(), StringTable.CmdBlendAddText(), StringTable.CmdBlendMultiplyText()), ref y).Tag = StringTable.GetString240();
            CommandDialogLayout.Row(this, StringTable.CmdSpeedXText(), CommandDialogLayout.Number(-10000, 10000), ref y).Tag = StringTable.GetString241();
            CommandDialogLayout.Row(this, StringTable.CmdSpeedYText(), CommandDialogLayout.Number(-10000, 10000), ref y).Tag = StringTable.GetString242();
            CommandDialogLayout.Finish(this, StringTable.CmdFogTitle(), y);
            Load += (s, e) =>
            {
                ControlExtensions.LoadControlValues(this, editedCommand, null);
                Refresh();
            };
        }

        private void ImageButton_Click(object sender, EventArgs e)
        {
            if (new ResourceManagerDialog(true, StringTable.SpriteResourceType(), Helpers.GetArg<string>(editedCommand, StringTable.GetString238(), null)).ShowDialog() == DialogResult.OK)
            {
                // The image button has no tag, so the picked id is written here, and Refresh shows
                // its name.
                Helpers.SetArg(editedCommand, StringTable.GetString238(), ResourceManagerDialog.PickedId);
                Refresh();
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            // Shows the name that Project gives for the stored resource id; a missing id is passed
            // as null.
            imageButton.Text = Project.instance.GetResourceName(Helpers.GetArg<string>(editedCommand, StringTable.GetString238(), null));
        }
    }
}
