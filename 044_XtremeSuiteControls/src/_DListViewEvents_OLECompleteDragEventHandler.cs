/*
 * Delegate for OLECompleteDrag; Effect is passed by reference.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DListViewEvents_OLECompleteDragEventHandler(ref int Effect);
}
