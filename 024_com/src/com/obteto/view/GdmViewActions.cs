namespace com.obteto.view
{
	/// <summary>
	/// View web service actions.
	/// </summary>
	public interface GdmViewActions
	{
	}
}
