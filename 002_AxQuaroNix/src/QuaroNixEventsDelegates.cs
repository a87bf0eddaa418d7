/*
 * Declares the handler types for the control's events that carry data, each taking the sender and
 * the matching event object. Callbacks that the multicaster raises with plain EventArgs, such as
 * DblClick and SelectionChanged, have no delegate here.
 */
using Microsoft.Win32;
using System.Windows.Forms;

namespace AxQuaroNix {
	public delegate void _DFlowGraphEvents_ConnectionChangedEventHandler(object sender, AxQuaroNix._DFlowGraphEvents_ConnectionChangedEvent e);

	/// <summary>
	/// After these handlers run, the multicaster reads cancel from the event object and passes it
	/// back to the control as the ref cancel argument.
	/// </summary>
	public delegate void _DFlowGraphEvents_ConnectionChangingEventHandler(object sender, AxQuaroNix._DFlowGraphEvents_ConnectionChangingEvent e);

	/// <summary>
	/// Handlers may change newString and cancel on the event object, and both values are copied
	/// back to the control.
	/// </summary>
	public delegate void _DFlowGraphEvents_EndLabelEditEventHandler(object sender, AxQuaroNix._DFlowGraphEvents_EndLabelEditEvent e);

	public delegate void _DFlowGraphEvents_MouseDownEventHandler(object sender, AxQuaroNix._DFlowGraphEvents_MouseDownEvent e);

	public delegate void _DFlowGraphEvents_MouseMoveEventHandler(object sender, AxQuaroNix._DFlowGraphEvents_MouseMoveEvent e);

	public delegate void _DFlowGraphEvents_MouseUpEventHandler(object sender, AxQuaroNix._DFlowGraphEvents_MouseUpEvent e);

	public delegate void _DFlowGraphEvents_NodeLocationChangedEventHandler(object sender, AxQuaroNix._DFlowGraphEvents_NodeLocationChangedEvent e);

	public delegate void _DFlowGraphEvents_OLEDragDropEventHandler(object sender, AxQuaroNix._DFlowGraphEvents_OLEDragDropEvent e);

	/// <summary>
	/// A handler's change to effect is returned to the control as the ref effect argument.
	/// </summary>
	public delegate void _DFlowGraphEvents_OLEDragOverEventHandler(object sender, AxQuaroNix._DFlowGraphEvents_OLEDragOverEvent e);
}
