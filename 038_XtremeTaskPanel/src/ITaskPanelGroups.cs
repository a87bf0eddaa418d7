/*
 * Declares the dispatch interface of a task panel's ordered list of groups. It mirrors
 * ITaskPanelGroupItems and uses the same DispIds for Remove, Clear, Add, Find, Move, Count and the
 * indexer. Add needs only an Id and a caption, and this interface has no Insert member.
 */
namespace XtremeTaskPanel
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [Guid("C0DE1910-84F6-418C-A952-33B09EA4C99C"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITaskPanelGroups : IEnumerable
    {
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([In] int Index);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Clear();
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TaskPanelGroup Add([In] int Id, [In, MarshalAs(UnmanagedType.BStr)] string Caption);
        /// <summary>
        /// Find looks a group up by the Id given to Add, while Remove and the indexer take an Index
        /// instead.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TaskPanelGroup Find([In] int Id);
        /// <summary>
        /// Move takes the group object itself and the Index to place it at.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Move([MarshalAs(UnmanagedType.Interface)] TaskPanelGroup Item, [In] int Index);
        /// <summary>
        /// The enumerator is marshaled from IEnumVARIANT, so foreach yields each group as an object
        /// that must be cast to TaskPanelGroup.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        [DispId(-4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Index is a position, as for Remove.
        /// </summary>
        [DispId(0)]
        TaskPanelGroup this[int Index] { [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
    }
}
