/*
 * Declares the COM interop surface through which managed code drives the suite's controls:
 * dispatch interfaces with their members, coclass interfaces that pair them with empty event
 * interfaces, one creatable class, and the enums those members take. Calls go through IDispatch,
 * each routed by the DispId a member carries. Strings cross as BSTR, colours as 32-bit OLE_COLOR
 * values and window or image handles as 32-bit ints. Enum values cross as their int value, so each
 * member's number, not its name, is what the control receives. None of these members has a managed
 * body; the runtime forwards each call to the COM object behind the reference.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    // The coclass interfaces, the remaining dispatch interfaces and the enums that the classes in
    // this part name. Each coclass interface shares the Guid of its default interface and names
    // its class in CoClass, so "new TaskDialog()" creates a TaskDialogClass. The _Event interfaces
    // carry no events here: the Ax wrappers connect their own sinks to the source interfaces.

    [ComImport]
    [Guid("C0DE1910-9E0F-4AF4-89A0-F0B68ADD87B9")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITagCloudsStyles
    {
        /// <summary>
        /// Takes no arguments and reports nothing back, so a caller that needs to know which scores
        /// exist afterwards has to ask ScoreExists or enumerate the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void InitDefaultStyles();

        /// <summary>
        /// The style crosses as an interface pointer, not as a VARIANT. The parameter's name plays
        /// no part in the call, because late binding finds the member by DispId 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.Interface)] TagCloudStyle __MIDL__ITagCloudsStyles0000);

        /// <summary>
        /// Entries are addressed by an int Score, as in GetStyle and ScoreExists, so removal takes
        /// the score and no style object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Remove(int Score);

        /// <summary>
        /// Clears this styles collection. It is a different member from _DTagCloud.RemoveAll, which
        /// sits on the tag cloud itself and has its own DispId there.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void RemoveAll();

        /// <summary>
        /// Returns the style as an interface pointer. ScoreExists answers the same lookup as a
        /// bool, so testing it first keeps a caller from depending on what GetStyle hands back for
        /// a score that is absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TagCloudStyle GetStyle(int Score);

        /// <summary>
        /// Takes only the style object, with no score argument of the kind GetStyle and Remove
        /// take.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SetStyle([MarshalAs(UnmanagedType.Interface)] TagCloudStyle __MIDL__ITagCloudsStyles0001);

        /// <summary>
        /// Returns a bool for an int key and has no side effect visible in its signature, which
        /// makes it the cheap guard before GetStyle or Remove.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        bool ScoreExists(int Score);

        /// <summary>
        /// TagCloudStyle carries no CoClass attribute, so "new TagCloudStyle()" does not compile.
        /// This call is how a caller obtains a style object to pass to Add or SetStyle.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TagCloudStyle CreateStyle();
    }

    /// <summary>
    /// Because it also derives from IEnumerable, foreach works over the collection. Items come
    /// through the non-generic IEnumerator as object and need a cast to TagCloudStyle.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-9E0F-4AF4-89A0-F0B68ADD87B9")]
    [CoClass(typeof(TagCloudsStylesClass))]
    public interface TagCloudsStyles : ITagCloudsStyles, System.Collections.IEnumerable
    {
    }

    /// <summary>
    /// Buttons and radio buttons are named by an int Id that the caller chooses when adding them.
    /// The enable and click calls take that same Id, and ShowDialog returns an int.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-94A2-4A78-94E2-AD7C0FB908D9")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTaskDialog
    {
        /// <summary>
        /// A synchronous dispatch call: the calling thread waits until the COM method returns its
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(33)]
        int ShowDialog();

        /// <summary>
        /// Id is the caller's own number for this button. EnableButton and ClickButton later take
        /// that same int to name it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(34)]
        void AddButton([MarshalAs(UnmanagedType.BStr)] string Text, int Id);

        /// <summary>
        /// Radio buttons have their own Id calls, EnableRadioButton and ClickRadioButton, separate
        /// from the push-button ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        void AddRadioButton([MarshalAs(UnmanagedType.BStr)] string Text, int Id);

        /// <summary>
        /// Takes no arguments. It is the one member here that is not about adding, enabling or
        /// clicking an Id or setting the progress bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        void Reset();

        /// <summary>
        /// Id is the number given to AddRadioButton, and Enable crosses as a dispatch boolean.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(37)]
        void EnableRadioButton(int Id, bool Enable);

        /// <summary>
        /// Same shape as EnableRadioButton, but for Ids given to AddButton.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        void EnableButton(int Id, bool Enable);

        /// <summary>
        /// Names the button by the Id passed to AddButton.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        void ClickButton(int Id);

        /// <summary>
        /// Names the radio button by the Id passed to AddRadioButton.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(40)]
        void ClickRadioButton(int Id);

        /// <summary>
        /// Min comes before Max. For example, SetProgressBarRange(0, 100) gives a range of 0 to
        /// 100.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(41)]
        void SetProgressBarRange(int Min, int Max);

        /// <summary>
        /// Both arguments go in one call: the bool selects start or stop, and MilliSeconds is
        /// passed along with it as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(42)]
        void StartProgressBarMarquee(bool StartMarquee, int MilliSeconds);

        /// <summary>
        /// Takes no arguments; the box is added to the dialog's configuration like the Add calls
        /// above.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(43)]
        void AddInputBox();

        /// <summary>
        /// Parameters is optional and has no default value. When a C# caller omits it, the compiler
        /// passes Type.Missing, which reaches COM as a missing-argument VARIANT. The bool result is
        /// the only report of whether the XML was taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(49)]
        bool CreateFromXML([MarshalAs(UnmanagedType.BStr)] string XMLString, [MarshalAs(UnmanagedType.BStr)] string Section, [MarshalAs(UnmanagedType.Struct), Optional, In] object Parameters);

        /// <summary>
        /// -552 is the standard DISPID_ABOUTBOX that OLE containers call for a control's About
        /// command. Every AboutBox in this file that carries a DispId uses it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// Joins the dispatch members with an empty event interface, so a TaskDialog reference exposes
    /// exactly the members of _DTaskDialog.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-94A2-4A78-94E2-AD7C0FB908D9")]
    [CoClass(typeof(TaskDialogClass))]
    public interface TaskDialog : _DTaskDialog, _DTaskDialogEvents_Event
    {
    }

    /// <summary>
    /// ComVisible(false) keeps this interface out of what COM sees of the assembly, and FHidden
    /// hides it from type-library browsers. Its only use is as a managed base of TaskDialog.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DTaskDialogEvents_Event
    {
    }

    /// <summary>
    /// Drives the taskbar button: an overlay icon, a progress bar set through separate range,
    /// position and state calls, and a jump list reached through a read-only property.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-F7A9-4F12-9C33-DDA82D3A7E48")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTaskbarManager
    {
        /// <summary>
        /// The icon is an ImageManagerIcon interface pointer, such as one taken from an
        /// ImageManagerIcons collection, and Description is a BSTR. The bool result reports the
        /// outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        bool SetOverlayIcon([MarshalAs(UnmanagedType.Interface)] ImageManagerIcon Icon, [MarshalAs(UnmanagedType.BStr)] string Description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SetProgressBarRange(int RangeMin, int RangeMax);

        /// <summary>
        /// With RangeMin 0 and RangeMax 200 set by SetProgressBarRange, a ProgressPos of 50 lies a
        /// quarter of the way along the range.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void SetProgressBarPosition(int ProgressPos);

        /// <summary>
        /// TaskbarProgressFlag crosses as its int value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SetProgressBarState(TaskbarProgressFlag Flags);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();

        /// <summary>
        /// Get-only, so the jump list object is reached through this property and cannot be
        /// replaced through it.
        /// </summary>
        [DispId(5)]
        TaskbarManagerJumpList JumpList { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport]
    [Guid("C0DE1910-F7A9-4F12-9C33-DDA82D3A7E48")]
    [CoClass(typeof(TaskbarManagerClass))]
    public interface TaskbarManager : _DTaskbarManager, _DTaskbarManagerEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DTaskbarManagerEvents_Event
    {
    }

    /// <summary>
    /// A tooltip settings object. The tab control and the up-down control each hand one out through
    /// their ToolTipContext properties.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-CB28-4171-B9E1-84D4154A4CDB")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IToolTipContext
    {
        /// <summary>
        /// The parameter has the same name as the method. It is a plain bool and is passed together
        /// with the icon to use for the title.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void ShowTitleAndDescription(bool ShowTitleAndDescription, XTPToolTipIcon IconTitle);

        /// <summary>
        /// Returns a bool, so a caller can check support before relying on balloon-style tooltips.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool IsBalloonStyleSupported();

        /// <summary>
        /// The arguments run Left, Top, Right, Bottom, the same order used by SetRect, GetRect and
        /// GetClientRect in this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void SetMargin(int Left, int Top, int Right, int Bottom);

        /// <summary>
        /// ImageBase is passed as a plain int next to the on/off flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void ShowImage(bool ShowImage, int ImageBase);
    }

    /// <summary>
    /// CoClass makes "new ToolTipContext()" create a ToolTipContextClass. Unlike the control
    /// coclasses, it has no event interface.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-CB28-4171-B9E1-84D4154A4CDB")]
    [CoClass(typeof(ToolTipContextClass))]
    public interface ToolTipContext : IToolTipContext
    {
    }

    /// <summary>
    /// A notification-area icon: a Text and an Icon property, a balloon tip, and a pair of calls
    /// that move a window into and out of the tray by its handle.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-9693-452B-AAE4-959293D68B3E")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTrayIcon
    {
        /// <summary>
        /// TipIcon is a plain int, not an enum, so the caller passes the number the control
        /// expects. Timeout is also an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void ShowBalloonTip(int Timeout, [MarshalAs(UnmanagedType.BStr)] string TipTitle, [MarshalAs(UnmanagedType.BStr)] string TipText, int TipIcon);

        /// <summary>
        /// The window handle is a 32-bit OLE_HANDLE, so a managed IntPtr handle has to be narrowed,
        /// for example with ToInt32(). Windows keeps window handle values within 32 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void MinimizeToTray([ComAliasName("stdole.OLE_HANDLE")] int hWnd);

        /// <summary>
        /// Takes the same 32-bit window handle as MinimizeToTray.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void MaximizeFromTray([ComAliasName("stdole.OLE_HANDLE")] int hWnd);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();

        /// <summary>
        /// -517 is the standard DISPID_TEXT, so containers that read a control's Text by dispatch
        /// id find this property.
        /// </summary>
        [DispId(-517)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-517)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-517)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The type is a stdole picture object, not a System.Drawing icon, so a managed image needs
        /// converting to an OLE picture before it is assigned.
        /// </summary>
        [DispId(1)]
        stdole.StdPicture Icon { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }
    }

    /// <summary>
    /// Exposes the tray icon's dispatch members under the coclass name; events are connected
    /// separately.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-9693-452B-AAE4-959293D68B3E")]
    [CoClass(typeof(TrayIconClass))]
    public interface TrayIcon : _DTrayIcon, _DTrayIconEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DTrayIconEvents_Event
    {
    }

    /// <summary>
    /// Tree view control members: label editing, visible-count and hit testing, icon and item
    /// sizing, explorer styling and OLE drag.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-D39F-4B8B-B642-7719DC84024C")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTreeView
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        void StartLabelEdit();

        /// <summary>
        /// Returns an int computed by the control at the time of the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        int GetVisibleCount();

        /// <summary>
        /// Takes float coordinates, unlike the pixel ints of _DTagCloud.HitTest and
        /// _DTabControl.HitTest. The result is an opaque TreeViewNode reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TreeViewNode HitTest(float x, float y);

        /// <summary>
        /// Takes no arguments; the drag starts from the control's own state.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(62)]
        void OLEDrag();

        /// <summary>
        /// Has the same (cx, cy) int signature as ITabPaintManager.SetIconSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(31)]
        void SetIconSize(int cx, int cy);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();

        /// <summary>
        /// Both flags are marked [In] and are passed in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(72)]
        void EnableExplorerStyle([In] bool Enable, [In] bool AutoHideExpandButtons);

        /// <summary>
        /// Returns a 16-bit short, so heights run at most to 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(112)]
        short GetItemHeight();

        /// <summary>
        /// Height is a short, so values above 32767 cannot be expressed. The call also returns a
        /// short.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(113)]
        short SetItemHeight(short Height);
    }

    /// <summary>
    /// Exposes the tree view's dispatch members under the coclass name TreeView.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-D39F-4B8B-B642-7719DC84024C")]
    [CoClass(typeof(TreeViewClass))]
    public interface TreeView : _DTreeView, _DTreeViewEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DTreeViewEvents_Event
    {
    }

    /// <summary>
    /// One item of a popup window. Its text colour, font, alignment and icons are set through
    /// properties and SetIcon or SetIcons, and its size is worked out by CalculateWidth and
    /// CalculateHeight.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-C7C2-4970-A62F-45ACB4615159")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPopupControlItem
    {
        /// <summary>
        /// An int the caller assigns to tell items apart; it is readable and writable.
        /// </summary>
        [DispId(1)]
        int Id { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        bool HyperLink { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        int IconIndex { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

        [DispId(4)]
        bool Button { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The value crosses as an int. For example, xtpAlignLeftCenter sends 0x24, which is 36.
        /// </summary>
        [DispId(5)]
        XTPItemAlignment TextAlignment { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// OLE_COLOR packs colour as 0x00BBGGRR, so pure red is 0x000000FF. ColorTranslator.ToOle
        /// produces this form from a System.Drawing.Color.
        /// </summary>
        [DispId(6)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint TextColor { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A stdole font object rather than a System.Drawing.Font.
        /// </summary>
        [DispId(7)]
        stdole.StdFont Font { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// Get-only. CalculateWidth is the member here that recomputes the item's width.
        /// </summary>
        [DispId(8)]
        int Width { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Handle is a 32-bit OLE_HANDLE. itemIcon picks the state the icon is for: normal is 1,
        /// selected is 2 and pressed is 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void SetIcon([ComAliasName("stdole.OLE_HANDLE")] int Handle, XTPPopupItemIcon itemIcon);

        /// <summary>
        /// Same as SetIcon, with an OLE_COLOR TransparentColor in the 0x00BBGGRR form between the
        /// handle and the state.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void SetIcons([ComAliasName("stdole.OLE_HANDLE")] int Handle, [ComAliasName("stdole.OLE_COLOR")] uint TransparentColor, XTPPopupItemIcon itemIcon);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        void CenterIcon();

        /// <summary>
        /// Takes no arguments and returns nothing, so any height it computes stays inside the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        void CalculateHeight();

        /// <summary>
        /// Takes no arguments and returns nothing. Width is the member here that reads a width
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        void CalculateWidth();
    }

    /// <summary>
    /// CoClass makes "new PopupControlItem()" create a PopupControlItemClass.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-C7C2-4970-A62F-45ACB4615159")]
    [CoClass(typeof(PopupControlItemClass))]
    public interface PopupControlItem : IPopupControlItem
    {
    }

    /// <summary>
    /// Like the other control coclasses, it joins the control's dispatch interface with an empty
    /// event interface.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-73D8-4ADF-8EFA-CB2757CA1C22")]
    [CoClass(typeof(ProgressBarClass))]
    public interface ProgressBar : _DProgressBar, _DProgressBarEvents_Event
    {
    }

    /// <summary>
    /// An empty event interface. ComVisible(false) keeps it from COM, and its only role is as a
    /// base of ProgressBar.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DProgressBarEvents_Event
    {
    }

    /// <summary>
    /// A coclass interface for the push button, joined with its empty event interface.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-BCC5-4968-831B-8107FB93DAF8")]
    [CoClass(typeof(PushButtonClass))]
    public interface PushButton : _DPushButton, _DPushButtonEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DPushButtonEvents_Event
    {
    }

    /// <summary>
    /// A coclass interface for the radio button, joined with its empty event interface.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-20FB-4390-8152-48E50DD2E00D")]
    [CoClass(typeof(RadioButtonClass))]
    public interface RadioButton : _DRadioButton, _DRadioButtonEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DRadioButtonEvents_Event
    {
    }

    /// <summary>
    /// A coclass interface for the resizer, joined with its empty event interface.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-39C1-424F-9D94-FCA6112260B9")]
    [CoClass(typeof(ResizerClass))]
    public interface Resizer : _DResizer, _DResizerEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DResizerEvents_Event
    {
    }

    /// <summary>
    /// A coclass interface for the scroll bar, joined with its empty event interface.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-EC4A-4D21-90B9-E63C79E049EB")]
    [CoClass(typeof(ScrollBarClass))]
    public interface ScrollBar : _DScrollBar, _DScrollBarEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DScrollBarEvents_Event
    {
    }

    /// <summary>
    /// A coclass interface for the slider, joined with its empty event interface.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-CF42-4D20-AA31-4A441110286D")]
    [CoClass(typeof(SliderClass))]
    public interface Slider : _DSlider, _DSliderEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DSliderEvents_Event
    {
    }

    /// <summary>
    /// Settings shared by the suite as a whole: the licence text, the resource images, and a
    /// factory for PropExchange channels.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-452F-4025-82F5-30BB17D9824A")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISuiteControlsGlobalSettings
    {
        /// <summary>
        /// Returns a PropExchange as an interface pointer. It is the only factory member in this
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropExchange CreatePropExchange();

        /// <summary>
        /// The licence text the controls check when they are created.
        /// </summary>
        [DispId(1)]
        string License { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The resource images (visual theme) the controls draw with.
        /// </summary>
        [DispId(106)]
        ResourceImages ResourceImages { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(106)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// CoClass makes "new SuiteControlsGlobalSettings()" create a SuiteControlsGlobalSettingsClass.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-452F-4025-82F5-30BB17D9824A")]
    [CoClass(typeof(SuiteControlsGlobalSettingsClass))]
    public interface SuiteControlsGlobalSettings : ISuiteControlsGlobalSettings
    {
    }

    /// <summary>
    /// DefaultMember("Item") together with DispId 0 on Item makes Item the default member for
    /// late-bound callers. C# gets no indexer from either attribute and has to call Item(index) by
    /// name.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4477-4F0A-BD69-DD281491CAE2")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMember("Item")]
    public interface _DTabControl
    {
        /// <summary>
        /// Child is a 32-bit window handle for the page window, and Image is an int. The new item
        /// comes back as a TabControlItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TabControlItem InsertItem(int Index, [MarshalAs(UnmanagedType.BStr)] string Caption, [ComAliasName("stdole.OLE_HANDLE")] int Child, int Image);

        /// <summary>
        /// The list is typed object and marshalled as IDispatch, unlike the Icons property, which
        /// takes an ImageManagerIcons.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void SetImageList([MarshalAs(UnmanagedType.IDispatch)] object ImageList);

        /// <summary>
        /// Removes by index; the Index values are the same ones InsertItem and Item take.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void RemoveItem(int Index);

        /// <summary>
        /// DispId 0 is DISPID_VALUE, the default member, which is why [DefaultMember("Item")] on
        /// the interface names this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TabControlItem Item(int Index);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        void RemoveAll();

        /// <summary>
        /// Takes int coordinates, not the floats of _DTreeView.HitTest. The result is the
        /// TabControlItem at that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TabControlItem HitTest(int x, int y);

        /// <summary>
        /// Both the button and its flags cross as int values.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        void ShowNavigateButton(XTPTabNavigateButton Button, XTPTabNavigateButtonFlags Flags);

        /// <summary>
        /// Returns all four edges in one call through out parameters. ClientLeft, ClientTop,
        /// ClientWidth and ClientHeight give the area as floats instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        void GetClientRect(out int Left, out int Top, out int Right, out int Bottom);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();

        /// <summary>
        /// -515 is the standard DISPID_HWND. The value is a 32-bit OLE_HANDLE int.
        /// </summary>
        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        /// <summary>
        /// -514 is the standard DISPID_ENABLED.
        /// </summary>
        [DispId(-514)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        /// <summary>
        /// -512 is the standard DISPID_FONT. The value is a stdole font object.
        /// </summary>
        [DispId(-512)]
        stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] set; }

        [DispId(8)]
        bool AllowReorder { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

        /// <summary>
        /// Settable with a whole ImageManagerIcons collection. The int Image passed to InsertItem
        /// is a separate, plain number.
        /// </summary>
        [DispId(11)]
        ImageManagerIcons Icons { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(20)]
        bool DrawFocusRect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(20)] set; }

        [DispId(-611)]
        bool RightToLeft { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] set; }

        [DispId(38)]
        bool AutoResizeClient { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(38)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(38)] set; }

        /// <summary>
        /// Both gettable and settable, unlike the get-only counts elsewhere in this file.
        /// </summary>
        [DispId(7)]
        int ItemCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        /// <summary>
        /// An int position, while Selected returns the item object itself.
        /// </summary>
        [DispId(40)]
        int SelectedItem { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(40)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(40)] set; }

        [DispId(41)]
        XTPTabAppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(41)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(41)] set; }

        /// <summary>
        /// ITabPaintManager.IsColorSupported takes the same XTPTabColorStyle, so a value can be
        /// tested there.
        /// </summary>
        [DispId(42)]
        XTPTabColorStyle Color { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(42)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(42)] set; }

        /// <summary>
        /// An int offset read or set directly.
        /// </summary>
        [DispId(45)]
        int HeaderScrollOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(45)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(45)] set; }

        [DispId(46)]
        bool EnableMarkup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(46)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(46)] set; }

        /// <summary>
        /// Uses this namespace's OLEDropConstants, whose three members run 0, 1 and 2.
        /// </summary>
        [DispId(52)]
        OLEDropConstants OLEDropMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)] set; }

        [DispId(22)]
        XTPTabItemButtonFlags ShowCloseItemButton { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(22)] set; }

        /// <summary>
        /// The same property with the same DispId also appears on _DTabControlPage, _DWebBrowser
        /// and _DUpDown.
        /// </summary>
        [DispId(10002000)]
        bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// Get-only. Paint settings go through the returned TabPaintManager.
        /// </summary>
        [DispId(2)]
        TabPaintManager PaintManager { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Returns the selected item as an object; SelectedItem gives its int position.
        /// </summary>
        [DispId(10)]
        TabControlItem Selected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Get-only. Tooltip settings are changed on the returned ToolTipContext.
        /// </summary>
        [DispId(12)]
        ToolTipContext ToolTipContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Floats, unlike the ints GetClientRect returns for the same area.
        /// </summary>
        [DispId(16)]
        float ClientLeft { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(16)] get; }

        [DispId(17)]
        float ClientTop { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(17)] get; }

        [DispId(18)]
        float ClientWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(18)] get; }

        [DispId(19)]
        float ClientHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(19)] get; }
    }

    [ComImport]
    [Guid("C0DE1910-4477-4F0A-BD69-DD281491CAE2")]
    [CoClass(typeof(TabControlClass))]
    public interface TabControl : _DTabControl, _DTabControlEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DTabControlEvents_Event
    {
    }

    /// <summary>
    /// One tab item. It can move itself to another index, report its rectangle and scroll itself
    /// into view.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4CFA-4E8B-849C-78E993CEA119")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITabControlItem
    {
        /// <summary>
        /// Index is the same kind of int index that _DTabControl.InsertItem and Item take.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        void Move(int Index);

        /// <summary>
        /// Returns Left, Top, Right and Bottom in one call through out ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        void GetRect(out int Left, out int Top, out int Right, out int Bottom);

        /// <summary>
        /// Takes no arguments. _DTabControl.HeaderScrollOffset is the matching readable and
        /// writable offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        void EnsureVisible();
    }

    [ComImport]
    [Guid("C0DE1910-4CFA-4E8B-849C-78E993CEA119")]
    [CoClass(typeof(TabControlItemClass))]
    public interface TabControlItem : ITabControlItem
    {
    }

    /// <summary>
    /// A margin object set in one call with four ints.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-EBCF-4E57-9B48-E35EF6F48A70")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITabManagerMargin
    {
        /// <summary>
        /// Left, Top, Right, Bottom order, the same as SetMargin and GetRect.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void SetRect(int Left, int Top, int Right, int Bottom);
    }

    [ComImport]
    [Guid("C0DE1910-EBCF-4E57-9B48-E35EF6F48A70")]
    [CoClass(typeof(TabManagerMarginClass))]
    public interface TabManagerMargin : ITabManagerMargin
    {
    }

    /// <summary>
    /// The tab control's painting settings, reached through _DTabControl.PaintManager.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-F20F-4B52-AA94-973FDA02BD1E")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITabPaintManager
    {
        /// <summary>
        /// Takes the same XTPTabColorStyle that _DTabControl.Color holds and returns a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        bool IsColorSupported(XTPTabColorStyle Color);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        void SetIconSize(int cx, int cy);
    }

    [ComImport]
    [Guid("C0DE1910-F20F-4B52-AA94-973FDA02BD1E")]
    [CoClass(typeof(TabPaintManagerClass))]
    public interface TabPaintManager : ITabPaintManager
    {
    }

    /// <summary>
    /// A tag cloud. Tags are added with a score and text, picked by pixel hit testing or CurSel,
    /// and drawn with gradient and border colours set as OLE_COLOR values.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-4181-4A7F-9344-EBF294526814")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTagCloud
    {
        /// <summary>
        /// Score and Text are given together, and the created TagCloudTag comes back as an
        /// interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TagCloudTag Add(int Score, [MarshalAs(UnmanagedType.BStr)] string Text);

        /// <summary>
        /// Takes no tag argument. The tag it acts on is the one CurSel holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        void RemoveSelectedTag();

        /// <summary>
        /// Takes no arguments and empties the cloud's tags.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        void RemoveAll();

        /// <summary>
        /// Takes no arguments; the layout is recomputed inside the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        void RecalcLayout();

        /// <summary>
        /// x and y are pixel ints (OLE_XPOS_PIXELS and OLE_YPOS_PIXELS), unlike the float
        /// coordinates of _DTreeView.HitTest.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TagCloudTag HitTest([ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        void RestoreDefaults();

        /// <summary>
        /// Like RemoveSelectedTag, it names no tag and acts on the tag CurSel holds, taking the new
        /// score and text.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        void EditSelectedTag(int Score, [MarshalAs(UnmanagedType.BStr)] string Text);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();

        [DispId(1)]
        int TagCloudMargin { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        [DispId(2)]
        int TagCloudPadding { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        [DispId(3)]
        bool EnableTooltip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        [DispId(4)]
        bool EnableFocusRect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        /// <summary>
        /// SortOrder and IsAscending are separate properties and are set independently.
        /// </summary>
        [DispId(5)]
        XTPTagCloudSort SortOrder { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// Settable with a tag object, which is how a caller chooses the tag that RemoveSelectedTag
        /// and EditSelectedTag act on.
        /// </summary>
        [DispId(6)]
        TagCloudTag CurSel { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// Light and dark colours are OLE_COLOR values (0x00BBGGRR), with BackgroundGradientFactor
        /// and HorizontalGradient alongside.
        /// </summary>
        [DispId(7)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackgroundGradientColorLight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        [DispId(8)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackgroundGradientColorDark { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

        /// <summary>
        /// A float, unlike the int and colour properties around it.
        /// </summary>
        [DispId(9)]
        float BackgroundGradientFactor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] set; }

        [DispId(10)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BorderColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] set; }

        [DispId(17)]
        bool HorizontalGradient { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(17)] set; }

        [DispId(18)]
        bool IsAscending { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(18)] set; }
    }

    [ComImport]
    [Guid("C0DE1910-4181-4A7F-9344-EBF294526814")]
    [CoClass(typeof(TagCloudClass))]
    public interface TagCloud : _DTagCloud, _DTagCloudEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DTagCloudEvents_Event
    {
    }

    /// <summary>
    /// A tab page window with a handle, background colour, picture and drop mode.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-F35E-4E40-91C3-AEA77EF85AB3")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTabControlPage
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        void AboutBox();

        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        /// <summary>
        /// -501 is the standard DISPID_BACKCOLOR. The value is an OLE_COLOR in 0x00BBGGRR form.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] set; }

        [DispId(52)]
        OLEDropConstants OLEDropMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)] set; }

        [DispId(11)]
        stdole.StdPicture Picture { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] set; }

        /// <summary>
        /// PictureAlignmentStyle declares no members, so values are written as casts, such as
        /// (PictureAlignmentStyle)1.
        /// </summary>
        [DispId(12)]
        PictureAlignmentStyle PictureAlignment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] set; }

        [DispId(10002000)]
        bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        [DispId(1)]
        bool AutoSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }
    }

    [ComImport]
    [Guid("C0DE1910-F35E-4E40-91C3-AEA77EF85AB3")]
    [CoClass(typeof(TabControlPageClass))]
    public interface TabControlPage : _DTabControlPage, _DTabControlPageEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DTabControlPageEvents_Event
    {
    }

    /// <summary>
    /// A coclass interface for the date-time picker, joined with its empty event interface.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-D0DC-4E43-8B92-55946D1A8DFE")]
    [CoClass(typeof(DateTimePickerClass))]
    public interface DateTimePicker : _DDateTimePicker, _DDateTimePickerEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DDateTimePickerEvents_Event
    {
    }

    [ComImport]
    [Guid("C0DE1910-31B8-4F06-99A6-17A150A6FBE2")]
    [CoClass(typeof(FlatEditClass))]
    public interface FlatEdit : _DFlatEdit, _DFlatEditEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DFlatEditEvents_Event
    {
    }

    [ComImport]
    [Guid("C0DE1910-771D-4652-8C75-7BE414CEA1E3")]
    [CoClass(typeof(FormExtenderClass))]
    public interface FormExtender : _DFormExtender, _DFormExtenderEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DFormExtenderEvents_Event
    {
    }

    /// <summary>
    /// The frame shadow coclasses pair with I-prefixed interfaces and have no event interface.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-87E4-460A-8491-32BD8DE3269C")]
    [CoClass(typeof(FrameShadowClass))]
    public interface FrameShadow : IFrameShadow
    {
    }

    [ComImport]
    [Guid("C0DE1910-9BF8-4337-959A-4629C9286C7A")]
    [CoClass(typeof(FrameShadowManagerClass))]
    public interface FrameShadowManager : IFrameShadowManager
    {
    }

    /// <summary>
    /// Also enumerable, so foreach yields each shadow as object.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-F2DA-4617-AD07-FE7F08C16C0B")]
    [CoClass(typeof(FrameShadowsClass))]
    public interface FrameShadows : IFrameShadows, System.Collections.IEnumerable
    {
    }

    [ComImport]
    [Guid("C0DE1910-A1F7-4397-8CE5-B61747D56B8E")]
    [CoClass(typeof(GroupBoxClass))]
    public interface GroupBox : _DGroupBox, _DGroupBoxEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DGroupBoxEvents_Event
    {
    }

    /// <summary>
    /// A coclass interface for the hex edit control, joined with its empty event interface.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-7F70-434B-9679-BEAB0B8EC24A")]
    [CoClass(typeof(HexEditClass))]
    public interface HexEdit : _DHexEdit, _DHexEditEvents_Event
    {
    }

    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DHexEditEvents_Event
    {
    }

    /// <summary>
    /// A drag-and-drop data object whose formats are named by int.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-300E-4EB2-AE9B-6F1BA025DF31")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DataObject
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Clear();

        /// <summary>
        /// Returns a bool per format number, so a caller can test before calling GetData.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        bool GetFormat(int Format);

        /// <summary>
        /// The data comes back as a VARIANT, which the runtime turns into a managed object of
        /// whatever type it holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetData(int Format);

        /// <summary>
        /// Both arguments are optional VARIANTs. When one is omitted, C# passes Type.Missing for
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SetData([MarshalAs(UnmanagedType.Struct), In, Optional] object vValue, [MarshalAs(UnmanagedType.Struct), In, Optional] object Format);
    }

    /// <summary>
    /// Declares no members, so a reference of this type can only be held and passed on.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-5E3B-4C1F-9B63-3A0F2D6C7E41")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ListViewItem
    {
    }

    [ComImport]
    [Guid("C0DE1910-7A41-4E0C-8D2B-6F9E1C3B5A72")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ListViewColumnHeader
    {
    }

    [ComImport]
    [Guid("C0DE1910-2C6D-4B8A-A1E7-9D4F0B2E8C63")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TreeViewNode
    {
    }

    [ComImport]
    [Guid("C0DE1910-8E1F-4D3C-B5A9-0C7D2E4F6A18")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TagCloudTag
    {
    }

    [ComImport]
    [Guid("C0DE1910-4B9E-4F27-8C15-D3A6E0B7F249")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TagCloudStyle
    {
    }

    /// <summary>
    /// One icon held by an image manager. Id is its only member here.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-AE6D-46A8-BC77-CEE7D5CE9ED7")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ImageManagerIcon
    {
        [DispId(1)]
        int Id { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(1)] get; }
    }

    /// <summary>
    /// The icons of an image manager. Count is the number of icons held; callers register new
    /// icons under it.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-CD87-48F0-AD57-63682A2F3FCC")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IImageManagerIcons : IEnumerable
    {
        /// <summary>
        /// Read-only; icons are added through AddIcon or AddBitmap.
        /// </summary>
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(1)] get; }

        /// <summary>
        /// Handle is an HICON passed as a 32-bit OLE_HANDLE; the icon is stored under Command.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void AddIcon([ComAliasName("stdole.OLE_HANDLE")] int Handle, int Command, XTPImageState imageState);

        /// <summary>
        /// Handle is an HBITMAP; Commands is one id or an array of ids, one per image in the strip.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void AddBitmap([ComAliasName("stdole.OLE_HANDLE")] int Handle, [In, MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState, bool Alpha);

        /// <summary>
        /// Takes no arguments, so icons can be removed only all at once here, with no per-Command
        /// removal.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void RemoveAll();

        /// <summary>
        /// -4 is DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT the object returns in
        /// an IEnumerator, and "new" hides the inherited IEnumerable.GetEnumerator so that foreach
        /// reaches this member.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// The states an item icon is drawn for. The values are bits, so one icon can serve several
    /// states.
    /// </summary>
    /// <summary>
    /// How a popup item's text sits in its rectangle; the values are the Win32 DrawText flags
    /// (left = 0; vertically centred on a single line = DT_VCENTER | DT_SINGLELINE), ORed together.
    /// </summary>
    [Guid("C0DE1910-5B1E-4F7A-9C2D-8E3A6B4D2F71")]
    [Flags]
    public enum XTPItemAlignment
    {
        /// <summary>
        /// 0 means no flags are set, so left alignment combines with any other value without
        /// changing it.
        /// </summary>
        xtpItemAlignTextLeft = 0,
        /// <summary>
        /// 0x24 is 36 in decimal. Because the enum is [Flags], ORing it with xtpItemAlignTextLeft
        /// still gives 36.
        /// </summary>
        xtpAlignLeftCenter = 0x24
    }

    /// <summary>
    /// The values 1, 2 and 4 are distinct bits. The enum is not [Flags], so a combined value such
    /// as 3 names no member and ToString prints "3".
    /// </summary>
    [Guid("C0DE1910-61A4-4C8E-9F0B-2D7E5A3C1B94")]
    public enum XTPPopupItemIcon
    {
        xtpPopupItemIconNormal = 1,
        xtpPopupItemIconSelected = 2,
        xtpPopupItemIconPressed = 4
    }

    /// <summary>
    /// A plain numbering from 0 to 6, with 0 for an unknown theme.
    /// </summary>
    [Guid("C0DE1910-F093-478A-A745-0BE78B9CF98E")]
    public enum XTPCurrentSystemTheme
    {
        xtpSystemThemeUnknown = 0,
        xtpSystemThemeBlue = 1,
        xtpSystemThemeOlive = 2,
        xtpSystemThemeSilver = 3,
        xtpSystemThemeRoyale = 4,
        xtpSystemThemeAero = 5,
        xtpSystemThemeAuto = 6
    }

    /// <summary>
    /// The STDCOLOR values are the Win32 GetSysColor indices; for example, 13 is COLOR_HIGHLIGHT.
    /// The XPCOLOR values begin at 30, above them.
    /// </summary>
    [Guid("C0DE1910-0E11-4AE3-AD8D-AD6D22403E31")]
    public enum XTPColorManagerColor
    {
        STDCOLOR_BACKGROUND = 1,
        STDCOLOR_ACTIVECAPTION = 2,
        STDCOLOR_INACTIVECAPTION = 3,
        STDCOLOR_MENU = 4,
        STDCOLOR_WINDOW = 5,
        STDCOLOR_WINDOWFRAME = 6,
        STDCOLOR_MENUTEXT = 7,
        STDCOLOR_WINDOWTEXT = 8,
        STDCOLOR_CAPTIONTEXT = 9,
        STDCOLOR_ACTIVEBORDER = 10,
        STDCOLOR_INACTIVEBORDER = 11,
        STDCOLOR_APPWORKSPACE = 12,
        STDCOLOR_HIGHLIGHT = 13,
        STDCOLOR_HIGHLIGHTTEXT = 14,
        STDCOLOR_BTNFACE = 15,
        STDCOLOR_BTNSHADOW = 16,
        STDCOLOR_GRAYTEXT = 17,
        STDCOLOR_BTNTEXT = 18,
        STDCOLOR_INACTIVECAPTIONTEXT = 19,
        STDCOLOR_BTNHIGHLIGHT = 20,
        STDCOLOR_3DDKSHADOW = 21,
        STDCOLOR_3DLIGHT = 22,
        STDCOLOR_INFOTEXT = 23,
        STDCOLOR_INFOBK = 24,
        /// <summary>
        /// 25 is skipped, as it is among the Win32 system colour indices, so HOTLIGHT is 26.
        /// </summary>
        STDCOLOR_HOTLIGHT = 26,
        STDCOLOR_GRADIENTACTIVECAPTION = 27,
        STDCOLOR_GRADIENTINACTIVECAPTION = 28,
        XPCOLOR_TOOLBAR_FACE = 30,
        XPCOLOR_HIGHLIGHT = 31,
        XPCOLOR_HIGHLIGHT_BORDER = 32,
        XPCOLOR_HIGHLIGHT_PUSHED = 33,
        /// <summary>
        /// The values are explicit, so source order doesn't matter: 36 and 37 are listed before 34
        /// and 35.
        /// </summary>
        XPCOLOR_HIGHLIGHT_CHECKED = 36,
        XPCOLOR_HIGHLIGHT_CHECKED_BORDER = 37,
        XPCOLOR_ICONSHADDOW = 34,
        XPCOLOR_GRAYTEXT = 35,
        XPCOLOR_TOOLBAR_GRIPPER = 38,
        XPCOLOR_SEPARATOR = 39,
        XPCOLOR_DISABLED = 40,
        XPCOLOR_MENUBAR_FACE = 41,
        XPCOLOR_MENUBAR_EXPANDED = 42,
        XPCOLOR_MENUBAR_BORDER = 43,
        XPCOLOR_MENUBAR_TEXT = 44,
        XPCOLOR_HIGHLIGHT_TEXT = 45,
        XPCOLOR_TOOLBAR_TEXT = 46,
        XPCOLOR_PUSHED_TEXT = 47,
        XPCOLOR_TAB_INACTIVE_BACK = 48,
        XPCOLOR_TAB_INACTIVE_TEXT = 49,
        XPCOLOR_HIGHLIGHT_PUSHED_BORDER = 50,
        XPCOLOR_3DFACE = 51,
        XPCOLOR_3DSHADOW = 52,
        /// <summary>
        /// 53 is not used, so FRAME is 54 and not 53.
        /// </summary>
        XPCOLOR_FRAME = 54,
        XPCOLOR_SPLITTER_FACE = 55,
        XPCOLOR_LABEL = 56,
        XPCOLOR_STATICFRAME = 57
    }

    /// <summary>
    /// The icons of a control's image manager, as its Icons property hands them out.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-CD87-48F0-AD57-63682A2F3FCC")]
    [CoClass(typeof(ImageManagerIconsClass))]
    public interface ImageManagerIcons : IImageManagerIcons
    {
    }

    /// <summary>
    /// ComImport on a class makes "new ImageManagerIconsClass()" ask COM to create the object
    /// registered under the class's Guid. ClassInterface.None means the class adds no interface of
    /// its own, and FCanCreate marks it creatable.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-1B5D-4E9A-8F37-C2A6D0E4B719")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ImageManagerIconsClass : IImageManagerIcons, ImageManagerIcons
    {
        /// <summary>
        /// extern with no body: the runtime forwards each member to the COM object. virtual lets
        /// these members satisfy both IImageManagerIcons and ImageManagerIcons.
        /// </summary>
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] get; }

        /// <summary>
        /// The Command given here is the number the icon is later found by. imageState is one of
        /// the XTPImageState values 0 to 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern void AddIcon([ComAliasName("stdole.OLE_HANDLE")] int Handle, int Command, XTPImageState imageState);

        /// <summary>
        /// Commands is marshalled as a VARIANT, so it can hold one int or an int array. Alpha is a
        /// separate bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        public virtual extern void AddBitmap([ComAliasName("stdole.OLE_HANDLE")] int Handle, [In, MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState, bool Alpha);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern void RemoveAll();

        /// <summary>
        /// This one public method implements both IImageManagerIcons.GetEnumerator and
        /// IEnumerable.GetEnumerator.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// The markup context of a control that draws markup text; nothing here calls into it.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-7E2B-4A91-B6D3-58F0C1A9E264")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface MarkupContext
    {
    }

    /// <summary>
    /// Consecutive values 0 to 4 rather than bits, so ORing them merges states: Hot | Checked is 2
    /// | 3, which is 3, the same as Checked.
    /// </summary>
    [Guid("C0DE1910-A1C6-4B57-9E7F-80C2D9E3B105")]
    public enum XTPImageState
    {
        xtpImageNormal = 0,
        xtpImageDisabled = 1,
        xtpImageHot = 2,
        xtpImageChecked = 3,
        xtpImagePressed = 4
    }

    /// <summary>
    /// A separate type from XtremeReportControl.OLEDropConstants, and it has a third member.
    /// </summary>
    [Guid("C0DE1910-5C2E-4F8B-A3D9-17B6E0C4F832")]
    public enum OLEDropConstants
    {
        /// <summary>
        /// The values are implicit: None 0, Manual 1, Automatic 2.
        /// </summary>
        xtpOLEDropNone,
        xtpOLEDropManual,
        xtpOLEDropAutomatic
    }

    /// <summary>
    /// The states of the popup window, in the order it passes through them when shown.
    /// </summary>
    [Guid("C0DE1910-2D7F-4A36-B1C8-9E5F0A3D6B27")]
    public enum XTPPopupState
    {
        xtpPopupStateClosed = 0,
        xtpPopupStateExpanding = 1,
        xtpPopupStateShow = 2,
        xtpPopupStateCollapsing = 3
    }

    /// <summary>
    /// Values run 0 to 3, and 0 turns animation off.
    /// </summary>
    [Guid("C0DE1910-8B3A-4E1D-9C62-F7A0D5B2E4C8")]
    public enum XTPPopupAnimation
    {
        xtpPopupAnimationNone = 0,
        xtpPopupAnimationFade = 1,
        xtpPopupAnimationSlide = 2,
        xtpPopupAnimationUnfold = 3
    }

    // The enums below are passed to and from the controls as plain numbers; callers name only the
    // members listed.

    [Guid("C0DE1910-6F1C-4D8E-A2B7-3C9E5D0F1A64")]
    public enum XTPPopupPaintTheme
    {
        /// <summary>
        /// Its only member is 8. Any other theme number is passed as a cast, such as
        /// (XTPPopupPaintTheme)2.
        /// </summary>
        xtpPopupThemeBlack = 8
    }

    /// <summary>
    /// An enum with no members still has int as its underlying type, so properties of this type
    /// carry any 32-bit number. default gives 0, and ToString prints digits.
    /// </summary>
    [Guid("C0DE1910-D4A9-4C3F-8E61-2B7F0C5E9D13")]
    public enum XTPPopupLocation
    {
    }

    [Guid("C0DE1910-3E8D-4B2A-9F05-C6A1E7D4B380")]
    public enum AppearanceStyle
    {
    }

    [Guid("C0DE1910-9A7C-4E5B-B0D2-4F3E8C1A6D95")]
    public enum AlignmentStyle
    {
    }

    [Guid("C0DE1910-0B6E-4F9C-A5D3-E2C7B1F8A046")]
    public enum CheckAlignment
    {
    }

    [Guid("C0DE1910-C5F2-4A1E-8B9D-6E0A3D7C2F51")]
    public enum PictureAlignmentStyle
    {
    }

    [Guid("C0DE1910-4A8F-4D6C-9E3B-B1D5F0E2C7A9")]
    public enum DateTimeFormat
    {
    }

    [Guid("C0DE1910-E7B1-4C0A-A6F4-5D2C9B8E3F17")]
    public enum UpDownAlignment
    {
    }

    [Guid("C0DE1910-1F9D-4E7B-8C2A-A4E6D3B0F5C8")]
    public enum UpDownOrientation
    {
    }

    /// <summary>
    /// Empty like the enums above it. ScrollBarStyle on _DWebBrowser uses it.
    /// </summary>
    [Guid("C0DE1910-B2C4-4A9E-9D7F-0E8B5A1C6D32")]
    public enum WebBrowserScrollBar
    {
    }

    /// <summary>
    /// An embedded web browser: appearance properties, navigation state readings such as
    /// LocationURL, Busy and ReadyState, and navigation calls.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-B5C0-470C-8296-1BC876D883D4")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DWebBrowser
    {

        /// <summary>
        /// -501, -513, -512, -504 and -520 are the standard DISPIDs for BackColor, ForeColor, Font,
        /// BorderStyle and Appearance.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] set; }

        [DispId(-513)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] set; }

        [DispId(-512)]
        stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] set; }

        /// <summary>
        /// A short, not an enum, so the caller passes the style number directly.
        /// </summary>
        [DispId(-504)]
        short BorderStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-504)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-504)] set; }

        [DispId(-520)]
        short Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-520)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-520)] set; }

        [DispId(1)]
        bool WebBrowserContextMenu { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        [DispId(2)]
        WebBrowserScrollBar ScrollBarStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        [DispId(3)]
        bool ScriptErrorsSuppressed { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        [DispId(5)]
        bool Offline { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        [DispId(6)]
        bool Silent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        /// <summary>
        /// A readable and writable BSTR, so markup can be set as a string without navigating.
        /// </summary>
        [DispId(7)]
        string InnerHTML { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(4)]
        bool StaticText { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        [DispId(8)]
        bool RegisterAsDropTarget { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

        [DispId(10002000)]
        bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// Get-only BSTRs, as are LocationName, Busy and ReadyState below.
        /// </summary>
        [DispId(9)]
        string LocationURL { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(10)]
        string LocationName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Returned as a VARIANT-wrapped object. Callers cast it to whatever document interface
        /// they use.
        /// </summary>
        [DispId(11)]
        object Document { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] get; }

        [DispId(12)]
        object Application { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] get; }

        [DispId(13)]
        bool Busy { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(13)] get; }

        /// <summary>
        /// A plain int rather than an enum.
        /// </summary>
        [DispId(14)]
        int ReadyState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(14)] get; }

        /// <summary>
        /// None of the four VARIANT arguments is marked optional, so C# callers pass all five. A
        /// null object marshals as an empty VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Navigate([MarshalAs(UnmanagedType.BStr)] string URL, [MarshalAs(UnmanagedType.Struct)] object Flags, [MarshalAs(UnmanagedType.Struct)] object TargetFrameName, [MarshalAs(UnmanagedType.Struct)] object PostData, [MarshalAs(UnmanagedType.Struct)] object Headers);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExecWB(int CmdID, int CmdExecOpt, [MarshalAs(UnmanagedType.Struct)] object PvaIn, [MarshalAs(UnmanagedType.Struct)] object PvaOut);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoBack();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoForward();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoHome();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoSearch();

        /// <summary>
        /// Level is a VARIANT; Refresh below takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Refresh2([MarshalAs(UnmanagedType.Struct)] object Level);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Stop();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Refresh();

        /// <summary>
        /// External is passed as a VARIANT object for the page's script to reach.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetObjectForScripting([MarshalAs(UnmanagedType.Struct)] object External);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
    }

    /// <summary>
    /// An up-down control: a value clamped by Min and Max in steps of Increment, and an optional
    /// buddy control named by string.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-B014-40B0-95B5-E39945AEEC54")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DUpDown
    {

        /// <summary>
        /// DispId 0 makes Value the default member for late-bound callers.
        /// </summary>
        [DispId(0)]
        int Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] set; }

        /// <summary>
        /// Min and Max are separate properties, each set on its own.
        /// </summary>
        [DispId(1)]
        int Min { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        [DispId(2)]
        int Max { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        /// <summary>
        /// The step size. With Min 0, Max 10 and Increment 3, Value passes through 0, 3, 6 and 9 in
        /// steps.
        /// </summary>
        [DispId(3)]
        int Increment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        [DispId(5)]
        UpDownOrientation Orientation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        [DispId(6)]
        bool UseVisualStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        [DispId(11)]
        AppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] set; }

        [DispId(-514)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        [DispId(7)]
        bool AutoBuddy { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        /// <summary>
        /// The buddy control and its property are named by BSTR strings, not by object references.
        /// </summary>
        [DispId(8)]
        string BuddyControl { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(9)]
        string BuddyProperty { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// A bool set alongside AutoBuddy and the two buddy names.
        /// </summary>
        [DispId(4)]
        bool SyncBuddy { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        [DispId(10)]
        UpDownAlignment Alignment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] set; }

        /// <summary>
        /// A BSTR for the control's own tooltip text. ToolTipContext below holds the shared tooltip
        /// settings.
        /// </summary>
        [DispId(70)]
        string ControlToolTip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(10002000)]
        bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// Get-only. It returns the same interface type as _DTabControl.ToolTipContext.
        /// </summary>
        [DispId(71)]
        ToolTipContext ToolTipContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(71)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
    }
}
