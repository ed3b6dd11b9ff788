/*
 * Edits an animation-showing event command. The Load handler fills an animation list from the
 * project and a target list from the selected map, then selects the stored values. On OK, the
 * chosen animation's index and the chosen target's value are written back as two arguments. The
 * re-edit button opens target-player selection and is enabled only for the first target entry when
 * gameType is 1.
 */
namespace Creator
{
    using Actions;
    using App.Sheets.Translation;
    using Creator.Components;
    using Dialogs;
    using GameData;
    using Localization;
    using System.Linq;
    using System.Windows.Forms;

    public class EventCommandDialog_ShowAnimation : EventCommandDialogBase
    {
        private System.ComponentModel.IContainer components;
        private Button OK;
        private Button Cancel;
        private Label label1;
        private ComboBox specific;
        private ComboBox animation;
        private Label label2;
        private Button ReEditButton;
        private Label label3;

        public EventCommandDialog_ShowAnimation()
        {
            InitializeComponent();
        }

        public GameMapEventCommand EditShowAnimation(GameMapEventCommand command = null)
        {
            // A new command has no arguments, so the GetArg defaults in Load select animation 0
            // and a null target.
            this.editedCommand = command == null ? new GameMapEventCommand() { type = 23 } : Helpers.DeepCloneMessage(command);

            if(ShowDialog() == DialogResult.OK)
            {
                // The animation is stored as its index in the project data, the same form Load
                // reads back with GetArg.
                Helpers.SetArg<int>(editedCommand, StringTable.GetString625(), DataLookupExtensions.IndexOfAnimation(animation.SelectedValue as Animation, Project.instance.ProjectData));
                Helpers.SetArg<object>(editedCommand, StringTable.GetString215(), specific.SelectedValue);
                return editedCommand;
            }
            return null;
        }
        private void OnpassClicked(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
        private void EventCommandDialog_ShowAnimation_Load(object sender, System.EventArgs e)
        {
            var index = 0;
            // index is captured and incremented per item, and ToArray runs the projection once. As
            // a result, labels number 0, 1, 2 in list order and list position i is project
            // animation i. A null or empty name gets a fallback string.
            var animations = Project.instance.ProjectData.animations.Select((x) => new NameData<Animation>(string.Format(StringTable.GetString1893(), index++) + (x.Name != null && x.Name.Length > 0 ? x.Name : StringTable.GetString551()), x)).ToArray();

            animation.DisplayMember = StringTable.GetString278();
            animation.ValueMember = StringTable.GetString479();

            animation.DataSource = animations;

            var animIndex = Helpers.GetArg<int>(editedCommand, StringTable.GetString625(), 0);
            // A stored index outside the list, such as 5 with three animations, or a negative
            // index gives -1, which leaves nothing selected.
            animation.SelectedIndex = animIndex >= 0 && animIndex < animation.Items.Count ? animIndex : -1;

            var list = Project.instance.selectedMap.GetEventNames();

            // The first entry carries a null value, so it matches a null stored target and is what
            // OK saves when it is chosen.
            list.Insert(0, new NameData<string>(StringTable.GetString999(), null));
            ControlExtensions.FillComboBox(specific, list, false);

            ControlExtensions.SelectComboValueSafe(specific, Helpers.GetArg<string>(editedCommand, StringTable.GetString215(), null));

            Refresh();
        }
        private void OnSpecificSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // This is the same rule Refresh applies: only entry 0 together with gameType 1 enables
            // the button.
            ReEditButton.Enabled = specific.SelectedIndex == 0 && Project.instance.ProjectData.gameType == 1;
        }

        public override void Refresh()
        {
            base.Refresh();
            ReEditButton.Enabled = specific.SelectedIndex == 0 && Project.instance.ProjectData.gameType == 1;
            UpdateTargetButtonText(ReEditButton, null);
        }

        private void OnReEditButton(object sender, System.EventArgs e)
        {
            SelectTargetPlayers();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager metadata = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_ShowAnimation));
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.animation = new System.Windows.Forms.ComboBox();
            this.specific = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ReEditButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // OK
            // 
            metadata.ApplyResources(this.OK, "OK");
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Name = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OnpassClicked);
            // 
            // Cancel
            // 
            metadata.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            metadata.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // animation
            // 
            this.animation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.animation.FormattingEnabled = true;
            metadata.ApplyResources(this.animation, "animation");
            this.animation.Name = "animation";
            // 
            // specific
            // 
            this.specific.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.specific.FormattingEnabled = true;
            metadata.ApplyResources(this.specific, "specific");
            this.specific.Name = "specific";
            this.specific.SelectedIndexChanged += new System.EventHandler(this.OnSpecificSelectedIndexChanged);
            // 
            // label2
            // 
            metadata.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ReEditButton
            // 
            metadata.ApplyResources(this.ReEditButton, "ReEditButton");
            this.ReEditButton.Name = "ReEditButton";
            this.ReEditButton.UseVisualStyleBackColor = true;
            this.ReEditButton.Click += new System.EventHandler(this.OnReEditButton);
            // 
            // label3
            // 
            metadata.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // EventCommandDialog_ShowAnimation
            // 
            this.AcceptButton = this.OK;
            metadata.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.Controls.Add(this.ReEditButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.animation);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.specific);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventCommandDialog_ShowAnimation";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.EventCommandDialog_ShowAnimation_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
