/*
 * Folder right-click handler using the shared IdeFolderNodeEventArgs argument type.
 */
namespace ObteTo.Gdm.Extensibility
{
	public delegate void IdeFolderRightClickEventHandler( object sender, IdeFolderNodeEventArgs e );
}
