// Stand-in for the SmartThreadPool package (Amib.Threading), which NuGet does not serve here: only the members Creator calls, a small pool of worker threads.
using System.Collections.Generic;
using System.Threading;

namespace Amib.Threading
{
    public delegate void Action();

    public delegate object WorkItemCallback(object state);

    public enum WorkItemPriority { Normal }

    public class SmartThreadPool
    {
        private readonly Queue<System.Action> queue = new Queue<System.Action>();
        private int threads, idle;

        public int MinThreads { get; set; }

        public int MaxThreads { get; set; } = 25;

        public void QueueWorkItem(WorkItemCallback callback) => Enqueue(() => callback(null));

        /// <summary>
        /// The priority argument is ignored, and no work-item result is returned.
        /// </summary>
        public void QueueWorkItem(Action action, WorkItemPriority priority) => Enqueue(() => action());

        public void QueueWorkItem<T1, T2>(System.Action<T1, T2> action, T1 arg1, T2 arg2, WorkItemPriority priority) => Enqueue(() => action(arg1, arg2));

        private void Enqueue(System.Action work)
        {
            lock (queue)
            {
                queue.Enqueue(work);
                Monitor.Pulse(queue);
                if (queue.Count > idle && threads < MaxThreads)
                {
                    threads++;
                    new Thread(Work) { IsBackground = true, Name = "SmartThreadPool" }.Start();
                }
            }
        }

        private void Work()
        {
            while (true)
            {
                System.Action work;
                lock (queue)
                {
                    while (queue.Count == 0)
                    {
                        idle++;
                        bool woken = Monitor.Wait(queue, 60000);
                        idle--;
                        if (!woken && queue.Count == 0 && threads > MinThreads)
                        {
                            threads--;
                            return;
                        }
                    }
                    work = queue.Dequeue();
                }
                // Exceptions thrown by work are swallowed and discarded, not kept in a work-item
                // result.
                try { work(); }
                catch (System.Exception) { }
            }
        }
    }
}
