using System;
using System.Windows.Forms;

namespace ObteTo.Gdm.Controls
{
	/// <summary>
	/// Not CLS compliant because the event args type is marked that way.
	/// </summary>
	[CLSCompliant(false)]
	public delegate void TrayAlertPopupEventHandler(object sender, TrayAlertPopupEventArgs e);

	/// <summary>
	/// Carries the popup item whose action link was clicked; Id tells the actions apart.
	/// Not CLS compliant because the popup item is an interop type.
	/// </summary>
	[CLSCompliant(false)]
	public class TrayAlertPopupEventArgs : EventArgs
	{
		private readonly XtremeSuiteControls.PopupControlItem _Item;

		public TrayAlertPopupEventArgs(XtremeSuiteControls.PopupControlItem item) { _Item = item; }

		public XtremeSuiteControls.PopupControlItem Item { get { return _Item; } }

		public int Id { get { return _Item.Id; } }
	}
}
