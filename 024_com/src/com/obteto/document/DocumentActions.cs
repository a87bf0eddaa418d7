namespace com.obteto.document
{
	/// <summary>
	/// Document web service actions.
	/// </summary>
	public interface DocumentActions
	{
	}
}
