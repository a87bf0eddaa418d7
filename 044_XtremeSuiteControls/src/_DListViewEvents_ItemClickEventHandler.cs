/*
 * Delegate for ItemClick, receiving the item as a COM interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DListViewEvents_ItemClickEventHandler([MarshalAs(UnmanagedType.Interface)] ListViewItem Item);
}
