/*
 * Modal editor for a map event command (type 87 when new) whose only setting is a state picked by
 * two radio buttons tagged state=0 and state=1. Edit loads the command into the controls before
 * ShowDialog. On OK it saves the controls back and returns the command; cancel returns null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Sheets.Translation;
using GameData;

namespace Creator
{
    public class EventCommandDialog_ShowUI : Form
    {
        GameMapEventCommand data;
        IContainer components;
        Button _Ok;
        Button _Cancel;
        RadioButton radioButton_ShowHide;
        RadioButton radioButton_ModalHide;
        public EventCommandDialog_ShowUI()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Values are loaded here rather than in a Load handler, because the constructor has
        /// already built the controls.
        /// </summary>
        public GameMapEventCommand Edit(GameMapEventCommand data)
        {
            // 既存データを反映
            if (data == null)
            {
                // 新規データ作成
                this.data = new GameMapEventCommand();
                this.data.type = 87;
            }
            else
            {
                // 既存データコピー
                this.data = Helpers.DeepCloneMessage(data);
            }

            // 出力データ確定
            ControlExtensions.LoadControlValues(this, this.data, null);
            if (this.ShowDialog() == DialogResult.OK)
            {
                ControlExtensions.SaveControlValues(this, this.data, null);
                return this.data;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Setting DialogResult closes the modal form and makes ShowDialog in Edit return OK.
        /// </summary>
        private void _Ok_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCommandDialog_ShowUI));
            this._Cancel = new System.Windows.Forms.Button();
            this._Ok = new System.Windows.Forms.Button();
            this.radioButton_ShowHide = new System.Windows.Forms.RadioButton();
            this.radioButton_ModalHide = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _Cancel
            // 
            resources.ApplyResources(this._Cancel, "_Cancel");
            this._Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._Cancel.Name = "_Cancel";
            this._Cancel.UseVisualStyleBackColor = true;
            // 
            // _Ok
            // 
            resources.ApplyResources(this._Ok, "_Ok");
            this._Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._Ok.Name = "_Ok";
            this._Ok.UseVisualStyleBackColor = true;
            this._Ok.Click += new System.EventHandler(this._Ok_Click);
            // 
            // radioButton_ShowHide
            // 
            resources.ApplyResources(this.radioButton_ShowHide, "radioButton_ShowHide");
            this.radioButton_ShowHide.Checked = true;
            this.radioButton_ShowHide.Name = "radioButton_ShowHide";
            this.radioButton_ShowHide.TabStop = true;
            this.radioButton_ShowHide.Tag = "state=0";
            this.radioButton_ShowHide.UseVisualStyleBackColor = true;
            // 
            // radioButton_ModalHide
            // 
            resources.ApplyResources(this.radioButton_ModalHide, "radioButton_ModalHide");
            this.radioButton_ModalHide.Name = "radioButton_ModalHide";
            this.radioButton_ModalHide.Tag = "state=1";
            this.radioButton_ModalHide.UseVisualStyleBackColor = true;
            // 
            // EventCommandDialog_ShowUI
            // 
            this.AcceptButton = this._Ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._Cancel;
            this.Controls.Add(this.radioButton_ModalHide);
            this.Controls.Add(this.radioButton_ShowHide);
            this.Controls.Add(this._Cancel);
            this.Controls.Add(this._Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventCommandDialog_ShowUI";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
