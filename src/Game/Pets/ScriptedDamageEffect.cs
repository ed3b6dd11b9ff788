/*
 * Sets each target's MoveSpeed to the number a script expression from the command returns, then
 * sends a unit update. The script table holds only the caster and target script units.
 */
namespace Game.Pets
{
    using Core;
    using Dialogs;
    using GameData;
    using Localization;
    using Unit = Game.Unit;
    using MoonSharp.Interpreter;

    class ScriptedDamageEffect : BaseEffect
    {
        private string str_script;

        public ScriptedDamageEffect(GameMapEventCommand a, EffectManager b, BaseEffect c = null) : base(a, b, c)
        {
        }

        public override void HandleEvent(GameEvent a)
        {
            base.HandleEvent(a);
        }

        public override void Initialize(ref bool a)
        {
            // Read before base.Initialize, since a trigger-0 effect applies during it.
            str_script = Helpers.GetArg<string>(dataNode, StringTable.oif(), StringTable.GetString34());
            base.Initialize(ref a);
        }

        public override void LoadParameters()
        {
            base.LoadParameters();
        }

        public override void ApplyEffect(Unit a)
        {
            base.ApplyEffect(a);
            if (string.IsNullOrEmpty(str_script) == false)
            {
                // Starts from the current speed, which the script result replaces. The cast
                // truncates; for example, 7.8 becomes 7. An empty script changes nothing and sends
                // no update.
                int value = a.MoveSpeed;
                var script_variable = manager.Session.scriptManager.CreateTable();
                try
                {
                    script_variable[StringTable.pvu()] = this.caster.ScriptUnit;
                    script_variable[StringTable.pvv()] = a.ScriptUnit;
                    value = (int)manager.Session.scriptManager.DoStringToNumber(StringTable.GetString166() + str_script, script_variable);
                }
                finally
                {
                    manager.Session.scriptManager.ReturnTable(script_variable);
                }
                a.MoveSpeed = value;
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
}
