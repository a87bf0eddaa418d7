using java.lang;
using java.util;
using com.lorvidex.calendar;
namespace com.lorvidex.calendar
{
	/// <summary>
	/// Defines a periodicity specfier for an observation point within a time series dataset.
	///
	/// PeriodCode provides a code which is resolved to a span which is used for querying
	/// the tick database with the desired frequency;
	///
	/// <table>
	///   <tr> <td>D</td> <td>DAILY 2008-08-29</td> </tr>
	///   <tr> <td>M</td> <td>MON 2006-08</td> </tr>
	///   <tr> <td>L</td> <td>LOM 2006-08</td> </tr>
	///   <tr> <td>Q</td> <td>QUARTERLY 2006-08</td> </tr>
	///   <tr> <td>Y</td> <td>YEAR 2006</td> </tr>
	/// </table>
	/// </summary>
	public class PeriodCode
	{
		/// <summary>
		/// Invalid period code type.
		/// </summary>
		public const int TYPE_INVALID = -1;
		/// <summary>
		/// Hourly period code type.
		/// </summary>
		public const int TYPE_HOURLY = 0;
		/// <summary>
		/// Daily period code type.
		/// </summary>
		public const int TYPE_DAILY = 1;
		/// <summary>
		/// Weekly period code type.
		/// </summary>
		public const int TYPE_WEEKLY = 2;
		/// <summary>
		/// Absolute WDNW period code type.
		/// </summary>
		public const int TYPE_WDNW_ABS = 3;
		/// <summary>
		/// Prompt month period code type.
		/// </summary>
		public const int TYPE_MON = 4;
		/// <summary>
		/// LOM period code type.
		/// </summary>
		public const int TYPE_LOM = 5;
		/// <summary>
		/// Monthly period code type.
		/// </summary>
		public const int TYPE_MONTHLY = 6;
		/// <summary>
		/// Quarterly period code type.
		/// </summary>
		public const int TYPE_QUARTERLY = 7;
		/// <summary>
		/// Yearly period code type.
		/// </summary>
		public const int TYPE_YEAR = 8;
		/// <summary>
		/// Gas Yearly period code type.
		/// </summary>
		public const int TYPE_GASYEAR = 9;
		/// <summary>
		/// A strip of consecutive monthly period code type.
		/// </summary>
		public const int TYPE_STRIP = 10;
		/// <summary>
		/// A swap of a year into monthly observations.
		/// </summary>
		public const int TYPE_SWAP = 11;
		/// <summary>
		/// A seasonal period code type.
		/// </summary>
		public const int TYPE_SEASONAL = 12;
		/// <summary>
		/// Weekend period code type.
		/// </summary>
		public const int TYPE_WEEKEND = 13;
		/// <summary>
		/// End-of-Month period code type.
		/// </summary>
		public const int TYPE_EOM = 14;
		/// <summary>
		/// End-of-Quarter period code type.
		/// </summary>
		public const int TYPE_EOQ = 15;
		/// <summary>
		/// End-of-Year period code type.
		/// </summary>
		public const int TYPE_EOY = 16;
		/// <summary>
		/// Spot Day-Ahead period code type.
		/// </summary>
		public const int TYPE_SPOT = 20;
		/// <summary>
		/// Relative hour period code type.
		/// </summary>
		public const int TYPE_HOUR_RELATIVE = 30;
		/// <summary>
		/// Spot Next-Day period code type.
		/// </summary>
		public const int TYPE_DA = 31;
		/// <summary>
		/// Spot Contractual Next-Day period code type.
		/// </summary>
		public const int TYPE_CDA = 32;
		/// <summary>
		/// BOW period code type.
		/// </summary>
		public const int TYPE_BOW = 33;
		/// <summary>
		/// Prompt period code type.
		/// </summary>
		public const int TYPE_PROMPT = 34;
		/// <summary>
		/// Spot WA period code type.
		/// </summary>
		public const int TYPE_WA = 35;
		/// <summary>
		/// Relative week period code type.
		/// </summary>
		public const int TYPE_WEEK_RELATIVE = 35;
		/// <summary>
		/// WKD period code type.
		/// </summary>
		public const int TYPE_WKD = 36;
		/// <summary>
		/// WDNW period code type.
		/// </summary>
		public const int TYPE_WDNW = 37;
		/// <summary>
		/// Day-to-Day period code type.
		/// </summary>
		public const int TYPE_DTD = 38;
		/// <summary>
		/// BOM period code type.
		/// </summary>
		public const int TYPE_BOM = 40;
		/// <summary>
		/// Relative Month period code type.
		/// </summary>
		public const int TYPE_MON_RELATIVE = 41;
		/// <summary>
		/// LOM Relative day code type.
		/// </summary>
		public const int TYPE_LOM_RELATIVE = 42;
		/// <summary>
		/// Month type.
		/// </summary>
		public const int TYPE_MONTH_RELATIVE = 43;
		/// <summary>
		/// End of Month type.
		/// </summary>
		public const int TYPE_EOM_RELATIVE = 44;
		/// <summary>
		/// Qtr rel type.
		/// </summary>
		public const int TYPE_QUARTER_RELATIVE = 51;
		/// <summary>
		/// End of Qtr rel type.
		/// </summary>
		public const int TYPE_EOQ_RELATIVE = 52;
		/// <summary>
		/// SEASON relative type.
		/// </summary>
		public const int TYPE_SEASON_RELATIVE = 61;
		/// <summary>
		/// NEXTSEASON relative  type.
		/// </summary>
		public const int TYPE_NEXTSEASON_RELATIVE = 62;
		/// <summary>
		/// Year relative type.
		/// </summary>
		public const int TYPE_YEAR_RELATIVE = 71;
		/// <summary>
		/// Gas Year Relative  type.
		/// </summary>
		public const int TYPE_GASYEAR_RELATIVE = 72;
		/// <summary>
		/// End of Year type.
		/// </summary>
		public const int TYPE_EOY_RELATIVE = 73;
		/// <summary>
		/// The season winter code.
		/// </summary>
		public const int SEASON_WINTER = 0;
		/// <summary>
		/// The SEASON_SPRING code.
		/// </summary>
		public const int SEASON_SPRING = 1;
		/// <summary>
		/// SEASON_SUMMER code.
		/// </summary>
		public const int SEASON_SUMMER = 2;
		/// <summary>
		/// SEASON_AUTUMN code.
		/// </summary>
		public const int SEASON_AUTUMN = 3;
		/// <summary>
		/// Type constants are plain ints. TYPE_WA and TYPE_WEEK_RELATIVE share the value 35, so a
		/// switch or equality test on type cannot tell them apart. Values 17 to 19 and 21 to 29 are
		/// unused. None of the constructors keep their arguments.
		/// </summary>
		public PeriodCode(int type) { }
		/// <summary>
		/// year, day, period and season are not range-checked; for example, a season outside 0 to 3
		/// is accepted.
		/// </summary>
		public PeriodCode(int type, int year) { }
		public PeriodCode(int type, int year, int day) { }
		public PeriodCode(int type, int year, int day, int period) { }
		public PeriodCode(int type, int year, int day, int period, int season) { }
		/// <summary>
		/// The code string is not parsed, so getCode still returns null.
		/// </summary>
		public PeriodCode(java.lang.String periodCode) { }
		/// <summary>
		/// Shouldn't see this but render as PERIODCODE_SPOT.
		/// </summary>
		public PeriodCode() { }
		/// <summary>
		/// equals returns true for any object, so all codes compare equal and collapse in hash
		/// sets.
		/// </summary>
		public bool equals(java.lang.Object o) { return true; }
		/// <summary>
		/// toString and getDescription return null.
		/// </summary>
		public java.lang.String toString() { return null; }
		/// <summary>
		/// Observations on this date are observable on a tick calendar.
		/// </summary>
		public bool isAbsolute() { return true; }
		/// <summary>
		/// NOTE: implements a DateSpan.
		/// </summary>
		/// <returns>the type of period code as an int constant.</returns>
		public int getType() { return 1; }
		/// <param name="periodCode">valid period code to parse.</param>
		public void parse(java.lang.String periodCode) { }
		/// <returns>the year of a period code or -1.</returns>
		public int getYear() { return 1; }
		/// <returns>true if this period code is valid and throws no errors.</returns>
		public bool isValid() { return true; }
		/// <returns>the String representation of this period.</returns>
		public java.lang.String getCode() { return null; }
		/// <returns>a human readable description for the period.</returns>
		public java.lang.String getDescription() { return null; }
		/// <param name="type">the period type of this periodcode. If this is less than PERIODCODE_END then it's absolute, otherwise relative.</param>
		public void setType(int type) { }
		/// <summary>
		/// setYear, setDay, setPeriod, setSeason and setType store nothing.
		/// </summary>
		public void setYear(int year) { }
		/// <summary>
		/// getDay returns 1.
		/// </summary>
		public int getDay() { return 1; }
		/// <summary>
		/// Hourly observations change relative to current time, so they are NOT relative.
		/// This is because two observations can come from the same period.
		/// </summary>
		public bool isRelative() { return true; }
		/// <summary>
		/// If the type is an intra-day/hour period then return the type. Otherwise, -1.
		/// </summary>
		/// <returns>period int.</returns>
		public int getPeriod() { return 1; }
		public void setPeriod(int period) { }
		public void setDay(int day) { }
		/// <summary>
		/// getSeason returns 1, which equals SEASON_SPRING.
		/// </summary>
		public int getSeason() { return 1; }
		/// <returns>if the periodcode refers to daily level observations only then true, or else false. </returns>
		public bool isDaily() { return true; }
		/// <returns>if the periodcode refers to hourly level observations only then true, or else false. </returns>
		public bool isHourly() { return true; }
		/// <returns>if this PeriodCode is a month</returns>
		public bool isMonthly() { return true; }
		/// <summary>
		/// isCurrentMonth returns true with no reference to the current date.
		/// </summary>
		public bool isCurrentMonth() { return true; }
		/// <returns> The month that is the start for this quarter given the period. </returns>
		public int getStartMonthForSeason() { return 1; }
		public void setSeason(int season) { }
		/// <param name="pc">to parse</param>
		/// <returns>a PeriodCode for supporting code.</returns>
		public static com.lorvidex.calendar.PeriodCode fromCode(java.lang.String pc) { return null; }
		/// <summary>
		/// getToYear and getToPeriod return 1 regardless of what the setters were given.
		/// </summary>
		public int getToYear() { return 1; }
		public void setToYear(int year) { }
		public int getToPeriod() { return 1; }
		public void setToPeriod(int period) { }
		/// <returns>if the periodcode refers to weekly level observations only then true, or else false. </returns>
		public bool isWeekly() { return true; }
		/// <summary>
		/// getRollType returns 1 for every type.
		/// </summary>
		public int getRollType() { return 1; }
	}

// PeriodCode
}
