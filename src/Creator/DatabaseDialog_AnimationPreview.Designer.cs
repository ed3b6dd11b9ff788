namespace Creator
{
    partial class DatabaseDialog_AnimationPreview
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.aniImgPreview = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbRDown = new System.Windows.Forms.RadioButton();
            this.rbLDown = new System.Windows.Forms.RadioButton();
            this.rbRUp = new System.Windows.Forms.RadioButton();
            this.rbLup = new System.Windows.Forms.RadioButton();
            this.rbDown = new System.Windows.Forms.RadioButton();
            this.rbUp = new System.Windows.Forms.RadioButton();
            this.rbRight = new System.Windows.Forms.RadioButton();
            this.rbLeft = new System.Windows.Forms.RadioButton();
            this.siCharacter = new Creator.Components.SpritePictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnPlay = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.aniImgPreview)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.siCharacter)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // aniImgPreview
            // 
            this.aniImgPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aniImgPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aniImgPreview.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.aniImgPreview.Location = new System.Drawing.Point(3, 17);
            this.aniImgPreview.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.aniImgPreview.Name = "aniImgPreview";
            this.aniImgPreview.Size = new System.Drawing.Size(640, 430);
            this.aniImgPreview.TabIndex = 22;
            this.aniImgPreview.TabStop = false;
            this.aniImgPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.aniImgPreview_Paint);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnPlay);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.siCharacter);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(154, 450);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbRDown);
            this.groupBox3.Controls.Add(this.rbLDown);
            this.groupBox3.Controls.Add(this.rbRUp);
            this.groupBox3.Controls.Add(this.rbLup);
            this.groupBox3.Controls.Add(this.rbDown);
            this.groupBox3.Controls.Add(this.rbUp);
            this.groupBox3.Controls.Add(this.rbRight);
            this.groupBox3.Controls.Add(this.rbLeft);
            this.groupBox3.Location = new System.Drawing.Point(12, 157);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(136, 100);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Dir";
            // 
            // rbRDown
            // 
            this.rbRDown.AutoSize = true;
            this.rbRDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbRDown.Location = new System.Drawing.Point(85, 70);
            this.rbRDown.Name = "rbRDown";
            this.rbRDown.Size = new System.Drawing.Size(14, 13);
            this.rbRDown.TabIndex = 25;
            this.rbRDown.TabStop = true;
            this.rbRDown.UseVisualStyleBackColor = true;
            // 
            // rbLDown
            // 
            this.rbLDown.AutoSize = true;
            this.rbLDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbLDown.Location = new System.Drawing.Point(37, 70);
            this.rbLDown.Name = "rbLDown";
            this.rbLDown.Size = new System.Drawing.Size(14, 13);
            this.rbLDown.TabIndex = 24;
            this.rbLDown.TabStop = true;
            this.rbLDown.UseVisualStyleBackColor = true;
            // 
            // rbRUp
            // 
            this.rbRUp.AutoSize = true;
            this.rbRUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbRUp.Location = new System.Drawing.Point(85, 25);
            this.rbRUp.Name = "rbRUp";
            this.rbRUp.Size = new System.Drawing.Size(14, 13);
            this.rbRUp.TabIndex = 23;
            this.rbRUp.TabStop = true;
            this.rbRUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbRUp.UseVisualStyleBackColor = true;
            // 
            // rbLup
            // 
            this.rbLup.AutoSize = true;
            this.rbLup.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbLup.Location = new System.Drawing.Point(37, 25);
            this.rbLup.Name = "rbLup";
            this.rbLup.Size = new System.Drawing.Size(14, 13);
            this.rbLup.TabIndex = 22;
            this.rbLup.TabStop = true;
            this.rbLup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbLup.UseVisualStyleBackColor = true;
            // 
            // rbDown
            // 
            this.rbDown.AutoSize = true;
            this.rbDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbDown.Location = new System.Drawing.Point(61, 70);
            this.rbDown.Name = "rbDown";
            this.rbDown.Size = new System.Drawing.Size(14, 13);
            this.rbDown.TabIndex = 21;
            this.rbDown.TabStop = true;
            this.rbDown.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.rbDown.UseVisualStyleBackColor = true;
            // 
            // rbUp
            // 
            this.rbUp.AutoSize = true;
            this.rbUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbUp.Location = new System.Drawing.Point(61, 25);
            this.rbUp.Name = "rbUp";
            this.rbUp.Size = new System.Drawing.Size(14, 13);
            this.rbUp.TabIndex = 20;
            this.rbUp.TabStop = true;
            this.rbUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbUp.UseVisualStyleBackColor = true;
            // 
            // rbRight
            // 
            this.rbRight.AutoSize = true;
            this.rbRight.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbRight.Location = new System.Drawing.Point(85, 47);
            this.rbRight.Name = "rbRight";
            this.rbRight.Size = new System.Drawing.Size(14, 13);
            this.rbRight.TabIndex = 19;
            this.rbRight.TabStop = true;
            this.rbRight.UseVisualStyleBackColor = true;
            // 
            // rbLeft
            // 
            this.rbLeft.AutoSize = true;
            this.rbLeft.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbLeft.Location = new System.Drawing.Point(37, 47);
            this.rbLeft.Name = "rbLeft";
            this.rbLeft.Size = new System.Drawing.Size(14, 13);
            this.rbLeft.TabIndex = 18;
            this.rbLeft.TabStop = true;
            this.rbLeft.UseVisualStyleBackColor = true;
            // 
            // siCharacter
            // 
            this.siCharacter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.siCharacter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.siCharacter.Location = new System.Drawing.Point(12, 35);
            this.siCharacter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.siCharacter.Name = "siCharacter";
            this.siCharacter.Size = new System.Drawing.Size(136, 117);
            this.siCharacter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.siCharacter.TabIndex = 17;
            this.siCharacter.TabStop = false;
            this.siCharacter.DoubleClick += new System.EventHandler(this.siCharacter_DoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(9, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 12);
            this.label2.TabIndex = 16;
            this.label2.Text = "Character";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.aniImgPreview);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(154, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(646, 450);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            this.groupBox2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.aniImgPreview_PreviewKeyDown);
            // 
            // btnPlay
            // 
            this.btnPlay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnPlay.Location = new System.Drawing.Point(7, 263);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(144, 23);
            this.btnPlay.TabIndex = 20;
            this.btnPlay.Text = "Play";
            this.btnPlay.UseVisualStyleBackColor = true;
            // 
            // DatabaseDialog_AnimationPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "DatabaseDialog_AnimationPreview";
            this.Text = "DatabaseDialog_AnimationPreview";
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.aniImgPreview_PreviewKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.aniImgPreview)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.siCharacter)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox aniImgPreview;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private Creator.Components.SpritePictureBox siCharacter;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbLeft;
        private System.Windows.Forms.RadioButton rbRUp;
        private System.Windows.Forms.RadioButton rbLup;
        private System.Windows.Forms.RadioButton rbDown;
        private System.Windows.Forms.RadioButton rbUp;
        private System.Windows.Forms.RadioButton rbRight;
        private System.Windows.Forms.RadioButton rbRDown;
        private System.Windows.Forms.RadioButton rbLDown;
        private System.Windows.Forms.Button btnPlay;
    }
}
