/*
 * Task command handler taking IdeTaskCmdEventArgs; declared not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdeTaskCmdEventHandler( object sender, IdeTaskCmdEventArgs e );
}
