/*
 * Delays and merges project recovery saves. Preview show/hide and open-recent-package events reach
 * HandleEvent once Register has added the instance as an editor listener, and each one calls
 * RequestSave. RequestSave cancels any pending wait and, if auto-saving is enabled, starts a new
 * wait of AutoSavingDelay minutes, so a burst of events yields one save. A wait that finishes
 * uncancelled runs SaveNow on the main form's thread to write a recovery copy. The only shared
 * state is the `interruption` token source.
 */
using System;
using Actions;
using Commons;
using Core;
using Creator;
using Dialogs;

namespace AutoSave
{
    public class AutoSaver : NekoEventListener
    {
        static AutoSaver _instance;

        public bool UseAutoSaving
        {
            get
            {
                return Creator.Properties.Settings.Default.UseAutoSaving;
            }
            set
            {
                Creator.Properties.Settings.Default.UseAutoSaving = value;
            }
        }

        /// <summary>
        /// Read as minutes: _autoSave builds `new TimeSpan(0, AutoSavingDelay, 0)`, so 5 means a
        /// five-minute wait.
        /// </summary>
        public int AutoSavingDelay
        {
            get
            {
                return Creator.Properties.Settings.Default.AutoSavingDelay;
            }
            set
            {
                Creator.Properties.Settings.Default.AutoSavingDelay = value;
            }
        }

        AutoSaver()
        {

        }

        public static AutoSaver GetInstance()
        {
            if (_instance == null)
            {
                _instance = new AutoSaver();
            }
            return _instance;
        }

        /// <summary>
        /// Token source of the latest requested wait; cancelling it stops that wait before it
        /// saves.
        /// </summary>
        System.Threading.CancellationTokenSource interruption;

        public void Register()
        {
            EditorState.AddListener(this);
        }

        void NekoEventListener.HandleEvent(GameEvent data)
        {
            switch (data.type)
            {
                case PacketId.ShowPreviewData:
                case PacketId.HidePreviewData:
                case PacketId.OpenRecentPackage:
                    RequestSave();
                    break;
            }
        }

        async void _autoSave()
        {
            var delay = new TimeSpan(0, AutoSavingDelay, 0);
            // Captured so that, after a cancelled wait, the field is cleared only if no newer
            // request has replaced it; otherwise the newer wait would lose its source.
            var source = interruption;
            try
            {
                await System.Threading.Tasks.Task.Delay(delay, source.Token);
            }
            catch (Exception)
            {
                if (interruption == source)
                {
                    interruption = null;
                }
                return;
            }
            // Invoke runs SaveNow on the main form's UI thread rather than on the timer
            // continuation.
            MainForm.Instance.Invoke(new System.Windows.Forms.MethodInvoker(SaveNow));
        }

        public void RequestSave()
        {
            if (interruption != null)
            {
                interruption.Cancel();
            }
            // Cancelling comes before this check, so a request made with auto-saving off still
            // stops a save already pending.
            if (!UseAutoSaving)
            {
                return;
            }
            interruption = new System.Threading.CancellationTokenSource();
            _autoSave();
        }

        public void CancelSave()
        {
            if (interruption != null)
            {
                interruption.Cancel();
            }
        }

        void SaveNow()
        {
            // The setting is checked again because it may have been switched off during the delay.
            if (Project.instance != null && UseAutoSaving)
            {
                Project.instance.SaveRecoveryCopy();
            }
        }
    }
}
