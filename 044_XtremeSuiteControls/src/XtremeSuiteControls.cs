/*
 * Declares managed COM interop bindings for several native controls and helper objects, so .NET
 * code can create them and call their members by dispatch ID. Each class is marked ComImport and
 * holds only extern members with runtime-supplied bodies, so the CLR forwards each call to the
 * wrapped COM object through the interfaces the class lists. ClassInterfaceType.None stops the
 * runtime from building a class interface of its own. The interfaces at the end are dispatch-only,
 * so the DispId on each member decides which native member runs, not the member's position. The
 * frame shadow types show how the pieces connect: the manager returns a FrameShadow for a window
 * handle, each shadow is then driven by its own methods, and the FrameShadows wrapper is
 * enumerable through a marshaled enumerator.
 */
namespace XtremeSuiteControls {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Reflection;

    /// <summary>
    /// Generated from typelib. Do not modify.
    /// </summary>
    [ComImport()]
    [TypeLibType ((System.Int16)(0x0026))]
    [ClassInterface (ClassInterfaceType.None)]
    [Guid ("C0DE1910-40D2-42F1-AAD8-2EE2CAB54C6E")]
    [ComSourceInterfaces ("XtremeSuiteControls._DDateTimePickerEvents\x0\x0")]
    [DefaultMember ("Value")]
    public class DateTimePickerClass : _DDateTimePicker, DateTimePicker, _DDateTimePickerEvents_Event {

        /// <summary>
        /// DispId -552 is the stock ActiveX about-box dispatch ID. Nothing is marshaled in or out,
        /// so whatever the call does happens inside the native control.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AboutBox();

        /// <summary>
        /// DispId 0 is the standard value dispatch ID, which matches the DefaultMember attribute on
        /// this class, so late-bound code that reads or assigns the object itself reaches this
        /// property. It crosses as a VARIANT and is typed object, so check the runtime type of what
        /// comes back before casting it.
        /// </summary>
        [DispId(0)]
        public virtual extern object Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] set; }

        /// <summary>
        /// DispId -514 is the stock Enabled dispatch ID, and the GroupBox and HexEdit wrappers
        /// below use the same number for their Enabled property.
        /// </summary>
        [DispId(-514)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        /// <summary>
        /// DispId -515 is the stock window-handle ID, and the OLE_HANDLE alias carries the handle
        /// as a 32-bit int. Wrap it with new IntPtr(hWnd) before handing it to APIs that take an
        /// IntPtr.
        /// </summary>
        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        public virtual extern int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        /// <summary>
        /// Exchanges an OLE font object from the stdole automation assembly, not a
        /// System.Drawing.Font, so a font from WinForms has to be converted before it is assigned
        /// here.
        /// </summary>
        [DispId(-512)]
        public virtual extern stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] set; }

        /// <summary>
        /// A plain bool under DispId 1. Any link between this flag and the object returned by Value
        /// is handled on the native side, not in this wrapper.
        /// </summary>
        [DispId(1)]
        public virtual extern bool CheckBox { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        /// <summary>
        /// BStr marshaling on both accessors means an assigned managed string is copied into an OLE
        /// BSTR, and the getter returns a newly built managed string each time.
        /// </summary>
        [DispId(2)]
        public virtual extern string CustomFormat { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Typed as the DateTimeFormat enum, so the runtime passes the enum's underlying integer
        /// straight through. A cast integer outside the named values is passed on unchecked.
        /// </summary>
        [DispId(3)]
        public virtual extern DateTimeFormat Format { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        /// <summary>
        /// System.DateTime is marshaled as an OLE automation DATE by default, so the value crosses
        /// as a floating-point day count, not as ticks.
        /// </summary>
        [DispId(4)]
        public virtual extern DateTime MaxDate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        /// <summary>
        /// Set independently of MaxDate. No ordering between the two bounds is checked in managed
        /// code, so any check on a reversed range is left to the native control.
        /// </summary>
        [DispId(5)]
        public virtual extern DateTime MinDate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// A bool under DispId 6. It is stored and read only through the native object, with no
        /// managed field behind it.
        /// </summary>
        [DispId(6)]
        public virtual extern bool UpDown { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        /// <summary>
        /// Year, Month, Day, Hour, Minute and Second are separate int properties with consecutive
        /// DispIds 7 to 12. Each one is a separate dispatch call, so reading all six costs six
        /// round trips.
        /// </summary>
        [DispId(7)]
        public virtual extern int Year { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        /// <summary>
        /// Only the int type limits the value on this side, so an assignment such as Month = 13
        /// reaches the native control unchanged, and the native code decides what happens.
        /// </summary>
        [DispId(8)]
        public virtual extern int Month { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

        /// <summary>
        /// Like the other date parts, this is a separate dispatch call, so reading Day and then
        /// Month makes two calls, and the value can change between them.
        /// </summary>
        [DispId(9)]
        public virtual extern int Day { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] set; }

        /// <summary>
        /// Hour through Second follow the date parts with the same plain-int pattern, so no
        /// clamping to 0–23 or 0–59 is done in managed code.
        /// </summary>
        [DispId(10)]
        public virtual extern int Hour { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] set; }

        [DispId(11)]
        public virtual extern int Minute { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] set; }

        [DispId(12)]
        public virtual extern int Second { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] set; }

        /// <summary>
        /// Uses DispId 70 with BStr marshaling in both directions, the same string handling as
        /// CustomFormat.
        /// </summary>
        [DispId(70)]
        public virtual extern string ControlToolTip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// DispId 10002000 is shared by this property on the DateTimePicker, FormExtender, GroupBox
        /// and HexEdit wrappers, so late-bound code can use one ID for all four.
        /// </summary>
        [DispId(10002000)]
        public virtual extern bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// Read-only: only a getter is declared, so assigning it does not compile. The native
        /// interface pointer comes back wrapped in a runtime callable wrapper, typed as
        /// ToolTipContext.
        /// </summary>
        [DispId(71)]
        public virtual extern ToolTipContext ToolTipContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(71)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Constants for DateTimePicker EditAlignment property.
    /// </summary>
    [Guid ("C0DE1910-B568-4FCF-8C3B-6DA4D6C165B4")]
    public enum EditAlignment {
        /// <summary>
        /// Values run 0, 1, 2 and only one is chosen at a time, unlike EditScrollBars below, whose
        /// values combine as bits.
        /// </summary>
        xtpEditAlignLeft = 0,
        xtpEditAlignRight = 1,
        xtpEditAlignCenter = 2
    }

    /// <summary>
    /// Constants for DateTimePicker EditScrollBars property.
    /// </summary>
    [Guid ("C0DE1910-99E6-45CD-A2A9-90BBAFA313F3")]
    public enum EditScrollBars {
        /// <summary>
        /// Zero means no scroll bars. It is also the default for any unset field of this enum type,
        /// because default(enum) is 0.
        /// </summary>
        xtpEditScrollBarsNone = 0,
        /// <summary>
        /// Bit value 1. Combined with Vertical (2), it gives 3.
        /// </summary>
        xtpEditScrollBarsHorizontal = 1,
        /// <summary>
        /// Bit value 2, so a test such as (value &amp; xtpEditScrollBarsVertical) != 0 is true for
        /// both Vertical and Both.
        /// </summary>
        xtpEditScrollBarsVertical = 2,
        /// <summary>
        /// Equal to 1 | 2, so xtpEditScrollBarsHorizontal | xtpEditScrollBarsVertical produces this
        /// member even though the enum has no Flags attribute.
        /// </summary>
        xtpEditScrollBarsBoth = 3
    }

    /// <summary>
    /// Generated from typelib. Do not modify.
    /// </summary>
    [ComImport()]
    [TypeLibType ((System.Int16)(0x0026))]
    [ClassInterface (ClassInterfaceType.None)]
    [Guid ("C0DE1910-1080-4CA0-AE3C-FB017B98ADB2")]
    [ComSourceInterfaces ("XtremeSuiteControls._DFlatEditEvents\x0\x0")]
    [DefaultMember ("Text")]
    public class FlatEditClass : _DFlatEdit, FlatEdit, _DFlatEditEvents_Event {
        /// <summary>
        /// Mask and Literal cross as BSTRs. Prompt is an optional VARIANT: when a C# caller leaves
        /// it out, System.Type.Missing is passed, which reaches COM as a parameter-not-found
        /// VARIANT, so the native method falls back to its own default.
        /// </summary>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetMask (
                        [In, MarshalAs (UnmanagedType.BStr)] string Mask, 
                        [In, MarshalAs (UnmanagedType.BStr)] string Literal, 
                        [Optional, MarshalAs (UnmanagedType.Struct), In] object Prompt);

        /// <summary>
        /// Same stock about-box dispatch ID, -552, as on the other control wrappers in this
        /// namespace.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Takes no arguments and returns nothing, so the call carries only dispatch ID 62 to the
        /// native edit.
        /// </summary>
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void OLEDrag();
    }

    /// <summary>
    /// Generated from typelib. Do not modify.
    /// </summary>
    [ComImport()]
    [TypeLibType ((System.Int16)0x0022)]
    [ClassInterface (ClassInterfaceType.None)]
    [Guid ("C0DE1910-9796-4F31-8ECF-208741CB4E49")]
    [ComSourceInterfaces ("XtremeSuiteControls._DFormExtenderEvents\x0\x0")]
    public class FormExtenderClass : _DFormExtender, FormExtender, _DFormExtenderEvents_Event {

        /// <summary>
        /// Takes three BStr strings. RestorePlacement has the same three-string signature, which
        /// lets one set of values serve both calls.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SavePlacement (
                        [MarshalAs (UnmanagedType.BStr)] string RegistryKey, 
                        [MarshalAs (UnmanagedType.BStr)] string AppName, 
                        [MarshalAs (UnmanagedType.BStr)] string Section);

        /// <summary>
        /// Mirrors SavePlacement parameter for parameter under DispId 17. Nothing is returned, so
        /// any failure surfaces only as a COM exception from the native call.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void RestorePlacement (
                        [MarshalAs (UnmanagedType.BStr)] string RegistryKey, 
                        [MarshalAs (UnmanagedType.BStr)] string AppName, 
                        [MarshalAs (UnmanagedType.BStr)] string Section);

        /// <summary>
        /// Stock about-box dispatch ID again. This class's TypeLibType value 0x22 differs from the
        /// 0x26 on the control wrappers only by the FLicensed bit (4).
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Uses DispId 4, not the stock caption ID -518 that GroupBoxClass uses, so late-bound code
        /// that assumes the standard caption ID will not reach this property.
        /// </summary>
        [DispId(4)]
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Plain int with no range check in managed code. Out-of-range values go to the native
        /// object as they are.
        /// </summary>
        [DispId(1)]
        public virtual extern int Transparency { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        /// <summary>
        /// A bool under DispId 2, read and written only through dispatch.
        /// </summary>
        [DispId(2)]
        public virtual extern bool AllowDragClient { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        /// <summary>
        /// Bool under DispId 5. DispIds in this class are not in declaration order, which does not
        /// matter, because binding is by ID.
        /// </summary>
        [DispId(5)]
        public virtual extern bool Closable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// A bool under DispId 6, held only by the native object.
        /// </summary>
        [DispId(6)]
        public virtual extern bool TopMost { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        /// <summary>
        /// ClientMinWidth, ClientMinHeight, ClientMaxWidth and ClientMaxHeight use consecutive
        /// DispIds 12 to 15, and each is set on its own.
        /// </summary>
        [DispId(12)]
        public virtual extern int ClientMinWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] set; }

        /// <summary>
        /// No check in managed code keeps a minimum at or below its maximum, so a min/max check is
        /// left to the native object.
        /// </summary>
        [DispId(13)]
        public virtual extern int ClientMinHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(13)] set; }

        /// <summary>
        /// Same plain-int pattern as the minimum sizes. Setting width and height takes two separate
        /// dispatch calls.
        /// </summary>
        [DispId(14)]
        public virtual extern int ClientMaxWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(14)] set; }

        /// <summary>
        /// Last of the four size limits, with DispId 15. Caption, at DispId 4, sits between the
        /// other IDs because of the typelib numbering.
        /// </summary>
        [DispId(15)]
        public virtual extern int ClientMaxHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(15)] set; }

        /// <summary>
        /// Same shared DispId 10002000 as the ReCreateReparented property on the other control
        /// wrappers.
        /// </summary>
        [DispId(10002000)]
        public virtual extern bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// Exchanges an OLE picture object from stdole under DispId 3, not a managed Image or
        /// Region.
        /// </summary>
        [DispId(3)]
        public virtual extern stdole.StdPicture Region { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }
    }

    /// <summary>
    /// Generated from typelib. Do not modify.
    /// </summary>
    [ComImport()]
    [Guid ("C0DE1910-5B81-4C3C-A68E-3F0FF3771B6E")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FrameShadowClass : IFrameShadow, FrameShadow {
        /// <summary>
        /// DispIds 10 to 14 here match IFrameShadow one for one. They must stay equal, because
        /// calls through that dispatch interface are resolved by these numbers.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void FreezeUpdates (
                        bool freeze);

        /// <summary>
        /// Show, Hide and UpdatePosition take no arguments, so only the dispatch ID crosses to the
        /// native shadow.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Show();

        /// <summary>
        /// DispId 12, matching IFrameShadow.Hide, so a call made through the class or through the
        /// interface reaches the same native member.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Hide();

        /// <summary>
        /// DispId 13. Like Show and Hide, it marshals nothing and returns nothing.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void UpdatePosition();

        /// <summary>
        /// Both arguments are marshaled as VARIANTs, so a managed array such as float[] is wrapped
        /// in a SAFEARRAY of 4-byte reals. The element types the native side accepts are not fixed
        /// by this declaration.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetBlendingOptions (
                        [MarshalAs (UnmanagedType.Struct)] object factors, 
                        [MarshalAs (UnmanagedType.Struct)] object positions);
    }

    /// <summary>
    /// Generated from typelib. Do not modify.
    /// </summary>
    [ComImport()]
    [Guid ("C0DE1910-DDA7-45FD-8AE8-B1A88391344D")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FrameShadowManagerClass : IFrameShadowManager, FrameShadowManager {
        /// <summary>
        /// Takes the window handle as a 32-bit int and the colour as OLE_COLOR. C# compiles the
        /// default values 0 for xOffset, yOffset and Transparency into each call site, so changing
        /// a default takes effect only when callers are recompiled. Transparency is a short, so an
        /// int argument needs a cast.
        /// </summary>
        [DispId(11)]
        [return:
        MarshalAs (UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern FrameShadow EnableShadow (
                        [ComAliasName ("stdole.OLE_HANDLE")] int hWnd, 
                        [ComAliasName ("stdole.OLE_COLOR")] uint Color,
                        int OuterSize, 
                        int InnerSize, 
                        int xOffset = 0, 
                        int yOffset = 0, 
                        short Transparency = 0);

        /// <summary>
        /// Takes only the window handle, the same OLE_HANDLE int that EnableShadow received for
        /// that window.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void DisableShadow (
                        [ComAliasName ("stdole.OLE_HANDLE")] int hWnd);

        /// <summary>
        /// Returns a bool for the given handle, which lets callers check the state before calling
        /// EnableShadow or DisableShadow.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool IsShadowEnabled (
                        [ComAliasName ("stdole.OLE_HANDLE")] int hWnd);

        /// <summary>
        /// Returns the shadow object for a handle as an interface pointer wrapped in a runtime
        /// callable wrapper, the same FrameShadow type that EnableShadow returns.
        /// </summary>
        [DispId(14)]
        [return:
        MarshalAs (UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern FrameShadow GetShadow (
                        [ComAliasName ("stdole.OLE_HANDLE")] int hWnd);

        /// <summary>
        /// Uses DispId 15 on the manager while the shadow's FreezeUpdates uses 10. The same name
        /// maps to different IDs on the two types, so IDs cannot be copied between them.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void FreezeUpdates (
                        bool freeze);

        /// <summary>
        /// The outer and inner sizes set here are separate from the OuterSize and InnerSize given
        /// to each EnableShadow call.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetGlobalOuterSize (
                        int size);

        /// <summary>
        /// Takes a single int under DispId 17, with no range check in managed code.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetGlobalInnerSize (
                        int size);

        /// <summary>
        /// The stdole pixel-size aliases mark both offsets as pixel counts, not twips or HIMETRIC
        /// units.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetGlobalOffset (
                        [ComAliasName ("stdole.OLE_XSIZE_PIXELS")] int OffsetX, 
                        [ComAliasName ("stdole.OLE_YSIZE_PIXELS")] int OffsetY);

        /// <summary>
        /// OLE_COLOR stores RGB as 0x00BBGGRR, so pure red is 0x000000FF and pure blue is
        /// 0x00FF0000. Setting the high bit (0x80000000) marks a system colour index.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetGlobalColor (
                        [ComAliasName ("stdole.OLE_COLOR")] uint Color);

        /// <summary>
        /// Takes a short, the same type as EnableShadow's Transparency parameter, so int values
        /// need a cast.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetGlobalTransparency (
                        short Transparency);

        /// <summary>
        /// Has the same two-VARIANT signature as SetGlobalBlendingOptions but its own dispatch ID,
        /// 21, so swapping the two names calls a different native member.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetDefaultBlendingOptions (
                        [MarshalAs (UnmanagedType.Struct)] object factors, 
                        [MarshalAs (UnmanagedType.Struct)] object positions);

        /// <summary>
        /// DispId 22. Arrays passed here are wrapped as SAFEARRAYs, just as in
        /// SetDefaultBlendingOptions.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetGlobalBlendingOptions (
                        [MarshalAs (UnmanagedType.Struct)] object factors, 
                        [MarshalAs (UnmanagedType.Struct)] object positions);

        /// <summary>
        /// Takes a bool under DispId 25. The manager's IDs skip 23 and 24, which matters only for
        /// callers that bind by ID.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetGlobalClipOwner (
                        bool clip);
    }

    /// <summary>
    /// Generated from typelib. Do not modify.
    /// </summary>
    [ComImport()]
    [Guid ("C0DE1910-B4D6-492D-931A-9A39D207DE99")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FrameShadowsClass : IFrameShadows, FrameShadows, System.Collections.IEnumerable {
        /// <summary>
        /// DispId -4 is the standard new-enum ID. The custom marshaler turns the native
        /// IEnumVARIANT into a managed IEnumerator, which is what lets foreach run over the
        /// collection, and FRestricted hides the member from scripting clients.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc (TypeLibFuncFlags.FRestricted)]
        [return:
        MarshalAs (UnmanagedType.CustomMarshaler,
        		MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Constants for GroupBox BorderStyle property.
    /// </summary>
    [Guid ("C0DE1910-565C-405B-8217-F4B1C31FD792")]
    public enum GroupBoxBorderStyle {
        /// <summary>
        /// Value 0, so a field of this enum type that is never assigned holds xtpFrameBorder.
        /// </summary>
        xtpFrameBorder = 0,
        /// <summary>
        /// Value 1, passed through unchanged by GroupBoxClass.BorderStyle.
        /// </summary>
        xtpFrameSingleLine = 1,
        /// <summary>
        /// Value 2. Any other integer cast to this enum still crosses to the native control without
        /// a check.
        /// </summary>
        xtpFrameNone = 2
    }

    /// <summary>
    /// Generated from typelib. Do not modify.
    /// </summary>
    [ComImport()]
    [Guid ("C0DE1910-85F1-47D9-A237-01BE9203BB36")]
    [TypeLibType ((System.Int16)0x0026)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces ("XtremeSuiteControls._DGroupBoxEvents\x0\x0")]
    public class GroupBoxClass : _DGroupBox, GroupBox, _DGroupBoxEvents_Event {

        /// <summary>
        /// Stock about-box dispatch ID, as on the other control wrappers.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Uses the stock caption ID -518, unlike FormExtenderClass.Caption, which uses 4.
        /// </summary>
        [DispId(-518)]
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Stock font ID -512, exchanging a stdole font object, as on the DateTimePicker.
        /// </summary>
        [DispId(-512)]
        public virtual extern stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] set; }

        /// <summary>
        /// Stock back-colour ID -501. The OLE_COLOR uint uses the 0x00BBGGRR layout described for
        /// SetGlobalColor.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] set; }

        /// <summary>
        /// Stock fore-colour ID -513, with the same OLE_COLOR layout as BackColor.
        /// </summary>
        [DispId(-513)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] set; }

        /// <summary>
        /// Stock window-handle ID, carried as a 32-bit int like every hWnd in this namespace.
        /// </summary>
        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        public virtual extern int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        /// <summary>
        /// Stock Enabled ID -514, shared with the other control wrappers.
        /// </summary>
        [DispId(-514)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        /// <summary>
        /// Bool under DispId 3, read and written only through dispatch.
        /// </summary>
        [DispId(3)]
        public virtual extern bool Transparent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        /// <summary>
        /// DispId 5 here, while HexEditClass.UseVisualStyle uses 1, so the same name does not share
        /// an ID across wrappers.
        /// </summary>
        [DispId(5)]
        public virtual extern bool UseVisualStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// DispId 6 here but 9 on HexEditClass. The AppearanceStyle enum's integer is passed
        /// unchanged.
        /// </summary>
        [DispId(6)]
        public virtual extern AppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        /// <summary>
        /// Typed with the GroupBoxBorderStyle enum above, so its three values, 0 to 2, are what
        /// crosses to the control.
        /// </summary>
        [DispId(11)]
        public virtual extern GroupBoxBorderStyle BorderStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] set; }

        /// <summary>
        /// A bool under a negative DispId, -611. Late-bound callers must use that number, not a
        /// small positive ID.
        /// </summary>
        [DispId(-611)]
        public virtual extern bool RightToLeft { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] set; }

        /// <summary>
        /// Shared DispId 10002000, as on the other control wrappers.
        /// </summary>
        [DispId(10002000)]
        public virtual extern bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }
    }

    /// <summary>
    /// Generated from typelib. Do not modify.
    /// </summary>
    [ComImport()]
    [Guid ("C0DE1910-B7EF-4125-A870-113F0518A583")]
    [TypeLibType ((System.Int16)0x0026)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces ("XtremeSuiteControls._DHexEditEvents\x0\x0")]
    public class HexEditClass : _DHexEdit, HexEdit, _DHexEditEvents_Event {

        /// <summary>
        /// The argument is marshaled as a VARIANT, so passing a managed byte[] wraps it as a
        /// one-dimensional SAFEARRAY of bytes.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetData (
                        [MarshalAs (UnmanagedType.Struct), In] object Data);

        /// <summary>
        /// Returns a VARIANT as object, so callers must test and cast the result. GetData uses
        /// DispId 12 and SetData uses 10, so the two are not adjacent IDs.
        /// </summary>
        [DispId(12)]
        [return:
        MarshalAs (UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern object GetData();

        /// <summary>
        /// Stock about-box dispatch ID -552.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void AboutBox();

        /// <summary>
        /// DispId 1 here, versus 5 on GroupBoxClass, which shows that IDs are per interface, not
        /// per property name.
        /// </summary>
        [DispId(1)]
        public virtual extern bool UseVisualStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        /// <summary>
        /// ShowAddress, ShowHex and ShowAscii are independent bools, DispIds 2 to 4, and each is
        /// set by its own call.
        /// </summary>
        [DispId(2)]
        public virtual extern bool ShowAddress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        /// <summary>
        /// DispId 3, read and written separately from the other display flags.
        /// </summary>
        [DispId(3)]
        public virtual extern bool ShowHex { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        /// <summary>
        /// DispId 4, the last of the three display flags.
        /// </summary>
        [DispId(4)]
        public virtual extern bool ShowAscii { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        /// <summary>
        /// A bool under DispId 5, held only by the native object.
        /// </summary>
        [DispId(5)]
        public virtual extern bool WideAddress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// Plain int with no managed range check, so zero or negative values reach the native
        /// control unchanged.
        /// </summary>
        [DispId(6)]
        public virtual extern int BytePerRow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        /// <summary>
        /// A bool under DispId 7, read and written only through dispatch.
        /// </summary>
        [DispId(7)]
        public virtual extern bool Locked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        /// <summary>
        /// Uses DispId 8, not a stock ID, and is writable. Length below reports a value but cannot
        /// be set.
        /// </summary>
        [DispId(8)]
        public virtual extern int MaxLength { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

        /// <summary>
        /// DispId 9 on this class. The enum's underlying integer is passed as it is.
        /// </summary>
        [DispId(9)]
        public virtual extern AppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] set; }

        /// <summary>
        /// Stock window-handle ID, carried as a 32-bit int.
        /// </summary>
        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        public virtual extern int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        /// <summary>
        /// Stock Enabled ID -514.
        /// </summary>
        [DispId(-514)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        /// <summary>
        /// Stock fore-colour ID, with the OLE_COLOR 0x00BBGGRR layout.
        /// </summary>
        [DispId(-513)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] set; }

        /// <summary>
        /// Stock back-colour ID, with the same colour layout as ForeColor.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] set; }

        /// <summary>
        /// A bool under DispId 40, well apart from the other IDs in this class.
        /// </summary>
        [DispId(40)]
        public virtual extern bool ShowBorder { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(40)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(40)] set; }

        /// <summary>
        /// UpdateBackColorOnAppearanceChange and UpdateForeColorOnAppearanceChange are bools with
        /// DispIds 110 and 111, set independently of each other.
        /// </summary>
        [DispId(110)]
        public virtual extern bool UpdateBackColorOnAppearanceChange { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(110)] set; }

        /// <summary>
        /// DispId 111, the partner of DispId 110 above.
        /// </summary>
        [DispId(111)]
        public virtual extern bool UpdateForeColorOnAppearanceChange { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(111)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(111)] set; }

        /// <summary>
        /// Shared DispId 10002000.
        /// </summary>
        [DispId(10002000)]
        public virtual extern bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// Only a getter is declared, so assigning Length does not compile. Its value comes from
        /// the native control on each read.
        /// </summary>
        [DispId(11)]
        public virtual extern int Length { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] get; }
    }

    /// <summary>
    /// Interface definition for IColorManager.
    /// </summary>
    [Guid ("C0DE1910-DE43-4B56-BCEB-E14B825CF245")]
    [TypeLibType (TypeLibTypeFlags.FDispatchable)]
    [InterfaceType (ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface IColorManager {
        /// <summary>
        /// A dispatch-only interface, so calls go through IDispatch using these IDs. Index is an
        /// enum passed as its integer, and Color uses the OLE_COLOR 0x00BBGGRR layout.
        /// </summary>
        [DispId(1)]
        void SetColor (
                XTPColorManagerColor Index, 
                [ComAliasName ("stdole.OLE_COLOR")] uint Color);

        /// <summary>
        /// Returns an enum value built from the integer the native side sends back.
        /// </summary>
        [DispId(2)]
        XTPCurrentSystemTheme GetCurrentSystemTheme();
    }

    /// <summary>
    /// Interface definition for IFrameShadow.
    /// </summary>
    [Guid ("C0DE1910-87E4-460A-8491-32BD8DE3269C")]
    [TypeLibType (TypeLibTypeFlags.FDispatchable)]
    [InterfaceType (ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface IFrameShadow {
        /// <summary>
        /// These dispatch IDs must equal the ones on FrameShadowClass, because a call made through
        /// this interface is resolved only by the number.
        /// </summary>
        [DispId(10)]
        void FreezeUpdates (
                bool freeze);

        /// <summary>
        /// DispId 11 with no arguments, the same as FrameShadowClass.Show.
        /// </summary>
        [DispId(11)]
        void Show();

        /// <summary>
        /// DispId 12, matching the class.
        /// </summary>
        [DispId(12)]
        void Hide();

        /// <summary>
        /// DispId 13, matching the class.
        /// </summary>
        [DispId(13)]
        void UpdatePosition();

        /// <summary>
        /// Two VARIANT arguments under DispId 14, the same as the class method.
        /// </summary>
        [DispId(14)]
        void SetBlendingOptions (
                [MarshalAs (UnmanagedType.Struct)] object factors, 
                [MarshalAs (UnmanagedType.Struct)] object positions);
    }

    /// <summary>
    /// Interface definition for IFrameShadowManager.
    /// </summary>
    [Guid ("C0DE1910-9BF8-4337-959A-4629C9286C7A")]
    [TypeLibType (TypeLibTypeFlags.FDispatchable)]
    [InterfaceType (ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface IFrameShadowManager {
        /// <summary>
        /// The default values 0 are declared again here. If they ever differ from the class's
        /// defaults, a caller typed as this interface and a caller typed as the class would compile
        /// different arguments.
        /// </summary>
        [DispId(11)]
        [return:
        MarshalAs (UnmanagedType.Interface)]
        FrameShadow EnableShadow (
                [ComAliasName ("stdole.OLE_HANDLE")] int hWnd, 
                [ComAliasName ("stdole.OLE_COLOR")] uint Color, 
                int OuterSize, 
                int InnerSize, 
                int xOffset = 0, 
                int yOffset = 0, 
                short Transparency = 0);

        /// <summary>
        /// DispId 12 takes only the handle, matching the manager class.
        /// </summary>
        [DispId(12)]
        void DisableShadow (
                [ComAliasName ("stdole.OLE_HANDLE")] int hWnd);

        /// <summary>
        /// DispId 13 returns a bool for the handle, as in the class.
        /// </summary>
        [DispId(13)]
        bool IsShadowEnabled (
                [ComAliasName ("stdole.OLE_HANDLE")] int hWnd);

        /// <summary>
        /// DispId 14 returns the wrapped FrameShadow interface for the handle.
        /// </summary>
        [DispId(14)]
        [return:
        MarshalAs (UnmanagedType.Interface)]
        FrameShadow GetShadow (
                [ComAliasName ("stdole.OLE_HANDLE")] int hWnd);

        /// <summary>
        /// DispId 15, which differs from IFrameShadow.FreezeUpdates at 10.
        /// </summary>
        [DispId(15)]
        void FreezeUpdates (
                bool freeze);

        /// <summary>
        /// DispIds 16 and 17 set the global outer and inner sizes, matching the class.
        /// </summary>
        [DispId(16)]
        void SetGlobalOuterSize (
                int size);

        /// <summary>
        /// DispId 17, matching SetGlobalInnerSize on the class.
        /// </summary>
        [DispId(17)]
        void SetGlobalInnerSize (
                int size);

        /// <summary>
        /// DispId 18, with both offsets given in pixels according to the stdole aliases.
        /// </summary>
        [DispId(18)]
        void SetGlobalOffset (
                [ComAliasName ("stdole.OLE_XSIZE_PIXELS")] int OffsetX, 
                [ComAliasName ("stdole.OLE_YSIZE_PIXELS")] int OffsetY);

        /// <summary>
        /// DispId 19, taking an OLE_COLOR uint.
        /// </summary>
        [DispId(19)]
        void SetGlobalColor (
                [ComAliasName ("stdole.OLE_COLOR")] uint Color);

        /// <summary>
        /// DispId 20, taking a short.
        /// </summary>
        [DispId(20)]
        void SetGlobalTransparency (
                short Transparency);

        /// <summary>
        /// DispId 21. Keep it distinct from the global blending options at 22.
        /// </summary>
        [DispId(21)]
        void SetDefaultBlendingOptions (
                [MarshalAs (UnmanagedType.Struct)] object factors, 
                [MarshalAs (UnmanagedType.Struct)] object positions);

        /// <summary>
        /// DispId 22, taking two VARIANTs.
        /// </summary>
        [DispId(22)]
        void SetGlobalBlendingOptions (
                [MarshalAs (UnmanagedType.Struct)] object factors, 
                [MarshalAs (UnmanagedType.Struct)] object positions);

        /// <summary>
        /// DispId 25, matching the class's SetGlobalClipOwner.
        /// </summary>
        [DispId(25)]
        void SetGlobalClipOwner (
                bool clip);
    }

    /// <summary>
    /// Interface definition for IFrameShadows.
    /// </summary>
    [Guid ("C0DE1910-F2DA-4617-AD07-FE7F08C16C0B")]
    [TypeLibType (TypeLibTypeFlags.FDispatchable)]
    [InterfaceType (ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface IFrameShadows : System.Collections.IEnumerable {
        /// <summary>
        /// The new modifier hides IEnumerable.GetEnumerator so that this declaration, with DispId
        /// -4 and the enumerator marshaler, is the one used when a FrameShadows is enumerated.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc (TypeLibFuncFlags.FRestricted)]
        [return:
        MarshalAs (UnmanagedType.CustomMarshaler,
        		MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
