/*
 * Wraps two ActiveX controls, a tab page and a popup window, as Windows Forms controls by deriving
 * from AxHost and forwarding properties and methods to a COM interface held in a private ocx
 * field. AxHost drives the lifecycle: CreateInstanceCore builds the COM object from the class id,
 * AttachInterfaces casts it to the typed interface and stores it in ocx, and CreateSink registers
 * an event sink on the control's event interface, which DetachSink later disconnects. Until ocx is
 * set, most members throw InvalidActiveXStateException. The BackColor, Font and RightToLeft
 * overrides instead fall back to the base Control value. COM events reach callers through the
 * internal Raise methods, which fire the public .NET events.
 */
using AxXtremeSuiteControls;

namespace AxXtremeSuiteControls
{
    /// <summary>
    /// Hosts the tab-page control whose class id is given both here and to the base constructor, so
    /// design-time tooling and runtime creation use the same id. DebuggerStepThrough makes the
    /// debugger step over these forwarding members instead of stopping in each one.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Generic")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{c0de1910-2fb1-4365-bd0c-aec78898e607}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AxTabControlPage : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Typed COM interface of the live control. It is null until AttachInterfaces succeeds, and
        /// every guarded member checks it before use.
        /// </summary>
        private XtremeSuiteControls._DTabControlPage ocx;
        /// <summary>
        /// Sink object handed to the connection point in CreateSink. It is constructed with this
        /// host, whose internal Raise methods fire the public events.
        /// </summary>
        private AxTabControlPageEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection-point registration of the sink, kept so that DetachSink can disconnect it. It
        /// stays unassigned if the cookie constructor throws in CreateSink.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// AxHost calls this to create the COM object for the class id. Creation is delegated to
        /// AxSuiteControls.CreateComObject instead of the default AxHost path, and the returned
        /// object is what GetOcx later yields to AttachInterfaces.
        /// </summary>
        protected override object CreateInstanceCore(System.Guid clsid)
        {
            return AxSuiteControls.CreateComObject(clsid);
        }

        /// <summary>
        /// Passes the class id as a string to AxHost, which uses it when the underlying control is
        /// created.
        /// </summary>
        public AxTabControlPage() 
            : base("c0de1910-2fb1-4365-bd0c-aec78898e607")
        {
            // Registers AboutBox as the delegate AxHost invokes for an about-box request. That
            // call throws InvalidActiveXStateException if it comes before ocx is attached.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// Forwards to the control's AutoSize. The Ctl prefix keeps it apart from Control.AutoSize,
        /// which a same-named member would hide. Because serialization is Hidden, the designer
        /// writes no assignment for it in generated code.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual bool CtlAutoSize
        {
            get
            {
                // Every guarded accessor follows this pattern. Before AttachInterfaces stores the
                // interface, the call throws InvalidActiveXStateException naming the member and
                // whether it was a get, set or method call, rather than failing with a
                // NullReferenceException on ocx.
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlAutoSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AutoSize;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlAutoSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AutoSize = value;
            }
        }

        /// <summary>
        /// Reads and writes the control's window handle as reported by the COM interface, carried
        /// in a 32-bit int. Browsable(false) keeps it out of the property grid.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(-515)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("System.Int32")]
        public virtual int hWnd
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("hWnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.hWnd;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("hWnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.hWnd = value;
            }
        }

        /// <summary>
        /// Overrides the Control colour so that readers see the control's own colour once it is
        /// live.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.Runtime.InteropServices.DispIdAttribute(-501)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("System.UInt32")]
        public override System.Drawing.Color BackColor
        {
            get
            {
                // The colour comes from the control only when the interface exists and PropsValid
                // reports true, and it is converted from an OLE colour. In every other case, such
                // as before creation, the colour stored in the base Control is returned.
                if (((this.ocx != null) 
                    && this.PropsValid()))
                {
                    return GetColorFromOleColor(this.ocx.BackColor);
                }
                else
                {
                    return base.BackColor;
                }
            }
            set
            {
                // The base value is set first and unconditionally, so a colour assigned before the
                // control exists is still held by Control. The COM side is updated only when ocx
                // is attached, after conversion to an OLE colour.
                base.BackColor = value;
                if ((this.ocx != null))
                {
                    this.ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }

        /// <summary>
        /// Drag-and-drop mode is passed through as the interop enum with no conversion.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual XtremeSuiteControls.OLEDropConstants OLEDropMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OLEDropMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OLEDropMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OLEDropMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.OLEDropMode = value;
            }
        }

        /// <summary>
        /// Bridges System.Drawing.Image and the COM picture type using the AxHost conversion
        /// helpers.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.StdPicture")]
        public virtual System.Drawing.Image Picture
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Picture", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // GetPictureFromIPicture runs on every read and converts whatever picture the
                // control currently holds into an Image.
                return GetPictureFromIPicture(this.ocx.Picture);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Picture", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The Image is converted to an IPicture and then cast to StdPicture, which is the
                // type the interface property takes.
                this.ocx.Picture = ((stdole.StdPicture)(GetIPictureFromPicture(value)));
            }
        }

        /// <summary>
        /// Alignment enum is forwarded unchanged, so any effect depends on the control's handling
        /// of the value.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual XtremeSuiteControls.PictureAlignmentStyle PictureAlignment
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PictureAlignment", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PictureAlignment;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PictureAlignment", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PictureAlignment = value;
            }
        }

        /// <summary>
        /// Forwarded unchanged to the COM property of the same name. AxPopupControl exposes the
        /// same property under the same dispatch id.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(10002000)]
        public virtual bool ReCreateReparented
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReCreateReparented", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ReCreateReparented;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReCreateReparented", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ReCreateReparented = value;
            }
        }

        /// <summary>
        /// These public events fire only through the internal Raise methods below. Each handler
        /// receives the sender and argument object exactly as passed to those methods.
        /// </summary>
        public event _DTabControlPageEvents_MouseDownEventHandler MouseDownEvent;

        public event _DTabControlPageEvents_MouseUpEventHandler MouseUpEvent;

        public event _DTabControlPageEvents_OLEDragOverEventHandler OLEDragOver;

        public event _DTabControlPageEvents_OLEDragDropEventHandler OLEDragDrop;

        public event System.EventHandler ReCreated;

        /// <summary>
        /// Shows the control's about box through COM. It is also the target of the delegate
        /// registered in the constructor.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }

        /// <summary>
        /// Uses ocx as the connection-point source, so it depends on AttachInterfaces having stored
        /// the interface before AxHost calls it. Any exception, such as ocx being null or the event
        /// interface not being found, is absorbed. Control hosting then continues with no event
        /// connection.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxTabControlPageEventMulticaster(this);
                // Advises the multicaster on the control's event interface. The cookie is kept so
                // that DetachSink can undo this registration.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(XtremeSuiteControls._DTabControlPageEvents));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Breaks the connection made in CreateSink. Exceptions are absorbed, including the one
        /// raised when cookie was never assigned.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Casts the object from GetOcx to the typed interface and stores it in ocx. If GetOcx or
        /// the cast fails, the exception is absorbed and ocx stays null, so guarded members keep
        /// throwing InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((XtremeSuiteControls._DTabControlPage)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Fires MouseDownEvent with the given sender and arguments, and does nothing when no
        /// handler is attached. The other Raise methods follow the same shape for their events.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, _DTabControlPageEvents_MouseDownEvent e)
        {
            if ((this.MouseDownEvent != null))
            {
                this.MouseDownEvent(sender, e);
            }
        }

        internal void RaiseOnMouseUpEvent(object sender, _DTabControlPageEvents_MouseUpEvent e)
        {
            if ((this.MouseUpEvent != null))
            {
                this.MouseUpEvent(sender, e);
            }
        }

        internal void RaiseOnOLEDragOver(object sender, _DTabControlPageEvents_OLEDragOverEvent e)
        {
            if ((this.OLEDragOver != null))
            {
                this.OLEDragOver(sender, e);
            }
        }

        internal void RaiseOnOLEDragDrop(object sender, _DTabControlPageEvents_OLEDragDropEvent e)
        {
            if ((this.OLEDragDrop != null))
            {
                this.OLEDragDrop(sender, e);
            }
        }

        /// <summary>
        /// Raises ReCreated with plain EventArgs, using the same null check as the other Raise
        /// methods.
        /// </summary>
        internal void RaiseOnReCreated(object sender, System.EventArgs e)
        {
            if ((this.ReCreated != null))
            {
                this.ReCreated(sender, e);
            }
        }
    }

    /// <summary>
    /// Hosts the popup control. DefaultEvent makes StateChanged the event the designer wires when
    /// the control is double-clicked. Lifecycle and structure match AxTabControlPage, but with a
    /// different interface, event sink and class id.
    /// </summary>
    [System.ComponentModel.DesignerCategory("Generic")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{c0de1910-3f65-453d-91a6-aaccaad134bf}")]
    [System.ComponentModel.DefaultEventAttribute("StateChanged")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AxPopupControl : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Typed interface for the popup. It is null until AttachInterfaces succeeds, and members
        /// other than Font and RightToLeft throw while it is null.
        /// </summary>
        private XtremeSuiteControls._DPopupControl ocx;
        private AxPopupControlEventMulticaster eventMulticaster;
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Creation is delegated the same way as for the tab page, and the returned object becomes
        /// what GetOcx yields.
        /// </summary>
        protected override object CreateInstanceCore(System.Guid clsid)
        {
            return AxSuiteControls.CreateComObject(clsid);
        }

        /// <summary>
        /// Class id string given to AxHost. It matches the ClsidAttribute on the class.
        /// </summary>
        public AxPopupControl() 
            : base("c0de1910-3f65-453d-91a6-aaccaad134bf")
        {
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// Works like the tab page's BackColor, but converts between System.Drawing.Font and the
        /// COM font type.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.Runtime.InteropServices.DispIdAttribute(-512)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.StdFont")]
        public override System.Drawing.Font Font
        {
            get
            {
                // The font comes from the control only when it is attached and PropsValid is true.
                // Otherwise the font held by the base Control is returned.
                if (((this.ocx != null) 
                    && this.PropsValid()))
                {
                    return GetFontFromIFont(this.ocx.Font);
                }
                else
                {
                    return base.Font;
                }
            }
            set
            {
                // The base font is set first, so Control keeps it even while ocx is null. The COM
                // font is set after conversion through GetIFontFromFont and a cast to StdFont.
                base.Font = value;
                if ((this.ocx != null))
                {
                    this.ocx.Font = ((stdole.StdFont)(GetIFontFromFont(value)));
                }
            }
        }

        /// <summary>
        /// Theme enum is passed through unchanged.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual XtremeSuiteControls.XTPPopupPaintTheme VisualTheme
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VisualTheme", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VisualTheme;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VisualTheme", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VisualTheme = value;
            }
        }

        /// <summary>
        /// Forwards to the COM Width. The Ctl prefix keeps it apart from Control.Width, so setting
        /// it changes the control's own property and not the Control width.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual int CtlWidth
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Width;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Width = value;
            }
        }

        /// <summary>
        /// Forwards to the COM Height. SetSize changes the size with both dimensions in a single
        /// call.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual int CtlHeight
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Height;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Height = value;
            }
        }

        /// <summary>
        /// Animation enum is forwarded unchanged. The wrapper does no checking, so how the value is
        /// interpreted is left to the control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual XtremeSuiteControls.XTPPopupAnimation Animation
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Animation", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Animation;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Animation", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Animation = value;
            }
        }

        /// <summary>
        /// Integer delay passed through with no range check. The units and any validation belong to
        /// the control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual int AnimateDelay
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AnimateDelay", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AnimateDelay;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AnimateDelay", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AnimateDelay = value;
            }
        }

        /// <summary>
        /// Also an unchecked integer. For example, a value of 0 or a negative number reaches the
        /// control exactly as given.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual int ShowDelay
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowDelay", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowDelay;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowDelay", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowDelay = value;
            }
        }

        /// <summary>
        /// Integer forwarded unchanged. The wrapper does no clamping, so any limits on the value
        /// are set by the control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual int Transparency
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Transparency", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Transparency;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Transparency", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Transparency = value;
            }
        }

        /// <summary>
        /// Forwards to the COM Right under a Ctl name, because Control already defines a read-only
        /// Right. Unlike Control.Right, this property has a setter that writes to the control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual int CtlRight
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlRight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Right;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlRight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Right = value;
            }
        }

        /// <summary>
        /// Same pattern as CtlRight, for the control's Bottom.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual int CtlBottom
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlBottom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Bottom;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlBottom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Bottom = value;
            }
        }

        /// <summary>
        /// Boolean passed straight to the control's AllowMove property.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual bool AllowMove
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AllowMove", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AllowMove;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AllowMove", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AllowMove = value;
            }
        }

        /// <summary>
        /// Boolean passed straight to the control's SplashScreenMode property.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual bool SplashScreenMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SplashScreenMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SplashScreenMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SplashScreenMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SplashScreenMode = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid. It returns the icon collection object exactly as the
        /// interface reports it, and the setter replaces that object on the control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual XtremeSuiteControls.ImageManagerIcons Icons
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Icons", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Icons;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Icons", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Icons = value;
            }
        }

        /// <summary>
        /// Overrides the base host's bool RightToLeft with the same fall-back rule as Font: the
        /// control's value is used when it is live, and the base value otherwise.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.Runtime.InteropServices.DispIdAttribute(-611)]
        public override bool RightToLeft
        {
            get
            {
                if (((this.ocx != null) 
                    && this.PropsValid()))
                {
                    return this.ocx.RightToLeft;
                }
                else
                {
                    return base.RightToLeft;
                }
            }
            set
            {
                // The base setting is updated first, so the value survives while ocx is null. The
                // control receives it only after it is attached.
                base.RightToLeft = value;
                if ((this.ocx != null))
                {
                    this.ocx.RightToLeft = value;
                }
            }
        }

        /// <summary>
        /// Typed as int on the interface rather than as an Image, so no picture conversion is done
        /// and the number is handed over as given.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual int BackgroundBitmap
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BackgroundBitmap", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BackgroundBitmap;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BackgroundBitmap", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BackgroundBitmap = value;
            }
        }

        /// <summary>
        /// Boolean passed straight to the control's markup setting.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual bool EnableMarkup
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableMarkup", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableMarkup;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableMarkup", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableMarkup = value;
            }
        }

        /// <summary>
        /// Location enum forwarded unchanged.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual XtremeSuiteControls.XTPPopupLocation DefaultLocation
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DefaultLocation", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DefaultLocation;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DefaultLocation", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DefaultLocation = value;
            }
        }

        /// <summary>
        /// Same pass-through as on the tab page, with the same dispatch id.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(10002000)]
        public virtual bool ReCreateReparented
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReCreateReparented", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ReCreateReparented;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReCreateReparented", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ReCreateReparented = value;
            }
        }

        /// <summary>
        /// Read-only wrapper over the control's state property. It has no setter, so the state can
        /// only be changed through the control's own methods.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual XtremeSuiteControls.XTPPopupState Ctlstate
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Ctlstate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.state;
            }
        }

        /// <summary>
        /// Read-only. The count is queried from the control on each access and is not cached here.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual int ItemCount
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ItemCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ItemCount;
            }
        }

        /// <summary>
        /// Read-only and hidden from the property grid. It returns the interface's context object
        /// without wrapping it.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual XtremeSuiteControls.MarkupContext MarkupContext
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MarkupContext", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MarkupContext;
            }
        }

        /// <summary>
        /// This is the default designer event, as named by the class's DefaultEvent attribute.
        /// </summary>
        public event System.EventHandler StateChanged;

        /// <summary>
        /// Handlers receive the argument object built by the sink for the clicked item.
        /// </summary>
        public event _DPopupControlEvents_ItemClickEventHandler ItemClick;

        public event System.EventHandler ReCreated;

        /// <summary>
        /// Passes both dimensions to the control in one call. No validation is done here.
        /// </summary>
        public virtual void SetSize(int cx, int cy)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSize(cx, cy);
        }

        /// <summary>
        /// Calls the control's Show directly. It throws only if ocx is not yet attached.
        /// </summary>
        public virtual void Show()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Show", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Show();
        }

        /// <summary>
        /// Overload without colours. It invokes the interface through reflection so that the two
        /// trailing optional arguments can be passed as omitted, which the direct call in the other
        /// overload cannot express.
        /// </summary>
        public virtual XtremeSuiteControls.PopupControlItem AddItem(int left, int top, int right, int bottom, string caption)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddItem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Seven arguments in the interface's order, with Missing.Value in the last two slots
            // marking backgroundColor and borderColor as not supplied. For example, AddItem(10,
            // 20, 110, 40, "Open") produces {10, 20, 110, 40, "Open", Missing, Missing}.
            object[] param0 = new object[] {
                    left,
                    top,
                    right,
                    bottom,
                    caption,
                    System.Reflection.Missing.Value,
                    System.Reflection.Missing.Value};
            System.Type t0 = typeof(XtremeSuiteControls._DPopupControl);
            // Looks the method up by name on the interface type. This requires exactly one public
            // method named AddItem there, because otherwise GetMethod throws
            // AmbiguousMatchException.
            System.Reflection.MethodInfo p0 = t0.GetMethod("AddItem");
            // Invoke runs the COM method on ocx. An exception thrown inside it arrives wrapped in
            // TargetInvocationException, and a null result is returned as a null item.
            XtremeSuiteControls.PopupControlItem ret = ((XtremeSuiteControls.PopupControlItem)(p0.Invoke(this.ocx, param0)));
            return ret;
        }

        /// <summary>
        /// Full overload that calls the interface directly. backgroundColor and borderColor are
        /// typed object and are handed over unchanged, so the control decides which values it
        /// accepts.
        /// </summary>
        public virtual XtremeSuiteControls.PopupControlItem AddItem(int left, int top, int right, int bottom, string caption, object backgroundColor, object borderColor)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddItem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            XtremeSuiteControls.PopupControlItem ret = this.ocx.AddItem(left, top, right, bottom, caption, backgroundColor, borderColor);
            return ret;
        }

        /// <summary>
        /// Clears items through the control. Any indexes the caller held from Item or RemoveItem
        /// refer to the collection before this call.
        /// </summary>
        public virtual void RemoveAllItems()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoveAllItems", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveAllItems();
        }

        /// <summary>
        /// Calls the control's Close. It throws only when ocx is not yet attached.
        /// </summary>
        public virtual void Close()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Close", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Close();
        }

        /// <summary>
        /// Calls the control's Hide with the same guard as the other methods.
        /// </summary>
        public virtual void Hide()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Hide", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Hide();
        }

        /// <summary>
        /// The index is passed unchanged. Range checking and the numbering base are left to the
        /// control.
        /// </summary>
        public virtual void RemoveItem(int index)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoveItem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveItem(index);
        }

        /// <summary>
        /// Returns the control's item object for the index without any bounds check here. An
        /// out-of-range index is handled by the COM call.
        /// </summary>
        public virtual XtremeSuiteControls.PopupControlItem Item(int index)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Item", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            XtremeSuiteControls.PopupControlItem ret = this.ocx.Item(index);
            return ret;
        }

        /// <summary>
        /// Shows the popup's about box. It is also the target of the delegate set in the
        /// constructor.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }

        /// <summary>
        /// Same sink set-up as the tab page, against the popup's event interface. It relies on ocx
        /// having been set by AttachInterfaces, and failures are absorbed.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxPopupControlEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(XtremeSuiteControls._DPopupControlEvents));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Disconnects the popup's sink. Exceptions are absorbed, including the case where cookie
        /// was never assigned.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Stores the typed popup interface. If the cast fails, the exception is absorbed and ocx
        /// stays null.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((XtremeSuiteControls._DPopupControl)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Fires StateChanged with the given sender and arguments when at least one handler is
        /// attached.
        /// </summary>
        internal void RaiseOnStateChanged(object sender, System.EventArgs e)
        {
            if ((this.StateChanged != null))
            {
                this.StateChanged(sender, e);
            }
        }

        /// <summary>
        /// Passes the sink's item-click argument object to ItemClick handlers unchanged.
        /// </summary>
        internal void RaiseOnItemClick(object sender, _DPopupControlEvents_ItemClickEvent e)
        {
            if ((this.ItemClick != null))
            {
                this.ItemClick(sender, e);
            }
        }

        /// <summary>
        /// Raises ReCreated with plain EventArgs, using the same null check as the other Raise
        /// methods.
        /// </summary>
        internal void RaiseOnReCreated(object sender, System.EventArgs e)
        {
            if ((this.ReCreated != null))
            {
                this.ReCreated(sender, e);
            }
        }
    }
}
