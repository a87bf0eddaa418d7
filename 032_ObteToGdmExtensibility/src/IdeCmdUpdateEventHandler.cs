/*
 * Handler for command update with IdeCmdUpdateEventArgs; marked not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdeCmdUpdateEventHandler( object sender, IdeCmdUpdateEventArgs e );
}
