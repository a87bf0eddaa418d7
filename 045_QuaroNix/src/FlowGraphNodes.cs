/*
 * Declares the late-bound COM collection of nodes that FlowGraphPage.Nodes returns. Nodes come
 * into being only through the three Add methods, which return the new object, and leave through
 * RemoveAt or RemoveAll. Lookup works two ways: the indexer and RemoveAt take a position in the
 * collection, while FindNode takes a node id, so the two numbers should not be mixed.
 */
namespace QuaroNix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("C0DE1910-2FF9-4371-B72B-4FB724B33462")]
    [ComImport]
    public interface FlowGraphNodes : System.Collections.IEnumerable
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

        [IndexerName("Node")]
        [DispId(0)]
        FlowGraphNode this[[In] int Index] { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FlowGraphNode AddNode();

        /// <summary>
        /// Returns a FlowGraphNodeCustom rather than the plain FlowGraphNode that AddNode returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FlowGraphNodeCustom AddCustomNode();

        /// <summary>
        /// Also yields a FlowGraphNodeCustom, but takes a FlowGraphShapes value as input, where
        /// AddCustomNode takes none.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FlowGraphNodeCustom AddResourceNode(FlowGraphShapes Id);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RemoveAll();

        /// <summary>
        /// Index is a position, the same kind of number the indexer takes, not the id that FindNode
        /// searches by.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAt([In] int Index);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FlowGraphNode FindNode([In] int Id);

        /// <summary>
        /// DispId -4 and the custom marshaler turn the host's IEnumVARIANT into an IEnumerator so
        /// foreach can walk the nodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
