/*
 * General browser event handler taking IdeBrowserEventArgs; declared not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdeBrowserEventHandler( object sender, IdeBrowserEventArgs e );
}
