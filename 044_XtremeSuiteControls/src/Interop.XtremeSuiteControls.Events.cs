/*
 * Declares the IDispatch-only source interfaces a sink implements to receive control events.
 * Because each interface is InterfaceIsIDispatch, a call reaches the sink through its DispId and
 * the interface is matched by its Guid, so member order does not matter but every DispId and Guid
 * must match the control's. Arguments arrive as COM types: short button and shift masks, pixel
 * coordinates as int, VARIANTs for object marked Struct, BSTRs for strings, and interface pointers
 * for items, tags and data objects. A by-ref argument carries whatever the handler leaves in it
 * back to the control. One event name can have different DispIds in different interfaces, so each
 * sink must follow its own interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    // Source (event) interfaces of controls whose Ax wrappers connect a sink. The control calls
    // these methods on the sink by DispId; the stock mouse, key and click events use the standard
    // OLE DispIds, ReCreated uses 10001000 as in the other event interfaces of this part.

    [ComImport]
    [Guid("C0DE1910-2BAC-4031-95AA-6ABD3194DE31")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTabControlPageEvents
    {
        /// <summary>
        /// Button and Shift are the stock OLE bit masks; for example Button 1 with Shift 2 is a
        /// press of the left button while Ctrl is held, and x and y are in pixels.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-605)]
        void MouseDown(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-607)]
        void MouseUp(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        /// <summary>
        /// Effect is passed by reference, so the value the handler leaves in it returns to the
        /// control with the call; state is an extra short that OLEDragDrop does not get. Here the
        /// DispId is 3, while _DTabControlEvents gives the same event 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OLEDragOver([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y, short state);

        /// <summary>
        /// Same arguments as OLEDragOver without the trailing state, so code shared between the two
        /// handlers must not expect that short.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OLEDragDrop([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10001000)]
        void ReCreated();
    }

    /// <summary>
    /// Browser events: objects marked UnmanagedType.Struct travel as VARIANTs, so a handler gets
    /// boxed values it must cast, and a ref object the handler replaces is sent back to the control
    /// as a new VARIANT.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-AA21-4BF7-958B-65D7B9E7DF61")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DWebBrowserEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void DownloadComplete();

        /// <summary>
        /// pDisp arrives by value while URL is by ref; reading URL means casting the VARIANT
        /// contents, for example to string when it holds a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void DocumentComplete([MarshalAs(UnmanagedType.Struct)] object pDisp, [MarshalAs(UnmanagedType.Struct)] ref object URL);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void NavigateComplete2([MarshalAs(UnmanagedType.Struct)] object pDisp, [MarshalAs(UnmanagedType.Struct)] ref object URL);

        /// <summary>
        /// Six VARIANTs go by reference, and Cancel is a ref bool carried as VARIANT_BOOL, so a
        /// handler that sets Cancel to true returns -1 to the control when the call ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void BeforeNavigate2([MarshalAs(UnmanagedType.Struct)] object pDisp, [MarshalAs(UnmanagedType.Struct)] ref object URL, [MarshalAs(UnmanagedType.Struct)] ref object Flags, [MarshalAs(UnmanagedType.Struct)] ref object TargetFrameName, [MarshalAs(UnmanagedType.Struct)] ref object PostData, [MarshalAs(UnmanagedType.Struct)] ref object Headers, ref bool Cancel);

        /// <summary>
        /// Text arrives as a BSTR converted to a .NET string; TitleChange and PropertyChange take
        /// their string the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void StatusTextChange([MarshalAs(UnmanagedType.BStr)] string Text);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        void ProgressChange(int Progress, int ProgressMax);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void TitleChange([MarshalAs(UnmanagedType.BStr)] string Text);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void DownloadBegin();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void CommandStateChange(int Command, bool Enable);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void PropertyChange([MarshalAs(UnmanagedType.BStr)] string szProperty);

        /// <summary>
        /// ppDisp is by ref, so an object the handler assigns to it is marshaled back to the
        /// control as a VARIANT; Cancel goes back as in BeforeNavigate2.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        void NewWindow2([MarshalAs(UnmanagedType.Struct)] ref object ppDisp, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        void OnQuit();

        /// <summary>
        /// Four VARIANTs go by ref plus Cancel; StatusCode comes boxed inside a VARIANT, so a
        /// handler must unbox it rather than expect an int parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        void NavigateError([MarshalAs(UnmanagedType.Struct)] object pDisp, [MarshalAs(UnmanagedType.Struct)] ref object URL, [MarshalAs(UnmanagedType.Struct)] ref object Frame, [MarshalAs(UnmanagedType.Struct)] ref object StatusCode, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        void WindowSetResizable(bool Resizable);

        /// <summary>
        /// WindowSetLeft, Top, Width and Height each hand over one int by value and return nothing,
        /// so the handler cannot answer the control through them.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        void WindowSetLeft(int Left);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        void WindowSetTop(int Top);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        void WindowSetWidth(int Width);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        void WindowSetHeight(int Height);

        /// <summary>
        /// IsChildWindow is by value; only Cancel goes back to the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        void WindowClosing(bool IsChildWindow, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        void SetSecureLockIcon(int SecureLockIcon);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10001000)]
        void ReCreated();
    }

    /// <summary>
    /// Three balloon-tip notifications without arguments, then stock click and mouse events; this
    /// interface has no ReCreated member, so a sink of it is never called with DispId 10001000.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-0D6B-4AE1-945A-B3D1CEEE2267")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTrayIconEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void BalloonTipShown();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void BalloonTipClosed();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void BalloonTipClicked();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-601)]
        void DblClick();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-600)]
        void Click();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-607)]
        void MouseUp(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-605)]
        void MouseDown(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
    }

    /// <summary>
    /// Several names here also appear in _DTabControlPageEvents under other DispIds, for example
    /// OLEDragDrop is 7 here and 4 there, so one sink cannot serve both interfaces by DispId.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-9728-407C-B7BD-E48622E6FE46")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTabControlEvents
    {
        /// <summary>
        /// Item comes in as an interface pointer to the tab item, so the handler reaches that item
        /// itself and not a copy of its values.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void SelectedChanged([MarshalAs(UnmanagedType.Interface)] TabControlItem Item);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-607)]
        void MouseUp(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        /// <summary>
        /// Button is an enum value, not the stock short button mask the mouse events carry.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void NavigateButtonClick(XTPTabNavigateButton Button);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-606)]
        void MouseMove(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        /// <summary>
        /// Cancel is by ref; leaving it true when the handler returns sends VARIANT_BOOL -1 back to
        /// the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void BeforeItemClick([MarshalAs(UnmanagedType.Interface)] TabControlItem Item, ref bool Cancel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        void OLEDragOver([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y, short state);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void OLEDragDrop([MarshalAs(UnmanagedType.Interface)] DataObject Data, ref int Effect, short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void ItemOrderChanged([MarshalAs(UnmanagedType.Interface)] TabControlItem Item);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void ItemDblClick([MarshalAs(UnmanagedType.Interface)] TabControlItem Item);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10001000)]
        void ReCreated();
    }

    /// <summary>
    /// Each tag cloud event passes the affected tag as an interface pointer; there is no ReCreated
    /// member here.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-9B26-4E5D-8F16-CE2693DB3C9B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTagCloudEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void RClick([MarshalAs(UnmanagedType.Interface)] TagCloudTag Tag);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void DoubleClick([MarshalAs(UnmanagedType.Interface)] TagCloudTag Tag);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void SelectionChanged([MarshalAs(UnmanagedType.Interface)] TagCloudTag Tag);
    }

    /// <summary>
    /// Declares no members, so a sink built on it has no DispId the control can invoke.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-9E2A-4C72-BA05-91BE9BF1B27E")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTaskbarManagerEvents
    {
    }

    /// <summary>
    /// None of these events carries an argument, so the handler gets no value with the call.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-60A9-4986-A797-13C246802131")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DUpDownEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void UpClick();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void DownClick();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Change();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10001000)]
        void ReCreated();
    }

    /// <summary>
    /// Same click and mouse set as _DTrayIconEvents plus MouseMove, under the same stock DispIds
    /// and signatures, so matching handlers of the two interfaces can share one body.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-B185-40EF-BF10-CA33F7665431")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DLabelEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-600)]
        void Click();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-601)]
        void DblClick();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-605)]
        void MouseDown(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-606)]
        void MouseMove(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-607)]
        void MouseUp(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10001000)]
        void ReCreated();
    }
}
