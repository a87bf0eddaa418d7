namespace XtremeTaskPanel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Hidden from type-library browsers; its only member creates PropExchange objects for the
    /// collections' DoPropExchange.
    /// </summary>
    [Guid("C0DE1910-792F-4218-8677-3B4D7443D012"), ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITaskPanelGlobalSettings
    {
        /// <summary>
        /// DispId 0x6b is the component's fixed dispatch id; do not renumber.
        /// </summary>
        [DispId(0x6b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropExchange CreatePropExchange();
    }
}
