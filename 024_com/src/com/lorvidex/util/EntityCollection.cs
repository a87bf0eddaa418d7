namespace com.lorvidex.util
{
	/// <summary>
	/// A collection of entities.
	/// </summary>
	public interface EntityCollection : NamedCollection
	{
	}
}
