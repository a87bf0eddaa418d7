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

        /// <summary>
        /// The licence key the control checks when it is created; the control refuses to run
        /// without a valid one.
        /// </summary>
        [DispId(1)]
        string License
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// The coclass interface of the global settings object; it shares the Guid of
    /// IFlowGraphGlobalSettings.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-CEEC-4E21-9373-07E8998F9214")]
    [CoClass(typeof(FlowGraphGlobalSettingsClass))]
    public interface FlowGraphGlobalSettings : IFlowGraphGlobalSettings
    {
    }

    /// <summary>
    /// The application-wide settings object of the control. Its members have no managed body; the
    /// runtime forwards each call to the COM object by DispId.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-6F3B-4E8A-A2D5-0B9C4E7F1A63")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FPreDeclId)]
    public class FlowGraphGlobalSettingsClass : IFlowGraphGlobalSettings, FlowGraphGlobalSettings
    {
        [DispId(107)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PropExchange CreatePropExchange();

        [DispId(1)]
        public virtual extern string License
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
