/*
 * A WinForms dialog that lets the user pick an Excel workbook, prices a translation of it, uploads
 * it with a source and target language, and saves the returned bytes next to the original.
 * Browsing reads the first sheet, sums the lengths of string cells taken at index 1 of each row's
 * cell list, and shows that count and a cost. Translating asks for confirmation, then runs the
 * upload inside a ProgressDialog worker. The shared _progress field carries upload progress from
 * the stream callback to the worker's loop, which reports it every 100 ms until a result is set.
 */
using Creator.Components;
using Creator.Properties;
using NPOI.SS.UserModel;
using Ookii.Dialogs;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Creator.FormMain;

namespace Creator
{
    public class TranslatorDialog : Form
    {
        /// <summary>
        /// Progress percent shown in the ProgressDialog. The upload callback writes it on the HTTP
        /// thread, and the worker loop reads it.
        /// </summary>
        private int _progress;

        private IContainer components;
        private Button btTranslate;
        private Label label4;
        private TextBox txtPath;
        private Button btBrowse;
        private Label label1;
        private TextBox txtCharacterCount;
        private Label label2;
        private TextBox txtCost;
        private Label label3;
        private Label label5;
        private DataComboBox cbTargetLanguage;
        private GroupBox groupBox2;
        private DataComboBox cbSourceLanguage;
        private Label label6;

        /// <summary>
        /// The translate button stays disabled until a workbook has been read without error.
        /// </summary>
        public TranslatorDialog()
        {
            InitializeComponent();

            cbSourceLanguage.Init();
            cbTargetLanguage.Init();

            btTranslate.Enabled = false;
        }

        private void btTranslate_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Are you sure translating this file?", Strings.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                RequestTranslation();
            }
        }

        private void btBrowse_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = "Translation excel file(*.xls,*.xlsx)|*.xls;*.xlsx";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtPath.Text = ofd.FileName;

                    int charcount = 0;

                    // Disabled again here so a failed read of a new file cannot leave the button
                    // enabled for a previously valid one.
                    btTranslate.Enabled = false;

                    try
                    {
                        var workbook = WorkbookFactory.Create(ofd.FileName);
                        var sheet = workbook.GetSheetAt(0);
                        var rows = sheet.GetRowEnumerator();
                        while (rows.MoveNext())
                        {
                            var row = rows.Current as IRow;
                            var cell = Utility.GetSafe(row.Cells, 1, null);
                            if (cell != null && cell.CellType == CellType.String)
                            {
                                var str = cell.StringCellValue;
                                if (!string.IsNullOrEmpty(str))
                                {
                                    charcount += str.Length;
                                }
                            }
                        }

                        // Only reached if the whole sheet was read. On an exception the count and
                        // cost below are still shown, using only the rows counted before the
                        // failure.
                        btTranslate.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.ToString());
                    }

                    var rate = 0.003;

                    txtCharacterCount.Text = Utility.ToMoneyNum(charcount);
                    // Cost is the character count times 0.003, rounded up, with a minimum of 1.
                    // For example, 1,500 characters gives 4.5, shown as 5 CUBE, and 0 characters
                    // still gives 1 CUBE.
                    txtCost.Text = Utility.ToMoneyNum((int)Math.Max(1, Math.Ceiling(charcount * rate))) + " CUBE";
                }
            }
        }

        /// <summary>
        /// Returns without any message when no file is chosen or both languages are equal, which
        /// includes both being null.
        /// </summary>
        private void RequestTranslation()
        {
            var path = txtPath.Text.Trim();
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            var sourceLanguage = cbSourceLanguage.SelectedValue as string;
            var targetLanguage = cbTargetLanguage.SelectedValue as string;
            if (sourceLanguage == targetLanguage)
            {
                return;
            }

            var dlg = new ProgressDialog();
            dlg.WindowTitle = "Translating...";
            dlg.Text = "This is going to take a while...";
            dlg.ShowCancelButton = false;
            dlg.ProgressBarStyle = Ookii.Dialogs.ProgressBarStyle.ProgressBar;
            dlg.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                FileStream openStream = null;
                try
                {
                    // Starts at 5 so the bar shows activity before any bytes are sent. The upload
                    // then fills the remaining 95.
                    dlg.ReportProgress(_progress = 5);
                    var targetURL = new Uri(new Uri("https://translate.example/"), "/api/games/translateStrings");
                    using (var client = new HttpClient())
                    using (var formData = new MultipartFormDataContent())
                    {
                        // Removes HttpClient's default timeout so a long upload and translation is
                        // not cut off.
                        client.Timeout = Timeout.InfiniteTimeSpan;
                        client.DefaultRequestHeaders.Add("Authorization", "TOKEN " + Settings.Default.LoginToken);
                        openStream = File.OpenRead(txtPath.Text);
                        formData.Add(new StringContent(sourceLanguage), "sourceLanguage");
                        formData.Add(new StringContent(targetLanguage), "targetLanguage");
                        formData.Add(new ProgressableStreamContent(openStream, (progress) =>
                        {
                            // Treats the callback value as a percentage and maps 0–100 onto 5–100.
                            // For example, 50 gives 5 + 47.5, stored as 52.
                            _progress = (int)(5 + (progress / 100f * 95));
                        }), "file", Path.GetFileName(path));

                        // The post runs on a separate task. It sets e.Result to 0 on success, -1
                        // on a non-success status, or the exception text on failure. The worker
                        // thread waits for that result below.
                        Task.Run(() =>
                        {
                            try
                            {
                                var response = client.PostAsync(targetURL, formData).Result;
                                if (response.IsSuccessStatusCode)
                                {
                                    var bytes = response.Content.ReadAsByteArrayAsync().Result;
                                    // Inserts the target language before the extension. For
                                    // example, with target "ko", "strings.xlsx" becomes
                                    // "strings.ko.xlsx". File.Create overwrites an existing file
                                    // of that name.
                                    using (var os = File.Create(Path.ChangeExtension(path, "." + targetLanguage + Path.GetExtension(path))))
                                    {
                                        os.Write(bytes, 0, bytes.Length);
                                    }

                                    e.Result = 0;
                                }
                                else
                                {
                                    e.Result = -1;
                                }
                            }
                            catch (Exception ex)
                            {
                                e.Result = ex.ToString();
                            }
                        });

                        // Keeps the client and form data undisposed until the task has set a
                        // result, and pushes the latest _progress to the dialog every 100 ms.
                        while (e.Result == null)
                        {
                            Thread.Sleep(100);
                            dlg.ReportProgress(_progress);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures before the task starts, such as opening the file, and turns
                    // them into the result text.
                    e.Result = ex.ToString();
                }
                finally
                {
                    try
                    {
                        // The stream is closed here rather than by a using block, so it stays open
                        // for the whole upload. Errors while closing are ignored.
                        openStream?.Close();
                    }
                    catch (Exception) { }
                }
            });

            dlg.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                // Only a non-negative int counts as success. -1 and exception strings both reach
                // the failure message.
                if (e.Result is int && (int)e.Result >= 0)
                {
                    MessageBox.Show(this, "Translation success!", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Opens the folder holding the source file, where the translated copy was
                    // written.
                    Process.Start("explorer.exe", Path.GetDirectoryName(path));
                }
                else
                {
                    MessageBox.Show(this, "Translation failed.\n" + e.Result?.ToString(), "Alert", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            });

            dlg.ShowDialog(this);

            // Brings this form back to the front once the progress dialog has returned.
            Activate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from the form's resources. Each language combo gets three resource
        /// items here, before the constructor calls Init on it.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TranslatorDialog));
            btTranslate = new Button();
            label4 = new Label();
            txtPath = new TextBox();
            btBrowse = new Button();
            label1 = new Label();
            txtCharacterCount = new TextBox();
            label2 = new Label();
            txtCost = new TextBox();
            label3 = new Label();
            label5 = new Label();
            cbTargetLanguage = new DataComboBox();
            groupBox2 = new GroupBox();
            label6 = new Label();
            cbSourceLanguage = new DataComboBox();
            groupBox2.SuspendLayout();
            SuspendLayout();

            resources.ApplyResources(btTranslate, "btTranslate");
            btTranslate.Name = "btTranslate";
            btTranslate.UseVisualStyleBackColor = true;
            btTranslate.Click += new EventHandler(btTranslate_Click);

            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";

            resources.ApplyResources(txtPath, "txtPath");
            txtPath.Name = "txtPath";
            txtPath.ReadOnly = true;

            resources.ApplyResources(btBrowse, "btBrowse");
            btBrowse.Name = "btBrowse";
            btBrowse.UseVisualStyleBackColor = true;
            btBrowse.Click += new EventHandler(btBrowse_Click);

            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";

            resources.ApplyResources(txtCharacterCount, "txtCharacterCount");
            txtCharacterCount.Name = "txtCharacterCount";
            txtCharacterCount.ReadOnly = true;

            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";

            resources.ApplyResources(txtCost, "txtCost");
            txtCost.Name = "txtCost";
            txtCost.ReadOnly = true;

            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";

            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";

            cbTargetLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTargetLanguage.FormattingEnabled = true;
            cbTargetLanguage.Items.AddRange(new object[]
            {
                resources.GetString("cbTargetLanguage.Items"),
                resources.GetString("cbTargetLanguage.Items1"),
                resources.GetString("cbTargetLanguage.Items2")
            });
            resources.ApplyResources(cbTargetLanguage, "cbTargetLanguage");
            cbTargetLanguage.Name = "cbTargetLanguage";

            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Controls.Add(label6);
            groupBox2.Controls.Add(cbTargetLanguage);
            groupBox2.Controls.Add(label5);
            groupBox2.Controls.Add(cbSourceLanguage);
            groupBox2.Controls.Add(label3);
            groupBox2.Controls.Add(txtCost);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(txtCharacterCount);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(btBrowse);
            groupBox2.Controls.Add(txtPath);
            groupBox2.Controls.Add(label4);
            groupBox2.Controls.Add(btTranslate);
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;

            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";

            cbSourceLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSourceLanguage.FormattingEnabled = true;
            cbSourceLanguage.Items.AddRange(new object[]
            {
                resources.GetString("cbSourceLanguage.Items"),
                resources.GetString("cbSourceLanguage.Items1"),
                resources.GetString("cbSourceLanguage.Items2")
            });
            resources.ApplyResources(cbSourceLanguage, "cbSourceLanguage");
            cbSourceLanguage.Name = "cbSourceLanguage";

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TranslatorDialog";
            ShowIcon = false;
            SizeGripStyle = SizeGripStyle.Hide;
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
