/*
 * Maps length units to and from the CSS suffixes used when formatting and parsing lengths.
 */
using System;

namespace C1.Blazor.Core
{
    internal static class C1StyleLengthUnitEx
    {
        public static string ToString(this C1StyleLengthUnit unit)
        {
            // Handled apart because the enum name PERCENTAGE is not its CSS suffix.
            if (unit == C1StyleLengthUnit.PERCENTAGE)
                return "%";
            // Other units use their lower-cased enum name, so PX becomes "px".
            return unit.ToString().ToLower();
        }

        public static bool TryParse(string text, out C1StyleLengthUnit unit)
        {
            // An empty suffix counts as pixels, so a bare "12" parses as 12px.
            if (string.IsNullOrWhiteSpace(text) || (text == "px"))
            {
                unit = C1StyleLengthUnit.PX;
                return true;
            }
            else if (text == "%")
            {
                unit = C1StyleLengthUnit.PERCENTAGE;
                return true;
            }
            C1StyleLengthUnit result;
            // Matching ignores case; on failure the unit is still set to PX.
            if (Enum.TryParse(text, true, out result))
            {
                unit = result;
                return true;
            }
            unit = C1StyleLengthUnit.PX;
            return false;
        }
    }
}
