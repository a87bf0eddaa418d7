namespace com.obteto.data
{
	/// <summary>
	/// Sparse date series passed over the web services.
	/// </summary>
	public class VeldeliaSparseDateSeries : VeldeliaSeries
	{
		public VeldeliaSparseDateSeries() { }
	}
}
