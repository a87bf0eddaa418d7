/*
 * Folder before-expand handler, with the same IdeFolderNodeEventArgs signature as the select and
 * click handlers.
 */
namespace ObteTo.Gdm.Extensibility
{
	public delegate void IdeFolderBeforeExpandEventHandler( object sender, IdeFolderNodeEventArgs e );
}
