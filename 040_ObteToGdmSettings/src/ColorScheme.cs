/*
 * Named color schemes; Automatic and Undefined share the value zero.
 */
namespace ObteTo.Gdm.Settings
{
	public enum ColorScheme
	{
		Automatic = 0,
		Undefined = Automatic,
		BrickRed,
		DarkCyan,
		DarkGreen,
		DarkMagenta,
		DarkRed,
		DodgerBlue,
		RoyalBlue,
	}
}
