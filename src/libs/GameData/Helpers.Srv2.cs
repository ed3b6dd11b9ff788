using MoonSharp.Interpreter;

namespace GameData
{
    public static partial class Helpers
    {
        public static string GetString369(Table table, string key)
        {
            DynValue value = table.Get(key);
            return value.IsNil() ? null : value.CastToString();
        }
    }
}
