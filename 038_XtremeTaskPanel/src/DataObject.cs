/*
 * Declares the late-bound dispatch interface of a COM data object that holds values keyed by an
 * integer format, along with a list of file names. GetFormat reports whether a format is present,
 * and GetData returns that format's value as a VARIANT converted to object.
 */
namespace XtremeTaskPanel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C0DE1910-300E-4EB2-AE9B-6F1BA025DF31"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface DataObject
    {
        [DispId(1)]
        DataObjectFiles Files { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool GetFormat(int Format);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetData(int Format);
        /// <summary>
        /// Both arguments may be left out. An omitted optional VARIANT is sent as missing, and the
        /// object decides what a call with missing values does.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetData([MarshalAs(UnmanagedType.Struct), In, Optional] object vValue, [MarshalAs(UnmanagedType.Struct), Optional, In] object Format);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Clear();
    }
}
