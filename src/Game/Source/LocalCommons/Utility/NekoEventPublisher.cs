using System;
using System.Collections.Generic;

namespace Commons
{
    public class NekoEventPublisher
    {
        private readonly List<NekoEventListener> _listeners = new List<NekoEventListener>();

        public void AddListener(NekoEventListener l)
        {
            if (_listeners.Contains(l))
            {
                return;
            }

            _listeners.Add(l);
        }

        public bool RemoveListener(NekoEventListener l)
        {
            return _listeners.Remove(l);
        }

        public void DispatchEvent(NekoEvent e)
        {
            for (var i = 0; i < this._listeners.Count; i++)
            {
                NekoEventListener nekoEventListener = this._listeners[i];
                try
                {
                    nekoEventListener.HandleEvent(e);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex?.ToString()+ "\nStacktrace --\n" + ex.StackTrace);
                }
            }
        }

        public void DispatchEvent(NekoEventType type, object args = null)
        {
            DispatchEvent(new NekoEvent(type, args));
        }

        public void DisPatchEvent(NekoEventType type, params object[] argsArray)
        {
            DispatchEvent(new NekoEvent(type, argsArray));
        }
    }
}
