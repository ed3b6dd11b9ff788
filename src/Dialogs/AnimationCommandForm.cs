/*
 * Lets the user choose a range of animation commands, or shows a list of the selected pattern
 * indices when several are chosen, and edit shared command values in the right-hand property grid.
 * The left-hand grid holds one boolean flag per property and decides which rows of the right-hand
 * grid are visible. OnCommandSelectionChanged must run before the dialog is used, because it
 * creates commandWrapper and commandFlags, which the flag handlers read. Visibility is changed by
 * writing into the BrowsableAttribute of each property descriptor obtained for the
 * TGameAnimationCommandWrapper type, and closing the form sets every one of them back to visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Actions;
using App.Sheets.Translation;
using Creator.Components.Wrappers;
using GameData;
using Localization;

namespace Dialogs
{
    public class AnimationCommandForm:System.Windows.Forms.Form
    {
        /// <summary>
        /// Upper bound for both range inputs, used by CommandValueControl; it is zero until
        /// OnCommandSelectionChanged assigns it.
        /// </summary>
        int gameAnimationCommandLength;
        /// <summary>
        /// Values edited in the right-hand grid; it is rebuilt only when the selected resource is
        /// an Animation, so otherwise it keeps its earlier value, or null on first use.
        /// </summary>
        public TGameAnimationCommandWrapper commandWrapper;
        /// <summary>
        /// One boolean per property shown in the left-hand grid; ChangeFlagToAll writes every
        /// public property of it by reflection.
        /// </summary>
        public TGameAnimationCommandWrapperIs commandFlags;
        private System.ComponentModel.IContainer components = null;
        private PropertyGrid animationCommandPropertyGrid;
        private PropertyGrid animationCommonPropertyGrid;
        private Button cancelButton;
        private Button okButton;
        private Label label2;
        private NumericInput setStartCommandNumeric;
        private NumericInput setEndCommandNumeric;
        private Label label4;
        private CheckBox allChangeCheckBox;
        private Label showSelectPatternLabel;

        /// <summary>
        /// 開始コマンド
        /// </summary>
        public int commandStart => (int) setStartCommandNumeric.Value;
        /// <summary>
        /// 終了コマンド
        /// </summary>
        public int commandEnd => (int) setEndCommandNumeric.Value;
        /// <summary>
        /// Hooking FormClosing here means the Browsable changes made while the dialog is open are
        /// undone whenever it closes.
        /// </summary>
        public AnimationCommandForm()
        {
            this.InitializeComponent();
            FormClosing += fourm_FormClosing;
        }
        /// <summary>
        /// プロパティグリッドを初期化する
        /// </summary>
        public void OnCommandSelectionChanged(EntityListControl resourcesComboBox, GameProject gameProject, int gameAnimcomCommandLength, DataBoundListView listView)
        {
            // With two or more rows selected, the range inputs are hidden and the label lists the
            // indices instead; for indices 2, 5 and 7 the text starts with "2", and 5 and 7 are
            // then appended through the Global.COMMA_CUT format.
            if (listView.SelectedIndices.Count >= 2)
            {
                setStartCommandNumeric.Visible = false;
                setEndCommandNumeric.Visible = false;
                label4.Visible = false;
                showSelectPatternLabel.Visible = true;
                var selectByInt = new System.Text.StringBuilder();
                selectByInt.Append(listView.SelectedIndices[0]);
                for (int i = 1; i < listView.SelectedIndices.Count; i++)
                {
                    selectByInt.AppendFormat(Global.COMMA_CUT, listView.SelectedIndices[i]);
                }
                showSelectPatternLabel.Text = selectByInt.ToString();
            }
            else
            {
                setStartCommandNumeric.Visible = true;
                setEndCommandNumeric.Visible = true;
                label4.Visible = true;
                showSelectPatternLabel.Visible = false;
            }
            // The length is stored before the end value is set, because setting Value raises
            // ValueChanged and CommandValueControl clamps against this field; if the order were
            // reversed, the clamp would use the previous length.
            gameAnimationCommandLength = gameAnimcomCommandLength;
            setEndCommandNumeric.Value = gameAnimcomCommandLength;
            //リソースの選択が変わったらプロパティを変更する
            var selectResources = resourcesComboBox.SelectedValue as Animation;
            if (selectResources != null)
            {
                // New commands start with both colors at UInt32.MaxValue, all scales and lifetime
                // at 1, collisionAnimationID at -1 and collisionRadius at 16.
                AnimationCommand animationCommand = new AnimationCommand(){ 
                     startColor = UInt32.MaxValue, endColor = UInt32.MaxValue, startScaleX = 1F, startScaleY = 1F,
                     endScaleX = 1F, endScaleY = 1F, lifetime = 1F, collisionAnimationID = -1, collisionRadius = 16F };
                animationCommonPropertyGrid.SelectedObject = commandWrapper = new TGameAnimationCommandWrapper(gameProject, selectResources, animationCommand);
            }
            
            // The flags object is new on each call, so the left-hand grid starts from the type's
            // default flag values; the right-hand grid's visibility is not reapplied until a flag
            // changes.
            animationCommandPropertyGrid.SelectedObject = commandFlags = new TGameAnimationCommandWrapperIs();


        }
        /// <summary>
        /// ダイアログを返す
        /// </summary>
        void okButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// コマンドの値を調整する
        /// </summary>
        private void CommandValueControl(object sender, EventArgs e)
        {
            // Both inputs are clamped to 0 through gameAnimationCommandLength; with a length of 10
            // and a start of 15, start becomes 10. Each assignment raises ValueChanged again, and
            // the re-entered call finds the value already in range.
            if (setStartCommandNumeric.Value <= decimal.Zero)
            {
                setStartCommandNumeric.Value = decimal.Zero;
            }

            if (setStartCommandNumeric.Value >= gameAnimationCommandLength)
            {
                setStartCommandNumeric.Value = gameAnimationCommandLength;
            }

            if (setEndCommandNumeric.Value <= decimal.Zero)
            {
                setEndCommandNumeric.Value = decimal.Zero;
            }

            if (setEndCommandNumeric.Value >= gameAnimationCommandLength)
            {
                setEndCommandNumeric.Value = gameAnimationCommandLength;
            }
        }
        /// <summary>
        /// 変更フラグを全て切り替える
        /// </summary>
        private void ChangeFlagToAll(object sender, EventArgs e)
        {
            // Every public property of commandFlags receives the checkbox state, so each of them
            // has to be a writable bool.
            if (allChangeCheckBox.Checked)
            {
                foreach (var getChangeFlag in commandFlags.GetType().GetProperties())
                {
                    getChangeFlag.SetValue(commandFlags, true);
                }
            }
            else
            {
                foreach (var getChangeFlag in commandFlags.GetType().GetProperties())
                {
                    getChangeFlag.SetValue(commandFlags, false);
                }
            }
            // The flags grid is refreshed first so its checkboxes show the new values, and then
            // visibility is reapplied to the right-hand grid.
            animationCommandPropertyGrid.Refresh();
            SetAllChangeFlag();
        }

        /// <summary>
        /// 表示するプロパティを選ぶ
        /// </summary>
        private void onPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // Any edit in the flags grid reapplies every visibility flag, not only the one that
            // was changed.
            SetAllChangeFlag();
        }
        /// <summary>
        /// 表示フラグの判定
        /// </summary>
        private void SetAllChangeFlag()
        {
            // The time row is looked up by a localized name from StringTable and the others by
            // wrapper constants; each name must match a property of TGameAnimationCommandWrapper,
            // or the collection returns null and the attribute lookup fails.
            SetShowFlag(StringTable.GetString227(), commandFlags.isTime);
            SetShowFlag(TGameAnimationCommandWrapper.IsActionName, commandFlags.isActionName);
            SetShowFlag(TGameAnimationCommandWrapper.IsPlaySE, commandFlags.isPlaySE);
            SetShowFlag(TGameAnimationCommandWrapper.IsStartColor, commandFlags.isStartColor);
            SetShowFlag(TGameAnimationCommandWrapper.IsStartAlpha, commandFlags.isStartAlpha);
            SetShowFlag(TGameAnimationCommandWrapper.IsEndColor, commandFlags.isEndColor);
            SetShowFlag(TGameAnimationCommandWrapper.IsEndAlpha, commandFlags.isEndAlpha);
            SetShowFlag(TGameAnimationCommandWrapper.IsMoveSpeed, commandFlags.isMoveSpeed);
            SetShowFlag(TGameAnimationCommandWrapper.IsGravity, commandFlags.isGravity);
            SetShowFlag(TGameAnimationCommandWrapper.IsStartDirOffset, commandFlags.isStartDirOffset);
            SetShowFlag(TGameAnimationCommandWrapper.IsStartOffset, commandFlags.isStartOffset);
            SetShowFlag(TGameAnimationCommandWrapper.IsRandomOffset, commandFlags.isRandomOffset);
            SetShowFlag(TGameAnimationCommandWrapper.IsCollisionOffset, commandFlags.isCollisionOffset);
            SetShowFlag(TGameAnimationCommandWrapper.IsCollisionRadius, commandFlags.isCollisionRadius);
            SetShowFlag(TGameAnimationCommandWrapper.IsDeleteOnCollision, commandFlags.isDeleteOnCollision);
            SetShowFlag(TGameAnimationCommandWrapper.IsMaxCollisions, commandFlags.isMaxCollisions);
            SetShowFlag(TGameAnimationCommandWrapper.IsCollisionAnimationId, commandFlags.isCollisionAnimationID);
            SetShowFlag(TGameAnimationCommandWrapper.IsCollisionWall, commandFlags.isCollisionWall);
            SetShowFlag(TGameAnimationCommandWrapper.IsRotationToDir, commandFlags.isRotationToDir);
            SetShowFlag(TGameAnimationCommandWrapper.IsRotationByFront, commandFlags.isRotationByFront);
            SetShowFlag(TGameAnimationCommandWrapper.IsPlayCommonEventID, commandFlags.isPlayCommonEventID);
            SetShowFlag(TGameAnimationCommandWrapper.IsLifetime, commandFlags.isLifetime);
            SetShowFlag(TGameAnimationCommandWrapper.IsStartScale, commandFlags.isStartScale);
            SetShowFlag(TGameAnimationCommandWrapper.IsEndScale, commandFlags.isEndScale);
            SetShowFlag(TGameAnimationCommandWrapper.IsIncludeSelf, commandFlags.isIncludeSelf);
            SetShowFlag(TGameAnimationCommandWrapper.IsIncludeSameTeam, commandFlags.isIncludeSameTeam);
            SetShowFlag(TGameAnimationCommandWrapper.IsIncludeEnemy, commandFlags.isIncludeEnemy);
            SetShowFlag(TGameAnimationCommandWrapper.IsFollowUnit, commandFlags.isFollowUnit);
            SetShowFlag(TGameAnimationCommandWrapper.IsSortingBack, commandFlags.isSortingBack);
            SetShowFlag(TGameAnimationCommandWrapper.IsTargetFlashColor, commandFlags.isTargetFlashColor);
            SetShowFlag(TGameAnimationCommandWrapper.IsTargetFlashTime, commandFlags.isTargetFlashTime);
            // The refresh makes the right-hand grid rebuild its rows with the new Browsable
            // values.
            animationCommonPropertyGrid.Refresh();
        }
        /// <summary>
        /// 表示を切り替える処理
        /// </summary>
        private void SetShowFlag(string name, bool check)
        {
            //表示非表示を変更するメソッド
            BrowsableAttribute attrBrowse = (BrowsableAttribute)TypeDescriptor.GetProperties(typeof(TGameAnimationCommandWrapper))[name].Attributes[typeof(BrowsableAttribute)];
            // The flag is written into the attribute instance found through the type's
            // descriptors, which is why the change reaches the grid without changing the wrapper
            // object itself.
            Global.BrowsableField.SetValue(attrBrowse, check);
        }
        /// <summary>
        /// 表示回復処理
        /// </summary>
        private void AllRefleshShow()
        {
            //全てのプロパティを強制的に表示する
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(typeof(TGameAnimationCommandWrapper));
            // Every descriptor of the type is set back to visible, whatever the flags were, so
            // later grids that show this type start with all rows.
            for (int i = 0; i < pdc.Count; i++)
            {
                //非表示を変更するフラグを摘出し、強制的に表示させる
                BrowsableAttribute attrBrowse = (BrowsableAttribute)pdc[i].Attributes[typeof(BrowsableAttribute)];
                Global.BrowsableField.SetValue(attrBrowse, true);
            }
        }
        /// <summary>
        /// Disposes the designer container when one exists, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both range inputs allow values up to 1000 and share the
        /// CommandValueControl handler, and only the flags grid raises onPropertyValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.animationCommandPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.animationCommonPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.allChangeCheckBox = new System.Windows.Forms.CheckBox();
            this.setEndCommandNumeric = new NumericInput();
            this.setStartCommandNumeric = new NumericInput();
            this.showSelectPatternLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.setEndCommandNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setStartCommandNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // animationCommandPropertyGrid
            // 
            this.animationCommandPropertyGrid.Location = new System.Drawing.Point(12, 61);
            this.animationCommandPropertyGrid.Name = "animationCommandPropertyGrid";
            this.animationCommandPropertyGrid.Size = new System.Drawing.Size(250, 386);
            this.animationCommandPropertyGrid.TabIndex = 0;
            this.animationCommandPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.onPropertyValueChanged);
            // 
            // animationCommonPropertyGrid
            // 
            this.animationCommonPropertyGrid.Location = new System.Drawing.Point(268, 61);
            this.animationCommonPropertyGrid.Name = "animationCommonPropertyGrid";
            this.animationCommonPropertyGrid.Size = new System.Drawing.Size(250, 386);
            this.animationCommonPropertyGrid.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cancelButton.Location = new System.Drawing.Point(268, 467);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(110, 26);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.okButton.Location = new System.Drawing.Point(151, 467);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(110, 26);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "Num   Start　＋　End";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(146, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(14, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "～";
            // 
            // allChangeCheckBox
            // 
            this.allChangeCheckBox.AutoSize = true;
            this.allChangeCheckBox.Location = new System.Drawing.Point(317, 28);
            this.allChangeCheckBox.Name = "allChangeCheckBox";
            this.allChangeCheckBox.Size = new System.Drawing.Size(86, 16);
            this.allChangeCheckBox.TabIndex = 9;
            this.allChangeCheckBox.Text = "全て表示する";
            this.allChangeCheckBox.UseVisualStyleBackColor = true;
            this.allChangeCheckBox.CheckedChanged += new System.EventHandler(this.ChangeFlagToAll);
            // 
            // setEndCommandNumeric
            // 
            this.setEndCommandNumeric.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.setEndCommandNumeric.Location = new System.Drawing.Point(175, 25);
            this.setEndCommandNumeric.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.setEndCommandNumeric.Name = "setEndCommandNumeric";
            this.setEndCommandNumeric.Size = new System.Drawing.Size(120, 21);
            this.setEndCommandNumeric.TabIndex = 8;
            this.setEndCommandNumeric.ValueChanged += new System.EventHandler(this.CommandValueControl);
            // 
            // setStartCommandNumeric
            // 
            this.setStartCommandNumeric.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.setStartCommandNumeric.Location = new System.Drawing.Point(10, 25);
            this.setStartCommandNumeric.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.setStartCommandNumeric.Name = "setStartCommandNumeric";
            this.setStartCommandNumeric.Size = new System.Drawing.Size(120, 21);
            this.setStartCommandNumeric.TabIndex = 6;
            this.setStartCommandNumeric.ValueChanged += new System.EventHandler(this.CommandValueControl);
            // 
            // showSelectPatternLabel
            // 
            this.showSelectPatternLabel.AutoSize = true;
            this.showSelectPatternLabel.Location = new System.Drawing.Point(12, 32);
            this.showSelectPatternLabel.Name = "showSelectPatternLabel";
            this.showSelectPatternLabel.Size = new System.Drawing.Size(81, 12);
            this.showSelectPatternLabel.TabIndex = 10;
            this.showSelectPatternLabel.Text = "選んだパターン";
            // 
            // AnimationCommandForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 504);
            this.Controls.Add(this.showSelectPatternLabel);
            this.Controls.Add(this.allChangeCheckBox);
            this.Controls.Add(this.setEndCommandNumeric);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.setStartCommandNumeric);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.animationCommonPropertyGrid);
            this.Controls.Add(this.animationCommandPropertyGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EditAnimationCommandForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EditAnimationCommandForm";
            ((System.ComponentModel.ISupportInitialize)(this.setEndCommandNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setStartCommandNumeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// 表示回復処理
        /// </summary>
        private void fourm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Restores full visibility on every close, whether by OK, Cancel or the window frame.
            AllRefleshShow();
        }
    }
}
