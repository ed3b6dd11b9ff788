/*
 * Modal editor for a chat event command holding a message text and an image resource id.
 * EditCommand prepares a working command and writes the text back on OK. The image id is written
 * into the working command as soon as one is picked from ResourceManagerDialog, which opens on a
 * double-click of the preview. Refresh loads the preview image from that id through the project's
 * resource lookup.
 */
namespace Creator
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class EventCommandDialog_Chat : Form
    {
        /// <summary>
        /// Working command, assigned by EditCommand before ShowDialog because the Load handler and
        /// Refresh both read it.
        /// </summary>
        private GameData.GameMapEventCommand eventCommand;
        private IContainer components;
        private Label label1;
        private Button button1;
        private Button button2;
        private TextBox textBox1;
        private Label label3;
        private PictureBox pictureBox1;
        private GroupBox groupBox1;
        private Label label31;

        public EventCommandDialog_Chat()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// New commands start with type 0. On OK only the message text is stored here, since
        /// button3_Click has already set the image id.
        /// </summary>
        public GameData.GameMapEventCommand EditCommand(GameData.GameMapEventCommand eventCommand = null)
        {
            EventCommandDialog_Chat box = this;
            GameData.GameMapEventCommand dg1;
            if (eventCommand == null)
            {
                dg1 = new GameData.GameMapEventCommand();
                dg1.type = 0;
            }
            else
                dg1 = GameData.Helpers.DeepCloneMessage<GameData.GameMapEventCommand>(eventCommand);
            box.eventCommand = dg1;
            if (this.ShowDialog() == DialogResult.OK)
            {
                GameData.Helpers.SetArg<string>(this.eventCommand, Localization.StringTable.GetString208(), this.textBox1.Text);
                return this.eventCommand;
            }
            return null;
        }

        private void EventCommandDialog_MessageText_Load(object sender, EventArgs e)
        {
            // Uses a default string when the message argument is missing, then refreshes to show
            // the stored image.
            this.textBox1.Text = GameData.Helpers.GetArg<string>(this.eventCommand, Localization.StringTable.GetString208(), Localization.StringTable.GetString34());
            this.Refresh();
        }

        private void okButton_Click(object sender, EventArgs e) => this.DialogResult = DialogResult.OK;

        /// <summary>
        /// Reached by double-clicking the preview box, and the current image id is passed to the
        /// picker. Any result other than OK leaves the command unchanged; on OK, the static
        /// PickedId becomes the new image argument.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (new ResourceManagerDialog(true, Localization.StringTable.ImageResourceCategory(), GameData.Helpers.GetArg<string>(this.eventCommand, Localization.StringTable.ImageArgKey(), null)).ShowDialog() != DialogResult.OK)
                return;
            GameData.Helpers.SetArg<string>(this.eventCommand, Localization.StringTable.ImageArgKey(), ResourceManagerDialog.PickedId);
            this.Refresh();
        }

        public override void Refresh()
        {
            base.Refresh();
            // Reads the image id with a null default on every call, so the preview follows the
            // latest pick.
            this.pictureBox1.Image = Actions.Project.instance.GetResourceImage(GameData.Helpers.GetArg<string>(this.eventCommand, Localization.StringTable.ImageArgKey(), null));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog_Chat));
            this.label1 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.textBox1 = new TextBox();
            this.label3 = new Label();
            this.pictureBox1 = new PictureBox();
            this.groupBox1 = new GroupBox();
            this.label31 = new Label();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.label1, Localization.StringTable.IntensityLabelName());
            this.label1.Name = Localization.StringTable.IntensityLabelName();
            resources.ApplyResources(this.button1, Localization.StringTable.OkButtonName());
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Name = Localization.StringTable.OkButtonName();
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.okButton_Click);
            resources.ApplyResources(this.button2, Localization.StringTable.CancelButtonName());
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Name = Localization.StringTable.CancelButtonName();
            this.button2.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.textBox1, Localization.StringTable.MessageBoxName());
            this.textBox1.Name = Localization.StringTable.MessageBoxName();
            resources.ApplyResources(this.label3, Localization.StringTable.DurationLabelName());
            this.label3.Name = Localization.StringTable.DurationLabelName();
            this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBox1, Localization.StringTable.ImageBoxName());
            this.pictureBox1.Name = Localization.StringTable.ImageBoxName();
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new EventHandler(this.button3_Click);
            this.groupBox1.Controls.Add(this.label31);
            resources.ApplyResources(this.groupBox1, Localization.StringTable.GroupBoxName());
            this.groupBox1.Name = Localization.StringTable.GroupBoxName();
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.label31, Localization.StringTable.ScaleLabelName());
            this.label31.Name = Localization.StringTable.ScaleLabelName();
            resources.ApplyResources(this, Localization.StringTable.FormResourceName());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Localization.StringTable.ChatFormName();
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Load += new EventHandler(this.EventCommandDialog_MessageText_Load);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
