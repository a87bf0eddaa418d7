/*
 * Menu command handler taking IdeMenuCmdEventArgs; declared not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdeMenuCmdEventHandler( object sender, IdeMenuCmdEventArgs e );
}
