/*
 * Tracks one buff on a unit: a lifetime countdown plus a periodic effect computed from a script
 * formula. The constructor looks up the buff's data, sets the lifetime from it and registers the
 * buff as a listener on the unit. The owner drives the buff through Update(dt). About once a
 * second, Update counts the lifetime down and destroys the buff when it reaches zero. On each
 * tickTime interval it applies damage, health or mana changes. Restart, AddTime, SetRemainTime and
 * SetUntilAt keep the relative timer and the absolute untilAt in step.
 */
using System;

namespace Commons.Server
{
    public class UnitBuff : SolsavikEventListener
    {
        public readonly Scripts.ScriptUnitBuff scriptBuff;

        public int level { get; private set; }
        public MovableUnit unit { get; private set; }
        /// <summary>
        /// Held weakly, so the buff does not keep its attacker alive. Once the attacker is
        /// collected, the formula sees a null attacker.
        /// </summary>
        public WeakReference attackunit { get; private set; }

        public int dataID { get; private set; }
        public network.TGameBuff data { get; private set; }
        public double untilAt { get; private set; }
        public bool infinite { get; private set; }

        public long casterID { get; private set; }

        /// <summary>
        /// Remaining lifetime in seconds. untilAt holds the same deadline as an absolute
        /// Utility.GetTime value, and the methods below that set the lifetime update both.
        /// </summary>
        private float untilAtTimer = 0f; // untilAt 타이머
        private float tickTimer = 0f;

        /// <summary>
        /// Seconds accumulated toward the next periodic effect.
        /// </summary>
        private float typeofTime = 0f;

        public UnitBuff(Room room, MovableUnit unit, int dataID, int level, long casterID, MovableUnit attacker)
        {
            this.unit = unit;
            this.dataID = dataID;
            this.data = Utility.GetSafe(room.data.buffs, dataID);
            this.level = level;
            this.casterID = casterID;
            this.attackunit = new WeakReference(attacker);
            this.scriptBuff = new Scripts.ScriptUnitBuff(room.scriptManager, this);

            if(data != null)
            {
                this.untilAtTimer = data.debuffTime;
                this.untilAt = Utility.GetTime() + untilAtTimer;
                this.infinite = false;

            }
            else
            {
                this.untilAtTimer = 0;
                this.untilAt = Utility.GetTime();
                this.infinite = false;
            }

            unit.AddListener(this);
        }

        /// <summary>
        /// 버프의 스텟을 다시한번 갱신해줍니다. 스킬의 스텟 업데이트 이벤트 발생 등
        /// </summary>
        public void RefreshStats()
        {
            MovableUnit.ApplyStats(unit.room, unit, this.data.traits, null,
                unit.GetStats(), unit.GetBaseStats());
        }

        public void Destroy()
        {
            unit.RemoveBuff(this.dataID, true);
            unit.RemoveListener(this);
        }

        public void Update(float dt)
        {
            tickTimer += dt;
            // Lifetime is counted in accumulated steps of at least one second. With dt 0.4, the
            // tick fires on the third update with 1.2, so the whole elapsed time is subtracted.
            if (tickTimer >= 1f)
            {
                HandleTick(tickTimer);
                tickTimer = 0f;
            }

            // 틱타임 데미지
            typeofTime += dt;
            if ( typeofTime >= data.tickTime )
            {
                // The counter restarts at 0, so time past tickTime is dropped. With tickTime 1 and
                // dt 0.4, the effect fires at 1.2 and the extra 0.2 is lost.
                typeofTime = 0;
                if(data.damageType != 0 && !string.IsNullOrEmpty(data.damageFormula))
                {
                    // The script table comes from the room's script manager and is handed back in
                    // finally, even when the formula throws.
                    MoonSharp.Interpreter.Table env = this.unit.field.room.scriptManager.CreateTable();
                    try
                    {
                        var attacker = attackunit?.Target as MovableUnit;

                        env["a"] = attacker?.scriptUnit;
                        env["b"] = this.unit.scriptUnit;

                        // Evaluates the formula as a return expression, with a bound to the
                        // attacker's script unit and b to this unit. The result is truncated to
                        // long.
                        var damageAmount = (long)unit.room.scriptManager.DoStringToNumber("return " + data.damageFormula, env);

                        // Type 1 deals evadable, non-critical damage credited to the attacker.
                        // Type 2 subtracts the amount from mana, and types 3 and 4 add it to
                        // health or mana. Any other type does nothing.
                        switch (data.damageType)
                        {

                            case 1 /* NormalDamage */:
                                unit.AddDamage(attacker, damageAmount, this.dataID, critical: false, evadable: true);
                                break;

                            case 2 /* RemainManaDamage */:
                                this.unit.AddMP(-damageAmount);
                                break;
                            case 3 /* AddHealthDamage */:
                                this.unit.AddHP(damageAmount);
                                break;
                            case 4 /* AddManaDamage */:
                                this.unit.AddMP(damageAmount);
                                break;
                        }
                    }
                    finally
                    {
                        unit.room.scriptManager.ReturnTable(env);
                    }
                }
            }
        }

        public network.TBuff GetTBuff()
        {
            // The absolute deadline is truncated to a uint.
            return new network.TBuff()
            {
                dataID = dataID,
                untilAt = (uint)untilAt
            };
        }

        private void HandleTick(float dt)
        {
            // infinite is false in both constructor branches and nothing else sets it, so this
            // countdown always runs.
            if (!infinite)
            {
                untilAtTimer -= dt;
                if (untilAtTimer <= 0)
                {
                    Destroy();
                    return;
                }
            }
        }

        public void Restart(int level)
        {
            if (data == null) return;
            untilAtTimer = data.debuffTime;
            untilAt = Utility.GetTime() + untilAtTimer;
            // Resets the full lifetime and keeps the higher level: a level 3 buff restarted at
            // level 2 stays at 3.
            this.level = Math.Max(this.level, level);
        }

        public void AddTime(float time)
        {
            // Extends the remaining time and the deadline by the same amount.
            untilAtTimer += time;
            untilAt += time;
        }

        public void SetRemainTime(float time)
        {
            untilAtTimer = time;
            untilAt = Utility.GetTime() + untilAtTimer;
        }

        public void SetUntilAt(double untilAt)
        {
            // Derives the remaining time from an absolute deadline. A deadline 5 s ahead gives 5;
            // one already past gives a negative value, which the next tick treats as expired.
            this.untilAtTimer = (float)(untilAt - Utility.GetTime());
            this.untilAt = untilAt;
        }

        /// <summary>
        /// Returns the damage unchanged.
        /// </summary>
        public long HandleDamage(MovableUnit attacker, long damage)
        {
            return damage;
        }

        public void HandleEvent(SolsavikEvent e)
        {
        }
    }
}
