using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    /// <summary>
    /// Any element of a page (node, connection, connection point). Selections and hit tests hand
    /// elements back as this interface; callers cast them to the concrete element interface.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-6A3E-4F0B-8D27-1C9B5E4A7F30")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FlowGraphElement
    {
    }

    /// <summary>
    /// A node of a page. Like FlowGraphConnection, Caption uses the stock caption DispId -518 and
    /// Tooltip and Color use 2 and 3; calls are dispatched by DispId.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-2E7C-4B91-A5D4-8F0C3B6E1A92")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FlowGraphNode
    {
        [DispId(1)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        [DispId(-518)]
        string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        string Tooltip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// OLE_COLOR carried as uint, red in the low byte.
        /// </summary>
        [DispId(3)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint Color { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        /// <summary>
        /// Position of the node's top-left corner on the page, in page units.
        /// </summary>
        [DispId(5)]
        double LocationX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        [DispId(6)]
        double LocationY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        /// <summary>
        /// Index into the control's image collection; -1 shows no image.
        /// </summary>
        [DispId(14)]
        int ImageIndex { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(14)] set; }

        [DispId(20)]
        FlowGraphConnectionPoints ConnectionPoints { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(20)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Adds the points named Name; Type is a FlowGraphConnectionPointType value, and an input
        /// plus output type adds one point of each kind under the same name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(21)]
        void AddNamedConnectionPoints([MarshalAs(UnmanagedType.BStr)] string Name, int Type);
    }

    /// <summary>
    /// A node drawn from a custom or built-in shape; it has every member of FlowGraphNode.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-9B4F-4C62-8E15-3D7A0F2C6B84")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FlowGraphNodeCustom : FlowGraphNode
    {
    }
}
