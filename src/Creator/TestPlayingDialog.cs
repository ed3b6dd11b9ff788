/*
 * Runs a test session. It starts a second copy of this executable with a test-game argument and
 * this process's id, takes the config file name from that child's first matching output line, then
 * shows itself modally while background threads copy the child's output into the log box. Loading
 * the form starts a player executable with the config name and test id, and each Test Play click
 * starts another; these players are tracked in grandchildrenProcesses, and when the last one exits
 * the form is disabled and closed with OK. The two Lua editors send their text to the first
 * child's standard input, and closing asks that child to stop, waits, then kills it and every
 * tracked player.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Actions;
using Localization;
using ScintillaNET;

namespace Creator
{
	public class TestPlayingDialog : Form
	{
		private Process _process = null;

		/// <summary>
		/// Player processes started by btnTestPlay_Click; the bag is rebuilt without an entry when
		/// that process exits, since it has no single-item removal.
		/// </summary>
		private ConcurrentBag<Process> grandchildrenProcesses = new ConcurrentBag<Process>();

		/// <summary>
		/// Suffix for the next test id; each launch consumes one, so ids run prefix plus 1, then 2,
		/// and so on.
		/// </summary>
		private int uniqueNameIndex = 1;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnTestPlay;
		private System.Windows.Forms.TextBox testIdBox;
		private System.Windows.Forms.Label labelTestId;
		private System.Windows.Forms.Label labelConfigFileName;
		private System.Windows.Forms.TextBox testConfigFileNameBox;
		private System.Windows.Forms.TabControl tabcontainerForEditors;
		private System.Windows.Forms.TabPage tabOnBootUpEvent;
		private System.Windows.Forms.TabPage tabTestState;
		private ScintillaNET.Scintilla editorBootUpEvent;
		private ScintillaNET.Scintilla editorTestState;
		private System.Windows.Forms.Button btnOkTestState;
		private System.Windows.Forms.Button btnOkBootUpEvent;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.RichTextBox textOutputUser;

		public TestPlayingDialog()
		{
			this.InitializeComponent();
			this.testIdBox.Text = StringTable.GetTestIdPrefix() + (uniqueNameIndex++);
			SetupEditor(editorTestState);
			SetupEditor(editorBootUpEvent);
		}

		private void ListenTo(Process process, StreamReader reader)
		{
			// Each stream gets its own thread because ReadLine blocks; lines are trimmed, blank
			// ones are skipped, and each is marshalled to the UI thread with Invoke. If Invoke
			// throws, as it can once the form is gone, the thread stops.
			new System.Threading.Thread(delegate(Object a) {
				while (!process.HasExited && !reader.EndOfStream)
				{
					var text = reader.ReadLine().Trim();
					if (String.IsNullOrEmpty(text)) continue;
					try
					{
						this.Invoke(new MethodInvoker(delegate() {
							WriteLine(text);
						}));
					}
					catch (Exception)
					{
						break;
					}
				}
			}).Start();
		}

		public virtual void LaunchAndShowDialog()
		{
			String ExePath = Path.GetDirectoryName(Application.ExecutablePath);
			this._process = Process.Start(new ProcessStartInfo()
			{
				UseShellExecute = false,
				CreateNoWindow = true,
				FileName = Application.ExecutablePath,
				WorkingDirectory = Project.instance.ProjectPath,
				WindowStyle = ProcessWindowStyle.Hidden,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				Arguments = StringTable.GetTestGameArgument() + Process.GetCurrentProcess().Id
			});
			this._process.EnableRaisingEvents = true;
			// Reads the child's output synchronously, before the dialog is shown, until a line
			// starting with the config command arrives; the rest of that line becomes the config
			// file name. If the child exits first, the box keeps its old text.
			while (!this._process.HasExited && !this._process.StandardOutput.EndOfStream)
			{
				string line = this._process.StandardOutput.ReadLine().Trim();
				if (line.StartsWith(StringTable.GetConfigFileCommand()))
				{
					testConfigFileNameBox.Text = line.Substring(StringTable.GetConfigFileCommand().Length);
					break;
				}
			}
			this.WriteLine(this.testConfigFileNameBox.Text);
			// Listening starts only after the handshake, so the loop above and the reader threads
			// never read the same stream at the same time.
			this.ListenTo(this._process, this._process.StandardOutput);
			this.ListenTo(this._process, this._process.StandardError);
			base.ShowDialog();
		}

		private void WriteLine(string text, params object[] args)
		{
			// Adds the separator from GetString33 before each entry unless the box still holds
			// GetString34's value, then appends the text, formatted only when arguments are given,
			// and scrolls to the end.
			if (this.textOutputUser.Text != StringTable.GetString34())
				this.textOutputUser.AppendText(StringTable.GetString33());
			if (args.Length > 0)
				this.textOutputUser.AppendText(text == null ? StringTable.GetString34() : String.Format(text, args));
			else
				this.textOutputUser.AppendText(text);
			this.textOutputUser.SelectionStart = this.textOutputUser.Text.Length;
			this.textOutputUser.ScrollToCaret();
		}

		private void btnTestPlay_Click(object sender, EventArgs e)
		{
			string path = Path.GetDirectoryName(Application.ExecutablePath);
			// Occurrences of the GetString305 separator inside the config name and the test id are
			// replaced before the two are joined with it.
			var info = new ProcessStartInfo()
			{
				UseShellExecute = false,
				FileName = Path.Combine(path, StringTable.GetPlayerExeName()),
				Arguments = testConfigFileNameBox.Text.Replace(StringTable.GetString305(), StringTable.GetString34()) + StringTable.GetString305() + testIdBox.Text.Replace(StringTable.GetString305(), StringTable.GetString34()),
				WorkingDirectory = Project.instance.ProjectPath,
				RedirectStandardOutput = true,
				RedirectStandardError = true
			};
			// The start info already holds the current id, so the box moves on to the next one for
			// the following launch.
			this.testIdBox.Text = StringTable.GetTestIdPrefix() + (uniqueNameIndex++);
			try
			{
				var process = new System.Diagnostics.Process();
				process.StartInfo = info;
				this.grandchildrenProcesses.Add(process);
				process.EnableRaisingEvents = true;
				// Exited may fire off the UI thread, hence the InvokeRequired check; once no
				// tracked player is still running, the form is disabled and its result is set to
				// OK.
				process.Exited += delegate(object sender2, EventArgs e2) {
					this.grandchildrenProcesses = new ConcurrentBag<Process>(this.grandchildrenProcesses.Except(new[] { process }));
					if (grandchildrenProcesses.Count(p => (!p.HasExited)) <= 0)
					{
						if (this.editorBootUpEvent.InvokeRequired)
						{
							this.editorBootUpEvent.Invoke(new MethodInvoker(DisableTestForm));
						}
						else
						{
							this.Enabled = false;
						}
						this.btnOK_Click(null, null);
					}
				};
				// If Start reports no new process, the entry is dropped again; exceptions from
				// starting are swallowed.
				if (process.Start())
				{
					ListenTo(process, process.StandardOutput);
					ListenTo(process, process.StandardError);
				}
				else
				{
					this.grandchildrenProcesses = new ConcurrentBag<Process>(this.grandchildrenProcesses.Except(new[] { process }));
				}
			}
			catch { }
		}

		private void SetupEditor(Scintilla editor)
		{
			// StyleClearAll comes first because it resets every style to the default one, and the
			// colours set afterwards would otherwise be lost. The indices are the Lua lexer's
			// style numbers.
			editor.StyleClearAll();
			editor.Styles[0].ForeColor = Color.Silver;
			editor.Styles[1].ForeColor = Color.FromArgb(0x00, 0x80, 0x00);
			editor.Styles[2].ForeColor = Color.FromArgb(0x00, 0x80, 0x00);
			editor.Styles[4].ForeColor = Color.Olive;
			editor.Styles[5].ForeColor = Color.Blue;
			editor.Styles[13].ForeColor = Color.Blue;
			editor.Styles[6].ForeColor = Color.FromArgb(0xA3, 0x15, 0x15);
			editor.Styles[7].ForeColor = Color.FromArgb(0xA3, 0x15, 0x15);
			editor.Styles[12].BackColor = Color.Pink;
			editor.Styles[10].ForeColor = Color.Purple;
			editor.Styles[9].ForeColor = Color.Maroon;

			// Margin 0 shows line numbers in a column 16 pixels wide.
			editor.Margins[0].Width = 16;
			editor.Margins[0].Type = ScintillaNET.MarginType.Number;
			
			editor.Lexer = ScintillaNET.Lexer.Lua;
		}

		private void btnOkTestState_Click(object sender, EventArgs e)
		{
			// Encoding the UTF-8 text as Base64 keeps a multi-line script on one stdin line after
			// the command prefix; write failures, such as a child that has exited, are ignored.
			var bytes = Encoding.UTF8.GetBytes(editorTestState.Text);
			try
			{
				_process.StandardInput.WriteLine(StringTable.GetEditGlobalDataCommand() + Convert.ToBase64String(bytes));
			}
			catch { }
		}

		private void btnOkBootUpEvent_Click(object sender, EventArgs e)
		{
			// Uses the same encoding as the test-state button, with the global-event command
			// prefix.
			var bytes = Encoding.UTF8.GetBytes(editorBootUpEvent.Text);
			try
			{
				_process.StandardInput.WriteLine(StringTable.GetEditGlobalEventCommand() + Convert.ToBase64String(bytes));
			}
			catch { }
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestPlayingDialog));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.textOutputUser = new System.Windows.Forms.RichTextBox();
			this.tabcontainerForEditors = new System.Windows.Forms.TabControl();
			this.tabOnBootUpEvent = new System.Windows.Forms.TabPage();
			this.btnOkBootUpEvent = new System.Windows.Forms.Button();
			this.editorBootUpEvent = new ScintillaNET.Scintilla();
			this.tabTestState = new System.Windows.Forms.TabPage();
			this.btnOkTestState = new System.Windows.Forms.Button();
			this.editorTestState = new ScintillaNET.Scintilla();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnTestPlay = new System.Windows.Forms.Button();
			this.testIdBox = new System.Windows.Forms.TextBox();
			this.labelTestId = new System.Windows.Forms.Label();
			this.labelConfigFileName = new System.Windows.Forms.Label();
			this.testConfigFileNameBox = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabcontainerForEditors.SuspendLayout();
			this.tabOnBootUpEvent.SuspendLayout();
			this.tabTestState.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, StringTable.GetSplitContainerName());
			this.splitContainer1.Name = StringTable.GetSplitContainerName();
			// 
			// splitContainer1.Panel1
			// 
			resources.ApplyResources(this.splitContainer1.Panel1, StringTable.GetSplitPanel1Name());
			this.splitContainer1.Panel1.Controls.Add(this.textOutputUser);
			// 
			// splitContainer1.Panel2
			// 
			resources.ApplyResources(this.splitContainer1.Panel2, StringTable.GetSplitPanel2Name());
			this.splitContainer1.Panel2.Controls.Add(this.tabcontainerForEditors);
			// 
			// textOutputUser
			// 
			resources.ApplyResources(this.textOutputUser, StringTable.GetOutputBoxName());
			this.textOutputUser.BackColor = System.Drawing.Color.White;
			this.textOutputUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textOutputUser.Name = StringTable.GetOutputBoxName();
			this.textOutputUser.ReadOnly = true;
			// 
			// tabcontainerForEditors
			// 
			resources.ApplyResources(this.tabcontainerForEditors, StringTable.GetTabContainerName());
			this.tabcontainerForEditors.Controls.Add(this.tabOnBootUpEvent);
			this.tabcontainerForEditors.Controls.Add(this.tabTestState);
			this.tabcontainerForEditors.Name = StringTable.GetTabContainerName();
			this.tabcontainerForEditors.SelectedIndex = 0;
			// 
			// tabOnBootUpEvent
			// 
			resources.ApplyResources(this.tabOnBootUpEvent, StringTable.GetBootUpEventTabName());
			this.tabOnBootUpEvent.Controls.Add(this.btnOkBootUpEvent);
			this.tabOnBootUpEvent.Controls.Add(this.editorBootUpEvent);
			this.tabOnBootUpEvent.Name = StringTable.GetBootUpEventTabName();
			this.tabOnBootUpEvent.UseVisualStyleBackColor = true;
			// 
			// btnOkBootUpEvent
			// 
			resources.ApplyResources(this.btnOkBootUpEvent, StringTable.GetBootUpEventOkName());
			this.btnOkBootUpEvent.Name = StringTable.GetBootUpEventOkName();
			this.btnOkBootUpEvent.UseVisualStyleBackColor = true;
			this.btnOkBootUpEvent.Click += new System.EventHandler(this.btnOkBootUpEvent_Click);
			// 
			// editorBootUpEvent
			// 
			resources.ApplyResources(this.editorBootUpEvent, StringTable.GetBootUpEventEditorName());
			this.editorBootUpEvent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.editorBootUpEvent.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.editorBootUpEvent.HScrollBar = false;
			this.editorBootUpEvent.Name = StringTable.GetBootUpEventEditorName();
			this.editorBootUpEvent.Tag = StringTable.GetString34();
			this.editorBootUpEvent.UseTabs = true;
			// 
			// tabTestState
			// 
			resources.ApplyResources(this.tabTestState, StringTable.GetTestStateTabName());
			this.tabTestState.Controls.Add(this.btnOkTestState);
			this.tabTestState.Controls.Add(this.editorTestState);
			this.tabTestState.Name = StringTable.GetTestStateTabName();
			this.tabTestState.UseVisualStyleBackColor = true;
			// 
			// btnOkTestState
			// 
			resources.ApplyResources(this.btnOkTestState, StringTable.GetTestStateOkName());
			this.btnOkTestState.Name = StringTable.GetTestStateOkName();
			this.btnOkTestState.UseVisualStyleBackColor = true;
			this.btnOkTestState.Click += new System.EventHandler(this.btnOkTestState_Click);
			// 
			// editorTestState
			// 
			resources.ApplyResources(this.editorTestState, StringTable.GetTestStateEditorName());
			this.editorTestState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.editorTestState.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.editorTestState.HScrollBar = false;
			this.editorTestState.Name = StringTable.GetTestStateEditorName();
			this.editorTestState.Tag = StringTable.GetString34();
			this.editorTestState.UseTabs = true;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, StringTable.GetOkButtonName());
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnOK.Name = StringTable.GetOkButtonName();
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnTestPlay
			// 
			resources.ApplyResources(this.btnTestPlay, StringTable.GetTestPlayButtonName());
			this.btnTestPlay.Name = StringTable.GetTestPlayButtonName();
			this.btnTestPlay.UseVisualStyleBackColor = true;
			this.btnTestPlay.Click += new System.EventHandler(this.btnTestPlay_Click);
			// 
			// testIdBox
			// 
			resources.ApplyResources(this.testIdBox, StringTable.GetTestIdBoxName());
			this.testIdBox.Name = StringTable.GetTestIdBoxName();
			// 
			// labelTestId
			// 
			resources.ApplyResources(this.labelTestId, StringTable.IntensityLabelName());
			this.labelTestId.Name = StringTable.IntensityLabelName();
			// 
			// labelConfigFileName
			// 
			resources.ApplyResources(this.labelConfigFileName, StringTable.DurationLabelName());
			this.labelConfigFileName.Name = StringTable.DurationLabelName();
			// 
			// testConfigFileNameBox
			// 
			resources.ApplyResources(this.testConfigFileNameBox, StringTable.GetConfigFileNameBoxName());
			this.testConfigFileNameBox.Name = StringTable.GetConfigFileNameBoxName();
			// 
			// TestPlayingDialog
			// 
			resources.ApplyResources(this, StringTable.FormResourceName());
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOK;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.labelConfigFileName);
			this.Controls.Add(this.testConfigFileNameBox);
			this.Controls.Add(this.labelTestId);
			this.Controls.Add(this.testIdBox);
			this.Controls.Add(this.btnTestPlay);
			this.Controls.Add(this.btnOK);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.GetTestPlayingDialogName();
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Load += new System.EventHandler(this.TestPlayingDialog_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.tabcontainerForEditors.ResumeLayout(false);
			this.tabOnBootUpEvent.ResumeLayout(false);
			this.tabTestState.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void DisableTestForm()
		{
			this.Enabled = false;
		}

		private void TestPlayingDialog_Load(object sender, EventArgs e)
		{
			// Closing is hooked here, and a first player is launched at once, so the dialog opens
			// with a test already running.
			FormClosing += new FormClosingEventHandler(TestPlayingDialog_FormClosing);
			btnTestPlay_Click(null, null);
		}

		private void TestPlayingDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Asks the child to close, then polls every 100 ms up to 50 times, about five seconds
			// at most on the UI thread, before killing it; Kill errors for processes already gone
			// are swallowed.
			if (_process != null)
			{
				try
				{
					_process.StandardInput.WriteLine(StringTable.GetCloseDialogCommand());
				}
				catch { }
				int retryCount = 50;
				while (_process != null && !_process.HasExited && (retryCount--) > 0)
				{
					System.Threading.Thread.Sleep(100);
				}
				try
				{
					_process.Kill();
				}
				catch { }
			}
			// Every tracked player is killed too, whether or not it is still running.
			foreach (var process in grandchildrenProcesses)
			{
				try
				{
					process.Kill();
				}
				catch { }
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal dialog; the Exited handler calls this when the
			// last player ends.
			DialogResult = DialogResult.OK;
		}
	}
}
