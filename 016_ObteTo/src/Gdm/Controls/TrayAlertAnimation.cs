namespace ObteTo.Gdm.Controls
{
	/// <summary>
	/// Specified the type of animation use while showing and closing the Tray Alert Box
	/// </summary>
	public enum TrayAlertAnimation
	{
		/// <summary>
		/// None means the alert shows and closes without animation.
		/// </summary>
		None = 0,
		Fade = 1,
		Slide = 2,
		/// <summary>
		/// The popup slides up out of the tray; the same animation as Slide.
		/// </summary>
		SlideUp = Slide,
		Unfold = 3,
	}
}
