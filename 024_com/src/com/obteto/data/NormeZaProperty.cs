namespace com.obteto.data
{
	/// <summary>
	/// A name and value property of a NormeZa.
	/// </summary>
	public class NormeZaProperty : java.io.Serializable
	{
		public NormeZaProperty() { }
	}
}
