/*
 * A modal editor for a command of type 72 that holds a map id and an x and y position. These are
 * either picked directly through a teleport dialog or taken from three game variables. EditCommand
 * works on editedCommand and, on OK, writes the control values into it. The teleport dialog writes
 * the map id and coordinates straight into the command's args, and Refresh reads them back to
 * label the picker button. The radio buttons decide which inputs are enabled, and the
 * target-players button is offered for only one game type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
    public partial class EventCommandDialog_SetHomePosition : EventCommandDialogBase
    {
        public EventCommandDialog_SetHomePosition()
        {
            InitializeComponent();
        }

        public GameMapEventCommand EditCommand(GameMapEventCommand src = null)
        {
            this.editedCommand = (src == null) ? new GameMapEventCommand { type = 72 } : Helpers.DeepCloneMessage(src);
            if (ShowDialog() == DialogResult.OK)
            {
                ControlExtensions.SaveControlValues(this, this.editedCommand, null);
                return this.editedCommand;
            }
            return null;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void EventCommandDialog_SetHomePosition_Load(object sender, EventArgs e)
        {
            #region UI部品の初期化

            ControlExtensions.FillComboBox<GameVariable>(this.yVariableSelector,
                Project.instance.ProjectData.variables.Select((x) => new Creator.Components.NameData<GameVariable>(x.name, x)), true);
            ControlExtensions.FillComboBox<GameVariable>(this.xVariableSelector,
                Project.instance.ProjectData.variables.Select((x) => new Creator.Components.NameData<GameVariable>(x.name, x)), true);
            ControlExtensions.FillComboBox<GameVariable>(this.mapIdVariableSelector,
                Project.instance.ProjectData.variables.Select((x) => new Creator.Components.NameData<GameVariable>(x.name, x)), true);

            ControlExtensions.LoadControlValues(this, this.editedCommand, null);

            this.Refresh();

            #endregion
        }

        /// <summary>
        /// Returns null when no map with that id is found, the empty-cell text when the map's name
        /// is null or empty, and the name otherwise.
        /// </summary>
        public static string GetMapName(int idx)
        {
            var map = Helpers.FindMap(Project.instance.ProjectData, idx, null);
            if (map == null) return null;
            return ((map.name != null) && (map.name.Length > 0))
                ? map.name
                : StringTable.EmptyCellText();
        }

        public override void Refresh()
        {
            base.Refresh();
            // A stored map id above zero builds a label from the map name and the x and y args.
            // For example, id 3 with x 10 and y 4 formats GetMapName(3), 10 and 4 into the
            // map-position text. An id of 0 or less shows the not-set text, and an id that names
            // no map passes null into the name slot.
            this.selectMapPositionOpenDialogButton.Text = (Helpers.GetArg<int>(editedCommand, StringTable.GetString248(), 0) > 0)
                ? string.Format(StringTable.MapPositionFormat(),
                    GetMapName(Helpers.GetArg<int>(editedCommand, StringTable.GetString248(), 0)),
                    Helpers.GetArg<int>(editedCommand, StringTable.GetString216(), 0),
                    Helpers.GetArg<int>(editedCommand, StringTable.GetString217(), 0))
                : StringTable.NotSetText();
            this.UpdateControlStates();
            UpdateTargetButtonText(this.targetPlayersButton, null);
        }

        public void UpdateControlStates()
        {
            // selectMapPositionIdVariableRadioButton enables only the picker button, while
            // selectMapPositionXVariableRadioButton enables all three variable selectors together.
            this.selectMapPositionOpenDialogButton.Enabled = this.selectMapPositionIdVariableRadioButton.Checked;
            this.xVariableSelector.Enabled = this.selectMapPositionXVariableRadioButton.Checked;
            this.yVariableSelector.Enabled = this.selectMapPositionXVariableRadioButton.Checked;
            this.mapIdVariableSelector.Enabled = this.selectMapPositionXVariableRadioButton.Checked;

            // This is independent of the radio buttons and is enabled only when the project's
            // gameType is 1.
            this.targetPlayersButton.Enabled = (Project.instance.ProjectData.gameType == 1);
        }

        private void selectMapPositionIdVariableRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateControlStates();
        }

        private void radioButton_1_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateControlStates();
        }

        private void selectMapPositionOpenDialogButton_Click(object sender, EventArgs e)
        {
            var target = new EventTeleportDIalog().ShowAt(
                Helpers.GetArg<int>(editedCommand, StringTable.GetString248(), 0),
                Helpers.GetArg<int>(editedCommand, StringTable.GetString216(), 0),
                Helpers.GetArg<int>(editedCommand, StringTable.GetString217(), 0),
                -1);
            // A null result leaves the stored args unchanged. Otherwise the key becomes the map
            // id, the point supplies x and y, and Refresh relabels the button from the new values.
            if (target != null)
            {
                Helpers.SetArg<int>(editedCommand, StringTable.GetString248(), target.Value.Key);
                Helpers.SetArg<int>(editedCommand, StringTable.GetString216(), target.Value.Value.X);
                Helpers.SetArg<int>(editedCommand, StringTable.GetString217(), target.Value.Value.Y);
                this.Refresh();
            }
        }

        private void targetPlayersButton_Click(object sender, EventArgs e)
        {
            SelectTargetPlayers();
        }
    }
}
