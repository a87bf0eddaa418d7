/*
 * Handler signature for a browser button click, taking IdeBrowserButtonClickEventArgs; marked not
 * CLS-compliant.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ObteTo.Gdm.Extensibility
{
	#pragma warning disable CS0618
	[CLSCompliant(false)]
	public delegate void IdeBrowserButtonClickEventHandler( object sender, IdeBrowserButtonClickEventArgs e );
}
