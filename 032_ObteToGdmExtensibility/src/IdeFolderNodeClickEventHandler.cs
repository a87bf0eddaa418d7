/*
 * Folder node click handler taking the shared IdeFolderNodeEventArgs argument type.
 */
namespace ObteTo.Gdm.Extensibility
{
	public delegate void IdeFolderNodeClickEventHandler( object sender, IdeFolderNodeEventArgs e );
}
