/*
 * Delegate type for handlers taking a sender and SettingEventArgs.
 */
namespace ObteTo.Gdm.Settings
{
	public delegate void OnSettingPageEventHandler(object sender, SettingEventArgs e);
}
