using com.lorvidex.data;
namespace com.lorvidex.library
{
	/// <summary>
	/// Static regression helpers over NumericSeries. Each returns a fixed value.
	/// </summary>
	public class RegressionFunctions
	{
		/// <summary>
		/// The read methods return null for any URI, date or history count, with zero and negative
		/// counts included.
		/// </summary>
		public RegressionFunctions() { }
		/// <summary>
		/// Get a number of observations of a market with an additional data point for the prompt.
		/// </summary>
		public static com.lorvidex.data.NumericSeries readDaysHistory(java.lang.String commodityUri, java.util.Date day, int history) { return null; }
		/// <summary>
		/// Get a number of observations of a market with an additional data point for the prompt, excluding weekends.
		/// </summary>
		public static com.lorvidex.data.NumericSeries readBusinessQuotingDaysHistory(java.lang.String commodityUri, java.util.Date day, int history) { return null; }
		/// <summary>
		/// Create a slope parameter for the series object 2 length and the position object 1 length.
		/// </summary>
		public static double slope(com.lorvidex.data.NumericSeries object1, com.lorvidex.data.NumericSeries object2) { return 1d; }
		/// <summary>
		/// Create an intercept or Y-intercept object for the series object 2 length and the position object 1 length.
		/// </summary>
		public static double intercept(com.lorvidex.data.NumericSeries object1, com.lorvidex.data.NumericSeries object2) { return 1d; }
		/// <summary>
		/// Compute correlation of the two objects.  If either position or series is empty, return NaN.  If the
		/// position or series have different lengths, the method will attempt to line them up by join on Date or align
		/// the beginnings of the series.
		/// </summary>
		public static double correlation(com.lorvidex.data.NumericSeries object1, com.lorvidex.data.NumericSeries object2) { return 1d; }
	}

// RegressionFunctions
}
