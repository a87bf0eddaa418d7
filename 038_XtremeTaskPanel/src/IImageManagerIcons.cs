/*
 * Declares the dispatch interface of a COM icon store that maps command ids to images in one or
 * more image states. Images are added by handle, file path, module resource or vector code,
 * removed with RemoveIcon or RemoveAll, and read back with GetImage for a command and a width.
 * DoPropExchange takes the PropExchange type that ITaskPanelGlobalSettings.CreatePropExchange
 * returns. Because the interface is dispatch-only, each call is bound by its DispId, so the order
 * of members here does not matter but every DispId must match the object's.
 */
namespace XtremeTaskPanel
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [Guid("C0DE1910-CD87-48F0-AD57-63682A2F3FCC"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IImageManagerIcons : IEnumerable
    {
        /// <summary>
        /// Number of icons held; callers use it as the next free command id.
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Handle is a 32-bit int, so the icon handle is passed as its numeric value. Command is
        /// the key that GetImage and RemoveIcon later take.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddIcon(int Handle, int Command, XTPImageState imageState);
        /// <summary>
        /// Commands is sent as a VARIANT. A .NET int array, for example, arrives as a SAFEARRAY of
        /// 4-byte integers.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddBitmap(int Handle, [MarshalAs(UnmanagedType.Struct), In] object Commands, XTPImageState imageState, bool Alpha);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadBitmap([MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.Struct), In] object Commands, XTPImageState imageState);
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadBitmapFromResource([ComAliasName("stdole.OLE_HANDLE")] int Module, int Resource, [MarshalAs(UnmanagedType.Struct), In] object Commands, XTPImageState imageState);

        [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadIconFromResource([ComAliasName("stdole.OLE_HANDLE")] int Module, int Resource, int Command, XTPImageState imageState);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LoadIcon([MarshalAs(UnmanagedType.BStr)] string Path, int Command, XTPImageState imageState);
        /// <summary>
        /// Only the three vector loaders return a bool. Each takes a command id and a width in
        /// nWidth, a size that GetImage also asks for.
        /// </summary>
        [DispId(19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool LoadVectorIconFromResource([ComAliasName("stdole.OLE_HANDLE")] int Module, [MarshalAs(UnmanagedType.BStr)] string ResourceType, int Resource, int nIDCommand, int nWidth, XTPImageState imageState);
        [DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool LoadVectorIconCode([MarshalAs(UnmanagedType.BStr)] string Code, int nIDCommand, int nWidth, XTPImageState imageState);
        [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool LoadVectorIcon([MarshalAs(UnmanagedType.BStr)] string Path, int nIDCommand, int nWidth, XTPImageState imageState);
  
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddIcons([MarshalAs(UnmanagedType.Interface)] ImageManagerIcons Icons);
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveIcon(int Command);
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RefreshAll();
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ImageManagerIcon GetImage(int Command, int Width);
        /// <summary>
        /// DispId -4 is the new-enum member. It is marshaled to an IEnumerator so that foreach can
        /// walk the icons.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();

        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DoPropExchange([MarshalAs(UnmanagedType.Interface), In] PropExchange pPX);
    }
}
