namespace com.obteto.data
{
	/// <summary>
	/// String series passed over the web services.
	/// </summary>
	public class VeldeliaStringSeries : VeldeliaSeries
	{
		public VeldeliaStringSeries() { }
	}
}
