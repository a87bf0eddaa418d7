using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuaroNix
{
    /// <summary>
    /// The images nodes draw by ImageIndex; an image's index is its position in this collection.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-3F8A-4B2E-9D61-7C0E5A1B4D27")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FlowGraphImages : System.Collections.IEnumerable
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(1)] get; }

        /// <summary>
        /// Appends an empty image and returns it; load its picture with LoadFromFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FlowGraphImage AddImage();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RemoveAll();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
    }

    [ComImport]
    [Guid("C0DE1910-8C2D-4A7F-B039-E6F1D4A2C95B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FlowGraphImage
    {
        /// <summary>
        /// Loads the picture from an image file; false when the file could not be read.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        bool LoadFromFile([MarshalAs(UnmanagedType.BStr)] string Path);
    }
}
