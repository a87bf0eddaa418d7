/*
 * Defines argument objects and handler delegate types for wrapper events of the
 * XtremeSuiteControls controls. Each class is a plain holder whose constructor copies every
 * parameter into the public field of the same name, with no checks or conversions, so null
 * references and any numeric value pass through unchanged. Because the fields are public and
 * writable, a handler works on the very instance it receives, and code that built it and kept the
 * reference can read the fields after the delegate returns. The delegates return void and take an
 * object sender plus one of these classes, so results travel only through fields.
 */
namespace AxXtremeSuiteControls
{
    using System;
    using System.Runtime.InteropServices;

    // Event objects of the wrappers: each holds the arguments of one control event. Fields the
    // control passes by reference are copied back to it after the handlers have run.

    public class _DDateTimePickerEvents_KeyDownEvent
    {
        /// <summary>
        /// Held as a 16-bit short exactly as passed; the constructor does no mapping to
        /// System.Windows.Forms.Keys, so a handler comparing against that enum must convert the
        /// value itself.
        /// </summary>
        public short keyCode;
        /// <summary>
        /// Stored as one short as given; nothing here splits it into separate flags, so a handler
        /// must test it itself.
        /// </summary>
        public short shift;

        /// <summary>
        /// Both arguments are required because there is no parameterless constructor; they are
        /// assigned in parameter order with no validation.
        /// </summary>
        public _DDateTimePickerEvents_KeyDownEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    /// Mouse argument shape reused below for several controls: button and shift as short, x and y
    /// as int, in the same order as the constructor parameters.
    /// </summary>
    public class _DTabControlPageEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        /// <summary>
        /// Coordinates are int while button and shift are short, so a caller must pass values of
        /// matching width; no unit or origin conversion is done here.
        /// </summary>
        public int x;
        public int y;

        /// <summary>
        /// Copies the four values straight into the fields; a later handler that changes x or y
        /// changes them on this shared instance.
        /// </summary>
        public _DTabControlPageEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Same layout as the MouseDown class above but a separate type, so a handler written for one
    /// cannot be attached through the other's delegate.
    /// </summary>
    public class _DTabControlPageEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DTabControlPageEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Drag-over arguments: seven fields, which is the drag-drop shape below plus a trailing state
    /// field.
    /// </summary>
    public class _DTabControlPageEvents_OLEDragOverEvent
    {
        /// <summary>
        /// A reference to the dragged data object as passed; the constructor does not check for
        /// null, so a handler should before calling members on it.
        /// </summary>
        public XtremeSuiteControls.DataObject data;
        /// <summary>
        /// Public and writable, so a handler can assign a new value on the shared instance; this
        /// class gives the number no meaning of its own.
        /// </summary>
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;
        /// <summary>
        /// The one field this drag-over class has beyond the drag-drop class; stored as given
        /// without interpretation.
        /// </summary>
        public short state;

        /// <summary>
        /// Parameter order is data, effect, button, shift, x, y, state; swapping two short
        /// arguments such as button and shift would still compile, so call sites must keep this
        /// order.
        /// </summary>
        public _DTabControlPageEvents_OLEDragOverEvent(XtremeSuiteControls.DataObject data, int effect, short button, short shift, int x, int y, short state)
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

    /// <summary>
    /// Drag-drop arguments: the drag-over shape without the state field.
    /// </summary>
    public class _DTabControlPageEvents_OLEDragDropEvent
    {
        public XtremeSuiteControls.DataObject data;
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;

        /// <summary>
        /// Six values copied straight into fields; effect stays writable for handlers.
        /// </summary>
        public _DTabControlPageEvents_OLEDragDropEvent(XtremeSuiteControls.DataObject data, int effect, short button, short shift, int x, int y)
        {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Single-field holder for the clicked popup item; no lookup or validation happens here.
    /// </summary>
    public class _DPopupControlEvents_ItemClickEvent
    {
        public XtremeSuiteControls.PopupControlItem item;

        public _DPopupControlEvents_ItemClickEvent(XtremeSuiteControls.PopupControlItem item)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Both fields are typed object, so a handler must cast uRL before using it as text, and a null
    /// argument stays null.
    /// </summary>
    public class _DWebBrowserEvents_DocumentCompleteEvent
    {
        public object pDisp;
        public object uRL;

        /// <summary>
        /// Stores the two references as passed, in order pDisp then uRL.
        /// </summary>
        public _DWebBrowserEvents_DocumentCompleteEvent(object pDisp, object uRL)
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
        }
    }

    /// <summary>
    /// Same two-field shape as the document-complete class but a distinct type with its own
    /// handlers.
    /// </summary>
    public class _DWebBrowserEvents_NavigateComplete2Event
    {
        public object pDisp;
        public object uRL;

        public _DWebBrowserEvents_NavigateComplete2Event(object pDisp, object uRL)
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
        }
    }

    /// <summary>
    /// Navigation arguments: six object fields and a bool cancel, the only field not typed object.
    /// </summary>
    public class _DWebBrowserEvents_BeforeNavigate2Event
    {
        public object pDisp;
        public object uRL;
        public object flags;
        public object targetFrameName;
        /// <summary>
        /// Typed object like the other values here, so a handler has to cast it to whatever type
        /// the caller put in before reading its contents.
        /// </summary>
        public object postData;
        public object headers;
        /// <summary>
        /// Starts with whatever value the caller passes, not a default of false; a handler that
        /// sets it changes only this instance.
        /// </summary>
        public bool cancel;

        /// <summary>
        /// Seven values copied in parameter order; nothing is converted, so boxed values stay
        /// boxed.
        /// </summary>
        public _DWebBrowserEvents_BeforeNavigate2Event(object pDisp, object uRL, object flags, object targetFrameName, object postData, object headers, bool cancel)
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
            this.flags = flags;
            this.targetFrameName = targetFrameName;
            this.postData = postData;
            this.headers = headers;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// One string field; null is kept as null, so a handler should check it before calling string
    /// members.
    /// </summary>
    public class _DWebBrowserEvents_StatusTextChangeEvent
    {
        public string text;

        public _DWebBrowserEvents_StatusTextChangeEvent(string text)
        {
            this.text = text;
        }
    }

    /// <summary>
    /// No relation between the two values is enforced; progress may exceed progressMax or be
    /// negative. A handler computing a percentage must guard against a zero maximum: progress 50
    /// with progressMax 200 gives 50 * 100 / 200 = 25, while progressMax 0 throws
    /// DivideByZeroException in integer division.
    /// </summary>
    public class _DWebBrowserEvents_ProgressChangeEvent
    {
        public int progress;
        public int progressMax;

        /// <summary>
        /// Both ints stored as passed, in order progress then progressMax.
        /// </summary>
        public _DWebBrowserEvents_ProgressChangeEvent(int progress, int progressMax)
        {
            this.progress = progress;
            this.progressMax = progressMax;
        }
    }

    /// <summary>
    /// Same single string shape as the status-text class, but a separate type.
    /// </summary>
    public class _DWebBrowserEvents_TitleChangeEvent
    {
        public string text;

        public _DWebBrowserEvents_TitleChangeEvent(string text)
        {
            this.text = text;
        }
    }

    /// <summary>
    /// A command number and a flag, stored as given; this class attaches no meaning to particular
    /// command values.
    /// </summary>
    public class _DWebBrowserEvents_CommandStateChangeEvent
    {
        public int command;
        public bool enable;

        /// <summary>
        /// Assigns command then enable without range checks.
        /// </summary>
        public _DWebBrowserEvents_CommandStateChangeEvent(int command, bool enable)
        {
            this.command = command;
            this.enable = enable;
        }
    }

    /// <summary>
    /// Holds one property name string; null passes through unchanged.
    /// </summary>
    public class _DWebBrowserEvents_PropertyChangeEvent
    {
        public string szProperty;

        public _DWebBrowserEvents_PropertyChangeEvent(string szProperty)
        {
            this.szProperty = szProperty;
        }
    }

    /// <summary>
    /// A writable object reference and a writable cancel flag, both taken from the caller's
    /// arguments.
    /// </summary>
    public class _DWebBrowserEvents_NewWindow2Event
    {
        public object ppDisp;
        public bool cancel;

        /// <summary>
        /// Both values copied as passed; a handler may replace ppDisp or flip cancel on this
        /// instance.
        /// </summary>
        public _DWebBrowserEvents_NewWindow2Event(object ppDisp, bool cancel)
        {
            this.ppDisp = ppDisp;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Error arguments: four object fields plus a writable cancel flag.
    /// </summary>
    public class _DWebBrowserEvents_NavigateErrorEvent
    {
        public object pDisp;
        public object uRL;
        public object frame;
        /// <summary>
        /// Typed object, so a numeric status arrives boxed; unboxing needs the exact stored type,
        /// for example (int) works on a boxed int while (long) on the same value throws
        /// InvalidCastException.
        /// </summary>
        public object statusCode;
        public bool cancel;

        /// <summary>
        /// Five values copied in order pDisp, uRL, frame, statusCode, cancel.
        /// </summary>
        public _DWebBrowserEvents_NavigateErrorEvent(object pDisp, object uRL, object frame, object statusCode, bool cancel)
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
            this.frame = frame;
            this.statusCode = statusCode;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// One bool copied from the constructor argument.
    /// </summary>
    public class _DWebBrowserEvents_WindowSetResizableEvent
    {
        public bool resizable;

        public _DWebBrowserEvents_WindowSetResizableEvent(bool resizable)
        {
            this.resizable = resizable;
        }
    }

    /// <summary>
    /// Left, top, width and height each get a separate single-int class below rather than one
    /// shared rectangle type, so each has its own handlers.
    /// </summary>
    public class _DWebBrowserEvents_WindowSetLeftEvent
    {
        public int left;

        /// <summary>
        /// Stores the value as given; negative numbers are not rejected.
        /// </summary>
        public _DWebBrowserEvents_WindowSetLeftEvent(int left)
        {
            this.left = left;
        }
    }

    public class _DWebBrowserEvents_WindowSetTopEvent
    {
        public int top;

        /// <summary>
        /// Assigns top unchanged; no bounds are applied.
        /// </summary>
        public _DWebBrowserEvents_WindowSetTopEvent(int top)
        {
            this.top = top;
        }
    }

    public class _DWebBrowserEvents_WindowSetWidthEvent
    {
        public int width;

        /// <summary>
        /// No lower bound is applied, so zero or negative widths are kept as given.
        /// </summary>
        public _DWebBrowserEvents_WindowSetWidthEvent(int width)
        {
            this.width = width;
        }
    }

    public class _DWebBrowserEvents_WindowSetHeightEvent
    {
        public int height;

        /// <summary>
        /// Copied unchanged, like the width class above.
        /// </summary>
        public _DWebBrowserEvents_WindowSetHeightEvent(int height)
        {
            this.height = height;
        }
    }

    /// <summary>
    /// Two bools: one describing the window and a writable cancel, both initialised from the
    /// caller.
    /// </summary>
    public class _DWebBrowserEvents_WindowClosingEvent
    {
        public bool isChildWindow;
        public bool cancel;

        /// <summary>
        /// Assigns isChildWindow then cancel with no defaults.
        /// </summary>
        public _DWebBrowserEvents_WindowClosingEvent(bool isChildWindow, bool cancel)
        {
            this.isChildWindow = isChildWindow;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// One int stored as given; this class does not decode it.
    /// </summary>
    public class _DWebBrowserEvents_SetSecureLockIconEvent
    {
        public int secureLockIcon;

        public _DWebBrowserEvents_SetSecureLockIconEvent(int secureLockIcon)
        {
            this.secureLockIcon = secureLockIcon;
        }
    }

    /// <summary>
    /// Tray-icon mouse arguments with the shared mouse shape; declaring MouseUp before MouseDown
    /// has no effect on behaviour.
    /// </summary>
    public class _DTrayIconEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        /// <summary>
        /// Four values copied in the shared order button, shift, x, y.
        /// </summary>
        public _DTrayIconEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Same shape as the tray-icon MouseUp class, kept as its own type.
    /// </summary>
    public class _DTrayIconEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DTrayIconEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// First of six group-box argument classes: three mouse classes with the shared mouse shape and
    /// three key classes.
    /// </summary>
    public class _DGroupBoxEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DGroupBoxEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Move arguments share the down and up layout; button is stored as passed whatever its value.
    /// </summary>
    public class _DGroupBoxEvents_MouseMoveEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DGroupBoxEvents_MouseMoveEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DGroupBoxEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DGroupBoxEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Key down and key up carry keyCode and shift, while key press below carries only keyAscii.
    /// </summary>
    public class _DGroupBoxEvents_KeyDownEvent
    {
        public short keyCode;
        public short shift;

        public _DGroupBoxEvents_KeyDownEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    /// A short rather than a char, so a handler wanting a character must convert, for example
    /// (char)65 gives 'A'.
    /// </summary>
    public class _DGroupBoxEvents_KeyPressEvent
    {
        public short keyAscii;

        /// <summary>
        /// Stores the single value as given; it is writable like every field here.
        /// </summary>
        public _DGroupBoxEvents_KeyPressEvent(short keyAscii)
        {
            this.keyAscii = keyAscii;
        }
    }

    public class _DGroupBoxEvents_KeyUpEvent
    {
        public short keyCode;
        public short shift;

        public _DGroupBoxEvents_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    /// Color-picker arguments repeat the group-box set: three mouse classes, then key down, key
    /// press and key up.
    /// </summary>
    public class _DColorPickerEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DColorPickerEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DColorPickerEvents_MouseMoveEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DColorPickerEvents_MouseMoveEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DColorPickerEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DColorPickerEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DColorPickerEvents_KeyDownEvent
    {
        public short keyCode;
        public short shift;

        public _DColorPickerEvents_KeyDownEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    /// Same single-short shape as the group-box key-press class.
    /// </summary>
    public class _DColorPickerEvents_KeyPressEvent
    {
        public short keyAscii;

        public _DColorPickerEvents_KeyPressEvent(short keyAscii)
        {
            this.keyAscii = keyAscii;
        }
    }

    public class _DColorPickerEvents_KeyUpEvent
    {
        public short keyCode;
        public short shift;

        public _DColorPickerEvents_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    /// Radio-button arguments: the mouse and key sets as for the group box, plus drag-over and
    /// drag-drop classes.
    /// </summary>
    public class _DRadioButtonEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DRadioButtonEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DRadioButtonEvents_MouseMoveEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DRadioButtonEvents_MouseMoveEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DRadioButtonEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DRadioButtonEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DRadioButtonEvents_KeyDownEvent
    {
        public short keyCode;
        public short shift;

        public _DRadioButtonEvents_KeyDownEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public class _DRadioButtonEvents_KeyPressEvent
    {
        public short keyAscii;

        public _DRadioButtonEvents_KeyPressEvent(short keyAscii)
        {
            this.keyAscii = keyAscii;
        }
    }

    public class _DRadioButtonEvents_KeyUpEvent
    {
        public short keyCode;
        public short shift;

        public _DRadioButtonEvents_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    /// Same seven-field drag-over layout as the tab-page class, including the trailing state.
    /// </summary>
    public class _DRadioButtonEvents_OLEDragOverEvent
    {
        public XtremeSuiteControls.DataObject data;
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;
        public short state;

        public _DRadioButtonEvents_OLEDragOverEvent(XtremeSuiteControls.DataObject data, int effect, short button, short shift, int x, int y, short state)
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

    /// <summary>
    /// Drag-drop layout without state, matching the tab-page drag-drop class.
    /// </summary>
    public class _DRadioButtonEvents_OLEDragDropEvent
    {
        public XtremeSuiteControls.DataObject data;
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DRadioButtonEvents_OLEDragDropEvent(XtremeSuiteControls.DataObject data, int effect, short button, short shift, int x, int y)
        {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// One reference to the newly selected item, stored without checks.
    /// </summary>
    public class _DTabControlEvents_SelectedChangedEvent
    {
        public XtremeSuiteControls.TabControlItem item;

        public _DTabControlEvents_SelectedChangedEvent(XtremeSuiteControls.TabControlItem item)
        {
            this.item = item;
        }
    }

    public class _DTabControlEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DTabControlEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Here button is an XTPTabNavigateButton, not the short used by the mouse classes; the shared
    /// name does not mean a shared type.
    /// </summary>
    public class _DTabControlEvents_NavigateButtonClickEvent
    {
        public XtremeSuiteControls.XTPTabNavigateButton button;

        public _DTabControlEvents_NavigateButtonClickEvent(XtremeSuiteControls.XTPTabNavigateButton button)
        {
            this.button = button;
        }
    }

    public class _DTabControlEvents_MouseMoveEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DTabControlEvents_MouseMoveEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// The clicked item plus a writable cancel flag initialised from the caller's argument.
    /// </summary>
    public class _DTabControlEvents_BeforeItemClickEvent
    {
        public XtremeSuiteControls.TabControlItem item;
        public bool cancel;

        /// <summary>
        /// Assigns item then cancel; no default applies to cancel.
        /// </summary>
        public _DTabControlEvents_BeforeItemClickEvent(XtremeSuiteControls.TabControlItem item, bool cancel)
        {
            this.item = item;
            this.cancel = cancel;
        }
    }

    /// <summary>
    /// Tab-control drag-over arguments with the same seven-field layout as the other drag-over
    /// classes.
    /// </summary>
    public class _DTabControlEvents_OLEDragOverEvent
    {
        public XtremeSuiteControls.DataObject data;
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;
        public short state;

        public _DTabControlEvents_OLEDragOverEvent(XtremeSuiteControls.DataObject data, int effect, short button, short shift, int x, int y, short state)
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

    /// <summary>
    /// Tab-control drag-drop arguments, six fields, no state.
    /// </summary>
    public class _DTabControlEvents_OLEDragDropEvent
    {
        public XtremeSuiteControls.DataObject data;
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DTabControlEvents_OLEDragDropEvent(XtremeSuiteControls.DataObject data, int effect, short button, short shift, int x, int y)
        {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Single-item holder; the reference is stored as passed.
    /// </summary>
    public class _DTabControlEvents_ItemOrderChangedEvent
    {
        public XtremeSuiteControls.TabControlItem item;

        public _DTabControlEvents_ItemOrderChangedEvent(XtremeSuiteControls.TabControlItem item)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Same single-item shape as the order-changed class, as a separate type.
    /// </summary>
    public class _DTabControlEvents_ItemDblClickEvent
    {
        public XtremeSuiteControls.TabControlItem item;

        public _DTabControlEvents_ItemDblClickEvent(XtremeSuiteControls.TabControlItem item)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Tag-cloud arguments: this and the next two classes each hold one tag reference stored
    /// without checks.
    /// </summary>
    public class _DTagCloudEvents_RClickEvent
    {
        public XtremeSuiteControls.TagCloudTag tag;

        public _DTagCloudEvents_RClickEvent(XtremeSuiteControls.TagCloudTag tag)
        {
            this.tag = tag;
        }
    }

    public class _DTagCloudEvents_DoubleClickEvent
    {
        public XtremeSuiteControls.TagCloudTag tag;

        public _DTagCloudEvents_DoubleClickEvent(XtremeSuiteControls.TagCloudTag tag)
        {
            this.tag = tag;
        }
    }

    public class _DTagCloudEvents_SelectionChangedEvent
    {
        public XtremeSuiteControls.TagCloudTag tag;

        public _DTagCloudEvents_SelectionChangedEvent(XtremeSuiteControls.TagCloudTag tag)
        {
            this.tag = tag;
        }
    }

    /// <summary>
    /// Label arguments: three classes with the shared mouse shape.
    /// </summary>
    public class _DLabelEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DLabelEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DLabelEvents_MouseMoveEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DLabelEvents_MouseMoveEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DLabelEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DLabelEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Tree-view key-up arguments: keyCode and shift as shorts, stored as given.
    /// </summary>
    public class _DTreeViewEvents_KeyUpEvent
    {
        public short keyCode;
        public short shift;

        public _DTreeViewEvents_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public class _DTreeViewEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DTreeViewEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DTreeViewEvents_MouseMoveEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DTreeViewEvents_MouseMoveEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class _DTreeViewEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DTreeViewEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Holds the node reference passed in; the constructor does not check it for null.
    /// </summary>
    public class _DTreeViewEvents_NodeCheckEvent
    {
        public XtremeSuiteControls.TreeViewNode node;

        public _DTreeViewEvents_NodeCheckEvent(XtremeSuiteControls.TreeViewNode node)
        {
            this.node = node;
        }
    }

    /// <summary>
    /// Same single-node shape as the check class, as its own type.
    /// </summary>
    public class _DTreeViewEvents_NodeClickEvent
    {
        public XtremeSuiteControls.TreeViewNode node;

        public _DTreeViewEvents_NodeClickEvent(XtremeSuiteControls.TreeViewNode node)
        {
            this.node = node;
        }
    }

    /// <summary>
    /// The only field is effect, with no data or position, unlike the drag-over and drag-drop
    /// classes.
    /// </summary>
    public class _DTreeViewEvents_OLECompleteDragEvent
    {
        public int effect;

        public _DTreeViewEvents_OLECompleteDragEvent(int effect)
        {
            this.effect = effect;
        }
    }

    /// <summary>
    /// Tree-view drag-drop arguments, six fields in the shared order.
    /// </summary>
    public class _DTreeViewEvents_OLEDragDropEvent
    {
        public XtremeSuiteControls.DataObject data;
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DTreeViewEvents_OLEDragDropEvent(XtremeSuiteControls.DataObject data, int effect, short button, short shift, int x, int y)
        {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Tree-view drag-over arguments, including the trailing state field.
    /// </summary>
    public class _DTreeViewEvents_OLEDragOverEvent
    {
        public XtremeSuiteControls.DataObject data;
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;
        public short state;

        public _DTreeViewEvents_OLEDragOverEvent(XtremeSuiteControls.DataObject data, int effect, short button, short shift, int x, int y, short state)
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

    /// <summary>
    /// Both fields are writable, so a handler can change effect or defaultCursors on the shared
    /// instance.
    /// </summary>
    public class _DTreeViewEvents_OLEGiveFeedbackEvent
    {
        public int effect;
        public bool defaultCursors;

        /// <summary>
        /// Copies effect then defaultCursors unchanged.
        /// </summary>
        public _DTreeViewEvents_OLEGiveFeedbackEvent(int effect, bool defaultCursors)
        {
            this.effect = effect;
            this.defaultCursors = defaultCursors;
        }
    }

    /// <summary>
    /// A data object and a short format value; the format number is stored without interpretation.
    /// </summary>
    public class _DTreeViewEvents_OLESetDataEvent
    {
        public XtremeSuiteControls.DataObject data;
        public short dataFormat;

        public _DTreeViewEvents_OLESetDataEvent(XtremeSuiteControls.DataObject data, short dataFormat)
        {
            this.data = data;
            this.dataFormat = dataFormat;
        }
    }

    /// <summary>
    /// A data object and an int of allowed effects, both taken from the constructor arguments.
    /// </summary>
    public class _DTreeViewEvents_OLEStartDragEvent
    {
        public XtremeSuiteControls.DataObject data;
        public int allowedEffects;

        /// <summary>
        /// Assigns data then allowedEffects; neither is validated.
        /// </summary>
        public _DTreeViewEvents_OLEStartDragEvent(XtremeSuiteControls.DataObject data, int allowedEffects)
        {
            this.data = data;
            this.allowedEffects = allowedEffects;
        }
    }

    /// <summary>
    /// Handler types: each returns void and takes an object sender and the matching argument class
    /// as e, so handlers report back only by writing e's fields.
    /// </summary>
    public delegate void _DDateTimePickerEvents_KeyDownEventHandler(object sender, _DDateTimePickerEvents_KeyDownEvent e);
    public delegate void _DTabControlPageEvents_MouseDownEventHandler(object sender, _DTabControlPageEvents_MouseDownEvent e);
    public delegate void _DTabControlPageEvents_MouseUpEventHandler(object sender, _DTabControlPageEvents_MouseUpEvent e);
    /// <summary>
    /// Handlers of this type receive the drag-over arguments and may write effect on the shared
    /// instance.
    /// </summary>
    public delegate void _DTabControlPageEvents_OLEDragOverEventHandler(object sender, _DTabControlPageEvents_OLEDragOverEvent e);
    public delegate void _DTabControlPageEvents_OLEDragDropEventHandler(object sender, _DTabControlPageEvents_OLEDragDropEvent e);
    public delegate void _DPopupControlEvents_ItemClickEventHandler(object sender, _DPopupControlEvents_ItemClickEvent e);
    public delegate void _DTrayIconEvents_MouseUpEventHandler(object sender, _DTrayIconEvents_MouseUpEvent e);
    public delegate void _DTrayIconEvents_MouseDownEventHandler(object sender, _DTrayIconEvents_MouseDownEvent e);
    public delegate void _DGroupBoxEvents_MouseDownEventHandler(object sender, _DGroupBoxEvents_MouseDownEvent e);
    public delegate void _DGroupBoxEvents_MouseMoveEventHandler(object sender, _DGroupBoxEvents_MouseMoveEvent e);
    public delegate void _DGroupBoxEvents_MouseUpEventHandler(object sender, _DGroupBoxEvents_MouseUpEvent e);
    public delegate void _DGroupBoxEvents_KeyDownEventHandler(object sender, _DGroupBoxEvents_KeyDownEvent e);
    public delegate void _DGroupBoxEvents_KeyPressEventHandler(object sender, _DGroupBoxEvents_KeyPressEvent e);
    public delegate void _DGroupBoxEvents_KeyUpEventHandler(object sender, _DGroupBoxEvents_KeyUpEvent e);
    public delegate void _DColorPickerEvents_MouseDownEventHandler(object sender, _DColorPickerEvents_MouseDownEvent e);
    public delegate void _DColorPickerEvents_MouseMoveEventHandler(object sender, _DColorPickerEvents_MouseMoveEvent e);
    public delegate void _DColorPickerEvents_MouseUpEventHandler(object sender, _DColorPickerEvents_MouseUpEvent e);
    public delegate void _DColorPickerEvents_KeyDownEventHandler(object sender, _DColorPickerEvents_KeyDownEvent e);
    public delegate void _DColorPickerEvents_KeyPressEventHandler(object sender, _DColorPickerEvents_KeyPressEvent e);
    public delegate void _DColorPickerEvents_KeyUpEventHandler(object sender, _DColorPickerEvents_KeyUpEvent e);
    public delegate void _DRadioButtonEvents_MouseDownEventHandler(object sender, _DRadioButtonEvents_MouseDownEvent e);
    public delegate void _DRadioButtonEvents_MouseMoveEventHandler(object sender, _DRadioButtonEvents_MouseMoveEvent e);
    public delegate void _DRadioButtonEvents_MouseUpEventHandler(object sender, _DRadioButtonEvents_MouseUpEvent e);
    public delegate void _DRadioButtonEvents_KeyDownEventHandler(object sender, _DRadioButtonEvents_KeyDownEvent e);
    public delegate void _DRadioButtonEvents_KeyPressEventHandler(object sender, _DRadioButtonEvents_KeyPressEvent e);
    public delegate void _DRadioButtonEvents_KeyUpEventHandler(object sender, _DRadioButtonEvents_KeyUpEvent e);
    public delegate void _DRadioButtonEvents_OLEDragOverEventHandler(object sender, _DRadioButtonEvents_OLEDragOverEvent e);
    public delegate void _DRadioButtonEvents_OLEDragDropEventHandler(object sender, _DRadioButtonEvents_OLEDragDropEvent e);
    /// <summary>
    /// Tab-control handler types, one per tab-control argument class above.
    /// </summary>
    public delegate void _DTabControlEvents_SelectedChangedEventHandler(object sender, _DTabControlEvents_SelectedChangedEvent e);
    public delegate void _DTabControlEvents_MouseUpEventHandler(object sender, _DTabControlEvents_MouseUpEvent e);
    public delegate void _DTabControlEvents_NavigateButtonClickEventHandler(object sender, _DTabControlEvents_NavigateButtonClickEvent e);
    public delegate void _DTabControlEvents_MouseMoveEventHandler(object sender, _DTabControlEvents_MouseMoveEvent e);
    /// <summary>
    /// If several handlers are attached and invoked with one argument instance, each later handler
    /// sees cancel as earlier ones left it, since a multicast delegate passes the same e to each.
    /// </summary>
    public delegate void _DTabControlEvents_BeforeItemClickEventHandler(object sender, _DTabControlEvents_BeforeItemClickEvent e);
    public delegate void _DTabControlEvents_OLEDragOverEventHandler(object sender, _DTabControlEvents_OLEDragOverEvent e);
    public delegate void _DTabControlEvents_OLEDragDropEventHandler(object sender, _DTabControlEvents_OLEDragDropEvent e);
    public delegate void _DTabControlEvents_ItemOrderChangedEventHandler(object sender, _DTabControlEvents_ItemOrderChangedEvent e);
    public delegate void _DTabControlEvents_ItemDblClickEventHandler(object sender, _DTabControlEvents_ItemDblClickEvent e);
    /// <summary>
    /// Tag-cloud handler types, one per tag-cloud argument class.
    /// </summary>
    public delegate void _DTagCloudEvents_RClickEventHandler(object sender, _DTagCloudEvents_RClickEvent e);
    public delegate void _DTagCloudEvents_DoubleClickEventHandler(object sender, _DTagCloudEvents_DoubleClickEvent e);
    public delegate void _DTagCloudEvents_SelectionChangedEventHandler(object sender, _DTagCloudEvents_SelectionChangedEvent e);
    /// <summary>
    /// Label mouse handler types; each takes its own label argument class.
    /// </summary>
    public delegate void _DLabelEvents_MouseDownEventHandler(object sender, _DLabelEvents_MouseDownEvent e);
    public delegate void _DLabelEvents_MouseMoveEventHandler(object sender, _DLabelEvents_MouseMoveEvent e);
    public delegate void _DLabelEvents_MouseUpEventHandler(object sender, _DLabelEvents_MouseUpEvent e);
}
