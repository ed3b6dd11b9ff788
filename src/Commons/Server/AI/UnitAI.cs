/*
 * A small state machine for unit behaviour. AddState creates one state per integer ID, ChangeState
 * exits the current state and enters another, and Update runs the current state's Execute each
 * tick. Owner and ScriptManager must be set before the first ChangeState, because states read them
 * from the machine on their first Enter.
 */
using System;
using System.Collections.Generic;

using MoonSharp.Interpreter;

using Commons.Server.Component.Unit;
using Commons.Server.Scripts;

namespace Commons.Server.AI
{
    public class AIState
    {
        protected UnitAI _ai;
        /// <summary>
        /// Stays true until a state's first Enter, where subclasses cache data from the machine.
        /// Instances are kept and reused, so it stays false afterwards.
        /// </summary>
        protected bool first = true;
        /// <summary>
        /// Script function set by ChangeState on every entry; it is null when none was passed.
        /// </summary>
        public Closure closure;

        public virtual void Enter()
        {
        }

        public virtual void Execute(float dt)
        {
        }

        public virtual void Exit()
        {
        }

        public void SetFSM(UnitAI ai)
        {
            _ai = ai;
        }

        public virtual void HandleDead()
        {
        }

        public virtual void HandleAttacked(long damage, int skillDataID, bool critical)
        {
        }
    }

    public class UnitAI
    {
        private AIState _current;
        public AIState current
        {
            get { return _current; }
            set { _current = value; }
        }

        private IDictionary<int, AIState> _stateDictionary = new Dictionary<int, AIState>();
        private MovableUnit _owner;

        public MovableUnit Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        private int _stateID;
        public int GetStateID { get { return _stateID; } }

        private ScriptServer _scriptManager;

        public ScriptServer ScriptManager
        {
            get { return _scriptManager; }
            set { _scriptManager = value; }
        }

        public void AddState<T>(int stateID) where T : AIState, new()
        {
            if (_stateDictionary.ContainsKey(stateID))
            {
                Console.WriteLine("exist State!");
                return;
            }

            // Creates one instance per ID and binds it to this machine at once, so its Enter can
            // reach Owner and ScriptManager. A duplicate ID is logged and ignored, and the first
            // instance is kept.
            _stateDictionary.Add(stateID, new T());
            _stateDictionary[stateID].SetFSM(this);
        }

        public void ChangeState(int stateID, Closure closure = null)
        {
            // Requesting the active ID again does nothing, so the closure the state already holds
            // is not replaced.
            if (_current != null && _stateID == stateID)
            {
                return;
            }
            if (!_stateDictionary.ContainsKey(stateID))
            {
                Console.WriteLine("not contain state");
                return;
            }
            if (_current != null)
            {
                _current.Exit();
            }

            _current = _stateDictionary[stateID];
            // The closure is assigned before Enter so that Enter can call it; passing none clears
            // the previous closure.
            _current.closure = closure;
            if (_current != null)
            {
                _current.Enter();
            }
            _stateID = stateID;
        }

        public void Update(float dt)
        {
            if (_current != null) _current.Execute(dt);
        }
    }
}
