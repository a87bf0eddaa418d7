/*
 * Delegate for the popup control's parameterless StateChanged event.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DPopupControlEvents_StateChangedEventHandler();

}
