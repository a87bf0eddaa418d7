/*
 * Wraps a COM tag-cloud control in a Windows Forms AxHost, exposing its layout, gradient, border
 * and sort settings, its tag list operations and its RClick, DoubleClickEvent and SelectionChanged
 * events to .NET code. AxHost creates the COM object through CreateInstanceCore, then
 * AttachInterfaces stores it as _DTagCloud in ocx and CreateSink registers a multicaster for the
 * _DTagCloudEvents connection point. Every public property and method guards on ocx and throws
 * InvalidActiveXStateException until the COM control is attached, and otherwise passes arguments
 * and results through unchanged, apart from colors, which are converted between
 * System.Drawing.Color and the COM side's unsigned OLE color values. The three internal Raise
 * methods are how event data reaches the public events.
 */
#pragma warning disable 1591

namespace AxXtremeSuiteControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// DefaultEvent("RClick") makes RClick the event the designer wires up when the control is
    /// double-clicked; the Clsid attribute names the COM class AxHost loads.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("Generic")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{c0de1910-9159-461c-b514-b69932020221}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.ComponentModel.DefaultEvent("RClick")]
    public class AxTagCloud : AxHost
    {
        /// <summary>
        /// Typed COM interface for the tag cloud; null until AttachInterfaces succeeds, which is
        /// why each member checks it first.
        /// </summary>
        private XtremeSuiteControls._DTagCloud ocx;
        /// <summary>
        /// Receiver registered with the control's _DTagCloudEvents connection point; it holds a
        /// reference back to this host.
        /// </summary>
        private AxTagCloudEventMulticaster eventMulticaster;
        /// <summary>
        /// Keeps the connection point link alive so DetachSink can disconnect it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The COM object is built by AxSuiteControls.CreateComObject from the class id rather than
        /// by AxHost's default creation.
        /// </summary>
        protected override object CreateInstanceCore(System.Guid clsid)
        {
            return AxSuiteControls.CreateComObject(clsid);
        }
        
        /// <summary>
        /// The class id string must match the Clsid attribute; AxHost uses it to find the COM
        /// class.
        /// </summary>
        public AxTagCloud() : 
                base("c0de1910-9159-461c-b514-b69932020221")
        {
            // Lets AxHost show the control's About dialog through AboutBox.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }
        
        /// <summary>
        /// Hidden stops the designer from serializing this value into generated code; DispId maps
        /// the property to the COM member with that dispatch id.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual int TagCloudMargin
        {
            get
            {
                // Guard used by every member: reaching the COM control before it is attached
                // throws, naming the member and the kind of access.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TagCloudMargin", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TagCloudMargin;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TagCloudMargin", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TagCloudMargin = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual int TagCloudPadding
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TagCloudPadding", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TagCloudPadding;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TagCloudPadding", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TagCloudPadding = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual bool EnableTooltip
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableTooltip", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableTooltip;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableTooltip", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableTooltip = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual bool EnableFocusRect
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableFocusRect", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableFocusRect;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("EnableFocusRect", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableFocusRect = value;
            }
        }
        
        /// <summary>
        /// The value is the COM library's XTPTagCloudSort enumeration, passed through without
        /// conversion.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual XtremeSuiteControls.XTPTagCloudSort SortOrder
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SortOrder", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SortOrder;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SortOrder", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SortOrder = value;
            }
        }
        
        /// <summary>
        /// Browsable(false) hides the current selection from the property grid, as it is only
        /// meaningful at run time; the tag object comes straight from and goes straight to the COM
        /// control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual XtremeSuiteControls.TagCloudTag CurSel
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CurSel", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CurSel;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CurSel", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CurSel = value;
            }
        }

        /// <summary>
        /// The COM property is an unsigned integer color, as the ComAliasName records, so both
        /// accessors convert through AxHost's OLE color helpers.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(7)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color BackgroundGradientColorLight
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundGradientColorLight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // GetColorFromOleColor turns the control's unsigned OLE color value into a
                // System.Drawing.Color.
                return GetColorFromOleColor(this.ocx.BackgroundGradientColorLight);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundGradientColorLight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // GetOleColorFromColor converts the .NET color into the unsigned form the COM
                // property stores.
                this.ocx.BackgroundGradientColorLight = GetOleColorFromColor(value);
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(8)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color BackgroundGradientColorDark
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundGradientColorDark", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.BackgroundGradientColorDark);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundGradientColorDark", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BackgroundGradientColorDark = GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// A float passed through as is; any range the control applies is not checked here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(9)]
        public virtual float BackgroundGradientFactor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundGradientFactor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BackgroundGradientFactor;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundGradientFactor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BackgroundGradientFactor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color BorderColor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.BorderColor);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BorderColor = GetOleColorFromColor(value);
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(17)]
        public virtual bool HorizontalGradient
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("HorizontalGradient", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HorizontalGradient;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("HorizontalGradient", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HorizontalGradient = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(18)]
        public virtual bool IsAscending
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IsAscending", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IsAscending;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("IsAscending", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IsAscending = value;
            }
        }
        
        /// <summary>
        /// Handlers receive a _DTagCloudEvents_RClickEvent holding the event's data; it is raised
        /// only through RaiseOnRClick.
        /// </summary>
        public event _DTagCloudEvents_RClickEventHandler RClick;
        
        /// <summary>
        /// Given the Event suffix so it does not clash with the DoubleClick event inherited from
        /// Control.
        /// </summary>
        public event _DTagCloudEvents_DoubleClickEventHandler DoubleClickEvent;
        
        public event _DTagCloudEvents_SelectionChangedEventHandler SelectionChanged;
        
        /// <summary>
        /// The score and text go to the COM control unchanged, and the TagCloudTag it returns is
        /// handed back as is.
        /// </summary>
        public virtual XtremeSuiteControls.TagCloudTag Add(int score, string text)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Add", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            XtremeSuiteControls.TagCloudTag returnValue = this.ocx.Add(score, text);
            return returnValue;
        }
        
        /// <summary>
        /// Acts inside the COM control; this wrapper does not check whether a tag is selected.
        /// </summary>
        public virtual void RemoveSelectedTag()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("RemoveSelectedTag", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveSelectedTag();
        }
        
        public virtual void RemoveAll()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("RemoveAll", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveAll();
        }
        
        /// <summary>
        /// Forwards a layout recalculation request to the COM control; nothing is recalculated on
        /// the .NET side.
        /// </summary>
        public virtual void RecalcLayout()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("RecalcLayout", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RecalcLayout();
        }
        
        /// <summary>
        /// Returns whatever tag the COM control reports at the given point; the coordinates are
        /// passed on without conversion.
        /// </summary>
        public virtual XtremeSuiteControls.TagCloudTag HitTest(int x, int y)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("HitTest", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            XtremeSuiteControls.TagCloudTag returnValue = this.ocx.HitTest(x, y);
            return returnValue;
        }
        
        public virtual void RestoreDefaults()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("RestoreDefaults", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RestoreDefaults();
        }
        
        /// <summary>
        /// Score and text reach the COM control unchanged; this wrapper does not check that a tag
        /// is selected.
        /// </summary>
        public virtual void EditSelectedTag(int score, string text)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EditSelectedTag", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EditSelectedTag(score, text);
        }
        
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// Called by AxHost to start event delivery; it uses ocx and so relies on AttachInterfaces
        /// having set it. Any exception is caught and dropped, leaving the control without events.
        /// </summary>
        protected override void CreateSink()
        {
            try 
            {
                this.eventMulticaster = new AxTagCloudEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(XtremeSuiteControls._DTagCloudEvents));
            }
            catch (System.Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Disconnects the sink; an exception, including one from a cookie that was never created,
        /// is swallowed.
        /// </summary>
        protected override void DetachSink()
        {
            try 
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Casts the COM object from GetOcx to _DTagCloud; on failure the exception is dropped and
        /// ocx stays null, so all later member calls throw InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try 
            {
                this.ocx = ((XtremeSuiteControls._DTagCloud)(this.GetOcx()));
            }
            catch (System.Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Internal so only code in this assembly can raise RClick; the event data passes through
        /// unchanged, and nothing happens with no handlers.
        /// </summary>
        internal void RaiseOnRClick(object sender, _DTagCloudEvents_RClickEvent e)
        {
            if ((this.RClick != null))
            {
                this.RClick(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards to DoubleClickEvent handlers with the given sender and data, doing nothing when
        /// none are attached.
        /// </summary>
        internal void RaiseOnDoubleClickEvent(object sender, _DTagCloudEvents_DoubleClickEvent e)
        {
            if ((this.DoubleClickEvent != null))
            {
                this.DoubleClickEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the given selection-change data to SelectionChanged handlers, if any are
        /// attached.
        /// </summary>
        internal void RaiseOnSelectionChanged(object sender, _DTagCloudEvents_SelectionChangedEvent e)
        {
            if ((this.SelectionChanged != null))
            {
                this.SelectionChanged(sender, e);
            }
        }
    }
}
#pragma warning restore 1591
