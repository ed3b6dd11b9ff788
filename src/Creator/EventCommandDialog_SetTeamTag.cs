/*
 * Edits a team-tag command whose tag is stored as a bit mask in one uint argument, where bit i
 * means FlagNames[i]. The constructor fills the checked list from FlagNames, and Dialog_Load ticks
 * the items whose bits are set. After OK, Edit rebuilds the mask from the ticked indices and
 * stores it before saving the other control values. FlagsToNames turns a mask into the matching
 * names.
 */
namespace Creator
{
    using Localization;
    using GameData;
    using Dialogs;
    using Actions;
    using App.Sheets.Translation;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class EventCommandDialog_SetTeamTag : EventCommandDialogBase
    {
        public EventCommandDialog_SetTeamTag()
        {
            this.InitializeComponent();
            // Items added by InitializeComponent from resources are replaced, so list index i
            // lines up with FlagNames[i] and with bit i of the mask.
            this.CheckListBox_TeamTag.Items.Clear();
            foreach (string item in EventCommandDialog_SetTeamTag.FlagNames)
            {
                this.CheckListBox_TeamTag.Items.Add(item);
            }
        }

        /// <summary>
        /// Returns the names of set bits in ascending bit order; for example, tag 5 (bits 0 and 2)
        /// gives FlagNames[0] and FlagNames[2]. Bits at or above FlagNames.Length are ignored, and
        /// 0 gives an empty list.
        /// </summary>
        public static List<string> FlagsToNames(uint tag)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < EventCommandDialog_SetTeamTag.FlagNames.Length; i++)
            {
                if ((tag & (1 << i)) != 0u)
                {
                    list.Add(EventCommandDialog_SetTeamTag.FlagNames[i]);
                }
            }
            return list;
        }

        public GameMapEventCommand Edit(GameMapEventCommand command = null)
        {
            // A new command of type 67 starts with the mask argument set to 1, so only the first
            // item is ticked by default.
            this.editedCommand = ((command != null) ? Helpers.DeepCloneMessage<GameMapEventCommand>(command) : Helpers.SetArg<uint>(new GameMapEventCommand { type = 67 }, StringTable.GetString262(), 1U));
            if (base.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            uint num = 0U;
            // Each ticked index i adds bit 2^i; ticking indices 1 and 3 yields 2 | 8 = 10, and
            // ticking nothing yields 0.
            for (int i = 0; i < this.CheckListBox_TeamTag.CheckedIndices.Count; i++)
            {
                num |= (uint)Math.Pow(2.0, (double)this.CheckListBox_TeamTag.CheckedIndices[i]);
            }
            Helpers.SetArg<uint>(this.editedCommand, StringTable.GetString262(), num);
            ControlExtensions.SaveControlValues(this, this.editedCommand, null);
            return this.editedCommand;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        private void Dialog_Load(object sender, EventArgs e)
        {
            ControlExtensions.LoadControlValues(this, this.editedCommand, null);
            // Items start unticked after the constructor, so only set bits need handling; a
            // missing argument defaults to 0 and ticks nothing.
            uint arg = (uint)Helpers.GetArg<uint>(this.editedCommand, StringTable.GetString262(), 0U);
            for (int i = 0; i < this.CheckListBox_TeamTag.Items.Count; i++)
            {
                if ((arg & (uint)Math.Pow(2.0, (double)i)) != 0U)
                {
                    this.CheckListBox_TeamTag.SetItemChecked(i, true);
                }
            }
            this.Refresh();
        }

        public override void Refresh()
        {
            base.Refresh();
            // ContextMenuStripAdd is the target-player button here; it is enabled only when
            // gameType is 1.
            this.ContextMenuStripAdd.Enabled = (Project.instance.ProjectData.gameType == 1);
            this.UpdateTargetButtonText(this.ContextMenuStripAdd, null);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog_SetTeamTag));
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.GroupBox_TeamTag = new GroupBox();
            this.CheckListBox_TeamTag = new CheckedListBox();
            this.ContextMenuStripAdd = new Button();
            this.Label_Vari = new Label();
            this.GroupBox_TeamTag.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.okButton, StringTable.OkButtonName());
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = StringTable.OkButtonName();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = StringTable.CancelButtonName();
            this.cancelButton.UseVisualStyleBackColor = true;
            this.GroupBox_TeamTag.Controls.Add(this.CheckListBox_TeamTag);
            resources.ApplyResources(this.GroupBox_TeamTag, StringTable.GroupBoxName());
            this.GroupBox_TeamTag.Name = StringTable.GroupBoxName();
            this.GroupBox_TeamTag.TabStop = false;
            this.CheckListBox_TeamTag.FormattingEnabled = true;
            this.CheckListBox_TeamTag.Items.AddRange(new object[]
            {
                resources.GetString(StringTable.rbw()),
                resources.GetString(StringTable.rbx()),
                resources.GetString(StringTable.rby()),
                resources.GetString(StringTable.rbz()),
                resources.GetString(StringTable.rca()),
                resources.GetString(StringTable.rcb()),
                resources.GetString(StringTable.rcc()),
                resources.GetString(StringTable.rcd())
            });
            resources.ApplyResources(this.CheckListBox_TeamTag, StringTable.rce());
            this.CheckListBox_TeamTag.Name = StringTable.rce();
            resources.ApplyResources(this.ContextMenuStripAdd, StringTable.mzd());
            this.ContextMenuStripAdd.Name = StringTable.mzd();
            this.ContextMenuStripAdd.UseVisualStyleBackColor = true;
            this.ContextMenuStripAdd.Click += new EventHandler(this.variableButton_Click);
            resources.ApplyResources(this.Label_Vari, StringTable.qnj());
            this.Label_Vari.Name = StringTable.qnj();
            base.AcceptButton = this.okButton;
            resources.ApplyResources(this, StringTable.FormResourceName());
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.cancelButton;
            base.Controls.Add(this.ContextMenuStripAdd);
            base.Controls.Add(this.Label_Vari);
            base.Controls.Add(this.GroupBox_TeamTag);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = StringTable.rcf();
            base.ShowIcon = false;
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.Load += new EventHandler(this.Dialog_Load);
            this.GroupBox_TeamTag.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private IContainer components;

        private Button okButton;

        private Button cancelButton;

        private GroupBox GroupBox_TeamTag;

        private CheckedListBox CheckListBox_TeamTag;

        private Button ContextMenuStripAdd;

        private Label Label_Vari;

        /// <summary>
        /// Array order fixes which bit each name stands for, so reordering entries would change the
        /// meaning of masks already stored in commands.
        /// </summary>
        public static readonly string[] FlagNames = new string[]
        {
            StringTable.rcg(),
            StringTable.rch(),
            StringTable.rci(),
            StringTable.rcj(),
            StringTable.rck(),
            StringTable.rcl(),
            StringTable.rcm(),
            StringTable.rcn()
        };
    }
}
