// Declarations of the docking pane type library that the project's files use and that
// Interop.XtremeDockingPane.cs does not hold: coclass interfaces, dispatch interfaces and enums.
// Types that another interop part declares are taken from there, not declared again: XTPImageState,
// XTPColorManagerColor, XTPCurrentSystemTheme, PropExchange and ImageManagerIcon from
// XtremeCommandBars, XTPTabColorStyle from XtremeSuiteControls, XTPToolTipIcon from QuaroNix.
// Members are reached by DispId through IDispatch; ids from 201 on are numbered here.
#pragma warning disable 1591


namespace XtremeDockingPane {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using XtremeCommandBars;
    
    
    public partial interface IPane {
        
        /// <summary>
        /// DispId 0 is the standard COM id of an object's default member, so a late-bound client
        /// that reads or assigns the pane object itself, with no member name, reaches Handle; both
        /// a getter and a setter are declared for it.
        /// </summary>
        [DispId(0)]
        int Handle {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Closed, Hidden and Floating declare only getters, so an assignment to any of them does
        /// not compile; through this interface the pane's state can only be read.
        /// </summary>
        [DispId(201)]
        bool Closed {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        [DispId(202)]
        bool Hidden {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        [DispId(203)]
        bool Floating {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        /// <summary>
        /// Id is read-only, while IconId below it can be both read and set; CreatePane and FindPane
        /// on _DDockingPane take an int Id of the same type.
        /// </summary>
        [DispId(204)]
        int Id {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        [DispId(205)]
        int IconId {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// Title crosses as a BSTR in both directions, as the MarshalAs on the getter's return
        /// value and on the setter's value show.
        /// </summary>
        [DispId(206)]
        string Title {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set;
        }
        
        /// <summary>
        /// Options is the PaneOptions flag set, so several options travel in one value, for example
        /// PaneNoCloseable | PaneNoFloatable, which is 0x1 | 0x4 = 0x5. Id 207 is reused by
        /// _DDockingPane.Options, which returns a DockingPaneOptions object instead; dispatch ids
        /// are looked up per interface, so the two do not clash.
        /// </summary>
        [DispId(207)]
        PaneOptions Options {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// MinTrackSize and MaxTrackSize have no setters and return a DockingPaneTrackSize
        /// interface pointer; on that path the writable members are the Width and Height of the
        /// returned object.
        /// </summary>
        [DispId(208)]
        DockingPaneTrackSize MinTrackSize {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(209)]
        DockingPaneTrackSize MaxTrackSize {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Id 210 is declared again on IPaneContainer.ParentContainer with the same PaneContainer
        /// type, so a caller can step from a pane to its container and from a container to its
        /// parent through one member name.
        /// </summary>
        [DispId(210)]
        PaneContainer ParentContainer {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
    }
    
    [Guid("C0DE1910-3E08-6CF1-5F6A-42CC13E34364")]
    [ComImport()]
    public partial interface Pane : IPane {
    }
    
    public partial interface IPaneContainer {
        
        /// <summary>
        /// Type is marshalled as an interface pointer (UnmanagedType.Interface), so the
        /// DockingPaneType it returns is a COM object reference, not an enum number.
        /// </summary>
        [DispId(211)]
        DockingPaneType Type {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// The window handle is a 32-bit int here, as are Handle on IPane and the hWnd arguments of
        /// AttachToWindow and SetMDIClient.
        /// </summary>
        [DispId(212)]
        int hWnd {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        [DispId(210)]
        PaneContainer ParentContainer {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Count uses id 213, the same id that IImageManagerIcons.Count uses; an id only has to be
        /// unique within one interface.
        /// </summary>
        [DispId(213)]
        int Count {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
    }
    
    [Guid("C0DE1910-63C0-D8B6-8CF0-8FACE6864E56")]
    [ComImport()]
    public partial interface PaneContainer : IPaneContainer {
    }
    
    public partial interface IDockingPaneTrackSize {
        
        /// <summary>
        /// Width and Height here and on DockingPaneTrackSizeClass carry the same ids, 214 and 215;
        /// a call through either type is dispatched by id, so changing an id on one side only would
        /// make the two reach different members.
        /// </summary>
        [DispId(214)]
        int Width {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(215)]
        int Height {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    public partial class DockingPaneTrackSizeClass {
        
        /// <summary>
        /// These virtual extern members have no managed body; InternalCall leaves the call to the
        /// runtime, which forwards it to the COM object behind the class.
        /// </summary>
        [DispId(214)]
        public virtual extern int Width {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(215)]
        public virtual extern int Height {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    [Guid("C0DE1910-2252-8D85-9FAB-A9C373A448CC")]
    [CoClass(typeof(DockingPaneTrackSizeClass))]
    [ComImport()]
    public partial interface DockingPaneTrackSize : IDockingPaneTrackSize {
    }
    
    public partial interface IDockingPanePaintManager {
        
        /// <summary>
        /// SplitterColor is passed as a raw unsigned 32-bit value; no colour type wraps or converts
        /// it on this side.
        /// </summary>
        [DispId(216)]
        uint SplitterColor {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(217)]
        bool HighlightActiveCaption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// CaptionFont has no setter; the stdole.StdFont it returns is an interface pointer, and
        /// its own properties, such as Name, Size and Bold, are the writable ones.
        /// </summary>
        [DispId(218)]
        stdole.StdFont CaptionFont {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(219)]
        bool DrawCaptionIcon {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(220)]
        bool DrawSingleTab {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(221)]
        bool ShowCaption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(222)]
        int SplitterSize {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// SplitterStyle is marshalled as an interface pointer in both directions, so the setter
        /// hands the component an object reference rather than a number.
        /// </summary>
        [DispId(223)]
        DockingPaneSplitterStyle SplitterStyle {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set;
        }
    }
    
    public partial class DockingPanePaintManagerClass {
        
        /// <summary>
        /// Each member of DockingPanePaintManagerClass repeats the DispId of the
        /// IDockingPanePaintManager member with the same name, 216 to 223; the two lists must be
        /// kept in step.
        /// </summary>
        [DispId(216)]
        public virtual extern uint SplitterColor {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(217)]
        public virtual extern bool HighlightActiveCaption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(218)]
        public virtual extern stdole.StdFont CaptionFont {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(219)]
        public virtual extern bool DrawCaptionIcon {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(220)]
        public virtual extern bool DrawSingleTab {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(221)]
        public virtual extern bool ShowCaption {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(222)]
        public virtual extern int SplitterSize {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(223)]
        public virtual extern DockingPaneSplitterStyle SplitterStyle {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set;
        }
    }
    
    [Guid("C0DE1910-A2D5-E504-878F-8A0103071670")]
    [CoClass(typeof(DockingPanePaintManagerClass))]
    [ComImport()]
    public partial interface DockingPanePaintManager : IDockingPanePaintManager {
    }
    
    public partial interface IDockingPaneOptions {
        
        /// <summary>
        /// DefaultPaneOptions takes the same PaneOptions flags as IPane.Options, as a plain enum
        /// value rather than an interface pointer, so values combine with | in the same way.
        /// </summary>
        [DispId(224)]
        PaneOptions DefaultPaneOptions {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(225)]
        bool HideClient {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(226)]
        bool AlphaDockingContext {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(227)]
        bool LunaColors {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(228)]
        bool ShowCaptionMaximizeButton {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(229)]
        bool ShowContentsWhileDragging {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(230)]
        bool ShowDockingContextStickers {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// StickerStyle holds one of the five DockingContextStickerStyle values, 0 through 4; a
        /// number outside that range still fits the enum type, but it has no name.
        /// </summary>
        [DispId(231)]
        DockingContextStickerStyle StickerStyle {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(232)]
        bool StickyFloatingFrames {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(233)]
        bool SyncActiveFloatingFrames {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(234)]
        bool ThemedFloatingFrames {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(235)]
        bool UseSplitterTracker {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    public partial class DockingPaneOptionsClass {
        
        /// <summary>
        /// The members of DockingPaneOptionsClass repeat ids 224 to 235 from IDockingPaneOptions
        /// one for one; an id changed on only one side would send the class call to another member.
        /// </summary>
        [DispId(224)]
        public virtual extern PaneOptions DefaultPaneOptions {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(225)]
        public virtual extern bool HideClient {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(226)]
        public virtual extern bool AlphaDockingContext {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(227)]
        public virtual extern bool LunaColors {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(228)]
        public virtual extern bool ShowCaptionMaximizeButton {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(229)]
        public virtual extern bool ShowContentsWhileDragging {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(230)]
        public virtual extern bool ShowDockingContextStickers {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(231)]
        public virtual extern DockingContextStickerStyle StickerStyle {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(232)]
        public virtual extern bool StickyFloatingFrames {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(233)]
        public virtual extern bool SyncActiveFloatingFrames {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(234)]
        public virtual extern bool ThemedFloatingFrames {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(235)]
        public virtual extern bool UseSplitterTracker {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    [Guid("C0DE1910-34E8-25E0-B492-8F9910F3FC85")]
    [CoClass(typeof(DockingPaneOptionsClass))]
    [ComImport()]
    public partial interface DockingPaneOptions : IDockingPaneOptions {
    }
    
    [Guid("C0DE1910-E9EB-8988-1F7B-338AB2A9ADA3")]
    [CoClass(typeof(DockingPaneLayoutClass))]
    [ComImport()]
    public partial interface DockingPaneLayout : IDockingPaneLayout {
    }
    
    public partial interface ITabPaintManager {
        
        /// <summary>
        /// BoldSelected, HotTracking and ShowIcons are plain booleans that can be read and set;
        /// TabPaintManager has no CoClass, so new TabPaintManager() does not compile, and the
        /// PanelPaintManager and TabPaintManager getters on _DDockingPane return one.
        /// </summary>
        [DispId(236)]
        bool BoldSelected {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(237)]
        bool HotTracking {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        [DispId(238)]
        bool ShowIcons {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
    }
    
    [Guid("C0DE1910-894C-A897-FC05-F227083639C8")]
    [ComImport()]
    public partial interface TabPaintManager : ITabPaintManager {
    }
    
    public partial interface IImageManagerIcons {
        
        /// <summary>
        /// Id 213 is shared with IPaneContainer.Count; each interface resolves it on its own.
        /// </summary>
        [DispId(213)]
        int Count {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
    }
    
    [Guid("C0DE1910-0881-B8B7-D7DE-98D0D8F70CB5")]
    [ComImport()]
    public partial interface ImageManagerIcons : IImageManagerIcons {
    }
    
    [Guid("C0DE1910-B35A-FDE5-4573-FCBD1965F2B4")]
    [CoClass(typeof(DockingPaneGlobalSettingsClass))]
    [ComImport()]
    public partial interface DockingPaneGlobalSettings : IDockingPaneGlobalSettings {
    }
    
    public partial interface IDockingPaneGlobalSettings {
        
        /// <summary>
        /// ResourceImages has only a getter and comes back as an interface pointer; its one
        /// declared member is LoadFromFile, id 240.
        /// </summary>
        [DispId(239)]
        ResourceImages ResourceImages {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
    }
    
    [Guid("C0DE1910-5D61-066A-E6BA-5917D934F96B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public partial class DockingPaneGlobalSettingsClass : IDockingPaneGlobalSettings, DockingPaneGlobalSettings {
        
        /// <summary>
        /// CreatePropExchange returns the PropExchange interface, marshalled as an interface
        /// pointer; its id, 107, lies below the range from 201 on that the other members here use.
        /// </summary>
        [DispId(107)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PropExchange CreatePropExchange();
        
        /// <summary>
        /// The class repeats id 239 from IDockingPaneGlobalSettings.ResourceImages, so a call
        /// through the class or through the interface reaches the same member.
        /// </summary>
        [DispId(239)]
        public virtual extern ResourceImages ResourceImages {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
    }
    
    [Guid("C0DE1910-82CC-BBB5-B155-19B75F26D356")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ResourceImages {
        
        /// <summary>
        /// LoadFromFile takes both file names as BSTRs and reports its outcome only through the
        /// returned bool.
        /// </summary>
        [DispId(240)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool LoadFromFile([In(), MarshalAs(UnmanagedType.BStr)] string DllFileName, [In(), MarshalAs(UnmanagedType.BStr)] string IniFileName);
    }
    
    [Guid("C0DE1910-7090-EF4B-56C3-75ED6733D641")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _DDockingPane : System.Collections.IEnumerable {
        
        /// <summary>
        /// Id -4 is the standard COM id for a new enumerator. EnumeratorToEnumVariantMarshaler
        /// turns the IEnumVARIANT that the component returns into a .NET IEnumerator, which is what
        /// lets a foreach run over a DockingPane. The new modifier hides IEnumerable.GetEnumerator
        /// behind this marshalled version, and FRestricted hides the member from late-bound script
        /// clients.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, " +
            "Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// ActivePane has only a getter and returns a Pane interface pointer.
        /// </summary>
        [DispId(241)]
        Pane ActivePane {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// Options reuses id 207 from IPane.Options but returns a DockingPaneOptions object and has
        /// no setter, so the docking options are changed through that object's own setters.
        /// </summary>
        [DispId(207)]
        DockingPaneOptions Options {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(242)]
        DockingPanePaintManager PaintManager {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(243)]
        TabPaintManager PanelPaintManager {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        [DispId(244)]
        TabPaintManager TabPaintManager {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        
        /// <summary>
        /// PanesCount is read-only; together with get_Panes it gives indexed access to the panes.
        /// </summary>
        [DispId(245)]
        int PanesCount {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
        }
        
        [DispId(246)]
        VisualTheme VisualTheme {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }
        
        /// <summary>
        /// get_Panes is a method that takes an Index argument, the form C# uses for an indexed COM
        /// property it cannot express as a property.
        /// </summary>
        [DispId(247)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Pane get_Panes([In()] int Index);
        
        [DispId(248)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AttachToWindow([In()] int hWnd);
        
        [DispId(249)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CloseAll();
        
        /// <summary>
        /// CreatePane takes an Id, a width cx, a height cy, a DockingDirection and a Neighbour
        /// passed as a VARIANT (UnmanagedType.Struct on object). The Optional attribute lets a C#
        /// caller leave Neighbour out, and the compiler then passes Type.Missing in its place.
        /// </summary>
        [DispId(250)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Pane CreatePane([In()] int Id, [In()] int cx, [In()] int cy, [In()] DockingDirection Direction, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Neighbour);
        
        [DispId(251)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DestroyAll();
        
        [DispId(252)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DestroyPane([In()] Pane Pane);
        
        /// <summary>
        /// DockPane has the same size, direction and optional Neighbour arguments as CreatePane,
        /// but takes an existing Pane in place of an Id.
        /// </summary>
        [DispId(253)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DockPane([In()] Pane Pane, [In()] int cx, [In()] int cy, [In()] DockingDirection Direction, [In(), Optional(), MarshalAs(UnmanagedType.Struct)] object Neighbour);
        
        /// <summary>
        /// Id 254 is used again by the AttachPane event on _DDockingPaneEvents, which has one
        /// argument instead of two; the two ids belong to different interfaces, so they do not
        /// clash.
        /// </summary>
        [DispId(254)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AttachPane([In()] Pane Pane, [In()] Pane Neighbour);
        
        [DispId(255)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableKeyboardNavigate([In()] DockingPaneKeyboardNavigate Options);
        
        [DispId(256)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Pane FindPane([In()] int Id);
        
        /// <summary>
        /// FloatPane takes four separate edge values, Left, Top, Right and Bottom, rather than a
        /// position and a size.
        /// </summary>
        [DispId(257)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void FloatPane([In()] Pane Pane, [In()] int Left, [In()] int Top, [In()] int Right, [In()] int Bottom);
        
        /// <summary>
        /// GetClientRect returns its four edges only through out parameters, so the caller must
        /// supply four int variables, and the call itself returns nothing.
        /// </summary>
        [DispId(258)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetClientRect(out int Left, out int Top, out int Right, out int Bottom);
        
        /// <summary>
        /// LoadStateFromString takes its state as a BSTR, and SaveStateToString returns its state
        /// as a BSTR.
        /// </summary>
        [DispId(259)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadStateFromString([In(), MarshalAs(UnmanagedType.BStr)] string State);
        
        [DispId(260)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SaveStateToString();
        
        [DispId(261)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void NormalizeSplitters();
        
        [DispId(262)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RecalcLayout();
        
        [DispId(263)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RedrawPanes();
        
        /// <summary>
        /// SetCommandBars takes its argument as a VARIANT object, so any object compiles as an
        /// argument; the component decides at run time what it accepts.
        /// </summary>
        [DispId(264)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetCommandBars([In(), MarshalAs(UnmanagedType.Struct)] object CommandBars);
        
        [DispId(265)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetMDIClient([In()] int hWnd);
        
        /// <summary>
        /// ShowPane takes Index as a VARIANT rather than an int, so the compiler accepts any value
        /// for it, and returns a Pane interface pointer.
        /// </summary>
        [DispId(266)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Pane ShowPane([In(), MarshalAs(UnmanagedType.Struct)] object Index);
        
        [DispId(267)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ApplyTheme();
        
        /// <summary>
        /// SelectPanes takes all the pane ids in one int array rather than one call per id.
        /// </summary>
        [DispId(268)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SelectPanes([In()] int[] Ids);
    }
    
    [Guid("C0DE1910-7090-EF4B-56C3-75ED6733D641")]
    [ComImport()]
    public partial interface DockingPane : _DDockingPane {
    }
    
    [Guid("C0DE1910-63CC-2DF1-587B-AE317F3EF725")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _DDockingPaneEvents {
        
        /// <summary>
        /// Action receives cancel by reference, so the value a handler leaves in it is the one
        /// marshalled back to the component when the handler returns.
        /// </summary>
        [DispId(269)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Action([In()] DockingPaneAction action, [In()] Pane pane, [In()] PaneContainer container, ref bool cancel);
        
        [DispId(254)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AttachPane([In()] Pane item);
        
        /// <summary>
        /// PanePopupMenu passes the x and y coordinates, and handled goes back to the component by
        /// reference, in the same way as cancel in Action.
        /// </summary>
        [DispId(270)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PanePopupMenu([In()] Pane pane, [In()] int x, [In()] int y, ref bool handled);
        
        /// <summary>
        /// Resize is raised with no arguments, so a handler that needs sizes has to read them
        /// itself, for example through GetClientRect.
        /// </summary>
        [DispId(271)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Resize();
    }
    
    /// <summary>
    /// The four xtpPaneDock names are aliases of the four Dock names with the same values 0 to 3,
    /// so either spelling compares equal; where two names share one value, Enum.ToString may return
    /// either of them.
    /// </summary>
    [Guid("C0DE1910-B2D6-9BD2-6172-9C874B664A6E")]
    public enum DockingDirection {
        
        // Fields
        
        DockLeftOf = 0,
        
        DockRightOf = 1,
        
        DockTopOf = 2,
        
        DockBottomOf = 3,
        
        /// <summary>
        /// Each alias is defined by referring to its Dock counterpart, so the two names cannot
        /// drift apart in value.
        /// </summary>
        xtpPaneDockLeft = DockLeftOf,
        
        xtpPaneDockRight = DockRightOf,
        
        xtpPaneDockTop = DockTopOf,
        
        xtpPaneDockBottom = DockBottomOf,
    }
    
    /// <summary>
    /// PaneOptions is a Flags enum with one bit per option, 0x1 to 0x40. No member has the value 0,
    /// so a value with no options set prints as "0" from ToString.
    /// </summary>
    [Guid("C0DE1910-C473-E2F3-DF08-D1B462F0DE1D")]
    [Flags()]
    public enum PaneOptions {
        
        // Fields
        
        PaneNoCloseable = 0x1,
        
        PaneNoHideable = 0x2,
        
        PaneNoFloatable = 0x4,
        
        PaneNoCaption = 0x8,
        
        PaneNoDockable = 0x10,
        
        /// <summary>
        /// PaneHasMenuButton and PaneNoFloatableByTabDoubleClick have no xtpPane alias; combined
        /// with the other bits they work the same way, for example PaneNoCaption |
        /// PaneHasMenuButton = 0x8 | 0x20 = 0x28.
        /// </summary>
        PaneHasMenuButton = 0x20,
        
        PaneNoFloatableByTabDoubleClick = 0x40,
        
        xtpPaneNoCloseable = PaneNoCloseable,
        
        xtpPaneNoHideable = PaneNoHideable,
        
        xtpPaneNoFloatable = PaneNoFloatable,
        
        xtpPaneNoCaption = PaneNoCaption,
        
        xtpPaneNoDockable = PaneNoDockable,
        
        /// <summary>
        /// NoCloseable is a third name for 0x1, equal to PaneNoCloseable and xtpPaneNoCloseable, so
        /// a test for any one of them also matches the others.
        /// </summary>
        NoCloseable = PaneNoCloseable,
    }
    
    /// <summary>
    /// Values 0 to 5 have plain names, and xtpPaneThemeOffice2007 repeats one of them, 2; values 6
    /// and 7 exist only under their xtpPane names.
    /// </summary>
    [Guid("C0DE1910-4D57-9F43-434A-35AA8BB06EF0")]
    public enum VisualTheme {
        
        // Fields
        
        ThemeDefault = 0,
        
        Office2003 = 1,
        
        Office2007 = 2,
        
        Office2010 = 3,
        
        ExplorerIDE = 4,
        
        Ribbon = 5,
        
        xtpPaneThemeOffice2007 = Office2007,
        
        xtpPaneThemeOffice2016 = 6,
        
        xtpPaneThemeVisualStudio2010 = 7,
    }
    
    /// <summary>
    /// DockingPaneAction names only 0, PaneActionActivated; any other number that the Action event
    /// passes still arrives as a DockingPaneAction, so a switch over it needs a default branch.
    /// </summary>
    [Guid("C0DE1910-8B01-81DE-6972-98A76D28ECAC")]
    public enum DockingPaneAction {
        
        // Fields
        
        PaneActionActivated = 0,
    }
    
    /// <summary>
    /// The five sticker styles run from 0 to 4 with no gaps.
    /// </summary>
    [Guid("C0DE1910-49AF-121C-8B87-2AD6EB717247")]
    public enum DockingContextStickerStyle {
        
        // Fields
        
        xtpPaneStickerStyle1 = 0,
        
        xtpPaneStickerStyle2 = 1,
        
        xtpPaneStickerStyle3 = 2,
        
        xtpPaneStickerStyle4 = 3,
        
        xtpPaneStickerStyle5 = 4,
    }
    
    /// <summary>
    /// DockingPaneKeyboardNavigate names only 1, Local, which EnableKeyboardNavigate takes;
    /// default(DockingPaneKeyboardNavigate) is 0, which has no name.
    /// </summary>
    [Guid("C0DE1910-7729-CF3B-2D84-0A8F2BD1535D")]
    public enum DockingPaneKeyboardNavigate {
        
        // Fields
        
        Local = 1,
    }
    
    /// <summary>
    /// enumODUP declares no members, so every value of it, including its default 0, is an unnamed
    /// number.
    /// </summary>
    [Guid("C0DE1910-F6BB-C0A8-D77A-B8BE701201DC")]
    public enum enumODUP {
        
        // Fields
    }
}
