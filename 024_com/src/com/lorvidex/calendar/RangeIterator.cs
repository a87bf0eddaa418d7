namespace com.lorvidex.calendar
{
	/// <summary>
	/// Steps through the dates of a time series range.
	/// </summary>
	public class RangeIterator
	{
		public RangeIterator() { }
	}
}
