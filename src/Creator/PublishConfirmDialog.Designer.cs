using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Creator
{
    public partial class PublishConfirmDialog : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishConfirmDialog));
            this.lbPublishMessage = new System.Windows.Forms.Label();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbConfirmDevTerms = new System.Windows.Forms.CheckBox();
            this.lbDevelopmentTerms = new System.Windows.Forms.Label();
            this.llPublishDevloperTerms = new System.Windows.Forms.LinkLabel();
            this.cbConfirmAll = new System.Windows.Forms.CheckBox();
            this.cbConfirmMonetizeTerms = new System.Windows.Forms.CheckBox();
            this.llPublishMonetizeTerms = new System.Windows.Forms.LinkLabel();
            this.lvPublishFileList = new Dialogs.BufferedListView();
            this.columnNameHeader = new System.Windows.Forms.ColumnHeader();
            this.columnFileCountHeader = new System.Windows.Forms.ColumnHeader();
            this.columnFileSizeHeader = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbPublishMessage
            // 
            resources.ApplyResources(this.lbPublishMessage, "lbPublishMessage");
            this.lbPublishMessage.Name = "lbPublishMessage";
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.Color.DarkGray;
            this.panel3.Name = "panel3";
            // 
            // cbConfirmDevTerms
            // 
            resources.ApplyResources(this.cbConfirmDevTerms, "cbConfirmDevTerms");
            this.cbConfirmDevTerms.Name = "cbConfirmDevTerms";
            this.cbConfirmDevTerms.UseVisualStyleBackColor = true;
            this.cbConfirmDevTerms.CheckedChanged += new System.EventHandler(this.cbConfirmDevTerms_CheckedChanged);
            // 
            // lbDevelopmentTerms
            // 
            resources.ApplyResources(this.lbDevelopmentTerms, "lbDevelopmentTerms");
            this.lbDevelopmentTerms.Name = "lbDevelopmentTerms";
            // 
            // llPublishDevloperTerms
            // 
            resources.ApplyResources(this.llPublishDevloperTerms, "llPublishDevloperTerms");
            this.llPublishDevloperTerms.Name = "llPublishDevloperTerms";
            this.llPublishDevloperTerms.TabStop = true;
            this.llPublishDevloperTerms.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llPublishDevelopTerms_LinkClicked);
            // 
            // cbConfirmAll
            // 
            resources.ApplyResources(this.cbConfirmAll, "cbConfirmAll");
            this.cbConfirmAll.Name = "cbConfirmAll";
            this.cbConfirmAll.UseVisualStyleBackColor = true;
            this.cbConfirmAll.CheckedChanged += new System.EventHandler(this.cbConfirmChanged_CheckedChanged);
            // 
            // cbConfirmMonetizeTerms
            // 
            resources.ApplyResources(this.cbConfirmMonetizeTerms, "cbConfirmMonetizeTerms");
            this.cbConfirmMonetizeTerms.Name = "cbConfirmMonetizeTerms";
            this.cbConfirmMonetizeTerms.UseVisualStyleBackColor = true;
            this.cbConfirmMonetizeTerms.CheckedChanged += new System.EventHandler(this.cbConfirmMonetizeTerms_CheckedChanged);
            // 
            // llPublishMonetizeTerms
            // 
            resources.ApplyResources(this.llPublishMonetizeTerms, "llPublishMonetizeTerms");
            this.llPublishMonetizeTerms.Name = "llPublishMonetizeTerms";
            this.llPublishMonetizeTerms.TabStop = true;
            this.llPublishMonetizeTerms.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llPublishDevelopTerms_LinkClicked_1);
            // 
            // lvPublishFileList
            // 
            resources.ApplyResources(this.lvPublishFileList, "lvPublishFileList");
            this.lvPublishFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNameHeader,
            this.columnFileCountHeader,
            this.columnFileSizeHeader});
            this.lvPublishFileList.FullRowSelect = true;
            this.lvPublishFileList.MultiSelect = false;
            this.lvPublishFileList.Name = "lvPublishFileList";
            this.lvPublishFileList.ShowGroups = false;
            this.lvPublishFileList.UseCompatibleStateImageBehavior = false;
            this.lvPublishFileList.View = System.Windows.Forms.View.Details;
            // 
            // columnNameHeader
            // 
            resources.ApplyResources(this.columnNameHeader, "columnNameHeader");
            // 
            // columnFileCountHeader
            // 
            resources.ApplyResources(this.columnFileCountHeader, "columnFileCountHeader");
            // 
            // columnFileSizeHeader
            // 
            resources.ApplyResources(this.columnFileSizeHeader, "columnFileSizeHeader");
            // 
            // PublishConfirmDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.llPublishMonetizeTerms);
            this.Controls.Add(this.cbConfirmMonetizeTerms);
            this.Controls.Add(this.cbConfirmAll);
            this.Controls.Add(this.llPublishDevloperTerms);
            this.Controls.Add(this.lbDevelopmentTerms);
            this.Controls.Add(this.cbConfirmDevTerms);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.lbPublishMessage);
            this.Controls.Add(this.lvPublishFileList);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PublishConfirmDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Dialogs.BufferedListView lvPublishFileList;
        private ColumnHeader columnNameHeader;
        private Label lbPublishMessage;
        private Button btOK;
        private Button btCancel;
        private Panel panel1;
        private Panel panel3;
        private ColumnHeader columnFileCountHeader;
        private ColumnHeader columnFileSizeHeader;
        private CheckBox cbConfirmDevTerms;
        private Label lbDevelopmentTerms;
        private LinkLabel llPublishDevloperTerms;
        private CheckBox cbConfirmAll;
        private CheckBox cbConfirmMonetizeTerms;
        private LinkLabel llPublishMonetizeTerms;
        private Panel panel2;
    }
}
