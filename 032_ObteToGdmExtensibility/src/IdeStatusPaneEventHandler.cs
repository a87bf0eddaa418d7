/*
 * Status pane handler taking IdeStatusPaneEventArgs; declared not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdeStatusPaneEventHandler( object sender, IdeStatusPaneEventArgs e );
}
