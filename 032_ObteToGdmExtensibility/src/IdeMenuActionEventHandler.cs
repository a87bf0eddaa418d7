/*
 * Menu action handler taking IdeMenuActionEventArgs; declared not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdeMenuActionEventHandler( object sender, IdeMenuActionEventArgs e );
}
