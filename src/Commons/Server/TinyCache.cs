/*
 * Keeps one process-wide copy of the common model. Start loads it from CommonModel.Get() at once,
 * then a repeating timer reloads it every ten seconds.
 */
using System.Timers;

namespace Commons.Server
{
    public class TinyCache
    {
        private readonly static TinyCache _singleton = new TinyCache();
        private Timer _timer = null;
        public Commons.Server.Models.CommonModel commons;

        public static TinyCache Get()
        {
            return _singleton;
        }

        private TinyCache()
        {
        }

        public void Start()
        {
            if( _timer != null)
                return;

            // 1000 * 10 ms is 10 seconds, and AutoReset keeps the timer firing. Elapsed runs on a
            // thread-pool thread, so code reading commons can see it replaced at any moment.
            _timer = new Timer(1000 * 10);
            _timer.Elapsed += (a, b) => { Reload(); };
            _timer.AutoReset = true;
            _timer.Start();

            Reload();
        }

        private void Reload()
        {
            commons = Commons.Server.Models.CommonModel.Get();
        }

        /// <summary>
        /// Returns the fixed value 1 without reading commons.
        /// </summary>
        public float GetTotalTaxRate()
        {
            return 1;
        }
    }
}
