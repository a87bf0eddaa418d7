namespace com.obteto.data
{
	/// <summary>
	/// Base of the typed series passed over the web services.
	/// </summary>
	public class VeldeliaSeries : java.io.Serializable
	{
		public VeldeliaSeries() { }
	}
}
