/*
 * Visual theme choices; Automatic and Undefined both equal zero.
 */
namespace ObteTo.Gdm.Settings
{
	public enum VisualTheme
	{
		Automatic = 0,
		Undefined = Automatic,
		Standard,
		Scenic,
		Blue,
		Silver,
		LightGray,
		DarkGray,
		Colorful,
		Black,
		White
	}
}
