/*
 * Menu notification handler taking IdeMenuNotifyEventArgs; declared not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdeMenuNotifyEventHandler( object sender, IdeMenuNotifyEventArgs e );
}
