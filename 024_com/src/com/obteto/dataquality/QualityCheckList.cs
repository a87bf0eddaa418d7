namespace com.obteto.dataquality
{
	/// <summary>
	/// A list of quality checks.
	/// </summary>
	public interface QualityCheckList
	{
	}
}
