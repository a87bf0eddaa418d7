/*
 * Exposes to COM clients such as VBA a single object of constants and helper functions, and it
 * keeps no state, so no member depends on the order of calls. It offers double and 32-bit integer
 * limits, date and time arithmetic, tests on BaseType values, a test for missing values, and
 * lookups of the user, machine and folders. Each Parse method first turns its argument into text
 * with Convert.ToString and then passes that text to CoreGlobals. Each Format method passes the
 * raw object to CoreGlobals unchanged. Because of ClassInterfaceType.None, COM clients see only
 * the _VbaGlobals interface.
 */
using System;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

using Ixbetia.WinAGL;

using static ObteTo.Gdm.Core.CoreGlobals;

namespace ObteTo.Gdm.Vba
{
    // 34629D18-C51F-4f22-8572-E09C49DAA256
    [Guid("34629D18-C51F-4f22-8572-E09C49DAA256")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaGlobals))]
    public class VbaGlobals : _VbaGlobals
    {
        #region VbaGlobals Members

        #region Double

        public double NegativeInfinity => Double.NegativeInfinity;

        public double PositiveInfinity => Double.PositiveInfinity;

        /// <summary>
        /// NaN compares unequal to every value, itself included, so callers must test with IsNaN
        /// rather than compare against this property.
        /// </summary>
        public double NaN => Double.NaN;

        public double MaxDouble => Double.MaxValue;

        public double MinDouble => Double.MinValue;

        public Boolean IsInfinity(double value) => Double.IsInfinity(value);

        public Boolean IsPositiveInfinity(double value) => Double.IsPositiveInfinity(value);

        public Boolean IsNegativeInfinity(double value) => Double.IsNegativeInfinity(value);

        public Boolean IsNaN(double value) => Double.IsNaN(value);

        /// <summary>
        /// Convert.ToString turns null into an empty string and formats numbers with the current
        /// culture. For example, a boxed 1.5 becomes "1,5" under a culture that uses a decimal
        /// comma, and CoreGlobals receives that text.
        /// </summary>
        public double ParseDouble(object value) => CoreGlobals.ParseDouble(Convert.ToString(value));

        /// <summary>
        /// The value is not converted to a string here, unlike in ParseDouble, so CoreGlobals
        /// receives the original boxed type.
        /// </summary>
        public string FormatDouble(object value, string style = "")
            => CoreGlobals.FormatDouble(value, style);

        #endregion

        #region Integer

        /// <summary>
        /// A VBA Long is a 32-bit integer, so these are the Int32 bounds.
        /// </summary>
        public int MaxLong => Int32.MaxValue;

        public int MinLong => Int32.MinValue;

        /// <summary>
        /// Uses the same string step as ParseDouble: null becomes an empty string before
        /// CoreGlobals.ParseInteger runs.
        /// </summary>
        public int ParseLong(object value) => CoreGlobals.ParseInteger(Convert.ToString(value));

        public string FormatLong(object value, string style = "")
            => CoreGlobals.FormatInteger(value, style);

        /// <summary>
        /// The value comes first and then the bounds. The IsBetween extension decides whether the
        /// ends of the range count.
        /// </summary>
        public Boolean InRange(int result, int min, int max) => result.IsBetween(min, max);

        #endregion

        #region Text

        /// <summary>
        /// Returns a real null reference, which is distinct from EmptyString, while IsNullOrEmpty
        /// returns true for both.
        /// </summary>
        public string NullString => null;

        public string EmptyString => String.Empty;

        public Boolean IsNullOrEmpty(string value) => String.IsNullOrEmpty(value);

        #endregion

        #region DateTime

        public DateTime UtcNow => DateTime.UtcNow;

        /// <summary>
        /// NullDate and MinDate are the same value, DateTime.MinValue, so they cannot be told
        /// apart, and IsMissing reports both as missing.
        /// </summary>
        public DateTime NullDate => DateTime.MinValue;

        public DateTime MaxDate => DateTime.MaxValue;

        public DateTime MinDate => DateTime.MinValue;

        public DateTime FirstDayOfWeek(DateTime value) => value.FirstDayOfWeek();

        public DateTime FirstDayOfMonth(DateTime value) => value.FirstDayOfMonth();

        public int WeekOfMonth(DateTime value) => value.WeekOfMonth();

        public DateTime LastDayOfWeek(DateTime value) => value.LastDayOfWeek();

        public DateTime LastDayOfMonth(DateTime value) => value.LastDayOfMonth();

        /// <summary>
        /// A value whose Kind is Local comes back unchanged, while a value with Unspecified Kind is
        /// treated as UTC and shifted.
        /// </summary>
        public DateTime ToLocalTime(DateTime value) => value.ToLocalTime();

        /// <summary>
        /// A value whose Kind is Unspecified is treated as local time and shifted.
        /// </summary>
        public DateTime ToUniversalTime(DateTime value) => value.ToUniversalTime();

        /// <summary>
        /// An OLE Automation date counts days as a double, with the time of day as the fraction, so
        /// adding 0.5 moves the value 12 hours later.
        /// </summary>
        public double ToOleDate(DateTime value) => value.ToOADate();

        /// <summary>
        /// DateTime.FromOADate throws ArgumentException for values outside the range it supports.
        /// </summary>
        public DateTime FromOleDate(double value) => DateTime.FromOADate(value);

        /// <summary>
        /// Throws ArgumentOutOfRangeException for a month outside 1 to 12. Month 2 gives 29 only
        /// when IsLeapYear(year) is true.
        /// </summary>
        public int DaysInMonth(int year, int month) => DateTime.DaysInMonth(year, month);

        public Boolean IsLeapYear(int year) => DateTime.IsLeapYear(year);

        /// <summary>
        /// Parts out of range, such as month 13 or second 60, throw ArgumentOutOfRangeException
        /// instead of rolling over into the next unit. The result has DateTimeKind.Unspecified.
        /// </summary>
        public DateTime DateTimeSerial(int year, int month, int day, int hour = 0, int minute = 0,
            int second = 0) => new DateTime(year, month, day, hour, minute, second);

        public DateTime ParseDateTime(object value)
            => CoreGlobals.ParseDateTime(Convert.ToString(value));

        public string FormatDateTime(object value, string style = "")
            => CoreGlobals.FormatDateTime(value, style);

        #endregion

        #region Boolean

        public string FalseString => Boolean.FalseString;

        public string TrueString => Boolean.TrueString;
        /// <summary>
        /// A VBA Boolean reaches this method as a bool, and Convert.ToString turns it into "True"
        /// or "False" before CoreGlobals parses it.
        /// </summary>
        public Boolean ParseBoolean(object value)
            => CoreGlobals.ParseBoolean(Convert.ToString(value));

        public string FormatBoolean(object value, string style = "")
            => CoreGlobals.FormatBoolean(value, style);

        #endregion

        #region BaseType

        /// <summary>
        /// Each query in this group forwards to an extension method on BaseType.
        /// </summary>
        public BaseTypeAttribute GetAttributes(BaseType type) => type.GetAttributes();

        public Boolean IsExtension(BaseType type) => type.IsExtension();

        public Boolean IsCollection(BaseType type) => type.IsCollection();

        public Boolean IsReference(BaseType type) => type.IsReference();

        public Boolean IsCatalog(BaseType type) => type.IsCatalog();

        public Boolean IsFilterable(BaseType type) => type.IsFilterable();

        public Boolean IsBrowsable(BaseType type) => type.IsBrowsable();

        public Boolean IsAccessor(BaseType type) => type.IsAccessor();

        public Boolean IsMultiDimension(BaseType type) => type.IsMultiDimension();

        public Boolean IsMatrix(BaseType type) => type.IsMatrix();

        public Boolean IsStructure(BaseType type) => type.IsStructure();

        public Boolean IsCube(BaseType type) => type.IsCube();

        public Boolean IsAggregatedCurve(BaseType type) => type.IsAggregatedCurve();

        public Boolean IsCurve(BaseType type) => type.IsCurve();

        public Boolean IsSparse(BaseType type) => type.IsSparse();

        public Boolean IsProfile(BaseType type) => type.IsProfile();

        public Boolean IsVector(BaseType type) => type.IsVector();

        public Boolean IsSeries(BaseType type) => type.IsSeries();

        /// <summary>
        /// Calls the same IsPrimitive extension as IsPrimitive below, so both methods always return
        /// the same answer.
        /// </summary>
        public Boolean IsScalar(BaseType type) => type.IsPrimitive();

        public Boolean IsPrimitive(BaseType type) => type.IsPrimitive();

        #endregion

        #region Performance

        /// <summary>
        /// Missing means an empty string, a NaN or infinite Double, or a DateTime equal to
        /// DateTime.MinValue. For example, 0.0 is not missing, PositiveInfinity is missing, and
        /// null is not missing.
        /// </summary>
        public Boolean IsMissing(object value)
        {
            if (value == null) return false;

            if (value is string) return String.IsNullOrEmpty(Convert.ToString(value));
            // Only a boxed Double is checked. A Single, an Int32 or any other numeric type falls
            // through and returns false.
            if (value is Double) return Double.IsNaN(Convert.ToDouble(value)) ||
                Double.IsInfinity(Convert.ToDouble(value));
            // A Boolean can never be missing, since both false and true are real values.
            if (value is Boolean) return false;

            // Any type not tested above also returns false.
            return value is DateTime && (DateTime)value == NullDate;
        }

        #endregion

        #region Global Helpers

        /// <summary>
        /// A null format gives the "D" form of 36 characters with hyphens, and "N" gives 32 bare
        /// digits. An unknown format throws FormatException.
        /// </summary>
        public string GetNewGuid(string format = null) => Guid.NewGuid().ToString(format);

        public string GetVbaErrLogs() => ResModule.GetVbaErrLogs();

        /// <summary>
        /// This and the other WinGlobals helpers below forward directly, with no caching.
        /// </summary>
        public string GetUserName() => WinGlobals.GetUserName();

        public string GetComputerName() => WinGlobals.GetComputerName();

        public string GetSystemFolder() => WinGlobals.GetSystemFolder();

        public string GetTempFile(string path, string prefix = "", string suffix = "")
            => WinGlobals.GetTempFile(path, prefix, suffix);

        public string GetTempFolder() => WinGlobals.GetTempFolder();

        public string GetWindowsFolder() => WinGlobals.GetWindowsFolder();

        /// <summary>
        /// The cast depends on each VbaSpecialFolder value having the same number as its
        /// Environment.SpecialFolder member. A number that is not defined throws ArgumentException,
        /// and a folder that does not exist on the machine gives an empty string.
        /// </summary>
        public string GetSpecialFolder(VbaSpecialFolder folder)
            => Environment.GetFolderPath((Environment.SpecialFolder)folder);

        #endregion

        #endregion
    }
}
