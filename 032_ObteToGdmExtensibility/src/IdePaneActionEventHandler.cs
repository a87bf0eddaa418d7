/*
 * Pane action handler taking IdePaneActionEventArgs; declared not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdePaneActionEventHandler( object sender, IdePaneActionEventArgs e );
}
