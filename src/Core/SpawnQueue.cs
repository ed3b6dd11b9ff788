/*
 * Holds a list of map event commands with a cursor into it, plus a group, a repeat flag, a counter
 * and target ids set at construction.
 */
using System.Collections.Generic;
using GameData;
using MoonSharp.Interpreter;
using Dialogs;

namespace Core
{
    public class SpawnQueue
    {
        public int Group;
        public List<GameMapEventCommand> Entries;
        public int Cursor;
        public bool Repeat;
        public int Counter;
        public IEnumerable<long> Targets;

        /// <summary>
        /// True once Cursor is negative or past the last entry; an empty list is done immediately.
        /// </summary>
        public bool done { get { return Cursor < 0 || Cursor >= Entries.Count; } }

        public SpawnQueue(int actionType, List<GameMapEventCommand> parameter, bool waiting = false, IEnumerable<long> users = null)
        {
            Group = actionType;
            Entries = parameter;
            Cursor = 0;
            Repeat = waiting;
            Targets = users;
        }
    }
}
