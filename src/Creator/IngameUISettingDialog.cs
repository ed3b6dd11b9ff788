/*
 * A modal WinForms dialog that edits a GuiViewSettings value through fifteen checkboxes. The
 * constructor stores the result of Helpers.DeepCloneMessage in Options, builds the controls, then
 * binds each checkbox to a property of Options. Edit shows the dialog and returns Options only
 * when OK was pressed; otherwise it returns the caller's own argument. Select-all ticks every
 * bound box, and those changes reach Options through the same bindings.
 */
using System.Drawing;
using System.Windows.Forms;
using App.Sheets.Translation;
using Core;
using GameData;
using Localization;

namespace Creator {
	public class IngameUISettingDialog : Form {
		/// <summary>设置</summary>
		public GuiViewSettings Options;
		private System.ComponentModel.IContainer components;
		private CheckBox checkBox12;
		private CheckBox checkBox15;
		private CheckBox checkBox13;
		private CheckBox checkBox14;
		private CheckBox checkBox2;
		private CheckBox checkBox3;
		private CheckBox checkBox4;
		private CheckBox checkBox5;
		private CheckBox checkBox6;
		private Label label1;
		private Panel panel1;
		private Button okButton;
		private Button cancelButton;
		private Panel panel2;
		private Panel panel3;
		private Label label2;
		private CheckBox checkBox1;
		private CheckBox checkBox7;
		private CheckBox checkBox8;
		private CheckBox checkBox9;
		private CheckBox checkBox11;
		private CheckBox checkBox10;
		private Button selectAllButton;
		private Label label3;
		/// <summary>获取当前设置数据</summary>
		public GuiViewSettings Data {
			get { return Options; }
		}
		/// <summary>实例化游戏内的界面设置</summary>
		public IngameUISettingDialog(GuiViewSettings cfg) {
			// Options must be set and InitializeComponent must run before the bind calls below,
			// since both the data source and the checkboxes are null until then.
			Options = Helpers.DeepCloneMessage(cfg);
			InitializeComponent();
			// Each call links the checkbox property named by CheckedPropertyName to the Options
			// property named by the second StringTable call. OnPropertyChanged pushes a toggle
			// into Options at once rather than waiting for validation.
			ControlExtensions.BindControlSafe(checkBox6, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToCreationName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox5, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToGatheringName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox4, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToMiniGameName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox3, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToDuelMatchName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox2, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToCoopMatchName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox14, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToModWorkshopName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox13, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToLevelEditorName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox15, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToUnitName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox12, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToObjectEditorName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox8, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToBuildModeName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox9, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToBattleModeName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox10, StringTable.CheckedPropertyName(), Options, StringTable.ApplyTo2DProjectName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox11, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToLegacyProjectName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox7, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToLanName(), false, DataSourceUpdateMode.OnPropertyChanged);
			ControlExtensions.BindControlSafe(checkBox1, StringTable.CheckedPropertyName(), Options, StringTable.ApplyToVoxelEditName(), false, DataSourceUpdateMode.OnPropertyChanged);
		}
		/// <summary>显示游戏内的界面设置<para>确定时返回修改后的设置，否则返回原设置</para></summary>
		public static GuiViewSettings Edit(GuiViewSettings a) {
			var f = new IngameUISettingDialog(a);
			// Any result other than OK, including closing the window, returns the argument a
			// instead of the edited Options.
			if (f.ShowDialog() == DialogResult.OK) {
				return f.Data;
			} else {
				return a;
			}
		}
		/// <summary>确定</summary>
		void OkButton_Click(object sender, System.EventArgs e) {
			// Setting DialogResult on a form shown with ShowDialog closes it, and ShowDialog
			// returns this value.
			DialogResult = DialogResult.OK;
		}
		/// <summary>取消</summary>
		void CancelButton_Click(object sender, System.EventArgs e) {
			DialogResult = DialogResult.Cancel;
		}
		/// <summary>全选</summary>
		void SelectAllButton_Click(object sender, System.EventArgs e) {
			// The chained assignment sets all fifteen bound boxes to true. Because they are bound,
			// Options is updated as well.
			checkBox6.Checked =
			checkBox5.Checked =
			checkBox4.Checked =
			checkBox3.Checked =
			checkBox2.Checked =
			checkBox14.Checked =
			checkBox13.Checked =
			checkBox15.Checked =
			checkBox12.Checked =
			checkBox8.Checked =
			checkBox9.Checked =
			checkBox10.Checked =
			checkBox11.Checked =
			checkBox7.Checked =
			checkBox1.Checked =
			true;
		}
		protected override void Dispose(bool disposing) {
			// components is declared but never assigned in InitializeComponent, so the null check
			// decides whether it is disposed.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds two bordered panels inside panel2: panel1 holds label1 and nine checkboxes, and
		/// panel3 holds label2 and six. ApplyResources loads each control's layout and text from
		/// resources keyed by the control's name. Layout is suspended until all controls are added.
		/// </summary>
		void InitializeComponent() {
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(IngameUISettingDialog));
			panel1 = new Panel();
			checkBox6 = new CheckBox();
			label1 = new Label();
			checkBox12 = new CheckBox();
			checkBox5 = new CheckBox();
			checkBox15 = new CheckBox();
			checkBox4 = new CheckBox();
			checkBox13 = new CheckBox();
			checkBox3 = new CheckBox();
			checkBox14 = new CheckBox();
			checkBox2 = new CheckBox();
			okButton = new Button();
			cancelButton = new Button();
			panel2 = new Panel();
			panel3 = new Panel();
			label2 = new Label();
			checkBox1 = new CheckBox();
			checkBox7 = new CheckBox();
			checkBox8 = new CheckBox();
			checkBox9 = new CheckBox();
			checkBox11 = new CheckBox();
			checkBox10 = new CheckBox();
			selectAllButton = new Button();
			label3 = new Label();
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			panel3.SuspendLayout();
			SuspendLayout();
			// panel1
			panel1.BorderStyle = BorderStyle.FixedSingle;
			panel1.Controls.Add(checkBox6);
			panel1.Controls.Add(label1);
			panel1.Controls.Add(checkBox12);
			panel1.Controls.Add(checkBox5);
			panel1.Controls.Add(checkBox15);
			panel1.Controls.Add(checkBox4);
			panel1.Controls.Add(checkBox13);
			panel1.Controls.Add(checkBox3);
			panel1.Controls.Add(checkBox14);
			panel1.Controls.Add(checkBox2);
			resources.ApplyResources(panel1, StringTable.Panel1Name());
			panel1.Name = StringTable.Panel1Name();
			// checkBox6
			resources.ApplyResources(checkBox6, StringTable.CheckBox6Name());
			checkBox6.Name = StringTable.CheckBox6Name();
			checkBox6.UseVisualStyleBackColor = true;
			// label1
			resources.ApplyResources(label1, StringTable.DurationLabelName());
			label1.Name = StringTable.DurationLabelName();
			// checkBox12
			resources.ApplyResources(checkBox12, StringTable.CheckBox12Name());
			checkBox12.Name = StringTable.CheckBox12Name();
			checkBox12.UseVisualStyleBackColor = true;
			// checkBox5
			resources.ApplyResources(checkBox5, StringTable.CheckBox5Name());
			checkBox5.Name = StringTable.CheckBox5Name();
			checkBox5.UseVisualStyleBackColor = true;
			// checkBox15
			resources.ApplyResources(checkBox15, StringTable.CheckBox15Name());
			checkBox15.Name = StringTable.CheckBox15Name();
			checkBox15.UseVisualStyleBackColor = true;
			// checkBox4
			resources.ApplyResources(checkBox4, StringTable.CheckBox4Name());
			checkBox4.Name = StringTable.CheckBox4Name();
			checkBox4.UseVisualStyleBackColor = true;
			// checkBox13
			resources.ApplyResources(checkBox13, StringTable.CheckBox13Name());
			checkBox13.Name = StringTable.CheckBox13Name();
			checkBox13.UseVisualStyleBackColor = true;
			// checkBox3
			resources.ApplyResources(checkBox3, StringTable.CheckBox3Name());
			checkBox3.Name = StringTable.CheckBox3Name();
			checkBox3.UseVisualStyleBackColor = true;
			// checkBox14
			resources.ApplyResources(checkBox14, StringTable.CheckBox14Name());
			checkBox14.Name = StringTable.CheckBox14Name();
			checkBox14.UseVisualStyleBackColor = true;
			// checkBox2
			resources.ApplyResources(checkBox2, StringTable.CheckBox2Name());
			checkBox2.Name = StringTable.CheckBox2Name();
			checkBox2.UseVisualStyleBackColor = true;
			// okButton
			resources.ApplyResources(okButton, StringTable.OkButtonName());
			okButton.Name = StringTable.OkButtonName();
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += new System.EventHandler(this.OkButton_Click);
			// cancelButton
			resources.ApplyResources(cancelButton, StringTable.CancelButtonName());
			cancelButton.Name = StringTable.CancelButtonName();
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// panel2
			resources.ApplyResources(panel2, StringTable.Panel2Name());
			panel2.Controls.Add(panel3);
			panel2.Controls.Add(panel1);
			panel2.Name = StringTable.Panel2Name();
			// panel3
			panel3.BorderStyle = BorderStyle.FixedSingle;
			panel3.Controls.Add(label2);
			panel3.Controls.Add(checkBox1);
			panel3.Controls.Add(checkBox7);
			panel3.Controls.Add(checkBox8);
			panel3.Controls.Add(checkBox9);
			panel3.Controls.Add(checkBox11);
			panel3.Controls.Add(checkBox10);
			resources.ApplyResources(panel3, StringTable.Panel3Name());
			panel3.Name = StringTable.Panel3Name();
			// label2
			resources.ApplyResources(label2, StringTable.IntensityLabelName());
			label2.Name = StringTable.IntensityLabelName();
			// checkBox1
			resources.ApplyResources(checkBox1, StringTable.CheckBox1Name());
			checkBox1.Name = StringTable.CheckBox1Name();
			checkBox1.UseVisualStyleBackColor = true;
			// checkBox7
			resources.ApplyResources(checkBox7, StringTable.CheckBox7Name());
			checkBox7.Name = StringTable.CheckBox7Name();
			checkBox7.UseVisualStyleBackColor = true;
			// checkBox8
			resources.ApplyResources(checkBox8, StringTable.CheckBox8Name());
			checkBox8.Name = StringTable.CheckBox8Name();
			checkBox8.UseVisualStyleBackColor = true;
			// checkBox9
			resources.ApplyResources(checkBox9, StringTable.CheckBox9Name());
			checkBox9.Name = StringTable.CheckBox9Name();
			checkBox9.UseVisualStyleBackColor = true;
			// checkBox11
			resources.ApplyResources(checkBox11, StringTable.CheckBox11Name());
			checkBox11.Name = StringTable.CheckBox11Name();
			checkBox11.UseVisualStyleBackColor = true;
			// checkBox10
			resources.ApplyResources(checkBox10, StringTable.CheckBox10Name());
			checkBox10.Name = StringTable.CheckBox10Name();
			checkBox10.UseVisualStyleBackColor = true;
			// selectAllButton
			resources.ApplyResources(selectAllButton, StringTable.SelectAllButtonName());
			selectAllButton.Name = StringTable.SelectAllButtonName();
			selectAllButton.UseVisualStyleBackColor = true;
			selectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
			// label3
			resources.ApplyResources(label3, StringTable.Label3Name());
			label3.Name = StringTable.Label3Name();
			// IngameUISettingDialog
			resources.ApplyResources(this, StringTable.FormResourceName());
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = SystemColors.Control;
			Controls.Add(label3);
			Controls.Add(selectAllButton);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			Controls.Add(panel2);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Name = StringTable.DialogName();
			ShowIcon = false;
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			panel2.ResumeLayout(false);
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
