/*
 * Folder node tooltip handler; it takes its own IdeFolderNodeToolTipEventArgs argument type.
 */
namespace ObteTo.Gdm.Extensibility
{
	public delegate void IdeFolderNodeToolTipEventHandler( object sender, IdeFolderNodeToolTipEventArgs e );
}
