using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace ObteTo.Gdm.Core
{
    /// <summary>
    /// Shared helpers of the suite: parsing and formatting in the default culture, dates and
    /// time zones, hashing, ids, compression and encryption.
    /// </summary>
    public static partial class CoreGlobals
    {
        #region Environment

        /// <summary>
        /// True when the code runs inside the Visual Studio host (designer), where no app
        /// attributes are read.
        /// </summary>
        public static bool IsDevEnv()
        {
            try { return string.Equals(Process.GetCurrentProcess().ProcessName, "devenv", StringComparison.OrdinalIgnoreCase); }
            catch { return false; }
        }

        static Random _Rnd;

        /// <summary>
        /// One shared random generator.
        /// </summary>
        public static Random Rnd => _Rnd ??= new Random();

        #endregion

        #region Culture

        static CultureInfo _DefaultCulture;

        /// <summary>
        /// The culture values are stored and exchanged in, whatever the user's regional settings:
        /// the one named by AppInfo.Culture (en-GB by default).
        /// </summary>
        public static CultureInfo DefaultCulture
        {
            get
            {
                if (_DefaultCulture == null)
                {
                    try { _DefaultCulture = CultureInfo.GetCultureInfo(AppInfo.Culture); }
                    catch { _DefaultCulture = CultureInfo.InvariantCulture; }
                }
                return _DefaultCulture;
            }
        }

        static IFormatProvider GetProvider(string cultureName)
        {
            if (string.IsNullOrWhiteSpace(cultureName)) { return DefaultCulture; }
            try { return CultureInfo.GetCultureInfo(cultureName); }
            catch { return DefaultCulture; }
        }

        #endregion

        #region Parsing

        static readonly string[] _DateFormats =
        {
            "dd-MM-yyyy", "dd-MM-yyyy HH:mm", "dd-MM-yyyy HH:mm:ss", "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss",
            "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyyMMdd", "yyyyMMddHHmmss"
        };

        /// <summary>
        /// Reads a date in the given culture, then in the fixed exchange formats (dd-MM-yyyy,
        /// ISO...), then in the invariant culture.
        /// </summary>
        public static bool TryParseToDate(string value, IFormatProvider provider, out DateTime result)
        {
            result = default;
            if (string.IsNullOrWhiteSpace(value)) { return false; }
            value = value.Trim();
            const DateTimeStyles styles = DateTimeStyles.AllowWhiteSpaces;
            return DateTime.TryParse(value, provider ?? DefaultCulture, styles, out result)
                || DateTime.TryParseExact(value, _DateFormats, CultureInfo.InvariantCulture, styles, out result)
                || DateTime.TryParse(value, CultureInfo.InvariantCulture, styles, out result);
        }

        public static bool TryParseToDate(string value, string cultureName, out DateTime result) => TryParseToDate(value, GetProvider(cultureName), out result);
        public static bool TryParseToDate(string value, out DateTime result) => TryParseToDate(value, DefaultCulture, out result);

        /// <summary>
        /// A date from a date, an OLE automation number or a text; the default when it reads as none.
        /// </summary>
        public static DateTime ParseDateTime(object value, IFormatProvider provider, DateTime defaultValue)
        {
            switch (value)
            {
                case null: return defaultValue;
                case DateTime dt: return dt;
                case DateTimeOffset dto: return dto.LocalDateTime;
                case double d: try { return DateTime.FromOADate(d); } catch { return defaultValue; }
                default: return TryParseToDate(Convert.ToString(value, CultureInfo.InvariantCulture), provider, out DateTime result) ? result : defaultValue;
            }
        }

        public static DateTime ParseDateTime(object value) => ParseDateTime(value, DefaultCulture, default(DateTime));
        public static DateTime ParseDateTime(object value, DateTime defaultValue) => ParseDateTime(value, DefaultCulture, defaultValue);
        public static DateTime ParseDateTime(string value, IFormatProvider provider) => ParseDateTime(value, provider, default(DateTime));
        public static DateTime ParseDateTime(string value, string cultureName) => ParseDateTime(value, GetProvider(cultureName), default(DateTime));
        public static DateTime ParseDateTime(string value, string cultureName, DateTime defaultValue) => ParseDateTime(value, GetProvider(cultureName), defaultValue);

        /// <summary>
        /// Reads a date given in the time zone and returns it in local time.
        /// </summary>
        public static DateTime ParseDateTime(object value, TimeZoneInfo timeZone, string format, string cultureName, DateTime defaultValue)
        {
            DateTime result;
            if (value is DateTime dt) { result = dt; }
            else if (!string.IsNullOrEmpty(format))
            {
                if (!DateTime.TryParseExact(Strings.Trim(Convert.ToString(value, CultureInfo.InvariantCulture)), format, GetProvider(cultureName), DateTimeStyles.AllowWhiteSpaces, out result)) { return defaultValue; }
            }
            else
            {
                result = ParseDateTime(value, GetProvider(cultureName), DateTime.MinValue);
                if (result == DateTime.MinValue) { return defaultValue; }
            }
            return ConvertTimeToLocal(result, timeZone);
        }

        public static DateTime ParseDateTime(object value, TimeZoneInfo timeZone) => ParseDateTime(value, timeZone, null, null, default(DateTime));
        public static DateTime ParseDateTime(object value, TimeZoneInfo timeZone, DateTime defaultValue) => ParseDateTime(value, timeZone, null, null, defaultValue);
        public static DateTime ParseDateTime(object value, TimeZoneInfo timeZone, string cultureName) => ParseDateTime(value, timeZone, null, cultureName, default(DateTime));
        public static DateTime ParseDateTime(object value, TimeZoneInfo timeZone, string cultureName, DateTime defaultValue) => ParseDateTime(value, timeZone, null, cultureName, defaultValue);
        public static DateTime ParseDateTime(object value, TimeZoneInfo timeZone, string format, string cultureName) => ParseDateTime(value, timeZone, format, cultureName, default(DateTime));

        /// <summary>
        /// A date as it is written out (xml, json, to the server): in UTC. MinValue and MaxValue
        /// are left as they are.
        /// </summary>
        public static DateTime GetSerializableDateTime(DateTime value)
            => value == DateTime.MinValue || value == DateTime.MaxValue ? value : value.ToUniversalTime();

        /// <summary>
        /// A date as it is kept in memory: in local time (a date of no kind counts as local).
        /// MinValue and MaxValue are left as they are.
        /// </summary>
        public static DateTime GetLocalDateTime(DateTime value)
        {
            if (value == DateTime.MinValue || value == DateTime.MaxValue) { return value; }
            return value.Kind == DateTimeKind.Utc ? value.ToLocalTime() : DateTime.SpecifyKind(value, DateTimeKind.Local);
        }

        /// <summary>
        /// A number from a number or a text in the culture; the default when it reads as none.
        /// </summary>
        public static double ParseDouble(object value, IFormatProvider provider, double defaultValue)
        {
            switch (value)
            {
                case null: return defaultValue;
                case double d: return d;
                case float f: return f;
                case decimal m: return (double)m;
                case int i: return i;
                case long l: return l;
                case short s: return s;
                case byte b: return b;
                case bool bl: return bl ? 1d : 0d;
                default:
                    var text = Convert.ToString(value, CultureInfo.InvariantCulture)?.Trim();
                    if (string.IsNullOrEmpty(text)) { return defaultValue; }
                    if (double.TryParse(text, NumberStyles.Any, provider ?? DefaultCulture, out double result)) { return result; }
                    if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) { return result; }
                    return defaultValue;
            }
        }

        public static double ParseDouble(object value) => ParseDouble(value, DefaultCulture, 0d);
        public static double ParseDouble(object value, double defaultValue) => ParseDouble(value, DefaultCulture, defaultValue);
        public static double ParseDouble(object value, IFormatProvider provider) => ParseDouble(value, provider, 0d);

        public static float ParseSingle(object value) => (float)ParseDouble(value, DefaultCulture, 0d);
        public static float ParseSingle(object value, IFormatProvider provider) => (float)ParseDouble(value, provider, 0d);

        /// <summary>
        /// A whole number from a number or a text in the culture (fractions are rounded); the
        /// default when it reads as none or is out of range.
        /// </summary>
        public static int ParseInteger(object value, IFormatProvider provider, int defaultValue)
        {
            switch (value)
            {
                case null: return defaultValue;
                case int i: return i;
                case Enum e: return Convert.ToInt32(e);
                case bool bl: return bl ? 1 : 0;
                case string s when int.TryParse(s.Trim(), NumberStyles.Integer | NumberStyles.AllowThousands, provider ?? DefaultCulture, out int result): return result;
            }
            double d = ParseDouble(value, provider, double.NaN);
            if (double.IsNaN(d) || d > int.MaxValue || d < int.MinValue) { return defaultValue; }
            return Convert.ToInt32(d);
        }

        public static int ParseInteger(object value) => ParseInteger(value, DefaultCulture, 0);
        public static int ParseInteger(object value, int defaultValue) => ParseInteger(value, DefaultCulture, defaultValue);
        public static int ParseInteger(object value, IFormatProvider provider) => ParseInteger(value, provider, 0);

        /// <summary>
        /// True for true/yes/on/y/t/checked and any non-zero number; false for their opposites;
        /// the default otherwise.
        /// </summary>
        public static bool ParseBoolean(object value, bool defaultValue)
        {
            switch (value)
            {
                case null: return defaultValue;
                case bool b: return b;
                case string _: break;
                case IConvertible c when !(value is DateTime):
                    try { return Convert.ToDouble(c, CultureInfo.InvariantCulture) != 0d; } catch { return defaultValue; }
            }
            var text = Convert.ToString(value, CultureInfo.InvariantCulture)?.Trim().ToLowerInvariant();
            switch (text)
            {
                case "true": case "yes": case "on": case "y": case "t": case "checked": return true;
                case "false": case "no": case "off": case "n": case "f": case "unchecked": return false;
            }
            return double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out double d) ? d != 0d : defaultValue;
        }

        public static bool ParseBoolean(object value) => ParseBoolean(value, false);

        /// <summary>
        /// Converts the value to the type with the Parse methods above (enums by name or number);
        /// the default when it can't be read.
        /// </summary>
        public static object ParseValue(object value, Type type, object defaultValue = null)
        {
            if (type == null || type == typeof(object)) { return value ?? defaultValue; }
            if (value == null || value is string s && string.IsNullOrEmpty(s) && type != typeof(string)) { return defaultValue; }
            if (type.IsInstanceOfType(value)) { return value; }
            try
            {
                if (type == typeof(string)) { return Convert.ToString(value, DefaultCulture); }
                if (type == typeof(DateTime)) { return ParseDateTime(value, defaultValue is DateTime d ? d : default(DateTime)); }
                if (type == typeof(double)) { return ParseDouble(value, defaultValue is double d ? d : 0d); }
                if (type == typeof(float)) { return (float)ParseDouble(value, defaultValue is float f ? f : 0d); }
                if (type == typeof(int)) { return ParseInteger(value, defaultValue is int i ? i : 0); }
                if (type == typeof(bool)) { return ParseBoolean(value, defaultValue is bool b && b); }
                if (type.IsEnum) { return value is string es ? Enum.Parse(type, es, true) : Enum.ToObject(type, ParseInteger(value)); }
                return Convert.ChangeType(value, type, DefaultCulture);
            }
            catch { return defaultValue; }
        }

        #endregion

        #region Formatting

        /// <summary>
        /// A style of the form "Yes/No" (or "Yes;No") gives the first text for true and the second
        /// for false; an empty style gives True or False.
        /// </summary>
        public static string FormatBoolean(bool value, string style = "")
        {
            if (string.IsNullOrEmpty(style)) { return value.ToString(); }
            var parts = style.Split('/', ';');
            return parts.Length > 1 ? (value ? parts[0] : parts[1]) : (value ? style : string.Empty);
        }

        public static string FormatDateTime(DateTime value, string style = "")
            => string.IsNullOrEmpty(style) ? value.ToString(DefaultCulture) : value.ToString(style, DefaultCulture);

        public static string FormatDateTime(object value, string style)
            => value == null ? string.Empty : FormatDateTime(ParseDateTime(value), style);

        public static string FormatBoolean(object value, string style) => value == null ? string.Empty : FormatBoolean(ParseBoolean(value), style);

        public static string FormatDouble(object value, string style) => value == null ? string.Empty : FormatDouble(ParseDouble(value), style);

        public static string FormatInteger(object value, string style) => value == null ? string.Empty : FormatInteger(ParseInteger(value), style);

        public static string FormatDouble(double value, string style = "")
            => string.IsNullOrEmpty(style) ? value.ToString(DefaultCulture) : value.ToString(style, DefaultCulture);

        public static string FormatInteger(int value, string style = "")
            => string.IsNullOrEmpty(style) ? value.ToString(DefaultCulture) : value.ToString(style, DefaultCulture);

        #endregion

        #region Time zones

        public static bool IsTimeZoneDefined(string id)
        {
            if (string.IsNullOrWhiteSpace(id)) { return false; }
            try { return TimeZoneInfo.FindSystemTimeZoneById(id) != null; }
            catch { return false; }
        }

        /// <summary>
        /// A time of the time zone as UTC. MinValue and MaxValue are left as they are.
        /// </summary>
        public static DateTime ConvertTimeToUtc(DateTime value, TimeZoneInfo timeZone)
        {
            if (value == DateTime.MinValue || value == DateTime.MaxValue) { return value; }
            if (value.Kind == DateTimeKind.Utc) { return value; }
            if (timeZone == null) { return value.ToUniversalTime(); }
            try { return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(value, DateTimeKind.Unspecified), timeZone); }
            catch (ArgumentException) { return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(value.AddHours(1), DateTimeKind.Unspecified), timeZone); }
        }

        /// <summary>
        /// A UTC time as a time of the time zone. MinValue and MaxValue are left as they are.
        /// </summary>
        public static DateTime ConvertTimeFromUtc(DateTime value, TimeZoneInfo timeZone)
        {
            if (value == DateTime.MinValue || value == DateTime.MaxValue) { return value; }
            var utc = value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : DateTime.SpecifyKind(value, DateTimeKind.Utc);
            return timeZone == null ? utc.ToLocalTime() : TimeZoneInfo.ConvertTimeFromUtc(utc, timeZone);
        }

        static DateTime ConvertTimeToLocal(DateTime value, TimeZoneInfo timeZone)
        {
            if (timeZone == null || value == DateTime.MinValue || value == DateTime.MaxValue) { return value; }
            return DateTime.SpecifyKind(ConvertTimeToUtc(value, timeZone).ToLocalTime(), DateTimeKind.Local);
        }

        #endregion

        #region Hashing and ids

        /// <summary>
        /// A stable id for a text (the same on every machine and run); with ignoreCase, texts that
        /// differ only in case get the same id. Null gives 0.
        /// </summary>
        public static int ComputeId(string value, bool ignoreCase = false)
        {
            if (value == null) { return 0; }
            if (ignoreCase) { value = value.ToUpperInvariant(); }
            using (var md5 = MD5.Create())
            {
                return BitConverter.ToInt32(md5.ComputeHash(Encoding.UTF8.GetBytes(value)), 0);
            }
        }

        /// <summary>
        /// An id for an (id, text) pair, e.g. one connection point per node and text: the id of the
        /// text "id|text".
        /// </summary>
        public static int ComputeId(int id, string value) => ComputeId(id.ToString(CultureInfo.InvariantCulture) + "|" + value);

        public static string ComputeHashToStr(string data) => ComputeHashToStr(Encoding.UTF8.GetBytes(data ?? string.Empty));

        public static string ComputeHashToStr(byte[] data)
        {
            using (var sha = SHA256.Create()) { return BitConverter.ToString(sha.ComputeHash(data)); }
        }

        #endregion

        #region Compression

        /// <summary>
        /// GZip-compresses the bytes; false (and an empty array) on failure.
        /// </summary>
        public static bool Compress(byte[] input, out byte[] output)
        {
            try
            {
                using (var ms = new MemoryStream())
                {
                    using (var gzip = new GZipStream(ms, CompressionMode.Compress, true)) { gzip.Write(input, 0, input.Length); }
                    output = ms.ToArray();
                    return true;
                }
            }
            catch
            {
                output = new byte[0];
                return false;
            }
        }

        /// <summary>
        /// Expands GZip-compressed bytes; false (and an empty array) when they are not GZip data.
        /// </summary>
        public static bool Decompress(byte[] input, out byte[] output)
        {
            try
            {
                using (var gzip = new GZipStream(new MemoryStream(input), CompressionMode.Decompress))
                using (var ms = new MemoryStream())
                {
                    gzip.CopyTo(ms);
                    output = ms.ToArray();
                    return true;
                }
            }
            catch
            {
                output = new byte[0];
                return false;
            }
        }

        /// <summary>
        /// The UTF-8 text compressed and Base64-encoded; null on failure.
        /// </summary>
        public static string Compress(string input) => input != null && Compress(Encoding.UTF8.GetBytes(input), out byte[] output) ? Convert.ToBase64String(output) : null;

        public static string Decompress(string input)
        {
            try { return input != null && Decompress(Convert.FromBase64String(input), out byte[] output) ? Encoding.UTF8.GetString(output) : null; }
            catch (FormatException) { return null; }
        }

        #endregion

        #region Encryption

        static readonly byte[] _Salt = Encoding.ASCII.GetBytes("ObteTo.Gdm.Core.CoreGlobals");

        static SymmetricAlgorithm CreateCipher()
        {
            var aes = Aes.Create();
            using (var kdf = new Rfc2898DeriveBytes("ObteTo GDM client", _Salt, 1000))
            {
                aes.Key = kdf.GetBytes(32);
                aes.IV = kdf.GetBytes(16);
            }
            return aes;
        }

        /// <summary>
        /// Encrypts the text (AES) to Base64, for values such as passwords kept in uris and
        /// settings. Decrypt reverses it.
        /// </summary>
        public static string Encrypt(string value)
        {
            if (value == null) { return null; }
            using (var aes = CreateCipher())
            using (var encryptor = aes.CreateEncryptor())
            {
                var data = Encoding.UTF8.GetBytes(value);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string Decrypt(string value)
        {
            if (value == null) { return null; }
            using (var aes = CreateCipher())
            using (var decryptor = aes.CreateDecryptor())
            {
                var data = Convert.FromBase64String(value);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        #endregion
    }
}
