namespace AxXtremeCommandBars {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using System.IO;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>
    ///Represents methods, properties, and events that extend the features of the base XtremeCommandBars Library.
    ///C# usage example:  
    ///<code>
    ///axCommandBars1.LoadCommandBars();
    ///</code>
    ///Visual Basic .NET usage example:  
    ///<code>
    ///Call AxCommandBars1.LoadCommandBars()
    ///</code>
    ///C++ usage example:  
    ///<code>
    ///axCommandBars1-&gt;LoadCommandBars();
    ///</code>
    ///</summary>
    [DefaultEvent("Execute")]
    [DefaultProperty("Item")]
    [DesignTimeVisible(true)]
    [DebuggerStepThrough()]
    [DesignerCategory("Generic")]
    [AxHost.ClsidAttribute("{c0de1910-1c4d-4de8-bc4a-5240617d4930}")]
    public class AxCommandBars : AxHost, System.Collections.IEnumerable {
        
        /// <summary>
        /// Activation hook used by every COM object this class creates. The static constructor
        /// always sets it: first to a direct call, then to a manifest-scoped call when the
        /// side-by-side files are found.
        /// </summary>
        private static readonly Func<Func<object>, object> _Wrapper;
        
        ///<summary>
        ///An instance of the COM object wrapped by this control
        ///</summary>      
        private XtremeCommandBars._DCommandBars ocx;
        
        private AxCommandBarsEventMulticaster eventMulticaster;
        
        private AxHost.ConnectionPointCookie cookie;

/// <summary>
/// Creates a COM class object from its Class ID (<paramref name="guid"/>) with COM interface dispatch based on <typeparamref name="T"/>
/// </summary>
public static T CreateComObject<T>(Guid guid)
{
   // The cast throws InvalidCastException if the created object does not implement T.
   return (T)CreateComObject(guid);
}

/// <summary>
/// Creates a COM class object from its Class ID (<paramref name="guid"/>)
/// </summary>
/// <param name="guid">Class ID of the COM type to create</param>
/// <exception cref="COMException"/>
/// <exception cref="UnauthorizedAccessException"/>
public static object CreateComObject(Guid guid)
{
   // Resolves the CLSID to a COM type. Creating an instance of that type only succeeds when the
   // class can be found, either through the registry or through the activation context the wrapper
   // sets up.
   var type = Type.GetTypeFromCLSID(guid);
   // Creation goes through _Wrapper, so the manifest context applies here, to the licence object
   // and to AxHost's own creation in CreateInstanceCore.
   return _Wrapper(() => Activator.CreateInstance(type));
}
        /// <summary>
        /// Runs once per AppDomain, before the first instance or static call. It chooses how COM
        /// objects are activated and then registers the licence.
        /// </summary>
        static AxCommandBars() {
// Assigned before any file check so that CreateComObject always has a delegate, even when the
// manifest branch below is skipped.
_Wrapper = function => function();
{
   // The files are looked up next to the interop assembly that defines CommandBarsGlobalSettings,
   // not next to the executable. Both usually sit in the output directory, but they can differ if
   // the assembly is loaded from elsewhere.
   string outputDir = Path.GetDirectoryName(typeof(XtremeCommandBars.CommandBarsGlobalSettings).Assembly.Location);
   // IntPtr.Size is 8 only in a 64-bit process. There the name gains an "x64." segment, and in a
   // 32-bit process the segment is empty. This matters because a 64-bit process cannot load the
   // 32-bit native file.
   string nativeFilePath = Path.Combine(outputDir, "Codejock.CommandBars." + (IntPtr.Size == 8 ? "x64." : string.Empty) + "v19.1.0.ocx");
   // The manifest name is built the same way, so the native file and the manifest always share a
   // prefix and bitness.
   string manifest = Path.Combine(outputDir, "Codejock.CommandBars." + (IntPtr.Size == 8 ? "x64." : string.Empty) + "v19.1.0.manifest");
   // The manifest path is used only when both files exist. Otherwise the direct delegate stays in
   // place, and activation depends on the class being registered on the machine.
   if (File.Exists(nativeFilePath) && File.Exists(manifest))
   {
      // Replaces the direct delegate. The factory now runs inside a call that sets up the
      // side-by-side context from the manifest.
      _Wrapper = function => {
         // Captured by the callback below. If InitializeManifest returns without invoking the
         // callback, the wrapper returns null, and a later cast or use of that result fails.
         object result = null;
         AxInterop.AxContext.InitializeManifest(manifest, () => {
            // The factory runs inside the callback so that the activation context is active while
            // the COM object is created.
            result = function();
         });
         return result;
      };
   }
}
      // The licence is set after _Wrapper is final, so the licence object is created through the
      // same activation path as the control.
      try {
         // The global settings object is created by its class GUID through CreateComObject, so it
         // honours the manifest the same way the control does.
         XtremeCommandBars.CommandBarsGlobalSettings wrapper_class = CreateComObject<XtremeCommandBars.CommandBarsGlobalSettings>(typeof(XtremeCommandBars.CommandBarsGlobalSettingsClass).GUID);
         ((XtremeCommandBars.ICommandBarsGlobalSettings)wrapper_class).License = "CommandBars Control Copyright (c) 1998-2019 Codejock Software\r\nPRODUCT-ID: Codejock.CommandBars.ActiveX.v19.1\r\nVALIDATE-CODE: YOUR-VALIDATE-CODE";
      }
      catch {
      }
        }

/// <summary>
/// Creates the wrapped COM object for the given class ID.
/// </summary>
protected override object CreateInstanceCore(Guid clsid) {
// AxHost calls this to create the underlying ActiveX object. Routing it through CreateComObject
// keeps control creation on the same activation path as the licence object.
return CreateComObject(clsid);
}

        ///<summary>
        ///Creates a new instance of the AxCommandBars class.
        ///</summary>
        public AxCommandBars() : 
                base("c0de1910-1c4d-4de8-bc4a-5240617d4930") {
// Lets the designer's About command reach the component's own About box. AboutBox throws until the
// wrapped object is attached.
this.SetAboutBoxDelegate(AboutBox);
        }

        
        /// <summary>
        /// Color and paint theme used for the frame windows UI.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(5)]
        public virtual XtremeCommandBars.XTPVisualTheme VisualTheme {
            get {
                // Every member follows the same rule. ocx is null until AttachInterfaces succeeds,
                // and in that state the member throws InvalidActiveXStateException rather than a
                // NullReferenceException. The exception names the member and whether it was a get,
                // set or method call.
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("VisualTheme", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Reads go straight to the component on every access, and nothing is cached on the
                // .NET side.
                return this.ocx.VisualTheme;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("VisualTheme", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Writes are passed straight through. Any range or validity check on the value is
                // made by the component.
                this.ocx.VisualTheme = value;
            }
        }
      
        /// <summary>
        /// Use ImageManagerIcons object to manage icon collections.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(29)]
        public virtual XtremeCommandBars.ImageManagerIcons Icons {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Icons", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns the component's own icon collection object. Changes made through it
                // affect the control directly.
                return this.ocx.Icons;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Icons", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Replaces the component's icon collection with the supplied object.
                this.ocx.Icons = value;
            }
        }
      
        /// <summary>
        /// Unit of measurement for the GetClientRect and other methods.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(30)]
        public virtual XtremeCommandBars.XTPScaleMode ScaleMode {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ScaleMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ScaleMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ScaleMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The scale mode changes the units of coordinates that GetClientRect and similar
                // methods return.
                this.ocx.ScaleMode = value;
            }
        }
      
        /// <summary>
        /// Use RightToLeft to enable special Right to Left language support.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(46)]
        public virtual bool CtlRightToLeft {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlRightToLeft", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Exposed as CtlRightToLeft because Control already defines RightToLeft. The value
                // maps to the component's RightToLeft property.
                return this.ocx.RightToLeft;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CtlRightToLeft", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Sets the component's RightToLeft. Control.RightToLeft on this host is left
                // unchanged.
                this.ocx.RightToLeft = value;
            }
        }
      
        /// <summary>
        /// If IsAllCaps is True, then all text is rendered in upper case.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(69)]
        public virtual bool IsAllCaps {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("IsAllCaps", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IsAllCaps;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("IsAllCaps", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IsAllCaps = value;
            }
        }
      
        /// <summary>
        /// Fixes transparency problems with OCX for Excel and Access applications.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(71)]
        public virtual bool IsAllowFrameTransparency {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("IsAllowFrameTransparency", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IsAllowFrameTransparency;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("IsAllowFrameTransparency", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.IsAllowFrameTransparency = value;
            }
        }
      
        /// <summary>
        /// If True, then Command Bars Component recreates your window as a child of itself.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10002000)]
        public virtual bool ReCreateReparented {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Dispatch id 10002000 is read and written like any other property, and the
                // hosting window is not touched from .NET code.
                return this.ocx.ReCreateReparented;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ReCreateReparented = value;
            }
        }
      
        /// <summary>
        /// Returns the number of docked command bars.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual int Count {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Count", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Count of command bars as reported by the component. It is read-only here.
                return this.ocx.Count;
            }
        }
      
        /// <summary>
        /// Returns the specified CommandBar object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(0)]
        public virtual XtremeCommandBars.CommandBar this[int index] {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Item", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The index is passed through unchanged. The component decides the valid range and
                // the base of the index.
                return this.ocx[index];
            }
        }
      
        /// <summary>
        /// Returns the active MenuBar object in the application.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual XtremeCommandBars.MenuBar ActiveMenuBar {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ActiveMenuBar", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Object references returned by these getters are COM objects owned by the
                // component. They stay tied to the current ocx.
                return this.ocx.ActiveMenuBar;
            }
        }
      
        /// <summary>
        /// Returns a KeyBindings object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10)]
        public virtual XtremeCommandBars.KeyBindings KeyBindings {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("KeyBindings", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.KeyBindings;
            }
        }
      
        /// <summary>
        /// Returns the CommandBar Object's CommandBarsOptions property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(12)]
        public virtual XtremeCommandBars.CommandBarsOptions Options {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Options", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Options;
            }
        }
      
        /// <summary>
        /// Returns the TabWorkspace object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(22)]
        public virtual XtremeCommandBars.TabWorkspace TabWorkspace {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TabWorkspace", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TabWorkspace;
            }
        }
      
        /// <summary>
        /// Returns the StatusBar object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(25)]
        public virtual XtremeCommandBars.StatusBar StatusBar {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("StatusBar", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.StatusBar;
            }
        }
      
        /// <summary>
        /// Returns the MessageBar object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(28)]
        public virtual XtremeCommandBars.MessageBar MessageBar {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("MessageBar", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MessageBar;
            }
        }
      
        /// <summary>
        /// Returns the CommandBars designer controls.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(27)]
        public virtual XtremeCommandBars.CommandBarControls DesignerControls {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("DesignerControls", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DesignerControls;
            }
        }
      
        /// <summary>
        /// Returns the CommandBarsGlobalSettings object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(33)]
        public virtual XtremeCommandBars.CommandBarsGlobalSettings GlobalSettings {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("GlobalSettings", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.GlobalSettings;
            }
        }
      
        /// <summary>
        /// Returns the CommandBarControl object that is currently being customized.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(40)]
        public virtual XtremeCommandBars.CommandBarControl CustomizedControl {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CustomizedControl", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CustomizedControl;
            }
        }
      
        /// <summary>
        /// Returns the ToolTipContext object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(42)]
        public virtual XtremeCommandBars.ToolTipContext ToolTipContext {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ToolTipContext", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ToolTipContext;
            }
        }
      
        /// <summary>
        /// True if tracking mode has been enabled.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(43)]
        public virtual bool TrackingMode {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TrackingMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TrackingMode;
            }
        }
      
        /// <summary>
        /// Returns the command bar that currently has focus.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(44)]
        public virtual XtremeCommandBars.CommandBar FocusedCommandBar {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("FocusedCommandBar", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FocusedCommandBar;
            }
        }
      
        /// <summary>
        /// Returns the CommandBarActions container object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(54)]
        public virtual XtremeCommandBars.CommandBarActions Actions {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Actions", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Actions;
            }
        }
      
        /// <summary>
        /// Returns the PaintManager object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(55)]
        public virtual XtremeCommandBars.PaintManager PaintManager {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("PaintManager", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PaintManager;
            }
        }
      
        /// <summary>
        /// Returns the ContextMenu object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(61)]
        public virtual XtremeCommandBars.CommandBarsContextMenus ContextMenus {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ContextMenus", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ContextMenus;
            }
        }
      
        /// <summary>
        /// Returns the RecentFileList object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(64)]
        public virtual XtremeCommandBars.RecentFileList RecentFileList {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("RecentFileList", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RecentFileList;
            }
        }
      
        /// <summary>
        /// The CommandBars Component invokes the Execute event when a CommandBarControl is clicked and will do so after any predefined action related to the control, as defined in the Actions property, is taken. You can handle the Execute event to add your own code to be performed when the command is clicked.
        /// </summary>
        public event _DCommandBarsEvents_ExecuteEventHandler Execute;
        
        /// <summary>
        /// This event is fired before the command popup is displayed. Use this event to update the state of your command bar controls.
        ///This event is triggered once for each active control on the command bar. Use the Control.ID or Control.Tag to identify the specific command.
        /// </summary>
        public event _DCommandBarsEvents_UpdateEventHandler UpdateEvent;
        
        /// <summary>
        /// Occurs after a CommandBars Component resize event has been triggered.
        /// </summary>
        public event EventHandler ResizeEvent;
        
        /// <summary>
        /// Occurs when CommandBars calculates the amount of space required by the visible command bars which are not docked in the frame.
        /// </summary>
        public event _DCommandBarsEvents_GetClientBordersWidthEventHandler GetClientBordersWidth;
        
        /// <summary>
        /// This event is fired when a control is selected in a docked toolbar.
        /// </summary>
        public event _DCommandBarsEvents_ControlSelectedEventHandler ControlSelected;
        
        /// <summary>
        /// This event is fired before the command popup is displayed. Use this event to add/remove CommandBarControls.
        /// </summary>
        public event _DCommandBarsEvents_InitCommandsPopupEventHandler InitCommandsPopup;
        
        /// <summary>
        /// Occurs when the client area of the frame is resized.
        /// </summary>
        public event _DCommandBarsEvents_ResizeClientEventHandler ResizeClient;
        
        /// <summary>
        /// Occurs when a custom color is changed at runtime.
        /// </summary>
        public event EventHandler SpecialColorChanged;
        
        /// <summary>
        /// Occurs when the control should receive notification to update aligned controls.
        /// </summary>
        public event _DCommandBarsEvents_RepositionAlignedControlsEventHandler RepositionAlignedControls;
        
        /// <summary>
        /// Occurs when the control should receive notification to update CommandBarControls customization window.
        /// </summary>
        public event _DCommandBarsEvents_CustomizationEventHandler Customization;
        
        /// <summary>
        /// This event happens after CommandBar is shown or hides.
        /// </summary>
        public event _DCommandBarsEvents_ToolBarVisibleChangedEventHandler ToolBarVisibleChanged;
        
        /// <summary>
        /// Occurs after the CommandBarControl receives the right mouse button up event.
        /// </summary>
        public event _DCommandBarsEvents_ControlRButtonUpEventHandler ControlRButtonUp;
        
        /// <summary>
        /// This event is fired when a customization process is done. Use this event to clear flags used when customization was occurring.
        /// </summary>
        public event EventHandler CustomizationDone;
        
        /// <summary>
        /// This event is fired when a key is pressed and the command bar has focus.
        /// </summary>
        public event _DCommandBarsEvents_CommandBarKeyDownEventHandler CommandBarKeyDown;
        
        /// <summary>
        /// This event is fired when the right mouse button is clicked over a CommandBar.
        /// </summary>
        public event _DCommandBarsEvents_ToolBarContextMenuEventHandler ToolBarContextMenu;
        
        /// <summary>
        /// This event is fired when tracking mode is turned on or off.
        /// </summary>
        public event _DCommandBarsEvents_TrackingModeChangedEventHandler TrackingModeChanged;
        
        /// <summary>
        /// This event is fired before a CommandBar is reset.
        /// </summary>
        public event _DCommandBarsEvents_CustomizationResetToolBarEventHandler CustomizationResetToolBar;
        
        /// <summary>
        /// This event is fired after new CommandBar is added.
        /// </summary>
        public event _DCommandBarsEvents_CustomizationAddToolBarEventHandler CustomizationAddToolBar;
        
        /// <summary>
        /// This event is fired after CommandBar is removed by user.
        /// </summary>
        public event _DCommandBarsEvents_CustomizationDeleteToolBarEventHandler CustomizationDeleteToolBar;
        
        /// <summary>
        /// This event is fired when a control sends a Window Notification Message to the command bars.
        /// </summary>
        public event _DCommandBarsEvents_ControlNotifyEventHandler ControlNotify;
        
        /// <summary>
        /// This event is fired when the CommandBars component needs to know which form is currently active.
        /// </summary>
        public event _DCommandBarsEvents_GetActiveDocumentIDEventHandler GetActiveDocumentID;
        
        /// <summary>
        /// This event is fired after all CommandBar's have been reset.
        /// </summary>
        public event EventHandler CustomizationResetAll;
        
        /// <summary>
        /// This event is fired when the user clicks the MessageBar close button.
        /// </summary>
        public event _DCommandBarsEvents_MessageBarClosedEventHandler MessageBarClosed;
        
        /// <summary>
        /// This event is fired if an OLE drag and drop operation is started in a toolbar group.
        /// </summary>
        public event _DCommandBarsEvents_OLEStartDragEventHandler OLEStartDrag;
        
        /// <summary>
        /// This event is fired if an OLE drag and drop operation is completed in a toolbar group.
        /// </summary>
        public event _DCommandBarsEvents_OLECompleteDragEventHandler OLECompleteDrag;

        /// <summary>
        /// This event is fired when the object is re-created.
        /// </summary>
        public event EventHandler ReCreated;

        /// <summary>
        /// Returns an enumerator that can iterate through a collection.
        /// </summary>
        /// <returns>
        /// An IEnumerator that can be used to iterate through the collection.
        ///</returns>
        public virtual System.Collections.IEnumerator GetEnumerator() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetEnumerator", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Enumeration is delegated to the component's own enumerator, which backs the
            // IEnumerable implementation of this class.
            System.Collections.IEnumerator enumerator = this.ocx.GetEnumerator();
            return enumerator;
        }
        
        /// <summary>
        /// Creates a new toolbar and returns it.
        /// </summary>
        /// <returns>
        /// A CommandBar object containing the newly created command bar.
        ///</returns>
        /// <param name="name">String specifying the text in the command bar. This text is displayed in the command bar appearance list.</param>
        /// <param name="position">Location of the new command bar.</param>
        public virtual XtremeCommandBars.CommandBar Add(string name, XtremeCommandBars.XTPBarPosition position) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("Add", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The new bar is created and owned by the component. The returned object is a
            // reference to it.
            XtremeCommandBars.CommandBar pObject = this.ocx.Add(name, position);
            return pObject;
        }
        
        /// <summary>
        /// This member is used to pass an ImageList or array of Image objects to the CommandBars control.
        /// </summary>
        /// <param name="imageList">A com-compatible image list object. (e.g. AxImageList control, ImageList.COM, VBRUN.ImageListCtl)</param>
        public virtual void AddImageList(object imageList) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddImageList", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The image list is passed as an untyped object so that any COM-compatible image list
            // can be supplied.
            this.ocx.AddImageList(imageList);
        }
        
        /// <summary>
        /// Returns the current size of the client window excluding command bars.
        /// </summary>
        /// <param name="left">Variable to receive the left coordinate of the client area minus the command bars. Will be updated.</param>
        /// <param name="top">Variable to receive the top coordinate of the client area minus the command bars. Will be updated.</param>
        /// <param name="right">Variable to receive the right coordinate of the client area minus the command bars. Will be updated.</param>
        /// <param name="bottom">Variable to receive the bottom coordinate of the client area minus the command bars. Will be updated.</param>
        public virtual void GetClientRect(out int left, out int top, out int right, out int bottom) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetClientRect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All four coordinates are written by the component, in the units set by ScaleMode.
            this.ocx.GetClientRect(out left, out top, out right, out bottom);
        }
        
        /// <summary>
        /// This members causes the command bars to update the positions of the docked control and floating frames.
        /// </summary>
        public virtual void RecalcLayout() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("RecalcLayout", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RecalcLayout();
        }
        
        ///<summary>
        /// This member is used to associate an icon with a specific command Id.
        /// </summary>
        /// <param name="icon">Specifies the handle icon (HICON) to add</param>
        /// <param name="command">Specifies the command Id to associate with the icon.</param>
        /// <param name="imageState">Specifies which image state to associate with the icon.</param>
        /// <param name="alpha">Set to True to indicate that the alpha channel of the icon should be used.</param>
        public virtual void AddIconHandle(int icon, int command, int imageState, bool alpha) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddIconHandle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The icon handle is passed as a 32-bit int.
            this.ocx.AddIconHandle(icon, command, imageState, alpha);
        }
        
        /// <summary>
        /// This member saves the state of all command bars, including docking position, size, and the state of all controls, to the system registry.
        /// </summary>
        public virtual void SaveCommandBars() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SaveCommandBars", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All three optional arguments are passed as Missing.Value, so the component applies
            // its own defaults for registry key, application name and section.
            object[] paramsArray = new object[] {
                    Missing.Value,
                    Missing.Value,
                    Missing.Value};
            Type targ = typeof(XtremeCommandBars._DCommandBars);
            // The call is made through reflection because a direct C# call would need explicit
            // values for these optional parameters. Invoking through MethodInfo lets Missing.Value
            // reach COM as an omitted argument.
            MethodInfo meth = targ.GetMethod("SaveCommandBars");
            // Exceptions thrown by the component arrive wrapped in TargetInvocationException, not
            // as the original COM exception.
            meth.Invoke(this.ocx, paramsArray);
        }
        
        /// <summary>
        /// This member saves the state of all command bars, including docking position, size, and the state of all controls, to the system registry.
        /// </summary>
        /// <param name="registryKey">Specifies the name of the top-level registry key to save the command bars.</param>
        /// <param name="appName">Specifies the registry path that will be used to store command bars.</param>
        /// <param name="section">Specifies the name of the subkey in which to store data.</param>
        public virtual void SaveCommandBars(object registryKey, object appName, object section) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SaveCommandBars", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The arguments are typed as object so that callers can pass strings or Missing.Value
            // for each one.
            this.ocx.SaveCommandBars(registryKey, appName, section);
        }
        
        /// <summary>
        /// This member restores the state of all command bars, including docking position, size, and the state of all controls, from the system registry.
        /// </summary>
        public virtual void LoadCommandBars() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadCommandBars", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same pattern as SaveCommandBars: three omitted arguments, so the component's default
            // location is used.
            object[] paramsArray = new object[] {
                    Missing.Value,
                    Missing.Value,
                    Missing.Value};
            Type targ = typeof(XtremeCommandBars._DCommandBars);
            MethodInfo meth = targ.GetMethod("LoadCommandBars");
            // Reflection is used so that Missing.Value passes as an omitted argument. Failures
            // surface as TargetInvocationException.
            meth.Invoke(this.ocx, paramsArray);
        }
        
        /// <summary>
        /// This member restores the state of all command bars, including docking position, size, and the state of all controls, from the system registry.
        /// </summary>
        /// <param name="registryKey">Specifies the name of the top-level registry key to load the command bars from.</param>
        /// <param name="appName">Specifies the registry path that is used to store command bars.</param>
        /// <param name="section">Specifies the name of the subkey from which to get data.</param>
        public virtual void LoadCommandBars(object registryKey, object appName, object section) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadCommandBars", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LoadCommandBars(registryKey, appName, section);
        }

        /// <summary>
        /// Loads designer bars with both optional arguments omitted, so the component chooses the
        /// source.
        /// </summary>
        public virtual void LoadDesignerBars() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadDesignerBars", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Two omitted arguments: the file name or resource, and the instance.
            object[] paramsArray = new object[] {
                    Missing.Value,
                    Missing.Value};
            Type targ = typeof(XtremeCommandBars._DCommandBars);
            MethodInfo meth = targ.GetMethod("LoadDesignerBars");
            // Called through reflection for the same reason as the other no-argument overloads.
            meth.Invoke(this.ocx, paramsArray);
        }
        
        /// <summary>
        /// The file name or resource and the instance are passed untyped, exactly as the caller
        /// supplied them.
        /// </summary>
        public virtual void LoadDesignerBars(object fileNameOrResource, object instance) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadDesignerBars", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LoadDesignerBars(fileNameOrResource, instance);
        }
        
        /// <summary>
        /// Returns the command bar control object with the specified control type and control id.
        /// </summary>
        /// <returns>
        /// CommandBarControl object that represents the located control.
        ///</returns>
        public virtual XtremeCommandBars.CommandBarControl FindControl() {
            // With every criterion omitted, the component decides which control, if any, is
            // returned.
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("FindControl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Four omitted arguments: type, id, visible and recursive.
            object[] paramsArray = new object[] {
                    Missing.Value,
                    Missing.Value,
                    Missing.Value,
                    Missing.Value};
            Type targ = typeof(XtremeCommandBars._DCommandBars);
            MethodInfo meth = targ.GetMethod("FindControl");
            // The result is cast to CommandBarControl. A null return stays null, and any other
            // type throws InvalidCastException.
            XtremeCommandBars.CommandBarControl pObject = ((XtremeCommandBars.CommandBarControl)(meth.Invoke(this.ocx, paramsArray)));
            return pObject;
        }
        
        /// <summary>
        /// Returns the command bar control object with the specified control type and control id.
        /// </summary>
        /// <returns>
        /// CommandBarControl object that represents the located control.
        ///</returns>
        /// <param name="type">Specifies the control type to match. Can be one of the XTPControlType constants.</param>
        /// <param name="id">Control ID to match against.</param>
        /// <param name="visible">Search only for visible or invisible controls.</param>
        /// <param name="recursive">Specifies whether this member searches submenus and command bar popup controls.</param>
        public virtual XtremeCommandBars.CommandBarControl FindControl(object type, object id, object visible, object recursive) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("FindControl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Each criterion is passed untyped, so Missing.Value can be used to omit single
            // criteria.
            XtremeCommandBars.CommandBarControl pObject = this.ocx.FindControl(type, id, visible, recursive);
            return pObject;
        }
        
        /// <summary>
        /// Displays the About box of the control.
        /// </summary>
        public virtual void AboutBox() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// Docks a CommandBar.
        /// </summary>
        /// <param name="toolBar">CommandBar to be docked.</param>
        /// <param name="x">Specifies the X-coordinate of the point to dock at.</param>
        /// <param name="y">Specifies the Y-coordinate of the point to dock at.</param>
        /// <param name="position">Location to dock the toolbar. One of the XTPBarPosition values.</param>
        public virtual void DockToolBar(XtremeCommandBars.CommandBar toolBar, int x, int y, XtremeCommandBars.XTPBarPosition position) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DockToolBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DockToolBar(toolBar, x, y, position);
        }
        
        /// <summary>
        /// Gets the current value assigned to a color index.
        /// </summary>
        /// <returns>
        /// A System.Drawing.Color representing the current value associated with the specified color index.
        ///</returns>
        /// <param name="index">Color index constant</param>
        public virtual System.Drawing.Color GetSpecialColor(XtremeCommandBars.XTPColorManagerColor index) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetSpecialColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The component returns an OLE color as an unsigned COLORREF, laid out as 0x00BBGGRR.
            uint color = this.ocx.GetSpecialColor(index);
            // Converts the COLORREF to a Color. For example, 0x000000FF gives pure red and
            // 0x00FF0000 gives pure blue.
            return AxHost.GetColorFromOleColor(color);
        }
        
        /// <summary>
        /// This member is called to create and display (or hide) the tabbed MDI Window.
        /// </summary>
        /// <returns>
        /// TabWorkspace object.
        ///</returns>
        /// <param name="show">True to create and display the window, or False to hide the window.</param>
        public virtual XtremeCommandBars.TabWorkspace ShowTabWorkspace(bool show) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ShowTabWorkspace", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The returned workspace object is the same one exposed by the TabWorkspace property.
            XtremeCommandBars.TabWorkspace pObject = this.ocx.ShowTabWorkspace(show);
            return pObject;
        }
        
        /// <summary>
        /// This member is called to move an aligned control.
        /// </summary>
        /// <param name="control">Specifies the control being moved.</param>
        /// <param name="left">Variable to receive the left coordinate of the control.</param>
        /// <param name="top">Variable to receive the top coordinate of the control.</param>
        /// <param name="right">Variable to receive the right coordinate of the control.</param>
        /// <param name="bottom">Variable to receive the bottom coordinate of the control.</param>
        public virtual void MoveAlignedControl(object control, out int left, out int top, out int right, out int bottom) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("MoveAlignedControl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The control is passed untyped, and all four coordinates are written by the
            // component.
            this.ocx.MoveAlignedControl(control, out left, out top, out right, out bottom);
        }
        
        /// <summary>
        /// This member restores a previously saved command bar state from a string.
        /// </summary>
        /// <param name="profile">Specifies the saved state.</param>
        /// <param name="restoreControls">True to indicate that the control properties should be serialized, False to only restore command bar options.</param>
        public virtual void LoadStateFromString(string profile, bool restoreControls) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadStateFromString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This overload fixes restoreOptions and silent to false, so options are not restored
            // and the load is not silent.
            this.ocx.LoadStateFromString(profile, restoreControls, false, false);
        }
        
        /// <summary>
        /// This member restores a previously saved command bar state from a string.
        /// </summary>
        /// <param name="profile">Specifies the saved state.</param>
        /// <param name="restoreControls">True to indicate that the control properties should be serialized, False to only restore command bar options.</param>
        /// <param name="restoreOptions">True to indicate that the options should be serialized, False to restore command bars only.</param>
        /// <param name="silent">True to perform the load quietly.</param>
        public virtual void LoadStateFromString(string profile, bool restoreControls, bool restoreOptions, bool silent) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadStateFromString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All four flags are passed through as given.
            this.ocx.LoadStateFromString(profile, restoreControls, restoreOptions, silent);
        }
        
        /// <summary>
        /// This member is called to save the current state of all command bar settings, which includes docking position, size, and the state of all the command bar controls, to a string.
        /// </summary>
        /// <param name="saveControls">True to indicate that the control properties should be serialized, False to only save command bar options.</param>
        /// <param name="saveOnlyCustomized">True to save only customized command bar controls.</param>
        public virtual string SaveStateToString(bool saveControls, bool saveOnlyCustomized) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SaveStateToString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This overload fixes saveOptions to false, so the string holds command bars without
            // options.
            string profile = this.ocx.SaveStateToString(saveControls, saveOnlyCustomized, false);
            return profile;
        }
        
        /// <summary>
        /// This member is called to save the current state of all command bar settings, which includes docking position, size, and the state of all the command bar controls, to a string.
        ///Returns A string containing the saved state.
        /// </summary>
        /// <param name="saveControls">True to indicate that the control properties should be serialized, False to only save command bar options.</param>
        /// <param name="saveOnlyCustomized">True to save only customized command bar controls.</param>
        /// <param name="saveOptions">True to indicate that the options should be serialized, False to save command bars only.</param>
        public virtual string SaveStateToString(bool saveControls, bool saveOnlyCustomized, bool saveOptions) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SaveStateToString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The string produced here is the form that LoadStateFromString expects back.
            string profile = this.ocx.SaveStateToString(saveControls, saveOnlyCustomized, saveOptions);
            return profile;
        }
        
        /// <summary>
        /// This member enables or disables the customization of the command bars.
        /// </summary>
        /// <param name="enable">True to enable command bars customization, False to disable command bars customization.</param>
        public virtual void EnableCustomization(bool enable) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("EnableCustomization", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableCustomization(enable);
        }
        
        /// <summary>
        /// This member chooses whether, or how, the dialog box that asks the user to confirm resetting a toolbar is displayed.
        /// </summary>
        /// <param name="enable">True to indicate that the dialog should be shown.</param>
        /// <param name="defaultYes">Used when enable is False: True to perform the reset without showing the dialog, False to skip the reset.</param>
        public virtual void EnableDefaultResetCustomizedToolbarChoice(bool enable, bool defaultYes) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("EnableDefaultResetCustomizedToolbarChoice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableDefaultResetCustomizedToolbarChoice(enable, defaultYes);
        }
        
        /// <summary>
        /// This member returns the IDispatch interface of the CommandBars object.
        /// </summary>
        /// <returns>
        /// An object that represents the dispatch interface of the wrapped control.
        ///</returns>
        public virtual object GetDispatch() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetDispatch", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the component's dispatch interface as an untyped object.
            object pObject = this.ocx.GetDispatch();
            return pObject;
        }
        
        /// <summary>
        /// This member registers the MDI client window for use with the command bars.
        /// </summary>
        /// <param name="hWnd">Specifies the MDI window handle (HWND) to attach to.</param>
        public virtual void SetMDIClient(int hWnd) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetMDIClient", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The window handle is passed as a 32-bit int.
            this.ocx.SetMDIClient(hWnd);
        }
        
        /// <summary>
        /// This member is called to close all currently active popups.
        /// </summary>
        public virtual void ClosePopups() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ClosePopups", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClosePopups();
        }
        
        /// <summary>
        /// Assigns a color value to a color index.
        /// </summary>
        /// <param name="index">XTPColorManagerColor constant</param>
        /// <param name="color">COLORREF of the new color.</param>
        public virtual void SetSpecialColor(XtremeCommandBars.XTPColorManagerColor index, uint color) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetSpecialColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The color is a raw COLORREF (0x00BBGGRR), not a System.Drawing.Color. Use
            // ColorTranslator.ToOle to convert one.
            this.ocx.SetSpecialColor(index, color);
        }
        
        /// <summary>
        /// This method adds a new dialog command bar.
        /// </summary>
        /// <param name="name">Specifies the title that will be displayed by the floating dialog bar.</param>
        /// <param name="position">Location of the dialog bar. One of the XTPBarPosition values.</param>
        public virtual XtremeCommandBars.DialogBar AddDialogBar(string name, XtremeCommandBars.XTPBarPosition position) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddDialogBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            XtremeCommandBars.DialogBar pObject = this.ocx.AddDialogBar(name, position);
            return pObject;
        }
        
        /// <summary>
        /// Loads XML state with options passed as null, so the component's default state options
        /// apply.
        /// </summary>
        public virtual void LoadStateFromXMLString(string profile, string state) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadStateFromXMLString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The third slot is null, not Missing.Value, so the argument is sent as an explicit
            // null rather than omitted.
            object[] paramsArray = new object[] {
                    profile,
                    state,
                    null};
            Type targ = typeof(XtremeCommandBars._DCommandBars);
            MethodInfo meth = targ.GetMethod("LoadStateFromXMLString");
            // Called through reflection. Errors arrive wrapped in TargetInvocationException.
            meth.Invoke(this.ocx, paramsArray);
        }
        
        /// <summary>
        /// Options can be obtained from CreateStateOptions.
        /// </summary>
        public virtual void LoadStateFromXMLString(string profile, string state, XtremeCommandBars.StateOptions options) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadStateFromXMLString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LoadStateFromXMLString(profile, state, options);
        }
        
        /// <summary>
        /// Saves XML state with null options, so the component's defaults decide what is written.
        /// </summary>
        public virtual string SaveStateToXMLString(string profile) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SaveStateToXMLString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The options slot is null, and it is passed as an explicit null argument.
            object[] paramsArray = new object[] {
                    profile,
                    null};
            Type targ = typeof(XtremeCommandBars._DCommandBars);
            MethodInfo meth = targ.GetMethod("SaveStateToXMLString");
            // The result is cast to string, and a null return stays null.
            string retval = ((string)(meth.Invoke(this.ocx, paramsArray)));
            return retval;
        }
        
        public virtual string SaveStateToXMLString(string profile, XtremeCommandBars.StateOptions options) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SaveStateToXMLString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retval = this.ocx.SaveStateToXMLString(profile, options);
            return retval;
        }
        
        /// <summary>
        /// Creates a StateOptions object from the component, for the XML save and load overloads
        /// and DoPropExchange.
        /// </summary>
        public virtual XtremeCommandBars.StateOptions CreateStateOptions() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CreateStateOptions", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            XtremeCommandBars.StateOptions retval = this.ocx.CreateStateOptions();
            return retval;
        }
        
        /// <summary>
        /// Exchanges the state of the command bars with the given PropExchange object.
        /// </summary>
        /// <param name="pPX">PropExchange object used to store or load the state.</param>
        public virtual void DoPropExchange(XtremeCommandBars.PropExchange pPX) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DoPropExchange", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The options argument is null, so the component uses its default state options for
            // the exchange.
            object[] paramsArray = new object[] {
                    pPX,
                    null};
            Type targ = typeof(XtremeCommandBars._DCommandBars);
            MethodInfo meth = targ.GetMethod("DoPropExchange");
            // Errors from the component arrive as TargetInvocationException.
            meth.Invoke(this.ocx, paramsArray);
        }
        
        /// <summary>
        /// Exchanges the state of the command bars with the given PropExchange object.
        /// </summary>
        /// <param name="pPX">PropExchange object used to store or load the state.</param>
        /// <param name="options">StateOptions object.</param>
        public virtual void DoPropExchange(XtremeCommandBars.PropExchange pPX, XtremeCommandBars.StateOptions options) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DoPropExchange", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DoPropExchange(pPX, options);
        }
        
        /// <summary>
        /// This member deletes all command bars and their state from the system registry.
        /// </summary>
        public virtual void DeleteAll() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DeleteAll", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Removes the saved state from the registry. The in-memory bars are handled by the
            // component.
            this.ocx.DeleteAll();
        }
        
        /// <summary>
        /// This member adds a menu bar to your application's window.
        /// </summary>
        /// <returns>
        /// A CommandBar object that specifies the newly created CommandBar object.
        ///</returns>
        /// <param name="name">Specifies the text in the command bar. This text is displayed in the command bar appearance list.</param>
        public virtual XtremeCommandBars.CommandBar AddMenuBar(string name) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddMenuBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            XtremeCommandBars.CommandBar pObject = this.ocx.AddMenuBar(name);
            return pObject;
        }
        
        /// <summary>
        /// This member adds a tabbed popup toolbar to your application's window.
        /// </summary>
        /// <returns>
        /// A TabToolBar object that specifies the newly created TabToolBar object.
        ///</returns>
        /// <param name="name">Specifies the text in the command bar. This text is displayed in the command bar appearance list.</param>
        public virtual XtremeCommandBars.TabToolBar AddTabToolBar(string name) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddTabToolBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            XtremeCommandBars.TabToolBar pObject = this.ocx.AddTabToolBar(name);
            return pObject;
        }
        
        /// <summary>
        /// This member adds a ribbon-style command bar to your application's window.
        /// </summary>
        /// <returns>
        /// A RibbonBar object that specifies the newly created RibbonBar object.
        ///</returns>
        /// <param name="name">Specifies the text in the command bar. This text is displayed in the command bar appearance list.</param>
        public virtual XtremeCommandBars.RibbonBar AddRibbonBar(string name) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddRibbonBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            XtremeCommandBars.RibbonBar pObject = this.ocx.AddRibbonBar(name);
            return pObject;
        }
        
        /// <summary>
        /// This member attaches the command bars to the window for MDI child or dialog windows.
        /// </summary>
        /// <param name="hWnd">The window handle (HWND) returned when the window was created.</param>
        public virtual void AttachToWindow(int hWnd) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AttachToWindow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The handle is passed as a 32-bit int.
            this.ocx.AttachToWindow(hWnd);
        }
        
        /// <summary>
        /// The tab index is passed unchanged. The component decides which values are valid.
        /// </summary>
        public virtual void ShowCustomizeDialog(int activeTab) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ShowCustomizeDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Whether the dialog is modal is decided by the component.
            this.ocx.ShowCustomizeDialog(activeTab);
        }
        
        /// <summary>
        /// Enables or disables the Office 2007 frame system for this application.
        /// </summary>
        /// <param name="enable">True to enable the Office 2007 frame window system. False to disable the Office 2007 frame window system.</param>
        public virtual void EnableOffice2007Frame(bool enable) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("EnableOffice2007Frame", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableOffice2007Frame(enable);
        }
        
        /// <summary>
        /// Enables or disables themed frame windows.
        /// </summary>
        /// <param name="enable">Specifies whether the frame window supports themes.</param>
        public virtual void EnableFrameTheme(bool enable) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("EnableFrameTheme", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableFrameTheme(enable);
        }
        
        public virtual void EnableActions() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("EnableActions", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableActions();
        }
        
        /// <summary>
        /// The id is passed unchanged to the component, which creates the gallery items.
        /// </summary>
        public virtual XtremeCommandBars.CommandBarGalleryItems CreateGalleryItems(int id) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CreateGalleryItems", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            XtremeCommandBars.CommandBarGalleryItems pObject = this.ocx.CreateGalleryItems(id);
            return pObject;
        }
        
        /// <summary>
        /// Adds the specified window handle to the list of managed frames.
        /// </summary>
        /// <param name="hWnd">Specifies a popup or frame handle.</param>
        public virtual void EnableOffice2007FrameHandle(int hWnd) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("EnableOffice2007FrameHandle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableOffice2007FrameHandle(hWnd);
        }
        
        /// <summary>
        /// Adds the specified window handle to the list of managed frames.
        /// </summary>
        /// <param name="hWnd">Specifies a popup or frame handle.</param>
        public virtual void EnableFrameThemeHandle(int hWnd) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("EnableFrameThemeHandle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableFrameThemeHandle(hWnd);
        }
        
        /// <summary>
        /// This member is called to create a new command bar control.
        /// </summary>
        /// <returns>
        /// A CommandBarControl object.
        ///</returns>
        public virtual XtremeCommandBars.CommandBarControl CreateCommandBarControl(string className) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CreateCommandBarControl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            XtremeCommandBars.CommandBarControl pObject = this.ocx.CreateCommandBarControl(className);
            return pObject;
        }
        
        /// <summary>
        /// The class name is passed unchanged, and the component decides which names it accepts.
        /// </summary>
        public virtual XtremeCommandBars.CommandBar CreateCommandBar(string className) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CreateCommandBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            XtremeCommandBars.CommandBar pObject = this.ocx.CreateCommandBar(className);
            return pObject;
        }
        
        public virtual int ContextHelp() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ContextHelp", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the component's integer result unchanged.
            int retval = this.ocx.ContextHelp();
            return retval;
        }
        
        public virtual void OLEDrag() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("OLEDrag", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OLEDrag();
        }
        
        /// <summary>
        /// This member adds a mini popup toolbar to your application's window.
        /// </summary>
        /// <returns>
        /// A MiniToolBar object that specifies the newly created MiniToolBar object.
        ///</returns>
        /// <param name="name">Specifies the text in the command bar. This text is displayed in the command bar appearance list.</param>
        public virtual XtremeCommandBars.MiniToolBar AddMiniToolBar(string name) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddMiniToolBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            XtremeCommandBars.MiniToolBar pObject = this.ocx.AddMiniToolBar(name);
            return pObject;
        }
        
        /// <summary>
        /// Removes the specified window handle from the list of managed handles.
        /// </summary>
        /// <param name="hWnd">Specifies a popup or frame handle.</param>
        public virtual void DisableOffice2007FrameHandle(int hWnd) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DisableOffice2007FrameHandle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DisableOffice2007FrameHandle(hWnd);
        }
        
        /// <summary>
        /// Removes the specified window handle from the list of managed handles.
        /// </summary>
        /// <param name="hWnd">Specifies a popup or frame handle.</param>
        public virtual void DisableFrameThemeHandle(int hWnd) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DisableFrameThemeHandle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DisableFrameThemeHandle(hWnd);
        }
        
        /// <summary>
        /// This member adds a custom command bar to the command bars.
        /// </summary>
        /// <param name="commandBar">CommandBar object to add.</param>
        /// <param name="name">Specifies the text in the command bar. This text is displayed in the command bar appearance list.</param>
        /// <param name="position">Location of the new command bar.</param>
        public virtual void AddCustomBar(XtremeCommandBars.CommandBar commandBar, string name, XtremeCommandBars.XTPBarPosition position) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddCustomBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddCustomBar(commandBar, name, position);
        }
        
        /// <summary>
        /// Enables the Toolbar control composition system.
        /// </summary>
        /// <param name="enable">Boolean to indicate whether or not this system is enabled.</param>
        public virtual void EnableToolbarComposition(bool enable) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("EnableToolbarComposition", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableToolbarComposition(enable);
        }
        
        /// <summary>
        /// Enables or disables all caps text.
        /// </summary>
        /// <param name="setAllCaps">True to indicate that all text should be rendered in upper case. False to indicate that text should be drawn using standard mixed case.</param>
        public virtual void SetAllCaps(bool setAllCaps) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetAllCaps", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetAllCaps(setAllCaps);
        }

        /// <summary>
        /// Enables or disables transparent frame windows.
        /// </summary>
        /// <param name="setAllowTransparency">True to allow transparent frame windows.</param>
        public virtual void AllowFrameTransparency(bool setAllowTransparency) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AllowFrameTransparency", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AllowFrameTransparency(setAllowTransparency);
        }

        /// <summary>
        /// This member is called to set the background image for Office 2013 color themes
        /// </summary>
        /// <param name="backImage">Office 2013 back image</param>
        public virtual Boolean SetOfficeSetBackImage(XtremeCommandBars.XTPBackImage backImage) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetOfficeSetBackImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the component's success flag for setting the back image.
            bool retval = this.ocx.SetOfficeSetBackImage(backImage);
            return retval;
        }
        
        /// <summary>
        /// This method is automatically called when the actual ActiveX object is instantiated. It establishes the event connection points.
        /// </summary>
        protected override void CreateSink() {
            // AxHost calls this after the object is created. Both the multicaster and the
            // connection point must succeed for any event on this class to fire.
            try {
                // The multicaster receives COM events and forwards them to the RaiseOn methods of
                // this instance.
                this.eventMulticaster = new AxCommandBarsEventMulticaster(this);
                // Connects to the component's event interface. If the connection fails, the
                // exception is swallowed, cookie stays null, and no events are ever raised.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(XtremeCommandBars._DCommandBarsEvents));
            } catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// This method is automatically called when the wrapped ActiveX object is destroyed. It destroys the event connection points.
        /// </summary>
        protected override void DetachSink() {
            // AxHost calls this when the object is torn down. The connection must be released here
            // so the component stops calling into this instance.
            try {
                // If CreateSink failed, cookie is null and this throws. The exception is caught,
                // so teardown continues.
                this.cookie.Disconnect();
            } catch (System.Exception ) {
            }
        }

        /// <summary>
        /// This method is automatically called when an ActiveXControl is instantiated. It attaches the ActiveX interfaces to .NET interfaces (e.g. XtremeCommandBars._DCommandBars).
        /// </summary>
        protected override void AttachInterfaces() {
            // AxHost calls this once the ActiveX object exists. Until it succeeds, every member
            // throws InvalidActiveXStateException.
            try {
                // If the object does not implement _DCommandBars, the cast fails, the exception is
                // swallowed, and ocx stays null.
                this.ocx = ((XtremeCommandBars._DCommandBars)(this.GetOcx()));
            } catch (System.Exception ) {
            }
        }

        /// <summary>
        /// The RaiseOn methods are called by the multicaster. With no subscribers they do nothing.
        /// Otherwise they invoke every handler with the given sender and arguments.
        /// </summary>
        internal void RaiseOnExecute(object sender, _DCommandBarsEvents_ExecuteEvent e){
            if((this.Execute != null)){
                // Handlers run synchronously on the thread that delivered the COM event.
                this.Execute(sender, e);
            }
        }
        
        internal void RaiseOnUpdateEvent(object sender, _DCommandBarsEvents_UpdateEvent e){
            if((this.UpdateEvent != null)){
                this.UpdateEvent(sender, e);
            }
        }
        
        internal void RaiseOnResizeEvent(object sender, System.EventArgs e){
            if((this.ResizeEvent != null)){
                this.ResizeEvent(sender, e);
            }
        }
        
        internal void RaiseOnGetClientBordersWidth(object sender, _DCommandBarsEvents_GetClientBordersWidthEvent e){
            if((this.GetClientBordersWidth != null)){
                // The event arguments carry values the handler can fill in before the component
                // reads them back.
                this.GetClientBordersWidth(sender, e);
            }
        }
        
        internal void RaiseOnControlSelected(object sender, _DCommandBarsEvents_ControlSelectedEvent e){
            if((this.ControlSelected != null)){
                this.ControlSelected(sender, e);
            }
        }
        
        internal void RaiseOnInitCommandsPopup(object sender, _DCommandBarsEvents_InitCommandsPopupEvent e){
            if((this.InitCommandsPopup != null)){
                this.InitCommandsPopup(sender, e);
            }
        }
        
        internal void RaiseOnResizeClient(object sender, _DCommandBarsEvents_ResizeClientEvent e){
            if((this.ResizeClient != null)){
                this.ResizeClient(sender, e);
            }
        }
        
        internal void RaiseOnSpecialColorChanged(object sender, System.EventArgs e){
            if((this.SpecialColorChanged != null)){
                this.SpecialColorChanged(sender, e);
            }
        }
        
        internal void RaiseOnRepositionAlignedControls(object sender, _DCommandBarsEvents_RepositionAlignedControlsEvent e){
            if((this.RepositionAlignedControls != null)){
                this.RepositionAlignedControls(sender, e);
            }
        }
        
        internal void RaiseOnCustomization(object sender, _DCommandBarsEvents_CustomizationEvent e){
            if((this.Customization != null)){
                this.Customization(sender, e);
            }
        }
        
        internal void RaiseOnToolBarVisibleChanged(object sender, _DCommandBarsEvents_ToolBarVisibleChangedEvent e){
            if((this.ToolBarVisibleChanged != null)){
                this.ToolBarVisibleChanged(sender, e);
            }
        }
        
        internal void RaiseOnControlRButtonUp(object sender, _DCommandBarsEvents_ControlRButtonUpEvent e){
            if((this.ControlRButtonUp != null)){
                this.ControlRButtonUp(sender, e);
            }
        }
        
        internal void RaiseOnCustomizationDone(object sender, System.EventArgs e){
            if((this.CustomizationDone != null)){
                this.CustomizationDone(sender, e);
            }
        }
        
        internal void RaiseOnCommandBarKeyDown(object sender, _DCommandBarsEvents_CommandBarKeyDownEvent e){
            if((this.CommandBarKeyDown != null)){
                this.CommandBarKeyDown(sender, e);
            }
        }
        
        internal void RaiseOnToolBarContextMenu(object sender, _DCommandBarsEvents_ToolBarContextMenuEvent e){
            if((this.ToolBarContextMenu != null)){
                this.ToolBarContextMenu(sender, e);
            }
        }
        
        internal void RaiseOnTrackingModeChanged(object sender, _DCommandBarsEvents_TrackingModeChangedEvent e){
            if((this.TrackingModeChanged != null)){
                this.TrackingModeChanged(sender, e);
            }
        }
        
        internal void RaiseOnCustomizationResetToolBar(object sender, _DCommandBarsEvents_CustomizationResetToolBarEvent e){
            if((this.CustomizationResetToolBar != null)){
                this.CustomizationResetToolBar(sender, e);
            }
        }
        
        internal void RaiseOnCustomizationAddToolBar(object sender, _DCommandBarsEvents_CustomizationAddToolBarEvent e){
            if((this.CustomizationAddToolBar != null)){
                this.CustomizationAddToolBar(sender, e);
            }
        }
        
        internal void RaiseOnCustomizationDeleteToolBar(object sender, _DCommandBarsEvents_CustomizationDeleteToolBarEvent e){
            if((this.CustomizationDeleteToolBar != null)){
                this.CustomizationDeleteToolBar(sender, e);
            }
        }
        
        internal void RaiseOnControlNotify(object sender, _DCommandBarsEvents_ControlNotifyEvent e){
            if((this.ControlNotify != null)){
                this.ControlNotify(sender, e);
            }
        }
        
        internal void RaiseOnGetActiveDocumentID(object sender, _DCommandBarsEvents_GetActiveDocumentIDEvent e){
            if((this.GetActiveDocumentID != null)){
                // Handlers report the active document through the event arguments.
                this.GetActiveDocumentID(sender, e);
            }
        }
        
        internal void RaiseOnCustomizationResetAll(object sender, System.EventArgs e){
            if((this.CustomizationResetAll != null)){
                this.CustomizationResetAll(sender, e);
            }
        }
        
        internal void RaiseOnMessageBarClosed(object sender, _DCommandBarsEvents_MessageBarClosedEvent e){
            if((this.MessageBarClosed != null)){
                this.MessageBarClosed(sender, e);
            }
        }
        
        internal void RaiseOnOLEStartDrag(object sender, _DCommandBarsEvents_OLEStartDragEvent e){
            if((this.OLEStartDrag != null)){
                this.OLEStartDrag(sender, e);
            }
        }
        
        internal void RaiseOnOLECompleteDrag(object sender, _DCommandBarsEvents_OLECompleteDragEvent e){
            if((this.OLECompleteDrag != null)){
                this.OLECompleteDrag(sender, e);
            }
        }

        /// <summary>
        /// Raised when the wrapped object is re-created. Object references taken from the previous
        /// instance may then be stale.
        /// </summary>
        internal void RaiseOnReCreated(object sender, System.EventArgs e) {
            if ((this.ReCreated != null)) {
                this.ReCreated(sender, e);
            }
        }
    }
}
