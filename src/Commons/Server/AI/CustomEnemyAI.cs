/*
 * Two server-side behaviour states for enemy units. CustomEnemyAIState hands decisions to a script
 * closure, calling it with the unit's script wrappers and an event code: -1 on enter, 0 every two
 * seconds, 1 when attacked and 2 on death. While isFollow is true it also runs the chase logic
 * that BasicEnemyAIState runs every frame. That logic re-issues a quick move toward the current
 * target every 0.1 s and drops targets that leave the field or die. Passive monsters without a
 * target search for one once per second within radius 200. Both states reach their unit through
 * the owning UnitAI, cached on first Enter.
 */
using System;
using Commons.Physics;
using Commons.Server;
using Commons.Server.Component.Unit;
using Commons.Server.Component.Field;
using Commons.Server.Scripts;

using MoonSharp.Interpreter;

namespace Commons.Server.AI
{
    public class CustomEnemyAIState : AIState
    {
        private EnemyUnit _enemyUnit;
        private ScriptServer _scriptManager;
        private ScriptEnemyUnitAI _scriptEnemyUnitAI;
        /// <summary>
        /// Seconds left until the next periodic closure call (event code 0). It is reset to 2 on
        /// Enter and after each call.
        /// </summary>
        private float _timer;

        // CommandExecute
        public bool isFollow;
        private float _idleTimer = 0;
        private float _followMoveTimer;

        public override void Enter()
        {
            // Caches the owner, the script server and the script wrapper only once, because state
            // instances are reused across state changes.
            if (first == true)
            {
                _enemyUnit = _ai.Owner as EnemyUnit;
                _scriptManager = _ai.ScriptManager;
                _scriptEnemyUnitAI = new ScriptEnemyUnitAI(_scriptManager, _enemyUnit, this);
                first = false;
            }
            _timer = 2f;
            // Following is switched off after every entry until isFollow is set again.
            isFollow = false;
            if (closure == null) return;
            // The enter callback (-1) fires only when the unit is on a field with at least one
            // player present.
            if (_enemyUnit?.field != null)
            {
                if (_enemyUnit?.field.playerCount > 0)
                {
                    if (_enemyUnit?.scriptUnit != null && _scriptEnemyUnitAI != null)
                    {
                        closure?.Call(_enemyUnit.scriptUnit, _scriptEnemyUnitAI, -1);
                    }
                }
            }
        }

        public override void Execute(float dt)
        {
            // State Execute 
            _timer -= dt;
            // With 0.5 s frames the fourth frame brings the timer to 0, calls the closure with 0
            // and reloads 2 s. If closure is null, this return also skips the follow step for that
            // frame.
            if (_timer <= 0)
            {
                _timer = 2f;
                if (closure == null) return;
                if (_enemyUnit?.field != null) 
                {
                    if (_enemyUnit?.field.playerCount > 0)
                    {
                        if (_enemyUnit?.scriptUnit != null && _scriptEnemyUnitAI != null)
                        {
                            closure?.Call(_enemyUnit.scriptUnit, _scriptEnemyUnitAI, 0);
                        }
                    }
                } 
            }

            // Command Execute
            if (isFollow)
            {
                FollowTarget(dt);
            }
        }

        public override void Exit()
        {
            
        }

        public override void HandleDead()
        {
            if (closure == null) return;
            if (_enemyUnit?.scriptUnit != null && _scriptEnemyUnitAI != null)
            {
                closure?.Call(_enemyUnit.scriptUnit, _scriptEnemyUnitAI, 2);
            }
        }

        public override void HandleAttacked(long damage, int skillDataID, bool critical)
        {
            AttackedEventData data = new AttackedEventData(damage, skillDataID, critical);
            if (closure == null) return;
            if (_enemyUnit?.scriptUnit != null && _scriptEnemyUnitAI != null)
            {
                // Only the attacked event (code 1) passes a fourth argument, which carries the
                // damage, the skill ID and the critical flag.
                closure?.Call(_enemyUnit.scriptUnit, _scriptEnemyUnitAI, 1, data);
            }
        }

        private void FollowTarget(float dt)
        {
            if (_enemyUnit == null) return;

            MovableUnit target = _enemyUnit.target;            
            Field field = _enemyUnit.field;

            if (target != null)
            {
                // A target that changed field or died is dropped and movement stops; a later
                // passive scan may pick a new one.
                if (target.field != field || target.dead)
                {
                    _enemyUnit.StopMoveTo();
                    _enemyUnit.target = null;
                    return;
                }
                else
                {
                    _followMoveTimer -= dt;
                    // Throttles move orders to one per 0.1 s instead of one per frame; at 60
                    // frames per second that is about every sixth frame.
                    if (_followMoveTimer <= 0)
                    {
                        _followMoveTimer = 0.1f;
                        _enemyUnit.StartQuickMoveTo(target.id, target.position);
                    }
                }
            }
            else
            {
                // Only passive monsters search for a target here; other attack types keep a null
                // target until something else sets one.
                if (_enemyUnit.data.attackType == (int)eMonsterAttackType.PASSIVE)
                {
                    // Look for better target to chase.
                    _idleTimer -= dt;
                    if (_idleTimer <= 0)
                    {
                        _idleTimer = 1f;
                        if (field != null && field.playerCount > 0)
                        {
                            // Searches within radius 200 of the unit, passing the bitwise
                            // complement of its own team tag and the unit itself as the last
                            // argument.
                            _enemyUnit.target = field.FindEnemyUnit(_enemyUnit.position, 200, MovableUnit.Type.UNKNOWN, ~_enemyUnit.teamTag, _enemyUnit);
                        }
                        else
                        {
                            // With no players on the field the target is cleared.
                            _enemyUnit.target = null;
                        }
                    }
                }
            }
        }
    }

    public class BasicEnemyAIState : AIState
    {
        private EnemyUnit _enemyUnit;
        private ScriptServer _scriptManager;

        // Follow
        private float _idleTimer = 0;
        private float _followMoveTimer;

        public override void Enter()
        {
            if (first == true)
            {
                _enemyUnit = _ai.Owner as EnemyUnit;
                _scriptManager = _ai.ScriptManager;
                first = false;
            }
        }

        public override void Execute(float dt)
        {
            // Nothing runs for a missing or dead owner.
            if (_enemyUnit == null || _enemyUnit.dead) return;

            MovableUnit target = _enemyUnit.target;
            Field field = _enemyUnit.field;

            if (target != null)
            {
                if (target.field != field || target.dead)
                {
                    _enemyUnit.StopMoveTo();
                    _enemyUnit.target = null;
                    return;
                }
                else
                {
                    _followMoveTimer -= dt;
                    if (_followMoveTimer <= 0)
                    {
                        _followMoveTimer = 0.1f;
                        _enemyUnit.StartQuickMoveTo(target.id, target.position);
                    }
                }
            }
            else
            {
                if (_enemyUnit.data.attackType == (int)eMonsterAttackType.PASSIVE)
                {
                    // Look for better target to chase.
                    _idleTimer -= dt;
                    if (_idleTimer <= 0)
                    {
                        _idleTimer = 1f;
                        if (field != null && field.playerCount > 0)
                        {
                            // Here the unit's own team tag is passed unchanged.
                            _enemyUnit.target = field.FindEnemyUnit(_enemyUnit.position, 200, MovableUnit.Type.UNKNOWN, _enemyUnit.teamTag, _enemyUnit);
                        }
                        else
                        {
                            _enemyUnit.target = null;
                        }
                    }
                }
            }

        }

        public override void Exit()
        {

        }

        public override void HandleAttacked(long damage, int skillDataID, bool critical)
        {
            if (_enemyUnit == null) return;

            // Passive and keep-distance monsters switch their target to the unit held in
            // attackUnit; other attack types ignore the hit.
            if(_enemyUnit.data.attackType == (int)eMonsterAttackType.PASSIVE || _enemyUnit.data.attackType == (int)eMonsterAttackType.KEEP_DISTANCE)
            {
                _enemyUnit.target = _enemyUnit.attackUnit;
            }
        }
    }
}
