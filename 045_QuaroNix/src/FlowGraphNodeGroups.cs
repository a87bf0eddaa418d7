/*
 * Declares the late-bound COM collection of node groups that FlowGraphPage.Groups returns. Callers
 * count and index groups, create them with AddGroup, drop one with RemoveGroup or every group with
 * RemoveAll, and walk them with foreach.
 */
namespace QuaroNix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C0DE1910-FC83-4E86-BD36-25F84C36B77F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface FlowGraphNodeGroups : System.Collections.IEnumerable
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes this the default member, so a late-bound Groups(i) call resolves here.
        /// </summary>
        [IndexerName("Group")]
        [DispId(0)]
        FlowGraphNodeGroup this[[In] int Index] { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// No argument is taken: the host creates the group and returns it, and the caller fills it
        /// through its own AddNode.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FlowGraphNodeGroup AddGroup();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveGroup([In][MarshalAs(UnmanagedType.Interface)] FlowGraphNodeGroup Group);

        /// <summary>
        /// DispId -4 is the standard enumerator id; the custom marshaler wraps the host's
        /// IEnumVARIANT as an IEnumerator so foreach works, and FRestricted hides it from script
        /// browsers.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
