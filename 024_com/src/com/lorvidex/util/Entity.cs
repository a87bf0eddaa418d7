namespace com.lorvidex.util
{
	/// <summary>
	/// An item with a name and an id.
	/// </summary>
	public interface Entity
	{
	}
}
