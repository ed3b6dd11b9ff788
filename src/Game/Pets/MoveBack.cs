/*
 * GaugeEffect passes a value to each target's SetStun, and KnockbackEffect pushes each target.
 * Both set their values in LoadParameters before calling base, because base.LoadParameters applies
 * trigger-0 effects at once. A mode arg picks the source of the main value: 0 reads it from the
 * args, and 1 reads the caster's custom value at an arg index. Any other mode leaves it 0.
 */
namespace Game.Pets
{
    using Core;
    using Dialogs;
    using GameData;
    using Localization;
    using Unit = Game.Unit;

    public class GaugeEffect : BaseEffect
    {
        private float distance;

        public GaugeEffect(GameMapEventCommand a, EffectManager b, BaseEffect c = null) : base(a, b, c)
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
            int num = Helpers.GetArg<int>(this.dataNode, StringTable.GetString182(), 0);
            if (num == 0)
            {
                this.distance = Helpers.GetArg<float>(this.dataNode, StringTable.GetString227(), 0f);
            }
            else if (num == 1)
            {
                this.distance = this.caster.GetCustomValue(Helpers.GetArg<int>(this.dataNode, StringTable.GetString178(), 0));
            }
            base.LoadParameters();
        }

        public override void ApplyEffect(Unit a)
        {
            base.ApplyEffect(a);
            // The stored value is passed as the stun amount on every application.
            a.SetStun(this.distance);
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

    public class KnockbackEffect : BaseEffect
    {
        private float main_offset_x;
        private float main_offset_y;

        public KnockbackEffect(GameMapEventCommand a, EffectManager b, BaseEffect c = null) : base(a, b, c)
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
            int num = Helpers.GetArg<int>(this.dataNode, StringTable.GetString182(), 0);
            if (num == 0)
            {
                this.main_offset_x = Helpers.GetArg<float>(this.dataNode, StringTable.ohl(), 0f);
            }
            else if (num == 1)
            {
                this.main_offset_x = this.caster.GetCustomValue(Helpers.GetArg<int>(this.dataNode, StringTable.GetString178(), 0));
            }
            // The second value is always read from the args, whatever the mode.
            this.main_offset_y = Helpers.GetArg<float>(this.dataNode, StringTable.GetString227(), 0f);
            base.LoadParameters();
        }

        public override void ApplyEffect(Unit a)
        {
            base.ApplyEffect(a);
            // The first value is negated. No direction is passed, since both direction components
            // are null.
            a.ApplyKnockback(-this.main_offset_x, this.main_offset_y, null, null);
        }

        public override void ExpireEffect(Unit a)
        {
            base.ExpireEffect(a);
            // The knockback is reset only while the elapsed time is below main_offset_y. For
            // example, with total 2, remaining 1.5 and y 1, elapsed is 0.5, so the reset is sent.
            // When Finish follows a full countdown, remainingTime is 0 and elapsed equals
            // totalTime.
            if (this.totalTime - this.remainingTime < this.main_offset_y)
            {
                a.ApplyKnockback(0f, 0f, null, null);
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
