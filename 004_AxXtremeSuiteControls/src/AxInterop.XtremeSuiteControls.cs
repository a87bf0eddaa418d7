/*
 * Wraps two ActiveX controls, a group box and a color picker, as Windows Forms controls by
 * deriving from AxHost. Each wrapper keeps the COM interface in an ocx field, which
 * AttachInterfaces fills after the host has created the object. Most properties and methods
 * forward to ocx and throw InvalidActiveXStateException while it is still null. The overridden
 * Control properties (Font, BackColor, ForeColor, Enabled, RightToLeft) fall back to the AxHost
 * base value instead of throwing. CreateSink connects an event multicaster to the object's COM
 * event interface through a ConnectionPointCookie, and DetachSink disconnects it. The internal
 * RaiseOn methods pass events on to subscribers of the public events, and failures while attaching
 * or sinking are swallowed rather than rethrown.
 */
using AxXtremeSuiteControls;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using XtremeSuiteControls;

namespace AxXtremeSuiteControls
{
    /// <summary>
    /// Hosts the group box ActiveX object. The Clsid attribute and the string passed to the base
    /// constructor carry the same class id, and they must stay in step. DebuggerStepThrough makes
    /// the debugger step over these forwarding members instead of into them.
    /// </summary>
    [DebuggerStepThrough]
    [DesignerCategory("Generic")]
    [AxHost.Clsid("{c0de1910-85f1-47d9-a237-01be9203bb36}")]
    [DesignTimeVisible(true)]
    public class AxGroupBox : AxHost
    {
        /// <summary>
        /// Typed COM interface of the hosted object. It is null until AttachInterfaces succeeds,
        /// and every member that has no base fallback checks it before forwarding.
        /// </summary>
        private _DGroupBox ocx;

        /// <summary>
        /// Sink object that CreateSink advises on the connection point; a new one is built on each
        /// CreateSink call.
        /// </summary>
        private AxGroupBoxEventMulticaster eventMulticaster;

        /// <summary>
        /// Record of the event connection that DetachSink uses to disconnect; it stays null if
        /// CreateSink failed before assigning it.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Only stores the class id with AxHost; the COM object is created later through
        /// CreateInstanceCore, so ocx is still null when this constructor returns.
        /// </summary>
        public AxGroupBox()
            : base("c0de1910-85f1-47d9-a237-01be9203bb36")
        {
            // Registers AboutBox with AxHost so the host can offer the control's about dialog;
            // calling it before the object is attached still hits AboutBox's own null check.
            SetAboutBoxDelegate(AboutBox);
        }

        /// <summary>
        /// Replaces AxHost's default instantiation, so the object for the given class id is built
        /// by AxSuiteControls.CreateComObject.
        /// </summary>
        protected override object CreateInstanceCore(Guid clsid)
        {
            return AxSuiteControls.CreateComObject(clsid);
        }

        /// <summary>
        /// DISPID: -518.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-518)]
        public virtual string Caption
        {
            get
            {
                // There is no fallback value here: reading before the object is attached throws
                // InvalidActiveXStateException, naming the property and the get direction.
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "Caption", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Caption;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "Caption", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Caption = value;
            }
        }

        /// <summary>
        /// DISPID: -512.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-512)]
        [ComAliasName("stdole.StdFont")]
        public override Font Font
        {
            get
            {
                // The object's font is read only when ocx exists and AxHost's PropsValid says its
                // properties may be used; otherwise the value last stored on the base control is
                // returned.
                if (ocx != null && PropsValid())
                {
                    return AxHost.GetFontFromIFont(ocx.Font);
                }
                return base.Font;
            }
            set
            {
                // Stored on the base first, so a set made before attachment is not lost, and the
                // getter's fallback returns it.
                base.Font = value;
                if (ocx != null)
                {
                    // Turns the managed Font into an OLE font object; the cast to stdole.StdFont
                    // matches the type the interface's Font property takes.
                    ocx.Font = (stdole.StdFont)AxHost.GetIFontFromFont(value);
                }
            }
        }

        /// <summary>
        /// DISPID: -501.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-501)]
        [ComAliasName("System.UInt32")]
        public override Color BackColor
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    // OLE colors pack red in the low byte, so a value of 0x000000FF read from the
                    // object comes back as a color of (255, 0, 0).
                    return AxHost.GetColorFromOleColor(ocx.BackColor);
                }
                return base.BackColor;
            }
            set
            {
                // Base first, then the object; with no ocx only the managed value changes.
                base.BackColor = value;
                if (ocx != null)
                {
                    // This is the reverse conversion: Color.FromArgb(0, 128, 255) is sent as
                    // 0x00FF8000, with blue in the high byte and alpha dropped.
                    ocx.BackColor = AxHost.GetOleColorFromColor(value);
                }
            }
        }

        /// <summary>
        /// DISPID: -513.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-513)]
        [ComAliasName("System.UInt32")]
        public override Color ForeColor
        {
            get
            {
                // Same read path as BackColor: the object's value is used only when it is attached
                // and PropsValid holds, and the base value is used otherwise.
                if (ocx != null && PropsValid())
                {
                    return AxHost.GetColorFromOleColor(ocx.ForeColor);
                }
                return base.ForeColor;
            }
            set
            {
                // As with BackColor, the base keeps the value even when there is no object to
                // receive it.
                base.ForeColor = value;
                if (ocx != null)
                {
                    ocx.ForeColor = AxHost.GetOleColorFromColor(value);
                }
            }
        }

        /// <summary>
        /// DISPID: -515.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-515)]
        [ComAliasName("System.Int32")]
        public virtual int hWnd
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "hWnd", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Window handle as the object reports it, typed as a 32-bit int; Browsable(false)
                // keeps it out of the property grid.
                return ocx.hWnd;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "hWnd", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwards the value to the object without touching the AxHost's own window
                // handle.
                ocx.hWnd = value;
            }
        }

        /// <summary>
        /// DISPID: -514.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-514)]
        public override bool Enabled
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    // Reads the object's flag only when it is attached and its properties are
                    // valid; otherwise it reports the WinForms enable state.
                    return ocx.Enabled;
                }
                return base.Enabled;
            }
            set
            {
                // Setting the base first keeps the WinForms enable state in step with the
                // object's, and works even before the object exists.
                base.Enabled = value;
                if (ocx != null)
                {
                    ocx.Enabled = value;
                }
            }
        }

        /// <summary>
        /// DISPID: 3.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual bool Transparent
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "Transparent", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Plain pass-through to the object; unlike the overridden properties it has no
                // base value to fall back on.
                return ocx.Transparent;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "Transparent", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Transparent = value;
            }
        }

        /// <summary>
        /// DISPID: 5.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual bool UseVisualStyle
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "UseVisualStyle", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.UseVisualStyle;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "UseVisualStyle", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.UseVisualStyle = value;
            }
        }

        /// <summary>
        /// DISPID: 6.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual AppearanceStyle Appearance
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "Appearance", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns the interop enum value exactly as the object reports it, with no range
                // check on this side.
                return ocx.Appearance;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "Appearance", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Appearance = value;
            }
        }

        /// <summary>
        /// DISPID: 11.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(11)]
        public virtual GroupBoxBorderStyle BorderStyle
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "BorderStyle", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns the interop border enum unchanged; setting it forwards any value the
                // enum holds, again without checking.
                return ocx.BorderStyle;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "BorderStyle", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderStyle = value;
            }
        }

        /// <summary>
        /// DISPID: -611.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-611)]
        public override bool RightToLeft
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    // The object's value is used only when attached and valid; otherwise the base
                    // value is used.
                    return ocx.RightToLeft;
                }
                return base.RightToLeft;
            }
            set
            {
                // Base first, so the setting is kept even when no object is attached yet.
                base.RightToLeft = value;
                if (ocx != null)
                {
                    ocx.RightToLeft = value;
                }
            }
        }

        /// <summary>
        /// DISPID: 10002000.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10002000)]
        public virtual bool ReCreateReparented
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "ReCreateReparented", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Forwarded to the object like the other plain properties, and it throws when ocx
                // is null.
                return ocx.ReCreateReparented;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "ReCreateReparented", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ReCreateReparented = value;
            }
        }

        /// <summary>
        /// These events carry the interop event-argument types of the group box's COM event
        /// interface, not WinForms MouseEventArgs. The Event suffix keeps them apart from Control's
        /// own MouseDown and KeyDown.
        /// </summary>
        public event _DGroupBoxEvents_MouseDownEventHandler MouseDownEvent;

        public event _DGroupBoxEvents_MouseMoveEventHandler MouseMoveEvent;

        public event _DGroupBoxEvents_MouseUpEventHandler MouseUpEvent;

        public event _DGroupBoxEvents_KeyDownEventHandler KeyDownEvent;

        public event _DGroupBoxEvents_KeyPressEventHandler KeyPressEvent;

        public event _DGroupBoxEvents_KeyUpEventHandler KeyUpEvent;

        /// <summary>
        /// Plain EventHandler event; RaiseOnReCreated forwards its sender and arguments unchanged.
        /// </summary>
        public event EventHandler ReCreated;

        /// <summary>
        /// Opens the object's about dialog; this is the method that the constructor registers with
        /// SetAboutBoxDelegate.
        /// </summary>
        public virtual void AboutBox()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(name: "AboutBox", kind: AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }

        /// <summary>
        /// Reads ocx, so it relies on AttachInterfaces having set it first. The
        /// ConnectionPointCookie constructor looks up the _DGroupBoxEvents connection point on the
        /// object and advises the multicaster. If any step throws, the exception is dropped and the
        /// control raises no COM events.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // Built before the cookie because the cookie advises this exact object; it is
                // given this control as its constructor argument.
                eventMulticaster = new AxGroupBoxEventMulticaster(this);
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(_DGroupBoxEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Undoes the advise made in CreateSink. If CreateSink never set cookie, the call on null
        /// throws and the catch absorbs it, so DetachSink does not throw either way.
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
        /// Casts the created object to _DGroupBox. If the cast fails, the exception is swallowed
        /// and ocx stays null, so later member access throws InvalidActiveXStateException instead.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (_DGroupBox)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can raise the event. With no subscribers the
        /// delegate is null and the call does nothing.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, _DGroupBoxEvents_MouseDownEvent e)
        {
            if (MouseDownEvent != null)
            {
                MouseDownEvent(sender, e);
            }
        }

        /// <summary>
        /// Same pattern for MouseMove: a null check, then every subscriber is invoked with the
        /// sender and arguments passed in.
        /// </summary>
        internal void RaiseOnMouseMoveEvent(object sender, _DGroupBoxEvents_MouseMoveEvent e)
        {
            if (MouseMoveEvent != null)
            {
                MouseMoveEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards MouseUp to subscribers; the arguments are passed on without being converted to
        /// WinForms types.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, _DGroupBoxEvents_MouseUpEvent e)
        {
            if (MouseUpEvent != null)
            {
                MouseUpEvent(sender, e);
            }
        }

        /// <summary>
        /// The key events follow the same pattern: a null check first, because invoking a null
        /// delegate would throw.
        /// </summary>
        internal void RaiseOnKeyDownEvent(object sender, _DGroupBoxEvents_KeyDownEvent e)
        {
            if (KeyDownEvent != null)
            {
                KeyDownEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards KeyPress arguments as received; any change a handler makes to them stays in
        /// that argument object.
        /// </summary>
        internal void RaiseOnKeyPressEvent(object sender, _DGroupBoxEvents_KeyPressEvent e)
        {
            if (KeyPressEvent != null)
            {
                KeyPressEvent(sender, e);
            }
        }

        /// <summary>
        /// KeyUp follows the same pattern as KeyDown.
        /// </summary>
        internal void RaiseOnKeyUpEvent(object sender, _DGroupBoxEvents_KeyUpEvent e)
        {
            if (KeyUpEvent != null)
            {
                KeyUpEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises ReCreated with the caller's sender, which need not be this control.
        /// </summary>
        internal void RaiseOnReCreated(object sender, EventArgs e)
        {
            if (ReCreated != null)
            {
                ReCreated(sender, e);
            }
        }
    }

    /// <summary>
    /// Hosts the color picker ActiveX object. It is built like AxGroupBox but has its own class id,
    /// interface and event interface, plus extra color, tooltip and click members.
    /// </summary>
    [DebuggerStepThrough]
    [DesignerCategory("Generic")]
    [AxHost.Clsid("{c0de1910-000d-4cb4-a924-d00a640a917d}")]
    [DesignTimeVisible(true)]
    public class AxColorPicker : AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces casts the created object to _DColorPicker; every member that
        /// has no base fallback throws while it is null.
        /// </summary>
        private _DColorPicker ocx;

        /// <summary>
        /// Sink for _DColorPickerEvents, created in CreateSink.
        /// </summary>
        private AxColorPickerEventMulticaster eventMulticaster;

        /// <summary>
        /// Set only when CreateSink gets as far as creating the cookie; DetachSink relies on it.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// Stores the picker's class id with AxHost; object creation happens later, through
        /// CreateInstanceCore.
        /// </summary>
        public AxColorPicker()
            : base("c0de1910-000d-4cb4-a924-d00a640a917d")
        {
            // Wires the about-box verb to AboutBox, which throws until the object is attached.
            SetAboutBoxDelegate(AboutBox);
        }

        /// <summary>
        /// Creates the picker's COM object through AxSuiteControls.CreateComObject, the same route
        /// the group box uses.
        /// </summary>
        protected override object CreateInstanceCore(Guid clsid)
        {
            return AxSuiteControls.CreateComObject(clsid);
        }

        /// <summary>
        /// DISPID: -518.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-518)]
        public virtual string Caption
        {
            get
            {
                // Throws rather than returning a default while the object is not attached.
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "Caption", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Caption;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "Caption", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Caption = value;
            }
        }

        /// <summary>
        /// DISPID: -512.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-512)]
        [ComAliasName("stdole.StdFont")]
        public override Font Font
        {
            get
            {
                // Falls back to base.Font when ocx is null or PropsValid is false.
                if (ocx != null && PropsValid())
                {
                    return AxHost.GetFontFromIFont(ocx.Font);
                }
                return base.Font;
            }
            set
            {
                // The base keeps the font so the getter's fallback matches what was last set.
                base.Font = value;
                if (ocx != null)
                {
                    ocx.Font = (stdole.StdFont)AxHost.GetIFontFromFont(value);
                }
            }
        }

        /// <summary>
        /// DISPID: -501.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-501)]
        [ComAliasName("System.UInt32")]
        public override Color BackColor
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    // Converts the OLE color, so 0x0000FF00 from the object is read as (0, 255,
                    // 0).
                    return AxHost.GetColorFromOleColor(ocx.BackColor);
                }
                return base.BackColor;
            }
            set
            {
                // This wrapper has no ForeColor override, so ForeColor stays purely managed while
                // BackColor is mirrored to the object.
                base.BackColor = value;
                if (ocx != null)
                {
                    ocx.BackColor = AxHost.GetOleColorFromColor(value);
                }
            }
        }

        /// <summary>
        /// DISPID: -515.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-515)]
        [ComAliasName("System.Int32")]
        public virtual int hWnd
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "hWnd", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Window handle reported by the object as an int; hidden from the property grid.
                return ocx.hWnd;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "hWnd", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.hWnd = value;
            }
        }

        /// <summary>
        /// DISPID: -514.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-514)]
        public override bool Enabled
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    // Object's value when attached and valid, otherwise the WinForms state.
                    return ocx.Enabled;
                }
                return base.Enabled;
            }
            set
            {
                // Keeps the base and the object in step; before attachment only the base changes.
                base.Enabled = value;
                if (ocx != null)
                {
                    ocx.Enabled = value;
                }
            }
        }

        /// <summary>
        /// DISPID: 3.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual bool Transparent
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "Transparent", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Plain pass-through; it throws while the object is absent.
                return ocx.Transparent;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "Transparent", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Transparent = value;
            }
        }

        /// <summary>
        /// DISPID: 4.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual bool FlatStyle
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "FlatStyle", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // A bool on this interface, unlike WinForms' FlatStyle enum, and simply forwarded.
                return ocx.FlatStyle;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "FlatStyle", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.FlatStyle = value;
            }
        }

        /// <summary>
        /// DISPID: 5.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual bool UseVisualStyle
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "UseVisualStyle", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.UseVisualStyle;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "UseVisualStyle", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.UseVisualStyle = value;
            }
        }

        /// <summary>
        /// DISPID: 6.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual AppearanceStyle Appearance
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "Appearance", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Interop enum returned as the object gives it.
                return ocx.Appearance;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "Appearance", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Appearance = value;
            }
        }

        /// <summary>
        /// DISPID: 26.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(26)]
        [ComAliasName("System.UInt32")]
        public virtual Color SelectedColor
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "SelectedColor", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Unlike BackColor, there is no base fallback: the OLE color read from the object
                // is converted, and reading before attachment throws.
                return AxHost.GetColorFromOleColor(ocx.SelectedColor);
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "SelectedColor", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Color.FromArgb(0, 0, 255) is sent as 0x00FF0000, because blue moves to the high
                // byte and alpha is dropped.
                ocx.SelectedColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// DISPID: 27.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(27)]
        [ComAliasName("System.UInt32")]
        public virtual Color DefaultColor
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "DefaultColor", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Converted from OLE like SelectedColor; it has no managed copy of its own.
                return AxHost.GetColorFromOleColor(ocx.DefaultColor);
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "DefaultColor", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Any alpha channel in the Color is lost in the conversion to an OLE color.
                ocx.DefaultColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// DISPID: 30.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(30)]
        public virtual bool ShowAutomaticColor
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "ShowAutomaticColor", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Forwarded to the object with no local copy, so it has no value before
                // attachment.
                return ocx.ShowAutomaticColor;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "ShowAutomaticColor", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowAutomaticColor = value;
            }
        }

        /// <summary>
        /// DISPID: 31.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(31)]
        public virtual bool ShowMoreColors
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "ShowMoreColors", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Forwarded like ShowAutomaticColor; both getter and setter need the object.
                return ocx.ShowMoreColors;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "ShowMoreColors", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowMoreColors = value;
            }
        }

        /// <summary>
        /// DISPID: 70.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(70)]
        public virtual string ControlToolTip
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "ControlToolTip", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The tooltip text is the object's own property, separate from any WinForms
                // ToolTip component on the form.
                return ocx.ControlToolTip;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "ControlToolTip", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ControlToolTip = value;
            }
        }

        /// <summary>
        /// DISPID: 10002000.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10002000)]
        public virtual bool ReCreateReparented
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "ReCreateReparented", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Forwarded unchanged; it throws when ocx is null.
                return ocx.ReCreateReparented;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "ReCreateReparented", kind: AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ReCreateReparented = value;
            }
        }

        /// <summary>
        /// DISPID: 71.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(71)]
        public virtual ToolTipContext ToolTipContext
        {
            // Read-only: there is no setter, and the value is the interop ToolTipContext object
            // taken from the control.
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(name: "ToolTipContext", kind: AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToolTipContext;
            }
        }

        /// <summary>
        /// Only the color picker exposes a click event, and it uses plain EventHandler arguments.
        /// </summary>
        public event EventHandler ClickEvent;

        /// <summary>
        /// Mouse and key events use the picker's own interop argument types, which are not
        /// interchangeable with the group box's.
        /// </summary>
        public event _DColorPickerEvents_MouseDownEventHandler MouseDownEvent;

        public event _DColorPickerEvents_MouseMoveEventHandler MouseMoveEvent;

        public event _DColorPickerEvents_MouseUpEventHandler MouseUpEvent;

        public event _DColorPickerEvents_KeyDownEventHandler KeyDownEvent;

        public event _DColorPickerEvents_KeyPressEventHandler KeyPressEvent;

        public event _DColorPickerEvents_KeyUpEventHandler KeyUpEvent;

        /// <summary>
        /// Same shape as the group box's ReCreated event.
        /// </summary>
        public event EventHandler ReCreated;

        /// <summary>
        /// Target of the about-box delegate registered in the constructor.
        /// </summary>
        public virtual void AboutBox()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(name: "AboutBox", kind: AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }

        /// <summary>
        /// Forwards to the object's method; any effect on SelectedColor comes from the object, not
        /// from this wrapper.
        /// </summary>
        public virtual void SetNoColor()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(name: "SetNoColor", kind: AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetNoColor();
        }

        /// <summary>
        /// Returns the object's 32-bit int result unchanged, with no conversion to Color as
        /// SelectedColor does.
        /// </summary>
        public virtual int GetSelectedAsLong()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(name: "GetSelectedAsLong", kind: AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int result = ocx.GetSelectedAsLong();
            return result;
        }

        /// <summary>
        /// Depends on ocx from AttachInterfaces; any failure to find or advise the
        /// _DColorPickerEvents connection point is swallowed, leaving the picker without events.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // Created first because the cookie must advise this specific sink instance.
                eventMulticaster = new AxColorPickerEventMulticaster(this);
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(_DColorPickerEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disconnects the advise; a null cookie or a failed disconnect is caught, so DetachSink
        /// never throws.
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
        /// A failed cast leaves ocx null rather than throwing here; the error surfaces later as
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (_DColorPicker)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Raises ClickEvent only when it has subscribers; otherwise the call does nothing.
        /// </summary>
        internal void RaiseOnClickEvent(object sender, EventArgs e)
        {
            if (ClickEvent != null)
            {
                ClickEvent(sender, e);
            }
        }

        /// <summary>
        /// Null check, then every MouseDown subscriber is invoked with the given sender and
        /// arguments.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, _DColorPickerEvents_MouseDownEvent e)
        {
            if (MouseDownEvent != null)
            {
                MouseDownEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards MouseMove without converting the interop arguments.
        /// </summary>
        internal void RaiseOnMouseMoveEvent(object sender, _DColorPickerEvents_MouseMoveEvent e)
        {
            if (MouseMoveEvent != null)
            {
                MouseMoveEvent(sender, e);
            }
        }

        /// <summary>
        /// MouseUp follows the same guard-and-invoke pattern.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, _DColorPickerEvents_MouseUpEvent e)
        {
            if (MouseUpEvent != null)
            {
                MouseUpEvent(sender, e);
            }
        }

        /// <summary>
        /// KeyDown is forwarded only when there are subscribers.
        /// </summary>
        internal void RaiseOnKeyDownEvent(object sender, _DColorPickerEvents_KeyDownEvent e)
        {
            if (KeyDownEvent != null)
            {
                KeyDownEvent(sender, e);
            }
        }

        /// <summary>
        /// KeyPress arguments pass through as the same object.
        /// </summary>
        internal void RaiseOnKeyPressEvent(object sender, _DColorPickerEvents_KeyPressEvent e)
        {
            if (KeyPressEvent != null)
            {
                KeyPressEvent(sender, e);
            }
        }

        /// <summary>
        /// KeyUp follows the same pattern as KeyDown.
        /// </summary>
        internal void RaiseOnKeyUpEvent(object sender, _DColorPickerEvents_KeyUpEvent e)
        {
            if (KeyUpEvent != null)
            {
                KeyUpEvent(sender, e);
            }
        }

        /// <summary>
        /// Passes ReCreated on to subscribers with the caller's sender and arguments.
        /// </summary>
        internal void RaiseOnReCreated(object sender, EventArgs e)
        {
            if (ReCreated != null)
            {
                ReCreated(sender, e);
            }
        }
    }
}
