namespace com.obteto.data
{
	/// <summary>
	/// Sparse string series passed over the web services.
	/// </summary>
	public class VeldeliaSparseStringSeries : VeldeliaSeries
	{
		public VeldeliaSparseStringSeries() { }
	}
}
