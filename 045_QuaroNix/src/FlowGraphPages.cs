/*
 * Declares the late-bound COM collection of flow graph pages. Pages are created only through
 * AddPage, which returns the new page, and removed with RemoveAt or RemoveAll. The indexer and
 * RemoveAt take a position, while FindPage takes a page's Id, so the two numbers differ.
 */
namespace QuaroNix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("C0DE1910-6B2A-43FF-8652-A7D131139000")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface FlowGraphPages : System.Collections.IEnumerable
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes this the default member, and IndexerName exposes it as Page to languages
        /// without indexers.
        /// </summary>
        [IndexerName("Page")]
        [DispId(0)]
        FlowGraphPage this[[In] int Index] { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FlowGraphPage AddPage();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();

        /// <summary>
        /// Index is a position in this collection, not the Id that FindPage looks for.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAt([In] int Index);

        /// <summary>
        /// Searches by the value of FlowGraphPage.Id, which callers can set, so it matches whatever
        /// Id was last assigned.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FlowGraphPage FindPage([In] int Id);

        /// <summary>
        /// DispId -4 with the custom marshaler wraps the host's IEnumVARIANT as an IEnumerator so
        /// foreach can iterate the pages.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
