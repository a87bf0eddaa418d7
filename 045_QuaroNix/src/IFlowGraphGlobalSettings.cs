using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    /// <summary>
    /// This interface is hidden from type library browsers. Its only member creates settings
    /// exchange objects.
    /// </summary>
    [Guid("C0DE1910-CEEC-4E21-9373-07E8998F9214")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IFlowGraphGlobalSettings
    {
        /// <summary>
        /// Returns a new PropExchange. It must be initialised with one of its CreateAs methods
        /// before values are exchanged.
        /// </summary>
        [DispId(107)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropExchange CreatePropExchange();
    }
}
