/*
 * Delegate type for handlers taking a sender and OptionPageEventArgs.
 */
namespace ObteTo.Gdm.Settings
{
	public delegate void OnOptionPageEventHandler(object sender, OptionPageEventArgs e);
}
