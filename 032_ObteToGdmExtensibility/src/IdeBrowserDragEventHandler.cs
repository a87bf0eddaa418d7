/*
 * Handler signature for browser drag events, receiving IdeBrowserDragEventArgs.
 */
namespace ObteTo.Gdm.Extensibility
{
	public delegate void IdeBrowserDragEventHandler( object sender, IdeBrowserDragEventArgs e );
}
