/*
 * Declares the late-bound COM interface for one flow graph page. It is the hub for its content:
 * Nodes, Connections, Groups and Selection each return a separate collection object for the same
 * page. Clipboard work runs through Copy, Cut and Paste, with CanPaste as the query beside Paste,
 * and the view is described by ScrollOffsetX, ScrollOffsetY and ZoomLevel. ScreenToPage and
 * PageToScreen convert a point between the two coordinate systems in place.
 */
namespace QuaroNix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("C0DE1910-C977-43BF-86DE-0BC7FB626E81")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface FlowGraphPage
    {
        /// <summary>
        /// DispId -518 is the standard caption id, so callers that ask for a caption by that id
        /// reach this property.
        /// </summary>
        [DispId(-518)]
        string Caption { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(1)]
        FlowGraphNodes Nodes { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2)]
        FlowGraphConnections Connections { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Id is both readable and writable; it is the value that FlowGraphPages.FindPage takes.
        /// </summary>
        [DispId(5)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(6)]
        FlowGraphSelectedElements Selection { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Takes no argument, so the page acts on itself rather than on a passed element.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void Remove();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void Copy();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void Paste();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void Cut();

        /// <summary>
        /// A bool query with no argument, placed beside Paste so a caller can test it before
        /// pasting.
        /// </summary>
        [DispId(11)]
        bool CanPaste { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Both values are passed by ref with In and Out, so the same two variables supply the
        /// screen point and receive the converted page point.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ScreenToPage([In][Out] ref int x, [In][Out] ref int y);

        /// <summary>
        /// Works the same way as ScreenToPage in the other direction: the page point goes in and
        /// the screen point comes back in the same variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        void PageToScreen([In][Out] ref int x, [In][Out] ref int y);

        [DispId(14)]
        int ScrollOffsetX { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(15)]
        int ScrollOffsetY { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A double, unlike the integer scroll offsets beside it.
        /// </summary>
        [DispId(16)]
        double ZoomLevel { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(17)]
        FlowGraphNodeGroups Groups { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
