/*
 * Handler for IDE messages taking IdeMsgEventArgs; it has no CLS attribute.
 */
namespace ObteTo.Gdm.Extensibility
{
	public delegate void IdeMsgEventHandler( object sender, IdeMsgEventArgs e );
}
