// Print preview declarations of the command bars type library that the project's files use: the
// print preview control's dispatch and event interfaces and the print view it shows (a view made by
// another control, e.g. the flow graph's CreatePrintView). Ids are numbered on from the other files.
#pragma warning disable 1591

namespace XtremeCommandBars {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C0DE1910-d408-440b-9306-443f97805077")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPrintView {
    }

    [Guid("C0DE1910-a9f7-42ef-8e43-2d509ead216f")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DPrintPreview {

        [DispId(419)]
        XTPVisualTheme VisualTheme {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set;
        }

        [DispId(420)]
        CommandBar ToolBar {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
        }

        [DispId(421)]
        IPrintView PrintView {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set;
        }

        [DispId(422)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowPrintDialog();
    }

    [Guid("C0DE1910-ad0d-468d-b6cb-dc94dae88078")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DPrintPreviewEvents {

        [DispId(423)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PrintClick();

        [DispId(424)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CloseClick();
    }
}
