using System.Windows.Forms;

namespace Creator
{
	partial class SetImageDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.Panel panel_canvas;
		private System.Windows.Forms.Label label_image;
		private System.Windows.Forms.ListBox m_listBox_image;
		private Dialogs.FocusablePanel m_canvas;
		private Panel panel1;
		private Dialogs.NumericInput intBox_columns;
		private Label label2;
		private Dialogs.NumericInput intBox_rows;
		private CheckBox checkBox_switchCell;
		private CheckBox checkBox_showGrid;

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

		#region Windows Form デザイナーで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetImageDialog));
			this.button_cancel = new System.Windows.Forms.Button();
			this.button_ok = new System.Windows.Forms.Button();
			this.label_image = new System.Windows.Forms.Label();
			this.panel_canvas = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.intBox_columns = new Dialogs.NumericInput();
			this.label2 = new System.Windows.Forms.Label();
			this.intBox_rows = new Dialogs.NumericInput();
			this.checkBox_switchCell = new System.Windows.Forms.CheckBox();
			this.checkBox_showGrid = new System.Windows.Forms.CheckBox();
			this.m_canvas = new Dialogs.FocusablePanel();
			this.m_listBox_image = new System.Windows.Forms.ListBox();
			this.panel_canvas.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.intBox_columns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.intBox_rows)).BeginInit();
			this.SuspendLayout();
			// 
			// button_cancel
			// 
			resources.ApplyResources(this.button_cancel, "button_cancel");
			this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.UseVisualStyleBackColor = true;
			// 
			// button_ok
			// 
			resources.ApplyResources(this.button_ok, "button_ok");
			this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_ok.Name = "button_ok";
			this.button_ok.UseVisualStyleBackColor = true;
			// 
			// label_image
			// 
			resources.ApplyResources(this.label_image, "label_image");
			this.label_image.Name = "label_image";
			// 
			// panel_canvas
			// 
			resources.ApplyResources(this.panel_canvas, "panel_canvas");
			this.panel_canvas.Controls.Add(this.panel1);
			this.panel_canvas.Controls.Add(this.m_canvas);
			this.panel_canvas.Name = "panel_canvas";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.Controls.Add(this.intBox_columns);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.intBox_rows);
			this.panel1.Controls.Add(this.checkBox_switchCell);
			this.panel1.Controls.Add(this.checkBox_showGrid);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// intBox_columns
			// 
			resources.ApplyResources(this.intBox_columns, "intBox_columns");
			this.intBox_columns.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.intBox_columns.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.intBox_columns.Name = "intBox_columns";
			this.intBox_columns.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// intBox_rows
			// 
			resources.ApplyResources(this.intBox_rows, "intBox_rows");
			this.intBox_rows.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.intBox_rows.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.intBox_rows.Name = "intBox_rows";
			this.intBox_rows.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			// 
			// checkBox_switchCell
			// 
			resources.ApplyResources(this.checkBox_switchCell, "checkBox_switchCell");
			this.checkBox_switchCell.Checked = true;
			this.checkBox_switchCell.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_switchCell.Name = "checkBox_switchCell";
			this.checkBox_switchCell.UseVisualStyleBackColor = true;
			// 
			// checkBox_showGrid
			// 
			resources.ApplyResources(this.checkBox_showGrid, "checkBox_showGrid");
			this.checkBox_showGrid.Checked = true;
			this.checkBox_showGrid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_showGrid.Name = "checkBox_showGrid";
			this.checkBox_showGrid.UseVisualStyleBackColor = true;
			this.checkBox_showGrid.CheckedChanged += new System.EventHandler(this.checkBox_showGrid_CheckedChanged);
			// 
			// m_canvas
			// 
			resources.ApplyResources(this.m_canvas, "m_canvas");
			this.m_canvas.BackColor = System.Drawing.Color.White;
			this.m_canvas.Name = "m_canvas";
			this.m_canvas.TabStop = true;
			this.m_canvas.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_image_Paint);
			this.m_canvas.DoubleClick += new System.EventHandler(this.pictureBox_image_DoubleClick);
			this.m_canvas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_image_MouseDown);
			this.m_canvas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_image_MouseMove);
			// 
			// m_listBox_image
			// 
			resources.ApplyResources(this.m_listBox_image, "m_listBox_image");
			this.m_listBox_image.FormattingEnabled = true;
			this.m_listBox_image.Name = "m_listBox_image";
			this.m_listBox_image.SelectedIndexChanged += new System.EventHandler(this.imageChanged);
			// 
			// SetImageDialog
			// 
			this.AcceptButton = this.button_ok;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_cancel;
			this.Controls.Add(this.m_listBox_image);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.panel_canvas);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetImageDialog";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Load += new System.EventHandler(this.listBox_charaSets_load);
			this.panel_canvas.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.intBox_columns)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.intBox_rows)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
