/*
 * Edits one trait command in a modal dialog. EditTrait loads a deep copy, or a new command with
 * three default arguments, and shows the form. On OK it writes the control values and two job
 * index lists back into the command. The Load handler fills the combo and list boxes from the
 * project data before LoadControlValues runs, so saved selections have items to land on. The first
 * job list is stored inverted: only its unchecked indices are saved.
 */
using Actions;
using Localization;

using System.Linq;


namespace Creator
{
    using Creator.Components;

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using GameData;
    using App.Sheets.Translation; using Dialogs;


    public partial class TraitDialog : Form
    {
        private GameProject data;
        private GameMapEventCommand trait;

        public TraitDialog()
        {
            this.InitializeComponent();

            // The page is taken out of the tab control before the dialog is ever shown, so its
            // controls never appear.
            this.tabTraits.TabPages.Remove(this.tpgOther);
            this.pgParameters.Populate();
        }

        public GameMapEventCommand EditTrait(GameMapEventCommand trait, bool parameters = false, GameProject data = null)
        {
            // The Load handler reads skills, buffs, common events and jobs from this field, so it
            // must be set before ShowDialog.
            this.data = data ?? Project.instance.ProjectData;
            this.trait = trait != null ? Helpers.DeepCloneMessage(trait) : Helpers.SetArg(Helpers.SetArg(Helpers.SetArg(new GameMapEventCommand(), StringTable.GetString18(), StringTable.GetString351()),
                StringTable.GetString583(), 100f),
                StringTable.GetString585(), 100f);

            this.lblParameters.Visible = parameters;
            this.udParameters.Visible = parameters;

            if (base.ShowDialog() == DialogResult.OK)
            {
                // The controls were loaded from a copy, but on OK the values are written into the
                // caller's own object, which is then returned. On cancel the caller's object is
                // left untouched and null is returned.
                if (trait != null) { this.trait = trait; }

                ControlExtensions.SaveControlValues(this, this.trait, null);

                var unchecked_jobs = new List<Int32>();

                // Unchecked indices are collected, so with four jobs and items 1 and 3 cleared,
                // the argument holds 1 and 3 joined by the separator.
                for (var i = 0; i < lstJobs1.Items.Count; i++)
                {
                    if (!this.lstJobs1.GetItemChecked(i)) { unchecked_jobs.Add(i); }
                }

                Helpers.SetArg(this.trait, StringTable.GetString19(), string.Join(StringTable.GetString542(), unchecked_jobs));

                var checked_jobs = new List<Int32>();

                // The second list is stored the other way round: its checked indices are kept.
                for (var i = 0; i < this.lstJobs2.Items.Count; i++)
                {
                    if (this.lstJobs2.GetItemChecked(i)) { checked_jobs.Add(i); }
                }

                Helpers.SetArg(this.trait, StringTable.GetString20(), string.Join(StringTable.GetString542(), checked_jobs));

                return this.trait;
            }

            return null;
        }

        private void btnOk_Click(object sender, EventArgs e) { this.DialogResult = DialogResult.OK; }


        private void TraitDialog_Load(object sender, EventArgs e)
        {
            ControlExtensions.FillComboBox<GameSkill>(this.cmbSkill1, this.data.skills.Select(a => new NameData<GameSkill>(a.name, a)), true);
            ControlExtensions.FillComboBox<GameSkill>(this.cmbSkill2, this.data.skills.Select(a => new NameData<GameSkill>(a.name, a)), true);
            ControlExtensions.FillComboBox<GameBuff>(this.cmbBuff1, this.data.buffs.Select(a => new NameData<GameBuff>(a.name, a)), true);
            ControlExtensions.FillComboBox<GameBuff>(this.cmbBuff2, this.data.buffs.Select(a => new NameData<GameBuff>(a.name, a)), true);
            ControlExtensions.FillComboBox<CommonEvent>(this.cmbCEvent1, this.data.commonEvents.Select(a => new NameData<CommonEvent>(a.name, a)), true);
            ControlExtensions.FillComboBox<CommonEvent>(this.cmbCEvent2, this.data.commonEvents.Select(a => new NameData<CommonEvent>(a.name, a)), true);
            ControlExtensions.FillComboBox<CommonEvent>(this.cmbCEvent3, this.data.commonEvents.Select(a => new NameData<CommonEvent>(a.name, a)), true);
            ControlExtensions.FillListBox<GameJob>(this.lstJobs1, this.data.jobs.Select(a => new NameData<GameJob>(a.name, a)), null, true);
            ControlExtensions.FillListBox<GameJob>(this.lstJobs2, this.data.jobs.Select(a => new NameData<GameJob>(a.name, a)), null, true);

            ControlExtensions.LoadControlValues(this, this.trait, null);

            // Every job is checked first, so a missing or empty argument leaves all jobs included.
            // The saved indices are then cleared one by one.
            for (var i = 0; i < this.lstJobs1.Items.Count; i++)
            {
                this.lstJobs1.SetItemChecked(i, true);
            }

            // Entries that do not parse become -1 and go through SetItemCheckedSafe.
            foreach (var j in Helpers.GetArg(this.trait, StringTable.GetString19(), StringTable.GetString34()).Split(',').Select(a => Helpers.ParseIntOrDefault(a, -1)))
            {
                ControlExtensions.SetItemCheckedSafe(this.lstJobs1, j, false);
            }

            foreach (var j in Helpers.GetArg(this.trait, StringTable.GetString20(), StringTable.GetString34()).Split(',').Select(a => Helpers.ParseIntOrDefault(a, -1)))
            {
                ControlExtensions.SetItemCheckedSafe(this.lstJobs2, j, true);
            }

            // Brings the first list's enabled state in line with the radio value that
            // LoadControlValues just applied.
            this.UpdateJobListState();
        }

        /// <summary>
        /// The first job list can only be edited while rdoEXValue is checked.
        /// </summary>
        public void UpdateJobListState() { this.lstJobs1.Enabled = this.rdoEXValue.Checked; }


        private void rdoEXValue_CheckedChanged(object sender, EventArgs e) { UpdateJobListState(); }
    }
}
