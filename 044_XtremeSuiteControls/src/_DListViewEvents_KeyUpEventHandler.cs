/*
 * Delegate for KeyUp; KeyCode is by reference, Shift by value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DListViewEvents_KeyUpEventHandler(ref short KeyCode, short Shift);
}
