/*
 * Handler for browser tooltip requests with IdeBrowserToolTipEventArgs; not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdeBrowserToolTipEventHandler( object sender, IdeBrowserToolTipEventArgs e );
}
