namespace com.obteto.dataquality
{
	/// <summary>
	/// Settings of the automatic data quality checks.
	/// </summary>
	public class AutomaticDataQuality : java.io.Serializable
	{
		public AutomaticDataQuality() { }
	}
}
