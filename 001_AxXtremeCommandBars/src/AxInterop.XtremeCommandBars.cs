/*
 * Hosts an ActiveX control in Windows Forms through AxHost and exposes its properties, methods and
 * events as ordinary .NET members. AxHost first creates the COM object through CreateInstanceCore.
 * It then calls AttachInterfaces, which stores the typed interface in `ocx`, and CreateSink, which
 * connects an event sink to the control's connection point. Every public property and method
 * checks `ocx` first and throws InvalidActiveXStateException while it is null; otherwise it
 * forwards its arguments unchanged. Overloads that leave out the control's optional arguments call
 * through reflection, filling the gaps with Type.Missing or null. The internal RaiseOn methods
 * deliver notifications to the public events, and DetachSink disconnects the sink.
 */
namespace AxXtremeCommandBars
{        
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using XtremeCommandBars;
    
    /// <summary>
    /// Wraps the CommandBarsFrame ActiveX control, exposing events directly.
    /// </summary>
    [DesignTimeVisibleAttribute(true)]
    [AxHost.ClsidAttribute("{c0de1910-148b-45f5-9679-3e0dbbc92c13}")]
    [DefaultProperty("Item")]
    [DefaultEvent("Execute")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("Generic")]
    public class AxCommandBarsFrame : AxHost, System.Collections.IEnumerable
    {
        /// <summary>
        /// Typed interface to the hosted control, assigned only in AttachInterfaces. While it is
        /// null, whether because the control has not been created yet or because the cast there
        /// failed, every wrapper member throws InvalidActiveXStateException instead of calling it.
        /// </summary>
        private XtremeCommandBars._DCommandBarsFrame ocx = null;
        /// <summary>
        /// Sink object handed to the control's connection point in CreateSink, built with a
        /// reference to this wrapper; holding it in a field keeps it reachable for as long as the
        /// wrapper is.
        /// </summary>
        private AxCommandBarsFrameEventMulticaster eventMulticaster = null;
        /// <summary>
        /// Represents the connection between the control's _DCommandBarsFrameEvents source and the
        /// sink; DetachSink disconnects through it, and it stays null if CreateSink failed before
        /// assigning it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie = null;
        
        /// <summary>
        /// AxHost calls this to instantiate the COM object for the class id. Creation goes to the
        /// static CreateComObject on AxCommandBars rather than to the base implementation.
        /// </summary>
        protected override object CreateInstanceCore(System.Guid clsid)
        {
            return AxCommandBars.CreateComObject(clsid);
        }
      
        /// <summary>
        /// The string handed to the base constructor is the same class id as the ClsidAttribute on
        /// the class; AxHost uses it to decide which control to create.
        /// </summary>
        public AxCommandBarsFrame() : 
                base("c0de1910-148b-45f5-9679-3e0dbbc92c13")
        {
            // Registers AboutBox with AxHost, so a designer's About verb runs the method below,
            // which itself needs the control to exist.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }

        #region IEnumerable
        /// <summary>
        /// Makes the wrapper usable in foreach. The enumerator comes straight from the control, so
        /// what it yields, and how it behaves if bars are added or removed during a loop, is
        /// decided there.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            // The second argument tells AxHost that a method was being invoked; property accessors
            // pass PropertyGet or PropertySet instead, so the exception names both the member and
            // the kind of access.
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetEnumerator", ActiveXInvokeKind.MethodInvoke);
            }
            System.Collections.IEnumerator e = ocx.GetEnumerator();
            return e;
        }
        #endregion
        
        #region Properties
        /// <summary>
        /// DispId ties each member to the dispatch id in the control's type library. Hidden
        /// serialization keeps the designer from writing this property into generated
        /// initialization code, so a theme has to be set at run time once the control exists.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual XtremeCommandBars.XTPVisualTheme VisualTheme
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VisualTheme", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VisualTheme;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VisualTheme", ActiveXInvokeKind.PropertySet);
                }
                ocx.VisualTheme = value;
            }
        }
        
        /// <summary>
        /// Unlike VisualTheme, Browsable(false) also hides Icons from the property grid. Both the
        /// getter and the setter need the control, so reading or assigning the image manager before
        /// creation throws.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(29)]
        public virtual XtremeCommandBars.ImageManagerIcons Icons
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Icons", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Icons;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Icons", ActiveXInvokeKind.PropertySet);
                }
                ocx.Icons = value;
            }
        }
        
        /// <summary>
        /// Pure pass-through: the wrapper stores no copy of the scale mode, so each read asks the
        /// control again, and a value set before the control exists is rejected rather than queued.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(30)]
        public virtual XtremeCommandBars.XTPScaleMode ScaleMode
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ScaleMode", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ScaleMode;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ScaleMode", ActiveXInvokeKind.PropertySet);
                }
                ocx.ScaleMode = value;
            }
        }
        
        /// <summary>
        /// The member is named CtlRightToLeft rather than RightToLeft, which Control already
        /// defines with a different type. The value read and written is the control's own boolean
        /// RightToLeft, not the Windows Forms property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(46)]
        public virtual bool CtlRightToLeft
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlRightToLeft", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.RightToLeft;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlRightToLeft", ActiveXInvokeKind.PropertySet);
                }
                ocx.RightToLeft = value;
            }
        }
        
        /// <summary>
        /// Reads and writes the control's IsAllCaps property directly; SetAllCaps further down is a
        /// separate method call on the control, and this property does not go through it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(69)]
        public virtual bool IsAllCaps
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("IsAllCaps", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.IsAllCaps;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("IsAllCaps", ActiveXInvokeKind.PropertySet);
                }
                ocx.IsAllCaps = value;
            }
        }
        
        /// <summary>
        /// The property and the AllowFrameTransparency method further down reach two different
        /// members of the control; which of them takes effect when they are mixed is decided by the
        /// control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(71)]
        public virtual bool IsAllowFrameTransparency
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("IsAllowFrameTransparency", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.IsAllowFrameTransparency;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("IsAllowFrameTransparency", ActiveXInvokeKind.PropertySet);
                }
                ocx.IsAllowFrameTransparency = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10002000)]
        public virtual bool ReCreateReparented
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ReCreateReparented", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ReCreateReparented;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ReCreateReparented", ActiveXInvokeKind.PropertySet);
                }
                ocx.ReCreateReparented = value;
            }
        }
        
        /// <summary>
        /// Read-only. Together with the indexer, it lets callers walk bars by position; the valid
        /// index range and its base are decided by the control, because the wrapper checks neither.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual int Count
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Count", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Count;
            }
        }
        
        /// <summary>
        /// DispId(0) marks this as the dispatch default member, and the class-level
        /// DefaultProperty("Item") names it. The exception text says "Item" because C# compiles an
        /// indexer as a property of that name. An out-of-range index is passed on to the control
        /// unchecked.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(0)]
        public virtual XtremeCommandBars.CommandBar this[int index]
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Item", ActiveXInvokeKind.PropertyGet);
                }
                return ocx[index];
            }
        }
        
        /// <summary>
        /// Each read calls the control again and returns whatever object it hands back; the wrapper
        /// keeps nothing cached between calls.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual XtremeCommandBars.MenuBar ActiveMenuBar
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ActiveMenuBar", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ActiveMenuBar;
            }
        }
        
        /// <summary>
        /// Read-only accessor for the control's key binding collection; changes are made on the
        /// returned object, not through this wrapper.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10)]
        public virtual XtremeCommandBars.KeyBindings KeyBindings
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("KeyBindings", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.KeyBindings;
            }
        }
        
        /// <summary>
        /// The options object is obtained from the control on every read, so settings changed
        /// through one reference are reflected through any other reference the control returns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(12)]
        public virtual XtremeCommandBars.CommandBarsOptions Options
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Options", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Options;
            }
        }
        
        /// <summary>
        /// The same workspace can also be reached through ShowTabWorkspace below, which returns a
        /// TabWorkspace as well; this getter shows or hides nothing itself.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(22)]
        public virtual XtremeCommandBars.TabWorkspace TabWorkspace
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("TabWorkspace", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TabWorkspace;
            }
        }
        
        /// <summary>
        /// Read-only; like the other object-valued properties it returns the control's object as
        /// is, so a null from the control reaches the caller as null.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(25)]
        public virtual XtremeCommandBars.StatusBar StatusBar
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("StatusBar", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.StatusBar;
            }
        }
        
        /// <summary>
        /// When the user closes this bar, the control raises MessageBarClosed, which reaches
        /// subscribers through RaiseOnMessageBarClosed below.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(28)]
        public virtual XtremeCommandBars.MessageBar MessageBar
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MessageBar", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MessageBar;
            }
        }
        
        /// <summary>
        /// Read-only access to the control collection that the control keeps for its designer data.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(27)]
        public virtual XtremeCommandBars.CommandBarControls DesignerControls
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DesignerControls", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DesignerControls;
            }
        }
        
        /// <summary>
        /// Browsable(false) with Hidden keeps this out of the property grid and out of generated
        /// code; it can only be used from run-time code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(33)]
        public virtual XtremeCommandBars.CommandBarsGlobalSettings GlobalSettings
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("GlobalSettings", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.GlobalSettings;
            }
        }
        
        /// <summary>
        /// Returns the control's current value each time and can reflect a different object on each
        /// read.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(40)]
        public virtual XtremeCommandBars.CommandBarControl CustomizedControl
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CustomizedControl", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CustomizedControl;
            }
        }
        
        /// <summary>
        /// Read-only; the tooltip context object belongs to the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(42)]
        public virtual XtremeCommandBars.ToolTipContext ToolTipContext
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ToolTipContext", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToolTipContext;
            }
        }
        
        /// <summary>
        /// Read-only in this wrapper, with no setter. Changes are reported through the
        /// TrackingModeChanged event instead of being polled here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(43)]
        public virtual bool TrackingMode
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("TrackingMode", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.TrackingMode;
            }
        }
        
        /// <summary>
        /// Same CommandBar type as the indexer returns, so the result can be compared with or used
        /// like an indexed bar.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(44)]
        public virtual XtremeCommandBars.CommandBar FocusedCommandBar
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FocusedCommandBar", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.FocusedCommandBar;
            }
        }
        
        /// <summary>
        /// The collection is forwarded as is. EnableActions further down is a separate call on the
        /// control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(54)]
        public virtual XtremeCommandBars.CommandBarActions Actions
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Actions", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Actions;
            }
        }
        
        /// <summary>
        /// Each read goes to the control; assigning a new theme may change what this returns, since
        /// nothing is cached here.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(55)]
        public virtual XtremeCommandBars.PaintManager PaintManager
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PaintManager", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PaintManager;
            }
        }
        
        /// <summary>
        /// Read-only accessor for the control's context menu collection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(61)]
        public virtual XtremeCommandBars.CommandBarsContextMenus ContextMenus
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ContextMenus", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ContextMenus;
            }
        }
        
        /// <summary>
        /// Last of the read-only object accessors; like the rest, it throws if the control has not
        /// been created yet.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(64)]
        public virtual XtremeCommandBars.RecentFileList RecentFileList
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("RecentFileList", ActiveXInvokeKind.PropertyGet);
                }
                return ocx.RecentFileList;
            }
        }
        #endregion
        
        #region _DCommandBarsFrameEvents_Event
        /// <summary>
        /// Execute is the class's DefaultEvent, so double-clicking the control in a designer wires
        /// a handler to it. Each event here is raised only through its matching internal RaiseOn
        /// method below.
        /// </summary>
        public event _DCommandBarsFrameEvents_ExecuteEventHandler Execute;
        /// <summary>
        /// Named UpdateEvent because Control already has an Update method. Likewise, ResizeEvent on
        /// the next line avoids Control's own Resize event, so these are the control's
        /// notifications, not the Windows Forms ones.
        /// </summary>
        public event _DCommandBarsFrameEvents_UpdateEventHandler UpdateEvent;
        public event System.EventHandler ResizeEvent;
        public event _DCommandBarsFrameEvents_GetClientBordersWidthEventHandler GetClientBordersWidth;
        public event _DCommandBarsFrameEvents_ControlSelectedEventHandler ControlSelected;
        public event _DCommandBarsFrameEvents_InitCommandsPopupEventHandler InitCommandsPopup;
        public event _DCommandBarsFrameEvents_ResizeClientEventHandler ResizeClient;
        /// <summary>
        /// Events typed as System.EventHandler carry no data of their own; their RaiseOn methods
        /// pass on plain EventArgs.
        /// </summary>
        public event System.EventHandler SpecialColorChanged;
        public event _DCommandBarsFrameEvents_RepositionAlignedControlsEventHandler RepositionAlignedControls;
        public event _DCommandBarsFrameEvents_CustomizationEventHandler Customization;
        public event _DCommandBarsFrameEvents_ToolBarVisibleChangedEventHandler ToolBarVisibleChanged;
        public event _DCommandBarsFrameEvents_ControlRButtonUpEventHandler ControlRButtonUp;
        public event System.EventHandler CustomizationDone;
        public event _DCommandBarsFrameEvents_CommandBarKeyDownEventHandler CommandBarKeyDown;
        public event _DCommandBarsFrameEvents_ToolBarContextMenuEventHandler ToolBarContextMenu;
        public event _DCommandBarsFrameEvents_TrackingModeChangedEventHandler TrackingModeChanged;
        public event _DCommandBarsFrameEvents_CustomizationResetToolBarEventHandler CustomizationResetToolBar;
        public event _DCommandBarsFrameEvents_CustomizationAddToolBarEventHandler CustomizationAddToolBar;
        public event _DCommandBarsFrameEvents_CustomizationDeleteToolBarEventHandler CustomizationDeleteToolBar;
        public event _DCommandBarsFrameEvents_ControlNotifyEventHandler ControlNotify;
        public event _DCommandBarsFrameEvents_GetActiveDocumentIDEventHandler GetActiveDocumentID;
        public event System.EventHandler CustomizationResetAll;
        public event _DCommandBarsFrameEvents_MessageBarClosedEventHandler MessageBarClosed;
        /// <summary>
        /// The two drag events bracket an OLE drag. OLEDrag further down is the call on the
        /// control.
        /// </summary>
        public event _DCommandBarsFrameEvents_OLEStartDragEventHandler OLEStartDrag;
        public event _DCommandBarsFrameEvents_OLECompleteDragEventHandler OLECompleteDrag;
        public event System.EventHandler ReCreated;
        #endregion
        
        /// <summary>
        /// Add new command bar to control. Use Control property of returned CommandBar object to show it.
        /// </summary>
        public virtual XtremeCommandBars.CommandBar Add(string name, XtremeCommandBars.XTPBarPosition position)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Add", ActiveXInvokeKind.MethodInvoke);
            }
            // The control creates and owns the bar. The name and position are passed as given,
            // with no validation, and the returned reference is the control's object.
            XtremeCommandBars.CommandBar pVBRetVal = ocx.Add(name, position);
            return pVBRetVal;
        }
        
        /// <summary>
        /// Adds a new image list to internal list
        /// </summary>
        public virtual void AddImageList(object imageList)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddImageList", ActiveXInvokeKind.MethodInvoke);
            }
            // The parameter is typed object, so any value reaches the control; which image list
            // types it accepts, and what it does with others, is decided there.
            ocx.AddImageList(imageList);
        }


        /// <summary>
        /// Returns the position and size of the client area of the command bars.
        /// </summary>
        public virtual void GetClientRect(out int left, out int top, out int right, out int bottom)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetClientRect", ActiveXInvokeKind.MethodInvoke);
            }
            // All four values are written by the control; none is computed here. They describe the
            // area left free by docked bars, in the control's coordinates.
            ocx.GetClientRect(out left, out top, out right, out bottom);
        }
        
        /// <summary>
        /// Recalculates all command bars current sizes, docking positions and refreshes the frame layout.
        /// </summary>
        public virtual void RecalcLayout()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RecalcLayout", ActiveXInvokeKind.MethodInvoke);
            }
            // Forwarded with no arguments. Useful after changing bars or docking through other
            // calls, since the wrapper does no layout of its own.
            ocx.RecalcLayout();
        }
        
        /// <summary>
        /// Adds a custom icon to the command bars control, for CommandBarControl with a Parameter property set to the nCommand value.
        /// </summary>
        public virtual void AddIconHandle(int icon, int command, int imageState, bool alpha)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddIconHandle", ActiveXInvokeKind.MethodInvoke);
            }
            // The icon arrives as an int handle; command is the id that controls refer to through
            // their Parameter, and the image state and alpha flag go to the control unchanged.
            ocx.AddIconHandle(icon, command, imageState, alpha);
        }
        
        /// <summary>
        /// Save command bars current layout to registry.
        /// </summary>
        public virtual void SaveCommandBars()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveCommandBars", ActiveXInvokeKind.MethodInvoke);
            }
            // Type.Missing in each of the three slots makes COM interop send the control omitted
            // optional arguments, so it falls back on its own defaults for key, application name
            // and section.
            object[] pVBParams = new object[] {
                    System.Type.Missing,
                    System.Type.Missing,
                    System.Type.Missing};
            System.Type trgType = typeof(XtremeCommandBars._DCommandBarsFrame);
            // The method is looked up by name on the interface type. The argument array must have
            // exactly as many entries as the method has parameters, or Invoke throws
            // TargetParameterCountException.
            System.Reflection.MethodInfo trgMethod = trgType.GetMethod("SaveCommandBars");
            // Because the call goes through reflection, an error raised by the control reaches the
            // caller wrapped in TargetInvocationException, unlike the typed overload below, which
            // throws it directly.
            trgMethod.Invoke(ocx, pVBParams);
        }
        
        /// <summary>
        /// Save command bars current layout to registry.
        /// </summary>
        public virtual void SaveCommandBars(object registryKey, object appName, object section)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveCommandBars", ActiveXInvokeKind.MethodInvoke);
            }
            // All three arguments are typed object, so a caller may pass Type.Missing for any of
            // them and still let the control apply its defaults for those positions.
            ocx.SaveCommandBars(registryKey, appName, section);
        }
        
        /// <summary>
        /// Loads command bars layout from previously saved registry key.
        /// </summary>
        public virtual void LoadCommandBars()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadCommandBars", ActiveXInvokeKind.MethodInvoke);
            }
            // Same omission pattern as the parameterless SaveCommandBars: three omitted arguments,
            // so the layout is read from wherever the control saves it by default.
            object[] pVBParams = new object[] {
                    System.Type.Missing,
                    System.Type.Missing,
                    System.Type.Missing};
            System.Type trgType = typeof(XtremeCommandBars._DCommandBarsFrame);
            System.Reflection.MethodInfo trgMethod = trgType.GetMethod("LoadCommandBars");
            // Errors from the control surface wrapped in TargetInvocationException, as with the
            // other reflection-based overloads.
            trgMethod.Invoke(ocx, pVBParams);
        }
        
        /// <summary>
        /// Loads command bars layout from previously saved registry key.
        /// </summary>
        public virtual void LoadCommandBars(object registryKey, object appName, object section)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadCommandBars", ActiveXInvokeKind.MethodInvoke);
            }
            // Passing the same three values that were given to SaveCommandBars reads the layout
            // back from the place it was written.
            ocx.LoadCommandBars(registryKey, appName, section);
        }
        
        /// <summary>
        /// Loads command bars layout from resource file.
        /// </summary>
        public virtual void LoadDesignerBars()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDesignerBars", ActiveXInvokeKind.MethodInvoke);
            }
            // Two omitted arguments here, matching the two parameters of the typed overload below.
            object[] pVBParams = new object[] {
                    System.Type.Missing,
                    System.Type.Missing};
            System.Type trgType = typeof(XtremeCommandBars._DCommandBarsFrame);
            System.Reflection.MethodInfo trgMethod = trgType.GetMethod("LoadDesignerBars");
            trgMethod.Invoke(ocx, pVBParams);
        }
        
        /// <summary>
        /// Loads command bars layout from resource file.
        /// </summary>
        public virtual void LoadDesignerBars(object fileNameOrResource, object instance)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadDesignerBars", ActiveXInvokeKind.MethodInvoke);
            }
            // The first argument is an object, so either a file name or a resource reference can
            // be passed, with the instance to load from as the second.
            ocx.LoadDesignerBars(fileNameOrResource, instance);
        }
        
        /// <summary>
        /// Finds a child CommandBarControl with specified id, type.
        /// </summary>
        public virtual XtremeCommandBars.CommandBarControl FindControl()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("FindControl", ActiveXInvokeKind.MethodInvoke);
            }
            // All four search arguments are omitted, so the control applies its own defaults for
            // type, id, visibility and recursion.
            object[] pVBParams = new object[] {
                    System.Type.Missing,
                    System.Type.Missing,
                    System.Type.Missing,
                    System.Type.Missing};
            System.Type trgType = typeof(XtremeCommandBars._DCommandBarsFrame);
            System.Reflection.MethodInfo trgMethod = trgType.GetMethod("FindControl");
            // A null return from Invoke casts to a null CommandBarControl without error, so
            // "nothing found" reaches the caller as null; any other type would throw
            // InvalidCastException.
            XtremeCommandBars.CommandBarControl pVBRetVal = ((XtremeCommandBars.CommandBarControl)(trgMethod.Invoke(ocx, pVBParams)));
            return pVBRetVal;
        }
        
        /// <summary>
        /// Finds a child CommandBarControl with specified id, type.
        /// </summary>
        public virtual XtremeCommandBars.CommandBarControl FindControl(object type, object id, object visible, object recursive)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("FindControl", ActiveXInvokeKind.MethodInvoke);
            }
            // The typed overload takes object arguments, so callers can give only some criteria
            // and pass Type.Missing for the rest.
            XtremeCommandBars.CommandBarControl pVBRetVal = ocx.FindControl(type, id, visible, recursive);
            return pVBRetVal;
        }
        
        /// <summary>
        /// Displays the About dialog box for the CommandBars ActiveX control.
        /// </summary>
        public virtual void AboutBox()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", ActiveXInvokeKind.MethodInvoke);
            }
            // Also reached through the delegate registered in the constructor, so a designer's
            // About command ends up here and needs the control to exist.
            ocx.AboutBox();
        }
        
        /// <summary>
        /// Dock toolbar in custom location within command bars client area.
        /// </summary>
        public virtual void DockToolBar(XtremeCommandBars.CommandBar toolBar, int x, int y, XtremeCommandBars.XTPBarPosition position)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DockToolBar", ActiveXInvokeKind.MethodInvoke);
            }
            // The x and y values are passed as given. Together with position, they tell the
            // control where to dock the given bar.
            ocx.DockToolBar(toolBar, x, y, position);
        }
        
        /// <summary>
        /// Retrieves the color being used for a special UI element.
        /// </summary>
        public virtual System.Drawing.Color GetSpecialColor(XtremeCommandBars.XTPColorManagerColor index)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetSpecialColor", ActiveXInvokeKind.MethodInvoke);
            }
            // The control returns an OLE color as an unsigned integer.
            uint pVBRetVal = ocx.GetSpecialColor(index);
            // AxHost converts it to a Color; an OLE color stores red in the low byte, so
            // 0x000000FF becomes pure red and 0x00FF0000 pure blue.
            return AxHost.GetColorFromOleColor(pVBRetVal);
        }
        
        /// <summary>
        /// Shows or hides TabWorkspace attached to CommandBars instance.
        /// </summary>
        public virtual XtremeCommandBars.TabWorkspace ShowTabWorkspace(bool show)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowTabWorkspace", ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the workspace object from the control whether it is being shown or hidden,
            // so the result can be used to configure it either way.
            XtremeCommandBars.TabWorkspace pVBRetVal = ocx.ShowTabWorkspace(show);
            return pVBRetVal;
        }
        
        /// <summary>
        /// Moves aligned control to new position. Use when multiple control reference is needed.
        /// </summary>
        public virtual void MoveAlignedControl(object control, out int left, out int top, out int right, out int bottom)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("MoveAlignedControl", ActiveXInvokeKind.MethodInvoke);
            }
            // The control is passed as object, and the four out values come back from the control
            // describing the rectangle it assigns.
            ocx.MoveAlignedControl(control, out left, out top, out right, out bottom);
        }
        
        /// <summary>
        /// Loads the frame-provided state (if either it is ommited or it doesn't exist,
        /// the control's state - otherwise) from a string serialized when calledpreviously with SaveStateToString().
        /// </summary>
        public virtual void LoadStateFromString(string profile, bool restoreControls)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadStateFromString", ActiveXInvokeKind.MethodInvoke);
            }

            // This shorter overload fixes restoreOptions and silent to false, so only the profile
            // and the restoreControls choice come from the caller.
            ocx.LoadStateFromString(profile, restoreControls, false, false);
        }

        public virtual void LoadStateFromString(string profile, bool restoreControls, bool restoreOptions, bool silent)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadStateFromString", ActiveXInvokeKind.MethodInvoke);
            }

            // The full overload passes all four flags to the control unchanged.
            ocx.LoadStateFromString(profile, restoreControls, restoreOptions, silent);
        }

        
        /// <summary>
        /// Serializes state from the framework or the control (if either it is ommited or empty - otherwise) into a string.
        /// </summary>
        public virtual string SaveStateToString(bool saveControls, bool saveOnlyCustomized)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveStateToString", ActiveXInvokeKind.MethodInvoke);
            }
            // The two-flag overload always asks for saveOptions false, so options are left out of
            // the returned string.
            string pVBRetVal = ocx.SaveStateToString(saveControls, saveOnlyCustomized, false);
            return pVBRetVal;
        }

        public virtual string SaveStateToString(bool saveControls, bool saveOnlyCustomized, bool saveOptions)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveStateToString", ActiveXInvokeKind.MethodInvoke);
            }
            // With saveOptions true, the options are included as well; the string is produced
            // entirely by the control.
            string pVBRetVal = ocx.SaveStateToString(saveControls, saveOnlyCustomized, saveOptions);
            return pVBRetVal;
        }

        
        /// <summary>
        /// Enables or disables customization. Overrides control's IsCustomizable property for all controls lying on this CommandBars.
        /// </summary>
        public virtual void EnableCustomization(bool enable)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnableCustomization", ActiveXInvokeKind.MethodInvoke);
            }
            // One call switches customization for all controls on these bars, whatever their own
            // IsCustomizable value.
            ocx.EnableCustomization(enable);
        }
        
        /// <summary>
        /// Shows/hides the dialogue question asking the user whether he really wants to reset the toolbar to its original defaults.
        /// </summary>
        public virtual void EnableDefaultResetCustomizedToolbarChoice(bool enable, bool defaultYes)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnableDefaultResetCustomizedToolbarChoice", ActiveXInvokeKind.MethodInvoke);
            }
            // Both flags go to the control: whether the reset question is asked, and which answer
            // is preselected.
            ocx.EnableDefaultResetCustomizedToolbarChoice(enable, defaultYes);
        }
        
        /// <summary>
        /// Retrieves the IDispatch interface of the CommandBars object.
        /// </summary>
        public virtual object GetDispatch()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetDispatch", ActiveXInvokeKind.MethodInvoke);
            }
            // The dispatch interface is returned typed as object; callers cast or use late binding
            // themselves.
            object pVBRetVal = ocx.GetDispatch();
            return pVBRetVal;
        }
        
        /// <summary>
        /// Sets the Handle of the MDI Client Window.
        /// </summary>
        public virtual void SetMDIClient(int hWnd)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetMDIClient", ActiveXInvokeKind.MethodInvoke);
            }
            // The window handle is passed as an int, so a caller holding an IntPtr such as
            // Control.Handle must convert it first, for example with ToInt32().
            ocx.SetMDIClient(hWnd);
        }
        
        /// <summary>
        /// Closes any active popup command bars.
        /// </summary>
        public virtual void ClosePopups()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ClosePopups", ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no arguments; the control decides which open popups count as active.
            ocx.ClosePopups();
        }
        
        /// <summary>
        /// Sets the color for a special UI element. This method must be called after SetTheme method, otherwise the changes will not take affect.
        /// </summary>
        public virtual void SetSpecialColor(XtremeCommandBars.XTPColorManagerColor index, uint color)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetSpecialColor", ActiveXInvokeKind.MethodInvoke);
            }
            // Unlike GetSpecialColor, no conversion is applied here: the value must already be an
            // OLE color, for example (uint)ColorTranslator.ToOle(Color.Red), which is 0x000000FF.
            ocx.SetSpecialColor(index, color);
        }
        
        /// <summary>
        /// Adds a new dialog bar to the CommandBars.
        /// </summary>
        public virtual XtremeCommandBars.DialogBar AddDialogBar(string name, XtremeCommandBars.XTPBarPosition position)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddDialogBar", ActiveXInvokeKind.MethodInvoke);
            }
            // Works like Add but returns a DialogBar; the name and position are forwarded
            // unchanged.
            XtremeCommandBars.DialogBar pVBRetVal = ocx.AddDialogBar(name, position);
            return pVBRetVal;
        }
        
        /// <summary>
        /// Loads the frame-provided state from a string serialized when calledpreviously with SaveStateToString().
        /// </summary>
        public virtual void LoadStateFromXMLString(string profile, string state)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadStateFromXMLString", ActiveXInvokeKind.MethodInvoke);
            }
            // The third slot is null rather than Type.Missing, so the control receives a null
            // options reference instead of an omitted argument; CreateStateOptions below supplies
            // a real one for the other overload.
            object[] pVBParams = new object[] {
                    profile,
                    state,
                    null};
            System.Type trgType = typeof(XtremeCommandBars._DCommandBarsFrame);
            System.Reflection.MethodInfo trgMethod = trgType.GetMethod("LoadStateFromXMLString");
            // Errors from the control arrive wrapped in TargetInvocationException because the call
            // goes through reflection.
            trgMethod.Invoke(ocx, pVBParams);
        }
        
        /// <summary>
        /// Loads the frame-provided state from a string serialized when calledpreviously with SaveStateToString().
        /// </summary>
        public virtual void LoadStateFromXMLString(string profile, string state, XtremeCommandBars.StateOptions options)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadStateFromXMLString", ActiveXInvokeKind.MethodInvoke);
            }
            // Takes an options object, typically one created through CreateStateOptions, which
            // controls what is restored from the XML.
            ocx.LoadStateFromXMLString(profile, state, options);
        }
        
        /// <summary>
        /// Serializes state from the framework into a XML string.
        /// </summary>
        public virtual string SaveStateToXMLString(string profile)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveStateToXMLString", ActiveXInvokeKind.MethodInvoke);
            }
            // The options slot is filled with null here as well, in the same way as in the short
            // LoadStateFromXMLString.
            object[] pVBParams = new object[] {
                    profile,
                    null};
            System.Type trgType = typeof(XtremeCommandBars._DCommandBarsFrame);
            System.Reflection.MethodInfo trgMethod = trgType.GetMethod("SaveStateToXMLString");
            // The reflected result is cast to string, so a null from the control stays null, and
            // any other return type would throw InvalidCastException.
            string pVBRetVal = ((string)(trgMethod.Invoke(ocx, pVBParams)));
            return pVBRetVal;
        }
        
        /// <summary>
        /// Serializes state from the framework into a string.
        /// </summary>
        public virtual string SaveStateToXMLString(string profile, XtremeCommandBars.StateOptions options)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveStateToXMLString", ActiveXInvokeKind.MethodInvoke);
            }
            // Forwards the profile and options directly and returns the control's XML unchanged.
            string pVBRetVal = ocx.SaveStateToXMLString(profile, options);
            return pVBRetVal;
        }
        
        /// <summary>
        /// Creates a StateOption, used in SaveStateToXMLString and LoadStateFromXMLString.
        /// </summary>
        public virtual XtremeCommandBars.StateOptions CreateStateOptions()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CreateStateOptions", ActiveXInvokeKind.MethodInvoke);
            }
            // The options object used by the XML and DoPropExchange overloads comes from the
            // control itself, not from a .NET constructor.
            XtremeCommandBars.StateOptions pVBRetVal = ocx.CreateStateOptions();
            return pVBRetVal;
        }
        
        /// <summary>
        /// Serializes the control state to the specified PropertyBag.
        /// </summary>
        public virtual void DoPropExchange(XtremeCommandBars.PropExchange pPX)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DoPropExchange", ActiveXInvokeKind.MethodInvoke);
            }
            // The single-argument form sends null for the options, matching the short XML
            // overloads.
            object[] pVBParams = new object[] {
                    pPX,
                    null};
            System.Type trgType = typeof(XtremeCommandBars._DCommandBarsFrame);
            System.Reflection.MethodInfo trgMethod = trgType.GetMethod("DoPropExchange");
            trgMethod.Invoke(ocx, pVBParams);
        }
        
        /// <summary>
        /// Serializes the control state to the specified PropertyBag.
        /// </summary>
        public virtual void DoPropExchange(XtremeCommandBars.PropExchange pPX, XtremeCommandBars.StateOptions options)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DoPropExchange", ActiveXInvokeKind.MethodInvoke);
            }
            // Both the property exchange object and the options go straight to the control.
            ocx.DoPropExchange(pPX, options);
        }
        
        /// <summary>
        /// Deletes all command bars.
        /// </summary>
        public virtual void DeleteAll()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DeleteAll", ActiveXInvokeKind.MethodInvoke);
            }
            // Acts only on the control; the wrapper holds no list of bars of its own to clear.
            ocx.DeleteAll();
        }
        
        /// <summary>
        /// Adds a new menu bar command bar.
        /// </summary>
        public virtual XtremeCommandBars.CommandBar AddMenuBar(string name)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddMenuBar", ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the new bar as a plain CommandBar; the ActiveMenuBar property above is the
            // control's own accessor for its menu bar.
            XtremeCommandBars.CommandBar pVBRetVal = ocx.AddMenuBar(name);
            return pVBRetVal;
        }
        
        /// <summary>
        /// Adds a new tab tool bar command bar.
        /// </summary>
        public virtual XtremeCommandBars.TabToolBar AddTabToolBar(string name)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddTabToolBar", ActiveXInvokeKind.MethodInvoke);
            }
            // Creates a TabToolBar in the control under the given name; the name is not checked
            // here.
            XtremeCommandBars.TabToolBar pVBRetVal = ocx.AddTabToolBar(name);
            return pVBRetVal;
        }
        
        /// <summary>
        /// Adds a new ribbon bar command bar.
        /// </summary>
        public virtual XtremeCommandBars.RibbonBar AddRibbonBar(string name)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddRibbonBar", ActiveXInvokeKind.MethodInvoke);
            }
            // The returned RibbonBar is the control's object and can be configured further through
            // its own members.
            XtremeCommandBars.RibbonBar pVBRetVal = ocx.AddRibbonBar(name);
            return pVBRetVal;
        }
        
        /// <summary>
        /// Attaches the CommandBars to a current window (it subclasses the window).
        /// </summary>
        public virtual void AttachToWindow(int hWnd)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AttachToWindow", ActiveXInvokeKind.MethodInvoke);
            }
            // The handle is an int, as with SetMDIClient. The window is subclassed by the control,
            // not by this wrapper.
            ocx.AttachToWindow(hWnd);
        }
        
        /// <summary>
        ///  Shows the customize dialog.
        /// </summary>
        public virtual void ShowCustomizeDialog(int activeTab)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowCustomizeDialog", ActiveXInvokeKind.MethodInvoke);
            }
            // The tab index is passed unchanged; which values are valid is decided by the control.
            ocx.ShowCustomizeDialog(activeTab);
        }
        
        /// <summary>
        /// Enables a 'Clean' Office 2007 theme on a CommandBars instance at runtime.
        /// </summary>
        public virtual void EnableOffice2007Frame(bool enable)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnableOffice2007Frame", ActiveXInvokeKind.MethodInvoke);
            }
            // Applies to this control's own frame, while EnableOffice2007FrameHandle below takes
            // any window handle.
            ocx.EnableOffice2007Frame(enable);
        }
        
        /// <summary>
        /// Enables a Theme for a Frame.
        /// </summary>
        public virtual void EnableFrameTheme(bool enable)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnableFrameTheme", ActiveXInvokeKind.MethodInvoke);
            }
            // Same boolean pattern as EnableOffice2007Frame, forwarded without checks.
            ocx.EnableFrameTheme(enable);
        }
        
        /// <summary>
        /// Enables actions.
        /// </summary>
        public virtual void EnableActions()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnableActions", ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no arguments. The Actions collection above is the object that holds the
            // actions.
            ocx.EnableActions();
        }
        
        /// <summary>
        /// Creates a collection of gallery items with the specified id.
        /// </summary>
        public virtual XtremeCommandBars.CommandBarGalleryItems CreateGalleryItems(int id)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CreateGalleryItems", ActiveXInvokeKind.MethodInvoke);
            }
            // The id is passed unchanged, and the returned collection is created by the control.
            XtremeCommandBars.CommandBarGalleryItems pVBRetVal = ocx.CreateGalleryItems(id);
            return pVBRetVal;
        }
        
        /// <summary>
        /// Enables a 'Clean' Office 2007 Frame theme for any window handle.
        /// </summary>
        public virtual void EnableOffice2007FrameHandle(int hWnd)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnableOffice2007FrameHandle", ActiveXInvokeKind.MethodInvoke);
            }
            // Works on any window given by handle; DisableOffice2007FrameHandle below makes the
            // matching call to turn it off.
            ocx.EnableOffice2007FrameHandle(hWnd);
        }
        
        /// <summary>
        /// Enables a frame theme for any window handle.
        /// </summary>
        public virtual void EnableFrameThemeHandle(int hWnd)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnableFrameThemeHandle", ActiveXInvokeKind.MethodInvoke);
            }
            // Paired with DisableFrameThemeHandle below for the same handle.
            ocx.EnableFrameThemeHandle(hWnd);
        }
        
        /// <summary>
        /// Adds a new control, not attached to any command.
        /// </summary>
        public virtual XtremeCommandBars.CommandBarControl CreateCommandBarControl(string className)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CreateCommandBarControl", ActiveXInvokeKind.MethodInvoke);
            }
            // The class name string selects what the control creates; an unknown name is handled
            // by the control, not here.
            XtremeCommandBars.CommandBarControl pVBRetVal = ocx.CreateCommandBarControl(className);
            return pVBRetVal;
        }
        
        /// <summary>
        /// Creates a new command bar.
        /// </summary>
        public virtual XtremeCommandBars.CommandBar CreateCommandBar(string className)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CreateCommandBar", ActiveXInvokeKind.MethodInvoke);
            }
            // Counterpart of CreateCommandBarControl for whole bars. AddCustomBar below can then
            // place such a bar in the control.
            XtremeCommandBars.CommandBar pVBRetVal = ocx.CreateCommandBar(className);
            return pVBRetVal;
        }
        
        /// <summary>
        /// Converts WM_HELP message to a command notification.
        /// </summary>
        public virtual int ContextHelp()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ContextHelp", ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the control's integer result unchanged.
            int pVBRetVal = ocx.ContextHelp();
            return pVBRetVal;
        }
        
        public virtual void OLEDrag()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("OLEDrag", ActiveXInvokeKind.MethodInvoke);
            }
            // No arguments. Drag progress is reported back through the OLEStartDrag and
            // OLECompleteDrag events.
            ocx.OLEDrag();
        }
        
        /// <summary>
        /// Adds a new mini-toolbar command bar.
        /// </summary>
        public virtual XtremeCommandBars.MiniToolBar AddMiniToolBar(string name)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddMiniToolBar", ActiveXInvokeKind.MethodInvoke);
            }
            // Like the other Add methods, it returns the control's new object, typed here as
            // MiniToolBar.
            XtremeCommandBars.MiniToolBar pVBRetVal = ocx.AddMiniToolBar(name);
            return pVBRetVal;
        }
        
        /// <summary>
        /// Disables a 'Clean' Office 2007 Frame theme for any window handle.
        /// </summary>
        public virtual void DisableOffice2007FrameHandle(int hWnd)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DisableOffice2007FrameHandle", ActiveXInvokeKind.MethodInvoke);
            }
            // Undoes EnableOffice2007FrameHandle for the handle given.
            ocx.DisableOffice2007FrameHandle(hWnd);
        }
        
        /// <summary>
        /// Disables a Theme for any window handle.
        /// </summary>
        public virtual void DisableFrameThemeHandle(int hWnd)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DisableFrameThemeHandle", ActiveXInvokeKind.MethodInvoke);
            }
            // Undoes EnableFrameThemeHandle for the handle given.
            ocx.DisableFrameThemeHandle(hWnd);
        }
        
        /// <summary>
        /// Adds a new command bar.
        /// </summary>
        public virtual void AddCustomBar(XtremeCommandBars.CommandBar commandBar, string name, XtremeCommandBars.XTPBarPosition position)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddCustomBar", ActiveXInvokeKind.MethodInvoke);
            }
            // The bar, usually one from CreateCommandBar, is given to the control together with
            // its name and dock position; nothing is returned.
            ocx.AddCustomBar(commandBar, name, position);
        }
        
        /// <summary>
        /// Enables a customization popup for group bars.
        /// </summary>
        public virtual void EnableToolbarComposition(bool enable)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnableToolbarComposition", ActiveXInvokeKind.MethodInvoke);
            }
            // A boolean toggle forwarded to the control with no state kept in the wrapper.
            ocx.EnableToolbarComposition(enable);
        }
        
        /// <summary>
        /// Sets AllCaps member variable to be uses in DrawText.
        /// </summary>
        public virtual void SetAllCaps(bool setAllCaps)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetAllCaps", ActiveXInvokeKind.MethodInvoke);
            }
            // A method call on the control, separate from the IsAllCaps property setter above.
            ocx.SetAllCaps(setAllCaps);
        }
        
        /// <summary>
        /// Allows the CommandBar frame to be transparent.
        /// </summary>
        public virtual void AllowFrameTransparency(bool setAllowTransparency)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AllowFrameTransparency", ActiveXInvokeKind.MethodInvoke);
            }
            // A method call on the control, separate from the IsAllowFrameTransparency property
            // setter.
            ocx.AllowFrameTransparency(setAllowTransparency);
        }
        
        /// <summary>
        /// Sets a ribbon back ground image.
        /// </summary>
        public virtual bool SetOfficeSetBackImage(XtremeCommandBars.XTPBackImage backImage)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetOfficeSetBackImage", ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the control's boolean result, which the wrapper does not interpret.
            bool pVBRetVal = ocx.SetOfficeSetBackImage(backImage);
            return pVBRetVal;
        }
        
        /// <summary>
        /// AxHost calls this once the control exists so that its events can reach .NET code.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxCommandBarsFrameEventMulticaster(this);
                // The cookie advises the control's connection point for the
                // _DCommandBarsFrameEvents interface with the sink. If the sink does not implement
                // that interface, or the control has no such connection point, the constructor
                // throws.
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(XtremeCommandBars._DCommandBarsFrameEvents));
            }
            catch (Exception )
            {
            }
        }
        
        /// <summary>
        /// AxHost calls this when the event connection is torn down, which undoes what CreateSink
        /// set up.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink never assigned the cookie, it is null here and the resulting
                // exception is absorbed by the same catch.
                cookie.Disconnect();
            }
            catch (Exception )
            {
            }
        }
        
        /// <summary>
        /// AxHost calls this after the control is created; it is the only place where `ocx` is set.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the underlying COM object. If the cast to the typed interface
                // fails, the exception is absorbed and `ocx` stays null, so every later member
                // call throws InvalidActiveXStateException.
                ocx = ((XtremeCommandBars._DCommandBarsFrame)(this.GetOcx()));
            }
            catch (Exception )
            {
            }
        }
        
        #region Delegates
        /// <summary>
        /// Checks for subscribers first because invoking a null delegate throws
        /// NullReferenceException. The sender and arguments are passed on exactly as received, and
        /// handlers run in the order they subscribed.
        /// </summary>
        internal void RaiseOnExecute(object sender, _DCommandBarsFrameEvents_ExecuteEvent e)
        {
            if ((Execute != null))
            {
                Execute(sender, e);
            }
        }
        
        /// <summary>
        /// Raises UpdateEvent, the renamed form of the control's Update notification, passing the
        /// sender and arguments unchanged.
        /// </summary>
        internal void RaiseOnUpdateEvent(object sender, _DCommandBarsFrameEvents_UpdateEvent e)
        {
            if ((UpdateEvent != null))
            {
                UpdateEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Raises ResizeEvent, not Control.Resize, so Windows Forms layout handlers are not
        /// triggered by this path.
        /// </summary>
        internal void RaiseOnResizeEvent(object sender, System.EventArgs e)
        {
            if ((ResizeEvent != null))
            {
                ResizeEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Handlers receive the arguments object itself, so any value a handler stores in it is
        /// what the caller of this method sees afterwards.
        /// </summary>
        internal void RaiseOnGetClientBordersWidth(object sender, _DCommandBarsFrameEvents_GetClientBordersWidthEvent e)
        {
            if ((GetClientBordersWidth != null))
            {
                GetClientBordersWidth(sender, e);
            }
        }
        
        /// <summary>
        /// With no subscribers this does nothing, as every RaiseOn method here does.
        /// </summary>
        internal void RaiseOnControlSelected(object sender, _DCommandBarsFrameEvents_ControlSelectedEvent e)
        {
            if ((ControlSelected != null))
            {
                ControlSelected(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the popup initialization arguments unchanged to InitCommandsPopup.
        /// </summary>
        internal void RaiseOnInitCommandsPopup(object sender, _DCommandBarsFrameEvents_InitCommandsPopupEvent e)
        {
            if ((InitCommandsPopup != null))
            {
                InitCommandsPopup(sender, e);
            }
        }
        
        /// <summary>
        /// Passes the same arguments object to each ResizeClient handler in turn.
        /// </summary>
        internal void RaiseOnResizeClient(object sender, _DCommandBarsFrameEvents_ResizeClientEvent e)
        {
            if ((ResizeClient != null))
            {
                ResizeClient(sender, e);
            }
        }
        
        /// <summary>
        /// Uses plain EventArgs, because SpecialColorChanged carries no data of its own.
        /// </summary>
        internal void RaiseOnSpecialColorChanged(object sender, System.EventArgs e)
        {
            if ((SpecialColorChanged != null))
            {
                SpecialColorChanged(sender, e);
            }
        }
        
        /// <summary>
        /// Handlers receive the arguments object as given, the same pattern used for
        /// RepositionAlignedControls.
        /// </summary>
        internal void RaiseOnRepositionAlignedControls(object sender, _DCommandBarsFrameEvents_RepositionAlignedControlsEvent e)
        {
            if ((RepositionAlignedControls != null))
            {
                RepositionAlignedControls(sender, e);
            }
        }
        
        /// <summary>
        /// Raises Customization with the sender and arguments unchanged.
        /// </summary>
        internal void RaiseOnCustomization(object sender, _DCommandBarsFrameEvents_CustomizationEvent e)
        {
            if ((Customization != null))
            {
                Customization(sender, e);
            }
        }
        
        /// <summary>
        /// Handlers run synchronously on the calling thread before this method returns.
        /// </summary>
        internal void RaiseOnToolBarVisibleChanged(object sender, _DCommandBarsFrameEvents_ToolBarVisibleChangedEvent e)
        {
            if ((ToolBarVisibleChanged != null))
            {
                ToolBarVisibleChanged(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the right-button notification arguments unchanged.
        /// </summary>
        internal void RaiseOnControlRButtonUp(object sender, _DCommandBarsFrameEvents_ControlRButtonUpEvent e)
        {
            if ((ControlRButtonUp != null))
            {
                ControlRButtonUp(sender, e);
            }
        }
        
        /// <summary>
        /// Carries no data and is raised through plain EventArgs.
        /// </summary>
        internal void RaiseOnCustomizationDone(object sender, System.EventArgs e)
        {
            if ((CustomizationDone != null))
            {
                CustomizationDone(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the key arguments unchanged, so every handler sees the same object.
        /// </summary>
        internal void RaiseOnCommandBarKeyDown(object sender, _DCommandBarsFrameEvents_CommandBarKeyDownEvent e)
        {
            if ((CommandBarKeyDown != null))
            {
                CommandBarKeyDown(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the context menu arguments to ToolBarContextMenu handlers.
        /// </summary>
        internal void RaiseOnToolBarContextMenu(object sender, _DCommandBarsFrameEvents_ToolBarContextMenuEvent e)
        {
            if ((ToolBarContextMenu != null))
            {
                ToolBarContextMenu(sender, e);
            }
        }
        
        /// <summary>
        /// This event is how callers learn about changes to the read-only TrackingMode property.
        /// </summary>
        internal void RaiseOnTrackingModeChanged(object sender, _DCommandBarsFrameEvents_TrackingModeChangedEvent e)
        {
            if ((TrackingModeChanged != null))
            {
                TrackingModeChanged(sender, e);
            }
        }
        
        /// <summary>
        /// The first of three customization events about individual toolbars: reset, add and
        /// delete.
        /// </summary>
        internal void RaiseOnCustomizationResetToolBar(object sender, _DCommandBarsFrameEvents_CustomizationResetToolBarEvent e)
        {
            if ((CustomizationResetToolBar != null))
            {
                CustomizationResetToolBar(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the add-toolbar arguments unchanged.
        /// </summary>
        internal void RaiseOnCustomizationAddToolBar(object sender, _DCommandBarsFrameEvents_CustomizationAddToolBarEvent e)
        {
            if ((CustomizationAddToolBar != null))
            {
                CustomizationAddToolBar(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the delete-toolbar arguments unchanged.
        /// </summary>
        internal void RaiseOnCustomizationDeleteToolBar(object sender, _DCommandBarsFrameEvents_CustomizationDeleteToolBarEvent e)
        {
            if ((CustomizationDeleteToolBar != null))
            {
                CustomizationDeleteToolBar(sender, e);
            }
        }
        
        /// <summary>
        /// Raises ControlNotify with the arguments as received.
        /// </summary>
        internal void RaiseOnControlNotify(object sender, _DCommandBarsFrameEvents_ControlNotifyEvent e)
        {
            if ((ControlNotify != null))
            {
                ControlNotify(sender, e);
            }
        }
        
        /// <summary>
        /// Because handlers share one arguments object, a value set by one handler is visible to
        /// the ones that run after it.
        /// </summary>
        internal void RaiseOnGetActiveDocumentID(object sender, _DCommandBarsFrameEvents_GetActiveDocumentIDEvent e)
        {
            if ((GetActiveDocumentID != null))
            {
                GetActiveDocumentID(sender, e);
            }
        }
        
        /// <summary>
        /// Carries no data, unlike the per-toolbar reset event above.
        /// </summary>
        internal void RaiseOnCustomizationResetAll(object sender, System.EventArgs e)
        {
            if ((CustomizationResetAll != null))
            {
                CustomizationResetAll(sender, e);
            }
        }
        
        /// <summary>
        /// Raised after the bar exposed by the MessageBar property is closed.
        /// </summary>
        internal void RaiseOnMessageBarClosed(object sender, _DCommandBarsFrameEvents_MessageBarClosedEvent e)
        {
            if ((MessageBarClosed != null))
            {
                MessageBarClosed(sender, e);
            }
        }
        
        /// <summary>
        /// Start of an OLE drag; the completion arrives through RaiseOnOLECompleteDrag.
        /// </summary>
        internal void RaiseOnOLEStartDrag(object sender, _DCommandBarsFrameEvents_OLEStartDragEvent e)
        {
            if ((OLEStartDrag != null))
            {
                OLEStartDrag(sender, e);
            }
        }
        
        /// <summary>
        /// End of the drag started above; the arguments are forwarded unchanged.
        /// </summary>
        internal void RaiseOnOLECompleteDrag(object sender, _DCommandBarsFrameEvents_OLECompleteDragEvent e)
        {
            if ((OLECompleteDrag != null))
            {
                OLECompleteDrag(sender, e);
            }
        }
        
        /// <summary>
        /// Last of the raise methods. It uses plain EventArgs and, like the others, does nothing
        /// when no handler is attached.
        /// </summary>
        internal void RaiseOnReCreated(object sender, System.EventArgs e)
        {
            if ((ReCreated != null))
            {
                ReCreated(sender, e);
            }
        }
        #endregion
    }
}
