/*
 * Edits a script event command through a modal dialog whose main control is a Scintilla editor.
 * Edit can hide the option checkbox and target-player controls, then clones or creates the command
 * and writes control values back only when the dialog closes with OK. On load the editor is styled
 * and switched to the Lua lexer before saved values are loaded into the controls. Refresh keeps
 * the target-player button's enabled state and caption current.
 */
namespace Creator
{
    using Localization;
    using GameData;
    using Dialogs;
    using Actions;
    using App.Sheets.Translation;
    using ScintillaNET;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class EventCommandDialog_Script : EventCommandDialogBase
    {
        public EventCommandDialog_Script()
        {
            this.InitializeComponent();
        }

        public GameMapEventCommand Edit(GameMapEventCommand command, bool description = false)
        {
            // With description set, the option checkbox, its label and the target button are
            // hidden before the dialog is shown.
            if (description)
            {
                this.optionCheckBox.Hide();
                this.Label_Vari.Hide();
                this.variableButton.Hide();
            }
            // New commands get type 51; existing ones are deep-cloned so a cancelled edit leaves
            // the original untouched.
            this.editedCommand = (command == null) ? new GameMapEventCommand { type = 51 } : Helpers.DeepCloneMessage<GameMapEventCommand>(command);
            if (base.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            ControlExtensions.SaveControlValues(this, this.editedCommand, null);
            return this.editedCommand;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        private void Dialog_Load(object sender, EventArgs e)
        {
            // StyleClearAll copies the default style to every style, so it must run before the
            // per-style colours below or it would erase them.
            this.scriptEditor.StyleClearAll();
            this.scriptEditor.Styles[0].ForeColor = Color.Silver;
            this.scriptEditor.Styles[1].ForeColor = Color.FromArgb(0, 128, 0);
            this.scriptEditor.Styles[2].ForeColor = Color.FromArgb(0, 128, 0);
            this.scriptEditor.Styles[4].ForeColor = Color.Olive;
            this.scriptEditor.Styles[5].ForeColor = Color.Blue;
            this.scriptEditor.Styles[13].ForeColor = Color.Blue;
            this.scriptEditor.Styles[6].ForeColor = Color.FromArgb(163, 21, 21);
            this.scriptEditor.Styles[7].ForeColor = Color.FromArgb(163, 21, 21);
            this.scriptEditor.Styles[12].BackColor = Color.Pink;
            this.scriptEditor.Styles[10].ForeColor = Color.Purple;
            this.scriptEditor.Styles[9].ForeColor = Color.Maroon;
            // Margin 0 shows line numbers in a 16-pixel column.
            this.scriptEditor.Margins[0].Width = 16;
            this.scriptEditor.Margins[0].Type = MarginType.Number;
            this.scriptEditor.Lexer = Lexer.Lua;
            // Loading happens after the editor is configured, so the script text appears with the
            // Lua colouring set above.
            ControlExtensions.LoadControlValues(this, this.editedCommand, null);
            this.Refresh();
        }

        public override void Refresh()
        {
            base.Refresh();
            // Re-evaluated on every refresh, enabling target selection only when the project's
            // gameType is 1.
            this.variableButton.Enabled = (Project.instance.ProjectData.gameType == 1);
            this.UpdateTargetButtonText(this.variableButton, null);
        }

        private void variableButton_Click(object sender, EventArgs e)
        {
            this.SelectTargetPlayers();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog_Script));
            this.descriptionLabel = new Label();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.scriptEditor = new Scintilla();
            this.optionCheckBox = new CheckBox();
            this.variableButton = new Button();
            this.Label_Vari = new Label();
            base.SuspendLayout();
            resources.ApplyResources(this.descriptionLabel, StringTable.IntensityLabelName());
            this.descriptionLabel.Name = StringTable.IntensityLabelName();
            resources.ApplyResources(this.okButton, StringTable.OkButtonName());
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = StringTable.OkButtonName();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = StringTable.CancelButtonName();
            this.cancelButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.scriptEditor, StringTable.rbu());
            this.scriptEditor.BorderStyle = BorderStyle.FixedSingle;
            this.scriptEditor.Cursor = Cursors.IBeam;
            this.scriptEditor.Name = StringTable.rbu();
            this.scriptEditor.Tag = StringTable.GetString167();
            this.scriptEditor.UseTabs = true;
            resources.ApplyResources(this.optionCheckBox, StringTable.GetString256());
            this.optionCheckBox.Name = StringTable.GetString256();
            this.optionCheckBox.Tag = StringTable.GetString256();
            this.optionCheckBox.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.variableButton, StringTable.mzd());
            this.variableButton.Name = StringTable.mzd();
            this.variableButton.UseVisualStyleBackColor = true;
            this.variableButton.Click += new EventHandler(this.variableButton_Click);
            resources.ApplyResources(this.Label_Vari, StringTable.qnj());
            this.Label_Vari.Name = StringTable.qnj();
            resources.ApplyResources(this, StringTable.FormResourceName());
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.cancelButton;
            base.Controls.Add(this.variableButton);
            base.Controls.Add(this.Label_Vari);
            base.Controls.Add(this.scriptEditor);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.descriptionLabel);
            base.Controls.Add(this.optionCheckBox);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = StringTable.rbv();
            base.ShowIcon = false;
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.Load += new EventHandler(this.Dialog_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private IContainer components;

        private Label descriptionLabel;

        private Button okButton;

        private Button cancelButton;

        private Scintilla scriptEditor;

        private CheckBox optionCheckBox;

        private Button variableButton;

        private Label Label_Vari;
    }
}
