/*
 * Integer codes for data kinds, plus a marker for a missing double value.
 */
namespace com.obteto.util
{
	public class DataLibraryConstants
	{
		public const int NUMERIC_TIME_SERIES = 1;

		public const int NUMERIC_VECTOR = 20;

		public const int MATRIX = 70;

		public const int UNKNOWN = 0;

		public const int SPARSE_NUMERIC_TIME_SERIES = 170;

		/// <summary>
		/// NaN is never equal to itself, so test for this marker with double.IsNaN, not with ==.
		/// </summary>
		public const double DOUBLE_NO_DATA = System.Double.NaN;
	}
}
