/*
 * Wraps an ActiveX flow-graph control as a Windows Forms control hosted by AxHost, and defines
 * plain classes that carry the arguments of its events. The static constructor decides once per
 * process how COM objects are created: either directly, or through a manifest-based callback when
 * the bitness-specific control and manifest files sit next to the interop assembly. It then sets a
 * license on a global settings object. AxHost creates the control through CreateInstanceCore,
 * stores its interface in AttachInterfaces and connects the event sink in CreateSink. Each wrapped
 * property and COM method forwards to that stored interface, and the internal Raise methods pass
 * incoming notifications on to the public .NET events.
 */
namespace AxQuaroNix
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Windows.Forms;


    /// <summary>
    /// Container class for QuaroNix.FlowGraph.v19.1
    /// </summary>
    [DesignTimeVisible(true)]
    [DesignerCategory("Generic")]
    [System.Diagnostics.DebuggerStepThrough()]
    [ClsidAttribute("{c0de1910-c12a-49a3-8d95-94c2ae4e8ba6}")]
    public class AxFlowGraph : AxHost
    {
        /// <summary>
        /// Strategy CreateComObject uses to run an object-creating delegate. The default just
        /// invokes it. The static constructor may replace it before any instance exists; readonly
        /// still allows this because the assignment happens inside the static constructor.
        /// </summary>
        private static readonly Func<Func<object>, object> _Wrapper = (function) => function();
        /// <summary>
        /// Interface of the live control, set in AttachInterfaces. It is null before that call, or
        /// if the cast there failed, and that null state is what every wrapper member checks before
        /// forwarding.
        /// </summary>
        private QuaroNix._DFlowGraph ocx;
        /// <summary>
        /// Sink object passed to the connection point in CreateSink. The field keeps it referenced
        /// for as long as the wrapper instance lives.
        /// </summary>
        private AxFlowGraphEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection to the control's event interface, made in CreateSink and disconnected in
        /// DetachSink. It stays null if CreateSink failed before or during the cookie's
        /// construction.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Runs once, before the type is first used, so the creation strategy and the license are
        /// settled before AxHost can create any control instance.
        /// </summary>
        static AxFlowGraph()
        {
            // Both file paths are built from the folder of the assembly that defines the global
            // settings type, not from the application's working or base folder.
            var directory = Path.GetDirectoryName(typeof(QuaroNix.FlowGraphGlobalSettings).Assembly.Location);
            // The file name depends on the process bitness. A 64-bit process (IntPtr.Size 8) looks
            // for "Talterex.FlowGraph.x64.v19.1.0.ocx", and a 32-bit process looks for
            // "Talterex.FlowGraph.v19.1.0.ocx", both in the folder of the interop assembly.
            var controlfile = Path.Combine(directory, String.Format(@"Talterex.{0}.v19.1.0.ocx", "FlowGraph" + (IntPtr.Size == 8 ? ".x64" : String.Empty)));
            // The manifest name follows the same bitness rule as the control file name above, so a
            // 64-bit process never picks up the 32-bit manifest.
            var manifest = Path.Combine(directory, String.Format(@"Talterex.{0}.v19.1.0.manifest", "FlowGraph" + (IntPtr.Size == 8 ? ".x64" : String.Empty)));
            // Both files must exist. If either is missing, the default wrapper stays in place and
            // objects are created by plain Activator.CreateInstance.
            if (File.Exists(controlfile) && File.Exists(manifest))
            {
                // Replacement wrapper that passes the creation delegate as a callback to
                // InitializeManifest, together with the manifest path.
                _Wrapper = (function) => {
                    // Captured by the callback. If InitializeManifest never invokes the callback,
                    // this stays null and null is returned to CreateComObject.
                    object result = null;
                    AxInterop.AxContext.InitializeManifest(manifest, () => {
                        result = function();
                    });
                    return result;
                };
            }

            // This step comes after the wrapper choice, so the global settings object is created
            // through the same strategy as the controls themselves.
            try
            {
                // Creates by the class GUID and casts to the interface type through the generic
                // overload.
                var globalSettings = AxFlowGraph.CreateComObject<QuaroNix.FlowGraphGlobalSettings>(typeof(QuaroNix.FlowGraphGlobalSettingsClass).GUID);
                // Any failure here, including failed creation or a failed cast, is swallowed by
                // the empty catch. A throwing static constructor would otherwise leave the whole
                // type unusable through TypeInitializationException.
                globalSettings.License = "YOUR-LICENSE-KEY";
            }
            catch
            { 
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the created object does not support T. If T is a
        /// reference type, a null result from the manifest path passes through as null.
        /// </summary>
        public static T CreateComObject<T>(Guid guid)
        {
            return (T)AxFlowGraph.CreateComObject(guid);
        }

        /// <summary>
        /// Resolves the CLSID to a COM type and creates it through the current wrapper, so callers
        /// get manifest-based creation whenever the static constructor selected it. Creation
        /// failures propagate to the caller.
        /// </summary>
        public static object CreateComObject(Guid guid)
        {
            var type = Type.GetTypeFromCLSID(guid);
            return _Wrapper(() => Activator.CreateInstance(type));
        }

        /// <summary>
        /// AxHost calls this to create the underlying control. Routing it through CreateComObject
        /// keeps control creation under the same strategy as every other object.
        /// </summary>
        protected override object CreateInstanceCore(System.Guid clsid)
        {
            return AxFlowGraph.CreateComObject(clsid);
        }

        /// <summary>
        /// Passes the control's CLSID to AxHost and registers AboutBox, so an about-box request
        /// from the host reaches the control's own AboutBox.
        /// </summary>
        public AxFlowGraph() : base("c0de1910-c12a-49a3-8d95-94c2ae4e8ba6")
        {
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }
        /// <summary>
        /// DispId -515 is the standard OLE dispatch ID for a window handle. Browsable(false) hides
        /// the property from the property grid, and Hidden keeps the designer from writing it into
        /// generated code.
        /// </summary>
        [Browsable(false)]
        [DispId(-515)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.Int32")]
        public virtual int hWnd
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("hWnd", ActiveXInvokeKind.PropertyGet);
                return ocx.hWnd;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("hWnd", ActiveXInvokeKind.PropertySet);
                ocx.hWnd = value;
            }
        }
        /// <summary>
        /// Hidden and not browsable, so it can only be set from code, and only once
        /// AttachInterfaces has stored the control interface.
        /// </summary>
        [Browsable(false)]
        [DispId(2)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual QuaroNix.FlowGraphPage ActivePage
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ActivePage", ActiveXInvokeKind.PropertyGet);
                return ocx.ActivePage;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ActivePage", ActiveXInvokeKind.PropertySet);
                ocx.ActivePage = value;
            }
        }
        /// <summary>
        /// Properties without Browsable(false), such as this one, still appear in the property
        /// grid. Hidden only stops the designer from writing an assignment for them into generated
        /// code.
        /// </summary>
        [DispId(32)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AllowMoveNodes
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("AllowMoveNodes", ActiveXInvokeKind.PropertyGet);
                return ocx.AllowMoveNodes;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("AllowMoveNodes", ActiveXInvokeKind.PropertySet);
                ocx.AllowMoveNodes = value;
            }
        }
        /// <summary>
        /// The enum value passes straight through to the control. The wrapper does no range check
        /// of its own, here or in the other setters.
        /// </summary>
        [DispId(33)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual QuaroNix.FlowGraphResize AllowResizeNodes
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("AllowResizeNodes", ActiveXInvokeKind.PropertyGet);
                return ocx.AllowResizeNodes;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("AllowResizeNodes", ActiveXInvokeKind.PropertySet);
                ocx.AllowResizeNodes = value;
            }
        }
        [DispId(34)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AllowModifyConnections
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("AllowModifyConnections", ActiveXInvokeKind.PropertyGet);
                return ocx.AllowModifyConnections;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("AllowModifyConnections", ActiveXInvokeKind.PropertySet);
                ocx.AllowModifyConnections = value;
            }
        }
        [DispId(36)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual QuaroNix.FlowGraphSmoothingMode SmoothingMode
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("SmoothingMode", ActiveXInvokeKind.PropertyGet);
                return ocx.SmoothingMode;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("SmoothingMode", ActiveXInvokeKind.PropertySet);
                ocx.SmoothingMode = value;
            }
        }
        [DispId(49)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool EnableMarkup
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("EnableMarkup", ActiveXInvokeKind.PropertyGet);
                return ocx.EnableMarkup;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("EnableMarkup", ActiveXInvokeKind.PropertySet);
                ocx.EnableMarkup = value;
            }
        }
        /// <summary>
        /// Exposed as a plain int. The wrapper does not check which values the control accepts; an
        /// invalid value is left for the control to handle.
        /// </summary>
        [DispId(240)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ScrollBarAppearance
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ScrollBarAppearance", ActiveXInvokeKind.PropertyGet);
                return ocx.ScrollBarAppearance;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ScrollBarAppearance", ActiveXInvokeKind.PropertySet);
                ocx.ScrollBarAppearance = value;
            }
        }
        [DispId(42)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual QuaroNix.OLEDropConstants OLEDropMode
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("OLEDropMode", ActiveXInvokeKind.PropertyGet);
                return ocx.OLEDropMode;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("OLEDropMode", ActiveXInvokeKind.PropertySet);
                ocx.OLEDropMode = value;
            }
        }
        [DispId(10002000)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ReCreateReparented
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ReCreateReparented", ActiveXInvokeKind.PropertyGet);
                return ocx.ReCreateReparented;
            }
            set
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ReCreateReparented", ActiveXInvokeKind.PropertySet);
                ocx.ReCreateReparented = value;
            }
        }
        /// <summary>
        /// Read-only: no setter is exposed. Each get goes to the control again instead of caching
        /// the returned object, and the read-only properties below follow the same pattern.
        /// </summary>
        [Browsable(false)]
        [DispId(1)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual QuaroNix.FlowGraphPages Pages
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Pages", ActiveXInvokeKind.PropertyGet);
                return ocx.Pages;
            }
        }
        [Browsable(false)]
        [DispId(29)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual QuaroNix.ToolTipContext ToolTipContext
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("ToolTipContext", ActiveXInvokeKind.PropertyGet);
                return ocx.ToolTipContext;
            }
        }
        [Browsable(false)]
        [DispId(5)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual QuaroNix.FlowGraphUndoManager UndoManager
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("UndoManager", ActiveXInvokeKind.PropertyGet);
                return ocx.UndoManager;
            }
        }
        [Browsable(false)]
        [DispId(7)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual QuaroNix.FlowGraphPaintManager PaintManager
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("PaintManager", ActiveXInvokeKind.PropertyGet);
                return ocx.PaintManager;
            }
        }
        [Browsable(false)]
        [DispId(30)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual QuaroNix.FlowGraphImages Images
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("Images", ActiveXInvokeKind.PropertyGet);
                return ocx.Images;
            }
        }
        [Browsable(false)]
        [DispId(31)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual QuaroNix.FlowGraphPageHistory History
        {
            get
            {
                if (ocx == null)
                    throw new InvalidActiveXStateException("History", ActiveXInvokeKind.PropertyGet);
                return ocx.History;
            }
        }


        /// <summary>
        /// Events with arguments use the argument classes defined after this class; the others pass
        /// plain EventArgs.
        /// </summary>
        public event _DFlowGraphEvents_MouseMoveEventHandler MouseMoveEvent;
        public event _DFlowGraphEvents_MouseDownEventHandler MouseDownEvent;
        public event _DFlowGraphEvents_MouseUpEventHandler MouseUpEvent;
        public event EventHandler DblClick;
        public event _DFlowGraphEvents_ConnectionChangedEventHandler ConnectionChanged;
        public event EventHandler SelectionChanged;
        public event EventHandler PageZoomLevelChanged;
        public event EventHandler PageScrollOffsetChanged;
        public event _DFlowGraphEvents_NodeLocationChangedEventHandler NodeLocationChanged;
        public event EventHandler ActivePageChanged;
        public event _DFlowGraphEvents_EndLabelEditEventHandler EndLabelEdit;
        public event _DFlowGraphEvents_ConnectionChangingEventHandler ConnectionChanging;
        public event _DFlowGraphEvents_OLEDragOverEventHandler OLEDragOver;
        public event _DFlowGraphEvents_OLEDragDropEventHandler OLEDragDrop;
        public event EventHandler ReCreated;

        /// <summary>
        /// Wrapped methods share one pattern. They fail with InvalidActiveXStateException naming
        /// the method when the control interface is not attached; otherwise they forward the call
        /// and return its result unchanged.
        /// </summary>
        public virtual void Reposition()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("Reposition", ActiveXInvokeKind.MethodInvoke);
            ocx.Reposition();
        }
        public virtual void RedrawControl()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("RedrawControl", ActiveXInvokeKind.MethodInvoke);
            ocx.RedrawControl();
        }
        /// <summary>
        /// minZoom and maxZoom go to the control exactly as given. The wrapper neither orders nor
        /// bounds them.
        /// </summary>
        public virtual void SetZoomRange(double minZoom, double maxZoom)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("SetZoomRange", ActiveXInvokeKind.MethodInvoke);
            ocx.SetZoomRange(minZoom, maxZoom);
        }
        public virtual void SelectAll()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("SelectAll", ActiveXInvokeKind.MethodInvoke);
            ocx.SelectAll();
        }
        public virtual void RenameNode(QuaroNix.FlowGraphNode node)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("RenameNode", ActiveXInvokeKind.MethodInvoke);
            ocx.RenameNode(node);
        }
        public virtual void DoPropExchange(QuaroNix.PropExchange pPX)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("DoPropExchange", ActiveXInvokeKind.MethodInvoke);
            ocx.DoPropExchange(pPX);
        }
        public virtual void Arrange()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("Arrange", ActiveXInvokeKind.MethodInvoke);
            ocx.Arrange();
        }
        public virtual void ZoomToSelection()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("ZoomToSelection", ActiveXInvokeKind.MethodInvoke);
            ocx.ZoomToSelection();
        }
        public virtual void ZoomFitToWindow()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("ZoomFitToWindow", ActiveXInvokeKind.MethodInvoke);
            ocx.ZoomFitToWindow();
        }
        /// <summary>
        /// Rectangle edges pass as four separate ints in left, top, right, bottom order, and
        /// animate is forwarded untouched.
        /// </summary>
        public virtual void ZoomToRect(int left, int top, int right, int bottom, bool animate)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("ZoomToRect", ActiveXInvokeKind.MethodInvoke);
            ocx.ZoomToRect(left, top, right, bottom, animate);
        }
        /// <summary>
        /// x and y are passed through without any conversion between coordinate systems.
        /// </summary>
        public virtual QuaroNix.FlowGraphElement HitTest(int x, int y)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("HitTest", ActiveXInvokeKind.MethodInvoke);
            return ocx.HitTest(x, y);
        }
        public virtual void RenameConnectionPoint(QuaroNix.FlowGraphConnectionPoint connectionPoint)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("RenameConnectionPoint", ActiveXInvokeKind.MethodInvoke);
            ocx.RenameConnectionPoint(connectionPoint);
        }
        /// <summary>
        /// The return type is object, so callers must cast the print view to the interface they
        /// expect.
        /// </summary>
        public virtual object CreatePrintView()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("CreatePrintView", ActiveXInvokeKind.MethodInvoke);
            return ocx.CreatePrintView();
        }
        /// <summary>
        /// Returns the control's own success flag. A failure the control reports this way does not
        /// become an exception here.
        /// </summary>
        public virtual System.Boolean SaveToFile(string fileName)
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("SaveToFile", ActiveXInvokeKind.MethodInvoke);
            return ocx.SaveToFile(fileName);
        }
        /// <summary>
        /// This is also the delegate registered in the constructor, so a host about-box request
        /// made before the control is attached throws the same exception.
        /// </summary>
        public virtual void AboutBox()
        {
            if (ocx == null)
                throw new InvalidActiveXStateException("AboutBox", ActiveXInvokeKind.MethodInvoke);
            ocx.AboutBox();
        }
        /// <summary>
        /// AxHost calls this to hook up events. The sink is built first because the cookie
        /// constructor connects that sink to the control's _DFlowGraphEvents connection point. Any
        /// failure is swallowed, which leaves the control without an event connection and cookie
        /// possibly null.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxFlowGraphEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(QuaroNix._DFlowGraphEvents));
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// AxHost calls this when unhooking events. If CreateSink had failed, cookie is null, and
        /// the exception from Disconnect is swallowed by the catch below.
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
        /// AxHost calls this once the control exists. GetOcx returns the underlying object and the
        /// cast selects the dispatch interface. If the cast throws, ocx stays null and every
        /// wrapper member reports InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (QuaroNix._DFlowGraph)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Raise methods are internal, so only code in this assembly can fire these events. Each
        /// one checks for subscribers, does nothing when there are none, and passes sender and
        /// arguments on unchanged.
        /// </summary>
        internal void RaiseOnMouseMoveEvent(object sender, _DFlowGraphEvents_MouseMoveEvent e)
        {
            if (MouseMoveEvent != null) MouseMoveEvent(sender, e);
        }
        internal void RaiseOnMouseDownEvent(object sender, _DFlowGraphEvents_MouseDownEvent e)
        {
            if (MouseDownEvent != null) MouseDownEvent(sender, e);
        }
        internal void RaiseOnMouseUpEvent(object sender, _DFlowGraphEvents_MouseUpEvent e)
        {
            if (MouseUpEvent != null) MouseUpEvent(sender, e);
        }
        internal void RaiseOnDblClick(object sender, EventArgs e)
        {
            if (DblClick != null) DblClick(sender, e);
        }
        internal void RaiseOnConnectionChanged(object sender, _DFlowGraphEvents_ConnectionChangedEvent e)
        {
            if (ConnectionChanged != null) ConnectionChanged(sender, e);
        }
        internal void RaiseOnSelectionChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null) SelectionChanged(sender, e);
        }
        internal void RaiseOnPageZoomLevelChanged(object sender, EventArgs e)
        {
            if (PageZoomLevelChanged != null) PageZoomLevelChanged(sender, e);
        }
        internal void RaiseOnPageScrollOffsetChanged(object sender, EventArgs e)
        {
            if (PageScrollOffsetChanged != null) PageScrollOffsetChanged(sender, e);
        }
        internal void RaiseOnNodeLocationChanged(object sender, _DFlowGraphEvents_NodeLocationChangedEvent e)
        {
            if (NodeLocationChanged != null) NodeLocationChanged(sender, e);
        }
        internal void RaiseOnActivePageChanged(object sender, EventArgs e)
        {
            if (ActivePageChanged != null) ActivePageChanged(sender, e);
        }
        /// <summary>
        /// Handlers receive the same argument object the caller passed in, so a change they make to
        /// its cancel field is visible to that caller once this returns.
        /// </summary>
        internal void RaiseOnEndLabelEdit(object sender, _DFlowGraphEvents_EndLabelEditEvent e)
        {
            if (EndLabelEdit != null) EndLabelEdit(sender, e);
        }
        /// <summary>
        /// As with EndLabelEdit, the shared argument object lets a handler set cancel for the
        /// raiser to read back afterwards.
        /// </summary>
        internal void RaiseOnConnectionChanging(object sender, _DFlowGraphEvents_ConnectionChangingEvent e)
        {
            if (ConnectionChanging != null) ConnectionChanging(sender, e);
        }
        /// <summary>
        /// Drag-over arguments are also shared, so a handler can overwrite the effect field on the
        /// object the raiser holds.
        /// </summary>
        internal void RaiseOnOLEDragOver(object sender, _DFlowGraphEvents_OLEDragOverEvent e)
        {
            if (OLEDragOver != null) OLEDragOver(sender, e);
        }
        internal void RaiseOnOLEDragDrop(object sender, _DFlowGraphEvents_OLEDragDropEvent e)
        {
            if (OLEDragDrop != null) OLEDragDrop(sender, e);
        }
        /// <summary>
        /// Carries only EventArgs; nothing about the recreation itself is passed to handlers.
        /// </summary>
        internal void RaiseOnReCreated(object sender, EventArgs e)
        {
            if (ReCreated != null) ReCreated(sender, e);
        }
    }
    
    /// <summary>
    ///_DFlowGraphEvents_MouseMove
    /// </summary>
    public class _DFlowGraphEvents_MouseMoveEvent
    {
        /// <summary>
        /// Argument classes are plain holders with public mutable fields that their constructors
        /// fill in. button and shift are kept as short values in whatever encoding the control
        /// sends.
        /// </summary>
        public short button;
        public short shift;
        public int x;
        public int y;

        
        public _DFlowGraphEvents_MouseMoveEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    /// <summary>
    /// Mouse down carries the same four fields as mouse move, in the same constructor order.
    /// </summary>
    public class _DFlowGraphEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        
        public _DFlowGraphEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    /// <summary>
    /// Mouse up repeats the same layout, so a handler can read position and buttons the same way
    /// for all three mouse events.
    /// </summary>
    public class _DFlowGraphEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        
        public _DFlowGraphEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    public class _DFlowGraphEvents_ConnectionChangedEvent
    {
        /// <summary>
        /// action arrives as a plain int. This class does not map it to named values.
        /// </summary>
        public QuaroNix.FlowGraphConnection connection;
        public int action;

        
        public _DFlowGraphEvents_ConnectionChangedEvent(QuaroNix.FlowGraphConnection connection, int action)
        {
            this.connection = connection;
            this.action = action;
        }
    }
    public class _DFlowGraphEvents_NodeLocationChangedEvent
    {
        /// <summary>
        /// Holds only the node that moved; the new location has to be read from the node itself.
        /// </summary>
        public QuaroNix.FlowGraphNode node;

        
        public _DFlowGraphEvents_NodeLocationChangedEvent(QuaroNix.FlowGraphNode node)
        {
            this.node = node;
        }
    }
    public class _DFlowGraphEvents_EndLabelEditEvent
    {
        public QuaroNix.FlowGraphElement item;
        public string newString;
        /// <summary>
        /// cancel starts with the value given to the constructor. Because it is a public field on
        /// an object shared with handlers, a handler can set it and the code that raised the event
        /// can read it back.
        /// </summary>
        public bool cancel;

        
        public _DFlowGraphEvents_EndLabelEditEvent(QuaroNix.FlowGraphElement item, string newString, bool cancel)
        {
            this.item = item;
            this.newString = newString;
            this.cancel = cancel;
        }
    }
    public class _DFlowGraphEvents_ConnectionChangingEvent
    {
        /// <summary>
        /// Holds the connection being changed and the input connection point passed alongside it;
        /// this class keeps both as given.
        /// </summary>
        public QuaroNix.FlowGraphConnection connection;
        public QuaroNix.FlowGraphConnectionPoint inputConnectionPoint;
        /// <summary>
        /// Starts with the constructor value; a handler may change it on the shared object.
        /// </summary>
        public bool cancel;

        
        public _DFlowGraphEvents_ConnectionChangingEvent(QuaroNix.FlowGraphConnection connection, QuaroNix.FlowGraphConnectionPoint inputConnectionPoint, bool cancel)
        {
            this.connection = connection;
            this.inputConnectionPoint = inputConnectionPoint;
            this.cancel = cancel;
        }
    }
    public class _DFlowGraphEvents_OLEDragOverEvent
    {
        /// <summary>
        /// Drag-over and drag-drop share data, effect, button, shift and position fields; only
        /// drag-over adds state.
        /// </summary>
        public QuaroNix.DataObject data;
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;
        /// <summary>
        /// state is stored as the control sends it; no mapping to named values is done here.
        /// </summary>
        public short state;

        
        public _DFlowGraphEvents_OLEDragOverEvent(QuaroNix.DataObject data, int effect, short button, short shift, int x, int y, short state)
        {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
            this.state = state;
        }
    }
    public class _DFlowGraphEvents_OLEDragDropEvent
    {
        public QuaroNix.DataObject data;
        /// <summary>
        /// effect is a public int, so, as with drag-over, a handler can change it on the shared
        /// argument object.
        /// </summary>
        public int effect;
        public short button;
        public short shift;
        public int x;
        public int y;

        
        public _DFlowGraphEvents_OLEDragDropEvent(QuaroNix.DataObject data, int effect, short button, short shift, int x, int y)
        {
            this.data = data;
            this.effect = effect;
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
}
