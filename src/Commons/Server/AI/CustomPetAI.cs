/*
 * Follow behaviour for pet units that stay near their master. PetAIState runs built-in follow
 * logic every frame and hands control to state ID 3 once the script server has a pet AI for the
 * pet's character ID. CustomPetAIState calls a script closure (-1 on enter, 0 every two seconds)
 * and runs similar follow logic only while isFollow is set. Distances are compared squared: a pet
 * farther than sqrt(followDist) is sent toward its master, and one farther than sqrt(teleportDist)
 * is respawned at the master's position. Both states make a pet without a master leave its field.
 */
using Commons.Physics;
using Commons.Server;
using Commons.Server.Component.Unit;
using Commons.Server.Component.Field;
using Commons.Server.Scripts;

using MoonSharp.Interpreter;


namespace Commons.Server.AI
{
    public class CustomPetAIState : AIState
    {
        private PetUnit _petUnit;
        private ScriptServer _scriptManager;
        private ScriptPetUnitAI _scriptPetUnitAI;
        private float _timer;

        // CommandExecute
        public bool isFollow;
        private float _followMoveTimer;
        /// <summary>
        /// These are squared distances: 10000 starts moving the pet at 100 units or more, and 40000
        /// respawns it at 200 units or more.
        /// </summary>
        public float followDist = 10000f;
        public float teleportDist = 40000f;

        public override void Enter()
        {
            if (first == true)
            {
                _petUnit = _ai.Owner as PetUnit;
                _scriptManager = _ai.ScriptManager;
                _scriptPetUnitAI = new ScriptPetUnitAI(_scriptManager, _petUnit, this);
                first = false;
            }
            _timer = 2f;
            isFollow = false;
            if (closure == null) return;
            // The enter callback fires only when at least one player is on the field.
            if (_petUnit.field != null && _petUnit.field.playerCount > 0)
            {
                closure?.Call(_petUnit.scriptUnit, _scriptPetUnitAI, -1);
            }
        }

        public override void Execute(float dt)
        {
            // State Execute
            if (_petUnit.master == null)
            {
                // A pet without a master leaves its field, but the rest of Execute still runs this
                // frame.
                _petUnit.LeaveField();
            }

            _timer -= dt;
            if (_timer <= 0)
            {
                _timer = 2f;
                if (closure == null) return;
                closure?.Call(_petUnit.scriptUnit, _scriptPetUnitAI, 0);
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

        private void FollowTarget(float dt)
        {
            PlayerUnit master = _petUnit.master;
            Field field = _petUnit.field;

            if (master != null)
            {
                if (master.field != field || master.dead)
                {
                    _petUnit.StopMoveTo();
                    _petUnit.target = null;
                    return;
                }
                else
                {
                    _followMoveTimer -= dt;
                    // This timer is not reloaded here, so once it has dropped to zero the distance
                    // checks run on every call.
                    if (_followMoveTimer <= 0 && master.field == field)
                    {
                        // Teleport is checked before follow, so a distant pet jumps instead of
                        // walking. At 250 units (62500 squared) it respawns; at 150 units (22500)
                        // it moves toward the master.
                        if (Utility.DistanceSquared(_petUnit.position, _petUnit.master.position) >= teleportDist)
                        {
                            _petUnit.StopMoveTo();
                            _petUnit.SpawnAt(_petUnit.master.position);
                            return;
                        }

                        if (Utility.DistanceSquared(_petUnit.position, _petUnit.master.position) >= followDist)
                        {
                            _petUnit.StartQuickMoveTo(master.id, master.position);
                        }
                    }
                }
            }
        }
    }

    public class PetAIState : AIState
    {
        private PetUnit _petUnit;
        private ScriptServer _scriptManager;
        private float _followMoveTimer;
        public float followDist = 10000f;
        /// <summary>
        /// 20000 puts the teleport radius at about 141.4 units, while following starts at 100.
        /// </summary>
        public float teleportDist = 20000f;

        public override void Enter()
        {
            if (first == true)
            {
                _petUnit = _ai.Owner as PetUnit;
                _scriptManager = _ai.ScriptManager;
                first = false;
            }
        }

        public override void Execute(float dt)
        {
            if (_petUnit.master == null)
            {
                _petUnit.LeaveField();
            }

            // Once a script AI exists for this character, control passes to state 3 with no
            // closure, and this state's follow logic is skipped for that frame.
            if (_scriptManager.GetPetAI(_petUnit.data.characterID) != null)
            {
                _ai.ChangeState(3);
                return;
            }

            PlayerUnit master = _petUnit.master;
            Field field = _petUnit.field;

            if (master != null)
            {
                if (master.field != field || master.dead)
                {
                    _petUnit.StopMoveTo();
                    _petUnit.target = null;
                    return;
                }
                else
                {
                    _followMoveTimer -= dt;
                    if (_followMoveTimer <= 0)
                    {
                        // Reloads 0.1 s, so the distance checks run about ten times a second.
                        _followMoveTimer = 0.1f;
                        if (master.field == field)
                        {
                            if (Utility.DistanceSquared(_petUnit.position, _petUnit.master.position) >= teleportDist)
                            {
                                _petUnit.StopMoveTo();
                                _petUnit.SpawnAt(_petUnit.master.position);
                                return;
                            }

                            if (Utility.DistanceSquared(_petUnit.position, _petUnit.master.position) >= followDist)
                            {
                                _petUnit.StartQuickMoveTo(master.id, master.position);
                            }
                        }
                    }
                }
            }
        }

        public override void Exit()
        {

        }
    }
}
