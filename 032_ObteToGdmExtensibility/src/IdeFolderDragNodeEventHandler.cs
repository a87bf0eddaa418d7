/*
 * Folder node drag handler; unlike the click handlers, it takes IdeFolderDragNodeEventArgs.
 */
namespace ObteTo.Gdm.Extensibility
{
	public delegate void IdeFolderDragNodeEventHandler( object sender, IdeFolderDragNodeEventArgs e );
}
