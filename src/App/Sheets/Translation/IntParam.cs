/*
 * Wraps a number as a JSON value, written with invariant-culture formatting regardless of locale.
 */
using System.Globalization;

using GameData;

namespace App.Sheets.Translation
{
    public class IntParam : JsonValue
    {
        public IntParam(double value) : base(value.ToString(CultureInfo.InvariantCulture), false)
        {
        }
    }
}
