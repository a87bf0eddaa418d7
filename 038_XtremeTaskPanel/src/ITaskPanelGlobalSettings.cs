/*
 * Declares a hidden dispatch interface that holds a license string, hands out the ResourceImages
 * collection and creates PropExchange objects.
 */
namespace XtremeTaskPanel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FHidden keeps the interface out of type-library browsers without changing how calls reach
    /// it.
    /// </summary>
    [Guid("C0DE1910-792F-4218-8677-3B4D7443D012"), ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITaskPanelGlobalSettings
    {
        /// <summary>
        /// The returned PropExchange is the type that IImageManagerIcons.DoPropExchange accepts.
        /// </summary>
        [DispId(0x6b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropExchange CreatePropExchange();
        /// <summary>
        /// Licence text, set once per process before any panel is created.
        /// </summary>
        [DispId(1)]
        string License { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// ResourceImages has only a getter, so callers work with the collection it returns rather
        /// than replacing it.
        /// </summary>
        [DispId(2)]
        ResourceImages ResourceImages { [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
