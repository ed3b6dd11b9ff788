/*
 * Runs one skill command built from a map event command and driven by a SkillManager. Init reads
 * its arguments, tags it with a process-wide unique ID, subscribes to room events and resolves
 * target units; StartSkillCommand then plays the animation and arms the timers. Update counts down
 * play time (which ends the command), action time (which applies StartAction to listed units, once
 * or looping) and trigger time (which spawns child commands). HandleEvent reacts to hit, hit-out
 * and end events carrying this command's ID. Subclasses supply the effect through StartAction and
 * EndAction, and EndSkillCommand ends actions on every listed unit and marks the command done.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.ExceptionServices;
using Commons.Components;
using Commons.Core;
using Commons.Physics;
using Commons.Astar;
using Commons.Server;
using Commons.Server.Item;
using Commons.Server.Log;
using Commons.Server.Component.Skill;
using Commons.Server.Component.Unit;
using Commons.Server.Component.Field;
using Commons.Server.Component.Memento;
using network;

namespace Commons.Server.Component.Skill
{
    public class BaseSkillCommandType : SolsavikEventPublisher, SolsavikEventListener
    {
        #region IDGenerator
        /// <summary>
        /// Guards the shared ID counter so that concurrent constructors never receive the same ID.
        /// </summary>
        private static readonly object _IDGeneratorLock = new object();
        private static uint _IDGenerator = 0;
        #endregion

        // Data
        protected TGameMapEventCommand _command;
        /// <summary>
        /// Seconds left before the command ends itself; _originPlayTime keeps the starting value.
        /// </summary>
        protected float _playTime = 0;
        protected float _originPlayTime = 0;
        /// <summary>
        /// Seconds until the next interval action, reloaded from _originActionTime when _actionLoop
        /// is set.
        /// </summary>
        protected float _actionTime = 0;
        protected float _originActionTime = 0;
        protected bool _actionLoop = false;
        /// <summary>
        /// Seconds until scheduled children spawn; it is used only for IN_SCHEDULE triggers.
        /// </summary>
        protected float _triggerTime = 0;
        /// <summary>
        /// Matched against event arguments to pick out this command's events. It becomes 0 once the
        /// command has ended or been destroyed.
        /// </summary>
        protected uint _uniqueId = 0;
        protected int _targetType;
        protected int _animationId;
        protected int _animationStartType;
        protected int _waitActionType;
        protected int _waitTriggerType;
        protected int _waitEndType;
        /// <summary>
        /// Units that StartAction and EndAction are applied to. The list is filled up front by
        /// GetTargetUnit or later as collision events arrive.
        /// </summary>
        protected List<MovableUnit> _actionUnits = new List<MovableUnit>();
        protected MovableUnit _mainUnit;    // Caster
        protected MovableUnit _targetUnit;
        protected int _shotPosX;
        protected int _shotPosY;

        /// <summary>
        /// Set by StartSkillCommand. Update does nothing before that and again after the command
        /// ends.
        /// </summary>
        private bool _initTimer = false;
        /// <summary>
        /// Set once the reply pulse has gone out, so the pulse is sent at most once per command.
        /// </summary>
        private bool _replyWait = false;

        /// <summary>
        /// Non-null for commands spawned by StartTrigger; it changes how targets and animation
        /// position are resolved.
        /// </summary>
        private BaseSkillCommandType _parent = null;
        public SkillManager manager;
        public bool isDone = false;

        public BaseSkillCommandType(TGameMapEventCommand inCommand, SkillManager inManager, BaseSkillCommandType inParent = null)
        {
            lock (_IDGeneratorLock)
            {
                try
                {
                    // The checked increment throws on uint overflow, and the catch restarts the
                    // counter so 0 stays unused; after 4294967295 the next command gets 1.
                    _uniqueId = checked(++_IDGenerator);
                }
                catch
                {
                    _IDGenerator = 0;
                    _uniqueId = ++_IDGenerator;
                }
            }
            _command = inCommand;
            manager = inManager;
            _parent = inParent;
        }

        public virtual void Destroy() 
        {
            // Undoes the room subscription made in Init. The action list is null afterwards, and
            // Update returns at once because _initTimer is false.
            _mainUnit.room.RemoveListener(this);
            _actionUnits = null;

            _initTimer = false;
            _uniqueId = 0;
        }

        public virtual void Update(float dt)
        {
            // All timers stay frozen until StartSkillCommand has run.
            if(_initTimer == false)
            {
                return;
            }
            // Play Time
            if (_playTime > 0)
            {
                _playTime -= dt;
                // For example, play time 0.7 with 0.25 s frames goes 0.45, then 0.2, then -0.05,
                // ending the command on the third frame.
                if (_playTime <= 0)
                {
                    _playTime = 0;
                    if(isDone == false)
                    {
                        EndSkillCommand();
                    }
                }
            }
            // Action Time
            if (_actionTime > 0)
            {
                // Only interval action types count down here; collision types act from HandleEvent
                // instead.
                if(_waitActionType == (int)eSkillCommandActionType.INTERVAL || _waitActionType == (int)eSkillCommandActionType.INTERVAL_WITH_OBJECT_COLLISION)
                {
                    _actionTime -= dt;
                    if (_actionTime <= 0)
                    {
                        // A looping action restarts from the full original interval, so time left
                        // below zero is dropped. An interval of 0.3 with 0.25 s frames fires at
                        // 0.5, 1.0 and 1.5 s.
                        if (_actionLoop)
                        {
                            _actionTime = _originActionTime;
                        }
                        else
                        {
                            _actionTime = 0;                            
                        }
                        StartActionListTarget();
                    }
                }
            }
            // Trigger Time
            if(_triggerTime > 0 && _waitTriggerType == (int)eSkillCommandTriggerType.IN_SCHEDULE)
            {
                // A scheduled trigger fires once, and _triggerTime stays 0 afterwards.
                _triggerTime -= dt;
                if (_triggerTime <= 0)
                {
                    _triggerTime = 0;
                    StartTrigger();
                }
            }
        }

        public virtual void HandleEvent(SolsavikEvent e)
        {
            // Nothing reacts once the command is done.
            if (isDone) return;
            if (e.type == SolsavikEventType.SKILL_COMMAND_HIT)
            {
                if (e.args == null || e.args is SkillCommandHitData == false) return;
                SkillCommandHitData data = (SkillCommandHitData)e.args;
                // Only hits reported for this command's unique ID count.
                if (data.uniqueId == _uniqueId)
                {
                    // Collision actions list the hit unit and act on it at once.
                    if (_waitActionType == (int)eSkillCommandActionType.OBJECT_COLLISION || _waitActionType == (int)eSkillCommandActionType.OBJECT_COLLISION_WITH_FINISH)
                    {
                        AddTargetUnit(data.targetId);
                        StartActionSingleTarget(data.targetId);
                    }
                    // With interval-plus-collision the hit unit is only listed, and the next
                    // interval tick acts on it.
                    if (_waitActionType == (int)eSkillCommandActionType.INTERVAL_WITH_OBJECT_COLLISION)
                    {
                        AddTargetUnit(data.targetId);
                    }
                    if (_waitTriggerType == (int)eSkillCommandTriggerType.OBJECT_COLLISION)
                    {
                        StartTrigger(data.targetId);
                    }
                    // A COLLISION end condition releases the reply wait on the first matching hit;
                    // _replyWait blocks later pulses.
                    if (_waitEndType == (int)eSkillCommandEndType.COLLISION && _replyWait == false)
                    {
                        PulseWaitReply();
                    }
                }
            }
            if (e.type == SolsavikEventType.SKILL_COMMAND_END)
            {
                if (e.args == null || e.args is SkillCommandEndData == false) return;
                if (((SkillCommandEndData)e.args).uniqueId == _uniqueId)
                {
                    if(isDone == false)
                    {
                        EndSkillCommand();
                    }
                }
            }
            if (e.type == SolsavikEventType.SKILL_COMMAND_HIT_OUT)
            {
                if (e.args == null || e.args is SkillCommandHitData == false) return;
                SkillCommandHitData data = (SkillCommandHitData)e.args;
                if (data.uniqueId == _uniqueId)
                {
                    // EndAction has to run before removal, because EndActionSingleTarget only acts
                    // on units still in the list.
                    if (_waitActionType == (int)eSkillCommandActionType.OBJECT_COLLISION_WITH_FINISH)
                    {
                        EndActionSingleTarget(data.targetId);
                        RemoveTargetUnit(data.targetId);
                    }
                    if (_waitActionType == (int)eSkillCommandActionType.INTERVAL_WITH_OBJECT_COLLISION)
                    {
                        RemoveTargetUnit(data.targetId);
                    }
                }
            }
        }

        /// <summary>
        /// inWaitReply tells the caller whether to wait for this command's reply. The command is
        /// first tagged with this unique ID, the value HandleEvent matches in incoming event data.
        /// </summary>
        public virtual void Init(ref bool inWaitReply)
        {
            // Init Unit 
            Utility.SetArg<uint>(_command, "id", _uniqueId);
            _mainUnit = manager.mainUnit;
            _mainUnit.room.AddListener(this);
            Utility.SetArg<long>(_command, "senderID", _mainUnit.GetTUnit(0).id);
            // Play Time 
            _animationId = Utility.GetArg<bool>(_command, "hasAnimation", false) ? (int)Utility.GetArg<int>(_command, "aniId", -1) : -1;
            _animationStartType = Utility.GetArg<int>(_command, "animationStartType", 0);
            // An animation ID of -1 means no animation: either hasAnimation is false or aniId is
            // missing.
            if (_animationId == -1)
            { 
                _playTime = Utility.GetArg<float>(_command, "playTime", 0);
            }
            else
            {
                _playTime = 0;
                TGameAnimation animation = Utility.GetSafe(manager.room.data.animations, (int)_animationId, null);
                // With an animation, play time is the latest end among its commands (start time
                // plus lifetime); entries 0.2+0.5 and 0.4+0.1 give 0.7.
                for (int i = 0; i < animation.commands.Count; i++)
                {
                    float time = animation.commands[i].time + animation.commands[i].lifetime;
                    if (time > _playTime)
                    {
                        _playTime = time;
                    }
                }
            }
            _originPlayTime = _playTime;
            // Action Time
            _waitActionType = Utility.GetArg<int>(_command, "waitActionType", (int)eSkillCommandActionType.NOT_CONDITION);
            // Only interval types read an interval and a loop flag; the other types keep both
            // cleared.
            if (_waitActionType == (int)eSkillCommandActionType.INTERVAL || _waitActionType == (int)eSkillCommandActionType.INTERVAL_WITH_OBJECT_COLLISION)
            {
                _actionTime = Utility.GetArg<float>(_command, "actionTime", 0);
                _actionLoop = Utility.GetArg<bool>(_command, "actionTimeLoop", false);
            }
            else
            {
                _actionTime = 0;
                _actionLoop = false;
            }
            _originActionTime = _actionTime;
            // Trigger Time
            _waitTriggerType = Utility.GetArg<int>(_command, "waitTriggerType", (int)eSkillCommandActionType.NOT_CONDITION);
            if (_waitTriggerType == (int)eSkillCommandTriggerType.IN_SCHEDULE)
            {
                _triggerTime = Utility.GetArg<float>(_command, "triggerTime", 0);                
            }
            else
            {
                _triggerTime = 0;
            }
            // Wait Reply
            _waitEndType = Utility.GetArg<int>(_command, "waitEndType", (int)eSkillCommandEndType.NOT_CONDITION);
            // Any end condition other than NOT_CONDITION makes the caller wait for a reply, which
            // PulseWaitReply releases later.
            if (_waitEndType != (int)eSkillCommandEndType.NOT_CONDITION)
            {
                inWaitReply = true;
            }
            else
            {
                inWaitReply = false;
            }
            if (manager.shotData != null)
            {
                // A target ID of -1 means the shot named no target, which leaves _targetUnit null.
                if(manager.shotData.targetId != -1)
                {
                    _targetUnit = _mainUnit.field.GetUnitByID(manager.shotData.targetId);
                }
                _shotPosX = manager.shotData.shotPosX;
                _shotPosY = manager.shotData.shotPosY;
            }
            // Target 
            _targetType = Utility.GetArg<int>(_command, "target", (int)eSkillCommandTarget.SELF);
            // Targets are collected up front only for immediate or interval actions with a known
            // target. Collision-driven types start with an empty list and gain units from hit
            // events.
            if (_targetUnit != null && (_waitActionType == (int)eSkillCommandActionType.NOT_CONDITION || _waitActionType == (int)eSkillCommandActionType.INTERVAL))
            {
                GetTargetUnit();
            }
            else
            {
                _actionUnits.Clear();
            }
            if (_parent != null)
            {
                // A child spawned by a collision trigger acts only on the collided unit whose ID
                // StartTrigger stored in collisionId.
                if (_targetType == (int)eSkillCommandTarget.COLLISION_BY_SELF)
                {
                    long collisionID = Utility.GetArg<long>(_command, "collisionId", -1);
                    if (collisionID != -1)
                    {
                        _actionUnits.Clear();
                        MovableUnit collisionUnit = _mainUnit.field.GetUnitByID(collisionID);
                        if (collisionUnit != null)
                        {
                            _actionUnits.Add(collisionUnit);
                        }
                    }
                }
            }
            // With Animation
            StartSkillCommand();
        }

        public virtual void StartSkillCommand()
        {
            // Init Action 
            if (_waitActionType == (int)eSkillCommandActionType.NOT_CONDITION)
            {
                // Actions without a wait condition are applied once, right away.
                StartActionListTarget();
            }
            // Animation
            PlayAnimation();
            // Command Time
            _initTimer = true;
            // With zero play time (no animation and no playTime argument) the command ends during
            // Init. EndSkillCommand clears _initTimer again, so Update never counts down for it.
            if (_playTime == 0 && isDone == false)
            {
                EndSkillCommand();
            }
        }

        public virtual void StartAction(MovableUnit inTarget)
        {
              //Implement By Child Class (If needed)
        }

        public virtual void EndAction(MovableUnit inTarget)
        {
               //Implement By Child Class (If needed)
        }

        public virtual void StartTrigger(long inTargetId = -1)
        {
            // Children come from the first branch only; with no branches the trigger does nothing.
            if (_command.branches.Count > 0)
            {
                bool waitReply = false;
                for (int i = 0; i < _command.branches[0].children.Count; ++i)
                {
                    // Each child is cloned before collisionId is set on it and is added with this
                    // command as its parent. The waitReply result is not used here.
                    TGameMapEventCommand c = Utility.Clone(_command.branches[0].children[i]);
                    if (inTargetId != -1)
                    {
                        Utility.SetArg<long>(c, "collisionId", inTargetId);
                    }
                    manager.AddSkillCommand(c, ref waitReply, this);
                }
            }
        }

        public virtual void EndSkillCommand()
        {
            // EndAction runs on every listed unit before the reply pulse and before the ID is
            // cleared.
            EndActionListTarget();
            if(_replyWait == false)
            {
                PulseWaitReply();
            }
            _initTimer = false;
            _mainUnit.RemoveListener(this);
            // Zeroing the ID stops later events from matching this command.
            _uniqueId = 0;
            isDone = true;
        }

        private void StartActionListTarget()
        {
            foreach (var unit in _actionUnits)
            {
                if (unit != null)
                {
                    StartAction(unit);
                }
            }
        }

        private void StartActionSingleTarget(long inTargetId = -1)
        {
            // An ID that is not on the caster's field is ignored.
            MovableUnit inTarget = _mainUnit.field.GetUnitByID(inTargetId);
            if (inTarget != null)
            {
                StartAction(inTarget);
            }
        }

        private void EndActionListTarget()
        {
            foreach (var unit in _actionUnits)
            {
                if (unit != null)
                {
                    EndAction(unit);
                }
            }
        }

        private void EndActionSingleTarget(long inTargetId = -1)
        {
            MovableUnit inTarget = _mainUnit.field.GetUnitByID(inTargetId);
            if(inTarget != null)
            {
                if (_actionUnits.Contains(inTarget))
                {
                    EndAction(inTarget);
                }
            }
        }

        private void AddTargetUnit(long inTargetId = -1)
        {
            MovableUnit inTarget = _mainUnit.field.GetUnitByID(inTargetId);
            if (inTarget != null)
            {
                // A repeated hit on a unit already in the list is ignored.
                if (_actionUnits.Contains(inTarget) == false)
                {
                    _actionUnits.Add(inTarget);
                }
            }
        }

        private void RemoveTargetUnit(long inTargetId = -1)
        {
            MovableUnit inTarget = _mainUnit.field.GetUnitByID(inTargetId);
            if (inTarget != null)
            {
                if (_actionUnits.Contains(inTarget))
                {
                    _actionUnits.Remove(inTarget);
                }
            }
        }

        private void PulseWaitReply()
        {
            _replyWait = true;
            // _replyWait is set even without an end condition, but the manager is notified only
            // when one was configured.
            if (_waitEndType != (int)eSkillCommandEndType.NOT_CONDITION)
            {
                manager?.ei?.PulseWaitReplyHandle();
            }
        }

        private void PlayAnimation()
        {
            if (_animationId == -1)
            {
                return;
            }
            TGameMapEventCommand animCommand = new TGameMapEventCommand();
            animCommand.type = (int)eMapEventCommand.PLAY_ANIMATION;
            Utility.SetArg<long>(animCommand, "unitID", _mainUnit.id);
            // Without a position, no animation command is sent.
            if (GetAnimationPostion(ref animCommand) == false)
            {
                animCommand = null;
                return;
            }
            // The direction is sent normalized to unit length, so (3,4) becomes (0.6,0.8).
            PointF direction = Utility.Normalize(_mainUnit.direction);
            Utility.SetArg<float>(animCommand, "dirX", direction.X);
            Utility.SetArg<float>(animCommand, "dirY", direction.Y);
            Utility.SetArg<int>(animCommand, "animationID", _animationId);
            Utility.SetArg<uint>(animCommand, "skillUniqueId", _uniqueId);
            Utility.SetArg<int>(animCommand, "actionType", _waitActionType);
            manager?.ei?.SendCommandToField(animCommand);
        }

        private bool GetAnimationPostion(ref TGameMapEventCommand inCommand)
        {
            // Returns false only for a child with COLLISION_BY_SELF whose collisionId is missing
            // or whose unit is not on the field. Every other path returns true, even when no
            // position was set.
            if (_parent != null)
            {
                if (_targetType == (int)eSkillCommandTarget.COLLISION_BY_SELF)
                {
                    long collisionID = Utility.GetArg<long>(_command, "collisionId", -1);
                    if (collisionID != -1)
                    { 
                        MovableUnit collisionUnit = _mainUnit.field.GetUnitByID(collisionID);
                        if (collisionUnit != null)
                        {
                            Utility.SetArg<float>(inCommand, "posX", collisionUnit.position.X);
                            Utility.SetArg<float>(inCommand, "posY", collisionUnit.position.Y);
                            if (_animationStartType == (int)eAnimationStartPositionType.BY_TARGET && collisionUnit != null)
                            {
                                Utility.SetArg<long>(inCommand, "targetId", collisionUnit.id);
                            }
                            return true;
                        }
                    }
                }
                else
                {
                    // Other child commands use the caster for SELF, otherwise the shot target,
                    // otherwise the shot coordinates.
                    if (_targetType == (int)eSkillCommandTarget.SELF)
                    {
                        Utility.SetArg<float>(inCommand, "posX", _mainUnit.position.X);
                        Utility.SetArg<float>(inCommand, "posY", _mainUnit.position.Y);
                        return true;
                    }
                    else if (_targetUnit != null)
                    {
                        Utility.SetArg<float>(inCommand, "posX", _targetUnit.position.X);
                        Utility.SetArg<float>(inCommand, "posY", _targetUnit.position.Y);
                        if (_animationStartType == (int)eAnimationStartPositionType.BY_TARGET && _targetUnit != null)
                        {
                            Utility.SetArg<long>(inCommand, "targetId", _targetUnit.id);
                        }
                        return true;
                    }
                    else
                    {
                        // ObjectShot - Wall Collision
                        if (manager.shotData != null)
                        {
                            // Shot coordinates are stored as ints, unlike unit positions.
                            Utility.SetArg<int>(inCommand, "posX", _shotPosX);
                            Utility.SetArg<int>(inCommand, "posY", _shotPosY);
                        }
                        return true;
                    }
                }
            }
            else
            {
                // Root commands place collision animations on the target or on the caster
                // depending on the start type; otherwise they use the shot coordinates when a shot
                // exists.
                if (_waitActionType == (int)eSkillCommandActionType.OBJECT_COLLISION && _targetUnit != null)
                {
                    if (_animationStartType == (int)eAnimationStartPositionType.BY_TARGET)
                    { 
                        Utility.SetArg<float>(inCommand, "posX", _targetUnit.position.X);
                        Utility.SetArg<float>(inCommand, "posY", _targetUnit.position.Y);
                    }
                    else
                    {
                        Utility.SetArg<float>(inCommand, "posX", _mainUnit.position.X);
                        Utility.SetArg<float>(inCommand, "posY", _mainUnit.position.Y);
                    }
                }
                else if (manager.shotData != null)
                {
                    Utility.SetArg<int>(inCommand, "posX", _shotPosX);
                    Utility.SetArg<int>(inCommand, "posY", _shotPosY);
                }
                if (_animationStartType == (int)eAnimationStartPositionType.BY_TARGET && _targetUnit != null)
                {
                   Utility.SetArg<long>(inCommand, "targetId", _targetUnit.id);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Relies on _targetUnit being non-null, which Init checks before calling; the case numbers
        /// follow the labels beside them.
        /// </summary>
        private void GetTargetUnit()
        {
            switch (_targetType)
            {
                // Adds every non-EVENT unit on the field, with no team or party filter.
                case 0://NON_FRIENDLY
                    {
                        foreach (var unit in _mainUnit.field.units)
                        {
                            if (unit != null)
                            {
                                if (unit.type != MovableUnit.Type.EVENT)
                                {
                                    _actionUnits.Add(unit);
                                }
                            }
                        }
                        break;
                    }
                case 1://SELF
                    {
                        // Acts on the caster only when the shot target is the caster itself.
                        if (_targetUnit.id == _mainUnit.id)
                        {
                            _actionUnits.Add(_mainUnit);
                        }
                        break;
                    }
                case 2://FRIENDLY
                    {
                        // Friendly means a shared nonzero party ID or at least one shared team tag
                        // bit. Tags 0b01 and 0b11 share bit 0, so such a target qualifies.
                        if ((_mainUnit.partyID != 0 && _targetUnit.partyID == _mainUnit.partyID) || (_targetUnit.teamTag & _mainUnit.teamTag) != 0)
                        {
                            _actionUnits.Add(_targetUnit);
                        }
                        break;
                    }
                case 3://PARTY
                    {
                        // When the target is friendly, every non-EVENT unit that is friendly to
                        // the caster by the same test is added.
                        if ((_mainUnit.partyID != 0 && _targetUnit.partyID == _mainUnit.partyID) || (_targetUnit.teamTag & _mainUnit.teamTag) != 0)
                        {
                            foreach (var unit in _mainUnit.field.units)
                            {
                                if (unit != null)
                                {
                                    if (unit.type != MovableUnit.Type.EVENT)
                                    {
                                        if ((_mainUnit.partyID != 0 && unit.partyID == _mainUnit.partyID) || (unit.teamTag & _mainUnit.teamTag) != 0)
                                        {
                                            _actionUnits.Add(unit);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }
                case 4://ENEMY
                    {
                        // Enemy is the inverse test: no shared party (or the caster has none) and
                        // no shared team bits.
                        if ((_mainUnit.partyID == 0 || _targetUnit.partyID != _mainUnit.partyID) && (_targetUnit.teamTag & _mainUnit.teamTag) == 0)
                        {
                            _actionUnits.Add(_targetUnit);
                        }
                        break;
                    }
                case 5://ALL
                    {
                        // Because && binds tighter than ||, this passes for an enemy target or
                        // when the target is the caster. It then adds every non-EVENT unit that
                        // shares neither party nor team bits with the caster.
                        if ((_mainUnit.partyID == 0 || _targetUnit.partyID != _mainUnit.partyID) && (_targetUnit.teamTag & _mainUnit.teamTag) == 0 || _targetUnit.id == _mainUnit.id)
                        {
                            foreach (var unit in _mainUnit.field.units)
                            {
                                if (unit != null)
                                {
                                    if (unit.type != MovableUnit.Type.EVENT)
                                    {
                                        if (_mainUnit.partyID == 0 || unit.partyID != _mainUnit.partyID)
                                        {
                                            if ((unit.teamTag & _mainUnit.teamTag) == 0)
                                            {
                                                _actionUnits.Add(unit);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }
                case 6://OTHER
                    {
                        // Same as ENEMY, but it also excludes the caster itself.
                        if ((_mainUnit.partyID == 0 || _targetUnit.partyID != _mainUnit.partyID) && (_targetUnit.teamTag & _mainUnit.teamTag) == 0 && (_targetUnit.id != _mainUnit.id))
                        {
                            _actionUnits.Add(_targetUnit);
                        }
                        break;
                    }
                default:
                    {
                        // Unknown target types add nothing.
                        return;
                    }
            }
        }
    }
}
