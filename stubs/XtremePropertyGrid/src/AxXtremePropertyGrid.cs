// Stand-in for the AxXtremePropertyGrid wrapper assembly: the Windows Forms host of the property
// grid ActiveX control, in the style of the generated Ax wrappers of the other control parts
// (properties and methods forward to the control, its events come through a sink). ActiveX is not
// supported under Mono, so the control is never created there; every member then throws
// InvalidActiveXStateException as it would before the control exists.
namespace AxXtremePropertyGrid
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [AxHost.Clsid("{c0de1910-4e51-4b0f-9a2c-7d3e8f1b6a30}")]
    [DesignTimeVisible(true)]
    [DebuggerStepThrough]
    [DesignerCategory("Generic")]
    public class AxPropertyGrid : AxHost
    {
        private XtremePropertyGrid._DPropertyGrid ocx;

        private AxPropertyGridEventMulticaster eventMulticaster;

        private AxHost.ConnectionPointCookie cookie;

        public AxPropertyGrid()
            : base("c0de1910-4e51-4b0f-9a2c-7d3e8f1b6a30")
        {
        }

        /// <summary>
        /// Creates a COM object of the control's library by its class id, for example the global
        /// settings object. The cast throws InvalidCastException when the object does not implement T.
        /// </summary>
        public static T CreateComObject<T>(Guid clsid)
        {
            return (T)CreateComObject(clsid);
        }

        public static object CreateComObject(Guid clsid)
        {
            return Activator.CreateInstance(Type.GetTypeFromCLSID(clsid, true));
        }

        [DispId(1)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual XtremePropertyGrid.XTPPropertyGridVisualTheme VisualTheme
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VisualTheme", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VisualTheme;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VisualTheme", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.VisualTheme = value;
            }
        }

        [DispId(2)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ToolBarVisible
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToolBarVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToolBarVisible;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToolBarVisible", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ToolBarVisible = value;
            }
        }

        [DispId(3)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HelpVisible
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HelpVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HelpVisible;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HelpVisible", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.HelpVisible = value;
            }
        }

        [DispId(4)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int HelpHeight
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HelpHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HelpHeight;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HelpHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.HelpHeight = value;
            }
        }

        [DispId(5)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool VariableHelpHeight
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VariableHelpHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VariableHelpHeight;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VariableHelpHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.VariableHelpHeight = value;
            }
        }

        [DispId(6)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool VariableItemsHeight
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VariableItemsHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VariableItemsHeight;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VariableItemsHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.VariableItemsHeight = value;
            }
        }

        [DispId(7)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double SplitterPos
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SplitterPos", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SplitterPos;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SplitterPos", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SplitterPos = value;
            }
        }

        [DispId(8)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool NavigateItems
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("NavigateItems", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.NavigateItems;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("NavigateItems", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.NavigateItems = value;
            }
        }

        [DispId(17)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool NavigateCaptions
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("NavigateCaptions", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.NavigateCaptions;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("NavigateCaptions", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.NavigateCaptions = value;
            }
        }

        [DispId(9)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HighlightChangedItems
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HighlightChangedItems", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HighlightChangedItems;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HighlightChangedItems", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.HighlightChangedItems = value;
            }
        }

        [DispId(10)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool EnableMarkup
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EnableMarkup", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EnableMarkup;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EnableMarkup", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.EnableMarkup = value;
            }
        }

        [DispId(11)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool LockRedraw
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("LockRedraw", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.LockRedraw;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("LockRedraw", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.LockRedraw = value;
            }
        }

        [DispId(12)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual XtremePropertyGrid.PropertyGridItems Categories
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Categories", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Categories;
            }
        }

        [DispId(13)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual XtremePropertyGrid.PropertyGridItem Selected
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Selected", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Selected;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Selected", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Selected = value;
            }
        }

        [DispId(14)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual XtremePropertyGrid.ImageManagerIcons Icons
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Icons", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Icons;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Icons", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Icons = value;
            }
        }

        [DispId(15)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual XtremePropertyGrid.PropertyGridPaintManager PaintManager
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PaintManager", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PaintManager;
            }
        }

        [DispId(16)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int EditHwnd
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("EditHwnd", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EditHwnd;
            }
        }

        [DispId(-515)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        }

        public virtual XtremePropertyGrid.PropertyGridItem AddCategory(string title)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddCategory", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.AddCategory(title, System.Reflection.Missing.Value);
        }

        public virtual XtremePropertyGrid.PropertyGridItem AddCategory(string title, object id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddCategory", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.AddCategory(title, id);
        }

        public virtual XtremePropertyGrid.PropertyGridItem FindItem(object key)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("FindItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.FindItem(key, System.Reflection.Missing.Value);
        }

        public virtual XtremePropertyGrid.PropertyGridItem FindItem(object key, object type)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("FindItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.FindItem(key, type);
        }

        public virtual XtremePropertyGrid.PropertyGridItem GetNextItem(XtremePropertyGrid.PropertyGridItem item)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetNextItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetNextItem(item);
        }

        public virtual XtremePropertyGrid.PropertyGridItem GetPreviousItem(XtremePropertyGrid.PropertyGridItem item)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPreviousItem", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetPreviousItem(item);
        }

        public virtual XtremePropertyGrid.PropertyGridUpdateContext BeginUpdate()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("BeginUpdate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.BeginUpdate();
        }

        public virtual void EndUpdate(XtremePropertyGrid.PropertyGridUpdateContext context)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EndUpdate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.EndUpdate(context);
        }

        public virtual void DisableAll()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DisableAll", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.DisableAll();
        }

        public virtual void Commit()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Commit", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Commit();
        }

        public virtual void AboutBox()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }

        public event _DPropertyGridEvents_ValueChangedEventHandler ValueChanged;

        public event _DPropertyGridEvents_SelectionChangedEventHandler SelectionChanged;

        public event _DPropertyGridEvents_InplaceButtonDownEventHandler InplaceButtonDown;

        public event _DPropertyGridEvents_AfterEditEventHandler AfterEdit;

        public event _DPropertyGridEvents_RequestEditEventHandler RequestEdit;

        public event _DPropertyGridEvents_RClickEventHandler RClick;

        public event _DPropertyGridEvents_DblClickEventHandler DblClick;

        public event _DPropertyGridEvents_KeyDownEventHandler KeyDownEvent;

        public event _DPropertyGridEvents_KeyUpEventHandler KeyUpEvent;

        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxPropertyGridEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(XtremePropertyGrid._DPropertyGridEvents));
            }
            catch (Exception)
            {
            }
        }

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

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (XtremePropertyGrid._DPropertyGrid)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        internal void RaiseOnValueChanged(object sender, _DPropertyGridEvents_ValueChangedEvent e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(sender, e);
            }
        }

        internal void RaiseOnSelectionChanged(object sender, _DPropertyGridEvents_SelectionChangedEvent e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
            }
        }

        internal void RaiseOnInplaceButtonDown(object sender, _DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            if (InplaceButtonDown != null)
            {
                InplaceButtonDown(sender, e);
            }
        }

        internal void RaiseOnAfterEdit(object sender, _DPropertyGridEvents_AfterEditEvent e)
        {
            if (AfterEdit != null)
            {
                AfterEdit(sender, e);
            }
        }

        internal void RaiseOnRequestEdit(object sender, _DPropertyGridEvents_RequestEditEvent e)
        {
            if (RequestEdit != null)
            {
                RequestEdit(sender, e);
            }
        }

        internal void RaiseOnRClick(object sender, _DPropertyGridEvents_RClickEvent e)
        {
            if (RClick != null)
            {
                RClick(sender, e);
            }
        }

        internal void RaiseOnDblClick(object sender, _DPropertyGridEvents_DblClickEvent e)
        {
            if (DblClick != null)
            {
                DblClick(sender, e);
            }
        }

        internal void RaiseOnKeyDownEvent(object sender, _DPropertyGridEvents_KeyDownEvent e)
        {
            if (KeyDownEvent != null)
            {
                KeyDownEvent(sender, e);
            }
        }

        internal void RaiseOnKeyUpEvent(object sender, _DPropertyGridEvents_KeyUpEvent e)
        {
            if (KeyUpEvent != null)
            {
                KeyUpEvent(sender, e);
            }
        }
    }

    public class _DPropertyGridEvents_ValueChangedEvent
    {
        public XtremePropertyGrid.PropertyGridItem item;

        public _DPropertyGridEvents_ValueChangedEvent(XtremePropertyGrid.PropertyGridItem item)
        {
            this.item = item;
        }
    }

    public class _DPropertyGridEvents_SelectionChangedEvent
    {
        public XtremePropertyGrid.PropertyGridItem item;

        public _DPropertyGridEvents_SelectionChangedEvent(XtremePropertyGrid.PropertyGridItem item)
        {
            this.item = item;
        }
    }

    public class _DPropertyGridEvents_InplaceButtonDownEvent
    {
        public XtremePropertyGrid.PropertyGridInplaceButton button;
        public bool cancel;

        public _DPropertyGridEvents_InplaceButtonDownEvent(XtremePropertyGrid.PropertyGridInplaceButton button)
        {
            this.button = button;
        }

        public _DPropertyGridEvents_InplaceButtonDownEvent(XtremePropertyGrid.PropertyGridInplaceButton button, bool cancel)
        {
            this.button = button;
            this.cancel = cancel;
        }
    }

    public class _DPropertyGridEvents_AfterEditEvent
    {
        public XtremePropertyGrid.PropertyGridItem item;
        public string newValue;
        public bool cancel;

        public _DPropertyGridEvents_AfterEditEvent(XtremePropertyGrid.PropertyGridItem item, string newValue, bool cancel)
        {
            this.item = item;
            this.newValue = newValue;
            this.cancel = cancel;
        }
    }

    public class _DPropertyGridEvents_RequestEditEvent
    {
        public XtremePropertyGrid.PropertyGridItem item;
        public bool reset;
        public bool cancel;

        public _DPropertyGridEvents_RequestEditEvent(XtremePropertyGrid.PropertyGridItem item, bool reset, bool cancel)
        {
            this.item = item;
            this.reset = reset;
            this.cancel = cancel;
        }
    }

    public class _DPropertyGridEvents_RClickEvent
    {
        public XtremePropertyGrid.PropertyGridItem item;

        public _DPropertyGridEvents_RClickEvent(XtremePropertyGrid.PropertyGridItem item)
        {
            this.item = item;
        }
    }

    public class _DPropertyGridEvents_DblClickEvent
    {
        public XtremePropertyGrid.PropertyGridItem item;

        public _DPropertyGridEvents_DblClickEvent(XtremePropertyGrid.PropertyGridItem item)
        {
            this.item = item;
        }
    }

    public class _DPropertyGridEvents_KeyDownEvent
    {
        public short keyCode;
        public short shift;

        public _DPropertyGridEvents_KeyDownEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public class _DPropertyGridEvents_KeyUpEvent
    {
        public short keyCode;
        public short shift;

        public _DPropertyGridEvents_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public delegate void _DPropertyGridEvents_ValueChangedEventHandler(object sender, _DPropertyGridEvents_ValueChangedEvent e);

    public delegate void _DPropertyGridEvents_SelectionChangedEventHandler(object sender, _DPropertyGridEvents_SelectionChangedEvent e);

    public delegate void _DPropertyGridEvents_InplaceButtonDownEventHandler(object sender, _DPropertyGridEvents_InplaceButtonDownEvent e);

    public delegate void _DPropertyGridEvents_AfterEditEventHandler(object sender, _DPropertyGridEvents_AfterEditEvent e);

    public delegate void _DPropertyGridEvents_RequestEditEventHandler(object sender, _DPropertyGridEvents_RequestEditEvent e);

    public delegate void _DPropertyGridEvents_RClickEventHandler(object sender, _DPropertyGridEvents_RClickEvent e);

    public delegate void _DPropertyGridEvents_DblClickEventHandler(object sender, _DPropertyGridEvents_DblClickEvent e);

    public delegate void _DPropertyGridEvents_KeyDownEventHandler(object sender, _DPropertyGridEvents_KeyDownEvent e);

    public delegate void _DPropertyGridEvents_KeyUpEventHandler(object sender, _DPropertyGridEvents_KeyUpEvent e);

    /// <summary>
    /// The sink connected to the control: each event method builds the event object, raises the
    /// wrapper's event and copies ref values back for the control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxPropertyGridEventMulticaster : XtremePropertyGrid._DPropertyGridEvents
    {
        private AxPropertyGrid parent;

        public AxPropertyGridEventMulticaster(AxPropertyGrid parent)
        {
            this.parent = parent;
        }

        public virtual void ValueChanged(XtremePropertyGrid.PropertyGridItem item)
        {
            _DPropertyGridEvents_ValueChangedEvent e = new _DPropertyGridEvents_ValueChangedEvent(item);
            parent.RaiseOnValueChanged(parent, e);
        }

        public virtual void SelectionChanged(XtremePropertyGrid.PropertyGridItem item)
        {
            _DPropertyGridEvents_SelectionChangedEvent e = new _DPropertyGridEvents_SelectionChangedEvent(item);
            parent.RaiseOnSelectionChanged(parent, e);
        }

        public virtual void InplaceButtonDown(XtremePropertyGrid.PropertyGridInplaceButton button)
        {
            _DPropertyGridEvents_InplaceButtonDownEvent e = new _DPropertyGridEvents_InplaceButtonDownEvent(button);
            parent.RaiseOnInplaceButtonDown(parent, e);
        }

        public virtual void AfterEdit(XtremePropertyGrid.PropertyGridItem item, ref string newValue, ref bool cancel)
        {
            _DPropertyGridEvents_AfterEditEvent e = new _DPropertyGridEvents_AfterEditEvent(item, newValue, cancel);
            parent.RaiseOnAfterEdit(parent, e);
            newValue = e.newValue;
            cancel = e.cancel;
        }

        public virtual void RequestEdit(XtremePropertyGrid.PropertyGridItem item, bool reset, ref bool cancel)
        {
            _DPropertyGridEvents_RequestEditEvent e = new _DPropertyGridEvents_RequestEditEvent(item, reset, cancel);
            parent.RaiseOnRequestEdit(parent, e);
            cancel = e.cancel;
        }

        public virtual void RClick(XtremePropertyGrid.PropertyGridItem item)
        {
            _DPropertyGridEvents_RClickEvent e = new _DPropertyGridEvents_RClickEvent(item);
            parent.RaiseOnRClick(parent, e);
        }

        public virtual void DblClick(XtremePropertyGrid.PropertyGridItem item)
        {
            _DPropertyGridEvents_DblClickEvent e = new _DPropertyGridEvents_DblClickEvent(item);
            parent.RaiseOnDblClick(parent, e);
        }

        public virtual void KeyDown(ref short keyCode, short shift)
        {
            _DPropertyGridEvents_KeyDownEvent e = new _DPropertyGridEvents_KeyDownEvent(keyCode, shift);
            parent.RaiseOnKeyDownEvent(parent, e);
            keyCode = e.keyCode;
        }

        public virtual void KeyUp(ref short keyCode, short shift)
        {
            _DPropertyGridEvents_KeyUpEvent e = new _DPropertyGridEvents_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            keyCode = e.keyCode;
        }
    }
}
