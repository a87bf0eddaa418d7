namespace com.lorvidex.util
{
	/// <summary>
	/// A collection of named items.
	/// </summary>
	public interface NamedCollection : java.util.Collection
	{
	}
}
