/*
 * General IDE event handler whose arguments are HandleableEventArgs from ObteTo.Gdm.Core.
 */
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
	public delegate void IdeEventHandler( object sender, HandleableEventArgs e );
}
