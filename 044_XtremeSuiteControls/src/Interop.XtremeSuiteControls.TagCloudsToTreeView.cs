/*
 * Declares managed definitions of COM classes, enums and one dispatch interface, so .NET code can
 * drive a task dialog, taskbar button progress and jump list, tray icon, tooltip context, tag
 * cloud style collection and tree view. None of the classes has method bodies: each member is an
 * extern method marked InternalCall with a Runtime code type, so the CLR forwards every call to
 * the underlying COM object. The enums are plain integer values passed into those calls, for
 * example a TaskbarProgressFlag given to SetProgressBarState. The jump list is not created
 * directly but read from the manager's JumpList property and then called through IDispatch.
 */
namespace XtremeSuiteControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// TaskDialog Common Buttons
    /// </summary>
    [Guid("C0DE1910-A3F1-440B-A8BB-2C4FC8DE131A")]
    public enum TaskDialogCommonButtons
    {
        /// <summary>
        /// Each member holds its own bit, so OR-ing members gives a distinct value for every button
        /// set, e.g. xtpTaskButtonYes | xtpTaskButtonNo = 6 and xtpTaskButtonOk |
        /// xtpTaskButtonCancel = 9; the type carries no Flags attribute, so ToString on such a
        /// combination prints the number rather than member names.
        /// </summary>
        xtpTaskButtonOk = 1,
        xtpTaskButtonYes = 2,
        xtpTaskButtonNo = 4,
        xtpTaskButtonCancel = 8,
        xtpTaskButtonRetry = 16,
        xtpTaskButtonClose = 32,
    }
    
    /// <summary>
    /// Specifies Task Dialog Icons.
    /// </summary>
    [Guid("C0DE1910-3248-42E6-8425-E82462D2D97E")]
    public enum TaskDialogIcon
    {
        // Summary:
        //     No icons are displayed.
        xtpTaskIconNone = 0,
        // Summary:
        //     Warning icon.
        xtpTaskIconWarning = 1,
        // Summary:
        //     Error icon.
        xtpTaskIconError = 2,
        // Summary:
        //     Information icon.
        xtpTaskIconInformation = 3,
        // Summary:
        //     Security Shield Icon.
        xtpTaskIconShield = 4,
        // Summary:
        //     Question icon.
        xtpTaskIconQuestion = 5,
        // Summary:
        //     User defined icon.
        xtpTaskIconCustom = 6,
    }
    
    /// <summary>
    /// Sets the style of the progress bar.
    /// </summary>
    [Guid("C0DE1910-F017-4312-8A8C-57F65E92DFCB")]
    public enum TaskDialogProgressBarStyle
    {
        // Summary:
        //     No progress bar is displayed.
        xtpTaskProgressBarNone = 0,
        // Summary:
        //     Normal progress bar.
        xtpTaskProgressBarNormal = 1,
        // Summary:
        //     Marquee progress bar.
        xtpTaskProgressBarMarquee = 2,
    }
    
    /// <summary>
    /// A coclass wrapper whose ClassInterfaceType.None means no class interface is generated, so
    /// callers reach its members through the implemented interfaces; because it also implements
    /// IEnumerable, a C# foreach over an instance goes through GetEnumerator below. Styles are
    /// keyed by an int score, which is the argument shared by Remove, GetStyle and ScoreExists.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-5D54-417D-A6B5-9D2832EA1049")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TagCloudsStylesClass : ITagCloudsStyles, TagCloudsStyles, System.Collections.IEnumerable
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so any effect on the collection is visible only
        /// through later calls such as ScoreExists or GetStyle.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        public virtual extern void InitDefaultStyles();

        /// <summary>
        /// The parameter keeps its type-library name as it stands; the style crosses as a COM
        /// interface pointer, not a copy of a managed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] TagCloudStyle __MIDL__ITagCloudsStyles0000);

        /// <summary>
        /// Removal is addressed by score, not by style object, so the caller needs the score under
        /// which the style was stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern void Remove(int Score);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        public virtual extern void RemoveAll();

        /// <summary>
        /// Returns the style as a COM interface pointer wrapped in a runtime callable wrapper; this
        /// declaration adds no check for a score that was never added, so ScoreExists is the call
        /// that answers that question.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TagCloudStyle GetStyle(int Score);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        public virtual extern void SetStyle([MarshalAs(UnmanagedType.Interface)] TagCloudStyle __MIDL__ITagCloudsStyles0001);

        /// <summary>
        /// Lets a caller test a score without fetching the style; the bool return crosses the COM
        /// boundary using the default COM boolean marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        public virtual extern bool ScoreExists(int Score);

        /// <summary>
        /// The returned TagCloudStyle is the same interface type that Add and SetStyle accept, so a
        /// style built here can be passed straight to either call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TagCloudStyle CreateStyle();

        /// <summary>
        /// Dispatch id -4 is the standard id for a new enumerator; the custom marshaler wraps the
        /// COM IEnumVARIANT in a managed IEnumerator, which is what lets foreach walk the
        /// collection, and FRestricted hides the member from type-library browsers.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// The type library marks this coclass as a licensed, creatable control; its events come from
    /// the source interface named in ComSourceInterfaces, whose string is a null-separated list
    /// ended by a double null.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-73AF-48E7-916F-F759FA2AA93A")]
    [TypeLibType(TypeLibTypeFlags.FControl | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("XtremeSuiteControls._DTaskDialogEvents\0\0")]
    public class TaskDialogClass : _DTaskDialog, TaskDialog, _DTaskDialogEvents_Event
    {
        /// <summary>
        /// Returns an int to the caller; the declaration itself does not say how that value relates
        /// to the Ids registered with AddButton or AddRadioButton.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(33)]
        public virtual extern int ShowDialog();

        /// <summary>
        /// The Id given here is the same kind of key that EnableButton and ClickButton take, and
        /// radio buttons have a parallel set of calls keyed the same way; the text crosses as a
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(34)]
        public virtual extern void AddButton([MarshalAs(UnmanagedType.BStr)] string Text, int Id);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(35)]
        public virtual extern void AddRadioButton([MarshalAs(UnmanagedType.BStr)] string Text, int Id);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(36)]
        public virtual extern void Reset();

        /// <summary>
        /// Without a MarshalAs attribute, a bool parameter on a COM method is marshaled as a
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(37)]
        public virtual extern void EnableRadioButton(int Id, bool Enable);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(38)]
        public virtual extern void EnableButton(int Id, bool Enable);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(39)]
        public virtual extern void ClickButton(int Id);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(40)]
        public virtual extern void ClickRadioButton(int Id);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(41)]
        public virtual extern void SetProgressBarRange(int Min, int Max);

        /// <summary>
        /// Pairs with the marquee value of TaskDialogProgressBarStyle; StartMarquee switches the
        /// animation and MilliSeconds is passed through as a plain int with no range check on this
        /// side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(42)]
        public virtual extern void StartProgressBarMarquee(bool StartMarquee, int MilliSeconds);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(43)]
        public virtual extern void AddInputBox();

        /// <summary>
        /// XMLString and Section cross as BSTRs, while Parameters is an object marshaled as a
        /// VARIANT and flagged Optional, so C# callers may omit it; the bool result is the only
        /// success signal this declaration gives.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(49)]
        public virtual extern bool CreateFromXML([MarshalAs(UnmanagedType.BStr)] string XMLString, [MarshalAs(UnmanagedType.BStr)] string Section, [MarshalAs(UnmanagedType.Struct), Optional, In] object Parameters);

        /// <summary>
        /// Dispatch id -552 is the standard about-box id that control containers call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();
    }
    
    /// <summary>
    /// A creatable control wrapper whose events come from the source interface named in
    /// ComSourceInterfaces; progress calls take raw ints for range and position, and the state call
    /// takes a TaskbarProgressFlag.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-2A14-45F4-920A-C02C893A4C1C")]
    [TypeLibType(TypeLibTypeFlags.FControl | TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("XtremeSuiteControls._DTaskbarManagerEvents\0\0")]
    public class TaskbarManagerClass : _DTaskbarManager, TaskbarManager, _DTaskbarManagerEvents_Event
    {
        /// <summary>
        /// The icon is an ImageManagerIcon interface rather than a .NET image, and the description
        /// crosses as a BSTR; the bool result is the only outcome reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        public virtual extern bool SetOverlayIcon([MarshalAs(UnmanagedType.Interface)] ImageManagerIcon Icon, [MarshalAs(UnmanagedType.BStr)] string Description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern void SetProgressBarRange(int RangeMin, int RangeMax);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern void SetProgressBarPosition(int ProgressPos);

        /// <summary>
        /// TaskbarProgressFlag uses 0 for no progress and a separate bit for each other state (1,
        /// 2, 4, 8), so a value such as 6 (Normal | Error) is expressible, although no member names
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        public virtual extern void SetProgressBarState(TaskbarProgressFlag Flags);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Read-only: there is no setter, so callers obtain the jump list object from the manager
        /// and call AddTask, Clear and CommitList on what this getter returns.
        /// </summary>
        [DispId(5)]
        public virtual extern TaskbarManagerJumpList JumpList { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    /// <summary>
    /// Specifies the State for the Taskbar Progress.
    /// </summary>
    [Guid("C0DE1910-C2B5-4841-8A0A-269711EFC993")]
    public enum TaskbarProgressFlag
    {
        // Summary:
        //     No progress is displayed.
        xtpProgressFlagNoProgress = 0,
        // Summary:
        //     The progress is indeterminate.
        xtpProgressFlagIndeterminate = 1,
        // Summary:
        //     Normal progress is displayed.
        xtpProgressFlagNormal = 2,
        // Summary:
        //     An error occurred.
        xtpProgressFlagError = 4,
        // Summary:
        //     The operation is paused.
        xtpProgressFlagPaused = 8,
    }
    
    /// <summary>
    /// Declared as a pure IDispatch interface, so calls are late-bound through IDispatch::Invoke
    /// using the DispIds below rather than a vtable layout.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-E400-4DA2-AEF5-CF1DD59DCD3B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TaskbarManagerJumpList
    {
        /// <summary>
        /// All four strings cross as BSTRs, and IconIndex is a plain int passed alongside IconPath
        /// with no range check on this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void AddTask([MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.BStr)] string Argument, [MarshalAs(UnmanagedType.BStr)] string Title, [MarshalAs(UnmanagedType.BStr)] string IconPath, int IconIndex);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        void Clear();

        /// <summary>
        /// Adding tasks and committing the list are separate dispatch calls, so AddTask and Clear
        /// alone do not include this step.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void CommitList();
    }
    
    /// <summary>
    /// Specifies Image Pos (Text - Image Relation)
    /// </summary>
    [Guid("C0DE1910-F3F1-4B40-B19E-34B5989FD27C")]
    public enum TextImageRelationStyle
    {
        /// <summary>
        /// Values are consecutive rather than bit flags, so exactly one is chosen at a time: OR-ing
        /// xtpImageAboveText (1) with xtpTextAboveImage (2) yields 3, which is xtpImageBeforeText.
        /// </summary>
        xtpOverlay = 0,
        xtpImageAboveText = 1,
        xtpTextAboveImage = 2,
        xtpImageBeforeText = 3,
        xtpTextBeforeImage = 4,
    }
    
    /// <summary>
    /// Unlike the control wrappers, this coclass declares no TypeLibType flags or event source; its
    /// members are reached through the implemented interfaces.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-8C00-4F05-AF87-9F05BCB55475")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ToolTipContextClass : IToolTipContext, ToolTipContext
    {
        /// <summary>
        /// The first argument switches the title-and-description display, and the icon is chosen
        /// with an XTPToolTipIcon value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern void ShowTitleAndDescription(bool ShowTitleAndDescription, XTPToolTipIcon IconTitle);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        public virtual extern bool IsBalloonStyleSupported();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        public virtual extern void SetMargin(int Left, int Top, int Right, int Bottom);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        public virtual extern void ShowImage(bool ShowImage, int ImageBase);
    }
    
    /// <summary>
    /// A creatable control wrapper that raises events through the source interface named in
    /// ComSourceInterfaces; window handles on its methods are typed as 32-bit ints.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-6CA4-494F-B1DF-0F5D257BFDBD")]
    [TypeLibType(TypeLibTypeFlags.FControl | TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("XtremeSuiteControls._DTrayIconEvents\0\0")]
    public class TrayIconClass : _DTrayIcon, TrayIcon, _DTrayIconEvents_Event
    {
        /// <summary>
        /// Timeout and TipIcon are plain ints with no enum constraining them, while the title and
        /// text cross as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern void ShowBalloonTip(int Timeout, [MarshalAs(UnmanagedType.BStr)] string TipTitle, [MarshalAs(UnmanagedType.BStr)] string TipText, int TipIcon);

        /// <summary>
        /// The handle is declared as a 32-bit int with the OLE_HANDLE alias, so an IntPtr handle
        /// must be narrowed first; IntPtr.ToInt32 throws OverflowException when a 64-bit value does
        /// not fit.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern void MinimizeToTray([ComAliasName("stdole.OLE_HANDLE")] int hWnd);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        public virtual extern void MaximizeFromTray([ComAliasName("stdole.OLE_HANDLE")] int hWnd);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Dispatch id -517 is the standard text property id; both accessors marshal the string as
        /// a BSTR.
        /// </summary>
        [DispId(-517)]
        public virtual extern string Text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-517)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-517)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Typed as an OLE StdPicture, so a System.Drawing image cannot be assigned directly and
        /// must first be converted to an OLE picture object.
        /// </summary>
        [DispId(1)]
        public virtual extern stdole.StdPicture Icon { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }
    }
    
    /// <summary>
    /// A licensed, creatable control wrapper like TaskDialogClass, with events from its own source
    /// interface; its DispIds are not contiguous, so each member must keep the id that matches the
    /// type library.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-F612-4B9F-A9F0-041221FE48B0")]
    [TypeLibType(TypeLibTypeFlags.FControl | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("XtremeSuiteControls._DTreeViewEvents\0\0")]
    public class TreeViewClass : _DTreeView, TreeView, _DTreeViewEvents_Event
    {
        /// <summary>
        /// Takes no node argument, so it acts on whatever node the control currently selects for
        /// editing.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(20)]
        public virtual extern void StartLabelEdit();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(21)]
        public virtual extern int GetVisibleCount();

        /// <summary>
        /// Coordinates are passed as floats, and the node comes back as a COM interface pointer
        /// wrapped for .NET.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TreeViewNode HitTest(float x, float y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(62)]
        public virtual extern void OLEDrag();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(31)]
        public virtual extern void SetIconSize(int cx, int cy);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Both flags are passed by value and marked In, so nothing is copied back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(72)]
        public virtual extern void EnableExplorerStyle([In] bool Enable, [In] bool AutoHideExpandButtons);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(112)]
        public virtual extern short GetItemHeight();

        /// <summary>
        /// Height is a 16-bit short in both directions, so the largest height that can be passed is
        /// 32767, and larger int values must be checked before casting to avoid wrapping to a
        /// negative number.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(113)]
        public virtual extern short SetItemHeight(short Height);
    }
    
    /// <summary>
    /// Specifies the label edit mode of the tree view.
    /// </summary>
    [Guid("C0DE1910-50B5-4BFA-99C9-42ED8194BF28")]
    public enum TreeViewLabelEdit
    {
        // Summary:
        //     Automatic label edit.
        xtpTreeViewLabelAutomatic = 0,
        // Summary:
        //     Manual label edit.
        xtpTreeViewLabelManual = 1,
    }
    
    /// <summary>
    /// Specifies how lines are drawn between tree-view items.
    /// </summary>
    [Guid("C0DE1910-2095-4808-BF78-476D762A363D")]
    public enum TreeViewLinesStyle
    {
        // Summary:
        //     Hide lines.
        xtpTreeViewHideLines = 0,
        // Summary:
        //     Show lines.
        xtpTreeViewShowLines = 1,
        // Summary:
        //     Show lines at the root of the hierarchy.
        xtpTreeViewShowLinesAtRoot = 2,
        // Summary:
        //     Hide lines and show only the root node.
        xtpTreeViewHideLinesShowRoot = 3,
    }
}
