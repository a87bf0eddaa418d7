/*
 * Declares the dispatch interface of the ordered collection of items inside one group. Add appends
 * a new item and Insert places one at a given Index, and each returns the item it created. Find
 * looks an item up by the Id given when it was created, while Remove, Move and the default indexer
 * take an Index. Count and the enumerator let callers walk the collection by position or with
 * foreach.
 */
namespace XtremeTaskPanel
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [Guid("C0DE1910-9128-4258-84DD-AFCB00C2C0D4"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface ITaskPanelGroupItems : IEnumerable
    {
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([In] int Index);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// IconIndex is optional, and when it is left out it is sent as a missing VARIANT.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TaskPanelGroupItem Add([In] int Id, [In, MarshalAs(UnmanagedType.BStr)] string Caption, [In] XTPTaskPanelItemType Type, [Optional, In, MarshalAs(UnmanagedType.Struct)] object IconIndex);
        /// <summary>
        /// Find takes the Id passed to Add or Insert, not the Index that Remove takes.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TaskPanelGroupItem Find([In] int Id);
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TaskPanelGroupItem Insert(int Index, [In] int Id, [In, MarshalAs(UnmanagedType.BStr)] string Caption, [In] XTPTaskPanelItemType Type, [Optional, In, MarshalAs(UnmanagedType.Struct)] object IconIndex);
        /// <summary>
        /// Move takes the item object itself rather than its Id, plus the Index to place it at.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Move([MarshalAs(UnmanagedType.Interface)] TaskPanelGroupItem Item, [In] int Index);
        /// <summary>
        /// DispId -4 is the new-enum member, and the custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-4)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Index is a position, as for Remove.
        /// </summary>
        [DispId(0)]
        TaskPanelGroupItem this[int Index] { [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
    }
}
