using System;
using System.Globalization;

namespace ObteTo.Gdm.Core
{
    /// <summary>
    /// Casing applied to a text by CoreExtensions.ToTextCase. The zero names all leave the text
    /// as it is.
    /// </summary>
    public enum TextCasing
    {
        Undefined = 0,
        None = 0,
        NoChange = 0,
        Unchanged = 0,
        Default = 0,
        LowerCase = 1,
        UpperCase = 2,
        /// <summary>Each word starts with a capital; words in capitals stay so.</summary>
        MixedCase = 3
    }

    public static partial class CoreExtensions
    {
        public static string ToTextCase(this string value, TextCasing casing)
        {
            if (string.IsNullOrEmpty(value)) { return value; }
            switch (casing)
            {
                case TextCasing.LowerCase: return value.ToLower(CultureInfo.CurrentCulture);
                case TextCasing.UpperCase: return value.ToUpper(CultureInfo.CurrentCulture);
                case TextCasing.MixedCase: return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value);
                default: return value;
            }
        }
    }
}
