/*
 * Edits a command in a modal dialog. EditCommand works on a copy of the given command, or on a new
 * default one, and then shows the dialog. The Load handler fills the variable, item and mode
 * lists, loads the command into the controls and refreshes. On OK, the control values are saved
 * back into the copy.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Components;
using Dialogs;
using GameData;
using Localization;

namespace AutoSave
{
    public partial class EventCommandDialog_SelectVariableItem : EventCommandDialogBase
    {
        public EventCommandDialog_SelectVariableItem()
        {
            this.InitializeComponent();
        }

        public GameMapEventCommand EditCommand(GameMapEventCommand defaultValue)
        {
            // Cloning keeps a cancelled edit from touching the caller's command. A null input gets
            // a new type 97 command built through Helpers.SetArg.
            this.editedCommand = defaultValue != null ? Helpers.DeepCloneMessage(defaultValue) : Helpers.SetArg(new GameMapEventCommand { type = 97 }, StringTable.GetString213(), 1);
            // Cancel yields null, so callers must treat null as no change.
            if (this.ShowDialog() != DialogResult.OK) { return null; }
            ControlExtensions.SaveControlValues(this, this.editedCommand, null);
            return this.editedCommand;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        void EventCommandDialog_SelectVariableItem_Load(object sender, EventArgs e)
        {
            // The lists are filled before LoadControlValues, so the loaded values have entries to
            // select.
            ControlExtensions.FillComboBox(cb_var, Project.instance.ProjectData.variables.Select(data => new NameData<GameVariable>(data.name, data)), true);
            ControlExtensions.FillComboBox(cb_items, Project.instance.ProjectData.items.Select(data => new NameData<network.TGameItem>(data.name, data)), true);
            this.cb_mode.Populate();
            ControlExtensions.LoadControlValues(this, editedCommand, null);
            this.Refresh();
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            this.SelectTargetPlayers();
        }

        public override void Refresh()
        {
            base.Refresh();
            // The target button's text is recomputed on every Refresh, including the one at the
            // end of Load.
            this.UpdateTargetButtonText(this.bt_random, null);
        }
    }
}
