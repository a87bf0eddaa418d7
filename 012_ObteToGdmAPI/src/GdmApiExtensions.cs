using System;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Small helpers the API classes call as extensions: date conversion for serialization, the
    /// enclosed part of display texts such as "Name (CODE)", numeric tests, server version tests
    /// and JSON/date parsing.
    /// </summary>
    internal static class GdmApiExtensions
    {
        public static bool IsNumeric(this object value) => Information.IsNumeric(value);

        public static DateTime ParseDateTime(this string value) => CoreGlobals.ParseDateTime(value);

        /// <summary>
        /// The text inside the last open...close pair, e.g. "DF01" of "Daily Feed (DF01)"; empty
        /// when there is none.
        /// </summary>
        public static string GetEnclosed(this string value, char open, char close)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            int start = value.LastIndexOf(open);
            int end = start < 0 ? -1 : value.IndexOf(close, start + 1);
            return end < 0 ? string.Empty : value.Substring(start + 1, end - start - 1).Trim();
        }

        /// <summary>
        /// The date as universal time, the form dates are kept in internally.
        /// </summary>
        public static DateTime AsUniversalDate(this DateTime value) => value.ToUniversalTime();

        /// <summary>
        /// GZip-compresses the bytes into Base64 text, the form document contents travel in.
        /// </summary>
        public static bool Compress(byte[] input, out string output)
        {
            bool done = CoreGlobals.Compress(input, out byte[] bytes);
            output = done ? Convert.ToBase64String(bytes) : string.Empty;
            return done;
        }

        /// <summary>
        /// Expands Base64 text of GZip-compressed bytes; false when it is not such text.
        /// </summary>
        public static bool Decompress(string input, out byte[] output)
        {
            byte[] bytes;
            try { bytes = Convert.FromBase64String(input ?? string.Empty); }
            catch (FormatException) { output = new byte[0]; return false; }
            return CoreGlobals.Decompress(bytes, out output);
        }

        /// <summary>
        /// Expands Base64 text of GZip-compressed UTF-8 text; false when it is not such text.
        /// </summary>
        public static bool Decompress(this string input, out string output)
        {
            bool done = Decompress(input, out byte[] bytes);
            output = done ? System.Text.Encoding.UTF8.GetString(bytes) : null;
            return done;
        }

        public static bool IsGreaterThanEqualTo(this System.Version version, string other) => version != null && version >= new System.Version(other);

        public static bool IsLessThan(this System.Version version, string other) => version != null && version < new System.Version(other);
    }
}
