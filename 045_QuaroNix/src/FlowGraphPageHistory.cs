/*
 * Declares the late-bound COM interface for back and forward page navigation. GoBackward and
 * GoForward each have a bool property beside them, CanGoBackward and CanGoForward, that a caller
 * can read before stepping, and Clear takes no argument.
 */
namespace QuaroNix
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C0DE1910-FAB3-4948-9EDB-B96FB4C670BF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface FlowGraphPageHistory
    {
        [DispId(0x3e8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoBackward();

        [DispId(0x3e9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoForward();

        [DispId(0x3ea)]
        bool CanGoBackward { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

        [DispId(0x3eb)]
        bool CanGoForward { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

        [DispId(0x3ec)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// Takes two FlowGraphNode objects, a source and a target, each passed as a COM interface
        /// pointer.
        /// </summary>
        [DispId(0x3f7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AnimatePageTransition([MarshalAs(UnmanagedType.Interface)] FlowGraphNode NodeFrom, [MarshalAs(UnmanagedType.Interface)] FlowGraphNode NodeTo);
    }
}
