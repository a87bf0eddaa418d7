/*
 * Delegate for the list view's parameterless ReCreated event.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DListViewEvents_ReCreatedEventHandler();
}
