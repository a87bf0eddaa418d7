/*
 * Delegate for the list view AfterLabelEdit event, passing Cancel and NewString by reference.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DListViewEvents_AfterLabelEditEventHandler(ref short Cancel, [MarshalAs(UnmanagedType.BStr)] ref string NewString);
}
