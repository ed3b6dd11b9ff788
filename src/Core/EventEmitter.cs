/*
 * Keeps an ordered list of listeners and delivers each GameEvent to them in the order they were
 * added, so that one listener's failure does not stop the others. The convenience overloads first
 * build a GameEvent, with a single args object (DispatchEvent, Emit) or with an args array
 * (DisPatchEvent), and then deliver it.
 */
using System;
using System.Collections.Generic;

namespace Core
{
    public class EventEmitter
    {
        private readonly List<NekoEventListener> _listeners = new List<NekoEventListener>();

        public void AddListener(NekoEventListener l)
        {
            // A listener already in the list by Equals is ignored, so each listener is called at
            // most once per event.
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

        public void DispatchEvent(GameEvent e)
        {
            // Count is read again on each pass, so a listener added during a dispatch receives the
            // same event.
            for (var i = 0; i < this._listeners.Count; i++)
            {
                NekoEventListener nekoEventListener = this._listeners[i];
                try
                {
                    nekoEventListener.HandleEvent(e);
                }
                catch (Exception ex)
                {
                    // A listener that throws is written to the console, and the remaining
                    // listeners still run.
                    Console.WriteLine(ex?.ToString()+ "\nStacktrace --\n" + ex.StackTrace);
                }
            }
        }

        public void DispatchEvent(PacketId type, object args = null)
        {
            DispatchEvent(new GameEvent(type, args));
        }

        public void DisPatchEvent(PacketId type, params object[] argsArray)
        {
            DispatchEvent(new GameEvent(type, argsArray));
        }

        public void Emit(PacketId type, object args) => DispatchEvent(type, args);
    }
}
