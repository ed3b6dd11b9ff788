/*
 * Edits an event command of type 78 that configures a quick slot, using a slot combo box, skill
 * and item lists, three radio buttons and a target-player button. The base dialog holds the edited
 * command and supplies the target-player helpers. EditCommand clones or creates the command and
 * shows the form. Form_Load fills the skill and item lists from project data, loads the saved
 * values and refreshes. Control values are saved back only when the dialog returns OK.
 */
using GameData;
using network;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Creator.Components;
using Actions;
using Localization;
using Dialogs;
using App.Sheets.Translation;

//----------------------------------------------------------------------
// クイックスロット設定
//----------------------------------------------------------------------
namespace Creator {

    /// <summary>
    /// Relies on EventCommandDialogBase for editedCommand, UpdateTargetButtonText and
    /// SelectTargetPlayers.
    /// </summary>
    public class EventCommandDialog_SetQuickSlot : EventCommandDialogBase {

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label slotLabel;
        private System.Windows.Forms.ComboBox slotComboBox;
        private System.Windows.Forms.RadioButton secondRadioButton;
        private System.Windows.Forms.RadioButton defaultRadioButton;
        private System.Windows.Forms.RadioButton firstRadioButton;
        private System.Windows.Forms.ComboBox itemComboBox;
        private System.Windows.Forms.ComboBox skillComboBox;
        private System.Windows.Forms.Button iconButton;
        private System.Windows.Forms.Label iconLabel;

        //----------------------------------------
        // コンストラクタ(フォームデザイナ用)
        //----------------------------------------
        public EventCommandDialog_SetQuickSlot() {
            InitializeComponent();
        }

        //========================================
        // ダイアログオープン
        //========================================
        public GameMapEventCommand EditCommand(GameMapEventCommand command = null) {
            // A deep clone is edited so that cancelling leaves the caller's command unchanged;
            // null starts a fresh type 78 command.
            this.editedCommand = (command == null) ? new GameMapEventCommand { type = 78 } : Helpers.DeepCloneMessage(command);
            if (this.ShowDialog() == DialogResult.OK) {
                // Values are written only on OK; on cancel null is returned and the clone is
                // discarded.
                ControlExtensions.SaveControlValues(this, this.editedCommand, null);
                return this.editedCommand;
            }
            return null;
        }

        //----------------------------------------
        // OK/Cancelボタン押下
        //----------------------------------------
        private void okButton_Click(object sender, EventArgs e) {
            // The button's own DialogResult is OK, and this handler sets the form result
            // explicitly as well.
            this.DialogResult = DialogResult.OK;
        }

        //----------------------------------------
        // フォームロード
        //----------------------------------------
        private void Form_Load(object sender, EventArgs e) {
            
            // スキル一覧
            ControlExtensions.FillComboBox<GameSkill>(this.skillComboBox, Project.instance.ProjectData.skills.Select(item => new NameData<GameSkill>(item.name, item)), true);

            // アイテム一覧
            ControlExtensions.FillComboBox<TGameItem>(this.itemComboBox, Project.instance.ProjectData.items.Select(item => new NameData<TGameItem>(item.name, item)), true);

            // The skill and item lists are filled before loading so that saved selections have
            // matching entries.
            ControlExtensions.LoadControlValues(this, this.editedCommand, null);
            // Calls the override below so that the target button's state and text are set once the
            // values are loaded.
            this.Refresh();
        }

        //----------------------------------------
        // リフレッシュ処理
        //----------------------------------------
        public override void Refresh() {
            base.Refresh();
            // The target-player button is enabled only when the project's gameType is 1.
            this.iconButton.Enabled = Project.instance.ProjectData.gameType == 1;
            // Updates the button caption through the base helper, passing no extra argument.
            this.UpdateTargetButtonText(this.iconButton, null);
        }

        //----------------------------------------
        // 対象プレイヤー選択ボタン押下
        //----------------------------------------
        private void iconButton_Click(object sender, EventArgs e) {
            // The player selection is delegated to the base dialog.
            this.SelectTargetPlayers();
        }

        //----------------------------------------
        // 破棄処理
        //----------------------------------------
        protected override void Dispose(bool disposing) {
            // Releases designer-created components only on an explicit dispose.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        //----------------------------------------
        // コントロール初期化
        //----------------------------------------
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_SetQuickSlot));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.slotLabel = new System.Windows.Forms.Label();
            this.slotComboBox = new System.Windows.Forms.ComboBox();
            this.secondRadioButton = new System.Windows.Forms.RadioButton();
            this.defaultRadioButton = new System.Windows.Forms.RadioButton();
            this.firstRadioButton = new System.Windows.Forms.RadioButton();
            this.itemComboBox = new System.Windows.Forms.ComboBox();
            this.skillComboBox = new System.Windows.Forms.ComboBox();
            this.iconButton = new System.Windows.Forms.Button();
            this.iconLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // okButton
            //
            resources.ApplyResources(this.okButton, StringTable.OkButtonName());
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = StringTable.OkButtonName();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            //
            // cancelButton
            //
            resources.ApplyResources(this.cancelButton, StringTable.CancelButtonName());
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = StringTable.CancelButtonName();
            this.cancelButton.UseVisualStyleBackColor = true;
            //
            // slotLabel
            //
            resources.ApplyResources(this.slotLabel, StringTable.IntensityLabelName());
            this.slotLabel.Name = StringTable.IntensityLabelName();
            //
            // slotComboBox
            //
            this.slotComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.slotComboBox.FormattingEnabled = true;
            this.slotComboBox.Items.AddRange(new object[] {
                resources.GetString(StringTable.SlotComboItem0()),
                resources.GetString(StringTable.SlotComboItem1()),
                resources.GetString(StringTable.SlotComboItem2()),
                resources.GetString(StringTable.SlotComboItem3()),
                resources.GetString(StringTable.SlotComboItem4()),
                resources.GetString(StringTable.SlotComboItem5()),
                resources.GetString(StringTable.SlotComboItem6()),
                resources.GetString(StringTable.SlotComboItem7())});
            resources.ApplyResources(this.slotComboBox, StringTable.SlotComboName());
            this.slotComboBox.Name = StringTable.SlotComboName();
            this.slotComboBox.Tag = StringTable.GetString268();
            //
            // secondRadioButton
            //
            resources.ApplyResources(this.secondRadioButton, StringTable.SecondRadioButtonName());
            this.secondRadioButton.Name = StringTable.SecondRadioButtonName();
            this.secondRadioButton.Tag = StringTable.SecondWeatherTag();
            this.secondRadioButton.UseVisualStyleBackColor = true;
            //
            // defaultRadioButton
            //
            resources.ApplyResources(this.defaultRadioButton, StringTable.DefaultRadioButtonName());
            this.defaultRadioButton.Checked = true;
            this.defaultRadioButton.Name = StringTable.DefaultRadioButtonName();
            this.defaultRadioButton.TabStop = true;
            this.defaultRadioButton.Tag = StringTable.DefaultWeatherTag();
            this.defaultRadioButton.UseVisualStyleBackColor = true;
            //
            // firstRadioButton
            //
            resources.ApplyResources(this.firstRadioButton, StringTable.FirstRadioButtonName());
            this.firstRadioButton.Name = StringTable.FirstRadioButtonName();
            this.firstRadioButton.Tag = StringTable.FirstWeatherTag();
            this.firstRadioButton.UseVisualStyleBackColor = true;
            //
            // itemComboBox
            //
            this.itemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.itemComboBox.FormattingEnabled = true;
            this.itemComboBox.Items.AddRange(new object[] {
                resources.GetString(StringTable.QuickSlotItemComboItem0()),
                resources.GetString(StringTable.QuickSlotItemComboItem1()),
                resources.GetString(StringTable.QuickSlotItemComboItem2())});
            resources.ApplyResources(this.itemComboBox, StringTable.ItemComboName());
            this.itemComboBox.Name = StringTable.ItemComboName();
            this.itemComboBox.Tag = StringTable.GetString221();
            //
            // skillComboBox
            //
            this.skillComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.skillComboBox.FormattingEnabled = true;
            this.skillComboBox.Items.AddRange(new object[] {
                resources.GetString(StringTable.SkillComboItem0()),
                resources.GetString(StringTable.SkillComboItem1()),
                resources.GetString(StringTable.SkillComboItem2())});
            resources.ApplyResources(this.skillComboBox, StringTable.SkillComboName());
            this.skillComboBox.Name = StringTable.SkillComboName();
            this.skillComboBox.Tag = StringTable.GetString224();
            //
            // iconButton
            //
            resources.ApplyResources(this.iconButton, StringTable.IconButtonName());
            this.iconButton.Name = StringTable.IconButtonName();
            this.iconButton.UseVisualStyleBackColor = true;
            this.iconButton.Click += new System.EventHandler(this.iconButton_Click);
            //
            // iconLabel
            //
            resources.ApplyResources(this.iconLabel, StringTable.IconLabelName());
            this.iconLabel.Name = StringTable.IconLabelName();
            //
            // EventCommandDialog_SetQuickSlot
            //
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.iconButton);
            this.Controls.Add(this.iconLabel);
            this.Controls.Add(this.skillComboBox);
            this.Controls.Add(this.itemComboBox);
            this.Controls.Add(this.firstRadioButton);
            this.Controls.Add(this.secondRadioButton);
            this.Controls.Add(this.defaultRadioButton);
            this.Controls.Add(this.slotComboBox);
            this.Controls.Add(this.slotLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.SetQuickSlotFormName();
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.Form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
