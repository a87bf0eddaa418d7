namespace com.obteto.types.identity
{
	/// <summary>
	/// An identity of an item, by type and value.
	/// </summary>
	public class Identity : java.io.Serializable
	{
		public Identity() { }
	}
}
