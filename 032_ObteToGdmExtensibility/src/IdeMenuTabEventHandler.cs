/*
 * Menu tab handler taking IdeMenuTabEventArgs; declared not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdeMenuTabEventHandler( object sender, IdeMenuTabEventArgs e );
}
