using Localization;

namespace Dialogs
{
    partial class PlaybackForm
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.testPicture = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.countSwitchGroup = new System.Windows.Forms.GroupBox();
            this.switchRotateUnitRightTop = new System.Windows.Forms.RadioButton();
            this.switchRotateUnitBottomRight = new System.Windows.Forms.RadioButton();
            this.switchRotateUnitLeftTop = new System.Windows.Forms.RadioButton();
            this.switchRotateUnitLeftBottom = new System.Windows.Forms.RadioButton();
            this.switchRotateUnitRight = new System.Windows.Forms.RadioButton();
            this.switchRotateUnitLeft = new System.Windows.Forms.RadioButton();
            this.switchRotateUnitTop = new System.Windows.Forms.RadioButton();
            this.switchRotateUnitBottom = new System.Windows.Forms.RadioButton();
            this.countPath = new App.Sheets.Translation.CenteredPictureBox();
            this.labelPath = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.toolStripActionButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.testPicture)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.countSwitchGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.countPath)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // testPicture
            // 
            this.testPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.testPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testPicture.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.testPicture.Location = new System.Drawing.Point(3, 17);
            this.testPicture.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.testPicture.Name = StringTable.TestPictureName();
            this.testPicture.Size = new System.Drawing.Size(640, 430);
            this.testPicture.TabIndex = 22;
            this.testPicture.TabStop = false;
            this.testPicture.Paint += new System.Windows.Forms.PaintEventHandler(this.TestPicture_Paint);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.toolStripActionButton);
            this.groupBox1.Controls.Add(this.countSwitchGroup);
            this.groupBox1.Controls.Add(this.countPath);
            this.groupBox1.Controls.Add(this.labelPath);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = StringTable.GroupBoxName();
            this.groupBox1.Size = new System.Drawing.Size(154, 450);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = StringTable.GroupBoxName();
            // 
            // countSwitchGroup
            // 
            this.countSwitchGroup.Controls.Add(this.switchRotateUnitRightTop);
            this.countSwitchGroup.Controls.Add(this.switchRotateUnitBottomRight);
            this.countSwitchGroup.Controls.Add(this.switchRotateUnitLeftTop);
            this.countSwitchGroup.Controls.Add(this.switchRotateUnitLeftBottom);
            this.countSwitchGroup.Controls.Add(this.switchRotateUnitRight);
            this.countSwitchGroup.Controls.Add(this.switchRotateUnitLeft);
            this.countSwitchGroup.Controls.Add(this.switchRotateUnitTop);
            this.countSwitchGroup.Controls.Add(this.switchRotateUnitBottom);
            this.countSwitchGroup.Location = new System.Drawing.Point(12, 157);
            this.countSwitchGroup.Name = StringTable.CountSwitchGroupName();
            this.countSwitchGroup.Size = new System.Drawing.Size(136, 100);
            this.countSwitchGroup.TabIndex = 19;
            this.countSwitchGroup.TabStop = false;
            this.countSwitchGroup.Text = StringTable.DirectionText();
            // 
            // switchRotateUnitRightTop
            // 
            this.switchRotateUnitRightTop.AutoSize = true;
            this.switchRotateUnitRightTop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.switchRotateUnitRightTop.Location = new System.Drawing.Point(85, 70);
            this.switchRotateUnitRightTop.Name = StringTable.RightTopRadioName();
            this.switchRotateUnitRightTop.Size = new System.Drawing.Size(14, 13);
            this.switchRotateUnitRightTop.TabIndex = 25;
            this.switchRotateUnitRightTop.TabStop = true;
            this.switchRotateUnitRightTop.UseVisualStyleBackColor = true;
            // 
            // switchRotateUnitBottomRight
            // 
            this.switchRotateUnitBottomRight.AutoSize = true;
            this.switchRotateUnitBottomRight.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.switchRotateUnitBottomRight.Location = new System.Drawing.Point(37, 70);
            this.switchRotateUnitBottomRight.Name = StringTable.BottomRightRadioName();
            this.switchRotateUnitBottomRight.Size = new System.Drawing.Size(14, 13);
            this.switchRotateUnitBottomRight.TabIndex = 24;
            this.switchRotateUnitBottomRight.TabStop = true;
            this.switchRotateUnitBottomRight.UseVisualStyleBackColor = true;
            // 
            // switchRotateUnitLeftTop
            // 
            this.switchRotateUnitLeftTop.AutoSize = true;
            this.switchRotateUnitLeftTop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.switchRotateUnitLeftTop.Location = new System.Drawing.Point(85, 25);
            this.switchRotateUnitLeftTop.Name = StringTable.LeftTopRadioName();
            this.switchRotateUnitLeftTop.Size = new System.Drawing.Size(14, 13);
            this.switchRotateUnitLeftTop.TabIndex = 23;
            this.switchRotateUnitLeftTop.TabStop = true;
            this.switchRotateUnitLeftTop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.switchRotateUnitLeftTop.UseVisualStyleBackColor = true;
            // 
            // switchRotateUnitLeftBottom
            // 
            this.switchRotateUnitLeftBottom.AutoSize = true;
            this.switchRotateUnitLeftBottom.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.switchRotateUnitLeftBottom.Location = new System.Drawing.Point(37, 25);
            this.switchRotateUnitLeftBottom.Name = StringTable.LeftBottomRadioName();
            this.switchRotateUnitLeftBottom.Size = new System.Drawing.Size(14, 13);
            this.switchRotateUnitLeftBottom.TabIndex = 22;
            this.switchRotateUnitLeftBottom.TabStop = true;
            this.switchRotateUnitLeftBottom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.switchRotateUnitLeftBottom.UseVisualStyleBackColor = true;
            // 
            // switchRotateUnitRight
            // 
            this.switchRotateUnitRight.AutoSize = true;
            this.switchRotateUnitRight.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.switchRotateUnitRight.Location = new System.Drawing.Point(61, 70);
            this.switchRotateUnitRight.Name = StringTable.RightRadioName();
            this.switchRotateUnitRight.Size = new System.Drawing.Size(14, 13);
            this.switchRotateUnitRight.TabIndex = 21;
            this.switchRotateUnitRight.TabStop = true;
            this.switchRotateUnitRight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.switchRotateUnitRight.UseVisualStyleBackColor = true;
            // 
            // switchRotateUnitLeft
            // 
            this.switchRotateUnitLeft.AutoSize = true;
            this.switchRotateUnitLeft.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.switchRotateUnitLeft.Location = new System.Drawing.Point(61, 25);
            this.switchRotateUnitLeft.Name = StringTable.LeftRadioName();
            this.switchRotateUnitLeft.Size = new System.Drawing.Size(14, 13);
            this.switchRotateUnitLeft.TabIndex = 20;
            this.switchRotateUnitLeft.TabStop = true;
            this.switchRotateUnitLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.switchRotateUnitLeft.UseVisualStyleBackColor = true;
            // 
            // switchRotateUnitTop
            // 
            this.switchRotateUnitTop.AutoSize = true;
            this.switchRotateUnitTop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.switchRotateUnitTop.Location = new System.Drawing.Point(85, 47);
            this.switchRotateUnitTop.Name = StringTable.TopRadioName();
            this.switchRotateUnitTop.Size = new System.Drawing.Size(14, 13);
            this.switchRotateUnitTop.TabIndex = 19;
            this.switchRotateUnitTop.TabStop = true;
            this.switchRotateUnitTop.UseVisualStyleBackColor = true;
            // 
            // switchRotateUnitBottom
            // 
            this.switchRotateUnitBottom.AutoSize = true;
            this.switchRotateUnitBottom.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.switchRotateUnitBottom.Location = new System.Drawing.Point(37, 47);
            this.switchRotateUnitBottom.Name = StringTable.BottomRadioName();
            this.switchRotateUnitBottom.Size = new System.Drawing.Size(14, 13);
            this.switchRotateUnitBottom.TabIndex = 18;
            this.switchRotateUnitBottom.TabStop = true;
            this.switchRotateUnitBottom.UseVisualStyleBackColor = true;
            // 
            // countPath
            // 
            this.countPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.countPath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.countPath.Location = new System.Drawing.Point(12, 35);
            this.countPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.countPath.Name = StringTable.CountPathName();
            this.countPath.Size = new System.Drawing.Size(136, 117);
            this.countPath.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.countPath.TabIndex = 17;
            this.countPath.TabStop = false;
            this.countPath.DoubleClick += new System.EventHandler(this.CountPath_DoubleClick);
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPath.Location = new System.Drawing.Point(9, 19);
            this.labelPath.Name = StringTable.DurationLabelName();
            this.labelPath.Size = new System.Drawing.Size(60, 12);
            this.labelPath.TabIndex = 16;
            this.labelPath.Text = StringTable.UnitLabelText();
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.testPicture);
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox8.Location = new System.Drawing.Point(154, 0);
            this.groupBox8.Name = StringTable.AnimationGroupName();
            this.groupBox8.Size = new System.Drawing.Size(646, 450);
            this.groupBox8.TabIndex = 24;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = StringTable.AnimationGroupName();
            this.groupBox8.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Dialog_PreviewKeyDown);
            // 
            // toolStripActionButton
            // 
            this.toolStripActionButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toolStripActionButton.Location = new System.Drawing.Point(7, 263);
            this.toolStripActionButton.Name = StringTable.ActionButtonName();
            this.toolStripActionButton.Size = new System.Drawing.Size(144, 23);
            this.toolStripActionButton.TabIndex = 20;
            this.toolStripActionButton.Text = StringTable.Start();
            this.toolStripActionButton.UseVisualStyleBackColor = true;
            // 
            // PlaybackForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox1);
            this.Name = StringTable.PlaybackFormName();
            this.Text = StringTable.PlaybackFormName();
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Dialog_PreviewKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.testPicture)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.countSwitchGroup.ResumeLayout(false);
            this.countSwitchGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.countPath)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.PictureBox testPicture;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox countSwitchGroup;
        private System.Windows.Forms.RadioButton switchRotateUnitBottomRight;
        private System.Windows.Forms.RadioButton switchRotateUnitLeftBottom;
        private System.Windows.Forms.RadioButton switchRotateUnitRight;
        private System.Windows.Forms.RadioButton switchRotateUnitLeftTop;
        private System.Windows.Forms.RadioButton switchRotateUnitRightTop;
        private System.Windows.Forms.RadioButton switchRotateUnitBottom;
        private System.Windows.Forms.RadioButton switchRotateUnitTop;
        private System.Windows.Forms.RadioButton switchRotateUnitLeft;
        private App.Sheets.Translation.CenteredPictureBox countPath;
        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button toolStripActionButton;
    }
}
