namespace ObteTo.Gdm
{
    // Option sets taken by the GdmExtensions helpers; the members are the ones those helpers read.

    /// <summary>Image sizes in pixels. Automatic adds both small and large; Standard keeps an image as stored.</summary>
    public enum ImageSize
    {
        Standard = -1,
        Automatic = 0,
        Small = 16,
        Image16x16 = Small,
        Image16 = Small,
        Bit16 = Small,
        Large = 32,
        Image32x32 = Large,
        Image32 = Large,
        Size48 = 48,
        // Other names the project's files give the same sizes.
        Size16 = Small,
        Size16x16 = Small,
        Small16 = Small,
        Small16x16 = Small,
        _16 = Small,
        _016x16 = Small,
        X16 = Small,
        SmallIcon = Small,
        ImageSize16 = Small,
        Ico16x16 = Small,
        ImSz16 = Small,
        Medium16 = Small,
        Size32 = Large,
        Icon32 = Large,
        ImageSize32 = Large,
        S32x32 = Large,
        Image48 = Size48,
        OriginalSize = Standard,
    }

    /// <summary>How an image is drawn: as it is, or greyed out for a disabled command.</summary>
    public enum ImageState
    {
        Normal = 0,
        Disabled = 1,
        Gray = 2,
    }

    [System.Flags]
    public enum MenuBarOption
    {
        None = 0,
        Stretched = 0x1,
        HideWrap = 0x2,
        NotCustomizable = 0x4,
        Hidden = 0x8,
    }

    [System.Flags]
    public enum RibbonBarOption
    {
        None = 0,
        Default = None,
        Stretched = 0x1,
        EnableFrameTheme = 0x2,
        HideTabs = 0x4,
        HideQuickAccess = 0x8,
        HideQuickAccessMenu = 0x10,
        HideMinimize = 0x20,
        HideCustomize = 0x40,
        Hidden = 0x80,
        AllowMinimize = 0x100,
        ShowQuickAccess = 0x200,
        ShowExpandButton = 0x400,
        ShowHelpButton = 0x800,
        Minimized = 0x1000,
        DrawTextUnderIcons = 0x2000,
        DrawTextRightofIcons = 0x4000,
        xtpRibbonShowTabs = 0x8000,
        xtpRibbonShowGroupCaptions = 0x10000,
        xtpRibbonShowCaptionAlways = 0x20000,
        Animation = 0x40000,
        Contextual = 0x80000,
        ShowGroupsBelow = 0x100000,
        StretchButtons = 0x200000,
        ShowTabsInTitleBar = 0x400000,
        UseTextAsToolTips = 0x800000,
    }

    [System.Flags]
    public enum RibbonTabOption
    {
        None = 0,
        Hidden = 0x1,
        Selected = 0x2,
        Advanced = 0x4,
    }

    [System.Flags]
    public enum RibbonGroupOption
    {
        None = 0,
        Default = None,
        AutoArrange = 0x1,
        EnableGrouping = 0x2,
        CenterControls = 0x4,
        Hidden = 0x8,
        /// <summary>The group may shrink when the ribbon is narrow (its AllowReduce takes 0x10).</summary>
        Compactable = 0x10,
        Compact = Compactable,
        ControlsGrouping = EnableGrouping,
        xtpRibbonGroupOptionDefault = Default,
        /// <summary>The group shows its option button (the small arrow in its caption).</summary>
        ShowOptionButton = 0x20,
        /// <summary>The option button opens the group's dialog (the dialog launcher).</summary>
        ExpandAsDialog = ShowOptionButton,
        xtpRibbonGroupShowOptionButton = ShowOptionButton,
        IconsOnly = 0x40,
        IconsWithText = 0x80,
        BreakAfter = 0x100,
        List = 0x200,
        Managed = 0x400,
        Optional = 0x800,
        ControlLargePopup = 0x1000,
        ControlSmallToolBox = 0x2000,
    }

    /// <summary>How ArrangePanes places a set of docking panes.</summary>
    public enum PaneTabLayout
    {
        Default = 0,
        MergedTabs,
        HorizontalTabs,
        VerticalTabs,
        AutoHideHorizontal,
        AutoHideVertical,
        Column,
        Paper,
        Ribbon,
        Right,
        Row,
        Skyscraper,
        // The data chart tab's names of the layouts frmDataChart arranges the same way.
        Type1 = HorizontalTabs,
        Type2 = Skyscraper,
        Type3 = VerticalTabs,
        Type4 = AutoHideVertical,
        Type5 = AutoHideHorizontal,
        Type6 = Column,
        Type7 = Paper,
    }

    [System.Flags]
    public enum PopulateOption
    {
        None = 0,
        Default = None,
        /// <summary>Keeps the item's selected entry across the rebuild.</summary>
        KeepSelected = 0x1,
        Synchronize = KeepSelected,
        /// <summary>Adds an empty entry (data 0) first.</summary>
        IncludeUnspecified = 0x2,
        /// <summary>Adds a "&lt;New...&gt;" entry (data -2) last.</summary>
        IncludeOtherLink = 0x4,
        /// <summary>The entries are listed by caption (the blank and link entries stay first and last).</summary>
        Sorted = 0x8,
        IsSorted = Sorted,
        SortItemsByName = Sorted,
        AllowAdd = IncludeOtherLink,
        AddNewItem = IncludeOtherLink,
        Create = IncludeOtherLink,
        /// <summary>The first entry is selected.</summary>
        FirstIsSel = 0x10,
        /// <summary>The list is filled anew.</summary>
        Fill = 0x20,
        /// <summary>The entries carry the instance id as their data.</summary>
        InstanceId = 0x40,
    }

    /// <summary>Selection commands of a report list.</summary>
    public enum ListSelectMethod
    {
        None = 0,
        SelectAll,
        DeselectAll,
        Invert,
        Remove,
        /// <summary>Selects the last non-group row only.</summary>
        Last,
        /// <summary>Selects the first non-group row only.</summary>
        First,
        /// <summary>
        /// Selects the non-group row just above the first selected one (the focused one when none
        /// is selected), or the top row when there is none above (e.g. before the selected rows go).
        /// </summary>
        SelectPrevious,
        DelRecord = Remove,
        MatchBloombergRows = 8,
        MatchReferenceRows = 9,
        lstSelectColumn = 10,
    }

    [System.Flags]
    public enum ReportColumnOption : long
    {
        None = 0,
        AlignLeft = 0x1,
        AlignCenter = 0x2,
        AlignRight = 0x4,
        WordBreak = 0x8,
        Resizable = 0x10,
        Groupable = 0x20,
        Dragable = 0x40,
        Removable = 0x80,
        Filtrable = 0x100,
        Sortable = 0x200,
        /// <summary>
        /// Columns are shown unless Hidden is given: most callers give no Visible, so it carries
        /// no bit of its own (Default and the callers that name it keep reading the same).
        /// </summary>
        Visible = 0,
        Editable = 0x800,
        SortDescending = 0x1000,
        TreeColumn = 0x2000,
        Toggleable = 0x4000,
        HideFooterDivider = 0x8000,
        HideHeaderDivider = 0x10000,
        AutoSelect = 0x20000,
        StrictEdit = 0x40000,
        /// <summary>The column's width follows the report's (it takes part in the auto-sizing).</summary>
        AutoSize = 0x80000,
        Autosize = AutoSize,
        /// <summary>The column starts hidden, whatever Visible says.</summary>
        Hidden = 0x100000,
        /// <summary>The column is listed in the field chooser (the column menu) even when it may not be removed.</summary>
        ShowInChooser = 0x200000,
        /// <summary>The column's cells are edited through a drop-down (combo) button.</summary>
        xtpColumnDropDown = 0x400000,
        ShowInMenu = ShowInChooser,
        ShowInFieldChooser = ShowInChooser,
        // Other names the project's files give the same column options.
        AllowDrag = Dragable,
        Draggable = Dragable,
        Movable = Dragable,
        AllowRemove = Removable,
        AllowSort = Sortable,
        AllowResize = Resizable,
        AllowGroupBy = Groupable,
        Filterable = Filtrable,
        GroupBy = Groupable,
        UserGroupable = Groupable,
        ShowInGroupBy = Groupable,
        Sort = Sortable,
        UserSortable = Sortable,
        Filter = Filtrable,
        FilterText = Filtrable,
        AutoColumnSizing = AutoSize,
        AutoColumnWidth = AutoSize,
        Reorderable = Dragable,
        NoHeaderSplitters = HideHeaderDivider,
        Default = Resizable | Groupable | Dragable | Removable | Filtrable | Sortable | Visible,
        EditOnClick = 0x800000,
        ItemFocusable = 0x1000000,
        Text = 0x2000000,
        Selectable = 0x400L,
        FixedSize = 1L << 26,
        Fixed = 1L << 27,
        Header = 1L << 28,
        IconOnly = 1L << 29,
        Bold = 1L << 30,
        Create = 1L << 31,
        DrawHighlight = 1L << 32,
        HeaderImageLimited = 1L << 33,
        Ordinal = 1L << 34,
        OrdinalLocked = 1L << 35,
        TabEdit = 1L << 36,
        TabTrackLine = 1L << 37,
        TextLocked = 1L << 38,
        TextLockedHidden = 1L << 39,
        TextLockedName = 1L << 40,
        TextLockedNameHidden = 1L << 41,
        Width = 1L << 42,
        /// <summary>Every option bit but Hidden (callers take options away from it).</summary>
        All = AlignLeft | AlignCenter | AlignRight | WordBreak | Resizable | Groupable | Dragable | Removable | Filtrable | Sortable
            | Editable | SortDescending | TreeColumn | Toggleable | HideFooterDivider | HideHeaderDivider | AutoSelect | StrictEdit | AutoSize
            | ShowInChooser | xtpColumnDropDown | EditOnClick | ItemFocusable | Text
            | Selectable | FixedSize | Fixed | Header | IconOnly | Bold | Create | DrawHighlight | HeaderImageLimited | Ordinal | OrdinalLocked | TabEdit | TabTrackLine | TextLocked | TextLockedHidden | TextLockedName | TextLockedNameHidden | Width,
    }

    [System.Flags]
    public enum StatusPaneOption
    {
        None = 0,
        NoBorders = 0x1,
        /// <summary>The pane is drawn with its border (the status bar's default; NoBorders wins over it).</summary>
        Border = 0x2,
        /// <summary>The pane takes the width the other panes leave free.</summary>
        AutoFill = 0x4,
        /// <summary>The pane is drawn raised (popped out) instead of sunken.</summary>
        PopOut = 0x8,
        Default = None,
        Stretch = AutoFill,
        xtpStatusPaneStretch = AutoFill,
        Expand = AutoFill,
        StretchRow = AutoFill,
        Spring = AutoFill,
        xtpStatusPaneNoBorders = NoBorders,
        xtpStatusPaneBorder = Border,
        xtpStatusPaneAutoFill = AutoFill,
        Visible = 0x10,
        NoClip = 0x20,
        xtpPaneActivePushStyle = 0x40,
        AutoSize = 0x80,
        Fixed = 0x100,
        IsIndicator = 0x200,
        IsSystemPane = 0x400,
        NoIcons = 0x800,
        NoPaint = 0x1000,
        ShowContent = 0x2000,
        ButtonStyle = 0x4000,
        IconOnly = 0x8000,
    }

    /// <summary>Web browser commands (OLECMDID of the OLE command target).</summary>
    public enum OLECMDID
    {
        OLECMDID_COPY = 12,
        OLECMDID_SELECTALL = 17,
        OLECMDID_FIND = 32,
    }

    /// <summary>How a web browser command runs (OLECMDEXECOPT of the OLE command target).</summary>
    public enum OLECMDEXECOPT
    {
        OLECMDEXECOPT_DODEFAULT = 0,
        OLECMDEXECOPT_PROMPTUSER = 1,
        OLECMDEXECOPT_DONTPROMPTUSER = 2,
        OLECMDEXECOPT_SHOWHELP = 3,
    }
}
