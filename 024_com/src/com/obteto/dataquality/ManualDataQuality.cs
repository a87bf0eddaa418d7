namespace com.obteto.dataquality
{
	/// <summary>
	/// Settings of the manual data quality checks.
	/// </summary>
	public class ManualDataQuality : java.io.Serializable
	{
		public ManualDataQuality() { }
	}
}
