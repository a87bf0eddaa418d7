/*
 * Declares managed bindings for three native COM classes (a tab toolbar, a tab workspace and a
 * tooltip context) and the integer enums passed to and from them. Every method is an extern
 * InternalCall with no managed body, so each call is routed by the runtime to the native object,
 * and the DispId on each method selects the member on the native side. The toolbar and workspace
 * classes list an event source interface and implement IEnumerable, so managed code can subscribe
 * to native events and use foreach over them. The enums are plain int values sent across the
 * boundary unchanged, so each member's number, not its name or position, is what the native side
 * sees. Warning 1591 (missing XML documentation on public members) is suppressed here and restored
 * at the end.
 */
#pragma warning disable 1591

namespace XtremeCommandBars
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    using QuaroNix;
    
    
    /// <summary>
    /// TabToolBarClass
    /// </summary>
    [Guid("C0DE1910-37BA-4711-934F-C9612B6E00E5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("XtremeCommandBars.ITabToolBarEvents\0\0")]
    [ComImport()]
    public class TabToolBarClass : ITabToolBar, TabToolBar, ITabToolBarEvents_Event, System.Collections.IEnumerable
    {
        
        // Methods            
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void EnableDocking([In()] XTPToolBarFlags dwFlags);
        
        /// <summary>
        /// Takes and returns nothing; whatever Delete does happens on the native side, and the
        /// managed wrapper object still exists after the call.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Delete();
        
        /// <summary>
        /// All four edges come back through out parameters, each of which the C# compiler requires
        /// the callee to assign; sizes are differences of them, for example Left 10 and Right 110
        /// give a width of 100.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void GetWindowRect([Out()] out System.Int32 Left, [Out()] out System.Int32 Top, [Out()] out System.Int32 Right, [Out()] out System.Int32 Bottom);
        
        /// <summary>
        /// Width and height go in as one call but come back through two separate getters,
        /// GetIconWidth and GetIconHeight below.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetIconSize([In()] System.Int32 cx, [In()] System.Int32 cy);
        
        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern System.Int32 GetIconWidth();
        
        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern System.Int32 GetIconHeight();
        
        /// <summary>
        /// All four arguments are optional objects marshalled as VARIANTs, so any of them can be
        /// left out; an argument omitted in C# is passed as Type.Missing, which COM sees as a
        /// parameter that was not supplied.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CommandBarControl FindControl([In(), Optional()] [MarshalAs(UnmanagedType.Struct)] object Type, [In(), Optional()] [MarshalAs(UnmanagedType.Struct)] object Id, [In(), Optional()] [MarshalAs(UnmanagedType.Struct)] object Visible, [In(), Optional()] [MarshalAs(UnmanagedType.Struct)] object Recursive);
        
        /// <summary>
        /// The order here is Add then Remove, the reverse of ModifyStyle below; swapping the
        /// arguments by habit adds the bits meant for removal and removes those meant to be added.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetFlags([In()] XTPMenuBarFlags Add, [In()] XTPMenuBarFlags Remove);
        
        /// <summary>
        /// Remove comes first and Add second, so ModifyStyle(0, x) only adds x and ModifyStyle(x,
        /// 0) only removes it.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ModifyStyle([In()] XTPCommandBarStyle Remove, [In()] XTPCommandBarStyle Add);
        
        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void RedrawBar();
        
        [DispId(32)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void RecalcLayout();
        
        [DispId(35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        
        /// <summary>
        /// The category name crosses as a BSTR and the new item comes back as a COM interface; the
        /// position used here is a plain int, the same form RemoveCategory takes.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TabControlItem InsertCategory(int Index, [MarshalAs(UnmanagedType.BStr)] string Category);
        
        /// <summary>
        /// DispId -4 is the COM enumerator slot, and the custom marshaler wraps the native
        /// enumerator as a System.Collections.IEnumerator, which is what lets foreach run over this
        /// class through IEnumerable; FRestricted hides the member from type browsers but not from
        /// this binding.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Removal is by position only, not by the TabControlItem that InsertCategory returned, so
        /// a caller holding only the item must know its current index.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void RemoveCategory(int Index);
        
        [DispId(105)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void UpdateTabs();
    }
    
    
    /// <summary>
    /// TabWorkspaceClass
    /// </summary>
    [Guid("C0DE1910-C1B2-4583-B022-37367FE0CF90")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("XtremeCommandBars.ITabWorkspaceEvents\0\0")]
    [ComImport()]
    public partial class TabWorkspaceClass : ITabWorkspace, TabWorkspace, ITabWorkspaceEvents_Event, System.Collections.IEnumerable
    {
        
        // Methods            
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void EnableGroups();
        
        /// <summary>
        /// Takes no arguments; it is a separate call from EnableGroups above, and this binding
        /// enforces no order between them.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound COM callers can index the
        /// workspace directly; early-bound C# callers must call Item(index) by name.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TabControlItem Item(int Index);
        
        /// <summary>
        /// Same enumerator binding as on the tab toolbar: DispId -4 plus the custom marshaler turns
        /// the native enumerator into an IEnumerator for foreach.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Coordinates cross as two plain ints; like Item and FindItem, the result is a
        /// TabControlItem interface.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TabControlItem HitTest(int x, int y);
        
        /// <summary>
        /// Takes the same XTPWorkspaceCommand value as IsWorkspaceCommandEnabled, so a command can
        /// be tested and then run with one variable.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void DoWorkspaceCommand([In()] XTPWorkspaceCommand Id);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsWorkspaceCommandEnabled([In()] XTPWorkspaceCommand Id);
        
        /// <summary>
        /// The window handle is declared as a 32-bit int; a managed IntPtr handle must be narrowed
        /// first, and IntPtr.ToInt32 throws OverflowException on a 64-bit process when the value
        /// does not fit.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TabControlItem FindItem([ComAliasName("stdole.OLE_HANDLE")] [In()] int hWnd);
        
        /// <summary>
        /// The group comes back as an int, the same type MoveToGroup takes as its target group.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int FindGroup([MarshalAs(UnmanagedType.Interface)] [In()] TabControlItem pItem);
        
        /// <summary>
        /// The bool picks between two split directions; there is no group index argument, unlike
        /// MoveToGroup.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CreateGroup([MarshalAs(UnmanagedType.Interface)] [In()] TabControlItem Item, bool Horiz);
        
        /// <summary>
        /// The target group is an int, so a value read from FindGroup can be passed straight
        /// through.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void MoveToGroup([MarshalAs(UnmanagedType.Interface)] [In()] TabControlItem Item, int Group);
        
        /// <summary>
        /// Command is a plain Int32 rather than an XTPWorkspaceCommand, so any integer is accepted
        /// with no enum conversion.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowNewWindowTab(bool Show, System.Int32 Command);
    }

    /// <summary>
    /// ToolTipContextClass
    /// </summary>
    [Guid("C0DE1910-8C00-4F05-AF87-9F05BCB55475")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public partial class ToolTipContextClass : IToolTipContext, ToolTipContext
    {
        
        // Methods            
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowTitleAndDescription(bool ShowTitleAndDescription, XTPToolTipIcon IconTitle);
        
        /// <summary>
        /// Returns a bool, letting callers query support before choosing a balloon look.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool IsBalloonStyleSupported();
        
        /// <summary>
        /// The four margins follow the same Left, Top, Right, Bottom order as GetWindowRect's out
        /// parameters.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetMargin(int Left, int Top, int Right, int Bottom);
        
        /// <summary>
        /// The bool and the int travel together in one call, so both must be supplied even when
        /// only one changes.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowImage(bool ShowImage, int ImageBase);
    }

    /// <summary>
    /// Each enum member below crosses to native code as its int value, so renumbering a member
    /// changes its meaning there even if every managed caller still compiles; the Guid ties the
    /// enum to its type library entry.
    /// </summary>
    [Guid("C0DE1910-1D2C-44CA-8C48-6C28BFBCC32C")]
    public enum TextImageRelationStyle
    {
        
        // Fields
        
        xtpOverlay = 0,
        
        xtpImageAboveText = 1,
        
        xtpTextAboveImage = 2,
        
        xtpImageBeforeText = 3,
        
        xtpTextBeforeImage = 4,
    }

    /// <summary>
    /// Zero is xtpAnimateWindowsDefault, not xtpAnimateNone (5), so an uninitialized field or
    /// default(XTPAnimationType) requests the default animation rather than none.
    /// </summary>
    [Guid("C0DE1910-7080-4CEF-A435-2A54421BD592")]
    public enum XTPAnimationType
    {
        
        // Fields
        
        xtpAnimateWindowsDefault = 0,
        
        xtpAnimateRandom = 1,
        
        xtpAnimateUnfold = 2,
        
        xtpAnimateSlide = 3,
        
        xtpAnimateFade = 4,
        
        xtpAnimateNone = 5,
    }

    [Guid("C0DE1910-9B81-4BD7-A10A-78835F63F82E")]
    public enum XTPBackImage
    {
        
        // Fields
        
        XTPNone = 0,
        
        /// <summary>
        /// Each member is the previous one plus one, starting from XTPNone = 0, so XTPUnderWater
        /// works out to 14; inserting a member mid-chain shifts every later value by one.
        /// </summary>
        XTPCalligraphy = XTPNone + 1,
        
        XTPCirclesAndStripes = XTPCalligraphy + 1,
        
        XTPCircuit = XTPCirclesAndStripes + 1,
        
        XTPClouds = XTPCircuit + 1,
        
        XTPDoodleCircles = XTPClouds + 1,
        
        XTPDoodleDiamonds = XTPDoodleCircles + 1,
        
        XTPGeometry = XTPDoodleDiamonds + 1,
        
        XTPLunchBox = XTPGeometry + 1,
        
        XTPSchoolSupplies = XTPLunchBox + 1,
        
        XTPSpring = XTPSchoolSupplies + 1,
        
        XTPStars = XTPSpring + 1,
        
        XTPStraws = XTPStars + 1,
        
        XTPTreeRings = XTPStraws + 1,
        
        XTPUnderWater = XTPTreeRings + 1,
    }

    /// <summary>
    /// xtpAppearanceOffice2013 and xtpAppearanceOffice2016 share 12, so they cannot both be case
    /// labels in one switch, and ToString on 12 yields only one of the two names.
    /// </summary>
    [Guid("C0DE1910-4AD6-55E6-AC91-854969926E70")]
    public enum XTPBackstageButtonControlAppearanceStyle
    {
        
        // Fields
        
        xtpAppearanceStandard = 0,
        
        xtpAppearanceFlat = 1,
        
        xtpAppearanceUltraFlat = 2,
        
        xtpAppearanceOffice2000 = 3,
        
        xtpAppearanceOfficeXP = 4,
        
        xtpAppearanceOffice2003 = 5,
        
        xtpAppearanceOffice2007 = 6,
        
        xtpAppearanceResource = 7,
        
        xtpAppearanceNativeWinXP = 8,
        
        xtpAppearanceVisualStudio2005 = 9,
        
        xtpAppearanceVisualStudio2008 = 10,
        
        xtpAppearanceVisualStudio2010 = 11,
        
        xtpAppearanceOffice2013 = 12,
        
        /// <summary>
        /// Alias of the member above with the same value 12; later members continue from 13.
        /// </summary>
        xtpAppearanceOffice2016 = 12,
        
        xtpAppearanceVisualStudio2012 = 13,
        
        xtpAppearanceVisualStudio2012Light = 14,
        
        xtpAppearanceVisualStudio2012Dark = 15,
        
        xtpAppearanceVisualStudio2015 = 16,
    }

    /// <summary>
    /// The lowest member is 6, so the default value 0 has no name here; the same-named resource
    /// style is 6 in this enum but 7 in the button appearance enum, so casting between the two
    /// changes the style.
    /// </summary>
    [Guid("C0DE1910-5DA5-44E6-BB90-854969926E69")]
    public enum XTPBackstageSeparatorControlAppearanceStyle
    {
        
        // Fields
        
        xtpSeparatorAppearanceResource = 6,
        
        xtpSeparatorAppearanceOffice2013 = 12,
        
        /// <summary>
        /// Shares 12 with the member above, so the two names are interchangeable in value.
        /// </summary>
        xtpSeparatorAppearanceOffice2016 = 12,
        
        xtpSeparatorAppearanceVisualStudio2015 = 16,
    }

    [Guid("C0DE1910-DA87-4DA7-A689-BC275ADC24DA")]
    public enum XTPBarPosition
    {
        
        // Fields
        
        xtpBarTop = 0,
        
        xtpBarBottom = 1,
        
        xtpBarLeft = 2,
        
        xtpBarRight = 3,
        
        xtpBarFloating = 4,
        
        xtpBarPopup = 5,
        
        xtpBarListBox = 6,
        
        /// <summary>
        /// No member is 7; the gallery popup position jumps from 6 to 8.
        /// </summary>
        xtpBarComboBoxGalleryPopup = 8,
    }

    [Guid("C0DE1910-64C7-4904-B4EC-A93EE72964EE")]
    public enum XTPBarTextOrientation
    {
        
        // Fields
        
        xtpBarTextAuto = 0,
        
        xtpBarTextVertical = 1,
        
        xtpBarTextHorizontal = 2,
    }

    [Guid("C0DE1910-60B9-472F-8ED0-50225CDF88BB")]
    public enum XTPBarType
    {
        
        // Fields
        
        xtpBarTypeMenuBar = 0,
        
        xtpBarTypeNormal = 1,
        
        xtpBarTypePopup = 2,
        
        xtpBarTypeRibbon = 3,
    }

    [Guid("C0DE1910-C465-4EF4-8A30-328AD88EBE46")]
    public enum XTPButtonStyle
    {
        
        // Fields
        
        xtpButtonAutomatic = 0,
        
        xtpButtonCaption = 1,
        
        xtpButtonIcon = 2,
        
        xtpButtonIconAndCaption = 3,
        
        xtpButtonIconAndCaptionBelow = 4,
        
        xtpButtonCaptionAndDescription = 5,
        
        /// <summary>
        /// Alias of xtpButtonIconAndCaptionBelow, both 4, so a switch can list only one of them.
        /// </summary>
        xtpButtonCaptionBelow = xtpButtonIconAndCaptionBelow,
    }

    /// <summary>
    /// The STDCOLOR members run from 1 to 28 with no 25, and the XPCOLOR members from 30 to 57 with
    /// no 29 or 53.
    /// </summary>
    [Guid("C0DE1910-0E11-4AE3-AD8D-AD6D22403E31")]
    public enum XTPColorManagerColor
    {
        
        // Fields
        
        STDCOLOR_BACKGROUND = 1,
        
        STDCOLOR_ACTIVECAPTION = 2,
        
        STDCOLOR_INACTIVECAPTION = 3,
        
        STDCOLOR_MENU = 4,
        
        STDCOLOR_WINDOW = 5,
        
        STDCOLOR_WINDOWFRAME = 6,
        
        STDCOLOR_MENUTEXT = 7,
        
        STDCOLOR_WINDOWTEXT = 8,
        
        STDCOLOR_CAPTIONTEXT = 9,
        
        STDCOLOR_ACTIVEBORDER = 10,
        
        STDCOLOR_INACTIVEBORDER = 11,
        
        STDCOLOR_APPWORKSPACE = 12,
        
        STDCOLOR_HIGHLIGHT = 13,
        
        STDCOLOR_HIGHLIGHTTEXT = 14,
        
        STDCOLOR_BTNFACE = 15,
        
        STDCOLOR_BTNSHADOW = 16,
        
        STDCOLOR_GRAYTEXT = 17,
        
        STDCOLOR_BTNTEXT = 18,
        
        STDCOLOR_INACTIVECAPTIONTEXT = 19,
        
        STDCOLOR_BTNHIGHLIGHT = 20,
        
        STDCOLOR_3DDKSHADOW = 21,
        
        STDCOLOR_3DLIGHT = 22,
        
        STDCOLOR_INFOTEXT = 23,
        
        STDCOLOR_INFOBK = 24,
        
        STDCOLOR_HOTLIGHT = 26,
        
        STDCOLOR_GRADIENTACTIVECAPTION = 27,
        
        STDCOLOR_GRADIENTINACTIVECAPTION = 28,
        
        XPCOLOR_TOOLBAR_FACE = 30,
        
        XPCOLOR_HIGHLIGHT = 31,
        
        XPCOLOR_HIGHLIGHT_BORDER = 32,
        
        XPCOLOR_HIGHLIGHT_PUSHED = 33,
        
        /// <summary>
        /// Declared out of numeric order: 36 and 37 come before 34 and 35, so the listing is not
        /// sorted by value.
        /// </summary>
        XPCOLOR_HIGHLIGHT_CHECKED = 36,
        
        XPCOLOR_HIGHLIGHT_CHECKED_BORDER = 37,
        
        XPCOLOR_ICONSHADDOW = 34,
        
        XPCOLOR_GRAYTEXT = 35,
        
        XPCOLOR_TOOLBAR_GRIPPER = 38,
        
        XPCOLOR_SEPARATOR = 39,
        
        XPCOLOR_DISABLED = 40,
        
        XPCOLOR_MENUBAR_FACE = 41,
        
        XPCOLOR_MENUBAR_EXPANDED = 42,
        
        XPCOLOR_MENUBAR_BORDER = 43,
        
        XPCOLOR_MENUBAR_TEXT = 44,
        
        XPCOLOR_HIGHLIGHT_TEXT = 45,
        
        XPCOLOR_TOOLBAR_TEXT = 46,
        
        XPCOLOR_PUSHED_TEXT = 47,
        
        XPCOLOR_TAB_INACTIVE_BACK = 48,
        
        XPCOLOR_TAB_INACTIVE_TEXT = 49,
        
        XPCOLOR_HIGHLIGHT_PUSHED_BORDER = 50,
        
        XPCOLOR_3DFACE = 51,
        
        XPCOLOR_3DSHADOW = 52,
        
        XPCOLOR_FRAME = 54,
        
        XPCOLOR_SPLITTER_FACE = 55,
        
        XPCOLOR_LABEL = 56,
        
        XPCOLOR_STATICFRAME = 57,
    }

    [Guid("C0DE1910-F635-46F2-8DDF-8A57EDB13A95")]
    public enum XTPComboStyle
    {
        
        // Fields
        
        xtpComboNormal = 0,
        
        xtpComboLabel = 1,
    }

    /// <summary>
    /// The first three members are small alignment values, while 16, 32, 64 and 0x2000 are single
    /// bits above them, so a style such as xtpEditStyleRight | xtpEditStylePassword is 2 | 32 = 34
    /// and keeps both parts.
    /// </summary>
    [Guid("C0DE1910-61F1-4EA0-BB7E-60C0AC4A9BCC")]
    public enum XTPCommandBarEditStyle
    {
        
        // Fields
        
        xtpEditStyleLeft = 0,
        
        xtpEditStyleCenter = 1,
        
        xtpEditStyleRight = 2,
        
        xtpEditStyleLowerCase = 16,
        
        xtpEditStylePassword = 32,
        
        xtpEditDropList = 64,
        
        xtpEditNumber = 0x2000,
        
        /// <summary>
        /// Alias of xtpEditNumber, both 0x2000.
        /// </summary>
        xtpComboNumber = xtpEditNumber,
    }

    [Guid("C0DE1910-98A5-4403-98ED-1A224CBEAF22")]
    public enum XTPCommandBarStyle
    {
        
        // Fields
        
        XTP_CBRS_GRIPPER = 0x400000,
        
        xtpButtonHasMenuArrow = 0x800000,
        
        xtpCommandBarNoCloseAlways = 0x1000000,
    }

    [Guid("C0DE1910-9F1F-4BA8-8943-8AC219C9E80F")]
    public enum XTPCommandBarsSpecialCommands
    {
        /// <summary>
        /// Declared out of numeric order: XTP_ID_FILE_MRU (0x88BB) follows XTP_ID_WORKSPACE_ACTIONS
        /// (0x88BA) in value but is listed after XTP_ID_TOOLBARLIST.
        /// </summary>
        XTP_ID_RIBBONCONTROLTAB = 0x2584,
        XTP_ID_RIBBONCUSTOMIZE = 0x2587,
        XTP_ID_CUSTOMIZE_ADDORREMOVE = 0x23A2,
        XTP_ID_CUSTOMIZE_RESET = 0x23A3,
        XTP_ID_TOOLBAR_EXPAND = 0x23BC,
        XTP_ID_TOOLBAR_HIDE = 0x23BD,
        XTP_ID_WORKSPACE_CANCEL = 0x23C7,
        XTP_ID_WINDOWLIST = 0x88B8,
        XTP_ID_CUSTOMIZE = 0x88B9,
        XTP_ID_WORKSPACE_ACTIONS = 0x88BA,
        XTP_ID_TOOLBARLIST = 0xE800,
        XTP_ID_FILE_MRU = 0x88BB,
    }

    /// <summary>
    /// Unlike the other enums here, this one carries no Guid attribute.
    /// </summary>
    public enum XTPControlCustomVerticalOptions
    {
        
        // Fields
        
        xtpVerticalHide = 0,
        
        xtpVerticalShow = 1,
        
        xtpVerticalButton = 2,
    }

    [Guid("C0DE1910-7C30-460F-9E06-929147FF52BD")]
    public enum XTPControlFlags
    {
        
        // Fields
        
        xtpFlagRightAlign = 0x1,
        
        xtpFlagSkipFocus = 0x2,
        
        xtpFlagLeftPopup = 0x4,
        
        xtpFlagManualUpdate = 0x8,
        
        xtpFlagNoMovable = 0x10,
        
        xtpFlagControlStretched = 0x20,
        
        xtpFlagShowPopupBarTip = 0x40,
        
        xtpFlagWrapRow = 0x80,
        
        xtpFlagRibbonTabBackground = 0x100,
    }

    [Guid("C0DE1910-23E1-438A-A69D-39188D72E447")]
    public enum XTPControlHideFlags
    {
        
        // Fields
        
        xtpNoHide = 0,
        
        xtpHideGeneric = 0x1,
        
        xtpHideWrap = 0x2,
        
        xtpHideDockingPosition = 0x4,
        
        xtpHideScroll = 0x8,
        
        xtpHideCustomize = 0x10,
        
        xtpHideExpand = 0x20,
        
        xtpHideDocTemplate = 0x40,
        
        xtpHideRibbonTab = 0x80,
    }

    [Guid("C0DE1910-B517-400F-AFE9-930DAD63776A")]
    public enum XTPControlNotify
    {
        
        // Fields
        
        XTP_EN_SPINUP = 0x1008,
        
        XTP_EN_SPINDOWN = 0x1009,
        
        XTP_EN_BUDDYBUTTONCLICK = 0x100A,
        
        XTP_GN_PREVIEWSTART = 0x1010,
        
        XTP_GN_PREVIEWCANCEL = 0x1011,
        
        XTP_GN_PREVIEWAPPLY = 0x1012,
        
        XTP_GN_PREVIEWCHANGE = 0x1013,
        
        XTP_GN_STARTDRAG = 0x1014,
        
        XTP_GN_SELCHANGE = 0x1015,
        
        XTP_EN_CHANGE = 0x300,
        
        XTP_EN_SETFOCUS = 0x100,
        
        XTP_EN_KILLFOCUS = 0x200,
        
        XTP_CBN_EDITCHANGE = 5,
        
        XTP_CBN_SETFOCUS = 3,
        
        XTP_CBN_KILLFOCUS = 4,
        
        XTP_CBN_CLOSEUP = 8,
        
        XTP_CBN_DROPDOWN = 7,
        
        XTP_BS_TABCHANGED = 0x1100,
        
        /// <summary>
        /// The only CBN_ member here that is not an alias: it has value 1, which no other member
        /// uses.
        /// </summary>
        CBN_SELCHANGE = 1,
        
        CBN_SETFOCUS = XTP_CBN_SETFOCUS,
        
        CBN_KILLFOCUS = XTP_CBN_KILLFOCUS,
        
        CBN_EDIT_CHANGE = XTP_CBN_EDITCHANGE,
        
        CBN_EDIT_SETFOCUS = XTP_EN_SETFOCUS,
        
        CBN_EDIT_KILLFOCUS = XTP_EN_KILLFOCUS,
        
        CBN_SPINUP = XTP_EN_SPINUP,
        
        CBN_SPINDOWN = XTP_EN_SPINDOWN,
        
        CBN_BUDDYDOWN = XTP_EN_BUDDYBUTTONCLICK,
        
        /// <summary>
        /// Alias of XTP_EN_CHANGE, both 0x300.
        /// </summary>
        xtpEditChanged = XTP_EN_CHANGE,
    }

    [Guid("C0DE1910-A3F1-440B-A8BB-4235F3DE131A")]
    public enum XTPControlType
    {
        
        // Fields
        
        xtpControlError = 0,
        
        xtpControlButton = 1,
        
        xtpControlPopup = 2,
        
        xtpControlButtonPopup = 3,
        
        xtpControlSplitButtonPopup = 4,
        
        xtpControlComboBox = 5,
        
        xtpControlEdit = 6,
        
        xtpControlCustom = 7,
        
        xtpControlLabel = 8,
        
        xtpControlCheckBox = 9,
        
        xtpControlGallery = 10,
        
        xtpControlRadioButton = 11,
        
        /// <summary>
        /// Alias of xtpControlButton, both 1.
        /// </summary>
        Button = xtpControlButton,
    }

    [Guid("C0DE1910-F093-478A-A745-0BE78B9CF98E")]
    public enum XTPCurrentSystemTheme
    {
        
        // Fields
        
        xtpSystemThemeUnknown = 0,
        
        xtpSystemThemeBlue = 1,
        
        xtpSystemThemeOlive = 2,
        
        xtpSystemThemeSilver = 3,
        
        xtpSystemThemeRoyale = 4,
        
        xtpSystemThemeAero = 5,
        
        xtpSystemThemeAuto = 6,
    }

    [Guid("C0DE1910-1672-4631-91EF-D74C059264DB")]
    public enum XTPFrameShadowManagerFlags
    {
        
        // Fields
        
        xtpFrameShadowsDisabled = 0x1,
        
        xtpFrameShadowsInvisible = 0x2,
        
        xtpFrameShadowsNotResizeable = 0x4,
        
        xtpFrameShadowsDisabledInTSS = 0x8,
        
        xtpFrameShadowsInvisibleInTSS = 0x10,
    }

    [Guid("C0DE1910-FE83-44AB-A438-7A09F20D2304")]
    public enum XTPGalleryResizable
    {
        
        // Fields
        
        xtpAllowResizeWidth = 0x1,
        
        xtpAllowResizeHeight = 0x2,
    }

    [Guid("C0DE1910-5DA5-48E6-AA90-433DF9926E69")]
    public enum XTPImageState
    {
        
        // Fields
        
        xtpImageNormal = 0,
        
        xtpImageDisabled = 1,
        
        xtpImageHot = 2,
        
        xtpImageChecked = 3,
        
        xtpImagePressed = 4,
    }

    [Guid("C0DE1910-2D28-4189-9FA9-7B61DF099598")]
    public enum XTPKeyboardCuesShow
    {
        
        // Fields
        
        xtpKeyboardCuesShowAlways = 0,
        
        xtpKeyboardCuesShowNever = 1,
        
        xtpKeyboardCuesShowWindowsDefault = 2,
    }

    [Guid("C0DE1910-8211-43CB-8B2F-A96657053FCC")]
    public enum XTPKeyboardCuesUse
    {
        
        // Fields
        
        xtpKeyboardCuesUseMenuOnly = 0,
        
        xtpKeyboardCuesUseAll = 1,
        
        xtpKeyboardCuesUseNone = 2,
        
        xtpKeyboardCuesUseAmpersandOnly = 4,
    }

    [Guid("C0DE1910-BC37-450F-90C8-7168C5216B2D")]
    public enum XTPMarkupSmoothingMode
    {
        
        // Fields
        
        xtpMarkupSmoothingDefault = 0,
        
        xtpMarkupSmoothingNone = 1,
        
        xtpMarkupSmoothingHighSpeed = 2,
        
        xtpMarkupSmoothingHighQuality = 3,
        
        xtpMarkupSmoothingAntiAlias = 4,
    }

    [Guid("C0DE1910-2145-4DBA-9B5C-E70443F5B5BD")]
    public enum XTPMenuBarFlags
    {
        
        // Fields
        
        xtpFlagHideMinimizeBox = 0x100,
        
        xtpFlagHideMaximizeBox = 0x200,
        
        xtpFlagHideClose = 0x1000,
        
        /// <summary>
        /// Equals 0x100 | 0x200 | 0x1000, so it sets the minimize, maximize and close flags in one
        /// value.
        /// </summary>
        xtpFlagHideMDIButtons = 0x1300,
        
        xtpFlagAddMDISysPopup = 0x2000,
    }

    [Guid("C0DE1910-0C2F-42A5-9E16-C9E042B6E005")]
    public enum XTPPrintOrientation
    {
        
        // Fields
        
        xtpOrientationPortrait = 1,
        
        xtpOrientationLandscape = 2,
    }

    [Guid("C0DE1910-E030-4CD7-A5CC-813DAC29C611")]
    public enum XTPRibbonBackstageStyle
    {
        
        // Fields
        
        xtpRibbonBackstageOffice2010Style = 0,
        
        /// <summary>
        /// xtpRibbonBackstageOffice2013Style and the member below share 1, so they cannot both be
        /// case labels in one switch.
        /// </summary>
        xtpRibbonBackstageOffice2013Style = 1,
        
        xtpRibbonBackstageOffice2016Style = 1,
    }

    [Guid("C0DE1910-DFB4-4659-B71C-7C0AA488EB95")]
    public enum XTPRibbonTabContextColor
    {
        
        // Fields
        
        xtpRibbonTabContextColorNone = 0,
        
        xtpRibbonTabContextColorBlue = 1,
        
        xtpRibbonTabContextColorYellow = 2,
        
        xtpRibbonTabContextColorGreen = 3,
        
        xtpRibbonTabContextColorRed = 4,
        
        xtpRibbonTabContextColorPurple = 5,
        
        xtpRibbonTabContextColorCyan = 6,
        
        xtpRibbonTabContextColorOrange = 7,
    }

    [Guid("C0DE1910-5DA5-48E6-AA90-433DF9922339")]
    public enum XTPScaleMode
    {
        
        // Fields
        
        xtpScaleAuto = 0,
        
        xtpScalePixel = 1,
        
        xtpScaleTwip = 2,
    }
}
#pragma warning restore 1591
