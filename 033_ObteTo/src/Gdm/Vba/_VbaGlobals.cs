/*
 * Declares helpers for scripts. They cover double and long limits, parsing and formatting, empty
 * strings, date arithmetic, boolean parsing, BaseType attribute tests, and environment and folder
 * queries. The Long members are typed int, in line with the script language's 32-bit Long.
 */
using System;
using System.ComponentModel;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	///  VbaGlobals interface definition.
	/// </summary>
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaGlobals
	{
		double NegativeInfinity { get; }
		double PositiveInfinity { get; }
		double NaN { get; }
		double MaxDouble { get; }
		double MinDouble { get; }
		Boolean IsInfinity(double value);
		Boolean IsPositiveInfinity(double value);
		Boolean IsNegativeInfinity(double value);
		Boolean IsNaN(double value);
		double ParseDouble(object value);
		/// <summary>
		/// The style parameters default to an empty string, so scripts may leave them out.
		/// </summary>
		string FormatDouble(object value, string style = "");
		int MaxLong { get; }
		int MinLong { get; }
		int ParseLong(object value);
		string FormatLong(object value, string style = "");
		Boolean InRange(int result, int min, int max);
		string NullString { get; }
		string EmptyString { get; }
		Boolean IsNullOrEmpty(string value);
		DateTime UtcNow { get; }
		DateTime NullDate { get; }
		DateTime MaxDate { get; }
		DateTime MinDate { get; }
		/// <summary>
		/// VbaDateExtensions computes these week bounds from the current culture's first day of the
		/// week and keeps the time of day. With Monday first, a Thursday at 10:00 gives an offset
		/// of (4 - 1 + 7) % 7 = 3, so it becomes the Monday at 10:00.
		/// </summary>
		DateTime FirstDayOfWeek(DateTime value);
		DateTime FirstDayOfMonth(DateTime value);
		int WeekOfMonth(DateTime value);
		/// <summary>
		/// In VbaDateExtensions the last day of the week is always six days after the first, so
		/// with Monday first the result is that Sunday, at the same time of day.
		/// </summary>
		DateTime LastDayOfWeek(DateTime value);
		/// <summary>
		/// VbaDateExtensions adds DaysInMonth minus Day, so day 10 of a 29-day month moves forward
		/// 19 days to day 29. FirstDayOfMonth instead subtracts Day minus one, which brings any day
		/// back to the 1st.
		/// </summary>
		DateTime LastDayOfMonth(DateTime value);
		DateTime ToLocalTime(DateTime value);
		DateTime ToUniversalTime(DateTime value);
		double ToOleDate(DateTime value);
		DateTime FromOleDate(double value);
		int DaysInMonth(int year, int month);
		Boolean IsLeapYear(int year);
		DateTime DateTimeSerial(int year, int month, int day, int hour = 0, int minute = 0, int second = 0);
		DateTime ParseDateTime(object value);
		string FormatDateTime(object value, string style = "");
		string FalseString { get; }
		string TrueString { get; }
		Boolean ParseBoolean(object value);
		string FormatBoolean(object value, string style = "");
		/// <summary>
		/// GetAttributes and each Is test below take the same BaseType, so a script can ask for all
		/// attributes at once or test one.
		/// </summary>
		BaseTypeAttribute GetAttributes(BaseType type);
		Boolean IsExtension(BaseType type);
		Boolean IsCollection(BaseType type);
		Boolean IsReference(BaseType type);
		Boolean IsCatalog(BaseType type);
		Boolean IsFilterable(BaseType type);
		Boolean IsBrowsable(BaseType type);
		Boolean IsAccessor(BaseType type);
		Boolean IsMultiDimension(BaseType type);
		Boolean IsMatrix(BaseType type);
		Boolean IsStructure(BaseType type);
		Boolean IsCube(BaseType type);
		Boolean IsAggregatedCurve(BaseType type);
		Boolean IsCurve(BaseType type);
		Boolean IsSparse(BaseType type);
		Boolean IsProfile(BaseType type);
		Boolean IsVector(BaseType type);
		Boolean IsSeries(BaseType type);
		Boolean IsScalar(BaseType type);
		Boolean IsPrimitive(BaseType type);
		Boolean IsMissing(object value);
		string GetNewGuid(string format = null);
		/// <summary>
		/// ResModule.GetVbaErrLogs gives the Vba folder under the product's logs folder and creates
		/// it when it is missing.
		/// </summary>
		string GetVbaErrLogs();
		string GetUserName();
		string GetComputerName();
		string GetSystemFolder();
		string GetTempFile(string path, string prefix = "", string suffix = "");
		string GetTempFolder();
		string GetWindowsFolder();
		string GetSpecialFolder(VbaSpecialFolder folder);
	}
}
