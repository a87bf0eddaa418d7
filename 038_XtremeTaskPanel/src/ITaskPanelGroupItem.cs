namespace XtremeTaskPanel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Group item interface; DispIds overlap ITaskPanelGroup deliberately for shared operations, so
    /// keep them unchanged.
    /// </summary>
    [Guid("C0DE1910-60D3-4529-9973-3DEFE0F4ECC6"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface ITaskPanelGroupItem
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        void SetMargins([In] int left, [In] int top, [In] int right, [In] int bottom);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x20)]
        void SetIconPadding([In] int left, [In] int top, [In] int right, [In] int bottom);
        /// <summary>
        /// Output-only in effect: all four values are filled by the component, so callers pass
        /// initialized locals by ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x35)]
        void GetRect(ref int left, ref int top, ref int right, ref int bottom);
        [DispId(0x66), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool IsGroup();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x67)]
        void Remove();
        /// <summary>
        /// AutoHeight lets the component compute height, so cy may then be ignored.
        /// </summary>
        [DispId(0x68), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetSize(int cx, int cy, bool AutoHeight);
        [DispId(0x69), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnsureVisible();
        /// <summary>
        /// Hosts a window in the item; hWnd is an int OLE_HANDLE, which holds only 32-bit handle
        /// values.
        /// </summary>
        [DispId(0x33), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetHandle([ComAliasName("stdole.OLE_HANDLE")] int hWnd);
    }
}
