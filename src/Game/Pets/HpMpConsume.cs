/*
 * Provides two effects that, for each target, evaluate a script expression from the command and
 * use the number to change a unit's health or mana. Both read their args before base.Initialize.
 * Each builds a script table holding the caster and target script units, a hit flag, a zero entry
 * and, for player casters, the cast skill's level. They evaluate the expression prefixed by a
 * StringTable string, truncate the result to long, and return the table in a finally block.
 */
namespace Game.Pets
{
    using System;
    using Core;
    using Dialogs;
    using GameData;
    using Localization;
    using Unit = Game.Unit;
    using MoonSharp.Interpreter;

    /// <summary>
    /// consume_object 0 sends the number through TakeDamage; any other value subtracts it from
    /// mana.
    /// </summary>
    public class ScriptedMpEffect : BaseEffect
    {
        private int consume_object;
        private string str_consume;
        private bool hit_rate;
        private float hit_rate_percentage;
        private int velocity_follow;

        public ScriptedMpEffect(GameMapEventCommand a, EffectManager b, BaseEffect c = null) : base(a, b, c)
        {
        }

        public override void HandleEvent(GameEvent a)
        {
            base.HandleEvent(a);
        }

        public override void Initialize(ref bool a)
        {
            // These are read before base.Initialize, which ends in LoadParameters and may call
            // ApplyEffect right away for trigger 0.
            consume_object = Helpers.GetArg<int>(dataNode, StringTable.ogt(), 0);
            str_consume = Helpers.GetArg<string>(dataNode, StringTable.ogx(), StringTable.GetString34());
            hit_rate = Helpers.GetArg<bool>(dataNode, StringTable.oha(), false);
            hit_rate_percentage = Helpers.GetArg<float>(dataNode, StringTable.ohg(), 0f);
            velocity_follow = Helpers.GetArg<int>(dataNode, StringTable.ohe(), 0);
            base.Initialize(ref a);
        }

        public override void LoadParameters()
        {
            base.LoadParameters();
        }

        public override void ApplyEffect(Unit a)
        {
            base.ApplyEffect(a);
            if (string.IsNullOrEmpty(str_consume) == false)
            {
                long num = 1L;
                bool flag = false;
                // The chance is in percent. For example, 25 sets the flag on a roll below 0.25.
                // With hit_rate false, the flag is always false. The flag is passed to both the
                // script and TakeDamage.
                if (hit_rate && Helpers.NextUnitDouble() < this.hit_rate_percentage / 100.0)
                {
                    flag = true;
                }
                var script_variable = manager.Session.scriptManager.CreateTable();
                try
                {
                    script_variable[StringTable.pvu()] = this.caster.ScriptUnit;
                    script_variable[StringTable.pvv()] = a.ScriptUnit;
                    script_variable[StringTable.oha()] = flag;
                    script_variable[StringTable.nvo()] = 0;
                    if (this.caster is PlayerCharacter && this.manager.SkillInfo != null)
                    {
                        // The level is 0 when the caster's session has no such skill.
                        script_variable[StringTable.GetString225()] = (this.caster as PlayerCharacter).session.FindSkill(manager.SkillInfo.skillID)?.level ?? 0;
                    }
                    // The cast truncates toward zero; for example, 12.9 becomes 12. If the script
                    // throws, the table is still returned before the exception propagates.
                    num = (long)manager.Session.scriptManager.DoStringToNumber(StringTable.GetString166() + str_consume, script_variable);
                }
                finally { manager.Session.scriptManager.ReturnTable(script_variable); }
                if (consume_object == 0)
                {
                    // The skill id is passed as -1 when there is no SkillInfo.
                    a.TakeDamage(this.caster, num, (this.manager.SkillInfo != null) ? this.manager.SkillInfo.skillID : -1, flag, true, velocity_follow);
                    return;
                }
                // Mana is clamped into 0..maxMP. For example, mana 30 and num 50 give 0, while a
                // negative num raises mana up to maxMP.
                a.Mana = Math.Max(0L, Math.Min(a.Mana - num, a.maxMP));
                a.SendUnitUpdate(0u, false);
            }
        }

        public override void SpawnChildren(long a = -1L)
        {
            base.SpawnChildren(a);
        }

        public override void Finish()
        {
            base.Finish();
        }
    }

    /// <summary>
    /// recovery_object 0 adds the number to health; any other value adds it to mana.
    /// </summary>
    public class ScriptedHealEffect : BaseEffect
    {
        private int recovery_object;
        private string str_recovery;
        private bool hit_rate;
        private float hit_rate_percentage;

        public ScriptedHealEffect(GameMapEventCommand a, EffectManager b, BaseEffect c = null) : base(a, b, c)
        {
        }

        public override void HandleEvent(GameEvent a)
        {
            base.HandleEvent(a);
        }

        public override void Initialize(ref bool a)
        {
            recovery_object = Helpers.GetArg<int>(dataNode, StringTable.ohv(), 0);
            str_recovery = Helpers.GetArg<string>(dataNode, StringTable.ohr(), StringTable.GetString34());
            hit_rate = Helpers.GetArg<bool>(dataNode, StringTable.oha(), false);
            hit_rate_percentage = Helpers.GetArg<float>(dataNode, StringTable.ohg(), 0f);
            base.Initialize(ref a);
        }

        public override void LoadParameters()
        {
            base.LoadParameters();
        }

        public override void ApplyEffect(Unit a)
        {
            base.ApplyEffect(a);
            if (!string.IsNullOrEmpty(str_recovery))
            {
                long num = 1L;
                bool flag = false;
                if (hit_rate && Helpers.NextUnitDouble() < this.hit_rate_percentage / 100.0)
                {
                    flag = true;
                }
                var script_variable = manager.Session.scriptManager.CreateTable();
                try
                {
                    script_variable[StringTable.pvu()] = this.caster.ScriptUnit;
                    script_variable[StringTable.pvv()] = a.ScriptUnit;
                    script_variable[StringTable.oha()] = flag;
                    script_variable[StringTable.nvo()] = 0;
                    if (this.caster is PlayerCharacter && this.manager.SkillInfo != null)
                    {
                        script_variable[StringTable.GetString225()] = (this.caster as PlayerCharacter).session.FindSkill(manager.SkillInfo.skillID)?.level ?? 0;
                    }
                    num = (long)manager.Session.scriptManager.DoStringToNumber(StringTable.GetString166() + str_recovery, script_variable);
                }
                finally
                {
                    manager.Session.scriptManager.ReturnTable(script_variable);
                }
                if (recovery_object == 0)
                {
                    // The floor is 1, not 0. For example, health 5 and num -20 give 1, so this
                    // path never brings a unit to 0 health.
                    a.Health = Math.Max(1L, Math.Min(a.Health + num, a.maxHP));
                    a.SendUnitUpdate(0u, false);
                }
                else
                {
                    // The same 0..maxMP clamp as for consumption.
                    a.Mana = Math.Max(0L, Math.Min(a.Mana + num, a.maxMP));
                    a.SendUnitUpdate(0u, false);
                }
            }
        }

        public override void SpawnChildren(long a = -1L)
        {
            base.SpawnChildren(a);
        }

        public override void Finish()
        {
            base.Finish();
        }
    }
}
