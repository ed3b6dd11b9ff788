/*
 * Keeps a pet near its master while a ScriptPetUnitAI script callback is notified with -1 on enter
 * and 0 every two seconds. The built-in following in Execute runs only while needsUpdate is true.
 * Following compares squared distances, so no square root is taken.
 */
using Dialogs;
using Game;
using Game.Pets;
using GameData;

namespace AutoSave
{
  public class PetMasterBehavior : UnitBehavior
  {
    /// <summary>
    /// Both thresholds are squared: 10000 is 100 units and 40000 is 200 units.
    /// </summary>
    public float followDistanceSq = 10000f;
    public float teleportDistanceSq = 40000f;
    private Pet _character;
    private Commons.Server.Scripts.ScriptServer _sm;
    private Commons.Server.Scripts.ScriptPetUnitAI _ai;
    private float _elapsedTime;
    private float _targetTime;
    public bool needsUpdate;

    public override void OnEnter()
    {
      if (this.isFirstEnter)
      {
        this._character = this.stateMachine.Owner as Pet;
        this._sm = this.stateMachine.ScriptManager;
        this._ai = new Commons.Server.Scripts.ScriptPetUnitAI(this._sm, this._character, this);
        this.isFirstEnter = false;
      }
      this._elapsedTime = 2f;
      // Cleared on every entry, so Execute stays off until outside code sets it again.
      this.needsUpdate = false;
      if (this.scriptCallback == null || this._character.field == null || this._character.field.playerCount <= 0)
        return;
      this.scriptCallback.Call((object) this._character.ScriptUnit, (object) this._ai, (object) -1);
    }

    public override void OnUpdate(float deltaTime)
    {
      // Removing the pet does not end this update; the rest of it still runs.
      if (this._character.master == null)
        this._character.RemoveFromField();
      this._elapsedTime -= deltaTime;
      if ((double) this._elapsedTime <= 0.0)
      {
        this._elapsedTime = 2f;
        if (this.scriptCallback == null)
          return;
        // Unlike OnEnter, this call does not check the field or the player count.
        this.scriptCallback.Call((object) this._character.ScriptUnit, (object) this._ai, (object) 0);
      }
      if (!this.needsUpdate)
        return;
      this.Execute(deltaTime);
    }

    public override void OnExit()
    {
    }

    private void Execute(float deltaTime)
    {
      PlayerCharacter master = this._character.master;
      MapInstance field = this._character.field;
      if (master != null)
      {
        // A master on another field or a dead master stops the pet and clears its target.
        if (master.field != field || master.IsDead)
        {
          this._character.ResetMoveState();
          this._character.target = null;
        }
        else
        {
          this._targetTime -= deltaTime;
          // Movement is considered only once _targetTime has counted down to zero or below.
          if ((double) this._targetTime > 0.0 || master.field != field)
            return;
          // Example: at 250 units the squared distance is 62500, which reaches 40000, so the pet
          // is placed on the master. At 150 units (22500) it walks toward the master. At 50 units
          // (2500) it stays put.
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
}
