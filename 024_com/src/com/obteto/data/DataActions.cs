namespace com.obteto.data
{
	/// <summary>
	/// Data web service actions.
	/// </summary>
	public interface DataActions
	{
	}
}
