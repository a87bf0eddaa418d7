/*
 * Declares a dispatch interface for a list of bitmaps keyed by an integer nID, added either from a
 * handle or from a file path. Every member except RemoveAll returns a bool from the object.
 */
namespace XtremeTaskPanel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C0DE1910-F9CE-44F1-8991-0F6B7C19336B"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IResourceImageList
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool AddBitmap([In, ComAliasName("stdole.OLE_HANDLE")] int Handle, [In] int nID);
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool LoadBitmap([In, MarshalAs(UnmanagedType.BStr)] string Path, [In] int nID);
        /// <summary>
        /// Remove takes the same nID given to AddBitmap or LoadBitmap, not a position.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Remove([In] int nID);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();
    }
}
