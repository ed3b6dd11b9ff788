namespace Creator
{
	partial class EventCommandDialog_SetTargetPlayer
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_SetTargetPlayer));
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.playerList = new System.Windows.Forms.CheckedListBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btOK
			// 
			resources.ApplyResources(this.btOK, "btOK");
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Name = "btOK";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCancel
			// 
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Name = "btCancel";
			this.btCancel.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.playerList);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// playerList
			// 
			resources.ApplyResources(this.playerList, "playerList");
			this.playerList.FormattingEnabled = true;
			this.playerList.Items.AddRange(new object[] {
            resources.GetString("playerList.Items"),
            resources.GetString("playerList.Items1"),
            resources.GetString("playerList.Items2"),
            resources.GetString("playerList.Items3"),
            resources.GetString("playerList.Items4"),
            resources.GetString("playerList.Items5"),
            resources.GetString("playerList.Items6"),
            resources.GetString("playerList.Items7"),
            resources.GetString("playerList.Items8"),
            resources.GetString("playerList.Items9"),
            resources.GetString("playerList.Items10"),
            resources.GetString("playerList.Items11"),
            resources.GetString("playerList.Items12"),
            resources.GetString("playerList.Items13"),
            resources.GetString("playerList.Items14"),
            resources.GetString("playerList.Items15"),
            resources.GetString("playerList.Items16"),
            resources.GetString("playerList.Items17")});
			this.playerList.Name = "playerList";
			// 
			// EventCommandDialog_SetTargetPlayer
			// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.btOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EventCommandDialog_SetTargetPlayer";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.Form_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckedListBox playerList;
	}
}
