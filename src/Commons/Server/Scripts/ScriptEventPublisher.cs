/*
 * Keeps a list of Lua closures that scripts subscribe to, and invokes them when the host raises an
 * event. Scripts call Add and Remove. Host code dispatches with Call, or with Call2 when a local
 * context table is needed. Each dispatch runs over a snapshot of the list and isolates failures
 * per listener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using GameData;

namespace Commons.Server.Scripts
{
    [MoonSharp.Interpreter.MoonSharpUserData]
    public class ScriptEventPublisher
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly BuffCollection<MoonSharp.Interpreter.Closure> _listeners = new BuffCollection<MoonSharp.Interpreter.Closure>();
        public void Add(MoonSharp.Interpreter.Closure c)
        {
            // The list is capped at 128 listeners, and extra subscriptions are silently ignored. A
            // closure is added only when Helpers.IndexOfItem reports a negative index, so
            // subscribing twice does not make it fire twice.
            if (_listeners.Count >= 128)
                return;

            if (Helpers.IndexOfItem(_listeners, c) < 0)
                _listeners.Add(c);
        }

        public void Remove(MoonSharp.Interpreter.Closure c)
        {
            _listeners.Remove(c);
        }

        [MoonSharp.Interpreter.MoonSharpHidden]
        public void Call(params object[] args)
        {
            // The loop iterates a ToArray snapshot, so a listener that adds or removes listeners
            // during dispatch does not disturb the current pass. Each exception is logged and
            // swallowed, so one failing listener never stops the rest.
            foreach (var c in _listeners.ToArray())
            {
                try
                {
                    c?.Call(args);
                }
                catch (Exception e)
                {
                    logger.Warn("ScriptEventPublisher.Call", e);
                }
            }
        }

        [MoonSharp.Interpreter.MoonSharpHidden]
        public void Call2(MoonSharp.Interpreter.Table localContext, params object[] args)
        {
            foreach (var c in _listeners.ToArray())
            {
                try
                {
                    // Each argument is wrapped as a DynValue bound to the closure's own script
                    // before the closure is invoked through that script together with
                    // localContext.
                    var args2 = new MoonSharp.Interpreter.DynValue[args.Length];
                    for (int i = 0; i < args2.Length; i++)
                        args2[i] = MoonSharp.Interpreter.DynValue.FromObject(c.OwnerScript, args[i]);

                    c.OwnerScript.Call2(MoonSharp.Interpreter.DynValue.FromObject(c.OwnerScript, c), args2, localContext);
                }
                catch (Exception e)
                {
                    logger.Warn("ScriptEventPublisher.Call", e);
                }
            }
        }
        internal void Clear()
        {
            _listeners.Clear();
        }
    }
}
