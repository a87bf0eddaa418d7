namespace AxXtremeSuiteControls {
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;


    /// <summary>
    ///This class contains the wrapper for the ActiveX control and the event sink.
    /// </summary>
    [
        DebuggerStepThrough,
        DesignerCategory("Generic"),
        AxHost.ClsidAttribute("{c0de1910-32a9-4cf3-bc6b-af5d960124c2}"),
        DesignTimeVisible(true),
        DefaultEvent("DownloadComplete")
    ]
    public class AxWebBrowser : AxHost {
        /// <summary>
        /// Holds null until AttachInterfaces casts the hosted object. Every member below checks for
        /// null before touching it.
        /// </summary>
        private XtremeSuiteControls._DWebBrowser ocx;
        /// <summary>
        /// Created in CreateSink with this control as its owner, so events from the browser come
        /// back through the RaiseOn methods below.
        /// </summary>
        private AxWebBrowserEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection to the browser's event interface, kept so that DetachSink can disconnect it.
        /// It stays null if creating the sink failed.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Creates the browser object for the class id that AxHost supplies. That id is the one
        /// given in ClsidAttribute and in the constructor.
        /// </summary>
        protected override object CreateInstanceCore(Guid clsid) {
            // The class id is passed through unchanged, so it must match the registered browser
            // component.
            return AxSuiteControls.CreateComObject(clsid);
        }

        /// <summary>
        /// This class id string must be the same as the one in ClsidAttribute on the class. AxHost
        /// creates the object from it.
        /// </summary>
        public AxWebBrowser() : base("c0de1910-32a9-4cf3-bc6b-af5d960124c2") {
            // Registers AboutBox as the handler AxHost uses to show the control's about dialog.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        ///This method will be called to create the event delegation objects.
        /// </summary>
        protected override void CreateSink() {
            // Any failure here is swallowed. In that case no browser events reach the public
            // events, but property and method calls still work while ocx is set.
            try {
    #pragma warning disable 618
                // The multicaster is built first because the connection point needs it as the
                // object that receives events.
                eventMulticaster  = new AxWebBrowserEventMulticaster(this);
    #pragma warning restore 618
                // Subscribes the multicaster to the _DWebBrowserEvents connection point of ocx.
                // This relies on AttachInterfaces having set ocx before the sink is created.
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(XtremeSuiteControls._DWebBrowserEvents));
            }
            catch (Exception) {
            }
        }

        /// <summary>
        ///This method will be called to release this sink.
        /// </summary>
        protected override void DetachSink() {
            // Exceptions are swallowed, so releasing the sink never throws. This includes the case
            // where cookie was never set.
            try {
                // Stops the browser from calling the multicaster. After this, none of the events
                // below are raised.
                cookie.Disconnect();
            }
            catch (Exception) {
            }
        }

        /// <summary>
        ///The instance of the ActiveX control will be attached using this method.
        /// </summary>
        protected override void AttachInterfaces() {
            // If the cast fails the exception is swallowed and ocx stays null. From then on every
            // property and method below throws InvalidActiveXStateException.
            try {
                // The hosted object must implement _DWebBrowser. All typed calls in this class go
                // through this interface.
                ocx = (XtremeSuiteControls._DWebBrowser) GetOcx();
            }
            catch (Exception) {
            }
        }

        /// <summary>
        ///Gets or sets the background color of the control.
        /// </summary>
        [
            Browsable(true),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            DispId(-501),
            ComAliasName("System.UInt32")
        ]
        public override Color BackColor {
            get {
                // Before the control is created, or while its properties are not valid, the value
                // stored in the base class is returned instead of the browser's.
                if (ocx != null && PropsValid()) {
                    // The browser keeps colours as OLE colour values, so this converts them back
                    // to a Color.
                    return GetColorFromOleColor(ocx.BackColor);
                }
                return base.BackColor;
            }
            set {
                // The base value is set first so that the colour is kept even when ocx is null. It
                // is then pushed to the browser once the control exists.
                base.BackColor = value;
                if (ocx != null) {
                    // Converted to the OLE colour form that the browser property expects.
                    ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }

        /// <summary>
        ///Gets or sets the foreground color of the control.
        /// </summary>
        [
            Browsable(true),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            DispId(-513),
            ComAliasName("System.UInt32")
        ]
        public override Color ForeColor {
            get {
                // Same fallback as BackColor: the base value is returned until the browser's
                // properties are valid.
                if (ocx != null && PropsValid()) {
                    return GetColorFromOleColor(ocx.ForeColor);
                }
                return base.ForeColor;
            }
            set {
                // Stored on the base first, so the value survives while ocx is null.
                base.ForeColor = value;
                if (ocx != null) {
                    ocx.ForeColor = GetOleColorFromColor(value);
                }
            }
        }

        /// <summary>
        ///Gets or sets the font of the control.
        /// </summary>
        [
            Browsable(true),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            DispId(-512),
            ComAliasName("stdole.StdFont")
        ]
        public override Font Font {
            get {
                // Same fallback as BackColor, with the browser's font converted into a managed
                // Font.
                if (ocx != null && PropsValid()) {
                    return GetFontFromIFont(ocx.Font);
                }
                return base.Font;
            }
            set {
                // Stored on the base first, so the value survives while ocx is null.
                base.Font = value;
                if (ocx != null) {
                    // The browser property is typed as StdFont, so the converted font is cast to
                    // that type.
                    ocx.Font = (stdole.StdFont)GetIFontFromFont(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the border style for the control.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(-504)]
        public virtual short BorderStyle {
            get {
                // Unlike the colour and font properties, this one has no stored fallback. Reading
                // or writing it before the control exists throws. The same rule holds for every
                // property below.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The value is passed through from the browser as a short, with no range check
                // here.
                return ocx.BorderStyle;
            }
            set {
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the appearance.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(-520)]
        public virtual short Appearance {
            get {
                // Throws before the control exists. The value is passed through as a short with no
                // checking.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("Appearance", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Appearance;
            }
            set {
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("Appearance", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Appearance = value;
            }
        }

        /// <summary>
        /// Set or Get whether or not the context menus are enabled
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(1)]
        public virtual bool WebBrowserContextMenu {
            get {
                // Throws before the control exists. Setting false or true is passed straight to
                // the browser.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("WebBrowserContextMenu", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.WebBrowserContextMenu;
            }
            set {
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("WebBrowserContextMenu", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.WebBrowserContextMenu = value;
            }
        }

        /// <summary>
        /// Sets or gets the style of the scrollbar.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(2)]
        public virtual XtremeSuiteControls.WebBrowserScrollBar ScrollBarStyle {
            get {
                // Throws before the control exists. Takes a WebBrowserScrollBar value.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("ScrollBarStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ScrollBarStyle;
            }
            set {
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("ScrollBarStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ScrollBarStyle = value;
            }
        }

        /// <summary>
        /// Set or Get whether or not scripting errors are suppressed.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(3)]
        public virtual bool ScriptErrorsSuppressed {
            get {
                // Throws before the control exists.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("ScriptErrorsSuppressed", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ScriptErrorsSuppressed;
            }
            set {
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("ScriptErrorsSuppressed", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ScriptErrorsSuppressed = value;
            }
        }

        /// <summary>
        /// Sets or gets whether the control works offline.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(5)]
        public virtual bool Offline {
            get {
                // Throws before the control exists.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("Offline", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Offline;
            }
            set {
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("Offline", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Offline = value;
            }
        }

        /// <summary>
        /// Sets or gets whether the control runs silently.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(6)]
        public virtual bool Silent {
            get {
                // Throws before the control exists.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("Silent", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Silent;
            }
            set {
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("Silent", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Silent = value;
            }
        }

        /// <summary>
        /// Sets or gets the HTML contained in the control.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(7)]
        public virtual string InnerHTML {
            get {
                // Throws before the control exists. Reading returns the browser's current HTML,
                // and writing replaces it.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("InnerHTML", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.InnerHTML;
            }
            set {
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("InnerHTML", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.InnerHTML = value;
            }
        }

        /// <summary>
        /// Sets or gets whether we want static text only.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(4)]
        public virtual bool StaticText {
            get {
                // Throws before the control exists.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("StaticText", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.StaticText;
            }
            set {
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("StaticText", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.StaticText = value;
            }
        }

        /// <summary>
        /// Sets or gets whether the object is registered as a drop target.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(8)]
        public virtual bool RegisterAsDropTarget {
            get {
                // Throws before the control exists.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("RegisterAsDropTarget", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.RegisterAsDropTarget;
            }
            set {
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("RegisterAsDropTarget", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.RegisterAsDropTarget = value;
            }
        }

        /// <summary>
        /// Get or Set whether the Webbrowser object should be recreated if it is reparented.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(10002000)]
        public virtual bool ReCreateReparented {
            get {
                // Throws before the control exists. Its DispId lies outside the small range used
                // by the other browser properties.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ReCreateReparented;
            }
            set {
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ReCreateReparented = value;
            }
        }

        /// <summary>
        /// Gets the URL of the current document.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(9)]
        public virtual string LocationURL {
            get {
                // Read-only. Throws before the control exists.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("LocationURL", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.LocationURL;
            }
        }

        /// <summary>
        /// Gets the name of the current document.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(10)]
        public virtual string LocationName {
            get {
                // Read-only. Throws before the control exists.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("LocationName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.LocationName;
            }
        }

        /// <summary>
        /// Gets the document object contained in the control.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(11)]
        public virtual object Document {
            get {
                // Read-only. It is returned as an untyped object, so callers must cast it to the
                // document interface they need.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("Document", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Document;
            }
        }

        /// <summary>
        /// Gets the application object for the application hosting the control.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(12)]
        public virtual object Application {
            get {
                // Read-only and returned as an untyped object.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("Application", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Application;
            }
        }

        /// <summary>
        /// Gets whether the control is busy.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(13)]
        public virtual bool Busy {
            get {
                // Read-only. Reports whether the browser is still loading.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("Busy", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Busy;
            }
        }

        /// <summary>
        /// Gets the ready state for the control.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        [DispId(14)]
        public virtual int ReadyState {
            get {
                // Read-only. The browser's ready state is returned as a plain int rather than an
                // enum.
                if (ocx == null) {
                    throw new AxHost.InvalidActiveXStateException("ReadyState", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ReadyState;
            }
        }

        #region ControlEvents

        /// <summary>
        /// These events are raised only after CreateSink has connected the multicaster. Handlers
        /// run on the thread on which the browser fires the event.
        /// </summary>
        public event EventHandler DownloadComplete;
        public event _DWebBrowserEvents_DocumentCompleteEventHandler DocumentComplete;
        public event _DWebBrowserEvents_NavigateComplete2EventHandler NavigateComplete2;
        public event _DWebBrowserEvents_BeforeNavigate2EventHandler BeforeNavigate2;
        public event _DWebBrowserEvents_StatusTextChangeEventHandler StatusTextChange;
        public event _DWebBrowserEvents_ProgressChangeEventHandler ProgressChange;
        public event _DWebBrowserEvents_TitleChangeEventHandler TitleChange;
        public event EventHandler DownloadBegin;
        public event _DWebBrowserEvents_CommandStateChangeEventHandler CommandStateChange;
        public event _DWebBrowserEvents_PropertyChangeEventHandler PropertyChange;
        public event _DWebBrowserEvents_NewWindow2EventHandler NewWindow2;
        /// <summary>
        /// Passed on from the browser's OnQuit event. The name keeps the "On" prefix from the event
        /// interface.
        /// </summary>
        public event EventHandler OnQuit;
        public event _DWebBrowserEvents_NavigateErrorEventHandler NavigateError;
        public event _DWebBrowserEvents_WindowSetResizableEventHandler WindowSetResizable;
        public event _DWebBrowserEvents_WindowSetLeftEventHandler WindowSetLeft;
        public event _DWebBrowserEvents_WindowSetTopEventHandler WindowSetTop;
        public event _DWebBrowserEvents_WindowSetWidthEventHandler WindowSetWidth;
        public event _DWebBrowserEvents_WindowSetHeightEventHandler WindowSetHeight;
        public event _DWebBrowserEvents_WindowClosingEventHandler WindowClosing;
        public event _DWebBrowserEvents_SetSecureLockIconEventHandler SetSecureLockIcon;
        /// <summary>
        /// Passed on when the browser reports that it has been recreated, which relates to the
        /// ReCreateReparented setting.
        /// </summary>
        public event EventHandler ReCreated;
        #endregion

        #region Methods

        /// <summary>
        /// Loads a document from the specified URL into the control.
        /// </summary>
        public virtual void Navigate(string uRL) {
            // Throws if the browser object is not attached yet.
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("Navigate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The browser's Navigate takes five parameters, and a direct typed call must supply
            // all of them.
            object[] p = new object[5];
            p[0] = uRL;
            //Compensate for the fact that optional params are missed:
            p[1] = System.Reflection.Missing.Value; //Flags
            p[2] = System.Reflection.Missing.Value; //TargetFrameName
            p[3] = System.Reflection.Missing.Value; //PostData
            p[4] = System.Reflection.Missing.Value; //Headers
            // Reflection is used because only Invoke accepts Missing.Value in place of the typed
            // object parameters. The array order must match the interface's parameter order.
            Type icls = typeof(XtremeSuiteControls._DWebBrowser);
            System.Reflection.MethodInfo mi = icls.GetMethod("Navigate");
            // Errors raised by the browser arrive wrapped in a TargetInvocationException, not as
            // the original exception.
            mi.Invoke(ocx, p);
        }

        /// <summary>
        /// Loads a document from the specified URL into the control.
        /// </summary>
        public virtual void Navigate(string uRL, object flags, object targetFrameName, object postData, object headers) {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("Navigate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All four optional values are passed exactly as given. A null here is sent to the
            // browser as null, not as omitted.
            ocx.Navigate(uRL, flags, targetFrameName, postData, headers);
        }

        /// <summary>
        /// Executes a command from the WebBrowser control's command table.
        /// </summary>
        public virtual void ExecWB(int cmdID, int cmdExecOpt) {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("ExecWB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // ExecWB takes four parameters. The input and output arguments are left omitted below.
            object[] p = new object[4];
            p[0] = cmdID;
            p[1] = cmdExecOpt;
            //Compensate for the fact that optional params are missed:
            p[2] = System.Reflection.Missing.Value; //PVAIn
            p[3] = System.Reflection.Missing.Value; //POut
            Type icls = typeof(XtremeSuiteControls._DWebBrowser);
            System.Reflection.MethodInfo mi = icls.GetMethod("ExecWB");
            // Errors arrive wrapped in a TargetInvocationException, as they do for Navigate.
            mi.Invoke(ocx, p);
        }

        /// <summary>
        /// Executes a command from the WebBrowser control's command table.
        /// </summary>
        public virtual void ExecWB(int cmdID, int cmdExecOpt, object pvaIn, object pvaOut) {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("ExecWB", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // pvaIn and pvaOut are passed as given. The output value, if any, is not returned to
            // the caller here.
            ocx.ExecWB(cmdID, cmdExecOpt, pvaIn, pvaOut);
        }

        /// <summary>
        /// Move to the previous position in the history list.
        /// </summary>
        public virtual void GoBack() {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("GoBack", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.GoBack();
        }

        /// <summary>
        /// Move to the next position in the history list.
        /// </summary>
        public virtual void GoForward() {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("GoForward", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.GoForward();
        }

        /// <summary>
        /// Navigate to the home (start) page.
        /// </summary>
        public virtual void GoHome() {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("GoHome", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.GoHome();
        }

        /// <summary>
        /// Navigate to the current search page.
        /// </summary>
        public virtual void GoSearch() {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("GoSearch", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.GoSearch();
        }

        /// <summary>
        /// Refreshes the current page.
        /// </summary>
        public virtual void Refresh2() {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("Refresh2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Refresh2 has one optional parameter, the refresh level, which is left omitted below.
            object[] p = new object[1];
            //Compensate for the fact that optional params are missed:
            p[0] = System.Reflection.Missing.Value; //Level
            Type icls = typeof(XtremeSuiteControls._DWebBrowser);
            System.Reflection.MethodInfo mi = icls.GetMethod("Refresh2");
            // Errors arrive wrapped in a TargetInvocationException.
            mi.Invoke(ocx, p);
        }

        /// <summary>
        /// Refreshes the current page.
        /// </summary>
        public virtual void Refresh2(object level) {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("Refresh2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The level is passed unchanged as an object. Null is sent as null, not as omitted.
            ocx.Refresh2(level);
        }

        /// <summary>
        /// Cancels a pending navigation action.
        /// </summary>
        public virtual void Stop() {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("Stop", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Stop();
        }

        /// <summary>
        /// Refreshes the current page.
        /// </summary>
        public virtual void Refresh() {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("Refresh", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Refresh();
        }

        /// <summary>
        /// Sets the object exposed to scripts of the content.
        /// </summary>
        public virtual void SetObjectForScripting(object external) {
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("SetObjectForScripting", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The object given here is passed straight to the browser and becomes what the page's
            // scripts can reach.
            ocx.SetObjectForScripting(external);
        }

        /// <summary>
        /// Displays the About Box dialog box of the control.
        /// </summary>
        public virtual void AboutBox() {
            // AboutBox is also registered with AxHost in the constructor, so it can be reached
            // from the designer. It throws there too when no browser object is attached.
            if (ocx == null) {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }

        #endregion

        #region Internal Event Handling Code

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnDownloadComplete event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnDownloadComplete(object sender, System.EventArgs e) {
            // The null check skips raising the event when no handler is attached. The same pattern
            // is used by every RaiseOn method below.
            if (DownloadComplete != null) {
                DownloadComplete(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnDocumentComplete event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnDocumentComplete(object sender, _DWebBrowserEvents_DocumentCompleteEvent e) {
            // The event arguments come from the multicaster unchanged.
            if (DocumentComplete != null) {
                DocumentComplete(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnNavigateComplete2 event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnNavigateComplete2(object sender, _DWebBrowserEvents_NavigateComplete2Event e) {
            if (NavigateComplete2 != null) {
                NavigateComplete2(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnBeforeNavigate2 event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnBeforeNavigate2(object sender, _DWebBrowserEvents_BeforeNavigate2Event e) {
            if (BeforeNavigate2 != null) {
                // The argument object is handed to handlers as it is, so any changes they make to
                // it are visible to the multicaster after the call.
                BeforeNavigate2(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnStatusTextChange event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnStatusTextChange(object sender, _DWebBrowserEvents_StatusTextChangeEvent e) {
            if (StatusTextChange != null) {
                StatusTextChange(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnProgressChange event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnProgressChange(object sender, _DWebBrowserEvents_ProgressChangeEvent e) {
            if (ProgressChange != null) {
                ProgressChange(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnTitleChange event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnTitleChange(object sender, _DWebBrowserEvents_TitleChangeEvent e) {
            if (TitleChange != null) {
                TitleChange(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnDownloadBegin event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnDownloadBegin(object sender, System.EventArgs e) {
            if (DownloadBegin != null) {
                DownloadBegin(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnCommandStateChange event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnCommandStateChange(object sender, _DWebBrowserEvents_CommandStateChangeEvent e) {
            if (CommandStateChange != null) {
                CommandStateChange(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnPropertyChange event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnPropertyChange(object sender, _DWebBrowserEvents_PropertyChangeEvent e) {
            if (PropertyChange != null) {
                PropertyChange(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnNewWindow2 event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnNewWindow2(object sender, _DWebBrowserEvents_NewWindow2Event e) {
            if (NewWindow2 != null) {
                // The argument object is handed to handlers as it is, so any changes they make to
                // it are visible to the multicaster.
                NewWindow2(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnOnQuit event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnOnQuit(object sender, System.EventArgs e) {
            if (OnQuit != null) {
                OnQuit(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnNavigateError event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnNavigateError(object sender, _DWebBrowserEvents_NavigateErrorEvent e) {
            if (NavigateError != null) {
                NavigateError(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnWindowSetResizable event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnWindowSetResizable(object sender, _DWebBrowserEvents_WindowSetResizableEvent e) {
            if (WindowSetResizable != null) {
                WindowSetResizable(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnWindowSetLeft event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnWindowSetLeft(object sender, _DWebBrowserEvents_WindowSetLeftEvent e) {
            if (WindowSetLeft != null) {
                WindowSetLeft(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnWindowSetTop event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnWindowSetTop(object sender, _DWebBrowserEvents_WindowSetTopEvent e) {
            if (WindowSetTop != null) {
                WindowSetTop(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnWindowSetWidth event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnWindowSetWidth(object sender, _DWebBrowserEvents_WindowSetWidthEvent e) {
            if (WindowSetWidth != null) {
                WindowSetWidth(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnWindowSetHeight event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnWindowSetHeight(object sender, _DWebBrowserEvents_WindowSetHeightEvent e) {
            if (WindowSetHeight != null) {
                WindowSetHeight(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnWindowClosing event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnWindowClosing(object sender, _DWebBrowserEvents_WindowClosingEvent e) {
            if (WindowClosing != null) {
                // The argument object is handed to handlers as it is, so any changes they make to
                // it are visible to the multicaster.
                WindowClosing(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnSetSecureLockIcon event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnSetSecureLockIcon(object sender, _DWebBrowserEvents_SetSecureLockIconEvent e) {
            if (SetSecureLockIcon != null) {
                SetSecureLockIcon(sender, e);
            }
        }

        /// <summary>
        /// Redirects the _DWebBrowserEvents OnReCreated event to the client
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">The event arguments</param>
        internal void RaiseOnReCreated(object sender, System.EventArgs e) {
            if (ReCreated != null) {
                ReCreated(sender, e);
            }
        }
        #endregion
    }
}
