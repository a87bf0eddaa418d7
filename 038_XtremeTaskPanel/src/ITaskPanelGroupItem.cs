/*
 * Declares the dispatch interface of one entry inside a task panel group. It covers margins, icon
 * padding, size and rectangle, visibility and removal, attaching a window handle, and display
 * properties such as caption, tooltip, icon, bold text and color. IsGroup, Remove, EnsureVisible
 * and SetIconPadding reuse the DispIds of ITaskPanelItem, and ITaskPanelGroupItems creates and
 * finds these entries as TaskPanelGroupItem.
 */
namespace XtremeTaskPanel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C0DE1910-60D3-4529-9973-3DEFE0F4ECC6"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface ITaskPanelGroupItem
    {
        /// <summary>
        /// Margins run left, top, right, bottom, the same order as SetIconPadding and GetRect.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        void SetMargins([In] int left, [In] int top, [In] int right, [In] int bottom);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x20)]
        void SetIconPadding([In] int left, [In] int top, [In] int right, [In] int bottom);
        /// <summary>
        /// The four variables are passed by reference so the object can write the item's rectangle
        /// edges back into them. For example, with left 10 and right 110 written back, the item is
        /// 100 wide.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x35)]
        void GetRect(ref int left, ref int top, ref int right, ref int bottom);
        [DispId(0x66), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool IsGroup();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x67)]
        void Remove();
        /// <summary>
        /// Shares DispId 0x68 with ITaskPanelGroup.SetIconSize, which takes two arguments, so a
        /// call through the other interface sends a different argument count to the same member.
        /// </summary>
        [DispId(0x68), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetSize(int cx, int cy, bool AutoHeight);
        [DispId(0x69), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnsureVisible();
        /// <summary>
        /// hWnd is a 32-bit int carrying the window handle's numeric value.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetHandle([ComAliasName("stdole.OLE_HANDLE")] int hWnd);
        /// <summary>
        /// The properties below are the ones the project reads and sets; Id, Caption and Tooltip keep
        /// the same DispIds as on ITaskPanelGroup. Their DispIds are assigned here, as the control's
        /// type library is not at hand.
        /// </summary>
        [DispId(1)]
        int Id { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(2)]
        string Caption { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        string Tooltip { [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(4)]
        bool Enabled { [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(5)]
        bool Visible { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Tag is a VARIANT, so any value that converts to one can be stored, and it is read back
        /// as object.
        /// </summary>
        [DispId(6)]
        object Tag { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// IconIndex is an int here but an optional VARIANT in ITaskPanelGroupItems.Add and Insert.
        /// </summary>
        [DispId(7)]
        int IconIndex { [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        [DispId(8)]
        bool Bold { [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// TextColor is an OLE_COLOR. With a zero high byte it is laid out as 0x00BBGGRR, so blue
        /// is 0x00FF0000.
        /// </summary>
        [DispId(9)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint TextColor { [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: ComAliasName("stdole.OLE_COLOR")] set; }
    }
}
