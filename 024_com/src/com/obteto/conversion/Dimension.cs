namespace com.obteto.conversion
{
	/// <summary>
	/// Dimension a unit measures.
	/// </summary>
	public class Dimension : java.io.Serializable
	{
		public Dimension() { }
	}
}
