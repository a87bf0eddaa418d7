/*
 * Declares the handler signature for events raised with ErrorListEventArgs.
 */
namespace ObteTo.Gdm.Controls
{
	public delegate void ErrorListEventHandler(object sender, ErrorListEventArgs e);
}
