/*
 * Knocks each target back along a direction: either from the caster toward that target, or at a
 * fixed angle given in degrees in the args. Values are read in LoadParameters before base runs,
 * and expiry resets the knockback as in KnockbackEffect.
 */
namespace Game.Pets
{
    using System;
    using System.Drawing;
    using Core;
    using Dialogs;
    using GameData;
    using Localization;
    using Unit = Game.Unit;

    class ShotEffect : BaseEffect
    {
        private float main_offset_x;
        private float main_offset_y;
        private int reference_position;
        /// <summary>
        /// This field is only read when reference_position is 1. For 0 it is set to -1.
        /// </summary>
        private float face_direction = -1f;

        public ShotEffect(GameMapEventCommand core_table, EffectManager data, BaseEffect parent = null) : base(core_table, data, parent)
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
            this.reference_position = Helpers.GetArg<int>(this.dataNode, StringTable.rsu(), 0);
            if (reference_position == 0)
            {
                this.face_direction = -1;
            }
            if (reference_position == 1)
            {
                // Degrees are converted to radians. For example, 90 gives about 1.5708, whose cos
                // is 0 and sin is 1.
                this.face_direction = (float)(Helpers.GetArg<int>(this.dataNode, StringTable.ohy(), 0) * Math.PI / 180.0);
            }
            this.main_offset_y = Helpers.GetArg<float>(this.dataNode, StringTable.GetString227(), 0f);
            base.LoadParameters();
        }

        public override void ApplyEffect(Unit a)
        {
            base.ApplyEffect(a);
            if (a == null)
            {
                return;
            }
            // (-3,-3) stays as the direction when reference_position is neither 0 nor 1.
            System.Drawing.PointF pointF = new PointF(-3f, -3f);
            if (this.reference_position == 0)
            {
                // The caster-to-target vector, normalized, so each target is pushed along its own
                // line from the caster.
                pointF = Helpers.VectorBetween(this.caster.Position, a.Position);
                pointF = Helpers.Normalize(pointF);
            }
            else if (this.reference_position == 1)
            {
                pointF = new PointF((float)Math.Cos(this.face_direction), (float)Math.Sin(this.face_direction));
            }
            // The first value is negated, as in KnockbackEffect, and the chosen direction is
            // passed explicitly.
            a.ApplyKnockback(-this.main_offset_x, this.main_offset_y, new float?(pointF.X), new float?(pointF.Y));
        }

        public override void ExpireEffect(Unit a)
        {
            base.ExpireEffect(a);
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
