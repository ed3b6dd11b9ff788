/*
 * Built-in following for a summoned pet. Each update hands control to state 3 when the script
 * server has a pet AI for the pet's characterID. Otherwise the pet walks toward its master or
 * jumps to the master's position, chosen by squared distance.
 */
using Dialogs;
using Game;
using Game.Pets;
using GameData;

namespace AutoSave
{
  public class PetSummonBehavior : UnitBehavior
  {
    public float followDistanceSq = 10000f;
    /// <summary>
    /// 20000 squared is about 141 units, a tighter jump limit than PetMasterBehavior's 200.
    /// </summary>
    public float teleportDistanceSq = 20000f;
    private Pet _character;
    private Commons.Server.Scripts.ScriptServer _sm;
    private float _targetTime;

    public override void OnEnter()
    {
      if (this.isFirstEnter)
      {
        this._character = this.stateMachine.Owner as Pet;
        this._sm = this.stateMachine.ScriptManager;
        this.isFirstEnter = false;
      }
    }

    public override void OnUpdate(float deltaTime)
    {
      // Removing the pet does not return; the rest of the update still runs.
      if (this._character.master == null)
        this._character.RemoveFromField();
      // Checked on every update, so a pet AI that becomes available switches the machine to state
      // 3 on the next tick.
      if (this._sm.GetPetAI(this._character.data.characterID) != null)
      {
        this.stateMachine.ChangeState(3, null);
      }
      else
      {
        PlayerCharacter master = this._character.master;
        MapInstance field = this._character.field;
        if (master != null)
        {
          if (master.field != field || master.IsDead)
          {
            this._character.ResetMoveState();
            this._character.target = null;
          }
          else
          {
            this._targetTime -= deltaTime;
            if ((double) this._targetTime > 0.0)
              return;
            // Resetting to 0.1 limits distance checks to one per 0.1 s.
            this._targetTime = 0.1f;
            if (master.field != field)
              return;
            // Example: 150 units away gives 22500, which is at least 20000, so the pet is placed
            // on the master. At 120 units (14400) it walks toward the master. At 90 units (8100)
            // it stays.
            if ((double) Helpers.DistanceSquared(this._character.Position, this._character.master.Position) >= (double) this.teleportDistanceSq)
            {
              this._character.ResetMoveState();
              this._character.SetPosition(this._character.master.Position);
            }
            else
            {
              if ((double) Helpers.DistanceSquared(this._character.Position, this._character.master.Position) < (double) this.followDistanceSq)
                return;
              this._character.TryMoveTo(master.Id, master.Position);
            }
          }
        }
      }
    }

    public override void OnExit()
    {
    }
  }
}
