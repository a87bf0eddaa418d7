namespace com.obteto.data
{
	/// <summary>
	/// Numeric vector passed over the web services.
	/// </summary>
	public class VeldeliaNumericVector : VeldeliaSeries
	{
		public VeldeliaNumericVector() { }
	}
}
