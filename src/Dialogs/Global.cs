/*
 * Holds a comma-prefixed format string and BrowsableAttribute's private flag field, found once by
 * reflection. It tries the name in BROWSABLE_ATTRIBUTE_FLAG first, then the backing-field name,
 * and is null if neither exists.
 */
using System.ComponentModel;
using System.Reflection;

namespace Dialogs
{
    public static class Global
    {
        public const string COMMA_CUT = ",{0}";
        public const string BROWSABLE_ATTRIBUTE_FLAG = "browsable";
        // Mono names BrowsableAttribute's private flag after its auto-property.
        public static readonly FieldInfo BrowsableField = typeof(BrowsableAttribute).GetField(BROWSABLE_ATTRIBUTE_FLAG, BindingFlags.Instance | BindingFlags.NonPublic)
            ?? typeof(BrowsableAttribute).GetField("<Browsable>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
    }
}
