/*
 * Handler for command execution taking IdeCmdExecuteEventArgs; marked not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdeCmdExecuteEventHandler( object sender, IdeCmdExecuteEventArgs e );
}
