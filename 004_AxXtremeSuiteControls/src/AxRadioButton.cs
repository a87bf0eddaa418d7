/*
 * Hosts a COM radio-button ActiveX control inside Windows Forms by deriving from AxHost and
 * passing property reads, writes and method calls through to the control's _DRadioButton dispatch
 * interface. AxHost calls AttachInterfaces to fill the ocx field and CreateSink to hook a
 * connection point that delivers the control's events to an event multicaster. Members in the
 * Ambient-style group (Font, BackColor, ForeColor, Enabled, RightToLeft) fall back to the base
 * Control values while no live control exists. Every other member throws
 * InvalidActiveXStateException until ocx is set. The internal Raise methods let code in this
 * assembly fire the public events.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using XtremeSuiteControls;

namespace AxXtremeSuiteControls
{
    /// <summary>
    /// The ClsidAttribute GUID must match the string passed to the base constructor, since both
    /// identify the same COM class; DefaultProperty makes Value the property selected first in the
    /// designer grid.
    /// </summary>
    [DesignerCategory("Generic")]
    [AxHost.ClsidAttribute("{c0de1910-6cf3-4e62-84e0-3a294384befc}")]
    [DesignTimeVisible(true)]
    [DefaultProperty("Value")]
    [DebuggerStepThrough()]
    public class AxRadioButton : AxHost
    {
        /// <summary>
        /// Typed view of the running control; stays null until AttachInterfaces succeeds, and every
        /// guarded member checks it before touching the COM object.
        /// </summary>
        private _DRadioButton ocx = null;

        /// <summary>
        /// Receives COM events on behalf of this wrapper; it is built with a reference to this
        /// instance in CreateSink.
        /// </summary>
        private AxRadioButtonEventMulticaster eventMulticaster;

        /// <summary>
        /// Holds the connection-point advise so DetachSink can disconnect the event sink later.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Creation of the COM instance goes through the AxSuiteControls.CreateComObject helper
        /// rather than AxHost's default activation for the CLSID.
        /// </summary>
        protected override object CreateInstanceCore(Guid clsid) => AxSuiteControls.CreateComObject(clsid);

        /// <summary>
        /// Registers AboutBox with AxHost so the host's about-box command reaches the control's own
        /// AboutBox method.
        /// </summary>
        public AxRadioButton()
            : base("c0de1910-6cf3-4e62-84e0-3a294384befc")
        {
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// Hidden from designer serialization, so the value is kept only in the control's own
        /// persisted state and not written into generated form code; the same applies to every
        /// property below.
        /// </summary>
        [DispId(-518)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Caption
        {
            get
            {
                // Reading before the control is attached throws rather than returning a default,
                // which is the pattern all non-ambient members follow.
                if (ocx == null) throw new InvalidActiveXStateException("Caption", ActiveXInvokeKind.PropertyGet);
                return ocx.Caption;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("Caption", ActiveXInvokeKind.PropertySet);
                ocx.Caption = value;
            }
        }

        /// <summary>
        /// Unlike Caption, this property never throws: with no control or invalid property state it
        /// reports the base Control font.
        /// </summary>
        [Browsable(true)]
        [DispId(-512)]
        [ComAliasName("stdole.StdFont")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            get
            {
                // Both conditions are needed: ocx can be set while PropsValid still reports false,
                // and in that window the base value is returned.
                if ((ocx != null) && PropsValid()) return AxHost.GetFontFromIFont(ocx.Font);
                else return base.Font;
            }
            set
            {
                // The base value is updated first and regardless of ocx, so the font survives
                // until the control exists and the getter's fallback stays consistent.
                base.Font = value;
                // Converts the managed Font to an OLE IFont and casts it to stdole.StdFont, the
                // type the COM interface expects.
                if (ocx != null) ocx.Font = (stdole.StdFont)AxHost.GetIFontFromFont(value);
            }
        }

        /// <summary>
        /// Colors cross the boundary as OLE color values, converted with AxHost helpers in both
        /// directions; ForeColor below uses the same scheme.
        /// </summary>
        [DispId(-501)]
        [Browsable(true)]
        [ComAliasName("System.UInt32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                if ((ocx != null) && PropsValid()) return AxHost.GetColorFromOleColor(ocx.BackColor);
                else return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                if (ocx != null) ocx.BackColor = AxHost.GetOleColorFromColor(value);
            }
        }

        [ComAliasName("System.UInt32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [DispId(-513)]
        public override Color ForeColor
        {
            get
            {
                if ((ocx != null) && PropsValid()) return AxHost.GetColorFromOleColor(ocx.ForeColor);
                else return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                if (ocx != null) ocx.ForeColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// Exposes the control's own window handle property as an int; not browsable in the
        /// designer.
        /// </summary>
        [DispId(-515)]
        [Browsable(false)]
        [ComAliasName("System.Int32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int hWnd
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("hWnd", ActiveXInvokeKind.PropertyGet);
                return ocx.hWnd;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("hWnd", ActiveXInvokeKind.PropertySet);
                ocx.hWnd = value;
            }
        }

        /// <summary>
        /// Enabled follows the ambient pattern: the base Control state is always set, and the COM
        /// control is updated only once attached.
        /// </summary>
        [Browsable(true)]
        [DispId(-514)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Enabled
        {
            get
            {
                if ((ocx != null) && PropsValid()) return ocx.Enabled;
                else return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                if (ocx != null) ocx.Enabled = value;
            }
        }

        [DispId(3)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Transparent
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("Transparent", ActiveXInvokeKind.PropertyGet);
                return ocx.Transparent;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("Transparent", ActiveXInvokeKind.PropertySet);
                ocx.Transparent = value;
            }
        }

        [DispId(5)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool UseVisualStyle
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("UseVisualStyle", ActiveXInvokeKind.PropertyGet);
                return ocx.UseVisualStyle;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("UseVisualStyle", ActiveXInvokeKind.PropertySet);
                ocx.UseVisualStyle = value;
            }
        }

        [DispId(6)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual AppearanceStyle Appearance
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("Appearance", ActiveXInvokeKind.PropertyGet);
                return ocx.Appearance;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("Appearance", ActiveXInvokeKind.PropertySet);
                ocx.Appearance = value;
            }
        }

        [DispId(7)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual AlignmentStyle TextAlignment
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("TextAlignment", ActiveXInvokeKind.PropertyGet);
                return ocx.TextAlignment;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("TextAlignment", ActiveXInvokeKind.PropertySet);
                ocx.TextAlignment = value;
            }
        }

        [DispId(8)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MultiLine
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("MultiLine", ActiveXInvokeKind.PropertyGet);
                return ocx.MultiLine;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("MultiLine", ActiveXInvokeKind.PropertySet);
                ocx.MultiLine = value;
            }
        }

        /// <summary>
        /// The control's checked state; reading or writing it before the control is attached throws
        /// InvalidActiveXStateException.
        /// </summary>
        [DispId(0)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Value
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("Value", ActiveXInvokeKind.PropertyGet);
                return ocx.Value;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("Value", ActiveXInvokeKind.PropertySet);
                ocx.Value = value;
            }
        }

        /// <summary>
        /// RightToLeft here is a bool passed directly to the control, overriding the base property
        /// with the same fallback rule as Enabled.
        /// </summary>
        [Browsable(true)]
        [DispId(-611)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool RightToLeft
        {
            get
            {
                if ((ocx != null) && PropsValid()) return ocx.RightToLeft;
                else return base.RightToLeft;
            }
            set
            {
                base.RightToLeft = value;
                if (ocx != null) ocx.RightToLeft = value;
            }
        }

        [DispId(30)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool EnableMarkup
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("EnableMarkup", ActiveXInvokeKind.PropertyGet);
                return ocx.EnableMarkup;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("EnableMarkup", ActiveXInvokeKind.PropertySet);
                ocx.EnableMarkup = value;
            }
        }

        [DispId(32)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DrawFocusRect
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("DrawFocusRect", ActiveXInvokeKind.PropertyGet);
                return ocx.DrawFocusRect;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("DrawFocusRect", ActiveXInvokeKind.PropertySet);
                ocx.DrawFocusRect = value;
            }
        }

        [DispId(37)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CheckAlignment Alignment
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("Alignment", ActiveXInvokeKind.PropertyGet);
                return ocx.Alignment;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("Alignment", ActiveXInvokeKind.PropertySet);
                ocx.Alignment = value;
            }
        }

        [DispId(52)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual OLEDropConstants OLEDropMode
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("OLEDropMode", ActiveXInvokeKind.PropertyGet);
                return ocx.OLEDropMode;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("OLEDropMode", ActiveXInvokeKind.PropertySet);
                ocx.OLEDropMode = value;
            }
        }

        [DispId(70)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ControlToolTip
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("ControlToolTip", ActiveXInvokeKind.PropertyGet);
                return ocx.ControlToolTip;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("ControlToolTip", ActiveXInvokeKind.PropertySet);
                ocx.ControlToolTip = value;
            }
        }

        /// <summary>
        /// Passed straight to the control with no interpretation on the managed side.
        /// </summary>
        [DispId(10002000)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ReCreateReparented
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("ReCreateReparented", ActiveXInvokeKind.PropertyGet);
                return ocx.ReCreateReparented;
            }
            set
            {
                if (ocx == null) throw new InvalidActiveXStateException("ReCreateReparented", ActiveXInvokeKind.PropertySet);
                ocx.ReCreateReparented = value;
            }
        }

        /// <summary>
        /// Read-only: only a getter is defined, and it returns the control's MarkupContext object
        /// as given by the COM interface.
        /// </summary>
        [DispId(40)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual MarkupContext MarkupContext
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("MarkupContext", ActiveXInvokeKind.PropertyGet);
                return ocx.MarkupContext;
            }
        }

        /// <summary>
        /// Read-only like MarkupContext, returning the control's ToolTipContext object.
        /// </summary>
        [DispId(71)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ToolTipContext ToolTipContext
        {
            get
            {
                if (ocx == null) throw new InvalidActiveXStateException("ToolTipContext", ActiveXInvokeKind.PropertyGet);
                return ocx.ToolTipContext;
            }
        }

        /// <summary>
        /// The Event suffix keeps this distinct from Control.Click, which AxHost inherits;
        /// MouseDownEvent, MouseMoveEvent, MouseUpEvent and the key events below use the suffix for
        /// the same clash.
        /// </summary>
        public event EventHandler ClickEvent;

        public event EventHandler DblClick;

        public event _DRadioButtonEvents_MouseDownEventHandler MouseDownEvent;

        public event _DRadioButtonEvents_MouseMoveEventHandler MouseMoveEvent;

        public event _DRadioButtonEvents_MouseUpEventHandler MouseUpEvent;

        public event _DRadioButtonEvents_KeyDownEventHandler KeyDownEvent;

        public event _DRadioButtonEvents_KeyPressEventHandler KeyPressEvent;

        public event _DRadioButtonEvents_KeyUpEventHandler KeyUpEvent;

        public event _DRadioButtonEvents_OLEDragOverEventHandler OLEDragOver;

        public event _DRadioButtonEvents_OLEDragDropEventHandler OLEDragDrop;

        /// <summary>
        /// Has no counterpart on Control, so it keeps the plain name; it is raised through
        /// RaiseOnReCreated.
        /// </summary>
        public event EventHandler ReCreated;

        /// <summary>
        /// Shows the control's about dialog; also the target of the delegate registered in the
        /// constructor.
        /// </summary>
        public virtual void AboutBox()
        {
            if (ocx == null) throw new InvalidActiveXStateException("AboutBox", ActiveXInvokeKind.MethodInvoke);
            ocx.AboutBox();
        }

        /// <summary>
        /// Any exception during sink setup is caught, so the wrapper still works for properties but
        /// its events are never raised.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The multicaster is created before the cookie because the connection point needs
                // a live sink object to advise.
                eventMulticaster = new AxRadioButtonEventMulticaster(this);
                // Connects the multicaster to the control's _DRadioButtonEvents source interface;
                // the returned cookie is the only handle for undoing it.
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(_DRadioButtonEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Undoes the advise made in CreateSink; exceptions here are caught, including the case
        /// where CreateSink left cookie unset.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Casts the generic OCX object from GetOcx to _DRadioButton; if the cast fails the
        /// exception is caught and ocx stays null, so guarded members keep throwing.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (_DRadioButton)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Invokes subscribers only when at least one handler is attached; with none, the call does
        /// nothing.
        /// </summary>
        internal void RaiseOnClickEvent(object sender, EventArgs e)
        {
            if (ClickEvent != null) ClickEvent(sender, e);
        }

        internal void RaiseOnDblClick(object sender, EventArgs e)
        {
            if (DblClick != null) DblClick(sender, e);
        }

        /// <summary>
        /// Passes through the control-specific event arguments unchanged; the other mouse, key and
        /// drag Raise methods follow the same shape.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, _DRadioButtonEvents_MouseDownEvent e)
        {
            if (MouseDownEvent != null) MouseDownEvent(sender, e);
        }

        internal void RaiseOnMouseMoveEvent(object sender, _DRadioButtonEvents_MouseMoveEvent e)
        {
            if (MouseMoveEvent != null) MouseMoveEvent(sender, e);
        }

        internal void RaiseOnMouseUpEvent(object sender, _DRadioButtonEvents_MouseUpEvent e)
        {
            if (MouseUpEvent != null) MouseUpEvent(sender, e);
        }

        internal void RaiseOnKeyDownEvent(object sender, _DRadioButtonEvents_KeyDownEvent e)
        {
            if (KeyDownEvent != null) KeyDownEvent(sender, e);
        }

        internal void RaiseOnKeyPressEvent(object sender, _DRadioButtonEvents_KeyPressEvent e)
        {
            if (KeyPressEvent != null) KeyPressEvent(sender, e);
        }

        internal void RaiseOnKeyUpEvent(object sender, _DRadioButtonEvents_KeyUpEvent e)
        {
            if (KeyUpEvent != null) KeyUpEvent(sender, e);
        }

        internal void RaiseOnOLEDragOver(object sender, _DRadioButtonEvents_OLEDragOverEvent e)
        {
            if (OLEDragOver != null) OLEDragOver(sender, e);
        }

        internal void RaiseOnOLEDragDrop(object sender, _DRadioButtonEvents_OLEDragDropEvent e)
        {
            if (OLEDragDrop != null) OLEDragDrop(sender, e);
        }

        /// <summary>
        /// Forwards the sender and arguments given by the caller to ReCreated subscribers, if any.
        /// </summary>
        internal void RaiseOnReCreated(object sender, EventArgs e)
        {
            if (ReCreated != null) ReCreated(sender, e);
        }
    }
}
