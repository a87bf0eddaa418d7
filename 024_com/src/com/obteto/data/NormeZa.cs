namespace com.obteto.data
{
	/// <summary>
	/// Generic data holder passed over the web services.
	/// </summary>
	public class NormeZa : java.io.Serializable
	{
		public NormeZa() { }
	}
}
