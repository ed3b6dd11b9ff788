/*
 * Edits an event command of type 68 in a modal dialog that picks one item and a number, which
 * comes either from a project variable or from a lower/upper pair of numeric inputs. EditCommand
 * sets the working copy of the command and then shows the form. On Load, initializeForm fills the
 * variable list, sets which controls are enabled, populates the item list and restores saved
 * values from that copy. On OK, the control values are written back, followed by the chosen item's
 * name and integer id. The two numeric inputs are kept so the first never exceeds the second.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Creator.Components;
using GameData;
using Actions;
using Localization;
using Dialogs;
using App.Sheets.Translation;

namespace Creator {

    public class EventCommandDialog_SelectItem : Form {

        /// <summary>
        /// Working copy of the command, set by EditCommand before ShowDialog so the Load handler
        /// can read it; null until then.
        /// </summary>
        private GameMapEventCommand command = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox numberGroupBox;
        private System.Windows.Forms.RadioButton numberRadioButton2;
        private System.Windows.Forms.RadioButton numberRadioButton1;
        private System.Windows.Forms.ComboBox numberComboBox;
        private System.Windows.Forms.Label numberLabel;
        private NumericInput numberTextBox2;
        private NumericInput numberTextBox1;
        private System.Windows.Forms.Button openVariableEditorButton;
        private System.Windows.Forms.GroupBox itemGroupBox;
        private System.Windows.Forms.Label itemLabel;
        private DelimitedComboBox itemComboBox;
        private System.Windows.Forms.GroupBox noteGroupBox;
        private System.Windows.Forms.Label noteLabel;

        //----------------------------------------
        // コンストラクタ(フォームデザイナ用)
        //----------------------------------------
        public EventCommandDialog_SelectItem() {
            InitializeComponent();
        }

        //========================================
        // ★フォーム初期化処理
        //========================================
        private void initializeForm(object sender, EventArgs e) {
            // The variable list is filled before LoadControlValues so that a saved variable
            // selection has an entry to land on.
            this.initComboBoxes();
            this.updateForm();
            // The item list is populated and reset to its first entry, which is kept whenever the
            // command has no other item stored.
            this.itemComboBox.Populate();
            this.itemComboBox.SelectedIndex = 0;
            ControlExtensions.LoadControlValues(this, this.command, null);
            // If loading moved the selection off the first entry, the stored id is matched against
            // each entry's data parsed as an int; when no entry matches, FindIndex gives -1 and
            // Math.Max falls back to 0. Example: stored id 12 and the fourth entry has data "12",
            // so index 3 is selected.
            if (this.itemComboBox.SelectedIndex != 0) {
                int itemId = Helpers.GetArg<int>(this.command, StringTable.GetString298(), 0);
                int index  = this.getItems().FindIndex(item => Helpers.ParseIntOrDefault(item.data, 0) == itemId);
                this.itemComboBox.SelectedIndex = Math.Max(index, 0);
            }
        }

        //========================================
        // ダイアログオープン
        //========================================
        public GameMapEventCommand EditCommand(GameMapEventCommand command = null) {
            // A deep clone is edited so that cancelling leaves the caller's command untouched; a
            // null argument starts a fresh type 68 command.
            this.command = (command == null) ? new GameMapEventCommand { type = 68 } : Helpers.DeepCloneMessage(command);
            if (this.ShowDialog() == DialogResult.OK) {
                ControlExtensions.SaveControlValues(this, this.command, null);
                // The selected index is used directly on the data source list, which relies on the
                // list order matching the combo box order.
                NameData<string> nameData = this.getItems()[this.itemComboBox.SelectedIndex];
                Helpers.SetArg<string>(this.command, StringTable.ItemNameKey(), nameData.name);
                // The item's data string is parsed as the id that initializeForm later reads back
                // under the same key.
                Helpers.SetArg<int>(this.command, StringTable.GetString298(), int.Parse(nameData.data));
                return this.command;
            }
            // Null tells the caller the dialog was cancelled.
            return null;
        }

        //========================================
        // アイテム一覧取得
        //========================================
        private List<NameData<string>> getItems() {
            // Returns the list that Populate bound to the item combo box; both initializeForm and
            // EditCommand index into it.
            return (List<NameData<string>>)this.itemComboBox.DataSource;
        }

        //========================================
        // 各コンボボックスの項目を更新
        //========================================
        private void initComboBoxes() {
            // Refills the variable combo from the current project variables; it is called again
            // after the variable editor closes.
            ControlExtensions.FillComboBoxKeepIndex<GameVariable>(this.numberComboBox, Project.instance.ProjectData.variables.Select(x => new NameData<GameVariable>(x.name, x)), true);
            // Each bound is capped at the last variable index. Example: 5 entries give a maximum
            // of 4.
            this.numberTextBox1.Maximum = this.numberComboBox.Items.Count - 1;
            this.numberTextBox2.Maximum = this.numberComboBox.Items.Count - 1;
        }

        //========================================
        // フォーム更新
        //========================================
        private void updateForm() {
            // The variable radio enables only the combo box, and the range radio enables only the
            // two numeric inputs.
            this.numberComboBox.Enabled = this.numberRadioButton1.Checked;
            this.numberTextBox1.Enabled = this.numberTextBox2.Enabled = this.numberRadioButton2.Checked;
        }

        //----------------------------------------
        // OK/Cancelボタン押下
        //----------------------------------------
        private void okButton_Click(object sender, EventArgs e) {
            // Applies the lower ≤ upper rule once more before closing, by raising the upper value.
            if (this.numberTextBox1.Value > this.numberTextBox2.Value) {
                this.numberTextBox2.Value = this.numberTextBox1.Value;
            }
            this.DialogResult = DialogResult.OK;
        }

        //----------------------------------------
        // 変数編集ボタン押下
        //----------------------------------------
        private void openVariableEditorButton_Click(object sender, EventArgs e) {
            // After the editor closes, the lists and maxima are rebuilt so that added or removed
            // variables are reflected.
            new SetVariableDialog().ShowForScope(default(LoginStatus));
            this.initComboBoxes();
        }

        //----------------------------------------
        // ラジオボタンチェック状態変更
        //----------------------------------------
        private void radioButton_CheckedChanged(object sender, EventArgs e) {
            this.updateForm();
        }

        //----------------------------------------
        // 選択アイテム下限値変更
        //----------------------------------------
        private void itemNumberTextBox1_ValueChanged(object sender, EventArgs e) {
            // Raising the lower value above the upper pushes the upper value up to match. Example:
            // upper 3 and lower set to 5 gives upper 5. The handler this triggers then finds its
            // condition false, so there is no loop.
            if (this.numberTextBox1.Value > this.numberTextBox2.Value) {
                this.numberTextBox2.Value = this.numberTextBox1.Value;
            }
        }

        //----------------------------------------
        // 選択アイテム上限値変更
        //----------------------------------------
        private void itemNumberTextBox2_ValueChanged(object sender, EventArgs e) {
            // Lowering the upper value below the lower pulls the lower value down to match.
            if (this.numberTextBox2.Value < this.numberTextBox1.Value) {
                this.numberTextBox1.Value = this.numberTextBox2.Value;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_SelectItem));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.numberGroupBox = new System.Windows.Forms.GroupBox();
            this.openVariableEditorButton = new System.Windows.Forms.Button();
            this.numberLabel = new System.Windows.Forms.Label();
            this.numberTextBox2 = new NumericInput();
            this.numberTextBox1 = new NumericInput();
            this.numberComboBox = new System.Windows.Forms.ComboBox();
            this.numberRadioButton2 = new System.Windows.Forms.RadioButton();
            this.numberRadioButton1 = new System.Windows.Forms.RadioButton();
            this.itemGroupBox = new System.Windows.Forms.GroupBox();
            this.itemComboBox = new DelimitedComboBox();
            this.itemLabel = new System.Windows.Forms.Label();
            this.noteGroupBox = new System.Windows.Forms.GroupBox();
            this.noteLabel = new System.Windows.Forms.Label();
            this.numberGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberTextBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberTextBox1)).BeginInit();
            this.itemGroupBox.SuspendLayout();
            this.noteGroupBox.SuspendLayout();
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
            // numberGroupBox
            //
            resources.ApplyResources(this.numberGroupBox, StringTable.GroupBoxName());
            this.numberGroupBox.Controls.Add(this.openVariableEditorButton);
            this.numberGroupBox.Controls.Add(this.numberLabel);
            this.numberGroupBox.Controls.Add(this.numberTextBox2);
            this.numberGroupBox.Controls.Add(this.numberTextBox1);
            this.numberGroupBox.Controls.Add(this.numberComboBox);
            this.numberGroupBox.Controls.Add(this.numberRadioButton2);
            this.numberGroupBox.Controls.Add(this.numberRadioButton1);
            this.numberGroupBox.Name = StringTable.GroupBoxName();
            this.numberGroupBox.TabStop = false;
            //
            // openVariableEditorButton
            //
            resources.ApplyResources(this.openVariableEditorButton, StringTable.EditVariableButtonName());
            this.openVariableEditorButton.Name = StringTable.EditVariableButtonName();
            this.openVariableEditorButton.UseVisualStyleBackColor = true;
            this.openVariableEditorButton.Click += new System.EventHandler(this.openVariableEditorButton_Click);
            //
            // numberLabel
            //
            resources.ApplyResources(this.numberLabel, StringTable.IntensityLabelName());
            this.numberLabel.Name = StringTable.IntensityLabelName();
            //
            // numberTextBox2
            //
            resources.ApplyResources(this.numberTextBox2, StringTable.GetString179());
            this.numberTextBox2.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numberTextBox2.Name = StringTable.GetString179();
            this.numberTextBox2.Tag = StringTable.GetString179();
            this.numberTextBox2.ValueChanged += new System.EventHandler(this.itemNumberTextBox2_ValueChanged);
            //
            // numberTextBox1
            //
            resources.ApplyResources(this.numberTextBox1, StringTable.GetString180());
            this.numberTextBox1.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numberTextBox1.Name = StringTable.GetString180();
            this.numberTextBox1.Tag = StringTable.GetString180();
            this.numberTextBox1.ValueChanged += new System.EventHandler(this.itemNumberTextBox1_ValueChanged);
            //
            // numberComboBox
            //
            resources.ApplyResources(this.numberComboBox, StringTable.GetString130());
            this.numberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.numberComboBox.FormattingEnabled = true;
            this.numberComboBox.Name = StringTable.GetString130();
            this.numberComboBox.Tag = StringTable.GetString178();
            //
            // numberRadioButton2
            //
            resources.ApplyResources(this.numberRadioButton2, StringTable.RangeRadioButtonName());
            this.numberRadioButton2.Name = StringTable.RangeRadioButtonName();
            this.numberRadioButton2.Tag = StringTable.RangeRadioButtonTag();
            this.numberRadioButton2.UseVisualStyleBackColor = true;
            this.numberRadioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            //
            // numberRadioButton1
            //
            resources.ApplyResources(this.numberRadioButton1, StringTable.VariableRadioButtonName());
            this.numberRadioButton1.Checked = true;
            this.numberRadioButton1.Name = StringTable.VariableRadioButtonName();
            this.numberRadioButton1.TabStop = true;
            this.numberRadioButton1.Tag = StringTable.VariableRadioButtonTag();
            this.numberRadioButton1.UseVisualStyleBackColor = true;
            this.numberRadioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            //
            // itemGroupBox
            //
            resources.ApplyResources(this.itemGroupBox, StringTable.ItemGroupBoxName());
            this.itemGroupBox.Controls.Add(this.itemComboBox);
            this.itemGroupBox.Controls.Add(this.itemLabel);
            this.itemGroupBox.Name = StringTable.ItemGroupBoxName();
            this.itemGroupBox.TabStop = false;
            //
            // itemComboBox
            //
            resources.ApplyResources(this.itemComboBox, StringTable.GetString298());
            this.itemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.itemComboBox.FormattingEnabled = true;
            this.itemComboBox.Items.AddRange(new object[] {
                resources.GetString(StringTable.ItemComboItem0()),
                resources.GetString(StringTable.ItemComboItem1()),
                resources.GetString(StringTable.ItemComboItem2()),
                resources.GetString(StringTable.ItemComboItem3()),
                resources.GetString(StringTable.ItemComboItem4()),
                resources.GetString(StringTable.ItemComboItem5()),
                resources.GetString(StringTable.ItemComboItem6()),
                resources.GetString(StringTable.ItemComboItem7()),
                resources.GetString(StringTable.ItemComboItem8()),
                resources.GetString(StringTable.ItemComboItem9()),
                resources.GetString(StringTable.ItemComboItem10()),
                resources.GetString(StringTable.ItemComboItem11()),
                resources.GetString(StringTable.ItemComboItem12()),
                resources.GetString(StringTable.ItemComboItem13()),
                resources.GetString(StringTable.ItemComboItem14()),
                resources.GetString(StringTable.ItemComboItem15()),
                resources.GetString(StringTable.ItemComboItem16())});
            this.itemComboBox.Name = StringTable.GetString298();
            this.itemComboBox.Tag = StringTable.GetString298();
            //
            // itemLabel
            //
            resources.ApplyResources(this.itemLabel, StringTable.DurationLabelName());
            this.itemLabel.Name = StringTable.DurationLabelName();
            //
            // noteGroupBox
            //
            resources.ApplyResources(this.noteGroupBox, StringTable.NoteGroupBoxName());
            this.noteGroupBox.Controls.Add(this.noteLabel);
            this.noteGroupBox.Name = StringTable.NoteGroupBoxName();
            this.noteGroupBox.TabStop = false;
            //
            // noteLabel
            //
            resources.ApplyResources(this.noteLabel, StringTable.ScaleLabelName());
            this.noteLabel.Name = StringTable.ScaleLabelName();
            //
            // EventCommandDialog_SelectItem
            //
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.noteGroupBox);
            this.Controls.Add(this.itemGroupBox);
            this.Controls.Add(this.numberGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.SelectItemFormName();
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.initializeForm);
            this.numberGroupBox.ResumeLayout(false);
            this.numberGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberTextBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberTextBox1)).EndInit();
            this.itemGroupBox.ResumeLayout(false);
            this.itemGroupBox.PerformLayout();
            this.noteGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
