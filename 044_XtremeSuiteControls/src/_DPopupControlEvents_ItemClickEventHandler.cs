/*
 * Delegate for the popup ItemClick event, receiving the clicked item as a COM interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DPopupControlEvents_ItemClickEventHandler([MarshalAs(UnmanagedType.Interface)] PopupControlItem Item);
}
