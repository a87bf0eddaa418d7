// Event argument classes, handler delegates and connection-point sinks of the command bars ActiveX
// wrappers (AxCommandBars, AxCommandBarsFrame, AxImageManager); each sink method wraps the COM event's
// arguments, raises the wrapper's event and copies ref arguments back to the control.
namespace AxXtremeCommandBars {
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using XtremeCommandBars;

    /// <summary>
    /// Every sink method in this namespace passes its parent control as sender, so handlers of this
    /// delegate receive the AxCommandBars wrapper rather than the COM object that raised the event.
    /// </summary>
    public delegate void _DCommandBarsEvents_ExecuteEventHandler(object sender, _DCommandBarsEvents_ExecuteEvent e);
    
    /// <summary>
    /// This is a plain class, not an EventArgs subclass, whose public field holds the control
    /// argument of the COM Execute event. The sink reads nothing back from it, so a handler that
    /// reassigns the field changes nothing on the COM side.
    /// </summary>
    public class _DCommandBarsEvents_ExecuteEvent {
        
        public CommandBarControl control;
        
        /// <summary>
        /// The constructor only stores the reference and does no null check, so a null control from
        /// COM reaches handlers as null.
        /// </summary>
        public _DCommandBarsEvents_ExecuteEvent(CommandBarControl control) {
            this.control = control;
        }
    }
    
    public delegate void _DCommandBarsEvents_UpdateEventHandler(object sender, _DCommandBarsEvents_UpdateEvent e);
    
    /// <summary>
    /// It has the same shape as the Execute argument. The Update sink also ignores the field once
    /// handlers return, so a handler acts on the control through the control's members, not by
    /// replacing it.
    /// </summary>
    public class _DCommandBarsEvents_UpdateEvent {
        
        public CommandBarControl control;
        
        public _DCommandBarsEvents_UpdateEvent(CommandBarControl control) {
            this.control = control;
        }
    }
    
    public delegate void _DCommandBarsEvents_GetClientBordersWidthEventHandler(object sender, _DCommandBarsEvents_GetClientBordersWidthEvent e);
    
    /// <summary>
    /// The four public fields start with the values COM passed by reference and are written back
    /// after the handlers run. For example, COM passes 0, 0, 0, 0, a handler sets top to 28, and
    /// the sink returns 0, 28, 0, 0.
    /// </summary>
    public class _DCommandBarsEvents_GetClientBordersWidthEvent {
        
        public int left;
        
        public int top;
        
        public int right;
        
        public int bottom;
        
        /// <summary>
        /// Parameters arrive in left, top, right, bottom order, which is the order the sink passes
        /// its ref arguments; swapping two here would swap them on the way back too.
        /// </summary>
        public _DCommandBarsEvents_GetClientBordersWidthEvent(int left, int top, int right, int bottom) {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }
    
    public delegate void _DCommandBarsEvents_ControlSelectedEventHandler(object sender, _DCommandBarsEvents_ControlSelectedEvent e);
    
    /// <summary>
    /// Carries the control reported by ControlSelected; it is one way only, and nothing is copied
    /// back.
    /// </summary>
    public class _DCommandBarsEvents_ControlSelectedEvent {
        
        public CommandBarControl control;
        
        public _DCommandBarsEvents_ControlSelectedEvent(CommandBarControl control) {
            this.control = control;
        }
    }
    
    public delegate void _DCommandBarsEvents_InitCommandsPopupEventHandler(object sender, _DCommandBarsEvents_InitCommandsPopupEvent e);
    
    /// <summary>
    /// Holds the command bar from InitCommandsPopup. The sink passes the reference through
    /// unchanged and reads nothing back, so a handler works on the bar through its members.
    /// </summary>
    public class _DCommandBarsEvents_InitCommandsPopupEvent {
        
        public CommandBar commandBar;
        
        public _DCommandBarsEvents_InitCommandsPopupEvent(CommandBar commandBar) {
            this.commandBar = commandBar;
        }
    }
    
    public delegate void _DCommandBarsEvents_ResizeClientEventHandler(object sender, _DCommandBarsEvents_ResizeClientEvent e);
    
    /// <summary>
    /// Unlike GetClientBordersWidth, ResizeClient receives its four values by value, so these
    /// fields are for reading only. A handler that changes right from 800 to 600 changes nothing
    /// that the COM control sees.
    /// </summary>
    public class _DCommandBarsEvents_ResizeClientEvent {
        
        public int left;
        
        public int top;
        
        public int right;
        
        public int bottom;
        
        public _DCommandBarsEvents_ResizeClientEvent(int left, int top, int right, int bottom) {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }
    
    public delegate void _DCommandBarsEvents_RepositionAlignedControlsEventHandler(object sender, _DCommandBarsEvents_RepositionAlignedControlsEvent e);
    
    /// <summary>
    /// The values come from ref arguments and are copied back. For example, if a handler raises top
    /// from 0 to 40, the sink hands 40 back to COM, while the untouched sides return as they came.
    /// </summary>
    public class _DCommandBarsEvents_RepositionAlignedControlsEvent {
        
        public int left;
        
        public int top;
        
        public int right;
        
        public int bottom;
        
        public _DCommandBarsEvents_RepositionAlignedControlsEvent(int left, int top, int right, int bottom) {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }
    
    public delegate void _DCommandBarsEvents_CustomizationEventHandler(object sender, _DCommandBarsEvents_CustomizationEvent e);
    
    /// <summary>
    /// Holds the same CustomizeOptions reference the sink received. Changes made through its
    /// members reach that object, but assigning a different object to the field is not seen by the
    /// sink.
    /// </summary>
    public class _DCommandBarsEvents_CustomizationEvent {
        
        public CustomizeOptions options;
        
        public _DCommandBarsEvents_CustomizationEvent(CustomizeOptions options) {
            this.options = options;
        }
    }
    
    public delegate void _DCommandBarsEvents_ToolBarVisibleChangedEventHandler(object sender, _DCommandBarsEvents_ToolBarVisibleChangedEvent e);
    
    /// <summary>
    /// The ToolBarVisibleChanged argument is read-only in effect, because the sink ignores it
    /// afterwards.
    /// </summary>
    public class _DCommandBarsEvents_ToolBarVisibleChangedEvent {
        
        public CommandBar toolBar;
        
        public _DCommandBarsEvents_ToolBarVisibleChangedEvent(CommandBar toolBar) {
            this.toolBar = toolBar;
        }
    }
    
    public delegate void _DCommandBarsEvents_ControlRButtonUpEventHandler(object sender, _DCommandBarsEvents_ControlRButtonUpEvent e);
    
    /// <summary>
    /// The argument for a right-button release; the sink reads nothing back.
    /// </summary>
    public class _DCommandBarsEvents_ControlRButtonUpEvent {
        
        public CommandBarControl control;
        
        public _DCommandBarsEvents_ControlRButtonUpEvent(CommandBarControl control) {
            this.control = control;
        }
    }
    
    public delegate void _DCommandBarsEvents_CommandBarKeyDownEventHandler(object sender, _DCommandBarsEvents_CommandBarKeyDownEvent e);
    
    /// <summary>
    /// Only keyCode goes back to COM, because shift arrives by value. For example, keyCode 13 and
    /// shift 2 come in, and a handler sets both to 0; COM then receives keyCode 0, while its own
    /// shift stays 2.
    /// </summary>
    public class _DCommandBarsEvents_CommandBarKeyDownEvent {
        
        public int keyCode;
        
        public int shift;
        
        public _DCommandBarsEvents_CommandBarKeyDownEvent(int keyCode, int shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    public delegate void _DCommandBarsEvents_ToolBarContextMenuEventHandler(object sender, _DCommandBarsEvents_ToolBarContextMenuEvent e);
    
    /// <summary>
    /// Carries both the tool bar and the popup. Neither field is copied back, so a handler acts on
    /// the popup through that object's members.
    /// </summary>
    public class _DCommandBarsEvents_ToolBarContextMenuEvent {
        
        public CommandBar toolBar;
        
        public CommandBar popup;
        
        public _DCommandBarsEvents_ToolBarContextMenuEvent(CommandBar toolBar, CommandBar popup) {
            this.toolBar = toolBar;
            this.popup = popup;
        }
    }
    
    public delegate void _DCommandBarsEvents_TrackingModeChangedEventHandler(object sender, _DCommandBarsEvents_TrackingModeChangedEvent e);
    
    /// <summary>
    /// mode is the bool passed with TrackingModeChanged. It is passed by value, so handlers cannot
    /// change it for COM.
    /// </summary>
    public class _DCommandBarsEvents_TrackingModeChangedEvent {
        
        public CommandBar commandBar;
        
        public bool mode;
        
        public _DCommandBarsEvents_TrackingModeChangedEvent(CommandBar commandBar, bool mode) {
            this.commandBar = commandBar;
            this.mode = mode;
        }
    }
    
    public delegate void _DCommandBarsEvents_CustomizationResetToolBarEventHandler(object sender, _DCommandBarsEvents_CustomizationResetToolBarEvent e);
    
    /// <summary>
    /// The reset, add and delete customization arguments each hold a single CommandBar, and none of
    /// them is read back by its sink.
    /// </summary>
    public class _DCommandBarsEvents_CustomizationResetToolBarEvent {
        
        public CommandBar toolBar;
        
        public _DCommandBarsEvents_CustomizationResetToolBarEvent(CommandBar toolBar) {
            this.toolBar = toolBar;
        }
    }
    
    public delegate void _DCommandBarsEvents_CustomizationAddToolBarEventHandler(object sender, _DCommandBarsEvents_CustomizationAddToolBarEvent e);
    
    public class _DCommandBarsEvents_CustomizationAddToolBarEvent {
        
        public CommandBar toolBar;
        
        public _DCommandBarsEvents_CustomizationAddToolBarEvent(CommandBar toolBar) {
            this.toolBar = toolBar;
        }
    }
    
    public delegate void _DCommandBarsEvents_CustomizationDeleteToolBarEventHandler(object sender, _DCommandBarsEvents_CustomizationDeleteToolBarEvent e);
    
    public class _DCommandBarsEvents_CustomizationDeleteToolBarEvent {
        
        public CommandBar toolBar;
        
        public _DCommandBarsEvents_CustomizationDeleteToolBarEvent(CommandBar toolBar) {
            this.toolBar = toolBar;
        }
    }
    
    public delegate void _DCommandBarsEvents_ControlNotifyEventHandler(object sender, _DCommandBarsEvents_ControlNotifyEvent e);
    
    /// <summary>
    /// control, code and notifyData go one way, and only handled is copied back. For example, a
    /// handler that sets handled to true makes the sink assign that boxed true to the ref argument
    /// COM passed.
    /// </summary>
    public class _DCommandBarsEvents_ControlNotifyEvent {
        
        public CommandBarControl control;
        
        public int code;
        
        public object notifyData;
        
        public object handled;
        
        /// <summary>
        /// handled is typed object to match the ref object parameter of the sink. The field keeps
        /// whatever boxed value or null COM supplied until a handler replaces it.
        /// </summary>
        public _DCommandBarsEvents_ControlNotifyEvent(CommandBarControl control, int code, object notifyData, object handled) {
            this.control = control;
            this.code = code;
            this.notifyData = notifyData;
            this.handled = handled;
        }
    }
    
    public delegate void _DCommandBarsEvents_GetActiveDocumentIDEventHandler(object sender, _DCommandBarsEvents_GetActiveDocumentIDEvent e);
    
    /// <summary>
    /// id starts at the value COM passed and is written back, so a handler answers the query by
    /// setting it. For example, 0 comes in, a handler sets 5, and COM reads 5.
    /// </summary>
    public class _DCommandBarsEvents_GetActiveDocumentIDEvent {
        
        public int id;
        
        public _DCommandBarsEvents_GetActiveDocumentIDEvent(int id) {
            this.id = id;
        }
    }
    
    public delegate void _DCommandBarsEvents_MessageBarClosedEventHandler(object sender, _DCommandBarsEvents_MessageBarClosedEvent e);
    
    /// <summary>
    /// Carries the MessageBar from MessageBarClosed; nothing is read back.
    /// </summary>
    public class _DCommandBarsEvents_MessageBarClosedEvent {
        
        public MessageBar messageBar;
        
        public _DCommandBarsEvents_MessageBarClosedEvent(MessageBar messageBar) {
            this.messageBar = messageBar;
        }
    }
    
    public delegate void _DCommandBarsEvents_OLEStartDragEventHandler(object sender, _DCommandBarsEvents_OLEStartDragEvent e);
    
    /// <summary>
    /// Both fields come from ref arguments and both are copied back, so a handler can replace the
    /// drag data object and change allowedEffects.
    /// </summary>
    public class _DCommandBarsEvents_OLEStartDragEvent {
        
        public object data;
        
        public int allowedEffects;
        
        public _DCommandBarsEvents_OLEStartDragEvent(object data, int allowedEffects) {
            this.data = data;
            this.allowedEffects = allowedEffects;
        }
    }
    
    public delegate void _DCommandBarsEvents_OLECompleteDragEventHandler(object sender, _DCommandBarsEvents_OLECompleteDragEvent e);
    
    /// <summary>
    /// effect is copied back after handlers run, so a handler's change reaches COM.
    /// </summary>
    public class _DCommandBarsEvents_OLECompleteDragEvent {
        
        public int effect;
        
        public _DCommandBarsEvents_OLECompleteDragEvent(int effect) {
            this.effect = effect;
        }
    }
    
    /// <summary>
    /// This is the event sink for the command bars control: each interface method turns the COM
    /// call into a call on one RaiseOn method of the parent. ClassInterfaceType.None means COM sees
    /// only the implemented _DCommandBarsEvents interface and no generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxCommandBarsEventMulticaster : XtremeCommandBars._DCommandBarsEvents {
        
        /// <summary>
        /// Set once by the constructor. Every method dereferences it without a check, so a sink
        /// built with null throws NullReferenceException on the first event.
        /// </summary>
        private AxCommandBars parent;
        
        public AxCommandBarsEventMulticaster(AxCommandBars parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// Each method without ref parameters takes the same two steps: it wraps the arguments,
        /// then raises, with the parent as both target and sender.
        /// </summary>
        public virtual void Execute(CommandBarControl control) {
            _DCommandBarsEvents_ExecuteEvent e = new _DCommandBarsEvents_ExecuteEvent(control);
            this.parent.RaiseOnExecute(this.parent, e);
        }
        
        /// <summary>
        /// Forwards to RaiseOnUpdateEvent, not RaiseOnUpdate, so the parent's method must keep
        /// exactly this name.
        /// </summary>
        public virtual void Update(CommandBarControl control) {
            _DCommandBarsEvents_UpdateEvent e = new _DCommandBarsEvents_UpdateEvent(control);
            this.parent.RaiseOnUpdateEvent(this.parent, e);
        }
        
        /// <summary>
        /// Events without data get a new EventArgs on every call instead of a typed argument class.
        /// </summary>
        public virtual void Resize() {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnResizeEvent(this.parent, e);
        }
        
        /// <summary>
        /// The copy-back happens only after RaiseOnGetClientBordersWidth returns. If a handler
        /// throws, the exception leaves the method before the assignments, and the ref arguments
        /// keep the values COM passed in.
        /// </summary>
        public virtual void GetClientBordersWidth(ref int left, ref int top, ref int right, ref int bottom) {
            _DCommandBarsEvents_GetClientBordersWidthEvent e = new _DCommandBarsEvents_GetClientBordersWidthEvent(left, top, right, bottom);
            this.parent.RaiseOnGetClientBordersWidth(this.parent, e);
            left = e.left;
            top = e.top;
            right = e.right;
            bottom = e.bottom;
        }
        
        public virtual void ControlSelected(CommandBarControl control) {
            _DCommandBarsEvents_ControlSelectedEvent e = new _DCommandBarsEvents_ControlSelectedEvent(control);
            this.parent.RaiseOnControlSelected(this.parent, e);
        }
        
        public virtual void InitCommandsPopup(CommandBar commandBar) {
            _DCommandBarsEvents_InitCommandsPopupEvent e = new _DCommandBarsEvents_InitCommandsPopupEvent(commandBar);
            this.parent.RaiseOnInitCommandsPopup(this.parent, e);
        }
        
        /// <summary>
        /// These are value parameters, so nothing is assigned after the raise.
        /// </summary>
        public virtual void ResizeClient(int left, int top, int right, int bottom) {
            _DCommandBarsEvents_ResizeClientEvent e = new _DCommandBarsEvents_ResizeClientEvent(left, top, right, bottom);
            this.parent.RaiseOnResizeClient(this.parent, e);
        }
        
        public virtual void SpecialColorChanged() {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnSpecialColorChanged(this.parent, e);
        }
        
        /// <summary>
        /// Uses the same copy-back sequence as GetClientBordersWidth, field by field in left, top,
        /// right, bottom order.
        /// </summary>
        public virtual void RepositionAlignedControls(ref int left, ref int top, ref int right, ref int bottom) {
            _DCommandBarsEvents_RepositionAlignedControlsEvent e = new _DCommandBarsEvents_RepositionAlignedControlsEvent(left, top, right, bottom);
            this.parent.RaiseOnRepositionAlignedControls(this.parent, e);
            left = e.left;
            top = e.top;
            right = e.right;
            bottom = e.bottom;
        }
        
        /// <summary>
        /// The options object is handed on by reference, so a handler's changes to its members need
        /// no copy-back.
        /// </summary>
        public virtual void Customization(CustomizeOptions options) {
            _DCommandBarsEvents_CustomizationEvent e = new _DCommandBarsEvents_CustomizationEvent(options);
            this.parent.RaiseOnCustomization(this.parent, e);
        }
        
        public virtual void ToolBarVisibleChanged(CommandBar toolBar) {
            _DCommandBarsEvents_ToolBarVisibleChangedEvent e = new _DCommandBarsEvents_ToolBarVisibleChangedEvent(toolBar);
            this.parent.RaiseOnToolBarVisibleChanged(this.parent, e);
        }
        
        public virtual void ControlRButtonUp(CommandBarControl control) {
            _DCommandBarsEvents_ControlRButtonUpEvent e = new _DCommandBarsEvents_ControlRButtonUpEvent(control);
            this.parent.RaiseOnControlRButtonUp(this.parent, e);
        }
        
        public virtual void CustomizationDone() {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnCustomizationDone(this.parent, e);
        }
        
        /// <summary>
        /// Only keyCode is a ref parameter, so only it is assigned after the raise.
        /// </summary>
        public virtual void CommandBarKeyDown(ref int keyCode, int shift) {
            _DCommandBarsEvents_CommandBarKeyDownEvent e = new _DCommandBarsEvents_CommandBarKeyDownEvent(keyCode, shift);
            this.parent.RaiseOnCommandBarKeyDown(this.parent, e);
            keyCode = e.keyCode;
        }
        
        /// <summary>
        /// Two references come in and none is returned.
        /// </summary>
        public virtual void ToolBarContextMenu(CommandBar toolBar, CommandBar popup) {
            _DCommandBarsEvents_ToolBarContextMenuEvent e = new _DCommandBarsEvents_ToolBarContextMenuEvent(toolBar, popup);
            this.parent.RaiseOnToolBarContextMenu(this.parent, e);
        }
        
        /// <summary>
        /// Handlers see mode as it arrived, and there is no ref parameter to return a change
        /// through.
        /// </summary>
        public virtual void TrackingModeChanged(CommandBar commandBar, bool mode) {
            _DCommandBarsEvents_TrackingModeChangedEvent e = new _DCommandBarsEvents_TrackingModeChangedEvent(commandBar, mode);
            this.parent.RaiseOnTrackingModeChanged(this.parent, e);
        }
        
        public virtual void CustomizationResetToolBar(CommandBar toolBar) {
            _DCommandBarsEvents_CustomizationResetToolBarEvent e = new _DCommandBarsEvents_CustomizationResetToolBarEvent(toolBar);
            this.parent.RaiseOnCustomizationResetToolBar(this.parent, e);
        }
        
        public virtual void CustomizationAddToolBar(CommandBar toolBar) {
            _DCommandBarsEvents_CustomizationAddToolBarEvent e = new _DCommandBarsEvents_CustomizationAddToolBarEvent(toolBar);
            this.parent.RaiseOnCustomizationAddToolBar(this.parent, e);
        }
        
        public virtual void CustomizationDeleteToolBar(CommandBar toolBar) {
            _DCommandBarsEvents_CustomizationDeleteToolBarEvent e = new _DCommandBarsEvents_CustomizationDeleteToolBarEvent(toolBar);
            this.parent.RaiseOnCustomizationDeleteToolBar(this.parent, e);
        }
        
        /// <summary>
        /// handled is assigned back even when no handler touched e.handled, and in that case COM
        /// receives the same value it passed.
        /// </summary>
        public virtual void ControlNotify(CommandBarControl control, int code, object notifyData, ref object handled) {
            _DCommandBarsEvents_ControlNotifyEvent e = new _DCommandBarsEvents_ControlNotifyEvent(control, code, notifyData, handled);
            this.parent.RaiseOnControlNotify(this.parent, e);
            handled = e.handled;
        }
        
        /// <summary>
        /// Returns e.id to COM. When no handler sets it, the original id goes back unchanged.
        /// </summary>
        public virtual void GetActiveDocumentID(ref int id) {
            _DCommandBarsEvents_GetActiveDocumentIDEvent e = new _DCommandBarsEvents_GetActiveDocumentIDEvent(id);
            this.parent.RaiseOnGetActiveDocumentID(this.parent, e);
            id = e.id;
        }
        
        public virtual void CustomizationResetAll() {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnCustomizationResetAll(this.parent, e);
        }
        
        /// <summary>
        /// The closed MessageBar is passed on, and nothing returns to COM.
        /// </summary>
        public virtual void MessageBarClosed(MessageBar messageBar) {
            _DCommandBarsEvents_MessageBarClosedEvent e = new _DCommandBarsEvents_MessageBarClosedEvent(messageBar);
            this.parent.RaiseOnMessageBarClosed(this.parent, e);
        }
        
        /// <summary>
        /// data and allowedEffects are assigned back, in that order, after the raise. For example,
        /// allowedEffects 3 comes in, a handler sets 1, and COM receives 1.
        /// </summary>
        public virtual void OLEStartDrag(ref object data, ref int allowedEffects) {
            _DCommandBarsEvents_OLEStartDragEvent e = new _DCommandBarsEvents_OLEStartDragEvent(data, allowedEffects);
            this.parent.RaiseOnOLEStartDrag(this.parent, e);
            data = e.data;
            allowedEffects = e.allowedEffects;
        }
        
        /// <summary>
        /// This single ref value is returned from e.effect after the raise.
        /// </summary>
        public virtual void OLECompleteDrag(ref int effect) {
            _DCommandBarsEvents_OLECompleteDragEvent e = new _DCommandBarsEvents_OLECompleteDragEvent(effect);
            this.parent.RaiseOnOLECompleteDrag(this.parent, e);
            effect = e.effect;
        }
        
        /// <summary>
        /// ReCreated carries no data, like Resize and the other notifications without arguments, so
        /// a fresh EventArgs is enough.
        /// </summary>
        public virtual void ReCreated() {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnReCreated(this.parent, e);
        }
    }
    
    /// <summary>
    /// The frame control gets its own delegate and argument types, with the same fields as the
    /// command bars ones above. C# treats these as distinct types even though they have the same
    /// shape, so a handler declared with _DCommandBarsEvents_ExecuteEvent as its argument type does
    /// not bind to this delegate.
    /// </summary>
    public delegate void _DCommandBarsFrameEvents_ExecuteEventHandler(object sender, _DCommandBarsFrameEvents_ExecuteEvent e);
    
    public class _DCommandBarsFrameEvents_ExecuteEvent {
        
        public CommandBarControl control;
        
        public _DCommandBarsFrameEvents_ExecuteEvent(CommandBarControl control) {
            this.control = control;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_UpdateEventHandler(object sender, _DCommandBarsFrameEvents_UpdateEvent e);
    
    public class _DCommandBarsFrameEvents_UpdateEvent {
        
        public CommandBarControl control;
        
        public _DCommandBarsFrameEvents_UpdateEvent(CommandBarControl control) {
            this.control = control;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_GetClientBordersWidthEventHandler(object sender, _DCommandBarsFrameEvents_GetClientBordersWidthEvent e);
    
    /// <summary>
    /// Follows the same ref copy-back rule as the command bars variant: the four fields go back to
    /// COM after handlers run.
    /// </summary>
    public class _DCommandBarsFrameEvents_GetClientBordersWidthEvent {
        
        public int left;
        
        public int top;
        
        public int right;
        
        public int bottom;
        
        public _DCommandBarsFrameEvents_GetClientBordersWidthEvent(int left, int top, int right, int bottom) {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_ControlSelectedEventHandler(object sender, _DCommandBarsFrameEvents_ControlSelectedEvent e);
    
    public class _DCommandBarsFrameEvents_ControlSelectedEvent {
        
        public CommandBarControl control;
        
        public _DCommandBarsFrameEvents_ControlSelectedEvent(CommandBarControl control) {
            this.control = control;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_InitCommandsPopupEventHandler(object sender, _DCommandBarsFrameEvents_InitCommandsPopupEvent e);
    
    public class _DCommandBarsFrameEvents_InitCommandsPopupEvent {
        
        public CommandBar commandBar;
        
        public _DCommandBarsFrameEvents_InitCommandsPopupEvent(CommandBar commandBar) {
            this.commandBar = commandBar;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_ResizeClientEventHandler(object sender, _DCommandBarsFrameEvents_ResizeClientEvent e);
    
    /// <summary>
    /// These are by-value arguments, so handler changes stay local to the argument object.
    /// </summary>
    public class _DCommandBarsFrameEvents_ResizeClientEvent {
        
        public int left;
        
        public int top;
        
        public int right;
        
        public int bottom;
        
        public _DCommandBarsFrameEvents_ResizeClientEvent(int left, int top, int right, int bottom) {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_RepositionAlignedControlsEventHandler(object sender, _DCommandBarsFrameEvents_RepositionAlignedControlsEvent e);
    
    /// <summary>
    /// Copied back like GetClientBordersWidth. For example, bottom 500 comes in, a handler sets
    /// 470, and COM gets 470.
    /// </summary>
    public class _DCommandBarsFrameEvents_RepositionAlignedControlsEvent {
        
        public int left;
        
        public int top;
        
        public int right;
        
        public int bottom;
        
        public _DCommandBarsFrameEvents_RepositionAlignedControlsEvent(int left, int top, int right, int bottom) {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_CustomizationEventHandler(object sender, _DCommandBarsFrameEvents_CustomizationEvent e);
    
    public class _DCommandBarsFrameEvents_CustomizationEvent {
        
        public CustomizeOptions options;
        
        public _DCommandBarsFrameEvents_CustomizationEvent(CustomizeOptions options) {
            this.options = options;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_ToolBarVisibleChangedEventHandler(object sender, _DCommandBarsFrameEvents_ToolBarVisibleChangedEvent e);
    
    public class _DCommandBarsFrameEvents_ToolBarVisibleChangedEvent {
        
        public CommandBar toolBar;
        
        public _DCommandBarsFrameEvents_ToolBarVisibleChangedEvent(CommandBar toolBar) {
            this.toolBar = toolBar;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_ControlRButtonUpEventHandler(object sender, _DCommandBarsFrameEvents_ControlRButtonUpEvent e);
    
    public class _DCommandBarsFrameEvents_ControlRButtonUpEvent {
        
        public CommandBarControl control;
        
        public _DCommandBarsFrameEvents_ControlRButtonUpEvent(CommandBarControl control) {
            this.control = control;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_CommandBarKeyDownEventHandler(object sender, _DCommandBarsFrameEvents_CommandBarKeyDownEvent e);
    
    /// <summary>
    /// keyCode returns to COM, but shift does not.
    /// </summary>
    public class _DCommandBarsFrameEvents_CommandBarKeyDownEvent {
        
        public int keyCode;
        
        public int shift;
        
        public _DCommandBarsFrameEvents_CommandBarKeyDownEvent(int keyCode, int shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_ToolBarContextMenuEventHandler(object sender, _DCommandBarsFrameEvents_ToolBarContextMenuEvent e);
    
    public class _DCommandBarsFrameEvents_ToolBarContextMenuEvent {
        
        public CommandBar toolBar;
        
        public CommandBar popup;
        
        public _DCommandBarsFrameEvents_ToolBarContextMenuEvent(CommandBar toolBar, CommandBar popup) {
            this.toolBar = toolBar;
            this.popup = popup;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_TrackingModeChangedEventHandler(object sender, _DCommandBarsFrameEvents_TrackingModeChangedEvent e);
    
    public class _DCommandBarsFrameEvents_TrackingModeChangedEvent {
        
        public CommandBar commandBar;
        
        public bool mode;
        
        public _DCommandBarsFrameEvents_TrackingModeChangedEvent(CommandBar commandBar, bool mode) {
            this.commandBar = commandBar;
            this.mode = mode;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_CustomizationResetToolBarEventHandler(object sender, _DCommandBarsFrameEvents_CustomizationResetToolBarEvent e);
    
    public class _DCommandBarsFrameEvents_CustomizationResetToolBarEvent {
        
        public CommandBar toolBar;
        
        public _DCommandBarsFrameEvents_CustomizationResetToolBarEvent(CommandBar toolBar) {
            this.toolBar = toolBar;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_CustomizationAddToolBarEventHandler(object sender, _DCommandBarsFrameEvents_CustomizationAddToolBarEvent e);
    
    public class _DCommandBarsFrameEvents_CustomizationAddToolBarEvent {
        
        public CommandBar toolBar;
        
        public _DCommandBarsFrameEvents_CustomizationAddToolBarEvent(CommandBar toolBar) {
            this.toolBar = toolBar;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_CustomizationDeleteToolBarEventHandler(object sender, _DCommandBarsFrameEvents_CustomizationDeleteToolBarEvent e);
    
    public class _DCommandBarsFrameEvents_CustomizationDeleteToolBarEvent {
        
        public CommandBar toolBar;
        
        public _DCommandBarsFrameEvents_CustomizationDeleteToolBarEvent(CommandBar toolBar) {
            this.toolBar = toolBar;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_ControlNotifyEventHandler(object sender, _DCommandBarsFrameEvents_ControlNotifyEvent e);
    
    /// <summary>
    /// Only handled is read back by the frame sink.
    /// </summary>
    public class _DCommandBarsFrameEvents_ControlNotifyEvent {
        
        public CommandBarControl control;
        
        public int code;
        
        public object notifyData;
        
        public object handled;
        
        public _DCommandBarsFrameEvents_ControlNotifyEvent(CommandBarControl control, int code, object notifyData, object handled) {
            this.control = control;
            this.code = code;
            this.notifyData = notifyData;
            this.handled = handled;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_GetActiveDocumentIDEventHandler(object sender, _DCommandBarsFrameEvents_GetActiveDocumentIDEvent e);
    
    /// <summary>
    /// id is read back, so handlers answer through it.
    /// </summary>
    public class _DCommandBarsFrameEvents_GetActiveDocumentIDEvent {
        
        public int id;
        
        public _DCommandBarsFrameEvents_GetActiveDocumentIDEvent(int id) {
            this.id = id;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_MessageBarClosedEventHandler(object sender, _DCommandBarsFrameEvents_MessageBarClosedEvent e);
    
    public class _DCommandBarsFrameEvents_MessageBarClosedEvent {
        
        public MessageBar messageBar;
        
        public _DCommandBarsFrameEvents_MessageBarClosedEvent(MessageBar messageBar) {
            this.messageBar = messageBar;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_OLEStartDragEventHandler(object sender, _DCommandBarsFrameEvents_OLEStartDragEvent e);
    
    /// <summary>
    /// Both fields are written back to the ref arguments after the raise.
    /// </summary>
    public class _DCommandBarsFrameEvents_OLEStartDragEvent {
        
        public object data;
        
        public int allowedEffects;
        
        public _DCommandBarsFrameEvents_OLEStartDragEvent(object data, int allowedEffects) {
            this.data = data;
            this.allowedEffects = allowedEffects;
        }
    }
    
    public delegate void _DCommandBarsFrameEvents_OLECompleteDragEventHandler(object sender, _DCommandBarsFrameEvents_OLECompleteDragEvent e);
    
    public class _DCommandBarsFrameEvents_OLECompleteDragEvent {
        
        public int effect;
        
        public _DCommandBarsFrameEvents_OLECompleteDragEvent(int effect) {
            this.effect = effect;
        }
    }
    
    /// <summary>
    /// This is the frame counterpart of AxCommandBarsEventMulticaster. It has the same method set
    /// and the same copy-back order, but it raises on an AxCommandBarsFrame parent and uses the
    /// _DCommandBarsFrameEvents argument types.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxCommandBarsFrameEventMulticaster : XtremeCommandBars._DCommandBarsFrameEvents {
        
        /// <summary>
        /// Assigned only in the constructor and used as both the target and the sender of every
        /// raise.
        /// </summary>
        private AxCommandBarsFrame parent;
        
        public AxCommandBarsFrameEventMulticaster(AxCommandBarsFrame parent) {
            this.parent = parent;
        }
        
        public virtual void Execute(CommandBarControl control) {
            _DCommandBarsFrameEvents_ExecuteEvent e = new _DCommandBarsFrameEvents_ExecuteEvent(control);
            this.parent.RaiseOnExecute(this.parent, e);
        }
        
        /// <summary>
        /// Calls RaiseOnUpdateEvent on the frame parent, matching the name used by the command bars
        /// sink.
        /// </summary>
        public virtual void Update(CommandBarControl control) {
            _DCommandBarsFrameEvents_UpdateEvent e = new _DCommandBarsFrameEvents_UpdateEvent(control);
            this.parent.RaiseOnUpdateEvent(this.parent, e);
        }
        
        public virtual void Resize() {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnResizeEvent(this.parent, e);
        }
        
        /// <summary>
        /// The ref arguments keep their incoming values if a handler throws, because the
        /// assignments come after the raise.
        /// </summary>
        public virtual void GetClientBordersWidth(ref int left, ref int top, ref int right, ref int bottom) {
            _DCommandBarsFrameEvents_GetClientBordersWidthEvent e = new _DCommandBarsFrameEvents_GetClientBordersWidthEvent(left, top, right, bottom);
            this.parent.RaiseOnGetClientBordersWidth(this.parent, e);
            left = e.left;
            top = e.top;
            right = e.right;
            bottom = e.bottom;
        }
        
        public virtual void ControlSelected(CommandBarControl control) {
            _DCommandBarsFrameEvents_ControlSelectedEvent e = new _DCommandBarsFrameEvents_ControlSelectedEvent(control);
            this.parent.RaiseOnControlSelected(this.parent, e);
        }
        
        public virtual void InitCommandsPopup(CommandBar commandBar) {
            _DCommandBarsFrameEvents_InitCommandsPopupEvent e = new _DCommandBarsFrameEvents_InitCommandsPopupEvent(commandBar);
            this.parent.RaiseOnInitCommandsPopup(this.parent, e);
        }
        
        public virtual void ResizeClient(int left, int top, int right, int bottom) {
            _DCommandBarsFrameEvents_ResizeClientEvent e = new _DCommandBarsFrameEvents_ResizeClientEvent(left, top, right, bottom);
            this.parent.RaiseOnResizeClient(this.parent, e);
        }
        
        public virtual void SpecialColorChanged() {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnSpecialColorChanged(this.parent, e);
        }
        
        public virtual void RepositionAlignedControls(ref int left, ref int top, ref int right, ref int bottom) {
            _DCommandBarsFrameEvents_RepositionAlignedControlsEvent e = new _DCommandBarsFrameEvents_RepositionAlignedControlsEvent(left, top, right, bottom);
            this.parent.RaiseOnRepositionAlignedControls(this.parent, e);
            left = e.left;
            top = e.top;
            right = e.right;
            bottom = e.bottom;
        }
        
        /// <summary>
        /// The CustomizeOptions object passes through by reference, so handlers edit it directly.
        /// </summary>
        public virtual void Customization(CustomizeOptions options) {
            _DCommandBarsFrameEvents_CustomizationEvent e = new _DCommandBarsFrameEvents_CustomizationEvent(options);
            this.parent.RaiseOnCustomization(this.parent, e);
        }
        
        public virtual void ToolBarVisibleChanged(CommandBar toolBar) {
            _DCommandBarsFrameEvents_ToolBarVisibleChangedEvent e = new _DCommandBarsFrameEvents_ToolBarVisibleChangedEvent(toolBar);
            this.parent.RaiseOnToolBarVisibleChanged(this.parent, e);
        }
        
        public virtual void ControlRButtonUp(CommandBarControl control) {
            _DCommandBarsFrameEvents_ControlRButtonUpEvent e = new _DCommandBarsFrameEvents_ControlRButtonUpEvent(control);
            this.parent.RaiseOnControlRButtonUp(this.parent, e);
        }
        
        public virtual void CustomizationDone() {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnCustomizationDone(this.parent, e);
        }
        
        /// <summary>
        /// As in the command bars version, shift is passed by value and only keyCode is returned.
        /// </summary>
        public virtual void CommandBarKeyDown(ref int keyCode, int shift) {
            _DCommandBarsFrameEvents_CommandBarKeyDownEvent e = new _DCommandBarsFrameEvents_CommandBarKeyDownEvent(keyCode, shift);
            this.parent.RaiseOnCommandBarKeyDown(this.parent, e);
            keyCode = e.keyCode;
        }
        
        /// <summary>
        /// Neither the tool bar nor the popup is returned.
        /// </summary>
        public virtual void ToolBarContextMenu(CommandBar toolBar, CommandBar popup) {
            _DCommandBarsFrameEvents_ToolBarContextMenuEvent e = new _DCommandBarsFrameEvents_ToolBarContextMenuEvent(toolBar, popup);
            this.parent.RaiseOnToolBarContextMenu(this.parent, e);
        }
        
        public virtual void TrackingModeChanged(CommandBar commandBar, bool mode) {
            _DCommandBarsFrameEvents_TrackingModeChangedEvent e = new _DCommandBarsFrameEvents_TrackingModeChangedEvent(commandBar, mode);
            this.parent.RaiseOnTrackingModeChanged(this.parent, e);
        }
        
        public virtual void CustomizationResetToolBar(CommandBar toolBar) {
            _DCommandBarsFrameEvents_CustomizationResetToolBarEvent e = new _DCommandBarsFrameEvents_CustomizationResetToolBarEvent(toolBar);
            this.parent.RaiseOnCustomizationResetToolBar(this.parent, e);
        }
        
        public virtual void CustomizationAddToolBar(CommandBar toolBar) {
            _DCommandBarsFrameEvents_CustomizationAddToolBarEvent e = new _DCommandBarsFrameEvents_CustomizationAddToolBarEvent(toolBar);
            this.parent.RaiseOnCustomizationAddToolBar(this.parent, e);
        }
        
        public virtual void CustomizationDeleteToolBar(CommandBar toolBar) {
            _DCommandBarsFrameEvents_CustomizationDeleteToolBarEvent e = new _DCommandBarsFrameEvents_CustomizationDeleteToolBarEvent(toolBar);
            this.parent.RaiseOnCustomizationDeleteToolBar(this.parent, e);
        }
        
        /// <summary>
        /// handled returns whatever object e.handled holds after the raise, including null if a
        /// handler set it to null.
        /// </summary>
        public virtual void ControlNotify(CommandBarControl control, int code, object notifyData, ref object handled) {
            _DCommandBarsFrameEvents_ControlNotifyEvent e = new _DCommandBarsFrameEvents_ControlNotifyEvent(control, code, notifyData, handled);
            this.parent.RaiseOnControlNotify(this.parent, e);
            handled = e.handled;
        }
        
        /// <summary>
        /// For example, COM passes 0, a handler sets id to 12, and 12 is assigned to the ref
        /// argument.
        /// </summary>
        public virtual void GetActiveDocumentID(ref int id) {
            _DCommandBarsFrameEvents_GetActiveDocumentIDEvent e = new _DCommandBarsFrameEvents_GetActiveDocumentIDEvent(id);
            this.parent.RaiseOnGetActiveDocumentID(this.parent, e);
            id = e.id;
        }
        
        public virtual void CustomizationResetAll() {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnCustomizationResetAll(this.parent, e);
        }
        
        public virtual void MessageBarClosed(MessageBar messageBar) {
            _DCommandBarsFrameEvents_MessageBarClosedEvent e = new _DCommandBarsFrameEvents_MessageBarClosedEvent(messageBar);
            this.parent.RaiseOnMessageBarClosed(this.parent, e);
        }
        
        /// <summary>
        /// A replaced e.data object is handed back through the ref data argument, together with
        /// allowedEffects.
        /// </summary>
        public virtual void OLEStartDrag(ref object data, ref int allowedEffects) {
            _DCommandBarsFrameEvents_OLEStartDragEvent e = new _DCommandBarsFrameEvents_OLEStartDragEvent(data, allowedEffects);
            this.parent.RaiseOnOLEStartDrag(this.parent, e);
            data = e.data;
            allowedEffects = e.allowedEffects;
        }
        
        /// <summary>
        /// If no handler changes e.effect, COM gets its own value back.
        /// </summary>
        public virtual void OLECompleteDrag(ref int effect) {
            _DCommandBarsFrameEvents_OLECompleteDragEvent e = new _DCommandBarsFrameEvents_OLECompleteDragEvent(effect);
            this.parent.RaiseOnOLECompleteDrag(this.parent, e);
            effect = e.effect;
        }
        
        /// <summary>
        /// The last method of the frame sink, using a new EventArgs per call as the command bars
        /// sink does.
        /// </summary>
        public virtual void ReCreated() {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnReCreated(this.parent, e);
        }
    }
    
    /// <summary>
    /// This is the sink type for the image manager wrapper. It keeps its parent like the other two
    /// sinks, and with ClassInterfaceType.None it exposes only _DImageManagerEvents to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxImageManagerEventMulticaster : XtremeCommandBars._DImageManagerEvents {
        
        private AxImageManager parent;
        
        public AxImageManagerEventMulticaster(AxImageManager parent) {
            this.parent = parent;
        }
    }
    
}
