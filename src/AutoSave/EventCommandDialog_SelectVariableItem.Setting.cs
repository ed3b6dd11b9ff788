/*
 * Creates the dialog's controls, applies layout and text from resources, tags each input with a
 * command field string, and wires the OK, target-button and Load handlers.
 */
using System.Drawing;
using System.Windows.Forms;
using App.Sheets.Translation;
using Creator.Components;
using Dialogs;
using System.Text;
using System;

namespace AutoSave
{
    partial class EventCommandDialog_SelectVariableItem
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_SelectVariableItem));
            this.bt_cancel = new System.Windows.Forms.Button();
            this.bt_ok = new System.Windows.Forms.Button();
            this.rb_actor = new System.Windows.Forms.RadioButton();
            this.rb_leader = new System.Windows.Forms.RadioButton();
            this.rb_name_leader = new System.Windows.Forms.RadioButton();
            this.bt_random = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.boolButtonPair1 = new AdvancedRadioButton();
            this.rb_var = new AdvancedRadioButton();
            this.rb_set_name = new AdvancedRadioButton();
            this.cb_items = new System.Windows.Forms.ComboBox();
            this.cb_mode = new DelimitedComboBox();
            this.cb_var = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bt_cancel
            // 
            resources.ApplyResources(this.bt_cancel, "bt_cancel");
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // bt_ok
            // 
            resources.ApplyResources(this.bt_ok, "bt_ok");
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // rb_actor
            // 
            resources.ApplyResources(this.rb_actor, "rb_actor");
            this.rb_actor.Checked = true;
            this.rb_actor.Name = "rb_actor";
            this.rb_actor.TabStop = true;
            this.rb_actor.Tag = "state=1";
            this.rb_actor.UseVisualStyleBackColor = true;
            // 
            // rb_leader
            // 
            resources.ApplyResources(this.rb_leader, "rb_leader");
            this.rb_leader.Name = "rb_leader";
            this.rb_leader.Tag = "state=2";
            this.rb_leader.UseVisualStyleBackColor = true;
            // 
            // rb_name_leader
            // 
            resources.ApplyResources(this.rb_name_leader, "rb_name_leader");
            this.rb_name_leader.Name = "rb_name_leader";
            this.rb_name_leader.Tag = "state=3";
            this.rb_name_leader.UseVisualStyleBackColor = true;
            // 
            // bt_random
            // 
            resources.ApplyResources(this.bt_random, "bt_random");
            this.bt_random.Name = "bt_random";
            this.bt_random.UseVisualStyleBackColor = true;
            this.bt_random.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.boolButtonPair1);
            this.groupBox1.Controls.Add(this.rb_var);
            this.groupBox1.Controls.Add(this.rb_set_name);
            this.groupBox1.Controls.Add(this.cb_items);
            this.groupBox1.Controls.Add(this.cb_mode);
            this.groupBox1.Controls.Add(this.cb_var);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // boolButtonPair1
            // 
            resources.ApplyResources(this.boolButtonPair1, "boolButtonPair1");
            this.boolButtonPair1.GroupName = "rbGroup";
            this.boolButtonPair1.Name = "boolButtonPair1";
            this.boolButtonPair1.Tag = "scoreType=2";
            this.boolButtonPair1.UseVisualStyleBackColor = true;
            // 
            // rb_var
            // 
            resources.ApplyResources(this.rb_var, "rb_var");
            this.rb_var.GroupName = "rbGroup";
            this.rb_var.Name = "rb_var";
            this.rb_var.Tag = "scoreType=1";
            this.rb_var.UseVisualStyleBackColor = true;
            // 
            // rb_set_name
            // 
            resources.ApplyResources(this.rb_set_name, "rb_set_name");
            this.rb_set_name.GroupName = "rbGroup";
            this.rb_set_name.Name = "rb_set_name";
            this.rb_set_name.Tag = "scoreType=0";
            this.rb_set_name.UseVisualStyleBackColor = true;
            // 
            // cb_items
            // 
            resources.ApplyResources(this.cb_items, "cb_items");
            this.cb_items.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_items.FormattingEnabled = true;
            this.cb_items.Name = "cb_items";
            this.cb_items.Tag = "playerItemID";
            // 
            // cb_mode
            // 
            resources.ApplyResources(this.cb_mode, "cb_mode");
            this.cb_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_mode.FormattingEnabled = true;
            this.cb_mode.Items.AddRange(new object[] {
            resources.GetString("cb_mode.Items"),
            resources.GetString("cb_mode.Items1"),
            resources.GetString("cb_mode.Items2")});
            this.cb_mode.Name = "cb_mode";
            this.cb_mode.Tag = "playerStat=#value";
            // 
            // cb_var
            // 
            resources.ApplyResources(this.cb_var, "cb_var");
            this.cb_var.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_var.FormattingEnabled = true;
            this.cb_var.Name = "cb_var";
            this.cb_var.Tag = "varID";
            // 
            // EventCommandDialog_SelectVariableItem
            // 
            this.AcceptButton = this.bt_ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_cancel;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.bt_random);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rb_name_leader);
            this.Controls.Add(this.rb_leader);
            this.Controls.Add(this.rb_actor);
            this.Controls.Add(this.bt_cancel);
            this.Controls.Add(this.bt_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventCommandDialog_SelectVariableItem";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.EventCommandDialog_SelectVariableItem_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
