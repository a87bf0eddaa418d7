namespace com.obteto.data
{
	/// <summary>
	/// Structured series passed over the web services.
	/// </summary>
	public class VeldeliaStructuredSeries : VeldeliaSeries
	{
		public VeldeliaStructuredSeries() { }
	}
}
