/*
 * Receives the control's callbacks through the QuaroNix._DFlowGraphEvents interface and forwards
 * each one to the AxFlowGraph given at construction, passing that wrapper as the sender. Each
 * callback packs its arguments into a matching event object, or a fresh EventArgs when it has
 * none, and then calls the parent's matching Raise method. For callbacks with ref parameters, the
 * event object carries the incoming values to handlers, and its fields are read back after the
 * raise so handler changes reach the caller. The parent reference is the only state and is set
 * once in the constructor.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxQuaroNix {
	/// <summary>
	/// ClassInterfaceType.None stops COM interop from generating a class interface, so COM sees
	/// this object only through the event interface it implements.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class AxFlowGraphEventMulticaster: QuaroNix._DFlowGraphEvents {
		/// <summary>
		/// Every callback forwards to this wrapper, and it is also passed as the sender, so
		/// handlers see the wrapper rather than this forwarding object.
		/// </summary>
		AxFlowGraph parent;

		/// <summary>
		/// The parent is stored without a null check, so a null parent would make every later
		/// callback throw when it forwards.
		/// </summary>
		public AxFlowGraphEventMulticaster(AxFlowGraph parent)  {
			this.parent = parent;
		}

		public virtual void MouseMove(short button, short shift, int x, int y)  {
			_DFlowGraphEvents_MouseMoveEvent _DFlowGraphEvents_MouseMoveEvent = new _DFlowGraphEvents_MouseMoveEvent(button, shift, x, y);
			parent.RaiseOnMouseMoveEvent(parent, _DFlowGraphEvents_MouseMoveEvent);
		}

		public virtual void MouseDown(short button, short shift, int x, int y)  {
			_DFlowGraphEvents_MouseDownEvent _DFlowGraphEvents_MouseDownEvent = new _DFlowGraphEvents_MouseDownEvent(button, shift, x, y);
			parent.RaiseOnMouseDownEvent(parent, _DFlowGraphEvents_MouseDownEvent);
		}

		public virtual void MouseUp(short button, short shift, int x, int y)  {
			_DFlowGraphEvents_MouseUpEvent _DFlowGraphEvents_MouseUpEvent = new _DFlowGraphEvents_MouseUpEvent(button, shift, x, y);
			parent.RaiseOnMouseUpEvent(parent, _DFlowGraphEvents_MouseUpEvent);
		}

		public virtual void DblClick()  {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnDblClick(parent, e);
		}

		public virtual void ConnectionChanged(QuaroNix.FlowGraphConnection connection, int action)  {
			_DFlowGraphEvents_ConnectionChangedEvent _DFlowGraphEvents_ConnectionChangedEvent = new _DFlowGraphEvents_ConnectionChangedEvent(connection, action);
			parent.RaiseOnConnectionChanged(parent, _DFlowGraphEvents_ConnectionChangedEvent);
		}

		public virtual void SelectionChanged()  {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnSelectionChanged(parent, e);
		}

		public virtual void PageZoomLevelChanged()  {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnPageZoomLevelChanged(parent, e);
		}

		public virtual void PageScrollOffsetChanged()  {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnPageScrollOffsetChanged(parent, e);
		}

		public virtual void NodeLocationChanged(QuaroNix.FlowGraphNode node)  {
			_DFlowGraphEvents_NodeLocationChangedEvent _DFlowGraphEvents_NodeLocationChangedEvent = new _DFlowGraphEvents_NodeLocationChangedEvent(node);
			parent.RaiseOnNodeLocationChanged(parent, _DFlowGraphEvents_NodeLocationChangedEvent);
		}

		public virtual void ActivePageChanged()  {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnActivePageChanged(parent, e);
		}

		/// <summary>
		/// Both ref values go into the event object first, and whatever handlers leave in newString
		/// and cancel is written back after the raise; for example, a handler that sets cancel to
		/// true returns true to the caller.
		/// </summary>
		public virtual void EndLabelEdit(QuaroNix.FlowGraphElement item, ref string newString, ref bool cancel)  {
			_DFlowGraphEvents_EndLabelEditEvent _DFlowGraphEvents_EndLabelEditEvent = new _DFlowGraphEvents_EndLabelEditEvent(item, newString, cancel);
			parent.RaiseOnEndLabelEdit(parent, _DFlowGraphEvents_EndLabelEditEvent);
			newString = _DFlowGraphEvents_EndLabelEditEvent.newString;
			cancel = _DFlowGraphEvents_EndLabelEditEvent.cancel;
		}

		/// <summary>
		/// Only cancel makes the round trip; connection and inputConnectionPoint reach handlers but
		/// are not returned.
		/// </summary>
		public virtual void ConnectionChanging(QuaroNix.FlowGraphConnection connection, QuaroNix.FlowGraphConnectionPoint inputConnectionPoint, ref bool cancel)  {
			_DFlowGraphEvents_ConnectionChangingEvent _DFlowGraphEvents_ConnectionChangingEvent = new _DFlowGraphEvents_ConnectionChangingEvent(connection, inputConnectionPoint, cancel);
			parent.RaiseOnConnectionChanging(parent, _DFlowGraphEvents_ConnectionChangingEvent);
			cancel = _DFlowGraphEvents_ConnectionChangingEvent.cancel;
		}

		/// <summary>
		/// Only effect is returned to the caller; data, button, shift, the coordinates and state go
		/// to handlers one way.
		/// </summary>
		public virtual void OLEDragOver(QuaroNix.DataObject data, ref int effect, short button, short shift, int x, int y, short state)  {
			_DFlowGraphEvents_OLEDragOverEvent _DFlowGraphEvents_OLEDragOverEvent = new _DFlowGraphEvents_OLEDragOverEvent(data, effect, button, shift, x, y, state);
			parent.RaiseOnOLEDragOver(parent, _DFlowGraphEvents_OLEDragOverEvent);
			effect = _DFlowGraphEvents_OLEDragOverEvent.effect;
		}

		/// <summary>
		/// Same round trip for effect as OLEDragOver, without the state argument.
		/// </summary>
		public virtual void OLEDragDrop(QuaroNix.DataObject data, ref int effect, short button, short shift, int x, int y)  {
			_DFlowGraphEvents_OLEDragDropEvent _DFlowGraphEvents_OLEDragDropEvent = new _DFlowGraphEvents_OLEDragDropEvent(data, effect, button, shift, x, y);
			parent.RaiseOnOLEDragDrop(parent, _DFlowGraphEvents_OLEDragDropEvent);
			effect = _DFlowGraphEvents_OLEDragDropEvent.effect;
		}

		public virtual void ReCreated()  {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnReCreated(parent, e);
		}
	}
}
