/*
 * Edits the damage settings of a skill command in a modal dialog working on a deep copy, writing
 * control values back on OK and returning null on cancel.
 */
using System;
using System.Windows.Forms;
using App.Sheets.Translation;
using GameData;

namespace Creator {
    public partial class SkillCommandDialog_Damage : Form {
        GameMapEventCommand command;
        public SkillCommandDialog_Damage() {
            InitializeComponent();
        }
        /// <summary>
        /// A null argument yields a new command of type 99; otherwise the caller's command is
        /// cloned, so only the returned copy carries the changes.
        /// </summary>
        public GameMapEventCommand EditCommand(GameMapEventCommand a = null) {
            this.command = a == null ? new GameMapEventCommand() { type = 99 } : Helpers.DeepCloneMessage(a);
            if (DialogResult.OK == this.ShowDialog()) {
                ControlExtensions.SaveControlValues(this, command, null);
                return command;
            }
            return null;
        }
        void SkillCommandDialog_Damage_Load(object a, EventArgs b) {
            // RefreshState has no body, so running it before the values load changes nothing.
            this.Refresh();
            ControlExtensions.LoadControlValues(this, command, null);
        }
        public override void Refresh() {
            base.Refresh();
            RefreshState();
        }
        public void RefreshState() {
        }
        void SkillCommandDialog_OKClick(object a, EventArgs o) {
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// The kind combo's changes route here; with RefreshState empty they have no visible
        /// effect.
        /// </summary>
        void ValueChanged(object a, EventArgs b) {
            RefreshState();
        }
    }
}
