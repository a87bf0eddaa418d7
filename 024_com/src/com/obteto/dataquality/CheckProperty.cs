namespace com.obteto.dataquality
{
	/// <summary>
	/// A property of a quality check.
	/// </summary>
	public interface CheckProperty
	{
	}
}
