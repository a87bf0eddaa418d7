namespace com.obteto.data
{
	/// <summary>
	/// Boolean vector passed over the web services.
	/// </summary>
	public class VeldeliaBooleanVector : VeldeliaSeries
	{
		public VeldeliaBooleanVector() { }
	}
}
