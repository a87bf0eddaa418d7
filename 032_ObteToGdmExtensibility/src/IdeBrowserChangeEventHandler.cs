/*
 * Handler for browser change events with IdeBrowserChangeEventArgs; marked not CLS-compliant.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ObteTo.Gdm.Extensibility
{
	#pragma warning disable CS0618
	[CLSCompliant(false)]
	public delegate void IdeBrowserChangeEventHandler( object sender, IdeBrowserChangeEventArgs e );
}
