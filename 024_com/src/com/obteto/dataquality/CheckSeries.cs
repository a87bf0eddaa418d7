namespace com.obteto.dataquality
{
	/// <summary>
	/// A series a quality check runs over.
	/// </summary>
	public class CheckSeries : java.io.Serializable
	{
		public CheckSeries() { }
	}
}
