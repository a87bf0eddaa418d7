/*
 * Delegate for ColumnClick, receiving the clicked header as a COM interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DListViewEvents_ColumnClickEventHandler([MarshalAs(UnmanagedType.Interface)] ListViewColumnHeader ColumnHeader);

}
