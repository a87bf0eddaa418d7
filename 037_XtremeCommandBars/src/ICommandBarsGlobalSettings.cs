/*
 * Declares a hidden dispatch interface for global command bar settings, whose CreatePropExchange
 * returns a PropExchange object through DispId 107, while the FHidden flag keeps the interface out
 * of type library browsers.
 */
namespace XtremeCommandBars {
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1910-FEBF-4C62-BD49-AC6556035154")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface ICommandBarsGlobalSettings {
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(107)]
        PropExchange CreatePropExchange();
    }
}
