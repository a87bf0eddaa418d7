/*
 * Folder node double-click handler, again with the shared IdeFolderNodeEventArgs.
 */
namespace ObteTo.Gdm.Extensibility
{
	public delegate void IdeFolderNodeDoubleClickEventHandler( object sender, IdeFolderNodeEventArgs e );
}
