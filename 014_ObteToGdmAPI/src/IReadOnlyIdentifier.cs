namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Marks a read-only type whose instances are identified by an id or a uri; the read-only
	/// counterpart of IIdentifier.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public interface IReadOnlyIdentifier
	{
	}
}
