/*
 * Shows a new-project form that either creates a blank project or unpacks a zipped template into
 * the chosen folder. On load it proposes a default folder and a free game name, and lists only the
 * templates that have no culture or that match the current UI culture. On create, a template
 * project is extracted, loaded, given a fresh id and start time, made the current project and
 * saved. The create button is enabled only while both the name and folder fields hold non-blank
 * text.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Creator.Properties;
using Ookii.Dialogs;
using Actions;
using GameData;
using System.Globalization;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace Creator
{
    public class CreateProjectDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label gameNameLabel;
        private System.Windows.Forms.Label gameFolderLabel;
        private System.Windows.Forms.Label gamePathLabel;
        private System.Windows.Forms.TextBox gameNameTextBox;
        private System.Windows.Forms.TextBox gameFolderTextBox;
        private System.Windows.Forms.TextBox gamePathTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Button createButton;
        private System.Windows.Forms.Button cancelButton;
        private ListView templateListView;
        private ColumnHeader columnHeader1;
        /// <summary>
        /// Filtered in the Load handler by UI culture; the four entries without a culture are
        /// always listed, so the list is never empty when the first item gets selected.
        /// </summary>
        private static readonly Template[] AvailableTemplates = new[]
        {
            new Template(Strings.BlankTemplateTitle, Strings.BlankTemplateDescription, new CultureInfo("en-US")),
            new Template(Strings.InnTemplateTitle, Strings.InnTemplateDescription, new CultureInfo("pt-BR")),
            new Template(Strings.QuickStartTemplateTitle, Strings.QuickStartTemplateDescription),
            new Template(Strings.ClassicEngineTemplateTitle, Strings.ClassicEngineTemplateDescription, new CultureInfo("en-US")),
            new Template(Strings.FusionEngineTemplateTitle, Strings.FusionEngineTemplateDescription),
            new Template(Strings.FullGameTutorialTemplateTitle, Strings.FullGameTutorialTemplateDescription),
            new Template(Strings.OpenSourceTemplateTitle, null),
        };
        /// <summary>
        /// The second constructor argument is stored as FileName and used as the zip name under the
        /// Templates folder; a null FileName means the blank project path.
        /// </summary>
        public class Template
        {
            public string Name;
            public string FileName;
            public CultureInfo Culture;

            public Template(string name, string fileName, CultureInfo culture = null)
            {
                Name = name;
                FileName = fileName;
                Culture = culture;
            }
        }

        #region Constructors
        public CreateProjectDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        private void okButton_Click(object sender, EventArgs e)
        {
            // The project folder is the chosen path plus the game name, so "Documents/X" plus
            // "Game1" gives "Documents/X/Game1".
            string gameProject = Path.Combine(gamePathTextBox.Text, gameNameTextBox.Text);

            // Check if the project already exists
            if (File.Exists(Path.Combine(gameProject, Resources.GameData)))
            {
                MessageBox.Show(Strings.Error_ProjectExists, Strings.Alert, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // With nothing selected the click does nothing and the dialog stays open.
            if (templateListView.SelectedItems.Count == 0) return;
            var selectedTemplate = templateListView.SelectedItems[0].Tag as Template;

            try
            {
                // A null FileName builds a project from scratch with the folder text; any other
                // value is unpacked from the Templates folder beside the executable.
                if (selectedTemplate.FileName == null)
                {
                    var proj = new Project();
                    proj.CreateProject(gameProject, gameFolderTextBox.Text);
                }
                else
                {
                    // Create the actual project
                    using (var fs = new FileStream(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Templates", selectedTemplate.FileName), FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        ExtractZip(fs, gameProject);
                    }

                    var importedProject = new Project();
                    importedProject.LoadProject(gameProject);

                    // Set some values since we're loading an already existing project
                    importedProject.ProjectData.id = Project.GenerateId();
                    // A loaded template keeps the id and time stored in the zip, so both are
                    // replaced to make this a distinct project.
                    importedProject.ProjectData.initTime = (int)Helpers.ToUnixSeconds(DateTime.Now);

                    // Stop using the other project.
                    Project.instance = importedProject;
                    // Assigning the new project as the current instance before saving means the
                    // save writes the freshly created project.
                    importedProject.SaveProject(null);
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure during creation or extraction is reported here and the dialog stays
                // open; files already extracted are left in place.
                MessageBox.Show($@"{Strings.Create_Project}: {ex.Message}");
            }
        }

        /// <summary>
        /// Writes every entry of the zip stream under OutputFolder, creating parent folders as
        /// needed and reusing one 4096-byte buffer for each copy.
        /// </summary>
        public void ExtractZip(Stream stream, string OutputFolder)
        {
            var zipStream = new ZipInputStream(stream);
            ZipEntry theEntry;
            while ((theEntry = zipStream.GetNextEntry()) != null)
            {
                var fullFileName = Path.Combine(OutputFolder, theEntry.Name);

                // Write the file to memory
                string fileDirectory = Path.GetDirectoryName(fullFileName);
                // For an entry like "Maps/a.dat" this creates "Out/Maps" before the file is
                // written.
                if (fileDirectory.Length > 0)
                    Directory.CreateDirectory(fileDirectory);

                // Skip if file is a directory
                if (Path.GetFileName(fullFileName).Length == 0) continue;

                byte[] data = new byte[4096];
                using (FileStream fileWriter = File.Create(fullFileName))
                {
                    StreamUtils.Copy(zipStream, fileWriter, data);
                }
            }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (VistaFolderBrowserDialog fbd = new VistaFolderBrowserDialog())
            {
                if (fbd.ShowDialog() == DialogResult.OK)
                    gamePathTextBox.Text = fbd.SelectedPath;
            }
        }

        private void CreateProjectForm_Load(object sender, EventArgs e)
        {
            // The default location is a fixed subfolder of the user's Documents folder.
            gamePathTextBox.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ORK-Projects");

            // Create a custom name
            for (int i = 1; i < 100; i++)
            {
                var gameFolderName = Strings.MyAwesomeGame + i;
                if (!Directory.Exists(Path.Combine(gamePathTextBox.Text, gameFolderName)))
                {
                    gameNameTextBox.Text = gameFolderName;
                    break;
                }
            }

            // Templates
            templateListView.Items.Clear();
            foreach (var template in AvailableTemplates)
            {
                if (template.Culture == null || template.Culture.Equals(Thread.CurrentThread.CurrentUICulture))
                    templateListView.Items.Add(template.Name).Tag = template;
            }
            templateListView.Items[0].Selected = true;
        }

        public override void Refresh()
        {
            base.Refresh();
            // Whitespace-only text counts as empty, so a name of "  " keeps the button disabled.
            createButton.Enabled = !string.IsNullOrEmpty(gameNameTextBox.Text.Trim()) && !string.IsNullOrEmpty(gameFolderTextBox.Text.Trim());
        }

        /// <summary>
        /// Both text boxes call Refresh so the create button's state follows every keystroke.
        /// </summary>
        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        private void folderTextBox_TextChanged(object sender, EventArgs e)
        {
            Refresh();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer list item loaded from resources is replaced when the Load handler clears
        /// the list and adds the filtered templates.
        /// </summary>
        private void InitializeComponent()
        {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateProjectDialog));
        this.gameNameLabel = new System.Windows.Forms.Label();
        this.gameFolderLabel = new System.Windows.Forms.Label();
        this.gamePathLabel = new System.Windows.Forms.Label();
        this.gameNameTextBox = new System.Windows.Forms.TextBox();
        this.gameFolderTextBox = new System.Windows.Forms.TextBox();
        this.gamePathTextBox = new System.Windows.Forms.TextBox();
        this.browseButton = new System.Windows.Forms.Button();
        this.createButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.templateListView = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.SuspendLayout();
        // 
        // gameNameLabel
        // 
        resources.ApplyResources(this.gameNameLabel, "gameNameLabel");
        this.gameNameLabel.Name = "gameNameLabel";
        // 
        // gameFolderLabel
        // 
        resources.ApplyResources(this.gameFolderLabel, "gameFolderLabel");
        this.gameFolderLabel.Name = "gameFolderLabel";
        // 
        // gamePathLabel
        // 
        resources.ApplyResources(this.gamePathLabel, "gamePathLabel");
        this.gamePathLabel.Name = "gamePathLabel";
        // 
        // gameNameTextBox
        // 
        resources.ApplyResources(this.gameNameTextBox, "gameNameTextBox");
        this.gameNameTextBox.Name = "gameNameTextBox";
        this.gameNameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
        // 
        // gameFolderTextBox
        // 
        resources.ApplyResources(this.gameFolderTextBox, "gameFolderTextBox");
        this.gameFolderTextBox.Name = "gameFolderTextBox";
        this.gameFolderTextBox.TextChanged += new System.EventHandler(this.folderTextBox_TextChanged);
        // 
        // gamePathTextBox
        // 
        resources.ApplyResources(this.gamePathTextBox, "gamePathTextBox");
        this.gamePathTextBox.Name = "gamePathTextBox";
        // 
        // browseButton
        // 
        resources.ApplyResources(this.browseButton, "browseButton");
        this.browseButton.Name = "browseButton";
        this.browseButton.UseVisualStyleBackColor = true;
        this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
        // 
        // createButton
        // 
        resources.ApplyResources(this.createButton, "createButton");
        this.createButton.Name = "createButton";
        this.createButton.UseVisualStyleBackColor = true;
        this.createButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // cancelButton
        // 
        resources.ApplyResources(this.cancelButton, "cancelButton");
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.UseVisualStyleBackColor = true;
        // 
        // templateListView
        // 
        resources.ApplyResources(this.templateListView, "templateListView");
        this.templateListView.AutoArrange = false;
        this.templateListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1});
        this.templateListView.FullRowSelect = true;
        this.templateListView.HideSelection = false;
        this.templateListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
        ((System.Windows.Forms.ListViewItem)(resources.GetObject("templateListView.Items")))});
        this.templateListView.MultiSelect = false;
        this.templateListView.Name = "templateListView";
        this.templateListView.ShowGroups = false;
        this.templateListView.UseCompatibleStateImageBehavior = false;
        this.templateListView.View = System.Windows.Forms.View.Details;
        // 
        // columnHeader1
        // 
        resources.ApplyResources(this.columnHeader1, "columnHeader1");
        // 
        // CreateProjectDialog
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AcceptButton = this.createButton;
        this.CancelButton = this.cancelButton;
        this.Controls.Add(this.templateListView);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.createButton);
        this.Controls.Add(this.browseButton);
        this.Controls.Add(this.gamePathTextBox);
        this.Controls.Add(this.gameFolderTextBox);
        this.Controls.Add(this.gameNameTextBox);
        this.Controls.Add(this.gamePathLabel);
        this.Controls.Add(this.gameFolderLabel);
        this.Controls.Add(this.gameNameLabel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "CreateProjectDialog";
        this.ShowIcon = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.Load += new System.EventHandler(this.CreateProjectForm_Load);
        this.ResumeLayout(false);
        this.PerformLayout();

        }

        #endregion
    }

}
