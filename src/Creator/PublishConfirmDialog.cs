/*
 * Builds the publish confirmation dialog. The constructor fills the list with one row per project
 * resource folder, showing its file count and total size, largest folder first. The check box
 * handlers keep OK enabled only while both terms boxes are checked, and keep the "confirm all" box
 * in step with those two. The two link handlers call Process.Start with a terms URL string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Actions;
using GameData;

namespace Creator
{
    public partial class PublishConfirmDialog : Form
    {
        public PublishConfirmDialog()
        {
            InitializeComponent();

            var path = Project.instance.ProjectPath;
            foreach (var list in Project.ResourceFolders)
            {
                var packageFolderPath = System.IO.Path.Combine(path, list);
                
                // A folder that does not exist yields an empty array, so its row shows 0 files and
                // a size of 0. The search includes subfolders.
                var files = System.IO.Directory.Exists(packageFolderPath) ? System.IO.Directory.GetFiles(packageFolderPath, Localization.StringTable.FilterPackageSupportExtensions(), System.IO.SearchOption.AllDirectories) : new string[0];
                var fileSize = files.Sum(_ => new System.IO.FileInfo(_).Length);
                // Tag holds the byte total as a boxed long, which ItemSizeComparer unboxes when
                // sorting.
                var item = new ListViewItem
                {
                    Text = list,
                    Tag = fileSize,
                };
                item.SubItems.Add(Helpers.ToInvariantString(files.Length));
                item.SubItems.Add(Helpers.FormatByteSize(fileSize));
                lvPublishFileList.Items.Add(item);
            }

            lvPublishFileList.ListViewItemSorter = new ItemSizeComparer();
            lvPublishFileList.Sort();
        }

        class ItemSizeComparer : System.Collections.IComparer
        {
            public int Compare(object a, object b)
            {
                var itemX = a as ListViewItem;
                var itemY = b as ListViewItem;
                // Comparing y to x puts larger sizes first: with folders of 100 and 300 bytes, the
                // 300-byte row comes first.
                return ((long)itemY.Tag).CompareTo((long)itemX.Tag);
            }
        }

        /// <summary>
        /// Runs after either terms box changes, with value set to that box's new state. Unchecking
        /// one box while "all" is checked sets "all" to false, which fires
        /// cbConfirmChanged_CheckedChanged. Because both terms are no longer checked, that handler
        /// leaves the other box alone and disables OK. Checking the second box sets "all" to true.
        /// </summary>
        void cbConfirmAllChecksStateChange(bool value)
        {
            btOK.Enabled = cbConfirmDevTerms.Checked && cbConfirmMonetizeTerms.Checked;
            if (cbConfirmAll.Checked)
            {
                cbConfirmAll.Checked = value;
            }
            else
            {
                if (cbConfirmDevTerms.Checked && cbConfirmMonetizeTerms.Checked)
                {
                    cbConfirmAll.Checked = true;
                }
            }
        }

        void cbConfirmDevTerms_CheckedChanged(object sender, EventArgs e)
        {
            cbConfirmAllChecksStateChange(cbConfirmDevTerms.Checked);
        }

        void cbConfirmMonetizeTerms_CheckedChanged(object sender, EventArgs e)
        {
            cbConfirmAllChecksStateChange(cbConfirmMonetizeTerms.Checked);
        }

        void llPublishDevelopTerms_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(Localization.StringTable.ouu(), Properties.Strings.WelraniaDevTermsURL);
        }

        void llPublishDevelopTerms_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(Localization.StringTable.ouu(), Properties.Strings.WelraniaMonetizationTErmsURL);
        }

        void cbConfirmChanged_CheckedChanged(object sender, EventArgs e)
        {
            if (cbConfirmAll.Checked)
            {
                cbConfirmDevTerms.Checked = true;
                cbConfirmMonetizeTerms.Checked = true;
                btOK.Enabled = true;
            }
            else
            {
                // Both boxes are cleared only when the user unchecked "all" directly; if the
                // uncheck came from one terms box, the other stays as it was.
                if (cbConfirmDevTerms.Checked && cbConfirmMonetizeTerms.Checked)
                {
                    cbConfirmDevTerms.Checked = false;
                    cbConfirmMonetizeTerms.Checked = false;
                }
                btOK.Enabled = false;
            }
        }
    }
}
