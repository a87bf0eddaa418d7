/*
 * Handler for browser sort-order events with IdeBrowserSortOrderEventArgs; not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdeBrowserSortOrderEventHandler( object sender, IdeBrowserSortOrderEventArgs e );
}
