/*
 * Provides the base for script wrappers. Each one keeps its owning server and gets its own Lua
 * table for script data. ScriptUnitAI does not store its unit.
 */
using MoonSharp.Interpreter;
using Game;

namespace Commons.Server.Scripts {
    [MoonSharpUserData]
    public class ScriptUnitAI : ScriptObject {
        public ScriptUnitAI(ScriptServer scriptManager, Unit unit) : base(scriptManager) {
        }
    }

    public class ScriptObject {
        protected ScriptServer _parent;
        public Table customData { get; set; }

        public ScriptObject(ScriptServer parent) {
            _parent = parent;
            // With no parent server, customData stays null.
            customData = parent?.CreateTable();
        }
    }
}
