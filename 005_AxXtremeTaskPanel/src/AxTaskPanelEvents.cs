/*
 * Turns each callback that the task panel control makes through _DTaskPanelEvents into a .NET
 * event raised on AxTaskPanel. A sink callback packs its parameters into a fresh argument object,
 * or a plain EventArgs when it has none, and calls the matching Raise method of the AxTaskPanel it
 * was built with, passing that panel as sender. Only ref parameters travel back to the control;
 * by-value ones such as expanding, shift or x go one way. Beyond the parent reference, nothing is
 * kept between callbacks, since each one builds its own argument object.
 */
namespace AxXtremeTaskPanel
{
    // Event argument classes and handler delegates of AxTaskPanel, and the sink that receives the
    // control's _DTaskPanelEvents and raises them on the wrapper. Each argument class holds one
    // public field per event parameter, named as the parameter with a lower-case first letter;
    // for ref parameters the sink copies the field back after the handlers ran, so a handler's
    // change reaches the control.

    public delegate void _DTaskPanelEvents_ItemClickEventHandler(object sender, _DTaskPanelEvents_ItemClickEvent e);

    /// <summary>
    /// Item click argument: carries only the clicked group item, and nothing in it is read back
    /// after the handlers run.
    /// </summary>
    public class _DTaskPanelEvents_ItemClickEvent
    {
        public XtremeTaskPanel.TaskPanelGroupItem item;

        public _DTaskPanelEvents_ItemClickEvent(XtremeTaskPanel.TaskPanelGroupItem item)
        {
            this.item = item;
        }
    }

    public delegate void _DTaskPanelEvents_ItemRButtonDownEventHandler(object sender, _DTaskPanelEvents_ItemRButtonDownEvent e);

    /// <summary>
    /// Unlike the click, drag and drop arguments, this one carries a TaskPanelItem rather than a
    /// TaskPanelGroupItem, matching the sink's ItemRButtonDown parameter.
    /// </summary>
    public class _DTaskPanelEvents_ItemRButtonDownEvent
    {
        public XtremeTaskPanel.TaskPanelItem item;

        public _DTaskPanelEvents_ItemRButtonDownEvent(XtremeTaskPanel.TaskPanelItem item)
        {
            this.item = item;
        }
    }

    public delegate void _DTaskPanelEvents_BeginDragEventHandler(object sender, _DTaskPanelEvents_BeginDragEvent e);

    public class _DTaskPanelEvents_BeginDragEvent
    {
        public XtremeTaskPanel.TaskPanelGroupItem item;

        public _DTaskPanelEvents_BeginDragEvent(XtremeTaskPanel.TaskPanelGroupItem item)
        {
            this.item = item;
        }
    }

    public delegate void _DTaskPanelEvents_ItemDropEventHandler(object sender, _DTaskPanelEvents_ItemDropEvent e);

    public class _DTaskPanelEvents_ItemDropEvent
    {
        public XtremeTaskPanel.TaskPanelGroupItem item;

        public _DTaskPanelEvents_ItemDropEvent(XtremeTaskPanel.TaskPanelGroupItem item)
        {
            this.item = item;
        }
    }

    public delegate void _DTaskPanelEvents_GroupExpandingEventHandler(object sender, _DTaskPanelEvents_GroupExpandingEvent e);

    /// <summary>
    /// Argument of the cancellable expand or collapse notification that GroupExpanding raises
    /// before the group changes state.
    /// </summary>
    public class _DTaskPanelEvents_GroupExpandingEvent
    {
        public XtremeTaskPanel.TaskPanelGroup group;
        /// <summary>
        /// Passed by value from the control, so a handler that changes it affects nothing outside
        /// this object.
        /// </summary>
        public bool expanding;
        /// <summary>
        /// The only field of this class the sink copies back; it starts with the value the control
        /// passed in.
        /// </summary>
        public bool cancel;

        public _DTaskPanelEvents_GroupExpandingEvent(XtremeTaskPanel.TaskPanelGroup group, bool expanding, bool cancel)
        {
            this.group = group;
            this.expanding = expanding;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Raised through GroupExpanded after the change; unlike the expanding argument, it offers no
    /// way to cancel.
    /// </summary>
    public delegate void _DTaskPanelEvents_GroupExpandedEventHandler(object sender, _DTaskPanelEvents_GroupExpandedEvent e);

    public class _DTaskPanelEvents_GroupExpandedEvent
    {
        public XtremeTaskPanel.TaskPanelGroup group;

        public _DTaskPanelEvents_GroupExpandedEvent(XtremeTaskPanel.TaskPanelGroup group)
        {
            this.group = group;
        }
    }

    public delegate void _DTaskPanelEvents_ItemDblClickEventHandler(object sender, _DTaskPanelEvents_ItemDblClickEvent e);

    public class _DTaskPanelEvents_ItemDblClickEvent
    {
        public XtremeTaskPanel.TaskPanelGroupItem item;

        public _DTaskPanelEvents_ItemDblClickEvent(XtremeTaskPanel.TaskPanelGroupItem item)
        {
            this.item = item;
        }
    }

    public delegate void _DTaskPanelEvents_EndRenameItemEventHandler(object sender, _DTaskPanelEvents_EndRenameItemEvent e);

    /// <summary>
    /// Argument of the rename-end callback; both newString and cancel are read back into the
    /// control's ref parameters.
    /// </summary>
    public class _DTaskPanelEvents_EndRenameItemEvent
    {
        public XtremeTaskPanel.TaskPanelItem item;
        /// <summary>
        /// Starts as the text the control proposes; a handler can replace it, and the sink returns
        /// whatever the field holds once RaiseOnEndRenameItem returns.
        /// </summary>
        public string newString;
        public bool cancel;

        public _DTaskPanelEvents_EndRenameItemEvent(XtremeTaskPanel.TaskPanelItem item, string newString, bool cancel)
        {
            this.item = item;
            this.newString = newString;
            this.cancel = cancel;
        }
    }

    public delegate void _DTaskPanelEvents_KeyUpEventHandler(object sender, _DTaskPanelEvents_KeyUpEvent e);

    public class _DTaskPanelEvents_KeyUpEvent
    {
        /// <summary>
        /// Copied back to the control, so a handler can change the reported key code.
        /// </summary>
        public short keyCode;
        /// <summary>
        /// Not a ref parameter of KeyUp, so changing it has no effect on the control.
        /// </summary>
        public short shift;

        public _DTaskPanelEvents_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public delegate void _DTaskPanelEvents_KeyDownEventHandler(object sender, _DTaskPanelEvents_KeyDownEvent e);

    public class _DTaskPanelEvents_KeyDownEvent
    {
        /// <summary>
        /// Same rule as the key-up argument: keyCode is written back to the control, shift is not.
        /// </summary>
        public short keyCode;
        public short shift;

        public _DTaskPanelEvents_KeyDownEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public delegate void _DTaskPanelEvents_OLEDragOverEventHandler(object sender, _DTaskPanelEvents_OLEDragOverEvent e);

    /// <summary>
    /// Drag-over argument; of its seven fields only effect is copied back to the control.
    /// </summary>
    public class _DTaskPanelEvents_OLEDragOverEvent
    {
        public XtremeTaskPanel.DataObject data;
        /// <summary>
        /// Enters with the control's value and leaves with whatever the handlers left in it, which
        /// the sink assigns to the ref parameter.
        /// </summary>
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;
        /// <summary>
        /// Passed by value and never read back after the handlers run.
        /// </summary>
        public short state;

        public _DTaskPanelEvents_OLEDragOverEvent(XtremeTaskPanel.DataObject data, int effect, short button, short shift, int x, int y, short state)
        {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
            this.state = state;
        }
    }

    public delegate void _DTaskPanelEvents_OLEDragDropEventHandler(object sender, _DTaskPanelEvents_OLEDragDropEvent e);

    /// <summary>
    /// Same shape as the drag-over argument minus state; again effect is the only field returned to
    /// the control.
    /// </summary>
    public class _DTaskPanelEvents_OLEDragDropEvent
    {
        public XtremeTaskPanel.DataObject data;
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DTaskPanelEvents_OLEDragDropEvent(XtremeTaskPanel.DataObject data, int effect, short button, short shift, int x, int y)
        {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public delegate void _DTaskPanelEvents_MouseDownEventHandler(object sender, _DTaskPanelEvents_MouseDownEvent e);

    /// <summary>
    /// Mouse arguments for down, move and up share the same four fields; none is a ref parameter,
    /// so all are read-only in effect.
    /// </summary>
    public class _DTaskPanelEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DTaskPanelEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public delegate void _DTaskPanelEvents_MouseMoveEventHandler(object sender, _DTaskPanelEvents_MouseMoveEvent e);

    public class _DTaskPanelEvents_MouseMoveEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DTaskPanelEvents_MouseMoveEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public delegate void _DTaskPanelEvents_MouseUpEventHandler(object sender, _DTaskPanelEvents_MouseUpEvent e);

    public class _DTaskPanelEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DTaskPanelEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public delegate void _DTaskPanelEvents_GroupMoveEventHandler(object sender, _DTaskPanelEvents_GroupMoveEvent e);

    /// <summary>
    /// Group move argument: carries only the moved group, and nothing is returned to the control.
    /// </summary>
    public class _DTaskPanelEvents_GroupMoveEvent
    {
        public XtremeTaskPanel.TaskPanelGroup group;

        public _DTaskPanelEvents_GroupMoveEvent(XtremeTaskPanel.TaskPanelGroup group)
        {
            this.group = group;
        }
    }

    /// <summary>
    /// With ClassInterfaceType.None, COM reaches this sink only through _DTaskPanelEvents.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxTaskPanelEventMulticaster : XtremeTaskPanel._DTaskPanelEvents
    {
        /// <summary>
        /// Set once by the constructor and used as both target and sender of every Raise call, so
        /// handlers receive the AxTaskPanel, not this sink, as sender.
        /// </summary>
        private AxTaskPanel parent;

        /// <summary>
        /// The constructor does no null check; with a null parent, each callback would throw
        /// NullReferenceException when it calls the Raise method.
        /// </summary>
        public AxTaskPanelEventMulticaster(AxTaskPanel parent)
        {
            this.parent = parent;
        }

        public virtual void ItemClick(XtremeTaskPanel.TaskPanelGroupItem item)
        {
            _DTaskPanelEvents_ItemClickEvent e = new _DTaskPanelEvents_ItemClickEvent(item);
            parent.RaiseOnItemClick(parent, e);
        }

        public virtual void ItemRButtonDown(XtremeTaskPanel.TaskPanelItem item)
        {
            _DTaskPanelEvents_ItemRButtonDownEvent e = new _DTaskPanelEvents_ItemRButtonDownEvent(item);
            parent.RaiseOnItemRButtonDown(parent, e);
        }

        public virtual void BeginDrag(XtremeTaskPanel.TaskPanelGroupItem item)
        {
            _DTaskPanelEvents_BeginDragEvent e = new _DTaskPanelEvents_BeginDragEvent(item);
            parent.RaiseOnBeginDrag(parent, e);
        }

        public virtual void ItemDrop(XtremeTaskPanel.TaskPanelGroupItem item)
        {
            _DTaskPanelEvents_ItemDropEvent e = new _DTaskPanelEvents_ItemDropEvent(item);
            parent.RaiseOnItemDrop(parent, e);
        }

        /// <summary>
        /// Example: the control calls with cancel false; a handler sets e.cancel to true; once
        /// RaiseOnGroupExpanding returns, cancel is assigned true and the control receives it. If
        /// the Raise call throws, the copy-back line is skipped.
        /// </summary>
        public virtual void GroupExpanding(XtremeTaskPanel.TaskPanelGroup group, bool expanding, ref bool cancel)
        {
            _DTaskPanelEvents_GroupExpandingEvent e = new _DTaskPanelEvents_GroupExpandingEvent(group, expanding, cancel);
            parent.RaiseOnGroupExpanding(parent, e);
            // Must come after the Raise call, since only then does e hold the handlers' answer.
            cancel = e.cancel;
        }

        public virtual void GroupExpanded(XtremeTaskPanel.TaskPanelGroup group)
        {
            _DTaskPanelEvents_GroupExpandedEvent e = new _DTaskPanelEvents_GroupExpandedEvent(group);
            parent.RaiseOnGroupExpanded(parent, e);
        }

        public virtual void ItemDblClick(XtremeTaskPanel.TaskPanelGroupItem item)
        {
            _DTaskPanelEvents_ItemDblClickEvent e = new _DTaskPanelEvents_ItemDblClickEvent(item);
            parent.RaiseOnItemDblClick(parent, e);
        }

        /// <summary>
        /// Parameterless callbacks such as this one, ClientHeightChanged, HotItemChanged and
        /// ReCreated pass a new EventArgs and read nothing back.
        /// </summary>
        public virtual void FocusedItemChanged()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnFocusedItemChanged(parent, e);
        }

        public virtual void ClientHeightChanged()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnClientHeightChanged(parent, e);
        }

        /// <summary>
        /// Two ref parameters go back here, in order: newString first, then cancel, both taken from
        /// the same argument object after the handlers ran.
        /// </summary>
        public virtual void EndRenameItem(XtremeTaskPanel.TaskPanelItem item, ref string newString, ref bool cancel)
        {
            _DTaskPanelEvents_EndRenameItemEvent e = new _DTaskPanelEvents_EndRenameItemEvent(item, newString, cancel);
            parent.RaiseOnEndRenameItem(parent, e);
            newString = e.newString;
            cancel = e.cancel;
        }

        /// <summary>
        /// keyCode is a ref parameter, so e.g. a handler that sets e.keyCode to 0 hands 0 back to
        /// the control; shift goes one way.
        /// </summary>
        public virtual void KeyUp(ref short keyCode, short shift)
        {
            _DTaskPanelEvents_KeyUpEvent e = new _DTaskPanelEvents_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            keyCode = e.keyCode;
        }

        public virtual void KeyDown(ref short keyCode, short shift)
        {
            _DTaskPanelEvents_KeyDownEvent e = new _DTaskPanelEvents_KeyDownEvent(keyCode, shift);
            parent.RaiseOnKeyDownEvent(parent, e);
            keyCode = e.keyCode;
        }

        public virtual void HotItemChanged()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnHotItemChanged(parent, e);
        }

        /// <summary>
        /// The control supplies effect by reference; the sink seeds the argument with it and
        /// afterwards assigns e.effect back, so the handler's choice is what the control sees.
        /// </summary>
        public virtual void OLEDragOver(XtremeTaskPanel.DataObject data, ref int effect, short button, short shift, int x, int y, short state)
        {
            _DTaskPanelEvents_OLEDragOverEvent e = new _DTaskPanelEvents_OLEDragOverEvent(data, effect, button, shift, x, y, state);
            parent.RaiseOnOLEDragOver(parent, e);
            effect = e.effect;
        }

        /// <summary>
        /// Same copy-back of effect as OLEDragOver; the drop callback simply has no state
        /// parameter.
        /// </summary>
        public virtual void OLEDragDrop(XtremeTaskPanel.DataObject data, ref int effect, short button, short shift, int x, int y)
        {
            _DTaskPanelEvents_OLEDragDropEvent e = new _DTaskPanelEvents_OLEDragDropEvent(data, effect, button, shift, x, y);
            parent.RaiseOnOLEDragDrop(parent, e);
            effect = e.effect;
        }

        /// <summary>
        /// No ref parameters, so the argument object is discarded once RaiseOnMouseDownEvent
        /// returns.
        /// </summary>
        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            _DTaskPanelEvents_MouseDownEvent e = new _DTaskPanelEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }

        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DTaskPanelEvents_MouseMoveEvent e = new _DTaskPanelEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }

        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DTaskPanelEvents_MouseUpEvent e = new _DTaskPanelEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }

        /// <summary>
        /// Forwards the moved group in a new argument object; nothing is read back.
        /// </summary>
        public virtual void GroupMove(XtremeTaskPanel.TaskPanelGroup group)
        {
            _DTaskPanelEvents_GroupMoveEvent e = new _DTaskPanelEvents_GroupMoveEvent(group);
            parent.RaiseOnGroupMove(parent, e);
        }

        /// <summary>
        /// Raised with an empty EventArgs, so handlers get no detail about the re-creation beyond
        /// the sender.
        /// </summary>
        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }
}
