/*
 * Declares six dispatch interfaces: cell item controls and buttons, the collection that holds
 * them, in-place editor buttons, the paint manager that holds drawing settings, and group rows.
 * Each call goes through IDispatch::Invoke under the member's DispId, so the numbers must match
 * the COM side even where they skip values or repeat across interfaces. Rectangles come back
 * through four ref ints, colours cross as unsigned OLE_COLOR values, and the item-control
 * collection supports foreach through DISPID_NEWENUM.
 */
namespace XtremeReportControl
{
    using System.Runtime.InteropServices;
    using System;
    using System.Reflection;
    using System.Collections;
    using System.Runtime.CompilerServices;


    /// <summary>
    /// TypeLibType is given as a short here but means the same FDispatchable flag, 4096, used
    /// elsewhere.
    /// </summary>
    [Guid("C0DE1910-31B6-47E4-A0EA-AC8952588573")]
    [TypeLibType((short) 4096)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IReportItemControl
    {
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetSize(int cx, int cy);
        /// <summary>
        /// The four ref ints are passed by reference, so C# needs them definitely assigned before
        /// the call, even when they only serve to receive the rectangle; a caller writes int l = 0,
        /// t = 0, r = 0, b = 0 and reads the edges afterwards.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetRect(ref int left, ref int top, ref int right, ref int bottom);
        /// <summary>
        /// The icon is set and read per state: SetIconIndex stores an index for a given state, and
        /// GetIconIndex(state) reads that state back.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetIconIndex(int state, int IconIndex);
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetIconIndex(int state);
    }
    /// <summary>
    /// IReportItemButton does not inherit IReportItemControl; it repeats SetSize, GetRect and the
    /// icon methods under the same DispIds 7, 10, 13 and 14, so both interfaces reach those members
    /// by the same numbers.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-193B-41CE-826B-B5A39EEE90D5")]
    [TypeLibType((short) 4096)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IReportItemButton
    {
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetSize(int cx, int cy);
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetRect(ref int left, ref int top, ref int right, ref int bottom);
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetIconIndex(int state, int IconIndex);
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetIconIndex(int state);
        /// <summary>
        /// Index is read-only; Alignment, Width, Height and Themed under DispIds 2 to 5 can be read
        /// and written.
        /// </summary>
        [DispId(1)]
        int Index { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Alignment crosses as the XTPReportItemControlAlignment enum's underlying integer value.
        /// </summary>
        [DispId(2)]
        XTPReportItemControlAlignment Alignment { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(3)]
        int Width { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(4)]
        int Height { [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(5)]
        bool Themed { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

    }

    /// <summary>
    /// Declares the collection of controls in one cell; foreach walks it through the DispId -4
    /// member below.
    /// </summary>
    [Guid("C0DE1910-0A2A-42D7-9982-BF524C62C413")]
    [TypeLibType((short) 4096)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IReportItemControls : IEnumerable
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();
        /// <summary>
        /// RemoveAt takes a position; after removal the positions of later controls may change, so
        /// removing while enumerating by index needs care.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAt([In] int Index);
        /// <summary>
        /// AddButton takes an Index argument and returns the new button as an interface pointer.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportItemButton AddButton([In] int Index);
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM; the custom marshaler turns the IEnumVARIANT into an
        /// IEnumerator, and new hides IEnumerable.GetEnumerator so foreach uses this member.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// TypeLibType 0x1000 is the same FDispatchable flag, 4096, written in hex.
    /// </summary>
    [Guid("C0DE1910-08EF-489E-89AB-5CEBA43765E3")]
    [TypeLibType(0x1000)]
    [DefaultMember("Id")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IReportInplaceButton
    {
        /// <summary>
        /// GetRect here uses DispId 4, not the DispId 10 used by the item controls above, so the
        /// same method name maps to different dispatch members on different interfaces.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetRect(ref int left, ref int top, ref int right, ref int bottom);
        /// <summary>
        /// Column, Row and Item are read-only links from the button to the column, row and record
        /// item it belongs to.
        /// </summary>
        [DispId(1)]
        ReportColumn Column { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        ReportRow Row { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        ReportRecordItem Item { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        bool InsideCellButton { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// SpinButtonMin and SpinButtonMax are separate ints; nothing on the .NET side checks that
        /// Min is at most Max, and no order of assignment is enforced.
        /// </summary>
        [DispId(6)]
        int SpinButtonMin { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(7)]
        int SpinButtonMax { [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

    }
    /// <summary>
    /// Declares the paint manager's dispatch interface: about thirty drawing settings plus two
    /// methods, RefreshMetrics and SetPreviewIndent.
    /// </summary>
    [Guid("C0DE1910-E765-4788-9E62-0BFE7728B55B")]
    [TypeLibType(0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IReportPaintManager
    {
        /// <summary>
        /// DispId 0x40 is 64, well above the property DispIds, which run 1 to 35; the call is
        /// routed by that number alone.
        /// </summary>
        [DispId(0x40)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RefreshMetrics();
        /// <summary>
        /// SetPreviewIndent takes DispId 13, which is why the property list below jumps from
        /// GroupIndentColor (12) to GroupRowTextBold (14).
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetPreviewIndent(int left, int top, int right, int bottom);
        /// <summary>
        /// Drawing settings of the control; the colours are OLE_COLOR values (0x00BBGGRR).
        /// </summary>
        [DispId(1)]
        bool AllowMergeCells { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Like every colour in this interface, BoldTextHighlight is a uint; a value from
        /// ColorTranslator.ToOle, an int, needs a cast, and ComAliasName does not change how it is
        /// marshalled.
        /// </summary>
        [DispId(2)] [ComAliasName("stdole.OLE_COLOR")]
        uint BoldTextHighlight { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Enum-typed settings such as ColumnStyle, the divider styles and the grid styles cross as
        /// their underlying integer values.
        /// </summary>
        [DispId(3)]
        XTPReportColumnStyle ColumnStyle { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(4)]
        bool DrawGridForEmptySpace { [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(5)]
        bool FixedRowHeight { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(6)] [ComAliasName("stdole.OLE_COLOR")]
        uint FooterRowsDividerColor { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The footer and header dividers each take a colour and a style, under DispIds 6 and 7 for
        /// the footer and 15 and 16 for the header.
        /// </summary>
        [DispId(7)]
        XTPReportFixedRowsDividerStyle FooterRowsDividerStyle { [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(8)]
        bool GrayIfDisable { [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// GridLineColor and the other colour properties each make a separate dispatch call.
        /// </summary>
        [DispId(9)] [ComAliasName("stdole.OLE_COLOR")]
        uint GridLineColor { [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(10)] [ComAliasName("stdole.OLE_COLOR")]
        uint GroupForeColor { [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// GroupGridLineHeight and TreeIndent, under DispId 30, are plain ints passed unchanged;
        /// nothing on the .NET side checks their range.
        /// </summary>
        [DispId(11)]
        int GroupGridLineHeight { [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(12)] [ComAliasName("stdole.OLE_COLOR")]
        uint GroupIndentColor { [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(14)]
        bool GroupRowTextBold { [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(15)] [ComAliasName("stdole.OLE_COLOR")]
        uint HeaderRowsDividerColor { [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(16)]
        XTPReportFixedRowsDividerStyle HeaderRowsDividerStyle { [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(17)]
        bool HideSelection { [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(18)] [ComAliasName("stdole.OLE_COLOR")]
        uint HighlightBackColor { [DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(19)] [ComAliasName("stdole.OLE_COLOR")]
        uint HighlightForeColor { [DispId(19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(20)]
        XTPReportGridStyle HorizontalGridStyle { [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// MaxPreviewLines is an int sent as-is.
        /// </summary>
        [DispId(21)]
        int MaxPreviewLines { [DispId(21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// NoItemsText crosses as a BSTR in both directions.
        /// </summary>
        [DispId(22)]
        string NoItemsText { [DispId(22), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(22), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(23)] [ComAliasName("stdole.OLE_COLOR")]
        uint PreviewTextColor { [DispId(23), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(23), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// PreviewTextFont uses stdole.StdFont, the OLE font object, passed as an interface pointer
        /// rather than as a System.Drawing.Font.
        /// </summary>
        [DispId(24)]
        stdole.StdFont PreviewTextFont { [DispId(24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(25)] [ComAliasName("stdole.OLE_COLOR")]
        uint SelectedRowBackColor { [DispId(25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(26)] [ComAliasName("stdole.OLE_COLOR")]
        uint SelectedRowForeColor { [DispId(26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(27)]
        bool ShadeSortColumn { [DispId(27), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(27), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(28)]
        bool ShowNonActiveInPlaceButton { [DispId(28), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(28), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(29)]
        bool ThemedInplaceButtons { [DispId(29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(30)]
        int TreeIndent { [DispId(30), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(30), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(31)]
        XTPReportTreeStructureStyle TreeStructureStyle { [DispId(31), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(31), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(32)]
        bool UseColumnTextAlignment { [DispId(32), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(32), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(33)]
        bool UseEditTextAlignment { [DispId(33), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(33), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(34)]
        bool UseUpperCaseCaptions { [DispId(34), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(34), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// VerticalGridStyle uses the same XTPReportGridStyle enum as HorizontalGridStyle under
        /// DispId 20, so one set of values serves both directions.
        /// </summary>
        [DispId(35)]
        XTPReportGridStyle VerticalGridStyle { [DispId(35), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(35), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

    }
    /// <summary>
    /// Declares a group row as a dispatch interface with only two methods; it has no properties to
    /// read.
    /// </summary>
    [TypeLibType(0x1000)]
    [Guid("C0DE1910-F4CE-42CF-9DAB-EA5EBC76880D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IReportGroupRow
    {
        /// <summary>
        /// EnsureVisible takes no arguments and returns nothing, so a caller can only tell what it
        /// did by reading state afterwards.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnsureVisible();
        /// <summary>
        /// DispId 0x65 is 101; GetRect returns the edges through four ref ints that C# requires to
        /// be assigned before the call.
        /// </summary>
        [DispId(0x65)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetRect(ref int left, ref int top, ref int right, ref int bottom);
    }
}
