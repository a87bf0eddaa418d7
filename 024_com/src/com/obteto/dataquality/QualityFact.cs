namespace com.obteto.dataquality
{
	/// <summary>
	/// A fact handed to the data quality rules.
	/// </summary>
	public interface QualityFact
	{
	}
}
