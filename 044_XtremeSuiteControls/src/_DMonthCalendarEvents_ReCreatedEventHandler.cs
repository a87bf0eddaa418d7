/*
 * Delegate for the month calendar's parameterless ReCreated event.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DMonthCalendarEvents_ReCreatedEventHandler();
}
