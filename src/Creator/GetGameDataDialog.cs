/*
 * Lets the user choose a data source for a game map event command in a modal dialog and returns
 * the edited command. SelectGameData stores a working copy in the command field before ShowDialog.
 * The Load handler then fills the item list from the project and copies that command into the
 * controls. On OK, the control values are written back into the copy.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Creator.Components;
using GameData;
using Actions;
using App.Sheets.Translation;
using Localization;
using network;

namespace Creator
{
	public class GetGameDataDialog : Form
	{
		/// <summary>
		/// Set before ShowDialog so the Load handler sees it; read again after OK to save control
		/// values.
		/// </summary>
		private GameMapEventCommand command;

		private IContainer components;

		private Button buttonOk;

		private Button buttonCancel;

		private GroupBox groupBoxType;

		private RadioButton radioButtonDefault;

		private RadioButton radioButtonGameItem;

		private RadioButton radioButtonGameAsk;

		private RadioButton radioButtonGameGift;

		private ComboBox comboBoxGameItem;

		private ComboBox comboBoxGameAsk;

		private ComboBox comboBoxGameGiftType;

		private ComboBox comboBoxGameGiftNum;

		private ComboBox comboBoxGameGiftName;

		public GetGameDataDialog()
		{
			InitializeComponent();
		}

		public GameMapEventCommand SelectGameData(GameMapEventCommand current = null)
		{
			// With no command given, a new one starts with type 1.
			if (current == null)
			{
				current = new GameMapEventCommand();
				current.type = 1;
			}
			else
			{
				// Editing a clone keeps the caller's command unchanged; any result other than OK
				// returns null.
				current = Helpers.DeepCloneMessage(current);
			}
			command = current;
			if (ShowDialog() == DialogResult.OK)
			{
				ControlExtensions.SaveControlValues(this, command, null);
				return command;
			}
			return null;
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
		}

		private void GetGameDataDialog_Load(object sender, EventArgs e)
		{
			// The list is filled before LoadControlValues runs, so it already holds the project's
			// items when stored values are applied.
			ControlExtensions.FillComboBox<TGameItem>(comboBoxGameItem, Project.instance.ProjectData.items.Select(item => new NameData<TGameItem>(item.name, item, Array.Empty<string>())), true);
			ControlExtensions.LoadControlValues(this, command, null);
		}

		private void radioButtonButtonDefaultCheckedChanged(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxType = new System.Windows.Forms.GroupBox();
			this.comboBoxGameGiftName = new System.Windows.Forms.ComboBox();
			this.comboBoxGameGiftNum = new System.Windows.Forms.ComboBox();
			this.comboBoxGameGiftType = new System.Windows.Forms.ComboBox();
			this.comboBoxGameAsk = new System.Windows.Forms.ComboBox();
			this.comboBoxGameItem = new System.Windows.Forms.ComboBox();
			this.radioButtonDefault = new System.Windows.Forms.RadioButton();
			this.radioButtonGameGift = new System.Windows.Forms.RadioButton();
			this.radioButtonGameAsk = new System.Windows.Forms.RadioButton();
			this.radioButtonGameItem = new System.Windows.Forms.RadioButton();
			this.groupBoxType.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(216, 222);
			this.buttonOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(126, 32);
			this.buttonOk.TabIndex = 8;
			this.buttonOk.Text = "确定";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(347, 222);
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(126, 32);
			this.buttonCancel.TabIndex = 9;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// groupBoxType
			// 
			this.groupBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxType.Controls.Add(this.comboBoxGameGiftName);
			this.groupBoxType.Controls.Add(this.comboBoxGameGiftNum);
			this.groupBoxType.Controls.Add(this.comboBoxGameGiftType);
			this.groupBoxType.Controls.Add(this.comboBoxGameAsk);
			this.groupBoxType.Controls.Add(this.comboBoxGameItem);
			this.groupBoxType.Controls.Add(this.radioButtonDefault);
			this.groupBoxType.Controls.Add(this.radioButtonGameGift);
			this.groupBoxType.Controls.Add(this.radioButtonGameAsk);
			this.groupBoxType.Controls.Add(this.radioButtonGameItem);
			this.groupBoxType.Location = new System.Drawing.Point(12, 12);
			this.groupBoxType.Name = "groupBoxType";
			this.groupBoxType.Size = new System.Drawing.Size(458, 193);
			this.groupBoxType.TabIndex = 12;
			this.groupBoxType.TabStop = false;
			this.groupBoxType.Text = "编辑取数数据";
			// 
			// comboBoxGameGiftName
			// 
			this.comboBoxGameGiftName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGameGiftName.FormattingEnabled = true;
			this.comboBoxGameGiftName.Items.AddRange(new object[] {
            "礼包背包",
            "礼包商城"});
			this.comboBoxGameGiftName.Location = new System.Drawing.Point(138, 148);
			this.comboBoxGameGiftName.Name = "comboBoxGameGiftName";
			this.comboBoxGameGiftName.Size = new System.Drawing.Size(176, 23);
			this.comboBoxGameGiftName.TabIndex = 16;
			this.comboBoxGameGiftName.Tag = "comboBoxGameGiftName";
			// 
			// comboBoxGameGiftNum
			// 
			this.comboBoxGameGiftNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGameGiftNum.FormattingEnabled = true;
			this.comboBoxGameGiftNum.Items.AddRange(new object[] {
            "1个",
            "10个",
            "20个",
            "100个"});
			this.comboBoxGameGiftNum.Location = new System.Drawing.Point(329, 110);
			this.comboBoxGameGiftNum.Name = "comboBoxGameGiftNum";
			this.comboBoxGameGiftNum.Size = new System.Drawing.Size(123, 23);
			this.comboBoxGameGiftNum.TabIndex = 15;
			this.comboBoxGameGiftNum.Tag = "comboBoxGameGiftNum";
			// 
			// comboBoxGameGiftType
			// 
			this.comboBoxGameGiftType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGameGiftType.FormattingEnabled = true;
			this.comboBoxGameGiftType.Location = new System.Drawing.Point(138, 110);
			this.comboBoxGameGiftType.Name = "comboBoxGameGiftType";
			this.comboBoxGameGiftType.Size = new System.Drawing.Size(176, 23);
			this.comboBoxGameGiftType.TabIndex = 14;
			this.comboBoxGameGiftType.Tag = StringTable.GetString257();
			// 
			// comboBoxGameAsk
			// 
			this.comboBoxGameAsk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGameAsk.FormattingEnabled = true;
			this.comboBoxGameAsk.Items.AddRange(new object[] {
            "问答答案",
            "问答问句",
            "排行时间",
            "排行数值"});
			this.comboBoxGameAsk.Location = new System.Drawing.Point(138, 75);
			this.comboBoxGameAsk.Name = "comboBoxGameAsk";
			this.comboBoxGameAsk.Size = new System.Drawing.Size(176, 23);
			this.comboBoxGameAsk.TabIndex = 13;
			this.comboBoxGameAsk.Tag = "comboBoxGameAsk";
			// 
			// comboBoxGameItem
			// 
			this.comboBoxGameItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGameItem.FormattingEnabled = true;
			this.comboBoxGameItem.Location = new System.Drawing.Point(138, 36);
			this.comboBoxGameItem.Name = "comboBoxGameItem";
			this.comboBoxGameItem.Size = new System.Drawing.Size(176, 23);
			this.comboBoxGameItem.TabIndex = 12;
			this.comboBoxGameItem.Tag = "comboBoxGameItem";
			// 
			// radioButtonDefault
			// 
			this.radioButtonDefault.AutoSize = true;
			this.radioButtonDefault.Location = new System.Drawing.Point(16, 152);
			this.radioButtonDefault.Name = "radioButtonDefault";
			this.radioButtonDefault.Size = new System.Drawing.Size(72, 19);
			this.radioButtonDefault.TabIndex = 10;
			this.radioButtonDefault.Tag = "radioButtonDefault";
			this.radioButtonDefault.Text = "内置数据";
			this.radioButtonDefault.UseVisualStyleBackColor = true;
			this.radioButtonDefault.CheckedChanged += new System.EventHandler(this.radioButtonButtonDefaultCheckedChanged);
			// 
			// radioButtonGameGift
			// 
			this.radioButtonGameGift.AutoSize = true;
			this.radioButtonGameGift.Location = new System.Drawing.Point(16, 114);
			this.radioButtonGameGift.Name = "radioButtonGameGift";
			this.radioButtonGameGift.Size = new System.Drawing.Size(65, 19);
			this.radioButtonGameGift.TabIndex = 6;
			this.radioButtonGameGift.Tag = "radioButtonGameGift";
			this.radioButtonGameGift.Text = "小游戏";
			this.radioButtonGameGift.UseVisualStyleBackColor = true;
			// 
			// radioButtonGameAsk
			// 
			this.radioButtonGameAsk.AutoSize = true;
			this.radioButtonGameAsk.Checked = true;
			this.radioButtonGameAsk.Location = new System.Drawing.Point(16, 76);
			this.radioButtonGameAsk.Name = "radioButtonGameAsk";
			this.radioButtonGameAsk.Size = new System.Drawing.Size(62, 19);
			this.radioButtonGameAsk.TabIndex = 3;
			this.radioButtonGameAsk.TabStop = true;
			this.radioButtonGameAsk.Tag = "radioButtonGameAsk";
			this.radioButtonGameAsk.Text = "问答库";
			this.radioButtonGameAsk.UseVisualStyleBackColor = true;
			// 
			// radioButtonGameItem
			// 
			this.radioButtonGameItem.AutoSize = true;
			this.radioButtonGameItem.Location = new System.Drawing.Point(16, 37);
			this.radioButtonGameItem.Name = "radioButtonGameItem";
			this.radioButtonGameItem.Size = new System.Drawing.Size(114, 19);
			this.radioButtonGameItem.TabIndex = 0;
			this.radioButtonGameItem.TabStop = true;
			this.radioButtonGameItem.Tag = "radioButtonGameItem";
			this.radioButtonGameItem.Text = "游戏配置物品库";
			this.radioButtonGameItem.UseVisualStyleBackColor = true;
			// 
			// GetGameDataDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(482, 268);
			this.Controls.Add(this.groupBoxType);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetGameDataDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = true;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "编辑取数数据";
			this.Load += new System.EventHandler(this.GetGameDataDialog_Load);
			this.groupBoxType.ResumeLayout(false);
			this.groupBoxType.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
