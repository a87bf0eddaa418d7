// Stand-in for the ActiveX wrapper of the docking pane control, the AxHost class that aximp makes
// from the docking pane type library, which no folder of the project holds. It is written in the
// style of the wrappers in 001_AxXtremeCommandBars: an AxHost subclass over the control's dispatch
// interface XtremeDockingPane._DDockingPane, with the members and events the project calls. Each
// member forwards to the control and throws InvalidActiveXStateException while no control is
// attached; the ActiveX control itself is not part of the project.
namespace AxXtremeDockingPane {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Wraps the docking pane ActiveX control in an AxHost. AttachInterfaces casts the object from
    /// GetOcx to the _DDockingPane interface. Every property and method then forwards to that
    /// interface, and each throws InvalidActiveXStateException while the interface is still null.
    /// CreateSink connects AxDockingPaneEventMulticaster to the control's event interface. The
    /// multicaster turns each COM event into an event-args object, raises the matching .NET event
    /// on the wrapper and copies cancel or handled back into the ref parameter, so a handler's
    /// choice reaches the control. Exceptions in CreateSink, DetachSink and AttachInterfaces are
    /// caught and dropped. Panes indexes through get_Panes.
    /// </summary>
    [DefaultEvent("Action")]
    [DesignTimeVisible(true)]
    [DesignerCategory("Generic")]
    [AxHost.ClsidAttribute("{c0de1910-7f0e-4ad4-94e1-d2f1a0c5e8b3}")]
    public class AxDockingPane : AxHost, System.Collections.IEnumerable {
        
        private XtremeDockingPane._DDockingPane ocx;
        
        private AxDockingPaneEventMulticaster eventMulticaster;
        
        private AxHost.ConnectionPointCookie cookie;
        
        private PaneCollection panes;
        
        public AxDockingPane() : 
                base("c0de1910-7f0e-4ad4-94e1-d2f1a0c5e8b3") {
            this.panes = new PaneCollection(this);
        }
        
        /// <summary>
        /// Creates a COM class object from its Class ID with COM interface dispatch based on T.
        /// </summary>
        public static T CreateComObject<T>(Guid guid) {
            return (T)Activator.CreateInstance(Type.GetTypeFromCLSID(guid, true));
        }
        
        /// <summary>
        /// The panes by index, the same as get_Panes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual PaneCollection Panes {
            get {
                return this.panes;
            }
        }

        
        public virtual System.Collections.IEnumerator GetEnumerator() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetEnumerator", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetEnumerator();
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual XtremeDockingPane.Pane ActivePane {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ActivePane", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ActivePane;
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual XtremeDockingPane.DockingPaneOptions Options {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Options", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Options;
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual XtremeDockingPane.DockingPanePaintManager PaintManager {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PaintManager", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PaintManager;
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual XtremeDockingPane.TabPaintManager PanelPaintManager {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PanelPaintManager", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PanelPaintManager;
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual XtremeDockingPane.TabPaintManager TabPaintManager {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TabPaintManager", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TabPaintManager;
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int PanesCount {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PanesCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PanesCount;
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual XtremeDockingPane.VisualTheme VisualTheme {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("VisualTheme", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VisualTheme;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("VisualTheme", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.VisualTheme = value;
            }
        }
        
        public virtual XtremeDockingPane.Pane get_Panes(int index) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("get_Panes", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_Panes(index);
        }
        
        public virtual void AttachToWindow(int hWnd) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AttachToWindow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AttachToWindow(hWnd);
        }
        
        public virtual void CloseAll() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CloseAll", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CloseAll();
        }
        
        public virtual XtremeDockingPane.Pane CreatePane(int id, int cx, int cy, XtremeDockingPane.DockingDirection direction) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CreatePane", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreatePane(id, cx, cy, direction, null);
        }
        
        public virtual XtremeDockingPane.Pane CreatePane(int id, int cx, int cy, XtremeDockingPane.DockingDirection direction, object neighbour) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CreatePane", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreatePane(id, cx, cy, direction, neighbour);
        }
        
        public virtual void DestroyAll() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DestroyAll", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DestroyAll();
        }
        
        public virtual void DestroyPane(XtremeDockingPane.Pane pane) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DestroyPane", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DestroyPane(pane);
        }
        
        public virtual void DockPane(XtremeDockingPane.Pane pane, int cx, int cy, XtremeDockingPane.DockingDirection direction) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DockPane", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DockPane(pane, cx, cy, direction, null);
        }
        
        public virtual void DockPane(XtremeDockingPane.Pane pane, int cx, int cy, XtremeDockingPane.DockingDirection direction, object neighbour) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DockPane", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DockPane(pane, cx, cy, direction, neighbour);
        }
        
        public virtual void AttachPane(XtremeDockingPane.Pane pane, XtremeDockingPane.Pane neighbour) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AttachPane", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AttachPane(pane, neighbour);
        }
        
        public virtual void EnableKeyboardNavigate(XtremeDockingPane.DockingPaneKeyboardNavigate options) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("EnableKeyboardNavigate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableKeyboardNavigate(options);
        }
        
        public virtual XtremeDockingPane.Pane FindPane(int id) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("FindPane", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FindPane(id);
        }
        
        public virtual void FloatPane(XtremeDockingPane.Pane pane, int left, int top, int right, int bottom) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("FloatPane", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FloatPane(pane, left, top, right, bottom);
        }
        
        public virtual void GetClientRect(out int left, out int top, out int right, out int bottom) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetClientRect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GetClientRect(out left, out top, out right, out bottom);
        }
        
        public virtual void LoadStateFromString(string state) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadStateFromString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LoadStateFromString(state);
        }
        
        public virtual string SaveStateToString() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SaveStateToString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SaveStateToString();
        }
        
        public virtual void NormalizeSplitters() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("NormalizeSplitters", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.NormalizeSplitters();
        }
        
        public virtual void RecalcLayout() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("RecalcLayout", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RecalcLayout();
        }
        
        public virtual void RedrawPanes() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("RedrawPanes", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RedrawPanes();
        }
        
        public virtual void SetCommandBars(object commandBars) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetCommandBars", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetCommandBars(commandBars);
        }
        
        public virtual void SetMDIClient(int hWnd) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetMDIClient", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetMDIClient(hWnd);
        }
        
        public virtual XtremeDockingPane.Pane ShowPane(object index) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ShowPane", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ShowPane(index);
        }
        
        public virtual void ApplyTheme() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ApplyTheme", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ApplyTheme();
        }
        
        public virtual void SelectPanes(int[] ids) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SelectPanes", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SelectPanes(ids);
        }
        
        public event _DDockingPaneEvents_ActionEventHandler Action;
        
        public event _DDockingPaneEvents_AttachPaneEventHandler AttachPaneEvent;
        
        public event _DDockingPaneEvents_PanePopupMenuEventHandler PanePopupMenu;
        
        public event EventHandler ResizeEvent;
        
        internal void RaiseOnAction(object sender, _DDockingPaneEvents_ActionEvent e) {
            if ((this.Action != null)) {
                this.Action(sender, e);
            }
        }
        
        internal void RaiseOnAttachPaneEvent(object sender, _DDockingPaneEvents_AttachPaneEvent e) {
            if ((this.AttachPaneEvent != null)) {
                this.AttachPaneEvent(sender, e);
            }
        }
        
        internal void RaiseOnPanePopupMenu(object sender, _DDockingPaneEvents_PanePopupMenuEvent e) {
            if ((this.PanePopupMenu != null)) {
                this.PanePopupMenu(sender, e);
            }
        }
        
        internal void RaiseOnResizeEvent(object sender, EventArgs e) {
            if ((this.ResizeEvent != null)) {
                this.ResizeEvent(sender, e);
            }
        }
        
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxDockingPaneEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(XtremeDockingPane._DDockingPaneEvents));
            }
            catch (Exception) {
            }
        }
        
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (Exception) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((XtremeDockingPane._DDockingPane)(this.GetOcx()));
            }
            catch (Exception) {
            }
        }
        
        /// <summary>
        /// Indexer over the control's panes, so Panes[index] reads the same pane as get_Panes(index).
        /// </summary>
        public class PaneCollection {
            
            private AxDockingPane owner;
            
            internal PaneCollection(AxDockingPane owner) {
                this.owner = owner;
            }
            
            public XtremeDockingPane.Pane this[int index] {
                get {
                    return this.owner.get_Panes(index);
                }
            }
        }
    }
    
    public delegate void _DDockingPaneEvents_ActionEventHandler(object sender, _DDockingPaneEvents_ActionEvent e);
    
    public class _DDockingPaneEvents_ActionEvent {
        
        public XtremeDockingPane.DockingPaneAction action;
        
        public XtremeDockingPane.Pane pane;
        
        public XtremeDockingPane.PaneContainer container;
        
        public bool cancel;
        
        public _DDockingPaneEvents_ActionEvent(XtremeDockingPane.DockingPaneAction action, XtremeDockingPane.Pane pane, XtremeDockingPane.PaneContainer container, bool cancel) {
            this.action = action;
            this.pane = pane;
            this.container = container;
            this.cancel = cancel;
        }
    }
    
    public delegate void _DDockingPaneEvents_AttachPaneEventHandler(object sender, _DDockingPaneEvents_AttachPaneEvent e);
    
    public class _DDockingPaneEvents_AttachPaneEvent {
        
        public XtremeDockingPane.Pane item;
        
        public _DDockingPaneEvents_AttachPaneEvent(XtremeDockingPane.Pane item) {
            this.item = item;
        }
    }
    
    public delegate void _DDockingPaneEvents_PanePopupMenuEventHandler(object sender, _DDockingPaneEvents_PanePopupMenuEvent e);
    
    public class _DDockingPaneEvents_PanePopupMenuEvent {
        
        public XtremeDockingPane.Pane pane;
        
        public int x;
        
        public int y;
        
        public bool handled;
        
        public _DDockingPaneEvents_PanePopupMenuEvent(XtremeDockingPane.Pane pane, int x, int y, bool handled) {
            this.pane = pane;
            this.x = x;
            this.y = y;
            this.handled = handled;
        }
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    public class AxDockingPaneEventMulticaster : XtremeDockingPane._DDockingPaneEvents {
        
        private AxDockingPane parent;
        
        public AxDockingPaneEventMulticaster(AxDockingPane parent) {
            this.parent = parent;
        }
        
        public virtual void Action(XtremeDockingPane.DockingPaneAction action, XtremeDockingPane.Pane pane, XtremeDockingPane.PaneContainer container, ref bool cancel) {
            _DDockingPaneEvents_ActionEvent e = new _DDockingPaneEvents_ActionEvent(action, pane, container, cancel);
            this.parent.RaiseOnAction(this.parent, e);
            cancel = e.cancel;
        }
        
        public virtual void AttachPane(XtremeDockingPane.Pane item) {
            _DDockingPaneEvents_AttachPaneEvent e = new _DDockingPaneEvents_AttachPaneEvent(item);
            this.parent.RaiseOnAttachPaneEvent(this.parent, e);
        }
        
        public virtual void PanePopupMenu(XtremeDockingPane.Pane pane, int x, int y, ref bool handled) {
            _DDockingPaneEvents_PanePopupMenuEvent e = new _DDockingPaneEvents_PanePopupMenuEvent(pane, x, y, handled);
            this.parent.RaiseOnPanePopupMenu(this.parent, e);
            handled = e.handled;
        }
        
        public virtual void Resize() {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnResizeEvent(this.parent, e);
        }
    }
}
