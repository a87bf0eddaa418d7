using System;
using System.Linq;

namespace ObteTo.Gdm.Core
{
    /// <summary>
    /// Provides a simple mechanism for working <see cref="Enum"/>.
    /// </summary>
    [CLSCompliant(false)]
    public sealed class Enum<T> where T : Enum
    {
        #region Convert

        /// <summary>
        /// Converts an integer value to its equivalent <see cref="Enum"/> value.
        /// </summary>
        /// <param name="value">An integer value to be converted.</param>
        /// <returns>The converted <see cref="Enum"/> value</returns>
        public static T Convert(int value)
        {
            // The boxed int unboxes only when T's underlying type is int; any other underlying
            // type throws InvalidCastException.
            return (T)(object)value;
        }

        /// <summary>
        /// Converts a long value to its equivalent <see cref="Enum"/> value.
        /// </summary>
        /// <param name="value">A long value to be converted.</param>
        /// <returns>The converted <see cref="Enum"/> value</returns>
        public static T Convert(long value)
        {
            // Enum.ToObject converts the long to T's underlying type, whatever that type is.
            return (T)Enum.ToObject(typeof(T), value);
        }

        #endregion

        #region FromValue

        /// <summary>
        /// Converts a string value to its equivalent <see cref="Enum"/> value.
        /// </summary>
        /// <param name="value">A value to be converted.</param>
        /// <returns>The converted <see cref="Enum"/> value.</returns>
        public static T FromValue(string value)
        {
            return FromValue(value, true);
        }

        public static T FromValue(string value, bool ignoreCase)
        {
            // Without a default, unmatched text gives default(T), the zero value, even when T
            // defines no member for zero.
            return FromValue(value, ignoreCase, default);
        }

        /// <summary>
        /// Converts a string value to its equivalent <see cref="Enum"/> value.
        /// </summary>
        /// <param name="value">A value to be converted.</param>
        /// <returns>The converted <see cref="Enum"/> value.</returns>
        public static T FromValue(string value, T @default)
        {
            return FromValue(value, true, @default);
        }

        /// <summary>
        /// Converts a string value to its equivalent <see cref="Enum"/> value.
        /// </summary>
        /// <param name="value">A value to be converted.</param>
        /// <returns>The converted <see cref="Enum"/> value.</returns>
        public static T FromValue(string value, bool ignoreCase, T @default)
        {
            T result;
            // Null or empty text returns the default without parsing, as does any text TryParse
            // rejects, so this never throws for bad input.
            return (!String.IsNullOrEmpty(value) && TryParse(value, ignoreCase, out result)) ? result : @default;
        }

        #endregion

        #region Parse

        /// <summary>
        /// Converts a string value to its equivalent <see cref="Enum"/> value.
        /// </summary>
        /// <param name="value">A value to be parsed.</param>
        /// <returns>The parsed <see cref="Enum"/> value.</returns>
        public static T Parse(string value)
        {
            return Parse(value, true);
        }

        /// <summary>
        /// Parses a value to its equivalent <see cref="Enum"/> value.
        /// </summary>
        /// <param name="value">A value to parse.</param>
        /// <param name="ignoreCase">Specifies whether casing should be ignored or not.</param>
        /// <returns>The parsed <see cref="Enum"/> value.</returns>
        public static T Parse(string value, bool ignoreCase)
        {
            // Unlike TryParse this also accepts undefined numbers and comma-separated names, and
            // throws on null or unknown text.
            return (T)Enum.Parse(typeof(T), value, ignoreCase);
        }

        #endregion

        #region TryParse

        /// <summary>
        /// Tries to convert a value to its equivalent <see cref="Enum"/> value.
        /// </summary>
        /// <param name="value">The value to convert to its <see cref="Enum"/> equivalent.</param>
        /// <param name="result">A <see cref="Enum"/> value where the conversion result is stored.</param>
        /// <returns>True when the conversion succeeds otherwise false.</returns>
        /// <remarks>It will retry the conversion using ignoring the case.</remarks>
        public static bool TryParse(string value, out T result)
        {
            return TryParse(value, true, out result);
        }

        /// <summary>
        /// Tries to convert a value to its equivalent <see cref="Enum"/> value.
        /// </summary>
        /// <param name="value">The value to convert to its <see cref="Enum"/> equivalent.</param>
        /// <param name="ignoreCase">Indicates whether casing must be ignored when comparing against the defined values.</param>
        /// <param name="result">A <see cref="Enum"/> value where the conversion result is stored.</param>
        /// <returns>True when the conversion succeeds otherwise false.</returns>
        public static bool TryParse(string value, bool ignoreCase, out T result)
        {
            // Parse the specified value when possible.
            if (value != null && Enum.IsDefined(typeof(T), value))
            {
                // IsDefined matched the exact name or a numeric string of a defined value, so this
                // parse cannot throw.
                result = (T)Enum.Parse(typeof(T), value);
                return true;
            }

            // Otherwise try to fetch the corresponding enumeration name.
            var key = Enum.GetNames(typeof(T)).FirstOrDefault(p => String.Compare(p, value, ignoreCase) == 0);
            // A null key means no name matched, including when value is null, since no name
            // compares equal to null.
            if (key != null)
            {
                result = (T)Enum.Parse(typeof(T), key);
                return true;
            }

            result = default;
            return false;
        }

        #endregion

    }
}
