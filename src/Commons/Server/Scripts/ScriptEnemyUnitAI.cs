/*
 * Lets Lua scripts steer a monster: aiming and firing skills, choosing or clearing its target,
 * moving it and reading its spawn point. The skill methods first work out an aim vector. They take
 * it from an explicit argument, or from the target relative to a cast origin, or they fall back to
 * the current facing. A shared helper then passes that vector to the monster. The target set here
 * is the same one the aiming code reads, so a target should be set before firing skills at it.
 */
using System.Drawing;
using Actions;
using MoonSharp.Interpreter;
using Game;
using AutoSave;

namespace Commons.Server.Scripts {
    [MoonSharpUserData]
    public class ScriptEnemyUnitAI : ScriptUnitAI {
        private readonly MonsterUnit _enemyUnit;
        private readonly EnemyUnitBehavior _customState;

        public ScriptEnemyUnitAI(ScriptServer scriptManager, MonsterUnit enemyUnit, EnemyUnitBehavior customState) : base(scriptManager,
            enemyUnit) {
            _enemyUnit = enemyUnit;
            _customState = customState;
        }

        /// <summary>
        /// A null pos is passed to the monster's UseSkill as a null origin. Otherwise the script
        /// point is converted into a PointF.
        /// </summary>
        private void UseSkillEnemyPosOrPos(
            int skillID,
            float dirX,
            float dirY,
            ScriptPoint pos) {
            if (pos == null) {
                _enemyUnit.UseSkill(skillID, new PointF(dirX, dirY), null);
            }
            else {
                _enemyUnit.UseSkill(skillID, new PointF(dirX, dirY), new PointF(pos.x, pos.y));
            }
        }

        /// <summary>
        /// An explicit dir always wins. Without one, the aim points at the target from pos, or from
        /// the monster when pos is null. For example, a target at (10,5) and a monster at (4,1)
        /// give (6,4), which is not normalized. With no dir and no target, the current facing is
        /// kept.
        /// </summary>
        public void UseSkill(int skillID, ScriptPoint dir = null, ScriptPoint pos = null) {
            var dirX = _enemyUnit.Direction.X;
            var dirY = _enemyUnit.Direction.Y;
            if (dir == null) {
                if (_enemyUnit.target != null) {
                    if (pos == null) {
                        dirX = _enemyUnit.target.Position.X - _enemyUnit.Position.X;
                        dirY = _enemyUnit.target.Position.Y - _enemyUnit.Position.Y;
                    }
                    else {
                        dirX = _enemyUnit.target.Position.X - pos.x;
                        dirY = _enemyUnit.target.Position.Y - pos.y;
                    }
                }
            }
            else {
                dirX = dir.x;
                dirY = dir.y;
            }

            UseSkillEnemyPosOrPos(skillID, dirX, dirY, pos);
        }

        /// <summary>
        /// Unlike UseSkill, the argument here is a point to aim at. The direction is that point
        /// minus the origin: for example, aiming at (8,8) from pos (2,4) gives (6,4).
        /// </summary>
        public void UseSkillToPosition(
            int skillID,
            ScriptPoint dirPosition = null,
            ScriptPoint pos = null) {
            var dirX = _enemyUnit.Direction.X;
            var dirY = _enemyUnit.Direction.Y;
            if (dirPosition == null) {
                if (_enemyUnit.target != null) {
                    if (pos == null) {
                        dirX = _enemyUnit.target.Position.X - _enemyUnit.Position.X;
                        dirY = _enemyUnit.target.Position.Y - _enemyUnit.Position.Y;
                    }
                    else {
                        dirX = _enemyUnit.target.Position.X - pos.x;
                        dirY = _enemyUnit.target.Position.Y - pos.y;
                    }
                }
            }
            else {
                if (pos == null) {
                    dirX = dirPosition.x - _enemyUnit.Position.X;
                    dirY = dirPosition.y - _enemyUnit.Position.Y;
                }
                else {
                    dirX = dirPosition.x - pos.x;
                    dirY = dirPosition.y - pos.y;
                }
            }

            UseSkillEnemyPosOrPos(skillID, dirX, dirY, pos);
        }

        public void SetTargetUnitID(long unitID) {
            _enemyUnit.target = _enemyUnit.field.FindUnit(unitID);
        }

        public void SetTargetUnit(ScriptUnit unit) {
            if (unit == null) {
                _enemyUnit.target = null;
            }
            else {
                _enemyUnit.target = unit.GetObject();
            }
        }

        /// <summary>
        /// Returns -1 when there is no target, so scripts need no null check.
        /// </summary>
        public long GetTargetUnitID() {
            if (_enemyUnit.target == null) {
                return -1;
            }

            return _enemyUnit.target.Id;
        }

        public ScriptUnit GetTargetUnit() {
            return _enemyUnit.target?.ScriptUnit;
        }

        public ScriptUnit GetAttackedUnit() {
            return _enemyUnit.attackUnit?.ScriptUnit;
        }

        /// <summary>
        /// If no unit is found within dist, unit is null and the existing target is cleared rather
        /// than kept. The monster's own ScriptUnit is passed along to the search.
        /// </summary>
        public void SetNearTarget(int findType = -1, float dist = 200f) {
            if (_enemyUnit == null) {
                return;
            }

            var unit = _enemyUnit.field?.scriptField?.FindNearUnit(_enemyUnit.Position.X,
                _enemyUnit.Position.Y, dist, findType, _enemyUnit.ScriptUnit);
            _enemyUnit.target = unit?.GetObject();
        }

        public double Distance(float pos1X, float pos1Y, float pos2X, float pos2Y) {
            var dX = pos1X - pos2X;
            var dY = pos1Y - pos2Y;
            return System.Math.Sqrt(dX * dX + dY * dY);
        }

        /// <summary>
        /// This gives the squared distance without taking a square root, so compare it against a
        /// squared radius. For example, (0,0) to (3,4) gives 25, where Distance gives 5.
        /// </summary>
        public double DistanceSquard(float pos1X, float pos1Y, float pos2X, float pos2Y) {
            var dX = pos1X - pos2X;
            var dY = pos1Y - pos2Y;
            return dX * dX + dY * dY;
        }

        /// <summary>
        /// With no current target this does nothing, and the flag keeps its previous value.
        /// </summary>
        public void SetFollowTarget(bool enable) {
            if (_enemyUnit.target == null) {
                return;
            }

            _customState.needsUpdate = enable;
        }

        /// <summary>
        /// These read the stored start position, which SetInitPos replaces.
        /// </summary>
        public float initPosX => _enemyUnit.initPos.X;
        public float initPosY => _enemyUnit.initPos.Y;

        public void SetInitPos(float posX, float posY) {
            _enemyUnit.initPos = new PointF(posX, posY);
        }

        public void MoveToPosition(float posX, float posY) {
            _enemyUnit.TryMoveTo(0L, new PointF(posX, posY));
        }

        public void StopMove() {
            _enemyUnit.ResetMoveState();
        }
    }
}
