namespace com.obteto.data
{
	/// <summary>
	/// Date vector passed over the web services.
	/// </summary>
	public class VeldeliaDateVector : VeldeliaSeries
	{
		public VeldeliaDateVector() { }
	}
}
