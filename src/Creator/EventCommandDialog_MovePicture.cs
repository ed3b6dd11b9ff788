/*
 * Edits a picture-move event command in a modal dialog. EditMovePicture prepares a working command
 * and shows the form. The Load handler fills the two variable lists, loads the command's values
 * into the controls and sets which origin inputs are enabled. On OK, the control values are saved
 * back into the command, which is then returned. Input controls carry Tag strings, such as
 * "pictureID", "zoomX" or "lock=1", some of which match the argument names seeded here.
 */
namespace Creator
{
    using Actions;
    using App.Sheets.Translation;
    using Dialogs;
    using GameData;
    using System;
    using System.Linq;
    using System.Windows.Forms;

	using Creator.Components;

    public class EventCommandDialog_MovePicture : EventCommandDialogBase
    {
        private System.ComponentModel.IContainer components;
        private Button OK;
        private Button Cancel;
        private Label label1;
        private NumericInput specific;
        private Label label2;
        private GroupBox groupBox1;
        private RadioButton lock_not;
        private RadioButton lock_yes;
        private RadioButton origintype_each;
        private RadioButton origintype_fix;
        private NumericInput originY;
        private Label label3;
        private NumericInput originX;
        private Label label4;
        private Label label5;
        private Label label6;
        private GroupBox groupBox2;
        private NumericInput zoomY;
        private Label label7;
        private NumericInput zoomX;
        private Label label8;
        private NumericInput alpha;
        private Label label9;
        private Label label10;
        private ComboBox blend;
        private Label label11;
        private Label label12;
        private NumericInput angle;
        private ComboBox originX_varsp;
        private ComboBox originY_varsp;

        public EventCommandDialog_MovePicture()
        {
            InitializeComponent();
        }

        public GameMapEventCommand EditMovePicture(GameMapEventCommand command = null)
        {
            // A new command starts with zoomX and zoomY at 100 and alpha at 255, the same values
            // the zoom and alpha inputs default to. An existing command goes through
            // DeepCloneMessage, and the result, not the passed object, is what the controls edit.
            editedCommand = command == null ?
                Helpers.SetArg<int>(Helpers.SetArg<int>(Helpers.SetArg<int>(new GameMapEventCommand() { type = 33 }, "zoomX", 100), "zoomY", 100), "alpha", 255) :
                Helpers.DeepCloneMessage(command);

            if(ShowDialog() == DialogResult.OK)
            {
                ControlExtensions.SaveControlValues(this, editedCommand, null);
                return editedCommand;
            }
            // Cancel or closing the window returns null, and no control values are saved.
            return null;
        }
        private void OnpassClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
        private void EventCommandDialog_MovePicture_Load(object sender, EventArgs e)
        {
            // The variable lists are filled before LoadControlValues runs, so the command's
            // variable selections have items to match.
            ControlExtensions.FillComboBox(originX_varsp, Project.instance.ProjectData.variables.Select((x) => new NameData<GameVariable>(x.name, x)), true);
            ControlExtensions.FillComboBox(originY_varsp, Project.instance.ProjectData.variables.Select((x) => new NameData<GameVariable>(x.name, x)), true);

            ControlExtensions.LoadControlValues(this, editedCommand, null);
            Refresh();
            // This is called directly because CheckedChanged fires only on a change. If the loaded
            // command leaves origintype_each checked, as it is by default, no event runs and the
            // enable states would otherwise stay unset.
            OnTypeChanged();
        }
        private void OnTypeChanged(object sender, EventArgs e)
        {
            OnTypeChanged();
        }
        private void OnTypeChanged_old(object sender, EventArgs e)
        {
            OnTypeChanged();
        }
        public override void Refresh()
        {
            base.Refresh();
        }

        /// <summary>
        /// With origintype_each checked, originX and originY are editable and both variable pickers
        /// are disabled. With origintype_fix checked the reverse holds, so only one origin source
        /// is editable at a time.
        /// </summary>
        private void OnTypeChanged()
        {
            originX.Enabled = origintype_each.Checked;
            originY.Enabled = origintype_each.Checked;
            originX_varsp.Enabled = !origintype_each.Checked;
            originY_varsp.Enabled = !origintype_each.Checked;
        }

        private void UpdateForm(object sender, EventArgs e)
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

        #region Form

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager metadata = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_MovePicture));
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.specific = new Dialogs.NumericInput();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lock_not = new System.Windows.Forms.RadioButton();
            this.lock_yes = new System.Windows.Forms.RadioButton();
            this.origintype_each = new System.Windows.Forms.RadioButton();
            this.origintype_fix = new System.Windows.Forms.RadioButton();
            this.originY = new Dialogs.NumericInput();
            this.label3 = new System.Windows.Forms.Label();
            this.originX = new Dialogs.NumericInput();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.zoomY = new Dialogs.NumericInput();
            this.label7 = new System.Windows.Forms.Label();
            this.zoomX = new Dialogs.NumericInput();
            this.label8 = new System.Windows.Forms.Label();
            this.alpha = new Dialogs.NumericInput();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.blend = new System.Windows.Forms.ComboBox();
            this.angle = new Dialogs.NumericInput();
            this.originX_varsp = new System.Windows.Forms.ComboBox();
            this.originY_varsp = new System.Windows.Forms.ComboBox();
            this.specific.BeginInit();
            this.groupBox1.SuspendLayout();
            this.originY.BeginInit();
            this.originX.BeginInit();
            this.groupBox2.SuspendLayout();
            this.zoomY.BeginInit();
            this.zoomX.BeginInit();
            this.alpha.BeginInit();
            this.angle.BeginInit();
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
            // specific
            // 
            metadata.ApplyResources(this.specific, "specific");
            this.specific.Name = "specific";
            this.specific.Tag = "pictureID";
            // 
            // label2
            // 
            metadata.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lock_not);
            this.groupBox1.Controls.Add(this.lock_yes);
            metadata.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lock_not
            // 
            metadata.ApplyResources(this.lock_not, "lock_not");
            this.lock_not.Name = "lock_not";
            this.lock_not.TabStop = true;
            this.lock_not.Tag = "lock=0";
            this.lock_not.UseVisualStyleBackColor = true;
            // 
            // lock_yes
            // 
            metadata.ApplyResources(this.lock_yes, "lock_yes");
            this.lock_yes.Checked = true;
            this.lock_yes.Name = "lock_yes";
            this.lock_yes.TabStop = true;
            this.lock_yes.Tag = "lock=1";
            this.lock_yes.UseVisualStyleBackColor = true;
            // 
            // origintype_each
            // 
            metadata.ApplyResources(this.origintype_each, "origintype_each");
            this.origintype_each.Checked = true;
            this.origintype_each.Name = "origintype_each";
            this.origintype_each.TabStop = true;
            this.origintype_each.Tag = "type=0";
            this.origintype_each.UseVisualStyleBackColor = true;
            this.origintype_each.CheckedChanged += new System.EventHandler(this.OnTypeChanged);
            // 
            // origintype_fix
            // 
            metadata.ApplyResources(this.origintype_fix, "origintype_fix");
            this.origintype_fix.Name = "origintype_fix";
            this.origintype_fix.TabStop = true;
            this.origintype_fix.Tag = "type=1";
            this.origintype_fix.UseVisualStyleBackColor = true;
            this.origintype_fix.CheckedChanged += new System.EventHandler(this.OnTypeChanged_old);
            // 
            // originY
            // 
            metadata.ApplyResources(this.originY, "originY");
            this.originY.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.originY.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.originY.Name = "originY";
            this.originY.Tag = "y";
            // 
            // label3
            // 
            metadata.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // originX
            // 
            metadata.ApplyResources(this.originX, "originX");
            this.originX.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.originX.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.originX.Name = "originX";
            this.originX.Tag = "x";
            // 
            // label4
            // 
            metadata.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            metadata.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            metadata.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.zoomY);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.zoomX);
            this.groupBox2.Controls.Add(this.label8);
            metadata.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label12
            // 
            metadata.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            metadata.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // zoomY
            // 
            metadata.ApplyResources(this.zoomY, "zoomY");
            this.zoomY.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zoomY.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.zoomY.Name = "zoomY";
            this.zoomY.Tag = "zoomY";
            this.zoomY.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label7
            // 
            metadata.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // zoomX
            // 
            metadata.ApplyResources(this.zoomX, "zoomX");
            this.zoomX.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.zoomX.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.zoomX.Name = "zoomX";
            this.zoomX.Tag = "zoomX";
            this.zoomX.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label8
            // 
            metadata.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // alpha
            // 
            metadata.ApplyResources(this.alpha, "alpha");
            this.alpha.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.alpha.Name = "alpha";
            this.alpha.Tag = "alpha";
            this.alpha.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // label9
            // 
            metadata.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            metadata.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // blend
            // 
            this.blend.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.blend.FormattingEnabled = true;
            this.blend.Items.AddRange(new object[] {
            metadata.GetString("blend.Items")});
            metadata.ApplyResources(this.blend, "blend");
            this.blend.Name = "blend";
            this.blend.Tag = "blend";
            // 
            // angle
            // 
            this.angle.DecimalPlaces = 2;
            this.angle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            metadata.ApplyResources(this.angle, "angle");
            this.angle.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.angle.Name = "angle";
            this.angle.Tag = "angle";
            this.angle.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // originX_varsp
            // 
            this.originX_varsp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.originX_varsp.FormattingEnabled = true;
            metadata.ApplyResources(this.originX_varsp, "originX_varsp");
            this.originX_varsp.Name = "originX_varsp";
            this.originX_varsp.Tag = "xVarID";
            // 
            // originY_varsp
            // 
            this.originY_varsp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.originY_varsp.FormattingEnabled = true;
            metadata.ApplyResources(this.originY_varsp, "originY_varsp");
            this.originY_varsp.Name = "originY_varsp";
            this.originY_varsp.Tag = "yVarID";
            // 
            // EventCommandDialog_MovePicture
            // 
            this.AcceptButton = this.OK;
            metadata.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.Controls.Add(this.originX_varsp);
            this.Controls.Add(this.originY_varsp);
            this.Controls.Add(this.angle);
            this.Controls.Add(this.blend);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.alpha);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.originX);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.originY);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.origintype_fix);
            this.Controls.Add(this.origintype_each);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.specific);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventCommandDialog_MovePicture";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.EventCommandDialog_MovePicture_Load);
            this.specific.EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.originY.EndInit();
            this.originX.EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.zoomY.EndInit();
            this.zoomX.EndInit();
            this.alpha.EndInit();
            this.angle.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
