namespace com.lorvidex.checks
{
	/// <summary>
	/// A value a check has found suspect.
	/// </summary>
	public interface TimeSeriesSuspect
	{
	}
}
