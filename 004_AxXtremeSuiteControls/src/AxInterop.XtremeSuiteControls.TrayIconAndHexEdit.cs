/*
 * Wraps two COM controls, a tray icon and a hex editor, as Windows Forms controls by deriving from
 * AxHost. For each class, AxHost obtains the COM object through CreateInstanceCore, and
 * AttachInterfaces casts it to the typed interface kept in ocx. CreateSink then hooks a
 * multicaster to the object's event connection point using that same ocx, so the interface must be
 * attached before the sink is created. Custom properties and methods forward straight to ocx and
 * throw InvalidActiveXStateException while it is null. Stock properties fall back to the base
 * Control instead of throwing. COM events travel back through the multicaster to the internal
 * Raise methods, which fire the public .NET events.
 */
namespace AxXtremeSuiteControls
{
    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using stdole;
    using XtremeSuiteControls;

    /// <summary>
    /// A designer double-click on this control generates a handler for BalloonTipShown. The CLSID
    /// in ClsidAttribute repeats the string passed to the base constructor, since both name the
    /// same COM class.
    /// </summary>
    [DefaultEvent("BalloonTipShown")]
    [DesignTimeVisible(true)]
    [DebuggerStepThrough, AxHost.ClsidAttribute("{c0de1910-6ca4-494f-b1df-0f5d257bfdbd}"), DesignerCategory("Generic")]
    public class AxTrayIcon : AxHost
    {
        /// <summary>
        /// Typed interface to the live COM object. It is null until AttachInterfaces succeeds and
        /// stays null if the cast there fails; in that case Icon, ShowBalloonTip, MinimizeToTray,
        /// MaximizeFromTray and AboutBox all throw.
        /// </summary>
        private XtremeSuiteControls._DTrayIcon    ocx;
        /// <summary>
        /// Sink object handed to the connection point in CreateSink; it is built with a reference
        /// to this wrapper.
        /// </summary>
        private AxTrayIconEventMulticaster  eventMulticaster;
        /// <summary>
        /// Live connection to the COM event source, which DetachSink disconnects. It remains null
        /// if CreateSink failed.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Delegates creation of the COM object for clsid to AxSuiteControls.CreateComObject
        /// instead of AxHost's default creation. The returned object is what GetOcx later yields
        /// for the cast in AttachInterfaces.
        /// </summary>
        protected override object CreateInstanceCore(Guid clsid)
        {
            return AxSuiteControls.CreateComObject(clsid);
        }

        /// <summary>
        /// Passes the CLSID to AxHost and registers AboutBox as the handler for the designer's
        /// About verb. AboutBox throws if the verb is used before ocx exists.
        /// </summary>
        public AxTrayIcon() : base("c0de1910-6ca4-494f-b1df-0f5d257bfdbd")
        {
            SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// Stock Text property (DISPID -517) overriding Control.Text so that the .NET side and the
        /// COM side share one value.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-517)]
        public override string Text
        {
            get
            {
                // Reads from the COM control only once ocx exists and AxHost reports its
                // properties as valid. Before that, the value held by the base Control is returned
                // instead of throwing.
                if (ocx != null && PropsValid())
                {
                    return this.ocx.Text;
                }
                else
                {
                    return base.Text;
                }
            }

            set
            {
                // The base value is written first and unconditionally, so text set before the COM
                // object is attached is still kept on the .NET side. ocx is updated only if it is
                // already attached.
                base.Text = value;
                if (ocx != null)
                {
                    ocx.Text = value;
                }
            }
        }

        /// <summary>
        /// Icon crosses the COM boundary as an OLE picture. The getter converts the returned
        /// IPicture into a System.Drawing.Image, and the setter converts the Image back and casts
        /// it to StdPicture.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1)]
        [ComAliasName("stdole.StdPicture")]
        public virtual System.Drawing.Image Icon
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Icon", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetPictureFromIPicture(ocx.Icon);
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Icon", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Icon = (stdole.StdPicture)AxHost.GetIPictureFromPicture(value);
            }
        }

        /// <summary>
        /// These events are raised from COM notifications through the Raise methods below. None of
        /// them fire unless CreateSink connected successfully.
        /// </summary>
        public event EventHandler BalloonTipShown;
        public event EventHandler BalloonTipClosed;
        public event EventHandler BalloonTipClicked;
        public event EventHandler DblClick;
        /// <summary>
        /// Named with an Event suffix because Control already declares Click, MouseUp and
        /// MouseDown. The mouse events carry the COM event's own argument object rather than
        /// MouseEventArgs.
        /// </summary>
        public event EventHandler ClickEvent;
        public event _DTrayIconEvents_MouseUpEventHandler MouseUpEvent;
        public event _DTrayIconEvents_MouseDownEventHandler MouseDownEvent;

        /// <summary>
        /// Forwards all four arguments unchanged to the COM control. Their units and allowed values
        /// are interpreted there and are not checked here.
        /// </summary>
        public virtual void ShowBalloonTip(int timeout, string tipTitle, string tipText, int tipIcon )
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowBalloonTip", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.ShowBalloonTip(timeout, tipTitle, tipText, tipIcon);
        }

        /// <summary>
        /// Takes the window handle as a 32-bit int, so an IntPtr handle has to be converted before
        /// the call.
        /// </summary>
        public virtual void MinimizeToTray(int hWnd )
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MinimizeToTray", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.MinimizeToTray(hWnd);
        }

        /// <summary>
        /// Counterpart of MinimizeToTray, using the same int handle convention and the same null
        /// check.
        /// </summary>
        public virtual void MaximizeFromTray(int hWnd )
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MaximizeFromTray", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.MaximizeFromTray(hWnd);
        }

        /// <summary>
        /// Also reached through the About delegate registered in the constructor, so the designer
        /// verb throws in the same way when ocx is null.
        /// </summary>
        public virtual void AboutBox()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }

        /// <summary>
        /// Depends on ocx having been set by AttachInterfaces. Any failure, including a null ocx or
        /// an object without this event interface, is swallowed. That leaves cookie null and the
        /// public events silent, with no error reported.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxTrayIconEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(XtremeSuiteControls._DTrayIconEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed, cookie is null, and the resulting NullReferenceException
                // is absorbed by the empty catch.
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // Casts the object from GetOcx to the typed interface. A failed cast is swallowed
                // and leaves ocx null, so the problem surfaces later as
                // InvalidActiveXStateException from the members above.
                ocx = (XtremeSuiteControls._DTrayIcon)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each Raise method passes sender and arguments through unchanged and does nothing when no
        /// handler is subscribed.
        /// </summary>
        internal void RaiseOnBalloonTipShown(object sender, EventArgs e)
        {
            if (BalloonTipShown != null)
                BalloonTipShown(sender, e);
        }
        internal void RaiseOnBalloonTipClosed(object sender, EventArgs e)
        {
            if (BalloonTipClosed != null)
                BalloonTipClosed(sender, e);
        }
        internal void RaiseOnBalloonTipClicked(object sender, EventArgs e)
        {
            if (BalloonTipClicked != null)
                BalloonTipClicked(sender, e);
        }
        internal void RaiseOnDblClick(object sender, EventArgs e)
        {
            if (DblClick != null)
                DblClick(sender, e);
        }
        internal void RaiseOnClickEvent(object sender, EventArgs e)
        {
            if (ClickEvent != null)
                ClickEvent(sender, e);
        }
        /// <summary>
        /// The COM-defined MouseUp argument object is handed to subscribers as is, without
        /// translation into Windows Forms mouse data.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, _DTrayIconEvents_MouseUpEvent e)
        {
            if (MouseUpEvent != null)
                MouseUpEvent(sender, e);
        }
        internal void RaiseOnMouseDownEvent(object sender, _DTrayIconEvents_MouseDownEvent e)
        {
            if (MouseDownEvent != null)
                MouseDownEvent(sender, e);
        }
    }

    /// <summary>
    /// Follows the same wrapper pattern as AxTrayIcon, for the hex editor COM class. It declares no
    /// DefaultEvent, and its only event is ReCreated.
    /// </summary>
    [DesignTimeVisible(true)]
    [DebuggerStepThrough, AxHost.ClsidAttribute("{c0de1910-b7ef-4125-a870-113f0518a583}"), DesignerCategory("Generic")]
    public class AxHexEdit : AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces casts the OCX successfully. While it is null, every member
        /// except Enabled, ForeColor and BackColor throws InvalidActiveXStateException.
        /// </summary>
        private XtremeSuiteControls._DHexEdit    ocx;
        private AxHexEditEventMulticaster  eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;

        protected override object CreateInstanceCore(Guid clsid)
        {
            return AxSuiteControls.CreateComObject(clsid);
        }

        public AxHexEdit() : base("c0de1910-b7ef-4125-a870-113f0518a583")
        {
            SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// Hidden serialization keeps the designer from writing these properties into generated
        /// code. Each getter and setter only forwards to ocx, so none of them can be used before
        /// the COM object is attached.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1)]
        public virtual bool UseVisualStyle
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UseVisualStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.UseVisualStyle;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UseVisualStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.UseVisualStyle = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(2)]
        public virtual bool ShowAddress
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowAddress", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowAddress;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowAddress", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowAddress = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(3)]
        public virtual bool ShowHex
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowHex", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowHex;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowHex", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowHex = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(4)]
        public virtual bool ShowAscii
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowAscii", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowAscii;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowAscii", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowAscii = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(5)]
        public virtual bool WideAddress
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("WideAddress", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.WideAddress;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("WideAddress", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.WideAddress = value;
            }
        }

        /// <summary>
        /// Passed through without any range check; the COM control alone decides which per-row
        /// counts it accepts.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(6)]
        public virtual int BytePerRow
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BytePerRow", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BytePerRow;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BytePerRow", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BytePerRow = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(7)]
        public virtual bool Locked
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Locked", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Locked;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Locked", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Locked = value;
            }
        }

        /// <summary>
        /// Forwarded without validation, like BytePerRow, so this wrapper applies no rule for zero
        /// or negative values.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(8)]
        public virtual int MaxLength
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MaxLength", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MaxLength;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MaxLength", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.MaxLength = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(9)]
        public virtual XtremeSuiteControls.AppearanceStyle Appearance
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Appearance", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Appearance;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Appearance", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Appearance = value;
            }
        }

        /// <summary>
        /// Stock hWnd property (DISPID -515), hidden from the property grid. It reports the handle
        /// read from the COM control as an int, not Control.Handle, and it throws rather than
        /// falling back when ocx is null.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-515)]
        [ComAliasName("System.Int32")]
        public virtual int hWnd
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.hWnd;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.hWnd = value;
            }
        }

        /// <summary>
        /// Stock Enabled (DISPID -514) follows the same rule as AxTrayIcon.Text. It returns the COM
        /// value when ocx exists and properties are valid, and otherwise the base value; the setter
        /// always updates the base first.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-514)]
        public override bool Enabled
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    return this.ocx.Enabled;
                }
                else
                {
                    return base.Enabled;
                }
            }

            set
            {
                base.Enabled = value;
                if (ocx != null)
                {
                    ocx.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Converts between System.Drawing.Color and the unsigned OLE color the COM side stores.
        /// For example, Color.Red maps to the OLE value 0x000000FF because OLE colors keep red in
        /// the low byte.
        /// </summary>
        [ComAliasName("System.UInt32"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-513)]
        public override Color ForeColor
        {
            get
            {
                if (ocx != null && PropsValid())
                {
                    return GetColorFromOleColor(this.ocx.ForeColor);
                }
                else
                {
                    return base.ForeColor;
                }
            }

            set
            {
                // Stored on the base Control even when ocx is null, so a color chosen before
                // attachment is still returned by the getter's fallback branch.
                base.ForeColor = value;
                if (ocx != null)
                {
                    ocx.ForeColor = GetOleColorFromColor(value);
                }
            }
        }

        /// <summary>
        /// Uses the same conversion and fallback as ForeColor, under the stock BackColor DISPID
        /// -501.
        /// </summary>
        [ComAliasName("System.UInt32"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-501)]
        public override Color BackColor
        {
            get
            {
                if (ocx != null && PropsValid())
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
                base.BackColor = value;
                if (ocx != null)
                {
                    ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }

        /// <summary>
        /// Forwarded unchanged like the other custom flags and likewise unusable until ocx is
        /// attached.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(40)]
        public virtual bool ShowBorder
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowBorder", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowBorder;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ShowBorder", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowBorder = value;
            }
        }

        /// <summary>
        /// Forwarded unchanged. The wrapper itself does not link this flag to the Appearance or
        /// BackColor properties.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(110)]
        public virtual bool UpdateBackColorOnAppearanceChange
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UpdateBackColorOnAppearanceChange", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.UpdateBackColorOnAppearanceChange;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UpdateBackColorOnAppearanceChange", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.UpdateBackColorOnAppearanceChange = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(111)]
        public virtual bool UpdateForeColorOnAppearanceChange
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UpdateForeColorOnAppearanceChange", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.UpdateForeColorOnAppearanceChange;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UpdateForeColorOnAppearanceChange", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.UpdateForeColorOnAppearanceChange = value;
            }
        }

        /// <summary>
        /// This custom property uses a much larger DISPID than its neighbours; the number only has
        /// to match the COM interface's declaration.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(10002000)]
        public virtual bool ReCreateReparented
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ReCreateReparented;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ReCreateReparented = value;
            }
        }

        /// <summary>
        /// Read-only, because no setter is declared, so the value can change only inside the COM
        /// control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(11)]
        public virtual int Length
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Length", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Length;
            }
        }

        /// <summary>
        /// Raised through RaiseOnReCreated once CreateSink has connected the hex editor's event
        /// interface.
        /// </summary>
        public event EventHandler ReCreated;

        /// <summary>
        /// Passes the object across COM as a variant; which data types are accepted is decided by
        /// the control.
        /// </summary>
        public virtual void SetData(object data )
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetData(data);
        }

        /// <summary>
        /// Returns whatever object the control yields, with no conversion in this wrapper, so the
        /// caller must cast it.
        /// </summary>
        public virtual object GetData()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object pvData = ocx.GetData();
            return pvData;
        }

        public virtual void AboutBox()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }

        /// <summary>
        /// Mirrors AxTrayIcon.CreateSink but binds the hex editor's event interface. A failure
        /// leaves cookie null, so ReCreated is never raised.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxHexEditEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(XtremeSuiteControls._DHexEditEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // A null cookie after a failed CreateSink raises NullReferenceException, which the
                // empty catch absorbs.
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // A failed cast is swallowed here, leaving ocx null so that the guarded members
                // throw later.
                ocx = (XtremeSuiteControls._DHexEdit)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Forwards sender and arguments unchanged and does nothing when no handler is attached.
        /// </summary>
        internal void RaiseOnReCreated(object sender, EventArgs e)
        {
            if (ReCreated != null)
                ReCreated(sender, e);
        }
    }
}
