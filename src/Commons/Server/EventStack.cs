/*
 * Holds one frame of command execution: a command list, a cursor into it and optional loop
 * settings over a set of ids.
 */
using MoonSharp.Interpreter;
using network;
using System.Collections.Generic;

namespace Commons.Server
{
    public class EventStack
    {
        public MainCommand mainCommandType;
        public List<TGameMapEventCommand> commands;
        public int cursorIdx;
        public bool loop;
        public int loopIndex;
        public IEnumerable<long> loopItems;

        /// <summary>
        /// loopIndex is not set here and starts at 0.
        /// </summary>
        public EventStack(MainCommand mainCommandType, List<TGameMapEventCommand> commands, bool loop = false, IEnumerable<long> loopItems = null)
        {
            this.mainCommandType = mainCommandType;
            this.commands = commands;
            this.cursorIdx = 0;
            this.loop = loop;
            this.loopItems = loopItems;
        }

        public bool done
        {
            get
            {
                // Done once the cursor is outside 0..Count-1, so an empty list is done at once.
                return this.cursorIdx < 0 || this.cursorIdx >= this.commands.Count;
            }
        }
    }
}
