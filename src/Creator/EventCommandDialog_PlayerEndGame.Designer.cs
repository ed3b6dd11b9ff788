namespace Creator
{
	partial class EventCommandDialog_PlayerEndGame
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_PlayerEndGame));
			this.btCancel = new System.Windows.Forms.Button();
			this.btOK = new System.Windows.Forms.Button();
			this.rbVictory = new System.Windows.Forms.RadioButton();
			this.rbDefeat = new System.Windows.Forms.RadioButton();
			this.rbDraw = new System.Windows.Forms.RadioButton();
			this.btTargetPlayer = new System.Windows.Forms.Button();
			this.label137 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbPlayerItemCount = new AdvancedRadioButton();
			this.rbPlayerVar = new AdvancedRadioButton();
			this.rbPlayerStat = new AdvancedRadioButton();
			this.playerItemID = new System.Windows.Forms.ComboBox();
			this.playerStat = new Creator.Components.DataComboBox();
			this.varID = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btCancel
			// 
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Name = "btCancel";
			this.btCancel.UseVisualStyleBackColor = true;
			// 
			// btOK
			// 
			resources.ApplyResources(this.btOK, "btOK");
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Name = "btOK";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// rbVictory
			// 
			resources.ApplyResources(this.rbVictory, "rbVictory");
			this.rbVictory.Checked = true;
			this.rbVictory.Name = "rbVictory";
			this.rbVictory.TabStop = true;
			this.rbVictory.Tag = "state=1";
			this.rbVictory.UseVisualStyleBackColor = true;
			// 
			// rbDefeat
			// 
			resources.ApplyResources(this.rbDefeat, "rbDefeat");
			this.rbDefeat.Name = "rbDefeat";
			this.rbDefeat.Tag = "state=2";
			this.rbDefeat.UseVisualStyleBackColor = true;
			// 
			// rbDraw
			// 
			resources.ApplyResources(this.rbDraw, "rbDraw");
			this.rbDraw.Name = "rbDraw";
			this.rbDraw.Tag = "state=3";
			this.rbDraw.UseVisualStyleBackColor = true;
			// 
			// btTargetPlayer
			// 
			resources.ApplyResources(this.btTargetPlayer, "btTargetPlayer");
			this.btTargetPlayer.Name = "btTargetPlayer";
			this.btTargetPlayer.UseVisualStyleBackColor = true;
			this.btTargetPlayer.Click += new System.EventHandler(this.btTargetPlayer_Click);
			// 
			// label137
			// 
			resources.ApplyResources(this.label137, "label137");
			this.label137.Name = "label137";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.rbPlayerItemCount);
			this.groupBox1.Controls.Add(this.rbPlayerVar);
			this.groupBox1.Controls.Add(this.rbPlayerStat);
			this.groupBox1.Controls.Add(this.playerItemID);
			this.groupBox1.Controls.Add(this.playerStat);
			this.groupBox1.Controls.Add(this.varID);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// rbPlayerItemCount
			// 
			resources.ApplyResources(this.rbPlayerItemCount, "rbPlayerItemCount");
			this.rbPlayerItemCount.GroupName = "type";
			this.rbPlayerItemCount.Name = "rbPlayerItemCount";
			this.rbPlayerItemCount.Tag = "scoreType=2";
			this.rbPlayerItemCount.UseVisualStyleBackColor = true;
			// 
			// rbPlayerVar
			// 
			resources.ApplyResources(this.rbPlayerVar, "rbPlayerVar");
			this.rbPlayerVar.GroupName = "type";
			this.rbPlayerVar.Name = "rbPlayerVar";
			this.rbPlayerVar.Tag = "scoreType=1";
			this.rbPlayerVar.UseVisualStyleBackColor = true;
			// 
			// rbPlayerStat
			// 
			resources.ApplyResources(this.rbPlayerStat, "rbPlayerStat");
			this.rbPlayerStat.GroupName = "type";
			this.rbPlayerStat.Name = "rbPlayerStat";
			this.rbPlayerStat.Tag = "scoreType=0";
			this.rbPlayerStat.UseVisualStyleBackColor = true;
			// 
			// playerItemID
			// 
			resources.ApplyResources(this.playerItemID, "playerItemID");
			this.playerItemID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.playerItemID.FormattingEnabled = true;
			this.playerItemID.Name = "playerItemID";
			this.playerItemID.Tag = "playerItemID";
			// 
			// playerStat
			// 
			resources.ApplyResources(this.playerStat, "playerStat");
			this.playerStat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.playerStat.FormattingEnabled = true;
			this.playerStat.Items.AddRange(new object[] {
            resources.GetString("playerStat.Items"),
            resources.GetString("playerStat.Items1"),
            resources.GetString("playerStat.Items2")});
			this.playerStat.Name = "playerStat";
			this.playerStat.Tag = "playerStat=#value";
			// 
			// varID
			// 
			resources.ApplyResources(this.varID, "varID");
			this.varID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.varID.FormattingEnabled = true;
			this.varID.Name = "varID";
			this.varID.Tag = "varID";
			// 
			// EventCommandDialog_PlayerEndGame
			// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.btOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btTargetPlayer);
			this.Controls.Add(this.label137);
			this.Controls.Add(this.rbDraw);
			this.Controls.Add(this.rbDefeat);
			this.Controls.Add(this.rbVictory);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EventCommandDialog_PlayerEndGame";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.Form_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.RadioButton rbVictory;
		private System.Windows.Forms.RadioButton rbDefeat;
		private System.Windows.Forms.RadioButton rbDraw;
		private System.Windows.Forms.Button btTargetPlayer;
		private System.Windows.Forms.Label label137;
		private System.Windows.Forms.GroupBox groupBox1;
		private AdvancedRadioButton rbPlayerItemCount;
		private AdvancedRadioButton rbPlayerVar;
		private AdvancedRadioButton rbPlayerStat;
		private System.Windows.Forms.ComboBox playerItemID;
		private Components.DataComboBox playerStat;
		private System.Windows.Forms.ComboBox varID;
	}
}
