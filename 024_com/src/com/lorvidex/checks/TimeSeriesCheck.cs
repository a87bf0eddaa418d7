namespace com.lorvidex.checks
{
	/// <summary>
	/// A check run over a time series.
	/// </summary>
	public interface TimeSeriesCheck
	{
	}
}
