namespace com.obteto.admin
{
	/// <summary>
	/// Server administration web service actions.
	/// </summary>
	public interface ServerAdminActions
	{
	}
}
