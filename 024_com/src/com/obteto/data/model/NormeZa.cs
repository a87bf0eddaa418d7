namespace com.obteto.data.model
{
	/// <summary>
	/// Generic data holder as the data accessors name it; the same holder as com.obteto.data.NormeZa.
	/// </summary>
	public class NormeZa : com.obteto.data.NormeZa
	{
		public NormeZa() { }
	}
}
