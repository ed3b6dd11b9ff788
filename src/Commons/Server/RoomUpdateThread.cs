/*
 * Runs one background thread that updates every registered Field, aiming for one pass about every
 * 20 milliseconds. AddField and RemoveField change the list the loop reads on each pass, so fields
 * can join or leave while the thread runs. Start begins the loop and returns at once if it is
 * already running. Dispose clears the thread reference, and the loop ends after its current pass.
 */
using System;
using System.Reflection;
using System.Threading;
using log4net;

namespace Commons.Server
{
    public class RoomUpdateThread
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Thread _thread = null;
        private readonly CopyOnWriteArrayList<Field> _fields = new CopyOnWriteArrayList<Field>();

        public int latency { get; private set; }

        public int fieldCount { get { return _fields.Count; } }

        public void Start()
        {
            if (_thread != null)
                return;

            _thread = new Thread(() =>
            {
                // Uses wall-clock milliseconds, so dt for each pass is the real gap since the
                // previous pass in seconds. For example, passes at 1021 ms and 1043 ms give 0.022.
                long lastUpdate = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;

                while (_thread != null)
                {
                    long curUpdate = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    float dt = (curUpdate - lastUpdate) / 1000f;
                    lastUpdate = curUpdate;
                    foreach (Field room in _fields.AsArray())
                    {
                        // Exceptions are caught for each field, so a failing field is logged
                        // without stopping the other fields or the thread.
                        try
                        {
                            room.Update(dt);
                        }
                        catch (Exception e)
                        {
                            logger.Warn("RoomUpdateThread.Update", e);
                        }
                    }
                    try
                    {
                        // Sleeps only for what is left of the 20 ms budget: a 7 ms pass sleeps 13
                        // ms, and a 25 ms pass sleeps 0.
                        int elapsed = (int)(DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - curUpdate);
                        Thread.Sleep(Math.Max(0, 20 - elapsed));
                    }
                    catch (ThreadInterruptedException)
                    {
                        break;
                    }
                }
            });
            _thread.Start();
        }

        public void Dispose()
        {
            _thread = null;
        }

        public void AddField(Field f)
        {
            _fields.Add(f);
        }

        public void RemoveField(Field f)
        {
            _fields.Remove(f);
        }
    }
}
