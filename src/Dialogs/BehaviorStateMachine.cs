/*
 * Holds one UnitBehavior per integer id for a unit and runs the current one. AddState registers
 * behaviors, ChangeState swaps them by calling OnExit and then OnEnter, and UpdateState forwards
 * each tick to the current behavior.
 */
using System;
using System.Collections.Generic;
using Game;
using Localization;
using MoonSharp.Interpreter;

namespace Dialogs
{
  public class BehaviorStateMachine
  {
    private UnitBehavior _current;
    private Unit _owner;
    private int _stateId;
    private Commons.Server.Scripts.ScriptServer _scriptManager;
    private IDictionary<int, UnitBehavior> _states = new Dictionary<int, UnitBehavior>();

    public UnitBehavior current
    {
      get
      {
        return this._current;
      }
      set
      {
        this._current = value;
      }
    }

    public Unit Owner
    {
      get
      {
        return this._owner;
      }
      set
      {
        this._owner = value;
      }
    }

    public int GetStateID
    {
      get
      {
        return this._stateId;
      }
    }

    public Commons.Server.Scripts.ScriptServer ScriptManager
    {
      get
      {
        return this._scriptManager;
      }
      set
      {
        this._scriptManager = value;
      }
    }

    public void AddState<T>(int id) where T : UnitBehavior, new()
    {
      // A duplicate id is logged and ignored, and the first behavior is kept.
      if (this._states.ContainsKey(id))
      {
        Console.WriteLine(StringTable.GetString460());
        return;
      }
      this._states.Add(id, new T());
      // Attach gives the new behavior its back reference to this machine, which it uses for Owner
      // and ScriptManager.
      this._states[id].Attach(this);
    }

    public void ChangeState(int id, Closure callback = null)
    {
      // Choosing the current state again does nothing, so its callback is not replaced and OnEnter
      // is not run again. The _current check lets the first change to id 0 proceed even though
      // _stateId starts at 0.
      if (this._current != null && this._stateId == id)
        return;
      if (!this._states.ContainsKey(id))
      {
        // An unknown id is logged and the current behavior keeps running.
        Console.WriteLine(StringTable.GetString461());
        return;
      }
      if (this._current != null)
        this._current.OnExit();
      this._current = this._states[id];
      // The callback is set before OnEnter because behaviors such as EnemyUnitBehavior call it
      // from OnEnter.
      this._current.scriptCallback = callback;
      if (this._current != null)
        this._current.OnEnter();
      this._stateId = id;
    }

    public void UpdateState(float deltaTime)
    {
      if (this._current != null)
        this._current.OnUpdate(deltaTime);
    }
  }
}
