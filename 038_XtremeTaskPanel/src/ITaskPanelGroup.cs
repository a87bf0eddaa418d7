/*
 * Declares the dispatch interface of one group in a task panel. It covers icon and background
 * layout, the expanded state, and the Items collection that holds the group's entries. Several
 * members share DispIds with ITaskPanelGroupItem and ITaskPanelItem (0x20, 0x66, 0x67, 0x69 and 1
 * to 3), so a call with one of these ids reaches the member of that id on whichever object
 * receives it.
 */
namespace XtremeTaskPanel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C0DE1910-42C4-4CC1-9B7C-04345B9BA591"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITaskPanelGroup
    {
        /// <summary>
        /// The four values are padding around the icon, in the order left, top, right, bottom,
        /// which is the same order SetMargins and GetRect use on items.
        /// </summary>
        [DispId(0x20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetIconPadding([In] int left, [In] int top, [In] int right, [In] int bottom);
        [DispId(0x66), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool IsGroup();
        [DispId(0x67), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove();
        /// <summary>
        /// DispId 0x68 takes two arguments here, while ITaskPanelGroupItem puts SetSize, with three
        /// arguments, under the same id. The object receiving the call decides how the arguments
        /// are read.
        /// </summary>
        [DispId(0x68), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetIconSize(int cx, int cy);
        [DispId(0x69), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnsureVisible();
        [DispId(0x6c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetBackgroundImage(int ImageIndex, XTPItemAlignment Alignment);
        /// <summary>
        /// Id, Caption and Tooltip keep the DispIds they have on ITaskPanelGroupItem. Index is the
        /// group's position among the panel's groups; Items holds the group's own items.
        /// </summary>
        [DispId(1)]
        int Id { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(2)]
        string Caption { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        string Tooltip { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Index has only a getter, so it cannot be assigned. ITaskPanelGroups.Move is the member
        /// that takes a group together with an index.
        /// </summary>
        [DispId(10)]
        int Index { [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        [DispId(12)]
        bool Expanded { [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(13)]
        TaskPanelGroupItems Items { [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
