/*
 * Hosts a COM label control in Windows Forms by deriving from AxHost and forwarding properties,
 * one method and events to that COM object. AxHost obtains the instance through
 * CreateInstanceCore. AttachInterfaces then stores its typed interface in ocx, and CreateSink
 * connects an event sink to it; DetachSink later disconnects that sink. Properties that Control
 * already defines keep a copy in the base class and use it until ocx exists and PropsValid()
 * holds. The label-specific properties throw InvalidActiveXStateException while ocx is null. The
 * internal Raise methods pass event calls on to this wrapper's subscribers.
 */
namespace AxXtremeSuiteControls
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using stdole;


    /// <summary>
    /// This CLSID names the same COM class as the string passed to the base constructor below, so
    /// the two must be changed together.
    /// </summary>
    [AxHost.ClsidAttribute("{c0de1910-8422-4d30-85ac-fb0b655d400f}")]
    [DesignTimeVisibleAttribute(true)]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("Generic")]
    public class AxLabel : AxHost
    {
        
        /// <summary>
        /// Typed interface of the hosted COM object. It is null until AttachInterfaces succeeds,
        /// and every forwarding member checks it before use.
        /// </summary>
        private XtremeSuiteControls._DLabel ocx;
        
        /// <summary>
        /// Sink object handed to the control's connection point in CreateSink; it is built with a
        /// reference to this wrapper.
        /// </summary>
        private AxLabelEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Records the connection-point advise made in CreateSink so DetachSink can undo it. It
        /// stays null if CreateSink fails before the cookie is created.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        protected override object CreateInstanceCore(Guid clsid)
        {
            // AxHost calls this with the class id when it needs the COM instance, and creation is
            // delegated to AxSuiteControls.CreateComObject instead of the base implementation.
            return AxSuiteControls.CreateComObject(clsid);
        }
        
        public AxLabel() : 
                base("c0de1910-8422-4d30-85ac-fb0b655d400f")
        {
            // Registers AboutBox as AxHost's about-box handler, so an about-box request from the
            // designer ends up in the control's AboutBox. That method throws while ocx is null.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }

        
        /// <summary>
        /// DispId -501 is the standard OLE BackColor id. The OLE color travels as a 32-bit unsigned
        /// value, which is what the UInt32 alias records.
        /// </summary>
        [BrowsableAttribute(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-501)]
        [ComAliasName("System.UInt32")]
        public override Color BackColor
        {
            get
            {
                // The value comes from the COM object only once ocx exists and AxHost reports its
                // properties valid. Before that the value last stored in the base class is
                // returned, so a color set before the control is attached can still be read back.
                if (((ocx != null) 
                            && PropsValid()))
                {
                    return AxHost.GetColorFromOleColor(ocx.BackColor);
                }
                else
                {
                    return base.BackColor;
                }
            }
            set
            {
                // The base value is stored first and unconditionally, so an assignment is kept
                // even while ocx is null and is what the getter returns until the control is live.
                base.BackColor = value;
                if ((ocx != null))
                {
                    // Example: Color.Red converts to the OLE color 0x000000FF, because the red
                    // byte is the lowest byte of an OLE color.
                    ocx.BackColor = AxHost.GetOleColorFromColor(value);
                }
            }
        }
        
        /// <summary>
        /// Unlike the Control-defined properties above, Caption and the other label-specific
        /// properties keep no copy in the base class. They throw InvalidActiveXStateException
        /// whenever ocx is null, for example before AttachInterfaces has run or after its cast
        /// failed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-518)]
        public virtual string Caption
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Caption;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Caption = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-514)]
        public override bool Enabled
        {
            get
            {
                // Same fallback rule as BackColor: base.Enabled answers until ocx is attached and
                // PropsValid() holds.
                if (((ocx != null) 
                            && PropsValid()))
                {
                    return ocx.Enabled;
                }
                else
                {
                    return base.Enabled;
                }
            }
            set
            {
                // Setting the base value first keeps the Windows Forms Enabled state in step with
                // the COM control even when ocx is missing.
                base.Enabled = value;
                if ((ocx != null))
                {
                    ocx.Enabled = value;
                }
            }
        }
        
        /// <summary>
        /// The font crosses the COM boundary as a stdole font object. GetFontFromIFont and
        /// GetIFontFromFont convert between that object and System.Drawing.Font on each read and
        /// write.
        /// </summary>
        [BrowsableAttribute(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-512)]
        [ComAliasName("stdole.StdFont")]
        public override System.Drawing.Font Font
        {
            get
            {
                if (((ocx != null) 
                            && PropsValid()))
                {
                    return AxHost.GetFontFromIFont(ocx.Font);
                }
                else
                {
                    return base.Font;
                }
            }
            set
            {
                base.Font = value;
                if ((ocx != null))
                {
                    // The IFont returned by AxHost is cast to the StdFont coclass
                    // type that the interop interface declares.
                    ocx.Font = ((StdFont)(AxHost.GetIFontFromFont(value)));
                }
            }
        }
        
        [BrowsableAttribute(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-513)]
        [ComAliasName("System.UInt32")]
        public override Color ForeColor
        {
            get
            {
                // Uses the same fallback rule as BackColor. Reads and writes go through the OLE
                // color conversion in both directions.
                if (((ocx != null) 
                            && PropsValid()))
                {
                    return AxHost.GetColorFromOleColor(ocx.ForeColor);
                }
                else
                {
                    return base.ForeColor;
                }
            }
            set
            {
                base.ForeColor = value;
                if ((ocx != null))
                {
                    ocx.ForeColor = AxHost.GetOleColorFromColor(value);
                }
            }
        }
        
        /// <summary>
        /// The enum type comes from the control's interop assembly, and its values are passed
        /// through to the COM object unchanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual XtremeSuiteControls.AlignmentStyle Alignment
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Alignment", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Alignment;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Alignment", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Alignment = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual bool Transparent
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Transparent", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Transparent;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Transparent", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Transparent = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual bool UseMnemonic
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UseMnemonic", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.UseMnemonic;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("UseMnemonic", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.UseMnemonic = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual bool WordWrap
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("WordWrap", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.WordWrap;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("WordWrap", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.WordWrap = value;
            }
        }
        
        /// <summary>
        /// AxHost declares RightToLeft as a bool, which is passed straight to the control. The
        /// getter falls back to the base value as BackColor does.
        /// </summary>
        [BrowsableAttribute(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-611)]
        public override bool RightToLeft
        {
            get
            {
                if (((ocx != null) 
                            && PropsValid()))
                {
                    return ocx.RightToLeft;
                }
                else
                {
                    return base.RightToLeft;
                }
            }
            set
            {
                base.RightToLeft = value;
                if ((ocx != null))
                {
                    ocx.RightToLeft = value;
                }
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual bool AutoEllipsis
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AutoEllipsis", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AutoEllipsis;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AutoEllipsis", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.AutoEllipsis = value;
            }
        }
        
        /// <summary>
        /// Forwards to the control's AutoSize. The wrapper uses another name because Control
        /// already has an AutoSize member, and setting this leaves the inherited Control.AutoSize
        /// untouched.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual bool CtlAutoSize
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlAutoSize", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AutoSize;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlAutoSize", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.AutoSize = value;
            }
        }
        
        /// <summary>
        /// Hidden from the property grid as well as from designer code generation, so it can only
        /// be assigned in code once the control is attached.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(13)]
        public virtual XtremeSuiteControls.ImageManagerIcon Icon
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Icon", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Icon;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Icon", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Icon = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(24)]
        public virtual bool EnableMarkup
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableMarkup", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EnableMarkup;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableMarkup", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.EnableMarkup = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(70)]
        public virtual string ControlToolTip
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ControlToolTip", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ControlToolTip;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ControlToolTip", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ControlToolTip = value;
            }
        }
        
        /// <summary>
        /// Only forwards to the COM object. The wrapper adds nothing beyond the null check, so any
        /// effect comes from the control itself.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10002000)]
        public virtual bool ReCreateReparented
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ReCreateReparented;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ReCreateReparented = value;
            }
        }
        
        /// <summary>
        /// Read-only: there is no setter, so callers work with the object the control returns, and
        /// the getter still throws while ocx is null.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(25)]
        public virtual XtremeSuiteControls.MarkupContext MarkupContext
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MarkupContext", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MarkupContext;
            }
        }
        
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(71)]
        public virtual XtremeSuiteControls.ToolTipContext ToolTipContext
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ToolTipContext", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToolTipContext;
            }
        }
        
        /// <summary>
        /// The names with an Event suffix avoid clashing with the Click, MouseDown, MouseMove and
        /// MouseUp events Control already has. DblClick and ReCreated clash with nothing, so they
        /// keep plain names.
        /// </summary>
        public event EventHandler ClickEvent;
        
        public event EventHandler DblClick;
        
        public event _DLabelEvents_MouseDownEventHandler MouseDownEvent;
        
        public event _DLabelEvents_MouseMoveEventHandler MouseMoveEvent;
        
        public event _DLabelEvents_MouseUpEventHandler MouseUpEvent;
        
        public event EventHandler ReCreated;
        
        /// <summary>
        /// Also reached through the delegate registered in the constructor, so a designer about-box
        /// request made before attachment ends in this exception.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }
        
        /// <summary>
        /// Connects the sink to the control's _DLabelEvents connection point through ocx, so it
        /// relies on AttachInterfaces having set ocx first. Any failure is swallowed: the control
        /// still works, but no events reach the wrapper and cookie may stay null.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxLabelEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(XtremeSuiteControls._DLabelEvents));
            }
            catch (Exception)
            {
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                // Disconnecting stops the control from calling the sink. If CreateSink never
                // produced a cookie, the call throws and the catch absorbs the exception.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // A failed cast is swallowed and leaves ocx null. The label-specific members then
                // throw, and the Control-defined properties keep using their base values.
                this.ocx = ((XtremeSuiteControls._DLabel)(this.GetOcx()));
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Internal entry point that raises ClickEvent with the sender and arguments it is given.
        /// With no subscribers it does nothing.
        /// </summary>
        internal void RaiseOnClickEvent(object sender, EventArgs e)
        {
            if ((this.ClickEvent != null))
            {
                ClickEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Follows the same pattern for DblClick: it forwards only when a handler is attached.
        /// </summary>
        internal void RaiseOnDblClick(object sender, EventArgs e)
        {
            if ((this.DblClick != null))
            {
                DblClick(sender, e);
            }
        }
        
        /// <summary>
        /// The argument type comes from the interop layer and is handed to subscribers unchanged,
        /// as in the two other mouse helpers.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, _DLabelEvents_MouseDownEvent e)
        {
            if ((this.MouseDownEvent != null))
            {
                MouseDownEvent(sender, e);
            }
        }
        
        internal void RaiseOnMouseMoveEvent(object sender, _DLabelEvents_MouseMoveEvent e)
        {
            if ((this.MouseMoveEvent != null))
            {
                MouseMoveEvent(sender, e);
            }
        }
        
        internal void RaiseOnMouseUpEvent(object sender, _DLabelEvents_MouseUpEvent e)
        {
            if ((this.MouseUpEvent != null))
            {
                MouseUpEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Like the other raise helpers, this forwards only when a handler is attached, passing the
        /// given sender on as it is.
        /// </summary>
        internal void RaiseOnReCreated(object sender, EventArgs e)
        {
            if ((this.ReCreated != null))
            {
                ReCreated(sender, e);
            }
        }
    }
}
