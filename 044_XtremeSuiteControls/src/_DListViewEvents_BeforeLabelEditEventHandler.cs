/*
 * Delegate for BeforeLabelEdit; a handler can write back Cancel.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    [ComVisible(false)]
	public delegate void _DListViewEvents_BeforeLabelEditEventHandler(ref short Cancel);
}
