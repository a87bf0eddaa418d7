/*
 * Distinguishes loading, attaching and reloading; None, listed first, is zero.
 */
namespace ObteTo.Gdm.Settings
{
	internal enum LoadSettingKind
	{
		None,
		Loading,
		Attaching,
		Reloading,
	}
}
