/*
 * Delegate for DateClick, receiving the clicked date by value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DMonthCalendarEvents_DateClickEventHandler(DateTime DateClicked);

}
