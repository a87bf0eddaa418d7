// Stand-in for the XtremePropertyGrid ActiveX interop assembly (the property grid control's type
// library as imported for .NET). It declares the dispatch interfaces, coclasses and enums that the
// parts call, in the interop style of the other control parts; the DispIds, Guids and enum values
// are this stand-in's own. Nothing here runs without the registered control: the COM classes
// cannot be created under Mono, and the grid itself is hosted by AxXtremePropertyGrid.AxPropertyGrid.
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremePropertyGrid
{
    /// <summary>
    /// Dispatch interface of the property grid control; every call is bound by DispId.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A01")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DPropertyGrid
    {
        /// <summary>
        /// Casting the control's COM object to this interface asks it for the Guid above, and a
        /// member call goes to the DispId on that member. The imported library uses the ids from
        /// the control's type library. This stub's Guids and DispIds are its own, so a cast from
        /// the real control succeeds only if the control also answers to this Guid. Otherwise it
        /// throws InvalidCastException, and any DispId that differs reaches another member or
        /// fails.
        /// </summary>
        [DispId(1)]
        XTPPropertyGridVisualTheme VisualTheme { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        [DispId(2)]
        bool ToolBarVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        [DispId(3)]
        bool HelpVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        [DispId(4)]
        int HelpHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        [DispId(5)]
        bool VariableHelpHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        [DispId(6)]
        bool VariableItemsHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        [DispId(7)]
        double SplitterPos { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        [DispId(8)]
        bool NavigateItems { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

        [DispId(17)]
        bool NavigateCaptions { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(17)] set; }

        [DispId(9)]
        bool HighlightChangedItems { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] set; }

        [DispId(10)]
        bool EnableMarkup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] set; }

        [DispId(11)]
        bool LockRedraw { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] set; }

        [DispId(12)]
        PropertyGridItems Categories { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(13)]
        PropertyGridItem Selected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(13)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(14)]
        ImageManagerIcons Icons { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(14)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(15)]
        PropertyGridPaintManager PaintManager { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(16)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int EditHwnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(16)] get; }

        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; }

        [DispId(-514)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        [DispId(-512)]
        stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] set; }

        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] set; }

        [DispId(-513)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] set; }

        /// <summary>
        /// Adds a category at the end of Categories and returns it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropertyGridItem AddCategory([MarshalAs(UnmanagedType.BStr)] string Title, [Optional] [MarshalAs(UnmanagedType.Struct)] object Id);

        /// <summary>
        /// Finds an item by its Id or caption; Type narrows the search to items of one PropertyItemType. Null when none matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropertyGridItem FindItem([MarshalAs(UnmanagedType.Struct)] object Key, [Optional] [MarshalAs(UnmanagedType.Struct)] object Type);

        /// <summary>
        /// The visible item after Item, or null after the last one.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropertyGridItem GetNextItem([MarshalAs(UnmanagedType.Interface)] PropertyGridItem Item);

        /// <summary>
        /// The visible item before Item, or null before the first one.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropertyGridItem GetPreviousItem([MarshalAs(UnmanagedType.Interface)] PropertyGridItem Item);

        /// <summary>
        /// Stops redrawing and keeps the expanded and selected state until EndUpdate restores it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropertyGridUpdateContext BeginUpdate();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(25)]
        void EndUpdate([MarshalAs(UnmanagedType.Interface)] PropertyGridUpdateContext Context);

        /// <summary>
        /// Makes every item read-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(26)]
        void DisableAll();

        /// <summary>
        /// Ends an edit in progress and takes the edited value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(27)]
        void Commit();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// Source interface of the property grid: the control calls these methods on a connected sink by DispId.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A02")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DPropertyGridEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void ValueChanged([MarshalAs(UnmanagedType.Interface)] PropertyGridItem Item);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SelectionChanged([MarshalAs(UnmanagedType.Interface)] PropertyGridItem Item);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void InplaceButtonDown([MarshalAs(UnmanagedType.Interface)] PropertyGridInplaceButton Button);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void AfterEdit([MarshalAs(UnmanagedType.Interface)] PropertyGridItem Item, [MarshalAs(UnmanagedType.BStr)] ref string NewValue, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void RequestEdit([MarshalAs(UnmanagedType.Interface)] PropertyGridItem Item, bool Reset, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        void RClick([MarshalAs(UnmanagedType.Interface)] PropertyGridItem Item);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-601)]
        void DblClick([MarshalAs(UnmanagedType.Interface)] PropertyGridItem Item);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-602)]
        void KeyDown(ref short KeyCode, short Shift);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-604)]
        void KeyUp(ref short KeyCode, short Shift);
    }

    /// <summary>
    /// One row of the grid: a category or a value item. Value is a VARIANT whose type follows Type.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A03")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropertyGridItem
    {
        [DispId(-518)]
        string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1)]
        object Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(2)]
        string DefaultValue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(4)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        [DispId(5)]
        object Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(6)]
        PropertyItemType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; }

        [DispId(7)]
        PropertyItemFlags Flags { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        [DispId(8)]
        bool ReadOnly { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

        [DispId(9)]
        bool Expanded { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] set; }

        [DispId(10)]
        bool Expandable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] set; }

        [DispId(11)]
        bool Hidden { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] set; }

        [DispId(12)]
        bool Selected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] set; }

        [DispId(13)]
        bool PasswordMask { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(13)] set; }

        [DispId(14)]
        bool AutoComplete { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(14)] set; }

        [DispId(15)]
        bool ConstraintEdit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(15)] set; }

        [DispId(16)]
        PropertyItemEditStyle EditStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(16)] set; }

        [DispId(17)]
        string Tooltip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(17)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(17)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(18)]
        string MaskedText { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(18)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(19)]
        int Index { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(19)] get; }

        [DispId(20)]
        PropertyGridItem Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(21)]
        PropertyGridItems Childs { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(21)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(22)]
        PropertyGridItemConstraints Constraints { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(22)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(23)]
        PropertyGridInplaceButtons InplaceButtons { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(23)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(24)]
        PropertyGridItemMetrics CaptionMetrics { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(24)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(25)]
        PropertyGridItemMetrics ValueMetrics { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(25)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Adds a child item of the given type; Value is its first value and Id its id.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(40)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropertyGridItem AddChildItem(PropertyItemType Type, [MarshalAs(UnmanagedType.BStr)] string Title, [Optional] [MarshalAs(UnmanagedType.Struct)] object Value, [Optional] [MarshalAs(UnmanagedType.Struct)] object Id);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(41)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropertyGridInplaceButton AddInplaceButton(int Id, [Optional] [MarshalAs(UnmanagedType.Struct)] object IconIndex, [Optional] [MarshalAs(UnmanagedType.Struct)] object Tooltip);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(42)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropertyGridInplaceSpinButton AddSpinButton();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(43)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropertyGridInplaceSlider AddSliderControl();

        /// <summary>
        /// Finds a child by its Id or caption; null when none matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(44)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropertyGridItem FindItem([MarshalAs(UnmanagedType.Struct)] object Key);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(45)]
        void Expand();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(46)]
        void EnsureVisible();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(47)]
        void StartEdit();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(48)]
        void Remove();

        /// <summary>
        /// The item rectangle in client coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(49)]
        void GetRect(out int Left, out int Top, out int Right, out int Bottom);
    }

    /// <summary>
    /// The items of one level (categories or child items); foreach walks them in order.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A04")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropertyGridItems : IEnumerable
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; }

        [DispId(0)]
        PropertyGridItem this[int Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Clear();

        /// <summary>The item at the path of captions joined by "\" (category first); null when none.</summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropertyGridItem FindItemByPath([In, MarshalAs(UnmanagedType.BStr)] string path);

        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// One entry of an item's constraint list: the text shown, the data kept with it and its place.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A1C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropertyGridItemConstraint
    {
        [DispId(1)]
        string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        object Data { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(3)]
        int Index { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; }
    }

    /// <summary>
    /// The values an item offers in its drop-down; Data is kept with each value.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A05")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropertyGridItemConstraints : IEnumerable
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; }

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.BStr)] string Constraint, [Optional] [MarshalAs(UnmanagedType.Struct)] object Data);

        [DispId(0)]
        PropertyGridItemConstraint this[int Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Clear();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Remove(int Index);

        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// A button drawn inside an item; pressing it raises InplaceButtonDown.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A06")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropertyGridInplaceButton
    {
        [DispId(1)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        [DispId(2)]
        int IconIndex { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        [DispId(3)]
        string Tooltip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(4)]
        bool ShowAlways { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        [DispId(5)]
        string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        PropertyGridItem Item { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// The in-place buttons of one item.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A07")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropertyGridInplaceButtons : IEnumerable
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; }

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropertyGridInplaceButton Add(int Id);

        /// <summary>
        /// The button with this Id, or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropertyGridInplaceButton FindButton(int Id);

        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// A spin button bound to a numeric item.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A08")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropertyGridInplaceSpinButton
    {
        [DispId(1)]
        int Min { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        [DispId(2)]
        int Max { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }
    }

    /// <summary>
    /// A slider bound to a numeric item.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A09")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropertyGridInplaceSlider
    {
        [DispId(1)]
        int Min { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        [DispId(2)]
        int Max { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }
    }

    /// <summary>
    /// How the caption or the value of one item is drawn.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A0A")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropertyGridItemMetrics
    {
        [DispId(1)]
        stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        [DispId(2)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        [DispId(3)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        [DispId(4)]
        int IconIndex { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }
    }

    /// <summary>
    /// The extra members of a colour item.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A0B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropertyGridItemColor : PropertyGridItem
    {
        [DispId(100)]
        PropertyGridItemColorEditor EditorStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(100)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(100)] set; }
    }

    /// <summary>
    /// The extra members of an option-list item (PropertyItemOption): its constraints shown as
    /// check boxes when CheckBoxStyle is set (a flags value).
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A1F")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropertyGridItemOption : PropertyGridItem
    {
        [DispId(101)]
        bool CheckBoxStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(101)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(101)] set; }
    }

    /// <summary>
    /// The colours the grid draws with.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A0C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropertyGridPaintManager
    {
        [DispId(1)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint HighlightForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        [DispId(2)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint HighlightBackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        [DispId(3)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ViewCategoryForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }
    }

    /// <summary>
    /// The state BeginUpdate keeps for EndUpdate.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A0D")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PropertyGridUpdateContext
    {
    }

    /// <summary>
    /// A property grid item under its longer name.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A0E")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface XtremePropertyGridItem : PropertyGridItem
    {
    }

    /// <summary>
    /// The resource images (visual theme) the grid draws with.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A0F")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ResourceImages
    {
        /// <summary>
        /// Loads a visual theme; false when the files could not be read.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        bool LoadFromFile([MarshalAs(UnmanagedType.BStr)] string DllFileName, [MarshalAs(UnmanagedType.BStr)] string IniFileName);
    }

    /// <summary>
    /// The icons items and buttons show by IconIndex.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-CD87-48F0-AD57-63682A2F3FCC")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IImageManagerIcons : IEnumerable
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; }

        /// <summary>
        /// Handle is an HICON passed as a 32-bit OLE_HANDLE; the icon is stored under Command.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void AddIcon(int Handle, int Command, XTPImageState imageState);

        /// <summary>
        /// Handle is an HBITMAP; Commands is one id or an array of ids, one per image in the strip.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        void AddBitmap(int Handle, [MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState, bool Alpha);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        void RemoveAll();

        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Because of CoClass, new ImageManagerIcons() creates ImageManagerIconsClass through COM,
    /// using that class's Guid as the CLSID. In the imported library that Guid is the control's
    /// registered CLSID. Here it is this stub's own, so creation throws COMException unless some
    /// class is registered under it.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-CD87-48F0-AD57-63682A2F3FCC")]
    [CoClass(typeof(ImageManagerIconsClass))]
    public interface ImageManagerIcons : IImageManagerIcons
    {
    }

    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A10")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ImageManagerIconsClass : IImageManagerIcons, ImageManagerIcons
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; }
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern void AddIcon(int Handle, int Command, XTPImageState imageState);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        public virtual extern void AddBitmap(int Handle, [MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState, bool Alpha);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern void RemoveAll();

        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// The application-wide settings of the grid: the licence text and the visual theme files.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A11")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPropertyGridGlobalSettings
    {
        [DispId(1)]
        string License { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(106)]
        ResourceImages ResourceImages { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(106)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// new PropertyGridGlobalSettings() creates PropertyGridGlobalSettingsClass through COM with
    /// that class's Guid as the CLSID. In this stub the Guid is its own, not the control's
    /// registered one. So the global settings object, and with it License and ResourceImages, can
    /// be obtained only if a class is registered under this Guid; otherwise creation throws
    /// COMException.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A11")]
    [CoClass(typeof(PropertyGridGlobalSettingsClass))]
    public interface PropertyGridGlobalSettings : IPropertyGridGlobalSettings
    {
    }

    [ComImport]
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A12")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FPreDeclId)]
    public class PropertyGridGlobalSettingsClass : IPropertyGridGlobalSettings, PropertyGridGlobalSettings
    {
        [DispId(1)]
        public virtual extern string License { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(106)]
        public virtual extern ResourceImages ResourceImages { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(106)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// The kind of value an item edits. Textbox is the plain text item under another name.
    /// </summary>
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A20")]
    public enum PropertyItemType
    {
        PropertyItemString = 0,
        PropertyItemNumber = 1,
        PropertyItemBool = 2,
        PropertyItemColor = 3,
        PropertyItemDouble = 5,
        PropertyItemDate = 6,
        PropertyItemEnum = 8,
        PropertyItemCategory = 10,
        PropertyItemOption = 11,
        Textbox = PropertyItemString
    }

    /// <summary>
    /// The parts an item shows; the values are bits and combine with |. The ItemHas and pgiHas
    /// names are the same bits under the shorter names callers also use.
    /// </summary>
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A21")]
    public enum PropertyItemFlags
    {
        PropertyItemHasEdit = 1,
        PropertyItemHasExpandButton = 2,
        PropertyItemHasComboButton = 4,
        ItemHasEdit = PropertyItemHasEdit,
        ItemHasExpandButton = PropertyItemHasExpandButton,
        ItemHasComboButton = PropertyItemHasComboButton,
        pgiHasEdit = PropertyItemHasEdit,
        pgiHasExpandButton = PropertyItemHasExpandButton,
        pgiHasComboButton = PropertyItemHasComboButton
    }

    /// <summary>
    /// Edit box styles of an item; EditStyleNumber is the Windows ES_NUMBER style (digits only).
    /// </summary>
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A22")]
    public enum PropertyItemEditStyle
    {
        EditStyleNumber = 0x2000
    }

    /// <summary>
    /// The look of the grid. Callers also store the theme as a number and cast it back.
    /// </summary>
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A23")]
    public enum XTPPropertyGridVisualTheme
    {
        xtpGridThemeDefault = 0,
        xtpGridThemeVisualStudio2010 = 1,
        xtpGridThemeOffice2013 = 2,
        xtpGridThemeResource = 3
    }

    /// <summary>
    /// The colour editor a colour item opens; callers only use the default.
    /// </summary>
    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A24")]
    public enum PropertyGridItemColorEditor
    {
    }

    [Guid("C0DE1910-4E51-4B0F-9A2C-7D3E8F1B6A25")]
    public enum XTPImageState
    {
        xtpImageNormal = 0,
        xtpImageDisabled = 1,
        xtpImageHot = 2,
        xtpImageChecked = 3,
        xtpImagePressed = 4
    }
}
