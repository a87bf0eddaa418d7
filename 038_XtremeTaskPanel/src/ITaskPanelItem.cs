/*
 * Declares the smallest dispatch interface shared by task panel groups and their items. Its four
 * members carry the same DispIds as on ITaskPanelGroup and ITaskPanelGroupItem, so a call through
 * it reaches the matching member on either kind of object. IsGroup tells which kind answered.
 */
namespace XtremeTaskPanel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C0DE1910-302B-4777-B101-B66249E16713"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITaskPanelItem
    {
        [DispId(0x66), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool IsGroup();
        [DispId(0x20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetIconPadding([In] int left, [In] int top, [In] int right, [In] int bottom);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x67)]
        void Remove();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x69)]
        void EnsureVisible();
    }
}
