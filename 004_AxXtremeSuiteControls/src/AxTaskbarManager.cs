/*
 * Wraps a COM taskbar manager in a Windows Forms AxHost, giving .NET code its jump list, overlay
 * icon and taskbar progress calls. AxHost creates the object through CreateInstanceCore,
 * AttachInterfaces stores it as _DTaskbarManager in ocx, and CreateSink connects a multicaster to
 * its _DTaskbarManagerEvents connection point; every public member throws
 * InvalidActiveXStateException while ocx is null.
 */
#pragma warning disable 1591

namespace AxXtremeSuiteControls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("Generic")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{c0de1910-2a14-45f4-920a-c02c893a4c1c}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxTaskbarManager : AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces succeeds; every member checks it before calling the COM
        /// control.
        /// </summary>
        private XtremeSuiteControls._DTaskbarManager ocx;
        private AxTaskbarManagerEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;
        
        protected override object CreateInstanceCore(System.Guid clsid)
        {
            return AxSuiteControls.CreateComObject(clsid);
        }
        
        public AxTaskbarManager() : 
                base("c0de1910-2a14-45f4-920a-c02c893a4c1c")
        {
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }
        
        /// <summary>
        /// Read-only and hidden from the property grid; the jump list object comes straight from
        /// the COM control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual XtremeSuiteControls.TaskbarManagerJumpList JumpList
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("JumpList", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.JumpList;
            }
        }
        
        /// <summary>
        /// Returns the COM control's own success flag; the icon and description are passed through
        /// unchanged.
        /// </summary>
        public virtual bool SetOverlayIcon(XtremeSuiteControls.ImageManagerIcon icon, string description)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetOverlayIcon", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = this.ocx.SetOverlayIcon(icon, description);
            return returnValue;
        }
        
        /// <summary>
        /// Both bounds reach the COM control unchanged; this wrapper does not check that rangeMin
        /// is below rangeMax.
        /// </summary>
        public virtual void SetProgressBarRange(int rangeMin, int rangeMax)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetProgressBarRange", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetProgressBarRange(rangeMin, rangeMax);
        }
        
        public virtual void SetProgressBarPosition(int progressPos)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetProgressBarPosition", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetProgressBarPosition(progressPos);
        }
        
        /// <summary>
        /// The TaskbarProgressFlag value is forwarded as is; its meaning is left to the COM
        /// control.
        /// </summary>
        public virtual void SetProgressBarState(XtremeSuiteControls.TaskbarProgressFlag flags)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetProgressBarState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetProgressBarState(flags);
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
        /// Any exception while connecting the sink is caught and dropped, leaving the control
        /// without events.
        /// </summary>
        protected override void CreateSink()
        {
            try 
            {
                this.eventMulticaster = new AxTaskbarManagerEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(XtremeSuiteControls._DTaskbarManagerEvents));
            }
            catch (System.Exception ex)
            {
            }
        }
        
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
        /// If the cast fails, ocx stays null and every later member call throws
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try 
            {
                this.ocx = ((XtremeSuiteControls._DTaskbarManager)(this.GetOcx()));
            }
            catch (System.Exception ex)
            {
            }
        }
    }
}
#pragma warning restore 1591
