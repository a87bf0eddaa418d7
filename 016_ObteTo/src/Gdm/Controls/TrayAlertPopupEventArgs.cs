using System;
using System.Windows.Forms;

namespace ObteTo.Gdm.Controls
{
	/// <summary>
	/// Not CLS compliant because the event args type is marked that way.
	/// </summary>
	[CLSCompliant(false)]
	public delegate void TrayAlertPopupEventHandler(object sender, TrayAlertPopupEventArgs e);
}
