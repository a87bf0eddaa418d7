// Stand-in for the OLE Automation interop assembly stdole (stdole.dll), which Mono's GAC lacks.
// It declares only the OLE font and picture types the parts use, with the standard OLE Guids and
// DispIds, so the interop and ActiveX wrapper parts compile. No COM object is created here.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace stdole
{
    /// <summary>
    /// The dispatch interface of an OLE font object.
    /// </summary>
    [ComImport]
    [Guid("BEF6E003-A874-101A-8BBA-00AA00300CAB")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFontDisp
    {
    }

    /// <summary>
    /// The properties of an OLE font, reached by their standard DispIds.
    /// </summary>
    [ComImport]
    [Guid("BEF6E003-A874-101A-8BBA-00AA00300CAB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Font
    {
        [DispId(0)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        decimal Size { [return: MarshalAs(UnmanagedType.Currency)] get; [param: MarshalAs(UnmanagedType.Currency)] set; }

        [DispId(3)]
        bool Bold { get; set; }

        [DispId(4)]
        bool Italic { get; set; }

        [DispId(5)]
        bool Underline { get; set; }

        [DispId(6)]
        bool Strikethrough { get; set; }

        [DispId(7)]
        short Weight { get; set; }

        [DispId(8)]
        short Charset { get; set; }
    }

    /// <summary>
    /// The standard OLE font, as the controls' Font properties are typed.
    /// </summary>
    [ComImport]
    [Guid("BEF6E003-A874-101A-8BBA-00AA00300CAB")]
    [CoClass(typeof(StdFontClass))]
    public interface StdFont : Font
    {
    }

    [ComImport]
    [Guid("0BE35203-8F91-11CE-9DE3-00AA004BB851")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class StdFontClass : Font, StdFont
    {
        [DispId(0)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        public virtual extern decimal Size
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Currency)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.Currency)]
            set;
        }

        [DispId(3)]
        public virtual extern bool Bold
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(4)]
        public virtual extern bool Italic
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(5)]
        public virtual extern bool Underline
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(6)]
        public virtual extern bool Strikethrough
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(7)]
        public virtual extern short Weight
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(8)]
        public virtual extern short Charset
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }
    }

    /// <summary>
    /// The dispatch interface of an OLE picture object.
    /// </summary>
    [ComImport]
    [Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPictureDisp
    {
    }

    /// <summary>
    /// The read-only properties of an OLE picture, reached by their standard DispIds. Width and
    /// Height are in HIMETRIC units.
    /// </summary>
    [ComImport]
    [Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Picture
    {
        /// <summary>
        /// The Picture interface of the real stdole assembly also has a Render method (DispId 6).
        /// This stub declares only these five properties, so Render cannot be called through it.
        /// </summary>
        [DispId(0)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int Handle { get; }

        [DispId(2)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int hPal { get; set; }

        [DispId(3)]
        short Type { get; }

        [DispId(4)]
        [ComAliasName("stdole.OLE_XSIZE_HIMETRIC")]
        int Width { get; }

        [DispId(5)]
        [ComAliasName("stdole.OLE_YSIZE_HIMETRIC")]
        int Height { get; }
    }

    /// <summary>
    /// The standard OLE picture, as the controls' Picture and Icon properties are typed.
    /// </summary>
    [ComImport]
    [Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB")]
    [CoClass(typeof(StdPictureClass))]
    public interface StdPicture : Picture
    {
    }

    [ComImport]
    [Guid("0BE35204-8F91-11CE-9DE3-00AA004BB851")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class StdPictureClass : Picture, StdPicture
    {
        [DispId(0)]
        [ComAliasName("stdole.OLE_HANDLE")]
        public virtual extern int Handle
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(2)]
        [ComAliasName("stdole.OLE_HANDLE")]
        public virtual extern int hPal
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(3)]
        public virtual extern short Type
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(4)]
        [ComAliasName("stdole.OLE_XSIZE_HIMETRIC")]
        public virtual extern int Width
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(5)]
        [ComAliasName("stdole.OLE_YSIZE_HIMETRIC")]
        public virtual extern int Height
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
    }
}
