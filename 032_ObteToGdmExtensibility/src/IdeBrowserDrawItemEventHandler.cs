/*
 * Handler for browser item drawing with IdeBrowserDrawItemEventArgs; not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdeBrowserDrawItemEventHandler( object sender, IdeBrowserDrawItemEventArgs e );
}
