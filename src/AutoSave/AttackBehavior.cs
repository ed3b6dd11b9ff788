/*
 * Drives a monster's chase-and-search logic inside a BehaviorStateMachine. OnEnter looks up the
 * owning MonsterUnit once. Each OnUpdate either keeps moving toward the current target or, when
 * there is none, searches for one from time to time. OnAttacked makes the unit fight back.
 */
using Actions;
using Dialogs;
using Game;

namespace AutoSave
{
  public class AttackBehavior : UnitBehavior
  {
    private MonsterUnit _character;
    private Commons.Server.Scripts.ScriptServer _sm;
    private float _searchTime;
    private float _targetTime;

    public override void OnEnter()
    {
      // The state machine keeps this behavior instance across re-entries, so the owner is looked
      // up only on the first entry.
      if (this.isFirstEnter)
      {
        this._character = this.stateMachine.Owner as MonsterUnit;
        this._sm = this.stateMachine.ScriptManager;
        this.isFirstEnter = false;
      }
    }

    public override void OnUpdate(float deltaTime)
    {
      if (this._character == null || this._character.IsDead)
        return;
      Unit target = this._character.target;
      MapInstance field = this._character.field;
      if (target != null)
      {
        // A target that has left this unit's field or has died is dropped and movement is stopped,
        // so the next update takes the search branch.
        if (target.field != field || target.IsDead)
        {
          this._character.ResetMoveState();
          this._character.target = null;
        }
        else
        {
          this._targetTime -= deltaTime;
          // Path requests are limited to one per 0.1 s of accumulated deltaTime.
          if ((double) this._targetTime <= 0.0)
          {
            this._targetTime = 0.1f;
            this._character.TryMoveTo(target.Id, target.Position);
          }
        }
      }
      else
      {
        // Only attackType 1 searches on its own; other types wait until they are hit.
        if (this._character.data.attackType != 1)
          return;
        this._searchTime -= deltaTime;
        if ((double) this._searchTime <= 0.0)
        {
          this._searchTime = 1f;
          if (field != null && field.playerCount > 0)
          {
            // Searches within 200 units once per second, and only while a player is on the field.
            this._character.target = field.FindNearestUnit(this._character.Position, 200f, Unit.UnitKind.Any, this._character.teamTag, this._character);
          }
          else
          {
            this._character.target = null;
          }
        }
      }
    }

    public override void OnExit()
    {
    }

    public override void OnAttacked(long character, int damage, bool critical)
    {
      // attackType 1 or 2 turns on attackUnit; the character argument is not used.
      if (this._character == null || this._character.data.attackType != 1 && this._character.data.attackType != 2)
        return;
      this._character.target = this._character.attackUnit;
    }
  }
}
