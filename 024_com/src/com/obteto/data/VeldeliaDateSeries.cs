namespace com.obteto.data
{
	/// <summary>
	/// Date series passed over the web services.
	/// </summary>
	public class VeldeliaDateSeries : VeldeliaSeries
	{
		public VeldeliaDateSeries() { }
	}
}
