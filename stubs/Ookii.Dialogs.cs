// Stand-in for the Ookii.Dialogs package, which NuGet does not serve here: only the members Creator calls, built on WinForms (FolderBrowserDialog, a small Form with a ProgressBar driven by a BackgroundWorker).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ookii.Dialogs
{
    public enum ProgressBarStyle { ProgressBar }

    public class VistaFolderBrowserDialog : Component
    {
        /// <summary>
        /// Wraps the classic FolderBrowserDialog, not the Vista-style folder picker that Ookii
        /// shows.
        /// </summary>
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public string SelectedPath => dialog.SelectedPath;

        public DialogResult ShowDialog() => dialog.ShowDialog();

        protected override void Dispose(bool disposing)
        {
            if (disposing) dialog.Dispose();
            base.Dispose(disposing);
        }
    }

    public class ProgressDialog : Component
    {
        private readonly BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
        private ProgressBar bar;

        public ProgressDialog()
        {
            worker.DoWork += (s, e) => DoWork?.Invoke(this, e);
            worker.ProgressChanged += (s, e) => { if (bar != null) bar.Value = System.Math.Max(0, System.Math.Min(100, e.ProgressPercentage)); };
        }

        public string WindowTitle { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Ignored in this stub: the form has no cancel button and its close box is hidden.
        /// </summary>
        public bool ShowCancelButton { get; set; }

        public ProgressBarStyle ProgressBarStyle { get; set; }

        public event DoWorkEventHandler DoWork;

        public event RunWorkerCompletedEventHandler RunWorkerCompleted;

        public void ReportProgress(int percentProgress) => worker.ReportProgress(percentProgress);

        public void ShowDialog(IWin32Window owner)
        {
            RunWorkerCompletedEventArgs completed = null;
            using (var form = new Form { Text = WindowTitle ?? "", FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(400, 76) })
            {
                form.Controls.Add(new Label { Text = Text ?? "", Location = new Point(12, 12), Size = new Size(376, 20), AutoEllipsis = true });
                form.Controls.Add(bar = new ProgressBar { Location = new Point(12, 40), Size = new Size(376, 22), Maximum = 100 });
                RunWorkerCompletedEventHandler done = (s, e) => { completed = e; form.Close(); };
                worker.RunWorkerCompleted += done;
                form.FormClosing += (s, e) => e.Cancel = completed == null;
                form.Shown += (s, e) => worker.RunWorkerAsync();
                try { form.ShowDialog(owner); }
                finally { worker.RunWorkerCompleted -= done; bar = null; }
            }
            RunWorkerCompleted?.Invoke(this, completed);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) worker.Dispose();
            base.Dispose(disposing);
        }
    }
}
