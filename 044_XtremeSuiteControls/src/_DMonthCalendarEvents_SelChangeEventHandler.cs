/*
 * Delegate for SelChange; the two dates come by value and Cancel by reference.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DMonthCalendarEvents_SelChangeEventHandler(DateTime StartDate, DateTime EndDate, ref bool Cancel);

}
