/*
 * Base for timed effects on units. It reads its settings from a command's args, picks target
 * units, applies the subclass hooks to them on a schedule, and on finishing expires them and may
 * wake the event runner. The constructor takes a process-wide id. Initialize, which EffectManager
 * calls after listing the effect, registers it as a listener and works out its duration, trigger,
 * repeat and life settings and its targets. Initialize then calls LoadParameters, which may apply
 * the effect at once, sends the animation command and arms Update. From then on, Update counts
 * down the timers and HandleEvent reacts to events carrying this effect's id. Subclasses override
 * ApplyEffect and ExpireEffect and read their own args before calling the base method.
 */
namespace Game
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Core;
    using Dialogs;
    using GameData;
    using Localization;

    public class BaseEffect : EventEmitter, Commons.SolsavikEventListener
    {
        /// <summary>
        /// Parent effect that spawned this one, or null for a top-level effect. When set,
        /// targetMode 7 uses the unit id the parent stored, and FillShotPosition takes its other
        /// branch.
        /// </summary>
        private BaseEffect finish_sync;
        /// <summary>
        /// False until LoadParameters ends, and false again after Finish or Release. Update does
        /// nothing while it is false.
        /// </summary>
        private bool updatable;
        /// <summary>
        /// Set by NotifyFinished. Both callers check it first, so the runner is woken at most once.
        /// </summary>
        private bool finish_called;
        protected GameMapEventCommand dataNode;
        /// <summary>
        /// Counts down in Update, and reaching 0 calls Finish. totalTime keeps the starting value,
        /// so subclasses can compute elapsed time as totalTime - remainingTime.
        /// </summary>
        protected float remainingTime;
        protected float totalTime;
        /// <summary>
        /// Delay before the next periodic application. repeatInterval holds the value it is reset
        /// to when repeats is true.
        /// </summary>
        protected float repeatTimer;
        protected float repeatInterval;
        protected bool repeats;
        /// <summary>
        /// Only used when lifeKind is 2: children spawn once when it runs out.
        /// </summary>
        protected float lifeTimer;
        protected uint effectId;
        protected int animationIndex;
        protected int sourceFlag;
        /// <summary>
        /// 0 applies once at load to the collected targets, and 2 applies periodically to them. 1
        /// and 3 apply per SKILL_TARGET event, and 3 also expires on unit-out. 4 applies
        /// periodically to units added by events.
        /// </summary>
        protected int triggerKind;
        /// <summary>
        /// 1 spawns children on each matching target event, passing that unit's id. 2 spawns them
        /// once when lifeTimer ends.
        /// </summary>
        protected int lifeKind;
        /// <summary>
        /// Selects the CollectTargets rule. Value 7 on a child effect means the single unit passed
        /// down by the parent.
        /// </summary>
        protected int targetMode;
        /// <summary>
        /// Nonzero makes NotifyFinished wake the sink's waiter. Value 1 does this already on the
        /// first matching target event.
        /// </summary>
        protected int terminateMode;
        protected Unit caster;
        protected Unit target;
        protected List<Unit> targets = new List<Unit>();
        protected int shotX;
        protected int shotY;
        public EffectManager manager;
        public bool isDone;
        /// <summary>
        /// Lock and counter shared by all effects, so ids are unique across threads until the
        /// counter wraps.
        /// </summary>
        private static readonly object _locker = new object[0];
        private static uint _unique_id = 0u;

        public BaseEffect(GameMapEventCommand a, EffectManager b, BaseEffect c = null)
        {
            lock (_locker)
            {
                try
                {
                    // The checked add throws at uint.MaxValue. The catch restarts the ids at 1, so
                    // a live id is never 0, the value that Release and Finish set.
                    effectId = _unique_id = checked(_unique_id + 1u);
                }
                catch
                {
                    _unique_id = 0u;
                    effectId = ++_unique_id;
                }
            }
            this.dataNode = a;
            manager = b;
            this.finish_sync = c;
        }

        /// <summary>
        /// Unregisters from the caster's context, drops the targets, stops updates and clears the
        /// id so no further event matches. caster is only set in Initialize, so this assumes
        /// Initialize ran.
        /// </summary>
        public virtual void Release()
        {
            this.caster.Context.RemoveListener(this);
            targets = null;
            updatable = false;
            effectId = 0u;
        }

        /// <summary>
        /// Three timers are handled in order: duration, repeat, then life. For example, with
        /// remainingTime 0.5 and a 0.7, the value drops to -0.2, is clamped to 0, and Finish runs.
        /// The life block is not gated by isDone, so children can still spawn in the same tick that
        /// Finish ran.
        /// </summary>
        public virtual void Update(float a)
        {
            if (!updatable)
            {
                return;
            }
            if (this.remainingTime > 0f)
            {
                this.remainingTime -= a;
                if (this.remainingTime <= 0f)
                {
                    this.remainingTime = 0f;
                    if (this.isDone == false)
                    {
                        this.Finish();
                    }
                }
            }
            if (this.repeatTimer > 0f && this.isDone == false)
            {
                if (this.triggerKind == 2 || this.triggerKind == 4)
                {
                    // For example, with interval 1.0 and repeats true, the effect applies each
                    // time the accumulated ticks reach 1.0, and the timer resets to exactly 1.0
                    // with any overshoot dropped. With repeats false, the timer becomes 0, so this
                    // block runs once. The first application always comes after a full delay,
                    // never at start.
                    this.repeatTimer -= a;
                    if (this.repeatTimer <= 0f)
                    {
                        if (this.repeats)
                        {
                            this.repeatTimer = this.repeatInterval;
                        }
                        else
                        {
                            this.repeatTimer = 0f;
                        }
                        this.ApplyToTargets();
                    }
                }
            }
            if (this.lifeTimer > 0f && this.lifeKind == 2)
            {
                this.lifeTimer -= a;
                if (this.lifeTimer <= 0f)
                {
                    this.lifeTimer = 0f;
                    this.SpawnChildren(-1L);
                }
            }
        }

        /// <summary>
        /// Events are ignored once done, and also unless their args carry this effect's id. A null
        /// or wrong-typed payload returns early, skipping the remaining checks.
        /// </summary>
        public virtual void HandleEvent(GameEvent a)
        {
            if (this.isDone)
            {
                return;
            }
            if (a.type == PacketId.SKILL_TARGET)
            {
                if (a.args == null)
                {
                    return;
                }
                if (!(a.args is TargetEvent))
                {
                    return;
                }
                TargetEvent targetEvent = (TargetEvent)a.args;
                if (targetEvent.uniqueId == this.effectId)
                {
                    if (this.triggerKind == 1 || this.triggerKind == 3)
                    {
                        // AddTarget first, so units seen by trigger 3 are in targets and can later
                        // be expired on unit-out.
                        this.AddTarget(targetEvent.targetId);
                        this.ApplyEffectById(targetEvent.targetId);
                    }
                    if (this.triggerKind == 4)
                    {
                        this.AddTarget(targetEvent.targetId);
                    }
                    if (this.lifeKind == 1)
                    {
                        this.SpawnChildren(targetEvent.targetId);
                    }
                    // Mode 1 wakes the waiter as soon as a target is hit, before the effect ends.
                    // finish_called stops Finish from doing it again.
                    if (this.terminateMode == 1 && this.finish_called == false)
                    {
                        this.NotifyFinished();
                    }
                }
            }
            if (a.type == PacketId.SKILL_ANIMATION_FINISH)
            {
                if (a.args == null)
                {
                    return;
                }
                if (!(a.args is SenderEvent))
                {
                    return;
                }
                SenderEvent senderEvent = (SenderEvent)a.args;
                if (senderEvent.uniqueId == this.effectId && this.isDone == false)
                {
                    this.Finish();
                }
            }
            if (a.type == PacketId.SKILL_UNIT_IN_OUT)
            {
                if (a.args == null)
                {
                    return;
                }
                if (!(a.args is TargetEvent))
                {
                    return;
                }
                TargetEvent targetEvent = (TargetEvent)a.args;
                if (targetEvent.uniqueId == this.effectId)
                {
                    if (this.triggerKind == 3)
                    {
                        // Expire comes before removal because ExpireEffectById only acts on units
                        // still in targets.
                        this.ExpireEffectById(targetEvent.targetId);
                        this.RemoveTarget(targetEvent.targetId);
                    }
                    if (this.triggerKind == 4)
                    {
                        this.RemoveTarget(targetEvent.targetId);
                    }
                }
            }
        }

        /// <summary>
        /// Order matters. Timing and targets must be set before LoadParameters, since it may apply
        /// the effect and finish at once. a reports back whether terminateMode is nonzero.
        /// </summary>
        public virtual void Initialize(ref bool a)
        {
            Helpers.SetArg<uint>(this.dataNode, StringTable.GetString268(), this.effectId);
            this.caster = this.manager.Caster;
            this.caster.Context.AddListener(this);

            Helpers.SetArg<long>(this.dataNode, StringTable.mvc(), this.caster.ToSnapshot(0u).id);
            // The index stays -1 unless the flag arg is true. -1 means no animation is sent and
            // the duration comes from an arg.
            this.animationIndex = ((Helpers.GetArg<bool>(this.dataNode, StringTable.ncu(), false) == true) ? Helpers.GetArg<int>(this.dataNode, StringTable.ncv(), -1) : -1);
            this.sourceFlag = Helpers.GetArg<int>(this.dataNode, StringTable.ofx(), 0);
            if (this.animationIndex == -1)
            {
                this.remainingTime = Helpers.GetArg<float>(this.dataNode, StringTable.ncw(), 0f);
            }
            else
            {
                // Duration is the latest end time (Time + lifetime) among the animation's
                // commands. For example, commands ending at 0.3+0.5 and 1.0+0.2 give 1.2. With no
                // commands it stays 0, and the effect finishes in LoadParameters.
                this.remainingTime = 0f;
                Animation animation = Helpers.GetAtOrDefault<Animation>(this.manager.Session.data.animations, this.animationIndex, null);
                for (int i = 0; i < animation.commands.Count; i++)
                {
                    float num = animation.commands[i].Time + animation.commands[i].lifetime;
                    if (num > this.remainingTime)
                    {
                        this.remainingTime = num;
                    }
                }
            }
            this.totalTime = this.remainingTime;
            this.triggerKind = Helpers.GetArg<int>(this.dataNode, StringTable.ncy(), 0);
            if (this.triggerKind == 2 || this.triggerKind == 4)
            {
                this.repeatTimer = Helpers.GetArg<float>(this.dataNode, StringTable.nda(), 0f);
                this.repeats = Helpers.GetArg<bool>(this.dataNode, StringTable.ndb(), false);
            }
            else
            {
                this.repeatTimer = 0f;
                this.repeats = false;
            }
            // The period equals the first delay, because both come from the same arg.
            this.repeatInterval = this.repeatTimer;
            this.lifeKind = Helpers.GetArg<int>(this.dataNode, StringTable.ndc(), 0);
            if (this.lifeKind == 2)
            {
                this.lifeTimer = Helpers.GetArg<float>(this.dataNode, StringTable.ndd(), 0f);
            }
            else
            {
                this.lifeTimer = 0f;
            }
            this.terminateMode = Helpers.GetArg<int>(this.dataNode, StringTable.ncx(), 0);
            if (this.terminateMode != 0)
            {
                a = true;
            }
            else
            {
                a = false;
            }
            // Without SkillInfo, target stays null, so the target list starts empty and the shot
            // point stays 0,0.
            if (this.manager.SkillInfo != null)
            {
                if (this.manager.SkillInfo.targetId != -1L)
                {
                    this.target = this.caster.field.FindUnit(this.manager.SkillInfo.targetId);
                }
                this.shotX = this.manager.SkillInfo.shotPosX;
                this.shotY = this.manager.SkillInfo.shotPosY;
            }
            this.targetMode = Helpers.GetArg<int>(this.dataNode, StringTable.ncz(), 1);
            // Only triggers 0 and 2 collect targets up front. Triggers 1, 3 and 4 start empty and
            // fill from events.
            if (this.target != null)
            {
                if (this.triggerKind == 0 || this.triggerKind == 2)
                {
                    this.CollectTargets();
                }
                else
                {
                    this.targets.Clear();
                }
            }
            else
            {
                this.targets.Clear();
            }
            // A child in mode 7 replaces its targets with the one unit id its parent wrote. If
            // that arg is absent (-1), the targets stay as collected. If the unit is not found,
            // the list is left empty.
            if (this.finish_sync != null && this.targetMode == 7)
            {
                long temp_ulong = Helpers.GetArg<long>(this.dataNode, StringTable.pwh(), -1L);
                if (temp_ulong != -1L)
                {
                    this.targets.Clear();
                    Unit temp_unit = this.caster.field.FindUnit(temp_ulong);
                    if (temp_unit != null)
                    {
                        this.targets.Add(temp_unit);
                    }
                }
            }
            this.LoadParameters();
        }

        /// <summary>
        /// Subclasses set their values and then call this last, so a trigger-0 application here
        /// already uses them. A zero duration finishes right after that single application and the
        /// animation.
        /// </summary>
        public virtual void LoadParameters()
        {
            if (this.triggerKind == 0)
            {
                this.ApplyToTargets();
            }
            this.SendAnimation();
            updatable = true;
            if (this.remainingTime == 0f && this.isDone == false)
            {
                this.Finish();
            }
        }

        /// <summary>
        /// Hook for subclasses; the base does nothing per unit.
        /// </summary>
        public virtual void ApplyEffect(Unit a)
        {
        }

        public virtual void ExpireEffect(Unit a)
        {
        }

        /// <summary>
        /// Only the first branch's children are spawned. Each child is deep-cloned and, when a is
        /// not -1, given that unit id so a mode-7 child can find it. The children's terminate flags
        /// land in b and are not passed on.
        /// </summary>
        public virtual void SpawnChildren(long a = -1L)
        {
            if (this.dataNode.branches.Count > 0)
            {
                bool b = false;
                for (int i = 0; i < this.dataNode.branches[0].children.Count; i++)
                {
                    GameMapEventCommand temp_table = Helpers.DeepCloneMessage<GameMapEventCommand>(this.dataNode.branches[0].children[i]);
                    if (a != -1L)
                    {
                        Helpers.SetArg<long>(temp_table, StringTable.pwh(), a);
                    }
                    manager.SpawnEffect(temp_table, ref b, this);
                }
            }
        }

        /// <summary>
        /// Current targets are expired first, then the runner is notified once. The effect then
        /// stops updating, unregisters from the caster and clears its id so later events no longer
        /// match.
        /// </summary>
        public virtual void Finish()
        {
            this.ExpireTargets();
            if (this.finish_called == false)
            {
                this.NotifyFinished();
            }
            updatable = false;
            this.caster.RemoveListener(this);
            effectId = 0u;
            isDone = true;
        }

        private void ApplyToTargets()
        {
            foreach (Unit unit in this.targets)
            {
                if (unit != null)
                {
                    this.ApplyEffect(unit);
                }
            }
        }

        /// <summary>
        /// Ids with no unit on the caster's field are ignored.
        /// </summary>
        private void ApplyEffectById(long a = -1L)
        {
            Unit unit = this.caster.field.FindUnit(a);
            if (unit != null)
            {
                this.ApplyEffect(unit);
            }
        }

        private void ExpireTargets()
        {
            foreach (Unit unit in this.targets)
            {
                if (unit != null)
                {
                    this.ExpireEffect(unit);
                }
            }
        }

        /// <summary>
        /// Only units currently in targets are expired.
        /// </summary>
        private void ExpireEffectById(long a = -1L)
        {
            Unit unit = this.caster.field.FindUnit(a);
            if (unit != null && this.targets.Contains(unit))
            {
                this.ExpireEffect(unit);
            }
        }

        /// <summary>
        /// Units already present are not added twice.
        /// </summary>
        private void AddTarget(long a = -1L)
        {
            Unit unit = this.caster.field.FindUnit(a);
            if (unit != null && !this.targets.Contains(unit))
            {
                this.targets.Add(unit);
            }
        }

        private void RemoveTarget(long a = -1L)
        {
            Unit unit = this.caster.field.FindUnit(a);
            if (unit != null && this.targets.Contains(unit))
            {
                this.targets.Remove(unit);
            }
        }

        /// <summary>
        /// finish_called is set even when terminateMode is 0, in which case there is nothing to
        /// wake.
        /// </summary>
        private void NotifyFinished()
        {
            this.finish_called = true;
            if (this.terminateMode != 0)
            {
                manager?.Sink?.WakeWaiter();
            }
        }

        /// <summary>
        /// Sends nothing when there is no animation or when no position can be chosen. The command
        /// also carries the effect id and trigger kind; incoming TargetEvent and SenderEvent are
        /// matched against that same id.
        /// </summary>
        private void SendAnimation()
        {
            if (this.animationIndex == -1)
            {
                return;
            }
            GameMapEventCommand a = new GameMapEventCommand()
            {
                type = 23
            };
            Helpers.SetArg<long>(a, StringTable.GetString237(), this.caster.Id);
            if (this.FillShotPosition(ref a) == false)
            {
                a = null;
                return;
            }
            System.Drawing.PointF pointF = Helpers.Normalize(this.caster.Direction);
            Helpers.SetArg<float>(a, StringTable.pwi(), pointF.X);
            Helpers.SetArg<float>(a, StringTable.pwj(), pointF.Y);
            Helpers.SetArg<int>(a, StringTable.nck(), this.animationIndex);
            Helpers.SetArg<uint>(a, StringTable.pwk(), this.effectId);
            Helpers.SetArg<int>(a, StringTable.pwl(), this.triggerKind);
            manager?.Sink?.SendToMap(a);
        }

        /// <summary>
        /// Chooses where the animation plays and writes it into a. The only false result is a
        /// mode-7 child whose stored unit id is missing or not found. sourceFlag 1 also records the
        /// target unit's id. Shot point coordinates are written as ints, unit positions as floats.
        /// </summary>
        private bool FillShotPosition(ref GameMapEventCommand a)
        {
            if (this.finish_sync != null)
            {
                if (this.targetMode == 7)
                {
                    long num = Helpers.GetArg<long>(this.dataNode, StringTable.pwh(), -1L);
                    if (num != -1L)
                    {
                        Unit unit = this.caster.field.FindUnit(num);
                        if (unit != null)
                        {
                            Helpers.SetArg<float>(a, StringTable.GetString252(), unit.Position.X);
                            Helpers.SetArg<float>(a, StringTable.GetString253(), unit.Position.Y);
                            if (this.sourceFlag == 1 && unit != null)
                            {
                                Helpers.SetArg<long>(a, StringTable.pwm(), unit.Id);
                            }
                            return true;
                        }
                    }
                }
                else
                {
                    // For child effects outside mode 7, the order is: the caster in mode 1, then
                    // the target, then the shot point. Without SkillInfo no position is written,
                    // but the result is still true.
                    if (this.targetMode == 1)
                    {
                        Helpers.SetArg<float>(a, StringTable.GetString252(), this.caster.Position.X);
                        Helpers.SetArg<float>(a, StringTable.GetString253(), this.caster.Position.Y);
                        return true;
                    }
                    if (this.target != null)
                    {
                        Helpers.SetArg<float>(a, StringTable.GetString252(), this.target.Position.X);
                        Helpers.SetArg<float>(a, StringTable.GetString253(), this.target.Position.Y);
                        if (this.sourceFlag == 1 && this.target != null)
                        {
                            Helpers.SetArg<long>(a, StringTable.pwm(), this.target.Id);
                        }
                        return true;
                    }
                    if (this.manager.SkillInfo != null)
                    {
                        Helpers.SetArg<int>(a, StringTable.GetString252(), this.shotX);
                        Helpers.SetArg<int>(a, StringTable.GetString253(), this.shotY);
                    }
                    return true;
                }
            }
            else
            {
                // For top-level effects, trigger 1 with a target uses the target position when
                // sourceFlag is 1, and the caster position otherwise. Every other case uses the
                // shot point.
                if (this.triggerKind == 1 && this.target != null)
                {
                    if (this.sourceFlag == 1)
                    {
                        Helpers.SetArg<float>(a, StringTable.GetString252(), this.target.Position.X);
                        Helpers.SetArg<float>(a, StringTable.GetString253(), this.target.Position.Y);
                    }
                    else
                    {
                        Helpers.SetArg<float>(a, StringTable.GetString252(), this.caster.Position.X);
                        Helpers.SetArg<float>(a, StringTable.GetString253(), this.caster.Position.Y);
                    }
                }
                else if (this.manager.SkillInfo != null)
                {
                    Helpers.SetArg<int>(a, StringTable.GetString252(), this.shotX);
                    Helpers.SetArg<int>(a, StringTable.GetString253(), this.shotY);
                }
                if (this.sourceFlag == 1 && this.target != null)
                {
                    Helpers.SetArg<long>(a, StringTable.pwm(), this.target.Id);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Needs a non-null target, which Initialize checks. Units are allies when they share a
        /// nonzero partyID or any teamTag bit; for example, teamTags 0b0110 and 0b0100 AND to
        /// nonzero. Mode 0 takes all units, mode 1 the caster only if it is the target, modes 2 and
        /// 4 an allied or non-allied target, modes 3 and 5 all allies or all non-allies, and mode 6
        /// a non-allied target other than the caster. Other modes add nothing.
        /// </summary>
        private void CollectTargets()
        {
            switch (this.targetMode)
            {
                case 0:
                    foreach (Unit unit in caster.field.units)
                    {
                        if (unit != null && unit.Kind != Unit.UnitKind.ON_VEHICLE)
                        {
                            targets.Add(unit);
                        }
                    }
                    break;
                case 1:
                    if (target.Id == caster.Id)
                    {
                        targets.Add(caster);
                        return;
                    }
                    break;
                case 2:
                    if ((caster.partyID != 0 && target.partyID == caster.partyID) || (target.teamTag & caster.teamTag) != 0)
                    {
                        targets.Add(target);
                        return;
                    }
                    break;
                case 3:
                    if ((caster.partyID != 0 && target.partyID == caster.partyID) || (target.teamTag & caster.teamTag) != 0)
                    {
                        foreach (Unit unit in caster.field.units)
                        {
                            if (unit != null && unit.Kind != Unit.UnitKind.ON_VEHICLE && ((caster.partyID != 0 && unit.partyID == caster.partyID) || (unit.teamTag & caster.teamTag) != 0))
                            {
                                targets.Add(unit);
                            }
                        }
                    }
                    break;
                case 4:
                    if ((caster.partyID == 0 || target.partyID != caster.partyID) && (target.teamTag & caster.teamTag) == 0)
                    {
                        targets.Add(target);
                        return;
                    }
                    break;
                case 5:
                    if (((caster.partyID == 0 || target.partyID != caster.partyID) && (target.teamTag & caster.teamTag) == 0) || target.Id == caster.Id)
                    {
                        foreach (Unit unit in caster.field.units)
                        {
                            if (unit != null && unit.Kind != Unit.UnitKind.ON_VEHICLE && (caster.partyID == 0 || unit.partyID != caster.partyID) && (unit.teamTag & caster.teamTag) == 0)
                            {
                                targets.Add(unit);
                            }
                        }
                    }
                    break;
                case 6:
                    if ((caster.partyID == 0 || target.partyID != caster.partyID) && (target.teamTag & caster.teamTag) == 0 && target.Id != caster.Id)
                    {
                        targets.Add(target);
                    }
                    break;
            }
        }
    }
}
