/*
 * Hosts an ActiveX task panel control in a Windows Forms AxHost and exposes its properties,
 * methods and events as .NET members. The static constructor runs first. When the control's OCX
 * file and manifest sit beside the interop assembly, it replaces the shared creation wrapper, so
 * every COM object made through CreateComObject, the hosted control included, is created inside a
 * call to AxInterop.AxContext.InitializeManifest. It then writes a license string to a global
 * settings object. AxHost later calls CreateInstanceCore, AttachInterfaces and CreateSink.
 * AttachInterfaces fills the ocx field that the property and method wrappers forward to, and those
 * wrappers throw InvalidActiveXStateException while it is null; CreateSink connects an event
 * multicaster, and the internal RaiseOn methods fire the public events.
 */
namespace AxXtremeTaskPanel
{
    /// <summary>
    /// The CLSID in ClsidAttribute must match the string passed to the base constructor, since both
    /// name the same control. DefaultEvent makes ItemClick the event a designer wires up by
    /// default. DebuggerStepThrough makes the debugger step over these thin forwarding members
    /// instead of into them.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("Generic")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{c0de1910-c84e-4c2e-bf15-8e5ab53ca1a8}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.ComponentModel.DefaultEventAttribute("ItemClick")]
    public class AxTaskPanel : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// The default wrapper just invokes the factory. Static field initializers run before the
        /// static constructor body, so the manifest-aware replacement assigned there takes effect
        /// whenever both files are found. Reassigning a readonly static field is allowed because it
        /// happens inside the static constructor.
        /// </summary>
        private static readonly System.Func<System.Func<object>, object> _Wrapper = function => function();

        /// <summary>
        /// Typed reference to the live control, assigned only in AttachInterfaces. It is null until
        /// AxHost attaches the control, and it stays null if the cast there fails. Every wrapper
        /// member except Enabled checks it and throws InvalidActiveXStateException instead of
        /// forwarding.
        /// </summary>
        private XtremeTaskPanel._DTaskPanel ocx;

        /// <summary>
        /// Runs once, before the first use of the type, so the choice of wrapper and the license
        /// assignment both happen before any instance reaches CreateInstanceCore.
        /// </summary>
        static AxTaskPanel()
        {
            // Both file names are resolved against the folder of the assembly that defines
            // TaskPanelGlobalSettings, not against the current working directory.
            string assemblyPath = System.IO.Path.GetDirectoryName(typeof(XtremeTaskPanel.TaskPanelGlobalSettings).Assembly.Location);
            // Process bitness picks the file. IntPtr.Size is 8 in a 64-bit process, which inserts
            // an "x64." segment before the version part; in a 32-bit process the size is 4 and the
            // segment is empty. The manifest name on the next line follows the same rule, so the
            // two names always form a matching pair.
            string ocxPath = System.IO.Path.Combine(assemblyPath, $"Codejock.TaskPanel." + (System.IntPtr.Size == 8 ? "x64." : string.Empty) + "v19.1.0.ocx");
            string manifestPath = System.IO.Path.Combine(assemblyPath, $"Codejock.TaskPanel." + (System.IntPtr.Size == 8 ? "x64." : string.Empty) + "v19.1.0.manifest");
            // Both files must exist. If either is missing, _Wrapper keeps its default and objects
            // are created by calling Activator.CreateInstance directly.
            if (System.IO.File.Exists(ocxPath) && System.IO.File.Exists(manifestPath))
            {
                // The replacement passes the factory to InitializeManifest as a callback, together
                // with the manifest path found above. The callback returns nothing, so the result
                // is captured in a local variable.
                _Wrapper = function =>
                {
                    // Starts as null. If InitializeManifest never invokes the callback, the caller
                    // receives this null, and CreateComObject<T> then returns null for an
                    // interface or class type T.
                    object returnValue = default;
                    AxInterop.AxContext.InitializeManifest(manifestPath, () =>
                    {
                        returnValue = function();
                    });
                    return returnValue;
                };
            }

            // The global settings object is created through CreateComObject, so the manifest
            // wrapper applies to it as well, and then the fixed string is written to its License
            // property. Any exception from either step is swallowed. Without that catch, a missing
            // or unregistered control would fail the static constructor, and every later use of
            // AxTaskPanel would throw TypeInitializationException.
            try
            {
                XtremeTaskPanel.TaskPanelGlobalSettings controlProperties = CreateComObject<XtremeTaskPanel.TaskPanelGlobalSettings>(typeof(XtremeTaskPanel.TaskPanelGlobalSettingsClass).GUID);
                controlProperties.License = "TaskPanel Control Copyright (c) 1998-2019 Codejock Software\r\nPRODUCT-ID: Codejock.TaskPanel.ActiveX.v19.1\r\nVALIDATE-CODE: YOUR-VALIDATE-CODE";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Casts the object returned by the non-generic overload to T. An object that does not
        /// implement T raises InvalidCastException here, not inside the wrapper.
        /// </summary>
        public static T CreateComObject<T>(System.Guid guid)
        {
            return (T)CreateComObject(guid);
        }

        /// <summary>
        /// Looks up the COM type for the CLSID and creates it through _Wrapper, so the manifest
        /// decision made in the static constructor applies. The lambda captures the resolved type.
        /// An unregistered CLSID still yields a Type from GetTypeFromCLSID, and the failure appears
        /// as an exception from CreateInstance.
        /// </summary>
        public static object CreateComObject(System.Guid guid)
        {
            System.Type type = System.Type.GetTypeFromCLSID(guid);
            return _Wrapper(() => System.Activator.CreateInstance(type));
        }

        /// <summary>
        /// create a new object
        /// </summary>
        protected override object CreateInstanceCore(System.Guid clsid)
        {
            // AxHost calls this with the control's CLSID. Routing the call through CreateComObject
            // means the hosted control is created under the same wrapper as the settings object.
            return CreateComObject(clsid);
        }

        /// <summary>
        /// AxHost keeps this CLSID string and uses it later when it creates the control.
        /// </summary>
        public AxTaskPanel() : base("c0de1910-c84e-4c2e-bf15-8e5ab53ca1a8")
        {
            // Registers AboutBox with AxHost, so a request for the control's about box calls the
            // wrapper method below. That method throws if the control is not attached yet.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
        }
        #region ocx properties

        /// <summary>
        /// Properties in this region follow one shape. When ocx is null, each accessor throws
        /// InvalidActiveXStateException with the member name and whether a get or a set was
        /// attempted; otherwise it forwards to the control. DesignerSerializationVisibility.Hidden
        /// keeps the designer from writing these values into generated code, so they have to be set
        /// in code once the control exists. DispId 2 binds this member to the control's dispatch
        /// slot.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual XtremeTaskPanel.XTPTaskPanelVisualTheme VisualTheme
        {
            get
            {
                // Throws instead of returning a default while no control is attached, so callers
                // never see a made-up value.
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VisualTheme", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VisualTheme;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VisualTheme", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.VisualTheme = value;
            }
        }

        /// <summary>
        /// Boolean pass-through under DispId 5. Unlike Enabled, the host keeps no copy, so setting
        /// it with no control attached throws and nothing is stored.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual bool Expandable
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Expandable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Expandable;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Expandable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Expandable = value;
            }
        }

        /// <summary>
        /// The value's enum type comes from the control's type library. Values pass through with no
        /// range check here.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual XtremeTaskPanel.XTPTaskPanelAnimation Animation
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Animation", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Animation;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Animation", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Animation = value;
            }
        }

        /// <summary>
        /// DispId -515 is the standard OLE dispatch id for a window handle. The handle is exposed
        /// as an int, and Browsable(false) hides it from the property grid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(-515)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("System.Int32")]
        public virtual int hWnd
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("hWnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.hWnd;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("hWnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.hWnd = value;
            }
        }
        
		/// <summary>
		/// Overrides Control.Enabled under the standard dispatch id -514. The getter reads the
		/// control only when it is attached and PropsValid() returns true; otherwise it returns the
		/// host's own value, so reading this property never throws.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(-514)]
        public override bool Enabled
        {
            get
            {
                if (((ocx != null) 
                            && (PropsValid() == true)))
                {
                    return ocx.Enabled;
                }
                else
                {
                    return base.Enabled;
                }
            }
            set
            {
                // The host's value is updated first and unconditionally, so it is kept even with
                // no control attached. For example, setting false before attach leaves
                // base.Enabled false, and the control is not touched.
                base.Enabled = value;
                if ((ocx != null))
                {
                    // Pushes the same value to the control once it exists, so the host and the
                    // control agree after a set.
                    ocx.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Forwards the control's icon manager object in both directions. Browsable(false) keeps it
        /// out of the property grid, and the setter hands the given object to the control
        /// unchanged.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual XtremeTaskPanel.ImageManagerIcons Icons
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Icons", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Icons;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Icons", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Icons = value;
            }
        }

        /// <summary>
        /// Converts between System.Drawing.Font and the OLE font the control uses. The getter wraps
        /// the control's font with GetFontFromIFont. The setter builds an IFont from the given Font
        /// with GetIFontFromFont and casts it to stdole.StdFont before assigning it.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.StdFont")]
        public virtual System.Drawing.Font CaptionFont
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CaptionFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return System.Windows.Forms.AxHost.GetFontFromIFont(ocx.CaptionFont);
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CaptionFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.CaptionFont = ((stdole.StdFont)(System.Windows.Forms.AxHost.GetIFontFromFont(value)));
            }
        }

        /// <summary>
        /// Uses the same two-way font conversion as CaptionFont, through the control's ItemsFont
        /// member.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.StdFont")]
        public virtual System.Drawing.Font ItemsFont
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ItemsFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return System.Windows.Forms.AxHost.GetFontFromIFont(ocx.ItemsFont);
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ItemsFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ItemsFont = ((stdole.StdFont)(System.Windows.Forms.AxHost.GetIFontFromFont(value)));
            }
        }

        /// <summary>
        /// Enum pass-through under DispId 13, forwarded unchanged in both directions.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual XtremeTaskPanel.XTPTaskPanelBehaviour Behaviour
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Behaviour", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Behaviour;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Behaviour", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Behaviour = value;
            }
        }

        /// <summary>
        /// Boolean pass-through under DispId 14.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual bool SelectItemOnFocus
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelectItemOnFocus", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SelectItemOnFocus;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelectItemOnFocus", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SelectItemOnFocus = value;
            }
        }

        /// <summary>
        /// Takes the control's own drag enum and forwards it unchanged. The drag-related events
        /// BeginDrag and ItemDrop are declared further down.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual XtremeTaskPanel.XTPTaskPanelItemAllowDrag AllowDrag
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AllowDrag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AllowDrag;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AllowDrag", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.AllowDrag = value;
            }
        }

        /// <summary>
        /// Layout enum forwarded unchanged under DispId 16.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual XtremeTaskPanel.XTPTaskPanelItemLayout ItemLayout
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ItemLayout", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ItemLayout;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ItemLayout", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ItemLayout = value;
            }
        }

        /// <summary>
        /// Hot-track enum forwarded unchanged under DispId 17.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual XtremeTaskPanel.XTPTaskPanelHotTrackStyle HotTrackStyle
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HotTrackStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HotTrackStyle;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HotTrackStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.HotTrackStyle = value;
            }
        }

        /// <summary>
        /// Boolean pass-through under DispId 19.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual bool DrawFocusRect
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawFocusRect", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DrawFocusRect;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawFocusRect", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DrawFocusRect = value;
            }
        }
         
        /// <summary>
        /// Boolean pass-through under DispId 26. The host keeps no copy, so each read asks the
        /// control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual bool LockRedraw
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LockRedraw", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.LockRedraw;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LockRedraw", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.LockRedraw = value;
            }
        }
         
        /// <summary>
        /// Boolean pass-through under DispId 27.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual bool SingleSelection
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SingleSelection", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SingleSelection;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SingleSelection", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SingleSelection = value;
            }
        }
         
        /// <summary>
        /// Returns the control's item object as is, and the setter hands an item object back to it.
        /// The property is hidden from the property grid. FocusedItemChanged is declared among the
        /// events below.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual XtremeTaskPanel.TaskPanelItem FocusedItem
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FocusedItem", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.FocusedItem;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FocusedItem", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.FocusedItem = value;
            }
        }
         
        /// <summary>
        /// Boolean pass-through under DispId 35.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual bool MultiColumn
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiColumn", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MultiColumn;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiColumn", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.MultiColumn = value;
            }
        }

        /// <summary>
        /// Integer forwarded with no range check on this side.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual int ColumnWidth
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColumnWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ColumnWidth;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColumnWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ColumnWidth = value;
            }
        }

        /// <summary>
        /// Reads and writes the control's RightToLeft member. Because the wrapper uses a different
        /// name, the inherited Control.RightToLeft, which has a different type, is not hidden.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual bool CtlRightToLeft
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlRightToLeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.RightToLeft;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CtlRightToLeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.RightToLeft = value;
            }
        }

        /// <summary>
        /// Integer forwarded with no range check on this side.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual int MinimumGroupClientHeight
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MinimumGroupClientHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.MinimumGroupClientHeight;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MinimumGroupClientHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.MinimumGroupClientHeight = value;
            }
        }

        /// <summary>
        /// Item object forwarded in both directions and hidden from the property grid.
        /// HotItemChanged is declared below.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual XtremeTaskPanel.TaskPanelItem HotItem
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HotItem", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HotItem;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HotItem", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.HotItem = value;
            }
        }
        
        /// <summary>
        /// OLE drop enum forwarded unchanged. The OLEDragOver and OLEDragDrop events are declared
        /// below.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual XtremeTaskPanel.OLEDropConstants OLEDropMode
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OLEDropMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.OLEDropMode;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OLEDropMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.OLEDropMode = value;
            }
        }

        /// <summary>
        /// Border enum from the control's type library under DispId 44. It is a new virtual member,
        /// not an override.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual XtremeTaskPanel.XTPTaskPanelBorderStyle BorderStyle
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BorderStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BorderStyle;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BorderStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderStyle = value;
            }
        }

        /// <summary>
        /// Integer forwarded unchanged under DispId 45.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual int HotItemMousePointer
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HotItemMousePointer", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HotItemMousePointer;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HotItemMousePointer", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.HotItemMousePointer = value;
            }
        }

        /// <summary>
        /// Separate from Animation, which uses DispId 6. This boolean uses DispId 47, and both are
        /// forwarded independently.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual bool EnableAnimation
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableAnimation", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EnableAnimation;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableAnimation", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.EnableAnimation = value;
            }
        }

        /// <summary>
        /// Boolean pass-through under DispId 49.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        public virtual bool EnableMarkup
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableMarkup", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.EnableMarkup;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableMarkup", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.EnableMarkup = value;
            }
        }

        /// <summary>
        /// Uses DispId 10002000, far outside the range of the other members. It is forwarded like
        /// the rest, and the ReCreated event is declared below.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(10002000)]
        public virtual bool ReCreateReparented
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReCreateReparented", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ReCreateReparented;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReCreateReparented", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ReCreateReparented = value;
            }
        }
         

        /// <summary>
        /// Read-only: with no setter, the group collection can only be changed through the object
        /// this returns.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual XtremeTaskPanel.TaskPanelGroups Groups
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Groups", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Groups;
            }
        }

        /// <summary>
        /// Read-only access to the control's color set object.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual XtremeTaskPanel.TaskPanelColorSet ColorSet
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorSet", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ColorSet;
            }
        }

        /// <summary>
        /// Read-only access to the control's tooltip context object.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual XtremeTaskPanel.ToolTipContext ToolTipContext
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ToolTipContext", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ToolTipContext;
            }
        }

        /// <summary>
        /// Read-only integer. It is not marked Browsable(false), so it appears in the property grid
        /// but is never serialized. ClientHeightChanged is declared below.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual int ClientHeight
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClientHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ClientHeight;
            }
        }

        /// <summary>
        /// The same null check and forward, written on one line, with a getter only.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual XtremeTaskPanel.TaskPanelItem DragOverItem
        { get { if ((ocx == null)) { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DragOverItem", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet); } return ocx.DragOverItem; } }
        #endregion

        #region ocx events
        /// <summary>
        /// Each event below is invoked only from its matching internal RaiseOn method in the
        /// event-handling region. ItemClick is also the designer's default event.
        /// </summary>
        public event _DTaskPanelEvents_ItemClickEventHandler ItemClick;
        public event _DTaskPanelEvents_ItemRButtonDownEventHandler ItemRButtonDown;
        public event _DTaskPanelEvents_BeginDragEventHandler BeginDrag;
        public event _DTaskPanelEvents_ItemDropEventHandler ItemDrop;
        public event _DTaskPanelEvents_GroupExpandingEventHandler GroupExpanding;
        public event _DTaskPanelEvents_GroupExpandedEventHandler GroupExpanded;
        public event _DTaskPanelEvents_ItemDblClickEventHandler ItemDblClick;
        /// <summary>
        /// Plain EventHandler: handlers receive EventArgs with no data from the control.
        /// </summary>
        public event System.EventHandler FocusedItemChanged;
        public event System.EventHandler ClientHeightChanged;
        public event _DTaskPanelEvents_EndRenameItemEventHandler EndRenameItem;
        /// <summary>
        /// The Event suffix on the key and mouse events keeps them from hiding Control's KeyUp,
        /// KeyDown, MouseDown, MouseMove and MouseUp. Handlers attached to those inherited events
        /// are separate and are not called by the RaiseOn methods here.
        /// </summary>
        public event _DTaskPanelEvents_KeyUpEventHandler KeyUpEvent;
        public event _DTaskPanelEvents_KeyDownEventHandler KeyDownEvent;
        public event System.EventHandler HotItemChanged;
        public event _DTaskPanelEvents_OLEDragOverEventHandler OLEDragOver;
        public event _DTaskPanelEvents_OLEDragDropEventHandler OLEDragDrop;
        public event _DTaskPanelEvents_MouseDownEventHandler MouseDownEvent;
        public event _DTaskPanelEvents_MouseMoveEventHandler MouseMoveEvent;
        public event _DTaskPanelEvents_MouseUpEventHandler MouseUpEvent;
        public event _DTaskPanelEvents_GroupMoveEventHandler GroupMove;
        /// <summary>
        /// Plain EventHandler, invoked from RaiseOnReCreated.
        /// </summary>
        public event System.EventHandler ReCreated;
        #endregion


        #region ocx methods

        /// <summary>
        /// The object is passed to the control untouched, and nothing here checks what kind of
        /// image list it is.
        /// </summary>
        public virtual void SetImageList(object imageList)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetImageList", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetImageList(imageList);
        }

        /// <summary>
        /// The integer handle is forwarded as given.
        /// </summary>
        public virtual void AddIconHandle(int handle)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddIconHandle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.AddIconHandle(handle);
        }

        /// <summary>
        /// Five values, including middle, are forwarded in the same order.
        /// </summary>
        public virtual void SetMargins(int left, int top, int right, int bottom, int middle)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetMargins", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetMargins(left, top, right, bottom, middle);
        }

        /// <summary>
        /// Same forwarding as SetImageList, but to the control's group image list method.
        /// </summary>
        public virtual void SetGroupImageList(object imageList)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetGroupImageList", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetGroupImageList(imageList);
        }

        /// <summary>
        /// Takes no arguments and returns nothing, and it is guarded like every other method.
        /// </summary>
        public virtual void Reposition()
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Reposition", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.Reposition();
        }

        /// <summary>
        /// Width and height are forwarded as given. The group icon size is set separately by
        /// SetGroupIconSize.
        /// </summary>
        public virtual void SetIconSize(int cx, int cy)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetIconSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetIconSize(cx, cy);
        }

        /// <summary>
        /// The four edge values are forwarded in left, top, right, bottom order.
        /// </summary>
        public virtual void SetGroupInnerMargins(int left, int top, int right, int bottom)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetGroupInnerMargins", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetGroupInnerMargins(left, top, right, bottom);
        }

        /// <summary>
        /// Same order as SetGroupInnerMargins, sent to the outer-margin method.
        /// </summary>
        public virtual void SetGroupOuterMargins(int left, int top, int right, int bottom)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetGroupOuterMargins", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetGroupOuterMargins(left, top, right, bottom);
        }

        /// <summary>
        /// Same left, top, right, bottom forwarding for items.
        /// </summary>
        public virtual void SetItemInnerMargins(int left, int top, int right, int bottom)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetItemInnerMargins", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetItemInnerMargins(left, top, right, bottom);
        }

        /// <summary>
        /// Same ordering for the item outer margins.
        /// </summary>
        public virtual void SetItemOuterMargins(int left, int top, int right, int bottom)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetItemOuterMargins", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetItemOuterMargins(left, top, right, bottom);
        }

        /// <summary>
        /// The item object is forwarded unchanged. EndRenameItem is declared among the events
        /// above.
        /// </summary>
        public virtual void RenameItem(XtremeTaskPanel.TaskPanelItem item)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RenameItem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.RenameItem(item);
        }

        /// <summary>
        /// Returns exactly what the control returns. The argument is typed object and is passed on
        /// without inspection.
        /// </summary>
        public virtual XtremeTaskPanel.TaskPanelGroupItem CreateItemFromDropArray(object byteArray)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateItemFromDropArray", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            XtremeTaskPanel.TaskPanelGroupItem retVal = ocx.CreateItemFromDropArray(byteArray);
            return retVal;
        }

        /// <summary>
        /// The alignment enum is forwarded unchanged. Group text uses SetGroupTextFormat instead.
        /// </summary>
        public virtual void SetItemTextFormat(XtremeTaskPanel.XTPItemAlignment format)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetItemTextFormat", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetItemTextFormat(format);
        }

        /// <summary>
        /// The four padding values are forwarded in left, top, right, bottom order.
        /// </summary>
        public virtual void SetImageLayoutIconPadding(int left, int top, int right, int bottom)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetImageLayoutIconPadding", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetImageLayoutIconPadding(left, top, right, bottom);
        }

        /// <summary>
        /// Separate from SetIconSize; forwards cx and cy to the group icon size.
        /// </summary>
        public virtual void SetGroupIconSize(int cx, int cy)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetGroupIconSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetGroupIconSize(cx, cy);
        }

        /// <summary>
        /// Also reached through the about-box delegate registered in the constructor, and it throws
        /// there too if the control is not attached.
        /// </summary>
        public virtual void AboutBox()
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.AboutBox();
        }

        /// <summary>
        /// The property exchange object is passed through unchanged.
        /// </summary>
        public virtual void DoPropExchange(XtremeTaskPanel.PropExchange pPX)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DoPropExchange", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.DoPropExchange(pPX);
        }

        /// <summary>
        /// Returns the control's result for the id unchanged, with no lookup or caching on this
        /// side.
        /// </summary>
        public virtual XtremeTaskPanel.TaskPanelGroupItem Find(int id)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Find", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            XtremeTaskPanel.TaskPanelGroupItem retVal = ocx.Find(id);
            return retVal;
        }

        /// <summary>
        /// Group counterpart of SetItemTextFormat.
        /// </summary>
        public virtual void SetGroupTextFormat(XtremeTaskPanel.XTPItemAlignment format)
        {
            if ((ocx == null))
            { throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetGroupTextFormat", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke); }
            ocx.SetGroupTextFormat(format);
        }
        #endregion

        #region control instantiation and eventhandling.

        /// <summary>
        /// Created in CreateSink with a reference back to this host. Keeping it in a field means
        /// the sink object stays referenced while it is connected.
        /// </summary>
        private AxTaskPanelEventMulticaster eventMulticaster = null;
        /// <summary>
        /// it's here that we actually connect our event sink to the com object.
        /// </summary>
        protected override void CreateSink()
        {
            // The multicaster is created first and then connected to the control's connection
            // point for _DTaskPanelEvents. This depends on AttachInterfaces having set ocx. If ocx
            // is null or the connection fails, the exception is swallowed and cookie stays null.
            // Subscriptions to the events still succeed, but no RaiseOn method is then reached
            // through this sink.
            try
            {
                eventMulticaster = new AxTaskPanelEventMulticaster(this);
                cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(XtremeTaskPanel._DTaskPanelEvents));
            }

            catch (System.Exception)
            {
            }

        }
        /// <summary>
        /// Holds the connection so DetachSink can end it. It stays null when CreateSink did not
        /// connect.
        /// </summary>
        System.Windows.Forms.AxHost.ConnectionPointCookie cookie = null;

        /// <summary>
        /// it's here that we disconnect our event sink to the com object.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // With a null cookie this throws NullReferenceException, which the catch swallows,
                // so detaching never throws.
                cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// get all interfaces from the com object.
        /// </summary>
        protected override void AttachInterfaces()
        {
            // GetOcx returns the control's object, and the cast gives the typed view every wrapper
            // uses. A failed cast is swallowed and leaves ocx null, so every guarded member then
            // throws InvalidActiveXStateException.
            try
            {
                ocx = ((XtremeTaskPanel._DTaskPanel)(GetOcx()));
            }
            catch (System.Exception)
            {
            }

        }

        // connecting event handlers in Multicaster to those in AxControls.
        internal void RaiseOnItemClick(object sender, _DTaskPanelEvents_ItemClickEvent e)
        {
            // The sender is passed through unchanged rather than replaced with this. With no
            // subscribers the call does nothing.
            if ((ItemClick != null))
            {
                ItemClick(sender, e);
            }
        } 

        /// <summary>
        /// Same pattern: forward the sender and event object only when there are subscribers.
        /// </summary>
        internal void RaiseOnItemRButtonDown(object sender, _DTaskPanelEvents_ItemRButtonDownEvent e)
        {
            if ((ItemRButtonDown != null))
            {
                ItemRButtonDown(sender, e);
            }
        } 

        /// <summary>
        /// Forwards the drag-start data unchanged to any BeginDrag handlers.
        /// </summary>
        internal void RaiseOnBeginDrag(object sender, _DTaskPanelEvents_BeginDragEvent e)
        {
            if ((BeginDrag != null))
            {
                BeginDrag(sender, e);
            }
        } 

        /// <summary>
        /// Forwards the drop data unchanged to any ItemDrop handlers.
        /// </summary>
        internal void RaiseOnItemDrop(object sender, _DTaskPanelEvents_ItemDropEvent e)
        {
            if ((ItemDrop != null))
            {
                ItemDrop(sender, e);
            }
        } 

        /// <summary>
        /// Forwards the event object unchanged. Any change a handler makes to it is visible to
        /// whoever built it.
        /// </summary>
        internal void RaiseOnGroupExpanding(object sender, _DTaskPanelEvents_GroupExpandingEvent e)
        {
            if ((GroupExpanding != null))
            {
                GroupExpanding(sender, e);
            }
        } 

        /// <summary>
        /// Forwards to GroupExpanded handlers, if any.
        /// </summary>
        internal void RaiseOnGroupExpanded(object sender, _DTaskPanelEvents_GroupExpandedEvent e)
        {
            if ((GroupExpanded != null))
            {
                GroupExpanded(sender, e);
            }
        } 

        /// <summary>
        /// Forwards to ItemDblClick handlers, if any.
        /// </summary>
        internal void RaiseOnItemDblClick(object sender, _DTaskPanelEvents_ItemDblClickEvent e)
        {
            if ((ItemDblClick != null))
            {
                ItemDblClick(sender, e);
            }
        } 

        /// <summary>
        /// Raises the plain FocusedItemChanged event with the given EventArgs.
        /// </summary>
        internal void RaiseOnFocusedItemChanged(object sender, System.EventArgs e)
        {
            if ((FocusedItemChanged != null))
            {
                FocusedItemChanged(sender, e);
            }
        } 

        /// <summary>
        /// Raises ClientHeightChanged with the given EventArgs.
        /// </summary>
        internal void RaiseOnClientHeightChanged(object sender, System.EventArgs e)
        {
            if ((ClientHeightChanged != null))
            {
                ClientHeightChanged(sender, e);
            }
        } 

        /// <summary>
        /// Forwards the rename result object unchanged to EndRenameItem handlers.
        /// </summary>
        internal void RaiseOnEndRenameItem(object sender, _DTaskPanelEvents_EndRenameItemEvent e)
        {
            if ((EndRenameItem != null))
            {
                EndRenameItem(sender, e);
            }
        } 

        /// <summary>
        /// Raises KeyUpEvent, not the inherited Control.KeyUp.
        /// </summary>
        internal void RaiseOnKeyUpEvent(object sender, _DTaskPanelEvents_KeyUpEvent e)
        {
            if ((KeyUpEvent != null))
            {
                KeyUpEvent(sender, e);
            }
        } 

        /// <summary>
        /// Raises KeyDownEvent, not the inherited Control.KeyDown.
        /// </summary>
        internal void RaiseOnKeyDownEvent(object sender, _DTaskPanelEvents_KeyDownEvent e)
        {
            if ((KeyDownEvent != null))
            {
                KeyDownEvent(sender, e);
            }
        } 

        /// <summary>
        /// Raises HotItemChanged with the given EventArgs.
        /// </summary>
        internal void RaiseOnHotItemChanged(object sender, System.EventArgs e)
        {
            if ((HotItemChanged != null))
            {
                HotItemChanged(sender, e);
            }
        } 

        /// <summary>
        /// Forwards the drag-over data unchanged to OLEDragOver handlers.
        /// </summary>
        internal void RaiseOnOLEDragOver(object sender, _DTaskPanelEvents_OLEDragOverEvent e)
        {
            if ((OLEDragOver != null))
            {
                OLEDragOver(sender, e);
            }
        } 

        /// <summary>
        /// Forwards the drop data unchanged to OLEDragDrop handlers.
        /// </summary>
        internal void RaiseOnOLEDragDrop(object sender, _DTaskPanelEvents_OLEDragDropEvent e)
        {
            if ((OLEDragDrop != null))
            {
                OLEDragDrop(sender, e);
            }
        } 

        /// <summary>
        /// Raises MouseDownEvent, not the inherited Control.MouseDown.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, _DTaskPanelEvents_MouseDownEvent e)
        {
            if ((MouseDownEvent != null))
            {
                MouseDownEvent(sender, e);
            }
        } 

        /// <summary>
        /// Raises MouseMoveEvent, not the inherited Control.MouseMove.
        /// </summary>
        internal void RaiseOnMouseMoveEvent(object sender, _DTaskPanelEvents_MouseMoveEvent e)
        {
            if ((MouseMoveEvent != null))
            {
                MouseMoveEvent(sender, e);
            }
        } 

        /// <summary>
        /// Raises MouseUpEvent, not the inherited Control.MouseUp.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, _DTaskPanelEvents_MouseUpEvent e)
        {
            if ((MouseUpEvent != null))
            {
                MouseUpEvent(sender, e);
            }
        } 

        /// <summary>
        /// Forwards the group move data unchanged to GroupMove handlers.
        /// </summary>
        internal void RaiseOnGroupMove(object sender, _DTaskPanelEvents_GroupMoveEvent e)
        {
            if ((GroupMove != null))
            {
                GroupMove(sender, e);
            }
        } 

        /// <summary>
        /// Raises ReCreated with the given EventArgs, the last of the forwarding methods.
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
