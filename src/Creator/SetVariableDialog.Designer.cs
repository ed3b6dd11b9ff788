using System.Windows.Forms;

using Localization;

namespace Creator
{
	partial class SetVariableDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TextBox textBox_name;
		private System.Windows.Forms.Label label_name;
		private System.Windows.Forms.Button button_apply;
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.Button button_ok;
		private Dialogs.BufferedListBox m_listBox_variable;
		private System.Windows.Forms.Button button_maximum;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetVariableDialog));
			this.textBox_name = new System.Windows.Forms.TextBox();
			this.label_name = new System.Windows.Forms.Label();
			this.button_apply = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.button_ok = new System.Windows.Forms.Button();
			this.button_maximum = new System.Windows.Forms.Button();
			this.m_listBox_variable = new Dialogs.BufferedListBox();
			this.SuspendLayout();
			// 
			// textBox_name
			// 
			resources.ApplyResources(this.textBox_name, StringTable.NameTextBoxName());
			this.textBox_name.Name = StringTable.NameTextBoxName();
			this.textBox_name.TextChanged += new System.EventHandler(this.textBox_name_TextChanged);
			this.textBox_name.Leave += new System.EventHandler(this.textBox_name_Leave);
			// 
			// label_name
			// 
			resources.ApplyResources(this.label_name, StringTable.IntensityLabelName());
			this.label_name.Name = StringTable.IntensityLabelName();
			// 
			// button_apply
			// 
			resources.ApplyResources(this.button_apply, StringTable.ApplyButtonName());
			this.button_apply.Name = StringTable.ApplyButtonName();
			this.button_apply.UseVisualStyleBackColor = true;
			this.button_apply.Click += new System.EventHandler(this.button_apply_Click);
			// 
			// button_cancel
			// 
			resources.ApplyResources(this.button_cancel, StringTable.CancelButtonName());
			this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_cancel.Name = StringTable.CancelButtonName();
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// button_ok
			// 
			resources.ApplyResources(this.button_ok, StringTable.OkButtonName());
			this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_ok.Name = StringTable.OkButtonName();
			this.button_ok.UseVisualStyleBackColor = true;
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			// 
			// button_maximum
			// 
			resources.ApplyResources(this.button_maximum, StringTable.MaximumButtonName());
			this.button_maximum.Name = StringTable.MaximumButtonName();
			this.button_maximum.UseVisualStyleBackColor = true;
			this.button_maximum.Click += new System.EventHandler(this.button_maximum_Click);
			// 
			// m_listBox_variable
			// 
			this.m_listBox_variable.FormattingEnabled = true;
			resources.ApplyResources(this.m_listBox_variable, StringTable.VariableListBoxName());
			this.m_listBox_variable.Name = StringTable.VariableListBoxName();
			this.m_listBox_variable.SelectedIndexChanged += new System.EventHandler(this.variableDataChanged);
			// 
			// SetVariableDialog
			// 
			this.AcceptButton = this.button_ok;
			resources.ApplyResources(this, StringTable.FormResourceName());
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_cancel;
			this.Controls.Add(this.button_maximum);
			this.Controls.Add(this.button_apply);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.label_name);
			this.Controls.Add(this.textBox_name);
			this.Controls.Add(this.m_listBox_variable);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.VariableDialogName();
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.SetVariableDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
