namespace XtremeReportControl
{
    using System.Runtime.InteropServices;
    using System;
    using System.Reflection;
    using System.Collections;
    using System.Runtime.CompilerServices;


    /// <summary>
    /// Dispatch-only COM interface for a control hosted inside a report item; every call goes
    /// through IDispatch by the DispId, so the numbers must match the component's type library, not
    /// the member order.
    /// </summary>
    [Guid("C0DE1910-31B6-47E4-A0EA-AC8952588573")]
    [TypeLibType((short) 4096)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IReportItemControl
    {
        /// <summary>
        /// PreserveSig means a failing HRESULT is not turned into an exception by this
        /// declaration's signature.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetSize(int cx, int cy);
        /// <summary>
        /// The four values are passed by reference and filled in by the component; initial values
        /// are overwritten.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetRect(ref int left, ref int top, ref int right, ref int bottom);
        /// <summary>
        /// The icon is kept per state, so the same control can show a different icon in each state.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetIconIndex(int state, int IconIndex);
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetIconIndex(int state);
    }
    /// <summary>
    /// Same DispIds and member shapes as IReportItemControl; keep both in step if either changes.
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
    }

    /// <summary>
    /// Collection of item controls; enumeration goes through DispId -4, the standard COM NewEnum
    /// slot.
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
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAt([In] int Index);
        /// <summary>
        /// Index is passed straight to the component, which decides where the new button goes in
        /// the collection.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ReportItemButton AddButton([In] int Index);
        /// <summary>
        /// The custom marshaler wraps the component's IEnumVARIANT so foreach works from .NET; the
        /// assembly name must resolve on the .NET 4 runtime.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// DefaultMember names "Id" though no such member is declared here; late-bound default access
    /// relies on the component.
    /// </summary>
    [Guid("C0DE1910-08EF-489E-89AB-5CEBA43765E3")]
    [TypeLibType(0x1000)]
    [DefaultMember("Id")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IReportInplaceButton
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetRect(ref int left, ref int top, ref int right, ref int bottom);
    }
    [Guid("C0DE1910-E765-4788-9E62-0BFE7728B55B")]
    [TypeLibType(0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IReportPaintManager
    {
        /// <summary>
        /// DispId 0x40 is 64; metrics are recomputed by the component, typically after fonts or
        /// styles change.
        /// </summary>
        [DispId(0x40)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RefreshMetrics();
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetPreviewIndent(int left, int top, int right, int bottom);
    }
    /// <summary>
    /// DispIds here are not contiguous (8 and 0x65, which is 101); they come from the type library
    /// and cannot be renumbered.
    /// </summary>
    [TypeLibType(0x1000)]
    [Guid("C0DE1910-F4CE-42CF-9DAB-EA5EBC76880D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IReportGroupRow
    {
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnsureVisible();
        [DispId(0x65)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetRect(ref int left, ref int top, ref int right, ref int bottom);
    }
}
