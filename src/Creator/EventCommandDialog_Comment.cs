/*
 * Modal editor for a comment event command holding a single text argument, stored under the same
 * key the chat dialog uses for its message. EditCommand prepares a working command and the Load
 * handler fills the text box from it. The text is written back only when the dialog closes with
 * OK.
 */
namespace Creator
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class EventCommandDialog_Comment : Form
    {
        private GameData.GameMapEventCommand eventCommand;
        private IContainer components;
        private Label label1;
        private Button button1;
        private Button button2;
        private TextBox textBox1;

        public EventCommandDialog_Comment() => this.InitializeComponent();

        /// <summary>
        /// The parameter has no default, so callers pass null to create a new command of type 6;
        /// otherwise the DeepCloneMessage result is edited. Returns null on cancel.
        /// </summary>
        public GameData.GameMapEventCommand EditCommand(GameData.GameMapEventCommand eventCommand)
        {
            EventCommandDialog_Comment commandDialogComment = this;
            GameData.GameMapEventCommand dg1;
            if (eventCommand == null)
            {
                dg1 = new GameData.GameMapEventCommand();
                dg1.type = 6;
            }
            else
                dg1 = GameData.Helpers.DeepCloneMessage<GameData.GameMapEventCommand>(eventCommand);
            commandDialogComment.eventCommand = dg1;
            if (this.ShowDialog() == DialogResult.OK)
            {
                GameData.Helpers.SetArg<string>(this.eventCommand, Localization.StringTable.GetString208(), this.textBox1.Text);
                return this.eventCommand;
            }
            return null;
        }

        private void okButton_Click(object sender, EventArgs e) => this.DialogResult = DialogResult.OK;

        /// <summary>
        /// Runs after EditCommand has set eventCommand. A missing text argument falls back to a
        /// default string.
        /// </summary>
        private void EventCommandDialog_Comment_Load(object sender, EventArgs e) => this.textBox1.Text = GameData.Helpers.GetArg<string>(this.eventCommand, Localization.StringTable.GetString208(), Localization.StringTable.GetString34());

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventCommandDialog_Comment));
            this.label1 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.textBox1 = new TextBox();
            this.SuspendLayout();
            resources.ApplyResources(this.label1, Localization.StringTable.IntensityLabelName());
            this.label1.Name = Localization.StringTable.IntensityLabelName();
            this.button1.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.button1, Localization.StringTable.OkButtonName());
            this.button1.Name = Localization.StringTable.OkButtonName();
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.okButton_Click);
            this.button2.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.button2, Localization.StringTable.CancelButtonName());
            this.button2.Name = Localization.StringTable.CancelButtonName();
            this.button2.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.textBox1, Localization.StringTable.CommentBoxName());
            this.textBox1.Name = Localization.StringTable.CommentBoxName();
            this.textBox1.Tag = Localization.StringTable.GetString208();
            resources.ApplyResources(this, Localization.StringTable.FormResourceName());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Localization.StringTable.CommentFormName();
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Load += new EventHandler(this.EventCommandDialog_Comment_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
