/*
 * Defines the event payloads and cast data that timed effects read, plus the manager that builds,
 * ticks and retires those effects for one caster. TargetEvent and SenderEvent pair an effect's
 * unique id with a unit id, and BaseEffect.HandleEvent matches that id against its own.
 * SkillCastInfo carries the skill id, the chosen target and the shot point, all read while an
 * effect initializes. EffectManager picks an effect subclass from a numeric arg of a command, adds
 * it to its list and initializes it. Callers then tick it with UpdateAll, poll done, and call
 * RemoveFinished or ReleaseAll.
 */
namespace Dialogs
{
    using System.Collections.Generic;
    using Core;
    using Game;
    using Game.Pets;
    using GameData;
    using Localization;
    using Unit = Game.Unit;

    /// <summary>
    /// Payload for SKILL_TARGET and SKILL_UNIT_IN_OUT events. It only acts on the effect whose
    /// effectId equals uniqueId.
    /// </summary>
    public class TargetEvent
    {
        private uint fen;
        private long feo;

        public uint uniqueId
        {
            get { return this.fen; }
            set { this.fen = value; }
        }

        public long targetId
        {
            get { return this.feo; }
            set { this.feo = value; }
        }
    }

    /// <summary>
    /// Payload for SKILL_ANIMATION_FINISH. A matching uniqueId makes that effect finish early.
    /// </summary>
    public class SenderEvent
    {
        private uint fep;
        private long feq;

        public uint uniqueId
        {
            get { return this.fep; }
            set { this.fep = value; }
        }

        public long senderId
        {
            get { return this.feq; }
            set { this.feq = value; }
        }
    }

    /// <summary>
    /// A targetId of -1 means no chosen target: BaseEffect.Initialize then skips the unit lookup
    /// and leaves its target null.
    /// </summary>
    public class SkillCastInfo
    {
        private int fer;
        private long fes;
        private int fet, feu;

        public int skillID
        {
            get { return this.fer; }
            set { this.fer = value; }
        }

        public long targetId
        {
            get { return this.fes; }
            set { this.fes = value; }
        }

        public int shotPosX
        {
            get { return this.fet; }
            set { this.fet = value; }
        }

        public int shotPosY
        {
            get { return this.feu; }
            set { this.feu = value; }
        }
    }

    /// <summary>
    /// Session, Caster, Sink and SkillInfo are shared by every effect it spawns, which read them
    /// through their manager field.
    /// </summary>
    public class EffectManager
    {
        public Unit Caster;
        public GameInstance Session;
        public EventRunner Sink;
        public SkillCastInfo SkillInfo;
        public List<long> TargetIds = new List<long>();
        private List<BaseEffect> effects = new List<BaseEffect>();

        public EffectManager(GameInstance a, Unit b, EventRunner c, SkillCastInfo e)
        {
            this.Session = a;
            this.Caster = b;
            this.Sink = c;
            this.SkillInfo = e;
        }

        /// <summary>
        /// Releases each effect and then drops the list itself. After this call UpdateAll returns
        /// at once because the list is null.
        /// </summary>
        public void ReleaseAll()
        {
            for (int i = 0; i < this.effects.Count; i++)
            {
                this.effects[i].Release();
                this.effects[i] = null;
            }
            this.effects = null;
        }

        /// <summary>
        /// The elapsed time is passed unchanged to each effect's timers. Null slots are skipped.
        /// </summary>
        public void UpdateAll(float a)
        {
            if (this.effects == null)
            {
                return;
            }
            for (int i = 0; i < this.effects.Count; i++)
            {
                if (this.effects[i] != null)
                {
                    this.effects[i].Update(a);
                }
            }
        }

        public bool done
        {
            get
            {
                return this.AllDone();
            }
        }

        /// <summary>
        /// The i-- after RemoveAt makes the loop recheck the element that shifted into slot i.
        /// Without it, the second of two adjacent finished effects would be skipped until the next
        /// call.
        /// </summary>
        public void RemoveFinished()
        {
            for (int i = 0; i < this.effects.Count; i++)
            {
                if (this.effects[i].isDone == true)
                {
                    this.effects[i].Release();
                    this.effects[i] = null;
                    this.effects.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// b receives from Initialize whether the effect has a nonzero terminate mode. c is the
        /// parent. A parent passes a copy it has already cloned, so that command is used as-is.
        /// Otherwise the command is deep-cloned so that Initialize's SetArg writes stay out of the
        /// caller's command.
        /// </summary>
        public void SpawnEffect(GameMapEventCommand a, ref bool b, BaseEffect c = null)
        {
            int num = Helpers.GetArg<int>(a, StringTable.mwa(), 0);
            GameMapEventCommand table;
            if (c != null)
            {
                table = a;
            }
            else
            {
                table = Helpers.DeepCloneMessage<GameMapEventCommand>(a);
            }
            BaseEffect effect = null;
            // Type codes 0 to 6 map to subclasses. Any other value creates nothing and leaves b
            // unchanged.
            switch (num)
            {
                case 0:
                    effect = new ScriptedMpEffect(table, this, c);
                    break;
                case 1:
                    effect = new ScriptedHealEffect(table, this, c);
                    break;
                case 2:
                    effect = new KnockbackEffect(table, this, c);
                    break;
                case 3:
                    effect = new GaugeEffect(table, this, c);
                    break;
                case 4:
                    effect = new TimerEffect(table, this, c);
                    break;
                case 5:
                    effect = new ScriptedDamageEffect(table, this, c);
                    break;
                case 6:
                    effect = new ShotEffect(table, this, c);
                    break;
            }
            if (effect != null)
            {
                // The effect is listed before Initialize runs. An effect with zero duration
                // finishes inside Initialize, and it still shows up here with isDone set, for done
                // and RemoveFinished to see.
                this.effects.Add(effect);
                effect.Initialize(ref b);
            }
        }

        /// <summary>
        /// An empty list counts as all done.
        /// </summary>
        private bool AllDone()
        {
            for (int i = 0; i < this.effects.Count; i++)
            {
                if (this.effects[i].isDone == false)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
