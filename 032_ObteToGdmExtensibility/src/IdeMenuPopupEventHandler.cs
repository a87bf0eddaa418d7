/*
 * Menu popup handler taking IdeMenuPopupEventArgs; declared not CLS-compliant.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public delegate void IdeMenuPopupEventHandler( object sender, IdeMenuPopupEventArgs e );
}
