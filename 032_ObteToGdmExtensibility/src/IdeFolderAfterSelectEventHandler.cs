/*
 * Folder after-select handler; it shares IdeFolderNodeEventArgs with the other folder node
 * handlers.
 */
namespace ObteTo.Gdm.Extensibility
{
	public delegate void IdeFolderAfterSelectEventHandler( object sender, IdeFolderNodeEventArgs e );
}
