namespace com.obteto.gdm.group
{
	/// <summary>
	/// Group web service actions.
	/// </summary>
	public interface GroupActions
	{
	}
}
