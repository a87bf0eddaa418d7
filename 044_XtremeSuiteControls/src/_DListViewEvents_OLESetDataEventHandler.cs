/*
 * Delegate for OLESetData; a handler can rewrite DataFormat for the given data object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DListViewEvents_OLESetDataEventHandler([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref short DataFormat);

}
