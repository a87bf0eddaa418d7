namespace com.obteto.gdm.model
{
	/// <summary>
	/// Model web service actions.
	/// </summary>
	public interface ModelActions
	{
	}
}
