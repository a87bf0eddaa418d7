namespace com.obteto.gdm
{
	/// <summary>
	/// A column to sort search results by.
	/// </summary>
	public class SortColumn : java.io.Serializable
	{
		public SortColumn() { }
	}
}
