namespace com.obteto.datacontent
{
	/// <summary>
	/// Data content web service actions.
	/// </summary>
	public interface DataContentActions
	{
	}
}
