/*
 * Passes the effect's remaining time to each target's OnStunApplied, and sends 0 when a target
 * expires before time runs out.
 */
namespace Game.Pets
{
    using Core;
    using Dialogs;
    using GameData;
    using Unit = Game.Unit;

    public class TimerEffect : BaseEffect
    {
        public TimerEffect(GameMapEventCommand a, EffectManager b, BaseEffect c = null) : base(a, b, c)
        {
        }

        public override void HandleEvent(GameEvent a)
        {
            base.HandleEvent(a);
        }

        public override void Initialize(ref bool a)
        {
            base.Initialize(ref a);
        }

        public override void LoadParameters()
        {
            base.LoadParameters();
        }

        public override void ApplyEffect(Unit a)
        {
            base.ApplyEffect(a);
            // For trigger 0, this is the full duration at load; for periodic triggers, it is
            // whatever time is left.
            a.OnStunApplied(remainingTime);
        }

        public override void ExpireEffect(Unit a)
        {
            base.ExpireEffect(a);
            // After a full countdown remainingTime is 0, so nothing is sent. An early finish or a
            // unit leaving sends 0.
            if (remainingTime > 0)
                a.OnStunApplied(0f);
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
