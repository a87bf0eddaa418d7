/*
 * Declares the two IDispatch contracts of the report control. _DReportControl carries calls from
 * managed code into the control, and _DReportControlEvents carries the control's notifications
 * back into a managed sink. Both use the same COM interface types for rows, columns, records and
 * items, so an object received in an event has the right type to pass back into a method such as
 * EditItem or UpdateRecord. Dispatch goes by DispId, so declaration order has no effect. Each
 * DispId must stay unique within its own interface, but the two interfaces reuse the same small
 * numbers without clashing.
 */
namespace XtremeReportControl
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch interface of the report control: every call is late-bound through IDispatch by the
    /// DispId on the member. The property DispIds are those the AxReportControl wrapper carries on
    /// its pass-through properties; the methods are numbered from 400 in the wrapper's order, as
    /// the control's type library is not at hand.
    /// </summary>
    [Guid("C0DE1910-A0B4-4C3E-9E27-5D8F1B6C2A91"), ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DReportControl
    {
        /// <summary>
        /// -515 is the standard OLE DISPID_HWND. ComAliasName only records that the int is an
        /// OLE_HANDLE; the value still crosses as a plain 32-bit integer.
        /// </summary>
        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int hWnd { [DispId(-515), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(-515), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// -514 is the standard DISPID_ENABLED. Like every bool in this dispatch interface it
        /// travels as a VARIANT_BOOL, where true is -1 rather than 1.
        /// </summary>
        [DispId(-514)]
        bool Enabled { [DispId(-514), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(-514), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(1)]
        bool ShowGroupBox { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(2)]
        bool PreviewMode { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(3)]
        bool AllowColumnRemove { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(4)]
        bool AllowColumnReorder { [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(5)]
        bool AllowColumnResize { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(6)]
        bool MultipleSelection { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(7)]
        bool ShowItemsInGroups { [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The enum crosses as its underlying integer, so a value outside the XTPReportBorderStyle
        /// members is passed on to the control without any check on this side.
        /// </summary>
        [DispId(8)]
        XTPReportBorderStyle BorderStyle { [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(9)]
        bool AllowColumnSort { [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// A settable object property. The setter hands the control an interface pointer, and the
        /// getter returns a runtime callable wrapper around whatever object the control holds at
        /// that moment.
        /// </summary>
        [DispId(10)]
        FieldChooser FieldChooser { [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(11)]
        bool SkipGroupsFocus { [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Same get/set interface-pointer shape as FieldChooser. Unlike Columns or Records further
        /// down, which are get-only, this object can be swapped out through the setter.
        /// </summary>
        [DispId(12)]
        ImageManagerIcons Icons { [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Assigning sends a ReportRow interface pointer. No member of this interface creates a
        /// ReportRow; the rows it hands out come from Rows, SelectedRows, HeaderRows, FooterRows
        /// and event arguments.
        /// </summary>
        [DispId(20)]
        ReportRow FocusedRow { [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(27)]
        bool FocusSubItems { [DispId(27), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(27), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(28)]
        bool EditOnClick { [DispId(28), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(28), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// EditOnClick, EditOnDelayClick and EditOnDoubleClick are declared together although their
        /// DispIds are 28, 142 and 143; grouping by meaning is harmless because nothing depends on
        /// position.
        /// </summary>
        [DispId(142)]
        bool EditOnDelayClick { [DispId(142), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(142), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(143)]
        bool EditOnDoubleClick { [DispId(143), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(143), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(29)]
        bool AutoColumnSizing { [DispId(29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(144)]
        bool LockExpand { [DispId(144), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(144), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(31)]
        bool ShowHeader { [DispId(31), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(31), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Crosses as a BSTR in both directions. A null string is sent as a null BSTR, and each
        /// read builds a new managed string from the returned BSTR.
        /// </summary>
        [DispId(33)]
        string FilterText { [DispId(33), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(33), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The column counterpart of FocusedRow, a ReportColumn pointer in and out. EditItem and
        /// several events take this same row-and-column pair of types.
        /// </summary>
        [DispId(35)]
        ReportColumn FocusedColumn { [DispId(35), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(35), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// A plain int with no range check on this side; any limit on the index is left to the
        /// control when Invoke runs.
        /// </summary>
        [DispId(37)]
        int TopRowIndex { [DispId(37), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(37), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(42)]
        bool ShowFooter { [DispId(42), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(42), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(43)]
        bool RightToLeft { [DispId(43), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(43), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(44)]
        bool RightToLeftReading { [DispId(44), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(44), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// FreezeColumnsCount (45) and FreezeColumnsAbs (95) are separate properties, and this
        /// interface does nothing to tie one to the other.
        /// </summary>
        [DispId(45)]
        int FreezeColumnsCount { [DispId(45), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(45), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(47)]
        int SortLocale { [DispId(47), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(47), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(48)]
        bool ReleaseOnDestroy { [DispId(48), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(48), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// OLEDropMode is read and written as an OLEDropConstants integer, while OLEDropAbove (333)
        /// further down is get-only and separate from it.
        /// </summary>
        [DispId(50)]
        OLEDropConstants OLEDropMode { [DispId(50), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(50), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(55)]
        bool FullColumnScrolling { [DispId(55), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(55), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(57)]
        bool SendContextMenuForWholeHeaderArea { [DispId(57), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(57), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(62)]
        bool ShowHeaderRows { [DispId(62), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(62), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(63)]
        bool ShowFooterRows { [DispId(63), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(63), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(64)]
        bool PinFooterRows { [DispId(64), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(64), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// DispId 366 sits with the 365 and 367–368 numbers rather than next to PinFooterRows' 64,
        /// so DispIds here do not follow declaration position.
        /// </summary>
        [DispId(366)]
        bool PinFooterRowsPrinted { [DispId(366), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(366), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// AllowEdit (26) heads a family. Header and footer rows have their own Edit, Access, Group
        /// and Sort flags under separate DispIds (67–68, 78–79, 171–172, 174–175), so setting this
        /// flag writes DispId 26 and nothing else.
        /// </summary>
        [DispId(26)]
        bool AllowEdit { [DispId(26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(67)]
        bool HeaderRowsAllowEdit { [DispId(67), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(67), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(68)]
        bool FooterRowsAllowEdit { [DispId(68), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(68), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(78)]
        bool HeaderRowsAllowAccess { [DispId(78), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(78), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(79)]
        bool FooterRowsAllowAccess { [DispId(79), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(79), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(170)]
        bool AllowGroup { [DispId(170), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(170), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(171)]
        bool HeaderRowsAllowGroup { [DispId(171), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(171), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(172)]
        bool FooterRowsAllowGroup { [DispId(172), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(172), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// AllowSort (173) and AllowColumnSort (9) are distinct DispIds, so writing one through
        /// this interface leaves the other untouched.
        /// </summary>
        [DispId(173)]
        bool AllowSort { [DispId(173), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(173), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(174)]
        bool HeaderRowsAllowSort { [DispId(174), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(174), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(175)]
        bool FooterRowsAllowSort { [DispId(175), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(175), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// SelectionEnable (70), InitialSelectionEnable (94) and the header and footer
        /// EnableSelection flags (81, 82) are independent VARIANT_BOOL properties, each set on its
        /// own.
        /// </summary>
        [DispId(70)]
        bool SelectionEnable { [DispId(70), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(70), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(71)]
        bool ShowRowFocus { [DispId(71), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(71), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// An enum sent as its integer value. It relates to SetWatermarkBitmap and
        /// SetWatermarkBitmapFromFile only by name; no member here couples them.
        /// </summary>
        [DispId(80)]
        XTPReportWatermarkAlignment WatermarkAlignment { [DispId(80), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(80), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(81)]
        bool HeaderRowsEnableSelection { [DispId(81), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(81), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(82)]
        bool FooterRowsEnableSelection { [DispId(82), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(82), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// A plain int, read and written as is, with no bound enforced on the managed side.
        /// </summary>
        [DispId(84)]
        int DisableReorderColumnsCount { [DispId(84), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(84), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(85)]
        bool MultiSelectionMode { [DispId(85), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(85), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Settable like FieldChooser: the setter passes an interface pointer to a
        /// ReportDataManager, and the getter wraps whatever object the control returns.
        /// </summary>
        [DispId(88)]
        ReportDataManager DataManager { [DispId(88), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(88), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(89)]
        bool EnableMarkup { [DispId(89), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(89), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// XTPReportFilterMode crosses as its integer value, like the other enum-typed properties
        /// in this interface.
        /// </summary>
        [DispId(91)]
        XTPReportFilterMode RecordsTreeFilterMode { [DispId(91), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(91), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(92)]
        bool HideColumnAfterGroupBoxDrop { [DispId(92), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(92), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(93)]
        bool PrintGroupRowIcon { [DispId(93), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(93), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(94)]
        bool InitialSelectionEnable { [DispId(94), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(94), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(95)]
        bool FreezeColumnsAbs { [DispId(95), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(95), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(96)]
        bool MovePivot { [DispId(96), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(96), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(97)]
        bool IconView { [DispId(97), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(97), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(98)]
        bool AllowEditPreview { [DispId(98), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(98), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(99)]
        bool AllowSelectionCheck { [DispId(99), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(99), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(106)]
        bool StrictBestFit { [DispId(106), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(106), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(107)]
        bool ForcePagination { [DispId(107), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(107), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(108)]
        bool SortedDragDrop { [DispId(108), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(108), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// A second BSTR property besides FilterText, with the same rules: null goes as a null
        /// BSTR, and each read yields a fresh managed string.
        /// </summary>
        [DispId(109)]
        string CustomTitle { [DispId(109), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(109), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Numbered 100 but declared after 106–109; the 100–105 block follows the 106–109 block
        /// here, which dispatch by DispId tolerates.
        /// </summary>
        [DispId(100)]
        int HScrollStep { [DispId(100), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(100), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(101)]
        bool ReactivateOnSetFocus { [DispId(101), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(101), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(102)]
        bool FilterHiddenColumns { [DispId(102), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(102), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(103)]
        bool ShowItemsInGroupsPXDefault { [DispId(103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(104)]
        bool SortRecordChildren { [DispId(104), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(104), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// An int passed unchanged; the interface attaches no unit or range to it.
        /// </summary>
        [DispId(105)]
        int AutoVScrollTimerResolution { [DispId(105), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(105), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(110)]
        bool TrapTabKey { [DispId(110), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(110), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(111)]
        bool SelectionExcludeGroupRows { [DispId(111), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(111), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(112)]
        bool DesktopTrackerMode { [DispId(112), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(112), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(113)]
        bool UnrestrictedDragDrop { [DispId(113), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(113), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(114)]
        bool FilterSeparatorStrict { [DispId(114), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(114), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(117)]
        bool FreeHeightMode { [DispId(117), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(117), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// DefaultRowFreeHeight (255) is declared next to FreeHeightMode (117) but uses an
        /// unrelated number; each is written under its own DispId.
        /// </summary>
        [DispId(255)]
        int DefaultRowFreeHeight { [DispId(255), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(255), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(119)]
        int LeftOffset { [DispId(119), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(119), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(251)]
        int MaxColumnWidth { [DispId(251), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(251), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(254)]
        bool FastDeselectMode { [DispId(254), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(254), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(365)]
        bool EnsureFocusedRowVisible { [DispId(365), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(365), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// ScrollMode, ScrollModeH and ScrollModeV share one enum type but have three DispIds
        /// (145–147), so writing ScrollMode sends DispId 145 only.
        /// </summary>
        [DispId(145)]
        XTPReportScrollMode ScrollMode { [DispId(145), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(145), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(146)]
        XTPReportScrollMode ScrollModeH { [DispId(146), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(146), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(147)]
        XTPReportScrollMode ScrollModeV { [DispId(147), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(147), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(367)]
        bool OverrideThemeMetrics { [DispId(367), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(367), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// VisualTheme (368) and OverrideThemeMetrics (367) above it are two independent
        /// properties, each with its own DispId.
        /// </summary>
        [DispId(368)]
        XTPReportPaintTheme VisualTheme { [DispId(368), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(368), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// DragSensitivityX and DragSensitivityY are separate ints (152, 153), so each axis is set
        /// on its own.
        /// </summary>
        [DispId(152)]
        int DragSensitivityX { [DispId(152), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(152), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(153)]
        int DragSensitivityY { [DispId(153), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(153), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Its DispId, 10002000, lies far outside the 1–368 range of the other properties and is
        /// declared with the same get/set VARIANT_BOOL shape as they are.
        /// </summary>
        [DispId(10002000)]
        bool ReCreateReparented { [DispId(10002000), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(10002000), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// From here on the properties are get-only. Each returns a wrapper around an object the
        /// control owns; with no setter, that object can be changed through its own members but not
        /// replaced.
        /// </summary>
        [DispId(148)]
        ReportBehavior Behavior { [DispId(148), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(151)]
        ReportSections Sections { [DispId(151), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Each read of Columns or Records is a separate Invoke call, so inside a loop, reading the
        /// collection once into a local saves one round trip per iteration.
        /// </summary>
        [DispId(13)]
        ReportColumns Columns { [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(14)]
        ReportRecords Records { [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(16)]
        ReportPaintManager PaintManager { [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(18)]
        ReportRows Rows { [DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(19)]
        ReportSelectedRows SelectedRows { [DispId(19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// SortOrder (21) and GroupsOrder (22) return the same ReportColumnOrder type, so code
        /// written against one object works with the other.
        /// </summary>
        [DispId(21)]
        ReportColumnOrder SortOrder { [DispId(21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(22)]
        ReportColumnOrder GroupsOrder { [DispId(22), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(46)]
        ReportNavigator Navigator { [DispId(46), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(39)]
        ToolTipContext ToolTipContext { [DispId(39), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// PrintOptions and PrintPreviewOptions are separate get-only objects with different types
        /// (51, 56).
        /// </summary>
        [DispId(51)]
        ReportPrintOptions PrintOptions { [DispId(51), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(56)]
        XtremePrintPreviewOptions PrintPreviewOptions { [DispId(56), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// CanCut, CanCopy and CanPaste are get-only flags that match Cut, Copy and Paste (434–436)
        /// by name; nothing in the interface makes calling the method depend on reading the flag.
        /// </summary>
        [DispId(120)]
        bool CanCut { [DispId(120), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        [DispId(121)]
        bool CanCopy { [DispId(121), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        [DispId(122)]
        bool CanPaste { [DispId(122), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// A get-only int, recomputed by the control on each Invoke rather than cached on the
        /// managed side.
        /// </summary>
        [DispId(130)]
        int PopulatedRecordsCount { [DispId(130), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        [DispId(131)]
        bool EditMode { [DispId(131), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// A second OLE_HANDLE besides hWnd, but get-only; it too crosses as a 32-bit int.
        /// </summary>
        [DispId(137)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int InplaceEditHwnd { [DispId(137), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// HeaderRecords and FooterRecords use the same ReportRecords type as Records (14), so the
        /// same code can walk any of the three collections.
        /// </summary>
        [DispId(60)]
        ReportRecords HeaderRecords { [DispId(60), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(61)]
        ReportRecords FooterRecords { [DispId(61), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// HeaderRows and FooterRows share the ReportRows type with Rows (18), and match
        /// PopulateHeaderRows and PopulateFooterRows (452, 453) by name.
        /// </summary>
        [DispId(65)]
        ReportRows HeaderRows { [DispId(65), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(66)]
        ReportRows FooterRows { [DispId(66), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Get-only, unlike EnableMarkup (89), which is a settable VARIANT_BOOL; the two are
        /// separate DispIds.
        /// </summary>
        [DispId(240)]
        MarkupContext MarkupContext { [DispId(240), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(333)]
        bool OLEDropAbove { [DispId(333), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The result is marshaled as an IDispatch pointer into a plain object, so a caller has no
        /// static type for it and must bind late, for example with dynamic or reflection.
        /// </summary>
        [DispId(400), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreatePrintView();
        /// <summary>
        /// Takes the bool first and then four ints, sent in that order; the interface gives the
        /// ints no coordinate alias or unit.
        /// </summary>
        [DispId(401), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PrintPreviewExt(bool ShowPrintDialog, int xLeft, int yTop, int xRight, int yBottom);
        [DispId(402), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CreateIconViewAndRowNumberColumn(bool bUseForRecordNumbers, int nRecordNumbersWidth);
        /// <summary>
        /// Takes four arguments, compared with two for IconViewSetup (405), which declares only
        /// ColumnIndex and IconIndex.
        /// </summary>
        [DispId(403), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void IconViewRowNumberSetup(int ColumnIndex, int IconIndex, bool bUseForRowNumber, int nRecordNumbersWidth);
        /// <summary>
        /// A single VARIANT_BOOL argument and no result, so the call itself reports nothing back to
        /// the caller.
        /// </summary>
        [DispId(404), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ReCalc(bool bSet);
        [DispId(405), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void IconViewSetup(int ColumnIndex, int IconIndex);
        [DispId(406), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CreateIconViewColumn();
        [DispId(407), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CreateRowNumberColumn(int Width);
        [DispId(408), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowRowNumber(bool bSet);
        [DispId(409), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ClearContent();
        /// <summary>
        /// UnSort (410) and ReleaseSort (411) both take no arguments and return nothing; they are
        /// told apart only by DispId.
        /// </summary>
        [DispId(410), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void UnSort();
        [DispId(411), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ReleaseSort();
        [DispId(412), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetIconViewToDefaults();
        [DispId(413), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowIconWhenEditing(bool bShow);
        /// <summary>
        /// A getter written as a method rather than a property. It returns a VARIANT_BOOL converted
        /// to bool and matches ShowIconWhenEditing (413) by name.
        /// </summary>
        [DispId(414), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool IsShowIconWhenEditing();
        [DispId(415), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Populate();
        [DispId(416), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Redraw();
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so whatever object is passed must be
        /// reachable through IDispatch when it reaches the control.
        /// </summary>
        [DispId(417), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetImageList([MarshalAs(UnmanagedType.IDispatch)] object ImageList);
        /// <summary>
        /// The string is returned as a BSTR, the same form LoadSettings (419) accepts, so a saved
        /// value can be handed to it unchanged.
        /// </summary>
        [DispId(418), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SaveSettings();
        [DispId(419), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadSettings([MarshalAs(UnmanagedType.BStr)] string Profile);
        /// <summary>
        /// X and Y are plain ints without the OLE_XPOS_PIXELS and OLE_YPOS_PIXELS aliases the mouse
        /// events carry; the result is wrapped as a ReportHitTestInfo interface.
        /// </summary>
        [DispId(420), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportHitTestInfo HitTest(int X, int Y);
        /// <summary>
        /// RowCount and FieldCount are plain ints passed unchanged; nothing on this side checks
        /// them against Records or Columns.
        /// </summary>
        [DispId(421), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetVirtualMode(int RowCount, int FieldCount);
        [DispId(422), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableToolTips(bool Enable);
        /// <summary>
        /// Takes the same ReportRow and ReportColumn types that FocusedRow and FocusedColumn
        /// return, so those values can be passed in directly.
        /// </summary>
        [DispId(423), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EditItem([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportColumn Column);
        /// <summary>
        /// XTPReportCustomDraw is passed as its underlying integer, like the other enum arguments.
        /// </summary>
        [DispId(424), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetCustomDraw(XTPReportCustomDraw Flags);
        /// <summary>
        /// The device context is passed as a 32-bit int with no OLE_HANDLE alias. PrintReport2
        /// (426) takes a bool instead, and each is reached only through its own DispId.
        /// </summary>
        [DispId(425), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PrintReport(int lHDC);
        [DispId(426), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PrintReport2(bool ShowPrintDialog);
        [DispId(427), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DoPropExchange([MarshalAs(UnmanagedType.Interface)] PropExchange pPX);
        /// <summary>
        /// PrintPreview (428) takes only the dialog flag, while PrintPreviewExt (401) adds four
        /// ints; they are separate members with separate DispIds.
        /// </summary>
        [DispId(428), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PrintPreview(bool ShowPrintDialog);
        [DispId(429), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ShowPrintPageSetup();
        /// <summary>
        /// AddRecord and InsertRecord return the new ReportRecord as an interface pointer;
        /// InsertRecord also sends an int index that is not checked on this side.
        /// </summary>
        [DispId(430), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportRecord AddRecord();
        [DispId(431), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportRecord InsertRecord(int Index);
        /// <summary>
        /// Both removal methods return a VARIANT_BOOL converted to bool and take the item to remove
        /// as an interface pointer.
        /// </summary>
        [DispId(432), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool RemoveRecordEx([MarshalAs(UnmanagedType.Interface)] ReportRecord Record);
        [DispId(433), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool RemoveRowEx([MarshalAs(UnmanagedType.Interface)] ReportRow Row);
        /// <summary>
        /// Cut, Copy and Paste take no arguments and return nothing, so their outcome has to be
        /// read from the control's state afterwards.
        /// </summary>
        [DispId(434), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Cut();
        [DispId(435), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Copy();
        [DispId(436), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Paste();
        /// <summary>
        /// The string goes as a BSTR and the enum as its integer value; the int result is returned
        /// to the caller unchanged.
        /// </summary>
        [DispId(437), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int EnableDragDrop([MarshalAs(UnmanagedType.BStr)] string ClipboardString, XTPReportDragDrop DragDrop);
        /// <summary>
        /// The argument is marshaled as a VARIANT, so a managed byte[] travels as a SAFEARRAY of
        /// unsigned bytes inside it.
        /// </summary>
        [DispId(438), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportRecords CreateRecordsFromDropArray([MarshalAs(UnmanagedType.Struct)] object ByteArray);
        [DispId(439), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportRecords CreateRecords();
        /// <summary>
        /// Takes a ReportRecords collection, for example one built with CreateRecords (439), and
        /// returns an int.
        /// </summary>
        [DispId(440), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int DragRecords([MarshalAs(UnmanagedType.Interface)] ReportRecords Records);
        /// <summary>
        /// The window handle is a plain int here, without the OLE_HANDLE alias that hWnd carries.
        /// </summary>
        [DispId(441), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetFieldChooserHandle(int hWnd);
        [DispId(442), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetScrollBars(int hScrollBar, int vScrollBar);
        /// <summary>
        /// ExpandAll takes a VARIANT_BOOL, while CollapseAll (444) takes no argument.
        /// </summary>
        [DispId(443), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExpandAll(bool bRecursive);
        [DispId(444), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CollapseAll();
        /// <summary>
        /// -552 is the standard OLE DISPID_ABOUTBOX; it is declared between 444 and 445, which
        /// dispatch by DispId allows.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
        /// <summary>
        /// Both watermark setters return a VARIANT_BOOL converted to bool. The first takes a handle
        /// as an int; the second takes a path as a BSTR.
        /// </summary>
        [DispId(445), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SetWatermarkBitmap(int Handle, int Transparency);
        [DispId(446), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SetWatermarkBitmapFromFile([MarshalAs(UnmanagedType.BStr)] string Path, int Transparency);
        /// <summary>
        /// AddRecordEx, AddRecordEx2 and AddRecordEx3 each add one argument: a parent record, then
        /// a child index sent as a VARIANT, so a boxed int crosses as VT_I4 and a null reference as
        /// VT_EMPTY.
        /// </summary>
        [DispId(447), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddRecordEx([MarshalAs(UnmanagedType.Interface)] ReportRecord Record);
        [DispId(448), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddRecordEx2([MarshalAs(UnmanagedType.Interface)] ReportRecord Record, [MarshalAs(UnmanagedType.Interface)] ReportRecord pParentRecord);
        [DispId(449), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddRecordEx3([MarshalAs(UnmanagedType.Interface)] ReportRecord Record, [MarshalAs(UnmanagedType.Interface)] ReportRecord pParentRecord, [MarshalAs(UnmanagedType.Struct)] object ChildIndex);
        /// <summary>
        /// Takes the record as an interface pointer and the children flag as a VARIANT_BOOL;
        /// nothing is returned.
        /// </summary>
        [DispId(450), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void UpdateRecord([MarshalAs(UnmanagedType.Interface)] ReportRecord Record, bool UpdateChildren);
        /// <summary>
        /// The rectangle comes back through four by-ref ints. C# requires each variable to be
        /// assigned before the call, and after it they hold the values the control wrote, in the
        /// order Left, Top, Right, Bottom.
        /// </summary>
        [DispId(451), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetElementRect(XTPReportElementRect Flags, ref int Left, ref int Top, ref int Right, ref int Bottom);
        /// <summary>
        /// PopulateHeaderRows and PopulateFooterRows (452, 453) take no arguments and are declared
        /// last, as the highest method DispIds.
        /// </summary>
        [DispId(452), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PopulateHeaderRows();
        [DispId(453), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PopulateFooterRows();
    }

    /// <summary>
    /// Source interface of the report control's events, raised through IDispatch by these DispIds.
    /// The sink in AxReportControl (AxReportControlEventMulticaster) implements it; ref parameters
    /// carry a handler's answer (Cancel, DoDefault, Height...) back to the control. Key and mouse
    /// events have the standard OLE DispIds and ReCreated the one the other controls use; the
    /// rest are numbered in the wrapper's order, as the control's type library is not at hand.
    /// </summary>
    [Guid("C0DE1910-5E3D-47B1-8C6A-F20D9B41E7C8"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DReportControlEvents
    {
        /// <summary>
        /// A class that implements this interface must provide all 62 members. Each is called by
        /// the control through the sink's IDispatch with the DispId shown, and the arguments wrap
        /// the control's own objects.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ColumnClick([MarshalAs(UnmanagedType.Interface)] ReportColumn Column);
        /// <summary>
        /// RowRClick and RowDblClick pass the same row-and-item pair of interface pointers with no
        /// ref parameter, so the handler has nothing to send back.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RowRClick([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RowDblClick([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item);
        /// <summary>
        /// Cancel arrives by reference as a VARIANT_BOOL. A handler that leaves it untouched sends
        /// back the value the control passed in.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SelectionChanging(XTPReportSelectionChangeType Type, ref bool Cancel);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SelectionChanged();
        /// <summary>
        /// -602 is the standard OLE DISPID_KEYDOWN. KeyCode is by reference, so a handler can
        /// change it, while Shift is by value.
        /// </summary>
        [DispId(-602), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyDown(ref short KeyCode, short Shift);
        /// <summary>
        /// -604 is the standard OLE DISPID_KEYUP, with the same by-ref KeyCode and by-value Shift
        /// as KeyDown.
        /// </summary>
        [DispId(-604), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyUp(ref short KeyCode, short Shift);
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ItemCheck([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item);
        /// <summary>
        /// Nothing here is passed by reference, so any change a handler makes has to go through the
        /// members of the Metrics object.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void BeforeDrawRow([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, [MarshalAs(UnmanagedType.Interface)] ReportRecordItemMetrics Metrics);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ColumnOrderChanged();
        /// <summary>
        /// ColumnOrderChangedEx (9) adds the column and an XTPReportColumnOrderChangedReason to the
        /// argument-less ColumnOrderChanged (8); both are raised under their own DispIds.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ColumnOrderChangedEx([MarshalAs(UnmanagedType.Interface)] ReportColumn Column, XTPReportColumnOrderChangedReason Reason);
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SortOrderChanged();
        /// <summary>
        /// ValueChanged passes the row, column and item with no ref argument, in contrast to
        /// ValueChanging (23), which can send a new value back.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ValueChanged([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportColumn Column, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item);
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void InplaceButtonDown([MarshalAs(UnmanagedType.Interface)] ReportInplaceButton Button);
        /// <summary>
        /// -606, -605 and -607 are the standard OLE DISPID_MOUSEMOVE, DISPID_MOUSEDOWN and
        /// DISPID_MOUSEUP. The aliases mark x and y as pixel positions.
        /// </summary>
        [DispId(-606), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseMove(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [DispId(-605), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseDown(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        [DispId(-607), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseUp(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        /// <summary>
        /// The device context arrives as an OLE_HANDLE int, with the cell bounds as four ints.
        /// DoDefault is the only by-ref argument, so it is the one answer a handler can give.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DrawItem([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportColumn Column, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, [ComAliasName("stdole.OLE_HANDLE")] int hDC, int Left, int Top, int Right, int Bottom, ref bool DoDefault);
        /// <summary>
        /// Same signature as DrawItem but with DispId 14, so a sink tells the two apart only by
        /// which member is invoked.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DrawItemV([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportColumn Column, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, [ComAliasName("stdole.OLE_HANDLE")] int hDC, int Left, int Top, int Right, int Bottom, ref bool DoDefault);
        /// <summary>
        /// Height is by reference: the handler writes the row height into it, and the by-ref int
        /// carries that value back to the caller.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MeasureRow([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [ComAliasName("stdole.OLE_HANDLE")] int hDC, int Width, ref int Height);
        /// <summary>
        /// The V twin of MeasureRow under DispId 16, with an identical signature, including the
        /// by-ref Height.
        /// </summary>
        [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MeasureRowV([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [ComAliasName("stdole.OLE_HANDLE")] int hDC, int Width, ref int Height);
        [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RowExpanded([MarshalAs(UnmanagedType.Interface)] ReportRow Row);
        /// <summary>
        /// RequestEdit (18) and RequestEditV (19) share one signature, ending in a by-ref Cancel
        /// flag.
        /// </summary>
        [DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RequestEdit([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportColumn Column, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, ref bool Cancel);
        [DispId(19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RequestEditV([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportColumn Column, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, ref bool Cancel);
        /// <summary>
        /// ValuesArray is a by-reference VARIANT, so a handler can replace the whole array object,
        /// not just edit it, and the replacement is what goes back.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void BeforeCopyToText([MarshalAs(UnmanagedType.Interface)] ReportRecord Record, [MarshalAs(UnmanagedType.Struct)] ref object ValuesArray, ref bool Cancel);
        /// <summary>
        /// Here ValuesArray is by value, while Record is a by-reference interface pointer.
        /// Assigning a different record, or null, to Record sends that pointer back to the control.
        /// </summary>
        [DispId(21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void BeforePasteFromText([MarshalAs(UnmanagedType.Struct)] object ValuesArray, [MarshalAs(UnmanagedType.Interface)] ref ReportRecord Record, ref bool Cancel);
        /// <summary>
        /// Only the record pointer and Cancel, both by reference, so a handler can swap the record
        /// as in BeforePasteFromText.
        /// </summary>
        [DispId(22), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void BeforePaste([MarshalAs(UnmanagedType.Interface)] ref ReportRecord Record, ref bool Cancel);
        /// <summary>
        /// NewValue is a by-reference VARIANT. A handler can replace the value with another type,
        /// such as a boxed int instead of a string, and the replacement returns in VARIANT form.
        /// </summary>
        [DispId(23), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ValueChanging([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportColumn Column, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, [MarshalAs(UnmanagedType.Struct)] ref object NewValue, ref bool Cancel);
        [DispId(24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ValueChangingV([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportColumn Column, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, [MarshalAs(UnmanagedType.Struct)] ref object NewValue, ref bool Cancel);
        /// <summary>
        /// KeyCode and Cancel are both by reference; PreviewKeyDownV (26) repeats the same
        /// signature under its own DispId.
        /// </summary>
        [DispId(25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PreviewKeyDown(ref short KeyCode, short Shift, ref bool Cancel);
        [DispId(26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PreviewKeyDownV(ref short KeyCode, short Shift, ref bool Cancel);
        /// <summary>
        /// BeginDrag and DropRecords pass a ReportRecords collection with no ref argument and
        /// expect no answer.
        /// </summary>
        [DispId(27), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void BeginDrag([MarshalAs(UnmanagedType.Interface)] ReportRecords Records);
        [DispId(28), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DropRecords([MarshalAs(UnmanagedType.Interface)] ReportRecords Records);
        /// <summary>
        /// Passes the column and item but no row, unlike BeginEdit (42), which also passes the row.
        /// </summary>
        [DispId(29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EditCanceled([MarshalAs(UnmanagedType.Interface)] ReportColumn Column, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item);
        /// <summary>
        /// HyperlinkClick adds a plain int index to the row and item; nothing is returned.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void HyperlinkClick([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, int HyperlinkIndex);
        /// <summary>
        /// DrawPreviewItem and its V twin (31, 32) have DrawItem's shape minus the column argument,
        /// still with a by-ref DoDefault.
        /// </summary>
        [DispId(31), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DrawPreviewItem([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, [ComAliasName("stdole.OLE_HANDLE")] int hDC, int Left, int Top, int Right, int Bottom, ref bool DoDefault);
        [DispId(32), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DrawPreviewItemV([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, [ComAliasName("stdole.OLE_HANDLE")] int hDC, int Left, int Top, int Right, int Bottom, ref bool DoDefault);
        /// <summary>
        /// Passes four interface pointers and a by-ref Cancel; the constraint arrives as a
        /// ReportRecordItemConstraint interface.
        /// </summary>
        [DispId(33), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConstraintSelecting([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, [MarshalAs(UnmanagedType.Interface)] ReportColumn Column, [MarshalAs(UnmanagedType.Interface)] ReportRecordItemConstraint Constraint, ref bool Cancel);
        /// <summary>
        /// Effect is a by-reference int the handler can overwrite. Only this drag-over event
        /// carries the extra short state argument; OLEDragDrop (35) ends at y.
        /// </summary>
        [DispId(34), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OLEDragOver([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y, short state);
        [DispId(35), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OLEDragDrop([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
        /// <summary>
        /// No ref argument: any tooltip details the handler supplies go through members of the
        /// ReportToolTipInfo object.
        /// </summary>
        [DispId(36), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetToolTipInfo([MarshalAs(UnmanagedType.Interface)] ReportToolTipInfo ToolTipInfo);
        /// <summary>
        /// RecordsDropped (37) and DropRecordsEx (38) share a signature: a target record, the
        /// records, and a by-value VARIANT_BOOL Below.
        /// </summary>
        [DispId(37), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RecordsDropped([MarshalAs(UnmanagedType.Interface)] ReportRecord TargetRecord, [MarshalAs(UnmanagedType.Interface)] ReportRecords Records, bool Below);
        [DispId(38), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DropRecordsEx([MarshalAs(UnmanagedType.Interface)] ReportRecord TargetRecord, [MarshalAs(UnmanagedType.Interface)] ReportRecords Records, bool Below);
        /// <summary>
        /// FocusChanging and FocusChangingV (39, 40) pass the new row, column and item, with Cancel
        /// by reference.
        /// </summary>
        [DispId(39), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void FocusChanging([MarshalAs(UnmanagedType.Interface)] ReportRow NewRow, [MarshalAs(UnmanagedType.Interface)] ReportColumn NewColumn, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem NewItem, ref bool Cancel);
        [DispId(40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void FocusChangingV([MarshalAs(UnmanagedType.Interface)] ReportRow NewRow, [MarshalAs(UnmanagedType.Interface)] ReportColumn NewColumn, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem NewItem, ref bool Cancel);
        [DispId(41), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DragDropCompleted([MarshalAs(UnmanagedType.Interface)] ReportRecord TargetRecord, [MarshalAs(UnmanagedType.Interface)] ReportRecords Records);
        [DispId(42), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void BeginEdit([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportColumn Column, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item);
        /// <summary>
        /// NewValue is a by-reference BSTR, so a handler can hand back a replacement string, or
        /// null as a null BSTR; the V twin (44) has the same signature.
        /// </summary>
        [DispId(43), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void InplaceEditChanging([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportColumn Column, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, [MarshalAs(UnmanagedType.BStr)] ref string NewValue, ref bool Cancel);
        [DispId(44), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void InplaceEditChangingV([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportColumn Column, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, [MarshalAs(UnmanagedType.BStr)] ref string NewValue, ref bool Cancel);
        /// <summary>
        /// Same by-ref Height shape as MeasureRow, for preview items, with its V twin at 46.
        /// </summary>
        [DispId(45), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MeasurePreviewItem([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [ComAliasName("stdole.OLE_HANDLE")] int hDC, int Width, ref int Height);
        [DispId(46), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MeasurePreviewItemV([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [ComAliasName("stdole.OLE_HANDLE")] int hDC, int Width, ref int Height);
        /// <summary>
        /// Same argument list as RecordsDropped, under DispId 47, with Below passed by value.
        /// </summary>
        [DispId(47), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DragOverRecords([MarshalAs(UnmanagedType.Interface)] ReportRecord TargetRecord, [MarshalAs(UnmanagedType.Interface)] ReportRecords Records, bool Below);
        /// <summary>
        /// The old and new widths come as two by-value ints, so for example a resize from 80 to 120
        /// arrives as PrevWidth 80 and NewWidth 120.
        /// </summary>
        [DispId(48), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ColumnWidthChanged([MarshalAs(UnmanagedType.Interface)] ReportColumn Column, int PrevWidth, int NewWidth);
        [DispId(49), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GroupOrderChanged();
        /// <summary>
        /// GroupOrderChangedEx uses the same reason enum as ColumnOrderChangedEx and is paired with
        /// the argument-less GroupOrderChanged (49).
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GroupOrderChangedEx([MarshalAs(UnmanagedType.Interface)] ReportColumn Column, XTPReportColumnOrderChangedReason Reason);
        [DispId(51), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ItemButtonClick([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, [MarshalAs(UnmanagedType.Interface)] ReportItemButton Button);
        /// <summary>
        /// The row and a by-ref Cancel flag, with no item or column argument.
        /// </summary>
        [DispId(52), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PlusMinusClick([MarshalAs(UnmanagedType.Interface)] ReportRow Row, ref bool Cancel);
        /// <summary>
        /// HScroll and VScroll pass two plain ints, Section and Position, and expect nothing back.
        /// </summary>
        [DispId(53), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void HScroll(int Section, int Position);
        [DispId(54), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VScroll(int Section, int Position);
        /// <summary>
        /// UseDefaultCursors is the one by-ref argument; Effect is a plain int passed by value.
        /// </summary>
        [DispId(55), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GiveFeedback(int Effect, ref bool UseDefaultCursors);
        /// <summary>
        /// Height is by value here, unlike MeasureRow, so this event only reports the height and
        /// cannot change it.
        /// </summary>
        [DispId(56), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RowHeightChanged([MarshalAs(UnmanagedType.Interface)] ReportRow Row, int Height);
        /// <summary>
        /// Takes no arguments, so a sink learns only that the event fired.
        /// </summary>
        [DispId(10001000), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ReCreated();
    }
}
