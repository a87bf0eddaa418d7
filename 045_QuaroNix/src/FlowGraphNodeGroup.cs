/*
 * Declares the late-bound COM interface for a named set of nodes on a flow graph page. Each call
 * goes through IDispatch by the DispId shown, so the DispId, not the member order, binds each
 * member to the host object. A group is reached from FlowGraphNodeGroups, points back to its page
 * through Page, and gains or loses members through AddNode and RemoveNode.
 */
namespace QuaroNix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C0DE1910-625F-48C1-8D74-9C5C2422E2B4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface FlowGraphNodeGroup : System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -518 is the standard caption dispatch id, so hosts that ask for a caption by that
        /// id find this property.
        /// </summary>
        [DispId(-518)]
        string Caption { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes this indexer the default member, and IndexerName exposes it as Node to
        /// languages without indexers.
        /// </summary>
        [IndexerName("Node")]
        [DispId(0)]
        FlowGraphNode this[[In] int Index] { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(11)]
        FlowGraphPage Page { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The caller passes in an existing node object; unlike FlowGraphNodes.AddNode, this method
        /// creates no node and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void AddNode([In][MarshalAs(UnmanagedType.Interface)] FlowGraphNode Node);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RemoveNode([In][MarshalAs(UnmanagedType.Interface)] FlowGraphNode Node);

        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
