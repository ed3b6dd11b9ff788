/*
 * A Windows Forms dialog for sending an Excel workbook to a server and saving the workbook it
 * returns. btnSelect_Click reads the chosen workbook, sums the text in each row's second cell on
 * the first sheet, and shows that count with an estimated cost. btnTranslate is enabled only after
 * that read succeeds. btnTranslate_Click asks for confirmation and calls _Translate, which uploads
 * the file with the source and target codes on a ProgressDialog worker and writes the response
 * next to the original. The _progress field carries upload progress from the stream callback to
 * the loop that reports it to the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.HSSF.UserModel;
using GameData;
using Localization;
using App.Sheets.Translation;
using Creator.Properties;
using Ookii.Dialogs;
using System.Net.Http;

namespace Dialogs
{
    public class UploadForm : Form
    {
        /// <summary>
        /// Percent complete, written by the upload callback and read by the polling loop in
        /// _Translate; it is set to 5 when a translation starts.
        /// </summary>
        private int _progress = 0;

        private IContainer components;
        private Button btnTranslate;
        private Label lblFile;
        private TextBox txtFile;
        private Button btnSelect;
        private Label lblChars;
        private TextBox txtChars;
        private Label lblCost;
        private TextBox txtCost;
        private Label lblFrom;
        private Label lblTo;
        private DelimitedComboBox cbTranslateTo;
        private GroupBox grpMain;
        private DelimitedComboBox cbTranslateFrom;
        private Label lblHint;

        public UploadForm()
        {
            // The combo items are added from resources in InitializeComponent before Populate runs
            // on them.
            InitializeComponent();
            cbTranslateFrom.Populate();
            cbTranslateTo.Populate();

            // Stays disabled until btnSelect_Click reads a workbook without error.
            btnTranslate.Enabled = false;
        }

        private void btnTranslate_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, StringTable.ConfirmTranslate(), Strings.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                _Translate();
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog() { Filter = StringTable.ExcelFileFilter() })
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtFile.Text = dlg.FileName;

                    int len = 0;

                    // Disabled again first, so a file that fails to read leaves translation off
                    // even if an earlier file read fine.
                    btnTranslate.Enabled = false;

                    try
                    {
                        IWorkbook book = WorkbookFactory.Create(dlg.FileName);
                        ISheet sheetData = book.GetSheetAt(0);

                        for (var it = sheetData.GetRowEnumerator(); it.MoveNext();)
                        {
                            var row = it.Current as IRow;
                            // Takes the second entry of the row's list of existing cells; rows
                            // with fewer cells, and cells that are not strings, add nothing.
                            var cell = row.Cells.ElementAtOrDefault(1);
                            if (cell != null && cell.CellType == CellType.String)
                            {
                                var text = cell.StringCellValue;
                                if (!string.IsNullOrEmpty(text))
                                {
                                    len += text.Length;
                                }
                            }
                        }

                        // Reached only if the whole first sheet was enumerated without an
                        // exception.
                        btnTranslate.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        // After a failure the count and cost below still show whatever was summed
                        // before the exception.
                        MessageBox.Show(this, ex.ToString());
                    }

                    double perCount = 0.003;
                    txtChars.Text = Helpers.ToInvariantString(len);
                    // Cost is the count times 0.003, rounded up, with a floor of 1: 1000
                    // characters gives 3, 1001 gives 4, and 0 gives 1.
                    txtCost.Text = Helpers.ToInvariantString((int)Math.Max(1, Math.Ceiling(len * perCount))) + StringTable.CostSuffix();
                }
            }
        }

        private void _Translate()
        {
            var path = txtFile.Text.Trim();
            // Returns without a message when no file has been chosen.
            if (string.IsNullOrEmpty(path)) { return; }

            var from = cbTranslateFrom.SelectedValue as string;
            var to = cbTranslateTo.SelectedValue as string;
            // Also returns without a message when both selections are equal, including when both
            // are null.
            if (from == to) { return; }

            var dlg = new ProgressDialog();
            dlg.WindowTitle = StringTable.TranslateProgressTitle();
            dlg.Text = StringTable.UploadingText();
            dlg.ShowCancelButton = false;
            dlg.ProgressBarStyle = Ookii.Dialogs.ProgressBarStyle.ProgressBar;
            dlg.DoWork += (s, arg) =>
            {
                FileStream fs = null;
                try
                {
                    dlg.ReportProgress(_progress = (int)(5.0f));

                    var uri = new Uri(new Uri(StringTable.ServerBaseUrl()), StringTable.TranslateExcelPath());

                    using (var client = new HttpClient())
                    {
                        using (var content = new MultipartFormDataContent())
                        {
                            // With no timeout, the polling loop below ends only when the server
                            // answers or the request throws.
                            client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
                            client.DefaultRequestHeaders.Add(StringTable.AuthorizationHeader(), StringTable.AuthorizationPrefix() + Settings.Default.LoginToken);

                            // Closed in the finally block, which runs only after the polling loop
                            // has seen the request finish.
                            fs = File.OpenRead(txtFile.Text);

                            content.Add(new StringContent(from), StringTable.FromFieldName());
                            content.Add(new StringContent(to), StringTable.ToFieldName());
                            content.Add(new ProgressStreamContent(fs, (progress) =>
                            {
                                // Maps upload progress 0–100 onto 5–100; for example, 50 becomes 5
                                // + 0.5 × 95 = 52.5, which is truncated to 52.
                                _progress = (int)(5.0f  + progress / 100.0f * 95.0f);
                            }), StringTable.UploadFieldName(), Path.GetFileName(path));

                            // The POST runs on a separate task. arg.Result is its completion
                            // signal: 0 on success, -1 for a non-success status, or the exception
                            // text. The task catches every exception, so it always sets one of
                            // these.
                            var task = Task.Run(() =>
                            {
                                try
                                {
                                    var response = client.PostAsync(uri, content).Result;
                                    if (response.IsSuccessStatusCode)
                                    {
                                        // Written beside the source, named from its base name,
                                        // StringTable.GetString29(), the target code and the
                                        // original extension; File.Create overwrites an existing
                                        // file of that name.
                                        var buf = response.Content.ReadAsByteArrayAsync().Result;
                                        //保存到excel里
                                        using (var file = File.Create(Path.ChangeExtension(path, StringTable.GetString29() + to + Path.GetExtension(path))))
                                        {
                                            file.Write(buf, 0, buf.Length);
                                        }

                                        arg.Result = 0;
                                    }
                                    else
                                    {
                                        arg.Result = -1;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    arg.Result = ex.ToString();
                                }
                            });

                            // Polls every 100 ms and pushes the latest _progress to the dialog
                            // until the task stores a result.
                            while (arg.Result == null)
                            {
                                System.Threading.Thread.Sleep(100);
                                dlg.ReportProgress(_progress);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions raised before the task starts, such as building the URI or
                    // opening the file, become the failure text.
                    arg.Result = ex.ToString();
                }
                finally
                {
                    try
                    {
                        fs?.Close();
                    }
                    catch (Exception) { }
                }
            };
            dlg.RunWorkerCompleted += (s, arg) =>
            {
                // Only an int of 0 or more counts as success; -1 and exception strings take the
                // warning branch, which appends the result text.
                if (arg.Result is int value && value >= 0)
                {
                    MessageBox.Show(this, StringTable.TranslateSucceeded(), StringTable.SuccessTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Opens Explorer on the folder that holds both the source and the saved
                    // output.
                    Process.Start("explorer.exe", Path.GetDirectoryName(path));
                }
                else
                {
                    MessageBox.Show(this, StringTable.TranslateFailed() + arg.Result?.ToString(), StringTable.SuccessTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            };

            dlg.ShowDialog(this);

            this.Activate();
        }

        /// <summary>
        /// Disposes designer-created components along with the form.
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
        /// Designer layout. Control names and resource keys come from StringTable, and each combo
        /// box starts with three items loaded from resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UploadForm));
            this.btnTranslate = new Button();
            this.lblFile = new Label();
            this.txtFile = new TextBox();
            this.btnSelect = new Button();
            this.lblChars = new Label();
            this.txtChars = new TextBox();
            this.lblCost = new Label();
            this.txtCost = new TextBox();
            this.lblFrom = new Label();
            this.lblTo = new Label();
            this.cbTranslateTo = new DelimitedComboBox();
            this.grpMain = new GroupBox();
            this.lblHint = new Label();
            this.cbTranslateFrom = new DelimitedComboBox();
            this.grpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnTranslate
            // 
            resources.ApplyResources(this.btnTranslate, StringTable.TranslateButtonName());
            this.btnTranslate.Name = StringTable.TranslateButtonName();
            this.btnTranslate.UseVisualStyleBackColor = true;
            this.btnTranslate.Click += new EventHandler(this.btnTranslate_Click);
            // 
            // lblFile
            // 
            resources.ApplyResources(this.lblFile, StringTable.FileLabelName());
            this.lblFile.Name = StringTable.FileLabelName();
            // 
            // txtFile
            // 
            resources.ApplyResources(this.txtFile, StringTable.FileTextBoxName());
            this.txtFile.Name = StringTable.FileTextBoxName();
            this.txtFile.ReadOnly = true;
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, StringTable.SelectButtonName());
            this.btnSelect.Name = StringTable.SelectButtonName();
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // 
            // lblChars
            // 
            resources.ApplyResources(this.lblChars, StringTable.IntensityLabelName());
            this.lblChars.Name = StringTable.IntensityLabelName();
            // 
            // txtChars
            // 
            resources.ApplyResources(this.txtChars, StringTable.CharsTextBoxName());
            this.txtChars.Name = StringTable.CharsTextBoxName();
            this.txtChars.ReadOnly = true;
            // 
            // lblCost
            // 
            resources.ApplyResources(this.lblCost, StringTable.DurationLabelName());
            this.lblCost.Name = StringTable.DurationLabelName();
            // 
            // txtCost
            // 
            resources.ApplyResources(this.txtCost, StringTable.CostTextBoxName());
            this.txtCost.Name = StringTable.CostTextBoxName();
            this.txtCost.ReadOnly = true;
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, StringTable.ScaleLabelName());
            this.lblFrom.Name = StringTable.ScaleLabelName();
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, StringTable.ToLabelName());
            this.lblTo.Name = StringTable.ToLabelName();
            // 
            // cbTranslateTo
            // 
            this.cbTranslateTo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTranslateTo.FormattingEnabled = true;
            this.cbTranslateTo.Items.AddRange(new object[] {
                resources.GetString(StringTable.TranslateToItem0Key()),
                resources.GetString(StringTable.TranslateToItem1Key()),
                resources.GetString(StringTable.TranslateToItem2Key())});
            resources.ApplyResources(this.cbTranslateTo, StringTable.TranslateToComboName());
            this.cbTranslateTo.Name = StringTable.TranslateToComboName();
            // 
            // grpMain
            // 
            resources.ApplyResources(this.grpMain, StringTable.GroupBoxName());
            this.grpMain.Controls.Add(this.lblHint);
            this.grpMain.Controls.Add(this.cbTranslateTo);
            this.grpMain.Controls.Add(this.lblTo);
            this.grpMain.Controls.Add(this.cbTranslateFrom);
            this.grpMain.Controls.Add(this.lblFrom);
            this.grpMain.Controls.Add(this.txtCost);
            this.grpMain.Controls.Add(this.lblCost);
            this.grpMain.Controls.Add(this.txtChars);
            this.grpMain.Controls.Add(this.lblChars);
            this.grpMain.Controls.Add(this.btnSelect);
            this.grpMain.Controls.Add(this.txtFile);
            this.grpMain.Controls.Add(this.lblFile);
            this.grpMain.Controls.Add(this.btnTranslate);
            this.grpMain.Name = StringTable.GroupBoxName();
            this.grpMain.TabStop = false;
            // 
            // lblHint
            // 
            resources.ApplyResources(this.lblHint, StringTable.HintLabelName());
            this.lblHint.Name = StringTable.HintLabelName();
            // 
            // cbTranslateFrom
            // 
            this.cbTranslateFrom.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTranslateFrom.FormattingEnabled = true;
            this.cbTranslateFrom.Items.AddRange(new object[] {
                resources.GetString(StringTable.TranslateFromItem0Key()),
                resources.GetString(StringTable.TranslateFromItem1Key()),
                resources.GetString(StringTable.TranslateFromItem2Key())});
            resources.ApplyResources(this.cbTranslateFrom, StringTable.TranslateFromComboName());
            this.cbTranslateFrom.Name = StringTable.TranslateFromComboName();
            // 
            // UploadForm
            // 
            resources.ApplyResources(this, StringTable.FormResourceName());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.UploadFormName();
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.grpMain.ResumeLayout(false);
            this.grpMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
