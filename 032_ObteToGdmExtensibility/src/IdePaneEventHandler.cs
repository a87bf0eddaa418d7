/*
 * Pane event handler taking IdePaneEventArgs; declared not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdePaneEventHandler( object sender, IdePaneEventArgs e );
}
