/*
 * Keeps one shared manager that restarts a one-shot countdown whenever a project is saved, loaded
 * or has its recovery file written, and writes a recovery file on the main form's thread when the
 * countdown ends. Events only arrive after Initialize registers the manager as a listener. Each
 * restart cancels the previous countdown, so an earlier countdown ends without saving. The
 * settings-backed toggle is checked both when a countdown starts and again just before saving.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Threading;
using Commons;

namespace Creator
{
    public class AutoSaveManager : NekoEventListener
    {
        private static AutoSaveManager _instance;
        /// <summary>
        /// Null until the first restart; on each restart the old source is cancelled and then
        /// replaced.
        /// </summary>
        private CancellationTokenSource _autoSaveTimerCancellation;

        public bool UseAutoSaving
        {
            get
            {
                return Properties.Settings.Default.UseAutoSaving;
            }
            set
            {
                Properties.Settings.Default.UseAutoSaving = value;
            }
        }

        /// <summary>
        /// Read as whole minutes: a setting of 5 becomes TimeSpan(0, 5, 0), five minutes.
        /// </summary>
        public int AutoSavingDelay
        {
            get
            {
                return Properties.Settings.Default.AutoSavingDelay;
            }
            set
            {
                Properties.Settings.Default.AutoSavingDelay = value;
            }
        }

        private AutoSaveManager()
        {

        }

        /// <summary>
        /// Creates the single instance on first call; the private constructor makes this the only
        /// way to get one.
        /// </summary>
        public static AutoSaveManager Get()
        {
            if (_instance == null)
            {
                _instance = new AutoSaveManager();
            }
            
            return _instance;
        }

        void NekoEventListener.HandleEvent(NekoEvent e)
        {
            switch (e.type)
            {
                case NekoEventType.PROJECT_SAVED:
                case NekoEventType.PROJECT_RECOVERY_FILE_SAVED:
                case NekoEventType.PROJECT_LOADED:
                    AutoSaveTimerRestart();
                    break;
            }
        }

        /// <summary>
        /// Until this runs, no events reach HandleEvent, so countdowns only start through direct
        /// calls to AutoSaveTimerRestart.
        /// </summary>
        public void Initialize()
        {
            App.AddListener(this);
        }

        /// <summary>
        /// A cancelled token makes Task.Delay throw; the catch turns that into a plain return, so a
        /// cancelled countdown never saves.
        /// </summary>
        private async void StartAutoSaveTimerAsync()
        {
            TimeSpan delayTime = new TimeSpan(0, AutoSavingDelay, 0);
            try
            {
                await Task.Delay(delayTime, _autoSaveTimerCancellation.Token);
            }
            catch (Exception)
            {
                return;
            }

            // The save is marshalled to the main form's thread with Invoke, since the code after
            // the await may not resume on that thread.
            MainForm.instance.Invoke(new MethodInvoker(delegate ()
            {
                if (NekoProject.instance != null && UseAutoSaving)
                {
                    NekoProject.instance.SaveRecoveryFile();
                }
            }));
            
        }

        public void AutoSaveTimerRestart()
        {
            if (_autoSaveTimerCancellation != null)
            {
                _autoSaveTimerCancellation.Cancel();
            }
            // Cancelling comes before this check, so turning auto-saving off and then restarting
            // also stops a running countdown.
            if (!UseAutoSaving)
            {
                return;
            }

            _autoSaveTimerCancellation = new CancellationTokenSource();
            StartAutoSaveTimerAsync();
        }

        public void AutoSaveTimerStop()
        {
            if (_autoSaveTimerCancellation != null)
            {
                _autoSaveTimerCancellation.Cancel();
            }
        }
    }
}
