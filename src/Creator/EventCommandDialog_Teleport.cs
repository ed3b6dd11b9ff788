/*
 * A modal WinForms editor for one event command of type 19 that holds a map destination plus
 * options. EditCommand sets up editedCommand, shows the form, and on OK writes the control values
 * back into it. On load, the three variable combo boxes are filled from the project's variables,
 * control values are read from editedCommand, and Refresh updates the destination text and which
 * controls are enabled. The destination button opens a separate picker, and its map id and X/Y are
 * written into the command's arguments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Creator.Components;
using Actions;
using App.Sheets.Translation;
using Dialogs;
using GameData;
using Localization;

namespace Creator
{
    public class EventCommandDialog_Teleport : EventCommandDialogBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.RadioButton useFixedPosition;
        private System.Windows.Forms.Button toButton;
        private System.Windows.Forms.RadioButton useVariablePosition;
        private System.Windows.Forms.ComboBox varititleComboBox;
        private System.Windows.Forms.Label toLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox varitixComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox varitiyComboBox;
        private System.Windows.Forms.ComboBox bmap;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox coincidentEvent;
        private System.Windows.Forms.CheckBox spritesUpdate;
        private System.Windows.Forms.CheckBox battleUnlock;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label4;

        public EventCommandDialog_Teleport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null command starts a new command with type 19. Otherwise the dialog edits the value
        /// returned by Helpers.DeepCloneMessage. Any result other than OK returns null, and no
        /// control values are saved.
        /// </summary>
        public GameMapEventCommand EditCommand(GameMapEventCommand command = null)
        {
            if (command == null)
            {
                this.editedCommand = new GameMapEventCommand();
                this.editedCommand.type = 19;
            }
            else
            {
                this.editedCommand = Helpers.DeepCloneMessage(command);
            }

            // Saving happens only here, so the form's controls reach editedCommand just on OK.
            // Button1 sets OK both through its DialogResult property and in its click handler.
            if (ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ControlExtensions.SaveControlValues(this, this.editedCommand, null);
                return this.editedCommand;
            }

            return null;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void EventCommandDialog_Load(object sender, EventArgs e)
        {
            // Each box gets its own Select over the variables, so every box lists each variable
            // under its name.
            ControlExtensions.FillComboBox(varititleComboBox, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x)), true);
            ControlExtensions.FillComboBox(varitixComboBox, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x)), true);
            ControlExtensions.FillComboBox(varitiyComboBox, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x)), true);

            // The combo boxes are filled before the values are loaded, so any stored selections
            // have items to match.
            ControlExtensions.LoadControlValues(this, editedCommand, null);
            Refresh();
        }

        /// <summary>
        /// Despite its name, this looks up a map, not a variable. It returns null when
        /// Helpers.FindMap finds no map, the empty-cell text when the map's name is null or empty,
        /// and the name otherwise.
        /// </summary>
        public static string GetVariableName(int bmapId)
        {
            var data = Helpers.FindMap(Project.instance.ProjectData, bmapId, null);

            if (data == null)
            {
                return null;
            }

            if (data.name == null || data.name.Length <= 0)
            {
                return StringTable.EmptyCellText();
            }
            else
            {
                return data.name;
            }
        }

        public override void Refresh()
        {
            base.Refresh();

            // A map id above 0 means a destination is set. For example, map 3 at X 10 and Y 4
            // fills MapLocationFormat with that map's name, 10 and 4. An id of 0 or less shows the
            // select-location prompt instead.
            toButton.Text = Helpers.GetArg(editedCommand, StringTable.GetString248(), 0) > 0 ? string.Format(StringTable.MapLocationFormat(), GetVariableName(Helpers.GetArg(editedCommand, StringTable.GetString248(), 0)), Helpers.GetArg(editedCommand, StringTable.GetString216(), 0), Helpers.GetArg(editedCommand, StringTable.GetString217(), 0)) : StringTable.SelectLocationText();
            UpdateControlStates();
            UpdateTargetButtonText(button3, null);
        }

        /// <summary>
        /// Only the inputs for the checked radio button are enabled. Button3 depends on the
        /// project's gameType being 1, whichever radio button is checked.
        /// </summary>
        public void UpdateControlStates()
        {
            toButton.Enabled = useFixedPosition.Checked;
            varititleComboBox.Enabled = useVariablePosition.Checked;
            varitixComboBox.Enabled = useVariablePosition.Checked;
            varitiyComboBox.Enabled = useVariablePosition.Checked;
            button3.Enabled = Project.instance.ProjectData.gameType == 1;
        }

        private void useFixedPosition_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        private void useVariablePosition_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        private void toButton_Click(object sender, EventArgs e)
        {
            // The picker opens on the command's current map id and X/Y, which default to 0 when
            // they are unset.
            var values = new EventTeleportDIalog().ShowAt(Helpers.GetArg(editedCommand, StringTable.GetString248(), 0), Helpers.GetArg(editedCommand, StringTable.GetString216(), 0), Helpers.GetArg(editedCommand, StringTable.GetString217(), 0), -1);

            // Null means the picker returned no choice, so the command and the button text stay as
            // they were.
            if (values == null)
            {
                return;
            }

            // Key holds the chosen map id and Value holds its X/Y. All three are stored before
            // Refresh redraws the button text.
            Helpers.SetArg(editedCommand, StringTable.GetString248(), values.Value.Key);
            Helpers.SetArg(editedCommand, StringTable.GetString216(), values.Value.Value.X);
            Helpers.SetArg(editedCommand, StringTable.GetString217(), values.Value.Value.Y);

            Refresh();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            SelectTargetPlayers();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control texts and layout come from the form's resources. The OK and Cancel buttons are
        /// also set as the form's Accept and Cancel buttons, so Enter and Escape close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_Teleport));
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.useFixedPosition = new System.Windows.Forms.RadioButton();
            this.toButton = new System.Windows.Forms.Button();
            this.useVariablePosition = new System.Windows.Forms.RadioButton();
            this.varititleComboBox = new System.Windows.Forms.ComboBox();
            this.toLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.varitixComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.varitiyComboBox = new System.Windows.Forms.ComboBox();
            this.bmap = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.coincidentEvent = new System.Windows.Forms.CheckBox();
            this.spritesUpdate = new System.Windows.Forms.CheckBox();
            this.battleUnlock = new System.Windows.Forms.CheckBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, StringTable.OkButtonName());
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Name = StringTable.OkButtonName();
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, StringTable.CancelButtonName());
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Name = StringTable.CancelButtonName();
            this.button2.UseVisualStyleBackColor = true;
            // 
            // useFixedPosition
            // 
            resources.ApplyResources(this.useFixedPosition, StringTable.FixedPositionRadioName());
            this.useFixedPosition.Name = StringTable.FixedPositionRadioName();
            this.useFixedPosition.Tag = StringTable.DefaultWeatherTag();
            this.useFixedPosition.UseVisualStyleBackColor = true;
            this.useFixedPosition.CheckedChanged += new System.EventHandler(this.useFixedPosition_CheckedChanged);
            // 
            // toButton
            // 
            resources.ApplyResources(this.toButton, StringTable.LocationButtonName());
            this.toButton.Name = StringTable.LocationButtonName();
            this.toButton.UseVisualStyleBackColor = true;
            this.toButton.Click += new System.EventHandler(this.toButton_Click);
            // 
            // useVariablePosition
            // 
            resources.ApplyResources(this.useVariablePosition, StringTable.VariablePositionRadioName());
            this.useVariablePosition.Name = StringTable.VariablePositionRadioName();
            this.useVariablePosition.Tag = StringTable.SecondWeatherTag();
            this.useVariablePosition.UseVisualStyleBackColor = true;
            this.useVariablePosition.CheckedChanged += new System.EventHandler(this.useVariablePosition_CheckedChanged);
            // 
            // varititleComboBox
            // 
            this.varititleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.varititleComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.varititleComboBox, StringTable.GetString249());
            this.varititleComboBox.Name = StringTable.GetString249();
            this.varititleComboBox.Tag = StringTable.GetString249();
            // 
            // toLabel
            // 
            resources.ApplyResources(this.toLabel, StringTable.IntensityLabelName());
            this.toLabel.Name = StringTable.IntensityLabelName();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, StringTable.DurationLabelName());
            this.label1.Name = StringTable.DurationLabelName();
            // 
            // varitixComboBox
            // 
            this.varitixComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.varitixComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.varitixComboBox, StringTable.GetString250());
            this.varitixComboBox.Name = StringTable.GetString250();
            this.varitixComboBox.Tag = StringTable.GetString250();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, StringTable.ScaleLabelName());
            this.label2.Name = StringTable.ScaleLabelName();
            // 
            // varitiyComboBox
            // 
            this.varitiyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.varitiyComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.varitiyComboBox, StringTable.GetString251());
            this.varitiyComboBox.Name = StringTable.GetString251();
            this.varitiyComboBox.Tag = StringTable.GetString251();
            // 
            // bmap
            // 
            this.bmap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bmap.FormattingEnabled = true;
            this.bmap.Items.AddRange(new object[] {
            resources.GetString(StringTable.OptionItem1Key()),
            resources.GetString(StringTable.OptionItem2Key()),
            resources.GetString(StringTable.OptionItem3Key()),
            resources.GetString(StringTable.OptionItem4Key()),
            resources.GetString(StringTable.OptionItem5Key())});
            resources.ApplyResources(this.bmap, StringTable.GetString246());
            this.bmap.Name = StringTable.GetString246();
            this.bmap.Tag = StringTable.GetString246();
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, StringTable.OptionLabelName());
            this.label3.Name = StringTable.OptionLabelName();
            // 
            // coincidentEvent
            // 
            resources.ApplyResources(this.coincidentEvent, StringTable.FirstCheckBoxName());
            this.coincidentEvent.Name = StringTable.FirstCheckBoxName();
            this.coincidentEvent.Tag = StringTable.GetString254();
            this.coincidentEvent.UseVisualStyleBackColor = true;
            // 
            // spritesUpdate
            // 
            resources.ApplyResources(this.spritesUpdate, StringTable.SecondCheckBoxName());
            this.spritesUpdate.Name = StringTable.SecondCheckBoxName();
            this.spritesUpdate.Tag = StringTable.GetString255();
            this.spritesUpdate.UseVisualStyleBackColor = true;
            // 
            // battleUnlock
            // 
            resources.ApplyResources(this.battleUnlock, StringTable.ThirdCheckBoxName());
            this.battleUnlock.Name = StringTable.ThirdCheckBoxName();
            this.battleUnlock.Tag = StringTable.GetString247();
            this.battleUnlock.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, StringTable.TargetButtonName());
            this.button3.Name = StringTable.TargetButtonName();
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, StringTable.TargetLabelName());
            this.label4.Name = StringTable.TargetLabelName();
            // 
            // EventCommandDialog_Teleport
            // 
            this.AcceptButton = this.button1;
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.battleUnlock);
            this.Controls.Add(this.spritesUpdate);
            this.Controls.Add(this.coincidentEvent);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.bmap);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.varitiyComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.varitixComboBox);
            this.Controls.Add(this.toLabel);
            this.Controls.Add(this.varititleComboBox);
            this.Controls.Add(this.useVariablePosition);
            this.Controls.Add(this.toButton);
            this.Controls.Add(this.useFixedPosition);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.TeleportFormName();
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.EventCommandDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
