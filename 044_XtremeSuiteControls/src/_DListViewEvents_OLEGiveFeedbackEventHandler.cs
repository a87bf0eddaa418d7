/*
 * Delegate for OLEGiveFeedback; both Effect and DefaultCursors are by reference.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DListViewEvents_OLEGiveFeedbackEventHandler(ref int Effect, ref bool DefaultCursors);
}
