/*
 * Runs a monster whose decisions come from a script callback. A ScriptEnemyUnitAI wrapper is
 * created once. The callback that BehaviorStateMachine.ChangeState stored is called with the
 * script unit, that wrapper and an event code: -1 on enter, 0 every two seconds, 1 on attack with
 * an AttackedEventData, and 2 on death. The built-in chasing in Execute runs only while
 * needsUpdate is true.
 */
using Actions;
using Dialogs;
using Game;

namespace AutoSave
{
  public class EnemyUnitBehavior : UnitBehavior
  {
    private MonsterUnit _unit;
    private Commons.Server.Scripts.ScriptServer _sm;
    private Commons.Server.Scripts.ScriptEnemyUnitAI _ai;
    private float _elapsedTime;
    private float _searchTime;
    private float _targetTime;
    /// <summary>
    /// Public; OnEnter resets it to false on each entry and nothing in this class sets it to true,
    /// so Execute runs only after outside code sets it.
    /// </summary>
    public bool needsUpdate;

    public override void OnEnter()
    {
      if (this.isFirstEnter)
      {
        this._unit = this.stateMachine.Owner as MonsterUnit;
        this._sm = this.stateMachine.ScriptManager;
        this._ai = new Commons.Server.Scripts.ScriptEnemyUnitAI(this._sm, this._unit, this);
        this.isFirstEnter = false;
      }
      // Starting at 2 delays the first periodic call; with a 0.05 s deltaTime it fires after 40
      // updates.
      this._elapsedTime = 2f;
      this.needsUpdate = false;
      // The enter event is skipped when no player is on the field or when the callback, unit,
      // script unit or AI wrapper is missing.
      if (this.scriptCallback == null || this._unit?.field == null || this._unit.field.playerCount <= 0 || this._unit.ScriptUnit == null || this._ai == null)
        return;
      this.scriptCallback.Call((object) this._unit.ScriptUnit, (object) this._ai, (object) -1);
    }

    public override void OnUpdate(float deltaTime)
    {
      this._elapsedTime -= deltaTime;
      if ((double) this._elapsedTime <= 0.0)
      {
        this._elapsedTime = 2f;
        // When the timer fires and there is no callback, this return also skips Execute for that
        // update.
        if (this.scriptCallback == null)
          return;
        if (this._unit?.field != null && this._unit.field.playerCount > 0 && this._unit.ScriptUnit != null && this._ai != null)
          this.scriptCallback.Call((object) this._unit.ScriptUnit, (object) this._ai, (object) 0);
      }
      if (!this.needsUpdate)
        return;
      this.Execute(deltaTime);
    }

    public override void OnExit()
    {
    }

    public override void OnDeath()
    {
      if (this.scriptCallback == null || this._unit?.ScriptUnit == null || this._ai == null)
        return;
      this.scriptCallback.Call((object) this._unit.ScriptUnit, (object) this._ai, (object) 2);
    }

    public override void OnAttacked(long character, int damage, bool critical)
    {
      // The event data is built before the guard, so it is created even when the callback is not
      // called.
      Commons.Server.Scripts.AttackedEventData eventData = new Commons.Server.Scripts.AttackedEventData(character, damage, critical);
      if (this.scriptCallback == null || this._unit?.ScriptUnit == null || this._ai == null)
        return;
      this.scriptCallback.Call((object) this._unit.ScriptUnit, (object) this._ai, (object) 1, (object) eventData);
    }

    /// <summary>
    /// The same chase and search steps as AttackBehavior, but reached only while needsUpdate is
    /// set.
    /// </summary>
    private void Execute(float deltaTime)
    {
      if (this._unit == null)
        return;
      Unit target = this._unit.target;
      MapInstance field = this._unit.field;
      if (target != null)
      {
        // A target on another field or a dead target is cleared and movement is reset.
        if (target.field != field || target.IsDead)
        {
          this._unit.ResetMoveState();
          this._unit.target = null;
        }
        else
        {
          this._targetTime -= deltaTime;
          if ((double) this._targetTime <= 0.0)
          {
            // Path requests are limited to one per 0.1 s.
            this._targetTime = 0.1f;
            this._unit.TryMoveTo(target.Id, target.Position);
          }
        }
      }
      else
      {
        if (this._unit.data.attackType != 1)
          return;
        this._searchTime -= deltaTime;
        if ((double) this._searchTime <= 0.0)
        {
          this._searchTime = 1f;
          if (field != null && field.playerCount > 0)
          {
            // Searches within 200 units once a second while players are present, passing the
            // bitwise complement of teamTag.
            this._unit.target = field.FindNearestUnit(this._unit.Position, 200f, Unit.UnitKind.Any, ~this._unit.teamTag, this._unit);
          }
          else
          {
            this._unit.target = null;
          }
        }
      }
    }
  }
}
