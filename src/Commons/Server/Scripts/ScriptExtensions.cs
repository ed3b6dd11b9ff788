/*
 * Calls a Lua function with some globals temporarily replaced by the entries of a local context
 * table, then puts the earlier global values back even if the call throws.
 */
using System.Collections.Generic;
using MoonSharp.Interpreter;

namespace Commons.Server.Scripts
{
    public static class ScriptExtensions
    {
        public static DynValue Call2(this Script script, DynValue function, DynValue[] args, Table localContext)
        {
            // Without a context the call is a plain Script.Call.
            if (localContext == null)
            {
                return script.Call(function, args);
            }
            var saved = new List<KeyValuePair<DynValue, DynValue>>();
            foreach (TablePair pair in localContext.Pairs)
            {
                // Each earlier value is captured before its override, so the finally block can
                // restore it.
                saved.Add(new KeyValuePair<DynValue, DynValue>(pair.Key, script.Globals.Get(pair.Key)));
                script.Globals.Set(pair.Key, pair.Value);
            }
            try
            {
                return script.Call(function, args);
            }
            finally
            {
                foreach (var pair in saved)
                {
                    script.Globals.Set(pair.Key, pair.Value);
                }
            }
        }
    }
}
