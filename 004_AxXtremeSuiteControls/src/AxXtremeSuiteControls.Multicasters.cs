/*
 * Turns COM event calls from the XtremeSuiteControls controls into .NET events on their Ax wrapper
 * classes, with one sink class per wrapper. Each sink keeps the wrapper it was built with. When
 * the control calls an interface method, the sink packs the arguments into an event object and
 * hands it to the wrapper's matching Raise method, with the wrapper as sender. Methods with ref
 * parameters read the event object's fields back only after that Raise call returns, so values set
 * by handlers reach the control, while plain parameters are never copied back. Apart from that
 * wrapper reference the sinks hold no state, and the only ordering they need is construction
 * before any event arrives.
 */
namespace AxXtremeSuiteControls
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event sink of AxDateTimePicker. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxDateTimePickerEventMulticaster : XtremeSuiteControls._DDateTimePickerEvents
    {
        /// <summary>
        /// The wrapper that receives every event from this sink. It is assigned only in the
        /// constructor, and each event method dereferences it without a null check, so a sink built
        /// with null throws a NullReferenceException on its first event.
        /// </summary>
        private AxDateTimePicker parent;

        /// <summary>
        /// Has to run before the control calls any event method, since every method forwards
        /// through the parent stored here.
        /// </summary>
        public AxDateTimePickerEventMulticaster(AxDateTimePicker parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Events without data get a fresh EventArgs on each call rather than a shared instance.
        /// The wrapper, not this sink, is passed as sender, so handlers see the control wrapper as
        /// the source.
        /// </summary>
        public virtual void Change()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnChange(parent, e);
        }

        public virtual void DropDown()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDropDown(parent, e);
        }

        public virtual void CloseUp()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnCloseUp(parent, e);
        }

        /// <summary>
        /// keyCode is ref so a handler's change can reach the control. shift is passed by value, so
        /// any change made to it on the event object is dropped.
        /// </summary>
        public virtual void KeyDown(ref short keyCode, short shift)
        {
            _DDateTimePickerEvents_KeyDownEvent e = new _DDateTimePickerEvents_KeyDownEvent(keyCode, shift);
            // The raise has to finish before the copy below, because the copy reads whatever
            // handlers left in e.keyCode.
            parent.RaiseOnKeyDownEvent(parent, e);
            // For example, the control passes keyCode 65. If a handler sets e.keyCode to 0, the
            // control sees 0 after this returns. If no handler touches it, whatever e.keyCode held
            // after construction is what goes back.
            keyCode = e.keyCode;
        }

        public virtual void DblClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDblClick(parent, e);
        }

        /// <summary>
        /// ReCreated carries no data. Every sink in this file except those for the tray icon, tag
        /// cloud and taskbar manager forwards it in this same way.
        /// </summary>
        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxFormExtender. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxFormExtenderEventMulticaster : XtremeSuiteControls._DFormExtenderEvents
    {
        /// <summary>
        /// Same single-wrapper reference as the other sinks. Only ReCreated is forwarded through
        /// it.
        /// </summary>
        private AxFormExtender parent;

        public AxFormExtenderEventMulticaster(AxFormExtender parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The only event this sink defines, so a form extender wrapper gets no other notifications
        /// from this class.
        /// </summary>
        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxTabControlPage. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxTabControlPageEventMulticaster : XtremeSuiteControls._DTabControlPageEvents
    {
        /// <summary>
        /// Tab page wrapper that receives mouse, drag and ReCreated events from this sink.
        /// </summary>
        private AxTabControlPage parent;

        public AxTabControlPageEventMulticaster(AxTabControlPage parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// button, shift, x and y are all by value, so this is a notification only, and nothing
        /// written to e returns to the control.
        /// </summary>
        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            _DTabControlPageEvents_MouseDownEvent e = new _DTabControlPageEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }

        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DTabControlPageEvents_MouseUpEvent e = new _DTabControlPageEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }

        /// <summary>
        /// effect is the only ref parameter here. data, button, shift, x, y and state go one way
        /// into the event object.
        /// </summary>
        public virtual void OLEDragOver(XtremeSuiteControls.DataObject data, ref int effect, short button, short shift, int x, int y, short state)
        {
            _DTabControlPageEvents_OLEDragOverEvent e = new _DTabControlPageEvents_OLEDragOverEvent(data, effect, button, shift, x, y, state);
            parent.RaiseOnOLEDragOver(parent, e);
            // For example, effect arrives as 1 and a handler sets e.effect to 0, so the control
            // receives 0. Without a handler change, the value e.effect held after construction is
            // returned.
            effect = e.effect;
        }

        /// <summary>
        /// Same shape as OLEDragOver but without the state argument. Again only effect is written
        /// back, after the raise.
        /// </summary>
        public virtual void OLEDragDrop(XtremeSuiteControls.DataObject data, ref int effect, short button, short shift, int x, int y)
        {
            _DTabControlPageEvents_OLEDragDropEvent e = new _DTabControlPageEvents_OLEDragDropEvent(data, effect, button, shift, x, y);
            parent.RaiseOnOLEDragDrop(parent, e);
            effect = e.effect;
        }

        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxPopupControl. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxPopupControlEventMulticaster : XtremeSuiteControls._DPopupControlEvents
    {
        /// <summary>
        /// Popup wrapper that receives state, item click and ReCreated events.
        /// </summary>
        private AxPopupControl parent;

        public AxPopupControlEventMulticaster(AxPopupControl parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// No arguments come from the control, so a new EventArgs is the whole payload.
        /// </summary>
        public virtual void StateChanged()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnStateChanged(parent, e);
        }

        /// <summary>
        /// The clicked item is passed by value, so there is no copy-back step, and a handler cannot
        /// change which item the control holds.
        /// </summary>
        public virtual void ItemClick(XtremeSuiteControls.PopupControlItem item)
        {
            _DPopupControlEvents_ItemClickEvent e = new _DPopupControlEvents_ItemClickEvent(item);
            parent.RaiseOnItemClick(parent, e);
        }

        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxWebBrowser. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxWebBrowserEventMulticaster : XtremeSuiteControls._DWebBrowserEvents
    {
        /// <summary>
        /// Browser wrapper. This sink forwards the largest set of events in the file, several of
        /// them with ref arguments that handlers can change.
        /// </summary>
        private AxWebBrowser parent;

        public AxWebBrowserEventMulticaster(AxWebBrowser parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// DownloadComplete and DownloadBegin carry no data, so both are forwarded with a plain
        /// EventArgs.
        /// </summary>
        public virtual void DownloadComplete()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDownloadComplete(parent, e);
        }

        /// <summary>
        /// pDisp is by value and uRL is by ref. Only uRL is copied back once the raise returns.
        /// </summary>
        public virtual void DocumentComplete(object pDisp, ref object uRL)
        {
            _DWebBrowserEvents_DocumentCompleteEvent e = new _DWebBrowserEvents_DocumentCompleteEvent(pDisp, uRL);
            parent.RaiseOnDocumentComplete(parent, e);
            // The write-back happens unconditionally, so the control always receives e.uRL, even
            // when no handler changed it.
            uRL = e.uRL;
        }

        /// <summary>
        /// Same in/out split as DocumentComplete: pDisp goes in only, and uRL is read back after
        /// the raise.
        /// </summary>
        public virtual void NavigateComplete2(object pDisp, ref object uRL)
        {
            _DWebBrowserEvents_NavigateComplete2Event e = new _DWebBrowserEvents_NavigateComplete2Event(pDisp, uRL);
            parent.RaiseOnNavigateComplete2(parent, e);
            uRL = e.uRL;
        }

        /// <summary>
        /// Six of the seven parameters are ref. Every one except pDisp is written back from the
        /// event object after the raise, in the order the parameters are listed.
        /// </summary>
        public virtual void BeforeNavigate2(object pDisp, ref object uRL, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel)
        {
            // The event object is built from the current values of all seven inputs, including the
            // incoming cancel flag, so handlers can see what the control sent.
            _DWebBrowserEvents_BeforeNavigate2Event e = new _DWebBrowserEvents_BeforeNavigate2Event(pDisp, uRL, flags, targetFrameName, postData, headers, cancel);
            parent.RaiseOnBeforeNavigate2(parent, e);
            // These copies run only after RaiseOnBeforeNavigate2 returns, so each ref parameter
            // gets the value its field holds at that moment.
            uRL = e.uRL;
            flags = e.flags;
            targetFrameName = e.targetFrameName;
            postData = e.postData;
            headers = e.headers;
            // For example, cancel arrives false, a handler sets e.cancel to true, and the control
            // receives true when this method returns.
            cancel = e.cancel;
        }

        /// <summary>
        /// The status text goes one way. Nothing about it is copied back to the control.
        /// </summary>
        public virtual void StatusTextChange(string text)
        {
            _DWebBrowserEvents_StatusTextChangeEvent e = new _DWebBrowserEvents_StatusTextChangeEvent(text);
            parent.RaiseOnStatusTextChange(parent, e);
        }

        /// <summary>
        /// Both values pass through unchanged. With progress 50 and progressMax 100, the event
        /// object receives exactly 50 and 100, and no ratio is computed here.
        /// </summary>
        public virtual void ProgressChange(int progress, int progressMax)
        {
            _DWebBrowserEvents_ProgressChangeEvent e = new _DWebBrowserEvents_ProgressChangeEvent(progress, progressMax);
            parent.RaiseOnProgressChange(parent, e);
        }

        /// <summary>
        /// The title text is forwarded as given and is not returned.
        /// </summary>
        public virtual void TitleChange(string text)
        {
            _DWebBrowserEvents_TitleChangeEvent e = new _DWebBrowserEvents_TitleChangeEvent(text);
            parent.RaiseOnTitleChange(parent, e);
        }

        public virtual void DownloadBegin()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDownloadBegin(parent, e);
        }

        /// <summary>
        /// command and enable are by value, so this is a notification only.
        /// </summary>
        public virtual void CommandStateChange(int command, bool enable)
        {
            _DWebBrowserEvents_CommandStateChangeEvent e = new _DWebBrowserEvents_CommandStateChangeEvent(command, enable);
            parent.RaiseOnCommandStateChange(parent, e);
        }

        /// <summary>
        /// The property name string is handed to the event object and nothing is read back.
        /// </summary>
        public virtual void PropertyChange(string szProperty)
        {
            _DWebBrowserEvents_PropertyChangeEvent e = new _DWebBrowserEvents_PropertyChangeEvent(szProperty);
            parent.RaiseOnPropertyChange(parent, e);
        }

        /// <summary>
        /// Both parameters are ref, so after the raise ppDisp and cancel are each taken from the
        /// event object and returned to the control.
        /// </summary>
        public virtual void NewWindow2(ref object ppDisp, ref bool cancel)
        {
            _DWebBrowserEvents_NewWindow2Event e = new _DWebBrowserEvents_NewWindow2Event(ppDisp, cancel);
            parent.RaiseOnNewWindow2(parent, e);
            ppDisp = e.ppDisp;
            cancel = e.cancel;
        }

        /// <summary>
        /// Carries no data. The wrapper method it calls is RaiseOnOnQuit, used by that name as it
        /// stands.
        /// </summary>
        public virtual void OnQuit()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnQuit(parent, e);
        }

        /// <summary>
        /// pDisp is by value. uRL, frame, statusCode and cancel are ref and are copied back after
        /// the raise.
        /// </summary>
        public virtual void NavigateError(object pDisp, ref object uRL, ref object frame, ref object statusCode, ref bool cancel)
        {
            _DWebBrowserEvents_NavigateErrorEvent e = new _DWebBrowserEvents_NavigateErrorEvent(pDisp, uRL, frame, statusCode, cancel);
            parent.RaiseOnNavigateError(parent, e);
            uRL = e.uRL;
            frame = e.frame;
            statusCode = e.statusCode;
            // For example, cancel arrives false and a handler sets e.cancel to true, so the
            // control sees true. The other three fields are written back whether or not they
            // changed.
            cancel = e.cancel;
        }

        /// <summary>
        /// One-way notification with a single bool. Nothing is returned.
        /// </summary>
        public virtual void WindowSetResizable(bool resizable)
        {
            _DWebBrowserEvents_WindowSetResizableEvent e = new _DWebBrowserEvents_WindowSetResizableEvent(resizable);
            parent.RaiseOnWindowSetResizable(parent, e);
        }

        /// <summary>
        /// The four WindowSet position and size methods each pass one int by value and read nothing
        /// back.
        /// </summary>
        public virtual void WindowSetLeft(int left)
        {
            _DWebBrowserEvents_WindowSetLeftEvent e = new _DWebBrowserEvents_WindowSetLeftEvent(left);
            parent.RaiseOnWindowSetLeft(parent, e);
        }

        public virtual void WindowSetTop(int top)
        {
            _DWebBrowserEvents_WindowSetTopEvent e = new _DWebBrowserEvents_WindowSetTopEvent(top);
            parent.RaiseOnWindowSetTop(parent, e);
        }

        public virtual void WindowSetWidth(int width)
        {
            _DWebBrowserEvents_WindowSetWidthEvent e = new _DWebBrowserEvents_WindowSetWidthEvent(width);
            parent.RaiseOnWindowSetWidth(parent, e);
        }

        public virtual void WindowSetHeight(int height)
        {
            _DWebBrowserEvents_WindowSetHeightEvent e = new _DWebBrowserEvents_WindowSetHeightEvent(height);
            parent.RaiseOnWindowSetHeight(parent, e);
        }

        /// <summary>
        /// isChildWindow goes in only. cancel is ref and is read back from e.cancel after the
        /// raise.
        /// </summary>
        public virtual void WindowClosing(bool isChildWindow, ref bool cancel)
        {
            _DWebBrowserEvents_WindowClosingEvent e = new _DWebBrowserEvents_WindowClosingEvent(isChildWindow, cancel);
            parent.RaiseOnWindowClosing(parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// The int is forwarded unchanged. This method gives it no meaning and does not check it.
        /// </summary>
        public virtual void SetSecureLockIcon(int secureLockIcon)
        {
            _DWebBrowserEvents_SetSecureLockIconEvent e = new _DWebBrowserEvents_SetSecureLockIconEvent(secureLockIcon);
            parent.RaiseOnSetSecureLockIcon(parent, e);
        }

        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxTrayIcon. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxTrayIconEventMulticaster : XtremeSuiteControls._DTrayIconEvents
    {
        /// <summary>
        /// Tray icon wrapper. Unlike most sinks here, this one has no ReCreated method.
        /// </summary>
        private AxTrayIcon parent;

        public AxTrayIconEventMulticaster(AxTrayIcon parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The three balloon tip methods carry no data and each builds its own EventArgs.
        /// </summary>
        public virtual void BalloonTipShown()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnBalloonTipShown(parent, e);
        }

        public virtual void BalloonTipClosed()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnBalloonTipClosed(parent, e);
        }

        public virtual void BalloonTipClicked()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnBalloonTipClicked(parent, e);
        }

        public virtual void DblClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDblClick(parent, e);
        }

        /// <summary>
        /// Forwards through RaiseOnClickEvent, the wrapper method name as it stands, not a method
        /// called RaiseOnClick.
        /// </summary>
        public virtual void Click()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnClickEvent(parent, e);
        }

        /// <summary>
        /// Mouse arguments are by value. The order of MouseUp and MouseDown in this class has no
        /// effect, since the control decides when each is called.
        /// </summary>
        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DTrayIconEvents_MouseUpEvent e = new _DTrayIconEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }

        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            _DTrayIconEvents_MouseDownEvent e = new _DTrayIconEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxHexEdit. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxHexEditEventMulticaster : XtremeSuiteControls._DHexEditEvents
    {
        /// <summary>
        /// Hex editor wrapper, which receives only ReCreated from this sink.
        /// </summary>
        private AxHexEdit parent;

        public AxHexEditEventMulticaster(AxHexEdit parent)
        {
            this.parent = parent;
        }

        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxGroupBox. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxGroupBoxEventMulticaster : XtremeSuiteControls._DGroupBoxEvents
    {
        /// <summary>
        /// Group box wrapper that receives mouse, keyboard and ReCreated events.
        /// </summary>
        private AxGroupBox parent;

        public AxGroupBoxEventMulticaster(AxGroupBox parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// MouseDown, MouseMove and MouseUp are one-way: the four values go into the event object
        /// and none return.
        /// </summary>
        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            _DGroupBoxEvents_MouseDownEvent e = new _DGroupBoxEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }

        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DGroupBoxEvents_MouseMoveEvent e = new _DGroupBoxEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }

        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DGroupBoxEvents_MouseUpEvent e = new _DGroupBoxEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }

        /// <summary>
        /// Only keyCode is ref. The copy after the raise returns whatever e.keyCode then holds.
        /// </summary>
        public virtual void KeyDown(ref short keyCode, short shift)
        {
            _DGroupBoxEvents_KeyDownEvent e = new _DGroupBoxEvents_KeyDownEvent(keyCode, shift);
            parent.RaiseOnKeyDownEvent(parent, e);
            keyCode = e.keyCode;
        }

        /// <summary>
        /// keyAscii is the only parameter and it is ref. For example, the control sends 97, a
        /// handler sets e.keyAscii to 65, and the control receives 65.
        /// </summary>
        public virtual void KeyPress(ref short keyAscii)
        {
            _DGroupBoxEvents_KeyPressEvent e = new _DGroupBoxEvents_KeyPressEvent(keyAscii);
            parent.RaiseOnKeyPressEvent(parent, e);
            keyAscii = e.keyAscii;
        }

        /// <summary>
        /// Same as KeyDown: shift is dropped after the raise and keyCode is written back.
        /// </summary>
        public virtual void KeyUp(ref short keyCode, short shift)
        {
            _DGroupBoxEvents_KeyUpEvent e = new _DGroupBoxEvents_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            keyCode = e.keyCode;
        }

        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxColorPicker. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxColorPickerEventMulticaster : XtremeSuiteControls._DColorPickerEvents
    {
        /// <summary>
        /// Colour picker wrapper that receives click, keyboard, mouse and ReCreated events.
        /// </summary>
        private AxColorPicker parent;

        public AxColorPickerEventMulticaster(AxColorPicker parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Click carries no data and forwards through RaiseOnClickEvent.
        /// </summary>
        public virtual void Click()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnClickEvent(parent, e);
        }

        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }

        /// <summary>
        /// keyCode is written back after the raise. shift is not.
        /// </summary>
        public virtual void KeyDown(ref short keyCode, short shift)
        {
            _DColorPickerEvents_KeyDownEvent e = new _DColorPickerEvents_KeyDownEvent(keyCode, shift);
            parent.RaiseOnKeyDownEvent(parent, e);
            keyCode = e.keyCode;
        }

        /// <summary>
        /// keyAscii is read back from the event object once the raise has returned.
        /// </summary>
        public virtual void KeyPress(ref short keyAscii)
        {
            _DColorPickerEvents_KeyPressEvent e = new _DColorPickerEvents_KeyPressEvent(keyAscii);
            parent.RaiseOnKeyPressEvent(parent, e);
            keyAscii = e.keyAscii;
        }

        /// <summary>
        /// Same write-back rule as KeyDown: only keyCode returns.
        /// </summary>
        public virtual void KeyUp(ref short keyCode, short shift)
        {
            _DColorPickerEvents_KeyUpEvent e = new _DColorPickerEvents_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            keyCode = e.keyCode;
        }

        /// <summary>
        /// The mouse methods of this sink are one-way and read nothing back.
        /// </summary>
        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            _DColorPickerEvents_MouseDownEvent e = new _DColorPickerEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }

        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DColorPickerEvents_MouseMoveEvent e = new _DColorPickerEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }

        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DColorPickerEvents_MouseUpEvent e = new _DColorPickerEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxRadioButton. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxRadioButtonEventMulticaster : XtremeSuiteControls._DRadioButtonEvents
    {
        /// <summary>
        /// Radio button wrapper. This sink forwards click, mouse, keyboard, drag and ReCreated
        /// events.
        /// </summary>
        private AxRadioButton parent;

        public AxRadioButtonEventMulticaster(AxRadioButton parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Click and DblClick both carry no data and each gets a new EventArgs.
        /// </summary>
        public virtual void Click()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnClickEvent(parent, e);
        }

        public virtual void DblClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDblClick(parent, e);
        }

        /// <summary>
        /// Mouse events here pass four values by value and have no copy-back step.
        /// </summary>
        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            _DRadioButtonEvents_MouseDownEvent e = new _DRadioButtonEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }

        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DRadioButtonEvents_MouseMoveEvent e = new _DRadioButtonEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }

        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DRadioButtonEvents_MouseUpEvent e = new _DRadioButtonEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }

        /// <summary>
        /// keyCode comes back from e.keyCode after the raise. shift stays one-way.
        /// </summary>
        public virtual void KeyDown(ref short keyCode, short shift)
        {
            _DRadioButtonEvents_KeyDownEvent e = new _DRadioButtonEvents_KeyDownEvent(keyCode, shift);
            parent.RaiseOnKeyDownEvent(parent, e);
            keyCode = e.keyCode;
        }

        /// <summary>
        /// keyAscii is the single ref value and is returned after the raise.
        /// </summary>
        public virtual void KeyPress(ref short keyAscii)
        {
            _DRadioButtonEvents_KeyPressEvent e = new _DRadioButtonEvents_KeyPressEvent(keyAscii);
            parent.RaiseOnKeyPressEvent(parent, e);
            keyAscii = e.keyAscii;
        }

        /// <summary>
        /// KeyUp follows the same rule as KeyDown: keyCode is written back and shift is not.
        /// </summary>
        public virtual void KeyUp(ref short keyCode, short shift)
        {
            _DRadioButtonEvents_KeyUpEvent e = new _DRadioButtonEvents_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            keyCode = e.keyCode;
        }

        /// <summary>
        /// Only effect is returned. The data object and the mouse and state values go into the
        /// event object only.
        /// </summary>
        public virtual void OLEDragOver(XtremeSuiteControls.DataObject data, ref int effect, short button, short shift, int x, int y, short state)
        {
            _DRadioButtonEvents_OLEDragOverEvent e = new _DRadioButtonEvents_OLEDragOverEvent(data, effect, button, shift, x, y, state);
            parent.RaiseOnOLEDragOver(parent, e);
            effect = e.effect;
        }

        /// <summary>
        /// Same as OLEDragOver without state: effect is copied back after the raise.
        /// </summary>
        public virtual void OLEDragDrop(XtremeSuiteControls.DataObject data, ref int effect, short button, short shift, int x, int y)
        {
            _DRadioButtonEvents_OLEDragDropEvent e = new _DRadioButtonEvents_OLEDragDropEvent(data, effect, button, shift, x, y);
            parent.RaiseOnOLEDragDrop(parent, e);
            effect = e.effect;
        }

        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxScrollBar. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxScrollBarEventMulticaster : XtremeSuiteControls._DScrollBarEvents
    {
        /// <summary>
        /// Scroll bar wrapper that receives value change, scroll and ReCreated events.
        /// </summary>
        private AxScrollBar parent;

        public AxScrollBarEventMulticaster(AxScrollBar parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Change and Scroll carry no data. The new position is not passed here, so handlers have
        /// to read it from the wrapper.
        /// </summary>
        public virtual void Change()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnChange(parent, e);
        }

        public virtual void Scroll()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnScroll(parent, e);
        }

        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxTabControl. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxTabControlEventMulticaster : XtremeSuiteControls._DTabControlEvents
    {
        /// <summary>
        /// Tab control wrapper that receives selection, item, mouse, drag and ReCreated events.
        /// </summary>
        private AxTabControl parent;

        public AxTabControlEventMulticaster(AxTabControl parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The selected item is passed by value and nothing is returned.
        /// </summary>
        public virtual void SelectedChanged(XtremeSuiteControls.TabControlItem item)
        {
            _DTabControlEvents_SelectedChangedEvent e = new _DTabControlEvents_SelectedChangedEvent(item);
            parent.RaiseOnSelectedChanged(parent, e);
        }

        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DTabControlEvents_MouseUpEvent e = new _DTabControlEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }

        /// <summary>
        /// The navigate button argument is handed to the event object and not read back.
        /// </summary>
        public virtual void NavigateButtonClick(XtremeSuiteControls.XTPTabNavigateButton button)
        {
            _DTabControlEvents_NavigateButtonClickEvent e = new _DTabControlEvents_NavigateButtonClickEvent(button);
            parent.RaiseOnNavigateButtonClick(parent, e);
        }

        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DTabControlEvents_MouseMoveEvent e = new _DTabControlEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }

        /// <summary>
        /// cancel is ref and is read back after the raise. For example, it arrives false, a handler
        /// sets e.cancel to true, and the control receives true.
        /// </summary>
        public virtual void BeforeItemClick(XtremeSuiteControls.TabControlItem item, ref bool cancel)
        {
            _DTabControlEvents_BeforeItemClickEvent e = new _DTabControlEvents_BeforeItemClickEvent(item, cancel);
            parent.RaiseOnBeforeItemClick(parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// effect is the only value returned from the event object. The other six arguments go in
        /// only.
        /// </summary>
        public virtual void OLEDragOver(XtremeSuiteControls.DataObject data, ref int effect, short button, short shift, int x, int y, short state)
        {
            _DTabControlEvents_OLEDragOverEvent e = new _DTabControlEvents_OLEDragOverEvent(data, effect, button, shift, x, y, state);
            parent.RaiseOnOLEDragOver(parent, e);
            effect = e.effect;
        }

        /// <summary>
        /// Same write-back of effect as OLEDragOver, without the state argument.
        /// </summary>
        public virtual void OLEDragDrop(XtremeSuiteControls.DataObject data, ref int effect, short button, short shift, int x, int y)
        {
            _DTabControlEvents_OLEDragDropEvent e = new _DTabControlEvents_OLEDragDropEvent(data, effect, button, shift, x, y);
            parent.RaiseOnOLEDragDrop(parent, e);
            effect = e.effect;
        }

        /// <summary>
        /// ItemOrderChanged and ItemDblClick pass the item by value and have no copy-back step.
        /// </summary>
        public virtual void ItemOrderChanged(XtremeSuiteControls.TabControlItem item)
        {
            _DTabControlEvents_ItemOrderChangedEvent e = new _DTabControlEvents_ItemOrderChangedEvent(item);
            parent.RaiseOnItemOrderChanged(parent, e);
        }

        public virtual void ItemDblClick(XtremeSuiteControls.TabControlItem item)
        {
            _DTabControlEvents_ItemDblClickEvent e = new _DTabControlEvents_ItemDblClickEvent(item);
            parent.RaiseOnItemDblClick(parent, e);
        }

        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxTagCloud. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxTagCloudEventMulticaster : XtremeSuiteControls._DTagCloudEvents
    {
        /// <summary>
        /// Tag cloud wrapper. It gets three tag events and no ReCreated.
        /// </summary>
        private AxTagCloud parent;

        public AxTagCloudEventMulticaster(AxTagCloud parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The tag is forwarded by value, and nothing is read back.
        /// </summary>
        public virtual void RClick(XtremeSuiteControls.TagCloudTag tag)
        {
            _DTagCloudEvents_RClickEvent e = new _DTagCloudEvents_RClickEvent(tag);
            parent.RaiseOnRClick(parent, e);
        }

        /// <summary>
        /// Forwards through RaiseOnDoubleClickEvent, the wrapper method name as it stands.
        /// </summary>
        public virtual void DoubleClick(XtremeSuiteControls.TagCloudTag tag)
        {
            _DTagCloudEvents_DoubleClickEvent e = new _DTagCloudEvents_DoubleClickEvent(tag);
            parent.RaiseOnDoubleClickEvent(parent, e);
        }

        /// <summary>
        /// One-way forward of the tag whose selection changed.
        /// </summary>
        public virtual void SelectionChanged(XtremeSuiteControls.TagCloudTag tag)
        {
            _DTagCloudEvents_SelectionChangedEvent e = new _DTagCloudEvents_SelectionChangedEvent(tag);
            parent.RaiseOnSelectionChanged(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxTaskbarManager. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxTaskbarManagerEventMulticaster : XtremeSuiteControls._DTaskbarManagerEvents
    {
        /// <summary>
        /// Taskbar manager wrapper. This class defines only the constructor, so it forwards no
        /// events.
        /// </summary>
        private AxTaskbarManager parent;

        public AxTaskbarManagerEventMulticaster(AxTaskbarManager parent)
        {
            this.parent = parent;
        }
    }

    /// <summary>
    /// Event sink of AxUpDown. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxUpDownEventMulticaster : XtremeSuiteControls._DUpDownEvents
    {
        /// <summary>
        /// Up-down wrapper that receives button, change and ReCreated events.
        /// </summary>
        private AxUpDown parent;

        public AxUpDownEventMulticaster(AxUpDown parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// UpClick and DownClick carry no data. Each raises its own wrapper event with a fresh
        /// EventArgs.
        /// </summary>
        public virtual void UpClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnUpClick(parent, e);
        }

        public virtual void DownClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDownClick(parent, e);
        }

        /// <summary>
        /// Change carries no value, so handlers have to read the current value from the wrapper.
        /// </summary>
        public virtual void Change()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnChange(parent, e);
        }

        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }

    /// <summary>
    /// Event sink of AxLabel. Each event method builds the event object, raises the wrapper's
    /// event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxLabelEventMulticaster : XtremeSuiteControls._DLabelEvents
    {
        /// <summary>
        /// Label wrapper that receives click, mouse and ReCreated events.
        /// </summary>
        private AxLabel parent;

        public AxLabelEventMulticaster(AxLabel parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Click forwards through RaiseOnClickEvent with a new EventArgs on each call.
        /// </summary>
        public virtual void Click()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnClickEvent(parent, e);
        }

        public virtual void DblClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDblClick(parent, e);
        }

        /// <summary>
        /// The label's mouse events are one-way, so nothing written to e reaches the control.
        /// </summary>
        public virtual void MouseDown(short button, short shift, int x, int y)
        {
            _DLabelEvents_MouseDownEvent e = new _DLabelEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent(parent, e);
        }

        public virtual void MouseMove(short button, short shift, int x, int y)
        {
            _DLabelEvents_MouseMoveEvent e = new _DLabelEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
        }

        public virtual void MouseUp(short button, short shift, int x, int y)
        {
            _DLabelEvents_MouseUpEvent e = new _DLabelEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
        }

        /// <summary>
        /// Like every other ReCreated forward in this file, it passes a plain EventArgs with the
        /// wrapper as sender.
        /// </summary>
        public virtual void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }
}
