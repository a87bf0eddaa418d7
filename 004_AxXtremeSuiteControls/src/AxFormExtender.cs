/*
 * Wraps a COM form-extender control in a Windows Forms AxHost so .NET code can read and set its
 * properties, call its methods and receive its ReCreated event. AxHost drives the lifetime:
 * CreateInstanceCore makes the COM object, AttachInterfaces casts it to _DFormExtender and keeps
 * it in ocx, and CreateSink connects an event multicaster to the object's _DFormExtenderEvents
 * connection point, which DetachSink later disconnects. Every public property and method forwards
 * straight to ocx and throws InvalidActiveXStateException while ocx is still null, so none of them
 * work before the COM control exists and is attached.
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
    /// DebuggerStepThrough makes the debugger step over these members, and DesignTimeVisible(true)
    /// lets the designer show the control; the Clsid attribute names the COM class the host loads.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("Generic")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{c0de1910-9796-4f31-8ecf-208741cb4e49}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxFormExtender : AxHost
    {
        /// <summary>
        /// The typed COM interface every member calls through; it stays null until AttachInterfaces
        /// succeeds, and each member checks it before use.
        /// </summary>
        private XtremeSuiteControls._DFormExtender ocx;
        /// <summary>
        /// The object registered with the COM connection point as the receiver of the control's
        /// _DFormExtenderEvents calls; it is built with a reference back to this host.
        /// </summary>
        private AxFormExtenderEventMulticaster eventMulticaster;
        /// <summary>
        /// Handle for the connection made in CreateSink; DetachSink needs it to break that
        /// connection, so it must survive as long as the sink is attached.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Creation of the COM object is handed to AxSuiteControls.CreateComObject with the class
        /// id, in place of AxHost's own default creation.
        /// </summary>
        protected override object CreateInstanceCore(System.Guid clsid)
        {
            return AxSuiteControls.CreateComObject(clsid);
        }
        
        /// <summary>
        /// The string passed to the base constructor is the same class id as in the Clsid
        /// attribute; AxHost uses it to load the COM control.
        /// </summary>
        public AxFormExtender() : 
                base("c0de1910-9796-4f31-8ecf-208741cb4e49")
        {
            // Registering AboutBox lets AxHost offer the control's About dialog, for example as a
            // designer verb.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }
        
        /// <summary>
        /// Hidden keeps the designer from writing this property into generated code, so its value
        /// lives only in the running COM object; DispId ties it to the COM member with that
        /// dispatch id.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual string Caption
        {
            get
            {
                // A null ocx means the COM control has not been created or attached yet; the
                // exception records the property name and that a get was attempted.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Caption;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Caption = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual int Transparency
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Transparency", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Transparency;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Transparency", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Transparency = value;
            }
        }
        
        /// <summary>
        /// The COM side holds this value as a stdole.StdPicture, as the ComAliasName records, while
        /// .NET callers see a System.Drawing.Image.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        [ComAliasName("stdole.StdPicture")]
        public virtual Image CtlRegion
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlRegion", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // AxHost's GetPictureFromIPicture turns the OLE picture returned by the control
                // into an Image.
                return GetPictureFromIPicture(this.ocx.Region);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlRegion", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The Image is converted to an OLE picture by AxHost's helper and then cast to
                // StdPicture, the type the COM property expects.
                this.ocx.Region = ((stdole.StdPicture)(GetIPictureFromPicture(value)));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual bool AllowDragClient
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AllowDragClient", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AllowDragClient;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AllowDragClient", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AllowDragClient = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual bool Closable
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Closable", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Closable;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Closable", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Closable = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual bool TopMost
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TopMost", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TopMost;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TopMost", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TopMost = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(12)]
        public virtual int ClientMinWidth
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClientMinWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ClientMinWidth;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClientMinWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ClientMinWidth = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(13)]
        public virtual int ClientMinHeight
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClientMinHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ClientMinHeight;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClientMinHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ClientMinHeight = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(14)]
        public virtual int ClientMaxWidth
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClientMaxWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ClientMaxWidth;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClientMaxWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ClientMaxWidth = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(15)]
        public virtual int ClientMaxHeight
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClientMaxHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ClientMaxHeight;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ClientMaxHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ClientMaxHeight = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10002000)]
        public virtual bool ReCreateReparented
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ReCreateReparented;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ReCreateReparented = value;
            }
        }
        
        /// <summary>
        /// Raised only through RaiseOnReCreated; the handler gets plain EventArgs, so no data
        /// travels with it.
        /// </summary>
        public event System.EventHandler ReCreated;
        
        /// <summary>
        /// The three strings reach the COM control unchanged; this wrapper checks neither their
        /// content nor whether they are empty.
        /// </summary>
        public virtual void SavePlacement(string registryKey, string appName, string section)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SavePlacement", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SavePlacement(registryKey, appName, section);
        }
        
        public virtual void RestorePlacement(string registryKey, string appName, string section)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("RestorePlacement", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RestorePlacement(registryKey, appName, section);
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
        /// AxHost calls this to start event delivery. It reads ocx, so it depends on
        /// AttachInterfaces having run; any exception from building the multicaster or the cookie
        /// is caught and dropped, and the control then runs with no events arriving.
        /// </summary>
        protected override void CreateSink()
        {
            try 
            {
                this.eventMulticaster = new AxFormExtenderEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(XtremeSuiteControls._DFormExtenderEvents));
            }
            catch (System.Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Breaks the connection made in CreateSink; if that connection was never made and cookie
        /// is null, the resulting exception is caught here along with any other failure.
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
        /// GetOcx returns the underlying COM object, and the cast gives typed access to it; if the
        /// cast fails the exception is dropped and ocx stays null, so every later member call
        /// throws InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try 
            {
                this.ocx = ((XtremeSuiteControls._DFormExtender)(this.GetOcx()));
            }
            catch (System.Exception ex)
            {
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can raise ReCreated; the sender and arguments
        /// are passed on unchanged, and with no handlers attached nothing happens.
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
#pragma warning restore 1591
