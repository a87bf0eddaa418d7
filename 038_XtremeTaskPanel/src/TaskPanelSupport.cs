namespace XtremeTaskPanel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// One icon of the image manager; read-only, as returned by IImageManagerIcons.GetImage.
    /// </summary>
    [Guid("C0DE1910-AE6D-46A8-BC77-CEE7D5CE9ED7"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ImageManagerIcon
    {
        [DispId(1)]
        int Id { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        int Width { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        int Height { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Serialization channel handed to DoPropExchange: open it with one of the CreateAs calls
    /// (Loading true reads, false writes), then exchange values in the same order both ways.
    /// </summary>
    [Guid("C0DE1910-1659-4A68-B826-DAFCAB16E824"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropExchange
    {
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CreateAsBinaryFile(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExchangeString([MarshalAs(UnmanagedType.BStr)] string PropName, [MarshalAs(UnmanagedType.BStr)] ref string Value, [MarshalAs(UnmanagedType.BStr)] string DefaultValue);
    }

    /// <summary>
    /// Theme resources loaded from a resource dll and an ini file inside it; false means the load
    /// failed.
    /// </summary>
    [Guid("C0DE1910-FDDA-45CE-BBFB-C5E3EE3C4E7B"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ResourceImages
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool LoadFromFile([MarshalAs(UnmanagedType.BStr)] string DllFileName, [MarshalAs(UnmanagedType.BStr)] string IniFileName);
    }

    /// <summary>
    /// Colours of the panel's current theme, each an OLE_COLOR (0x00BBGGRR). The DispIds are
    /// assigned here, as the control's type library is not at hand.
    /// </summary>
    [Guid("C0DE1910-3B6E-4F0A-8C51-92D7A4E1F6B3"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TaskPanelColorSet
    {
        [DispId(1)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackgroundDark { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(2)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackgroundLight { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(5)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint NormalGroupCaptionDark { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(6)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint NormalGroupCaptionLight { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(9)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint NormalGroupClient { [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(10)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint NormalGroupClientText { [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Tooltip settings of the panel.
    /// </summary>
    [Guid("C0DE1910-6E0C-4D8B-A3F2-5B19C7D40E8A"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ToolTipContext
    {
        [DispId(1)]
        XTPToolTipStyle Style { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// OLE drop mode of the control: none, or manual (the OLEDragOver and OLEDragDrop events fire).
    /// </summary>
    [Guid("C0DE1910-2B8A-4F63-9E07-D15C6A3B92F4")]
    public enum OLEDropConstants
    {
        ccOLEDropNone = 0,
        ccOLEDropManual = 1
    }

    /// <summary>
    /// Colour slots of the color manager. The values are fixed by the component and are not
    /// contiguous (25, 29 and 53 are absent): never renumber them.
    /// </summary>
    [Guid("C0DE1910-0E11-4AE3-AD8D-AD6D22403E31")]
    public enum XTPColorManagerColor
    {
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
        XPCOLOR_STATICFRAME = 57
    }
}
