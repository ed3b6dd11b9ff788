/*
 * Creates the dialog's controls, applies resource layout, tags inputs with command field strings,
 * and hooks the range, OK, target-button and Load handlers.
 */
using System.Drawing;
using System.Windows.Forms;
using App.Sheets.Translation;
using Creator.Components;
using Dialogs;
using System;
namespace Creator
{
    partial class EventCommandDialog_SetSkillLevel
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_SetSkillLevel));
            this.groupBox1 = new RadioButtonGroup();
            this.label1 = new System.Windows.Forms.Label();
            this.rb_actor_literal = new System.Windows.Forms.RadioButton();
            this.useNumericUpDown = new NumericInput();
            this.rb_actor_variable = new System.Windows.Forms.RadioButton();
            this.rb_actor_random = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.maxNumericUpDown = new NumericInput();
            this.minNumericUpDown = new NumericInput();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.rb_actor_var = new System.Windows.Forms.RadioButton();
            this.rb_name_actor = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.buttonPositionCalculator = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.useNumericUpDown)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rb_actor_literal);
            this.groupBox1.Controls.Add(this.useNumericUpDown);
            this.groupBox1.Controls.Add(this.rb_actor_variable);
            this.groupBox1.Controls.Add(this.rb_actor_random);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Selected = 0;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // rb_actor_literal
            // 
            resources.ApplyResources(this.rb_actor_literal, "rb_actor_literal");
            this.rb_actor_literal.Name = "rb_actor_literal";
            this.rb_actor_literal.Tag = "type=0";
            this.rb_actor_literal.UseVisualStyleBackColor = true;
            // 
            // useNumericUpDown
            // 
            resources.ApplyResources(this.useNumericUpDown, "useNumericUpDown");
            this.useNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.useNumericUpDown.Name = "useNumericUpDown";
            this.useNumericUpDown.Tag = "txtLevel";
            this.useNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rb_actor_variable
            // 
            resources.ApplyResources(this.rb_actor_variable, "rb_actor_variable");
            this.rb_actor_variable.Name = "rb_actor_variable";
            this.rb_actor_variable.Tag = "type=1";
            this.rb_actor_variable.UseVisualStyleBackColor = true;
            // 
            // rb_actor_random
            // 
            resources.ApplyResources(this.rb_actor_random, "rb_actor_random");
            this.rb_actor_random.Checked = true;
            this.rb_actor_random.Name = "rb_actor_random";
            this.rb_actor_random.TabStop = true;
            this.rb_actor_random.Tag = "type=2";
            this.rb_actor_random.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.maxNumericUpDown);
            this.groupBox2.Controls.Add(this.minNumericUpDown);
            this.groupBox2.Controls.Add(this.comboBox1);
            this.groupBox2.Controls.Add(this.rb_actor_var);
            this.groupBox2.Controls.Add(this.rb_name_actor);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // maxNumericUpDown
            // 
            resources.ApplyResources(this.maxNumericUpDown, "maxNumericUpDown");
            this.maxNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.maxNumericUpDown.Name = "maxNumericUpDown";
            this.maxNumericUpDown.Tag = "skillRangeEnd";
            this.maxNumericUpDown.ValueChanged += new System.EventHandler(this.maxNumericUpDown_ValueChanged);
            // 
            // minNumericUpDown
            // 
            resources.ApplyResources(this.minNumericUpDown, "minNumericUpDown");
            this.minNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.minNumericUpDown.Name = "minNumericUpDown";
            this.minNumericUpDown.Tag = "skillRangeStart";
            this.minNumericUpDown.ValueChanged += new System.EventHandler(this.minNumericUpDown_ValueChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Tag = "skillID";
            // 
            // rb_actor_var
            // 
            resources.ApplyResources(this.rb_actor_var, "rb_actor_var");
            this.rb_actor_var.Name = "rb_actor_var";
            this.rb_actor_var.Tag = "targetType=1";
            this.rb_actor_var.UseVisualStyleBackColor = true;
            // 
            // rb_name_actor
            // 
            resources.ApplyResources(this.rb_name_actor, "rb_name_actor");
            this.rb_name_actor.Checked = true;
            this.rb_name_actor.Name = "rb_name_actor";
            this.rb_name_actor.TabStop = true;
            this.rb_name_actor.Tag = "targetType=0";
            this.rb_name_actor.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonPositionCalculator
            // 
            resources.ApplyResources(this.buttonPositionCalculator, "buttonPositionCalculator");
            this.buttonPositionCalculator.Name = "buttonPositionCalculator";
            this.buttonPositionCalculator.UseVisualStyleBackColor = true;
            this.buttonPositionCalculator.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // EventCommandDialog_SetSkillLevel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonPositionCalculator);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EventCommandDialog_SetSkillLevel";
            this.Load += new System.EventHandler(this.EventCommandDialog_SetSkillLevel_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.useNumericUpDown)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minNumericUpDown)).EndInit();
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
