/*
 * Folder before-select handler; its signature matches the after-select one exactly.
 */
namespace ObteTo.Gdm.Extensibility
{
	public delegate void IdeFolderBeforeSelectEventHandler( object sender, IdeFolderNodeEventArgs e );
}
