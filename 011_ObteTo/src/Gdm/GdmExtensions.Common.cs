using System;
using System.Globalization;

namespace ObteTo.Gdm
{
    // Small general helpers that the pieces of this part and the parts above it call and that no
    // compiled part holds.
    public static partial class GdmExtensions
    {
        /// <summary>Reads a whole number written in invariant form; 0 when it is not one.</summary>
        public static int ParseInteger(this string value)
        {
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : 0;
        }

        /// <summary>True for TimeSpan.MinValue or TimeSpan.MaxValue, the "not set" marks.</summary>
        public static bool IsMinOrMax(this TimeSpan value)
        {
            return value == TimeSpan.MinValue || value == TimeSpan.MaxValue;
        }
    }
}
