/*
 * Status event handler taking StatusEventArgs; unlike the pane handlers, it has no CLS attribute.
 */
namespace ObteTo.Gdm.Extensibility
{
	public delegate void IdeStatusEventHandler( object sender, StatusEventArgs e );
}
