/*
 * Declares the COM collection holding the graph's current selection, with a count, an indexer,
 * add, single and indexed removal, clearing, and an enumerator for foreach. Every call is
 * dispatched by DispId to the COM object, which owns the list, so Count and the indexer reflect
 * its state at the moment of each call.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    [Guid("C0DE1910-A5F1-460B-91A4-4D79412B33BA")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface FlowGraphSelectedElements : IEnumerable
    {
        [DispId(1)]
        int Count { [DispId(1)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddSelection([MarshalAs(UnmanagedType.Interface)] FlowGraphElement Element);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RemoveAll();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void RemoveAt(int Index);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Interface)] FlowGraphElement Element);

        /// <summary>
        /// DispId 0 makes the indexer the default member, so a late-bound caller writing sel(i)
        /// reaches this same getter.
        /// </summary>
        [DispId(0)]
        FlowGraphElement this[[In] int Index]
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard new-enum id; the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, and new hides the IEnumerable method so foreach binds
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
