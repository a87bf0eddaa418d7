/*
 * Declares managed COM views of a docking-pane component: dispatch interfaces, coclass wrappers
 * that implement them with extern members, and enums whose numbers must equal the component's own
 * constants. The COM object supplies all behaviour. The managed side only fixes dispatch
 * identifiers, parameter marshalling and return conversion. Objects connect through their
 * signatures: CreatePropExchange returns the PropExchange type that DoPropExchange accepts on the
 * layout and on the icon collection, and get_Container hands out PaneContainer objects that can be
 * enumerated. A changed DispId, GUID, enum value or parameter order still compiles but no longer
 * matches the registered component.
 */
namespace XtremeDockingPane {
    using XtremeCommandBars;
    using XTPToolTipIcon = QuaroNix.XTPToolTipIcon;
    using XTPTabColorStyle = XtremeSuiteControls.XTPTabColorStyle;
    
    
    /// <summary>
    /// TypeLibType 4096 is FDispatchable and InterfaceType 2 is InterfaceIsIDispatch, so calls
    /// through this interface are late-bound by IDispatch::Invoke using each member's DispId
    /// instead of a vtable slot. Member order here does not matter, but every DispId must match the
    /// component's.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-B860-4B3D-B4C5-115AD69A8235")]
    public interface IDockingPaneLayout : System.Collections.IEnumerable {
        
        /// <summary>
        /// The PropExchange argument travels as a COM interface pointer. Whatever the call reads or
        /// writes is decided by that object and by the layout object, not by managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void DoPropExchange([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PropExchange pPX);
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The object returns an IEnumVARIANT, and
        /// EnumeratorToEnumVariantMarshaler wraps it as an IEnumerator. The new modifier hides the
        /// inherited IEnumerable.GetEnumerator, so foreach on this interface reaches this dispatch
        /// member. TypeLibFunc 1 is FRestricted, which keeps the member out of macro-language
        /// member lists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// SpecialName marks this as the getter of an indexed property. C# cannot declare named
        /// properties with arguments, so callers write get_Container(i) as a plain method call. The
        /// COM object decides which Index values are valid and whether counting starts at 0 or 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PaneContainer get_Container(int Index);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-5B83-4371-AA36-E45E7CD86B3B")]
    public partial interface IDockingPanePaintManager {
        
        /// <summary>
        /// Each of the four arguments is an OLE_COLOR carried in a uint, named for one
        /// active/inactive and horizontal/vertical combination. All four share one type, so
        /// swapping two compiles silently. An RGB OLE_COLOR is laid out as 0x00BBGGRR, so pure red
        /// is 0x000000FF and pure blue is 0x00FF0000.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void SetCustomTitleColors(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint clrActiveHorz, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint clrInactiveHorz, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint clrActiveVert, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint clrInactiveVert);
        
        /// <summary>
        /// The two flags take the active and vertical axes that also name the SetCustomTitleColors
        /// parameters. They cross the dispatch call as booleans, and the chosen colour comes back
        /// as an OLE_COLOR in a uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint GetCustomTitleColor(
                    [System.Runtime.InteropServices.InAttribute()] bool fActive, 
                    [System.Runtime.InteropServices.InAttribute()] bool fVert);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-E16F-4EE6-9C6C-F897F2B706AA")]
    public partial interface IDockingPaneOptions {
        
        /// <summary>
        /// The margin is given as Left, Top, Right, Bottom. SetRect, SetMargin, GetClientRect and
        /// GetRect in these declarations use the same order. Units and accepted ranges are set by
        /// the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        void SetSideDockingMargin(int Left, int Top, int Right, int Bottom);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-2228-4D03-A6B5-E0204CB31DC3")]
    public partial interface IDockingPaneTrackSize {
        
        /// <summary>
        /// Width comes before Height. Both are plain ints passed by value, and the object alone
        /// decides how it treats zero or negative sizes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void SetSize(int Width, int Height);
    }
    
    /// <summary>
    /// On a ComImport class the GUID is a CLSID, so new DockingPaneLayoutClass() asks COM to create
    /// that registered class and fails if it is not registered. ClassInterfaceType.None generates
    /// no extra class interface, leaving the object usable through the interfaces it lists.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-93E7-42CA-9FFD-7348328FDDF0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DockingPaneLayoutClass : IDockingPaneLayout, DockingPaneLayout, System.Collections.IEnumerable {
        
        /// <summary>
        /// Each extern member repeats the DispId of the matching interface member. If the two
        /// disagreed, the same call made through the class and through the interface would reach
        /// different members of the object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        public virtual extern void DoPropExchange([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PropExchange pPX);
        
        /// <summary>
        /// The enumerator is marshalled the same way as in IDockingPaneLayout. Because the class
        /// implements IEnumerable itself, foreach works on a variable typed as the class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Virtual extern with SpecialName, like the interface's indexed getter. The runtime
        /// forwards it to the object with DispId 4.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern PaneContainer get_Container(int Index);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-065B-43BF-8175-266F50EAC4B1")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class DockingPaneOptionsClass : IDockingPaneOptions, DockingPaneOptions {
        
        /// <summary>
        /// Forwards to DispId 29 on the created options object with the four margins in Left, Top,
        /// Right, Bottom order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        public virtual extern void SetSideDockingMargin(int Left, int Top, int Right, int Bottom);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-FA19-43FC-84F3-45634D1E790D")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class DockingPanePaintManagerClass : IDockingPanePaintManager, DockingPanePaintManager {
        
        /// <summary>
        /// Class-side copy of the four-colour setter. Its DispId 11 and parameter order must stay
        /// identical to IDockingPanePaintManager.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        public virtual extern void SetCustomTitleColors(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint clrActiveHorz, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint clrInactiveHorz, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint clrActiveVert, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint clrInactiveVert);
        
        /// <summary>
        /// Class-side copy of the colour query on DispId 12. The uint result is the OLE_COLOR the
        /// object returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        public virtual extern uint GetCustomTitleColor(
                    [System.Runtime.InteropServices.InAttribute()] bool fActive, 
                    [System.Runtime.InteropServices.InAttribute()] bool fVert);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-6804-4153-B45E-E349371FFB3E")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class DockingPaneTrackSizeClass : IDockingPaneTrackSize, DockingPaneTrackSize {
        
        /// <summary>
        /// Class-side copy of SetSize on DispId 3, with Width before Height.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        public virtual extern void SetSize(int Width, int Height);
    }
    
    /// <summary>
    /// Dispatch interface for an image list keyed by integer ids. Three of its members report their
    /// outcome as a bool return that comes from the object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-F9CE-44F1-8991-0F6B7C19336B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface IResourceImageList {
        
        /// <summary>
        /// The bitmap handle crosses as a 32-bit int, as its OLE_HANDLE alias declares. nID is the
        /// key that Remove later takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        bool AddBitmap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int Handle, [System.Runtime.InteropServices.InAttribute()] int nID);
        
        /// <summary>
        /// The managed Path string is copied into a BSTR for the duration of the call, and a null
        /// string goes across as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool LoadBitmap([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, [System.Runtime.InteropServices.InAttribute()] int nID);
        
        /// <summary>
        /// Removes by the same nID used when adding. The bool return is the object's answer and is
        /// not checked on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool Remove([System.Runtime.InteropServices.InAttribute()] int nID);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so a caller cannot tell from the call how many
        /// entries were removed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void RemoveAll();
    }
    
    /// <summary>
    /// The numeric values are the contract with the component and must not be renumbered. The GUID
    /// identifies the enum in the type library.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-6BA6-4942-830B-EF2BCBCD15CA")]
    public enum DockingPaneSplitterStyle {
        
        PaneSplitterFlat = 0,
        
        PaneSplitter3D = 1,
        
        /// <summary>
        /// Every nonzero value in this enum is a single distinct bit: 1, 2, 4, 256 and 512. The
        /// enum has no Flags attribute, so a value combining bits prints as a number rather than as
        /// names.
        /// </summary>
        PaneSplitterSoft3D = 2,
        
        PaneSplitterGradient = 4,
        
        /// <summary>
        /// The gripper values sit at bits 8 and 9, clear of the low values 1, 2 and 4.
        /// </summary>
        PaneSplitterGripperOfficeXP = 256,
        
        PaneSplitterGripperOffice2003 = 512,
        
        /// <summary>
        /// This member aliases 0, the same value as PaneSplitterFlat. Enum.ToString on 0 may return
        /// either name, so code should compare values, not names.
        /// </summary>
        xtpPaneSplitterDefault = PaneSplitterFlat,
    }
    
    /// <summary>
    /// Values 0, 1 and 2 must match the component's tab-button constants.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-B594-432A-AD67-350EC5C9F253")]
    public enum DockingPaneTabButtonFlags {
        
        PaneTabButtonNone = 0,
        
        PaneTabButtonSelected = 1,
        
        PaneTabButtonAlways = 2,
    }
    
    /// <summary>
    /// Consecutive values 0 through 6. Casting a number outside that range that comes back from the
    /// object still succeeds in C# and yields an unnamed enum value, so a switch over these members
    /// needs a default branch.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-9F74-4939-B582-18BEFE10817E")]
    public enum DockingPaneType {
        
        PaneTypeDockingPane = 0,
        
        PaneTypeTabbedContainer = 1,
        
        PaneTypeSplitterContainer = 2,
        
        PaneTypeMiniWnd = 3,
        
        PaneTypeClient = 4,
        
        PaneTypeAutoHidePanel = 5,
        
        PaneTypeSidePanel = 6,
    }
    
    /// <summary>
    /// Dispatch interface with one setter and one query, both resolved by DispId through IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-DE43-4B56-BCEB-E14B825CF245")]
    public interface IColorManager {
        
        /// <summary>
        /// Index picks which entry of XTPColorManagerColor to change, and Color is an OLE_COLOR.
        /// For example, 0x0000FF00 is pure green, because the layout is 0x00BBGGRR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void SetColor(XTPColorManagerColor Index, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint Color);
        
        /// <summary>
        /// The enum value is returned exactly as the object reports it. Callers should allow for
        /// values that are not named members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        XTPCurrentSystemTheme GetCurrentSystemTheme();
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4112)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-F12D-4505-A024-BED9CFE58E50")]
    public partial interface IDockingPaneGlobalSettings {
        
        /// <summary>
        /// The enclosing interface's TypeLibType 4112 is FDispatchable (0x1000) plus FHidden
        /// (0x10). The returned object is marshalled as an interface and has exactly the parameter
        /// type of both DoPropExchange members, so it can be handed straight to them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PropExchange CreatePropExchange();
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-CD87-48F0-AD57-63682A2F3FCC")]
    public partial interface IImageManagerIcons : System.Collections.IEnumerable {
        
        /// <summary>
        /// Handle is an icon handle carried as an int. Command and imageState together form the key
        /// under which the object files the image.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void AddIcon(int Handle, int Command, XTPImageState imageState);
        
        /// <summary>
        /// The path is copied into a BSTR. Command and imageState play the same role as in AddIcon.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void LoadIcon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, int Command, XTPImageState imageState);
        
        /// <summary>
        /// Commands is marshalled as Struct, so the object receives a VARIANT. A boxed int becomes
        /// VT_I4, and a managed int[] becomes a SAFEARRAY of VT_I4. Alpha is a separate bool from
        /// imageState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void AddBitmap(int Handle, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Commands, 
                    XTPImageState imageState, 
                    bool Alpha);
        
        /// <summary>
        /// Same shape as AddBitmap, except the bitmap comes from a file path rather than a handle.
        /// Commands is again a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void LoadBitmap([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Commands, 
                    XTPImageState imageState);
        
        /// <summary>
        /// Module is a module handle in a 32-bit int and Resource is a numeric resource id.
        /// Commands is a VARIANT, as in the other bitmap loaders.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void LoadBitmapFromResource([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int Module, int Resource, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Commands, 
                    XTPImageState imageState);
        
        /// <summary>
        /// Unlike the bitmap loaders, this icon loader takes one int Command rather than a VARIANT
        /// of commands.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void LoadIconFromResource([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int Module, int Resource, int Command, XTPImageState imageState);
        
        /// <summary>
        /// Returns the object's success flag. nWidth is passed along with the command id and state,
        /// and its accepted values are set by the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        bool LoadVectorIcon(
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, 
                    int nIDCommand, 
                    int nWidth, 
                    XTPImageState imageState);
        
        /// <summary>
        /// Same parameters and bool result as LoadVectorIcon, but the first argument is the Code
        /// string itself rather than a path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        bool LoadVectorIconCode(
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Code, 
                    int nIDCommand, 
                    int nWidth, 
                    XTPImageState imageState);
        
        /// <summary>
        /// The resource-based vector variant takes the module handle, a resource type string, a
        /// numeric resource id, then the same command, width and state arguments as LoadVectorIcon.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        bool LoadVectorIconFromResource(
                    [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int Module, 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ResourceType, 
                    int Resource, 
                    int nIDCommand, 
                    int nWidth, 
                    XTPImageState imageState);
        
        /// <summary>
        /// Takes no key and returns nothing. The DispId is 5 although it appears after members with
        /// higher ids, which is fine because only the DispId is used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void RemoveAll();
        
        /// <summary>
        /// Takes another ImageManagerIcons collection as an interface pointer. The object decides
        /// how duplicate commands between the two collections are handled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void AddIcons([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ImageManagerIcons Icons);
        
        /// <summary>
        /// Removes by Command only, with no imageState argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void RemoveIcon(int Command);
        
        /// <summary>
        /// No arguments or result. Whatever it refreshes is decided by the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void RefreshAll();
        
        /// <summary>
        /// Looks up by Command and Width and returns an ImageManagerIcon interface. A null
        /// interface pointer from the object arrives in managed code as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ImageManagerIcon GetImage(int Command, int Width);
        
        /// <summary>
        /// Same DISPID_NEWENUM pattern as the layout, so foreach over the icon collection
        /// enumerates whatever items the object's enumerator yields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Same signature as the layout's DoPropExchange, but on DispId 15 here instead of 1, so
        /// DispIds cannot be copied between interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void DoPropExchange([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PropExchange pPX);
    }
    
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-61BC-4172-893C-CD3463CF2E01")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Reflection.DefaultMemberAttribute("Handle")]
    public partial interface IPane {
        
        /// <summary>
        /// Hide (10), Close (11) and Select (12) are three separate dispatch members with no
        /// arguments. Their effects on the pane are decided by the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void Hide();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void Close();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void Select();
        
        /// <summary>
        /// Neighbour is passed as a Pane interface pointer, so it must be a pane object from the
        /// same component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void AttachTo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Pane Neighbour);
        
        /// <summary>
        /// The window handle is carried as a 32-bit int, as its OLE_HANDLE alias declares. IPane's
        /// DefaultMember attribute names Handle, the member that late-bound callers reach when they
        /// use a pane without naming a member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void SetHandle([System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")] int hWnd);
        
        /// <summary>
        /// The four results come back as out parameters, so the caller must supply four variables,
        /// for example GetClientRect(out int l, out int t, out int r, out int b). The object writes
        /// the values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        void GetClientRect(out int Left, out int Top, out int Right, out int Bottom);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-2E69-4810-B1EB-C9D75112ECC5")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public partial interface IPaneContainer : System.Collections.IEnumerable {
        
        /// <summary>
        /// Only the enumerator is declared here. It uses the same DISPID_NEWENUM marshalling, so
        /// containers returned by get_Container can be walked with foreach.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-9CE6-4D40-B6C5-3B9425FBB55A")]
    public partial interface ITabPaintManager {
        
        /// <summary>
        /// The argument type is the XTPTabColorStyle alias, which resolves to the enum in
        /// XtremeSuiteControls rather than a local type. The bool answer comes from the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool IsColorSupported(XTPTabColorStyle Color);
        
        /// <summary>
        /// cx is the horizontal size and cy the vertical size, passed by value in that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void SetIconSize(int cx, int cy);
    }
    
    /// <summary>
    /// Dispatch interface with a single setter on DispId 5.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-B4E9-45C7-AAF6-EF340E785590")]
    public interface ITabManagerMargin {
        
        /// <summary>
        /// Rectangle edges are passed in Left, Top, Right, Bottom order, matching the other
        /// rectangle members here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void SetRect(int Left, int Top, int Right, int Bottom);
    }
    
    /// <summary>
    /// Dispatch interface for one tab item. Its methods move the item, read its rectangle, or bring
    /// it into view.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-9479-48D5-A14D-077A9FD5D276")]
    public interface ITabControlItem {
        
        /// <summary>
        /// Index is the target position. The object decides the range and what happens when the
        /// index is out of range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void Move(int Index);
        
        /// <summary>
        /// Same out-parameter pattern as GetClientRect. The caller supplies four variables that the
        /// object fills.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void GetRect(out int Left, out int Top, out int Right, out int Bottom);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so a caller gets no report of whether scrolling
        /// was needed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void EnsureVisible();
    }
    
    /// <summary>
    /// Dispatch interface for tooltip settings. Its argument enum comes from the QuaroNix alias
    /// declared at the top of the namespace.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("C0DE1910-BFB7-4925-9BB5-D3A0DDA469AF")]
    public interface IToolTipContext {
        
        /// <summary>
        /// The first parameter shares the method's name. IconTitle is the XTPToolTipIcon alias, so
        /// callers pass values from that alias's enum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void ShowTitleAndDescription(bool ShowTitleAndDescription, XTPToolTipIcon IconTitle);
        
        /// <summary>
        /// A query with no arguments whose bool answer comes straight from the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        bool IsBalloonStyleSupported();
        
        /// <summary>
        /// Margins are passed in Left, Top, Right, Bottom order, as in SetRect and
        /// SetSideDockingMargin.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void SetMargin(int Left, int Top, int Right, int Bottom);
        
        /// <summary>
        /// Pairs an on/off flag with an ImageBase int in one call, so both values are sent together
        /// even when only one is meant to change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void ShowImage(bool ShowImage, int ImageBase);
    }
}
