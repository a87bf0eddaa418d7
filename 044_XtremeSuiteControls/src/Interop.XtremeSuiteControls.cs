/*
 * Declares managed bindings through which .NET code creates and drives native COM controls and
 * helper objects: a progress bar, push and radio buttons, a resizer, a scroll bar, a slider, a tab
 * control with its items, pages, margins and paint manager, a tag cloud, popup items, a
 * property-exchange store, a resource-image loader and a global settings object. Every class
 * member is extern, so the runtime supplies each body and hands the call to the underlying COM
 * object; no logic runs in managed code. Each DispId is the number a late-bound IDispatch caller
 * uses to pick a member. Objects reach one another through returned interfaces: the settings
 * object hands out PropExchange and ResourceImages, the tab control hands out TabControlItem and
 * TabPaintManager, and the tag cloud hands out TagCloudTag. The enums have no explicit values, so
 * their integers follow declaration order.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XtremeSuiteControls
{
    /// <summary>
    /// Wraps the COM object whose class id is the Guid below and that represents one entry of a
    /// popup window. ClassInterface None means the runtime builds no class interface, so callers
    /// work through IPopupControlItem or PopupControlItem. No creation flags are declared here,
    /// unlike the control classes further down. Properties read and write state held by the native
    /// object; nothing is cached on the managed side, so each read crosses into COM again.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C0DE1910-B94D-4848-955C-1D0AFDD2862F")]
    public class PopupControlItemClass : IPopupControlItem, PopupControlItem
    {
        /// <summary>
        /// Each accessor is marked InternalCall with runtime code, which is why it has no body. The
        /// DispId on the property and on both accessors must stay equal, because a late-bound
        /// caller chooses the member by that number alone and a mismatch would send gets and sets
        /// to different members.
        /// </summary>
        [DispId(1)]
        public virtual extern int Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        /// <summary>
        /// A plain bool flag passed straight to the native object; it is stored there, not in this
        /// wrapper.
        /// </summary>
        [DispId(2)]
        public virtual extern bool HyperLink { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        [DispId(3)]
        public virtual extern int IconIndex { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        [DispId(4)]
        public virtual extern bool Button { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        /// <summary>
        /// The XTPItemAlignment value travels as its underlying integer, so the native side sees
        /// only the number, not the enum name.
        /// </summary>
        [DispId(5)]
        public virtual extern XTPItemAlignment TextAlignment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// OLE_COLOR is a 32-bit value laid out as 0x00BBGGRR, with red in the lowest byte. For
        /// example, red 255, green 128, blue 0 gives 0x000080FF, not the 0xFF8000 a caller might
        /// expect from web-style notation. When the high bit 0x80000000 is set, the low bits name a
        /// system color instead of an RGB triple.
        /// </summary>
        [DispId(6)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint TextColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        /// <summary>
        /// StdFont is the standard OLE font object; the getter returns a COM reference to the font
        /// object the native item uses, and the setter hands a reference to the caller's font
        /// across the boundary.
        /// </summary>
        [DispId(7)]
        public virtual extern stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        /// <summary>
        /// Width has only a getter, so a caller can read the value but never assign it; the number
        /// comes from the native object.
        /// </summary>
        [DispId(8)]
        public virtual extern int Width { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; }

        /// <summary>
        /// The icon handle travels as a 32-bit OLE_HANDLE int, so a managed IntPtr must be narrowed
        /// before the call; IntPtr.ToInt32 throws OverflowException if the handle does not fit in
        /// 32 bits. The XTPPopupItemIcon argument crosses as its integer value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(9)]
        public virtual extern void SetIcon([ComAliasName("stdole.OLE_HANDLE")] int Handle, XTPPopupItemIcon itemIcon);

        /// <summary>
        /// Like SetIcon but with an extra OLE_COLOR TransparentColor placed between the handle and
        /// the icon kind; the argument order must match the native signature exactly, since the
        /// values are positional.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10)]
        public virtual extern void SetIcons([ComAliasName("stdole.OLE_HANDLE")] int Handle, [ComAliasName("stdole.OLE_COLOR")] uint TransparentColor, XTPPopupItemIcon itemIcon);

        /// <summary>
        /// Takes no arguments and returns nothing, so any effect it has can only be observed
        /// afterwards through the item's properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        public virtual extern void CenterIcon();

        /// <summary>
        /// Parameterless and void like CenterIcon; the result of the calculation is not returned to
        /// the caller, only stored on the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(12)]
        public virtual extern void CalculateHeight();

        /// <summary>
        /// Pairs with CalculateHeight; Width at DispId 8 is read-only, so a caller cannot assign a
        /// width itself and can only read what the object reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(13)]
        public virtual extern void CalculateWidth();
    }

    /// <summary>
    /// ComSourceInterfaces takes a list of event interface names separated by null characters and
    /// ended by a double null; here it holds one name. Implementing the matching _Event interface
    /// lets managed code attach handlers with += to events raised by the native control. FCanCreate
    /// allows creation with new, FLicensed marks the class as requiring a license, and FControl
    /// marks it as a control. DefaultMember makes Value the member used when the object is accessed
    /// without a member name.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("XtremeSuiteControls._DProgressBarEvents\0\0")]
    [Guid("C0DE1910-F3BE-4610-92E7-E7BF40156859")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("Value")]
    public class ProgressBarClass : _DProgressBar, ProgressBar, _DProgressBarEvents_Event
    {
        /// <summary>
        /// -552 is the reserved OLE dispatch id for an About box; every control class in this file
        /// uses the same number for AboutBox, so hosts can call it uniformly without knowing the
        /// control type.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Only AboutBox and this method are declared on the class body; the bar's other members
        /// come through the interfaces the class lists, so calls to them go through those interface
        /// declarations.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        public virtual extern void RefreshBar();
    }

    /// <summary>
    /// Integer values follow declaration order because none are written out, so inserting or
    /// reordering a member would change the number sent to the native control.
    /// </summary>
    [Guid("C0DE1910-872E-42A7-BCC2-B67E8BD3C734")]
    public enum ProgressBarOrientation
    {
        /// <summary>
        /// Horizontal is 0, the default value of the enum type, so an uninitialized field of this
        /// type means horizontal.
        /// </summary>
        xtpProgressBarHorizontal,
        /// <summary>
        /// Vertical is 1.
        /// </summary>
        xtpProgressBarVertical
    }

    /// <summary>
    /// Same implicit numbering: Standard is 0, Smooth is 1, Marquee is 2; the native control reads
    /// these numbers, not the names.
    /// </summary>
    [Guid("C0DE1910-7A5C-47CD-A3CB-25527E08967A")]
    public enum ProgressBarScrolling
    {
        xtpProgressBarStandard,
        xtpProgressBarSmooth,
        /// <summary>
        /// Marquee is 2, the last value; any value above 2 has no name here and is passed unchanged
        /// if cast in.
        /// </summary>
        xtpProgressBarMarquee
    }

    /// <summary>
    /// InterfaceIsIDispatch means every call goes through IDispatch::Invoke using the DispId rather
    /// than a vtable slot, so DispIds are the only link between these declarations and the native
    /// object. The interface is obtained from CreatePropExchange on the settings class or from
    /// GetSection on an existing instance.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-1659-4A68-B826-DAFCAB16E824")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMember("Value")]
    public interface PropExchange
    {
        /// <summary>
        /// Value has DispId 0, the id of the default member, and DefaultMember on the interface
        /// points to it. It is typed object, so it crosses as a VARIANT and can carry any
        /// automation-compatible type.
        /// </summary>
        [DispId(0)]
        object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            set;
        }

        /// <summary>
        /// Strings on COM interfaces marshal as BSTR by default, so this property behaves like the
        /// explicitly marked BStr parameters elsewhere in the interface.
        /// </summary>
        [DispId(11)]
        string Encoding
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(11)]
            set;
        }

        /// <summary>
        /// The three Create methods share the pattern of a bool Loading flag followed by a location
        /// string, and each returns a bool. The Loading property at DispId 12 has only a getter, so
        /// among the members declared here these arguments are where a caller supplies that flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        bool CreateAsXML(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Section);
        /// <summary>
        /// Same shape as CreateAsXML, with the second argument again named Section; only the DispId
        /// differs, which is what routes the call to the registry variant.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        bool CreateAsRegistry(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Section);
        /// <summary>
        /// The second argument is named Path here rather than Section, but it still crosses as a
        /// BSTR like the other two variants.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        bool CreateAsBinaryFile(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Returns a bool, so a caller can test the outcome directly; SaveToFile below is void and
        /// gives no such result.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool LoadFromFile([MarshalAs(UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Void, so whatever happens on the native side, no success flag comes back to the caller.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SaveToFile([MarshalAs(UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Returns the same interface type it is called on, so sections nest:
        /// GetSection("Outer").GetSection("Inner") yields a PropExchange scoped two levels down.
        /// The return is marshalled as an interface pointer.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropExchange GetSection([MarshalAs(UnmanagedType.BStr)] string Section);
        /// <summary>
        /// Value is a ref BSTR, so the caller must pass a variable, the native side can read the
        /// caller's current text and replace it, and the variable holds whatever string comes back.
        /// DefaultValue is passed by value alongside it.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ExchangeString([MarshalAs(UnmanagedType.BStr)] string PropName, [MarshalAs(UnmanagedType.BStr)] ref string Value, [MarshalAs(UnmanagedType.BStr)] string DefaultValue);
        /// <summary>
        /// Integer counterpart of ExchangeString: Value goes in and comes back through ref, so an
        /// int variable is required, not a literal or property.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ExchangeInt([MarshalAs(UnmanagedType.BStr)] string PropName, ref int Value, int DefaultValue);

        /// <summary>
        /// Read-only; the runtime exposes no setter here, so assigning it from managed code will
        /// not compile.
        /// </summary>
        [DispId(12)]
        bool Loading
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(12)]
            get;
        }

        /// <summary>
        /// Read-only bool exposed by the native object; this declaration gives no detail on how it
        /// is computed.
        /// </summary>
        [DispId(13)]
        bool Valid
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(13)]
            get;
        }

        /// <summary>
        /// No arguments and no return value; its effect shows only through later calls on this
        /// instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(14)]
        void EmptySection();
    }

    /// <summary>
    /// Same creation flags and event wiring as the progress bar; the class body declares only
    /// AboutBox, so the button's properties come through the listed interfaces.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("XtremeSuiteControls._DPushButtonEvents\0\0")]
    [Guid("C0DE1910-589B-49D9-908F-E40E135F82C0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("Value")]
    public class PushButtonClass : _DPushButton, PushButton, _DPushButtonEvents_Event
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();
    }

    /// <summary>
    /// Implicit values again: Normal 0, DropDown 1, DropDownRight 2, SplitDropDown 3.
    /// </summary>
    [Guid("C0DE1910-B1D5-4B3D-9172-14241BC03FC9")]
    public enum PushButtonStyle
    {
        xtpButtonNormal,
        xtpButtonDropDown,
        xtpButtonDropDownRight,
        /// <summary>
        /// SplitDropDown is 3; renumbering the list above would change what the native button
        /// receives.
        /// </summary>
        xtpButtonSplitDropDown
    }

    /// <summary>
    /// Unlike the progress bar and push button, this class repeats many properties in its own body,
    /// each still extern and forwarded to the COM object. DefaultMember points to Value, which here
    /// is a bool at DispId 0.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("XtremeSuiteControls._DRadioButtonEvents\0\0")]
    [Guid("C0DE1910-6CF3-4E62-84E0-3A294384BEFC")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("Value")]
    public class RadioButtonClass : _DRadioButton, RadioButton, _DRadioButtonEvents_Event
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// -518 is the reserved OLE id for a caption. Both the returned string and the assigned one
        /// are marshalled as BSTR, so a null managed string crosses as a null BSTR.
        /// </summary>
        [DispId(-518)]
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// -512 is the reserved OLE id for a font; the same stock id appears on the tab control's
        /// Font, so hosts can set fonts on both the same way.
        /// </summary>
        [DispId(-512)]
        public virtual extern stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] set; }

        /// <summary>
        /// -501 is the stock back-color id; the value uses the OLE_COLOR layout described on the
        /// popup item's TextColor, with red in the low byte.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] set; }

        /// <summary>
        /// -513 is the stock fore-color id and uses the same 0x00BBGGRR packing.
        /// </summary>
        [DispId(-513)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] set; }

        /// <summary>
        /// -515 is the stock window-handle id; the handle crosses as a 32-bit int and, unlike many
        /// such handles, the declaration includes a setter.
        /// </summary>
        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        public virtual extern int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        /// <summary>
        /// -514 is the stock enabled id; the same number and type appear on the scroll bar and tab
        /// control.
        /// </summary>
        [DispId(-514)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        [DispId(3)]
        public virtual extern bool Transparent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        [DispId(5)]
        public virtual extern bool UseVisualStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// The AppearanceStyle type is shared with the scroll bar's Appearance, but the DispIds
        /// differ (6 here, 9 there), so the number cannot be copied from one class to the other.
        /// </summary>
        [DispId(6)]
        public virtual extern AppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        /// <summary>
        /// TextAlignment and Alignment at DispId 37 are separate members with different enum types,
        /// AlignmentStyle and CheckAlignment; setting one does not set the other.
        /// </summary>
        [DispId(7)]
        public virtual extern AlignmentStyle TextAlignment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        [DispId(8)]
        public virtual extern bool MultiLine { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

        /// <summary>
        /// DispId 0 plus the class's DefaultMember attribute make this bool the member used when
        /// the object is accessed with no member name.
        /// </summary>
        [DispId(0)]
        public virtual extern bool Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] set; }

        [DispId(-611)]
        public virtual extern bool RightToLeft { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] set; }

        /// <summary>
        /// Toggles markup handling; MarkupContext at DispId 40 is read-only and exposes the related
        /// object.
        /// </summary>
        [DispId(30)]
        public virtual extern bool EnableMarkup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(30)] set; }

        [DispId(32)]
        public virtual extern bool DrawFocusRect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(32)] set; }

        [DispId(37)]
        public virtual extern CheckAlignment Alignment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(37)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(37)] set; }

        /// <summary>
        /// OLEDropConstants crosses as its integer value; the same DispId 52 is used for
        /// OLEDropMode on the tab control and tab page.
        /// </summary>
        [DispId(52)]
        public virtual extern OLEDropConstants OLEDropMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)] set; }

        /// <summary>
        /// ControlToolTip at 70 holds text while ToolTipContext at 71 returns an object; on the tab
        /// control the context sits at DispId 12 instead, because DispIds are scoped to each
        /// interface.
        /// </summary>
        [DispId(70)]
        public virtual extern string ControlToolTip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// DispId 10002000 is repeated on the scroll bar, tab control and tab page for a property
        /// of the same name and type.
        /// </summary>
        [DispId(10002000)]
        public virtual extern bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// Getter only, returned as an interface pointer; a caller reads the object and configures
        /// it rather than replacing it.
        /// </summary>
        [DispId(40)]
        public virtual extern MarkupContext MarkupContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(40)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(71)]
        public virtual extern ToolTipContext ToolTipContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(71)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Implicit values: None 0, Flat 1, StaticEdge 2, ClientEdge 3, Frame 4.
    /// </summary>
    [Guid("C0DE1910-7669-44AC-8834-6790DD2277F9")]
    public enum ResizerBorderStyle
    {
        xtpBorderNone,
        xtpBorderFlat,
        xtpBorderStaticEdge,
        xtpBorderClientEdge,
        /// <summary>
        /// Frame is 4, the highest named value.
        /// </summary>
        xtpBorderFrame
    }

    /// <summary>
    /// No DefaultMember attribute, so unlike most controls here this class has no member used for
    /// nameless access. The class body declares only AddControl and AboutBox.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("XtremeSuiteControls._DResizerEvents\0\0")]
    [Guid("C0DE1910-9C06-4328-AD29-2603CF893882")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ResizerClass : _DResizer, Resizer, _DResizerEvents_Event
    {
        /// <summary>
        /// Identifies the target control by a BSTR Name rather than a handle or object, followed by
        /// four ints in the order x, y, Width, Height; swapping them compiles but sends the numbers
        /// to the wrong slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16)]
        public virtual extern void AddControl([MarshalAs(UnmanagedType.BStr)] string Name, int x, int y, int Width, int Height);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();
    }

    /// <summary>
    /// Another dispatch-only interface, reached through the ResourceImages property on the settings
    /// class; all calls go through IDispatch by DispId.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-FDDA-45CE-BBFB-C5E3EE3C4E7B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ResourceImages
    {
        /// <summary>
        /// Takes two file names in a fixed order, DLL first then INI, and returns a bool the caller
        /// can check; the DllFileName and IniFileName getters below expose the names afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        bool LoadFromFile([MarshalAs(UnmanagedType.BStr)] string DllFileName, [MarshalAs(UnmanagedType.BStr)] string IniFileName);

        /// <summary>
        /// Read-only BSTR; there is no setter, so LoadFromFile is the only member declared here
        /// that accepts a DLL file name.
        /// </summary>
        [DispId(2)]
        string DllFileName
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-only BSTR counterpart for the INI file name.
        /// </summary>
        [DispId(3)]
        string IniFileName
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Looks up a color by a section and key pair and returns it as an OLE_COLOR uint, so the
        /// result uses the 0x00BBGGRR layout with red in the low byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint GetColor([MarshalAs(UnmanagedType.BStr)] string Section, [MarshalAs(UnmanagedType.BStr)] string KeyName);
    }

    /// <summary>
    /// DefaultMember names _Value, not Value, so nameless access uses the DispId 0 member declared
    /// below.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-53A3-4B3E-BFF4-44DFFBA03997")]
    [ComSourceInterfaces("XtremeSuiteControls._DScrollBarEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("_Value")]
    public class ScrollBarClass : _DScrollBar, ScrollBar, _DScrollBarEvents_Event
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Value at DispId 8 and _Value at DispId 0 are separate dispatch members of the same type;
        /// a late-bound default access reaches _Value, while managed code calling Value reaches
        /// DispId 8.
        /// </summary>
        [DispId(8)]
        public virtual extern int Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

        /// <summary>
        /// This is the default member because of its DispId 0 and the class-level DefaultMember
        /// attribute.
        /// </summary>
        [DispId(0)]
        public virtual extern int _Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] set; }

        /// <summary>
        /// Max, Min, SmallChange and LargeChange are plain ints sent straight to the native bar;
        /// this wrapper performs no range checks between them.
        /// </summary>
        [DispId(2)]
        public virtual extern int Max { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        [DispId(3)]
        public virtual extern int Min { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        [DispId(4)]
        public virtual extern int SmallChange { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        [DispId(5)]
        public virtual extern int LargeChange { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// Uses ScrollBarOrientation, where Horizontal is 0 and Vertical is 1.
        /// </summary>
        [DispId(6)]
        public virtual extern ScrollBarOrientation Orientation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

        [DispId(7)]
        public virtual extern bool UseVisualStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        [DispId(9)]
        public virtual extern AppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] set; }

        [DispId(-514)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        public virtual extern int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        /// <summary>
        /// Same DispId 70 as the radio button's ControlToolTip, with BSTR marshalling in both
        /// directions.
        /// </summary>
        [DispId(70)]
        public virtual extern string ControlToolTip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(10002000)]
        public virtual extern bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        [DispId(71)]
        public virtual extern ToolTipContext ToolTipContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(71)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// AutoSize sits at DispId 1 here and also at DispId 1 on the tab page.
        /// </summary>
        [DispId(1)]
        public virtual extern bool AutoSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }
    }

    /// <summary>
    /// Implicit values: Horizontal 0, Vertical 1.
    /// </summary>
    [Guid("C0DE1910-2964-4D21-9C6B-A6017F600A9F")]
    public enum ScrollBarOrientation
    {
        xtpScrollBarHorizontal,
        xtpScrollBarVertical
    }

    /// <summary>
    /// The class body declares only AboutBox; its other members come through the listed interfaces,
    /// and DefaultMember names Value for nameless access.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("XtremeSuiteControls._DSliderEvents\0\0")]
    [Guid("C0DE1910-6549-4F7F-BF37-CCE38B157FFB")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("Value")]
    public class SliderClass : _DSlider, Slider, _DSliderEvents_Event
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();
    }

    /// <summary>
    /// Horizontal is 0, Vertical is 1.
    /// </summary>
    [Guid("C0DE1910-3D30-4185-915D-577CE41C6F49")]
    public enum SliderOrientation
    {
        xtpSliderHorizontal,
        xtpSliderVertical
    }

    /// <summary>
    /// Implicit values: BottomRight 0, TopLeft 1, Both 2, NoTicks 3.
    /// </summary>
    [Guid("C0DE1910-C795-4DBA-A880-603A226E4951")]
    public enum SliderTickStyle
    {
        xtpSliderBottomRight,
        xtpSliderTopLeft,
        xtpSliderBoth,
        /// <summary>
        /// NoTicks is 3, so a zero-initialized field of this enum means BottomRight, not no ticks.
        /// </summary>
        xtpSliderNoTicks
    }

    /// <summary>
    /// Unlike the controls, this class has FAppObject and FPreDeclId but neither FControl nor
    /// FLicensed. FAppObject lets members be used without naming the object in late-bound hosts,
    /// and FPreDeclId declares a predefined instance. It is where a caller gets PropExchange and
    /// ResourceImages objects.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-FB64-432E-84AA-2F2902214402")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FPreDeclId)]
    public class SuiteControlsGlobalSettingsClass : ISuiteControlsGlobalSettings, SuiteControlsGlobalSettings
    {
        /// <summary>
        /// Returns a new PropExchange as an interface pointer; apart from GetSection on an existing
        /// instance, this is the only member in this file that yields that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PropExchange CreatePropExchange();

        /// <summary>
        /// License is a BSTR property with both getter and setter.
        /// </summary>
        [DispId(1)]
        public virtual extern string License { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Getter only; the ResourceImages object is reached and configured through this property
        /// rather than replaced.
        /// </summary>
        [DispId(106)]
        public virtual extern ResourceImages ResourceImages { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(106)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// DefaultMember names Item, a method at DispId 0 that takes an index, so nameless access with
    /// an argument resolves to Item(Index). The class carries the same creation flags and event
    /// wiring as the other licensed controls.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-C16F-427D-91D1-D90B7E3A341E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("Item")]
    [ComSourceInterfaces("XtremeSuiteControls._DTabControlEvents\0\0")]
    public class TabControlClass : _DTabControl, TabControl, _DTabControlEvents_Event
    {
        /// <summary>
        /// Arguments go in the order Index, Caption, Child, Image; Child is an OLE_HANDLE passed as
        /// a 32-bit int and Image is a plain int. The new item comes back as a TabControlItem
        /// interface pointer, which callers can use with Move, GetRect or EnsureVisible.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TabControlItem InsertItem(int Index, [MarshalAs(UnmanagedType.BStr)] string Caption, [ComAliasName("stdole.OLE_HANDLE")] int Child, int Image);

        /// <summary>
        /// The parameter is typed object but marshalled as IDispatch, so a managed argument must be
        /// COM-visible with IDispatch support; the marshaller requests IDispatch from it when the
        /// call is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern void SetImageList([MarshalAs(UnmanagedType.IDispatch)] object ImageList);

        /// <summary>
        /// Takes only an index; RemoveAll at DispId 6 takes none.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        public virtual extern void RemoveItem(int Index);

        /// <summary>
        /// DispId 0 makes this the default member; it returns the item at Index as an interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TabControlItem Item(int Index);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        public virtual extern void RemoveAll();

        /// <summary>
        /// Takes two ints and returns a TabControlItem interface pointer; the coordinates carry no
        /// pixel alias here, unlike the tag cloud's HitTest.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TabControlItem HitTest(int x, int y);

        /// <summary>
        /// Both arguments are enums sent as integers; the Flags type name suggests bit flags, and
        /// the declaration passes whatever value is given unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(13)]
        public virtual extern void ShowNavigateButton(XTPTabNavigateButton Button, XTPTabNavigateButtonFlags Flags);

        /// <summary>
        /// Four out ints give edges rather than a size, so width is Right minus Left: Left 4 and
        /// Right 204 give a width of 200. The ClientLeft, ClientTop, ClientWidth and ClientHeight
        /// properties report floats instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(15)]
        public virtual extern void GetClientRect(out int Left, out int Top, out int Right, out int Bottom);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// Stock window-handle id -515, passed as a 32-bit int with a setter, as on the radio
        /// button and scroll bar.
        /// </summary>
        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        public virtual extern int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        [DispId(-514)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

        [DispId(-512)]
        public virtual extern stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] set; }

        [DispId(8)]
        public virtual extern bool AllowReorder { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

        /// <summary>
        /// The Icons property can be both read and assigned, with each direction marshalled as an
        /// interface pointer.
        /// </summary>
        [DispId(11)]
        public virtual extern ImageManagerIcons Icons { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(20)]
        public virtual extern bool DrawFocusRect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(20)] set; }

        [DispId(-611)]
        public virtual extern bool RightToLeft { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] set; }

        [DispId(38)]
        public virtual extern bool AutoResizeClient { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(38)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(38)] set; }

        /// <summary>
        /// ItemCount has a setter as well as a getter.
        /// </summary>
        [DispId(7)]
        public virtual extern int ItemCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        /// <summary>
        /// SelectedItem is an int with a setter, while Selected at DispId 10 returns the item as an
        /// object and has no setter.
        /// </summary>
        [DispId(40)]
        public virtual extern int SelectedItem { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(40)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(40)] set; }

        [DispId(41)]
        public virtual extern XTPTabAppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(41)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(41)] set; }

        /// <summary>
        /// IsColorSupported on TabPaintManagerClass takes this same XTPTabColorStyle type and
        /// returns a bool, so a value can be tested before it is assigned here.
        /// </summary>
        [DispId(42)]
        public virtual extern XTPTabColorStyle Color { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(42)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(42)] set; }

        /// <summary>
        /// A plain int forwarded to the native control with no range checks in this wrapper.
        /// </summary>
        [DispId(45)]
        public virtual extern int HeaderScrollOffset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(45)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(45)] set; }

        [DispId(46)]
        public virtual extern bool EnableMarkup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(46)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(46)] set; }

        [DispId(52)]
        public virtual extern OLEDropConstants OLEDropMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)] set; }

        /// <summary>
        /// Typed as a flags enum rather than a bool, so it carries a combination value, not an
        /// on/off switch.
        /// </summary>
        [DispId(22)]
        public virtual extern XTPTabItemButtonFlags ShowCloseItemButton { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(22)] set; }

        [DispId(10002000)]
        public virtual extern bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// Read-only; the returned TabPaintManager is adjusted through its own members such as
        /// SetIconSize.
        /// </summary>
        [DispId(2)]
        public virtual extern TabPaintManager PaintManager { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(10)]
        public virtual extern TabControlItem Selected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Same property as ToolTipContext on the radio button and scroll bar but with DispId 12;
        /// DispIds are scoped to each interface and cannot be shared between classes.
        /// </summary>
        [DispId(12)]
        public virtual extern ToolTipContext ToolTipContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// ClientLeft, ClientTop, ClientWidth and ClientHeight are read-only floats, unlike the int
        /// edges from GetClientRect; these report a width and height rather than right and bottom
        /// edges.
        /// </summary>
        [DispId(16)]
        public virtual extern float ClientLeft { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(16)] get; }

        [DispId(17)]
        public virtual extern float ClientTop { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(17)] get; }

        [DispId(18)]
        public virtual extern float ClientWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(18)] get; }

        [DispId(19)]
        public virtual extern float ClientHeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(19)] get; }
    }

    /// <summary>
    /// Instances arrive typed as TabControlItem from InsertItem, Item, HitTest and Selected on the
    /// tab control. The class body declares three methods; the remaining item members come through
    /// the listed interfaces.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-9808-4CBF-BAC2-F2455C8C8A46")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TabControlItemClass : ITabControlItem, TabControlItem
    {
        /// <summary>
        /// Takes a target index.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        public virtual extern void Move(int Index);

        /// <summary>
        /// Same out-parameter edge convention as the tab control's GetClientRect: Right and Bottom
        /// are edges, so height is Bottom minus Top.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(13)]
        public virtual extern void GetRect(out int Left, out int Top, out int Right, out int Bottom);

        /// <summary>
        /// No arguments and no return value; any change appears only in the control's later state.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(14)]
        public virtual extern void EnsureVisible();
    }

    /// <summary>
    /// The class body declares only SetRect, taking four ints in Left, Top, Right, Bottom order.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-90EE-4D24-8F7A-DA71BDEC35A8")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TabManagerMarginClass : ITabManagerMargin, TabManagerMargin
    {
        /// <summary>
        /// The names follow the same Left, Top, Right, Bottom pattern as GetRect, but this member
        /// only accepts values; no getter is declared on the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern void SetRect(int Left, int Top, int Right, int Bottom);
    }

    /// <summary>
    /// Reached through the tab control's read-only PaintManager property.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-BDD4-4257-8CF4-A2AB1674C51E")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TabPaintManagerClass : ITabPaintManager, TabPaintManager
    {
        /// <summary>
        /// Takes the enum the tab control's Color property uses and returns a bool, allowing a
        /// check before assignment.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10)]
        public virtual extern bool IsColorSupported(XTPTabColorStyle Color);

        /// <summary>
        /// cx and cy are separate ints in width-then-height order.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(20)]
        public virtual extern void SetIconSize(int cx, int cy);
    }

    /// <summary>
    /// Marked FCanCreate and FControl but not FLicensed, and has no DefaultMember, unlike most
    /// controls here. Tags are added with Add and come back as TagCloudTag interface pointers.
    /// </summary>
    [ComImport]
    [Guid("C0DE1910-9159-461C-B514-B69932020221")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("XtremeSuiteControls._DTagCloudEvents\0\0")]
    public class TagCloudClass : _DTagCloud, TagCloud, _DTagCloudEvents_Event
    {
        /// <summary>
        /// Score comes before Text; the method returns the newly added tag as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TagCloudTag Add(int Score, [MarshalAs(UnmanagedType.BStr)] string Text);

        /// <summary>
        /// Takes no tag argument, so which tag it acts on is decided by the native control; CurSel
        /// at DispId 6 exposes the current selection and can be assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(12)]
        public virtual extern void RemoveSelectedTag();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(13)]
        public virtual extern void RemoveAll();

        /// <summary>
        /// No arguments or return value; the native control does the layout work.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(14)]
        public virtual extern void RecalcLayout();

        /// <summary>
        /// The coordinates carry OLE_XPOS_PIXELS and OLE_YPOS_PIXELS aliases, so they are pixel
        /// positions; the result is a TagCloudTag interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TagCloudTag HitTest([ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

        /// <summary>
        /// Parameterless and void; its effect shows only in the control's later property values.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16)]
        public virtual extern void RestoreDefaults();

        /// <summary>
        /// Same Score-then-Text order as Add; no tag is passed, so the target is chosen on the
        /// native side, as with RemoveSelectedTag.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(19)]
        public virtual extern void EditSelectedTag(int Score, [MarshalAs(UnmanagedType.BStr)] string Text);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// TagCloudMargin and TagCloudPadding are plain ints forwarded with no checks in this
        /// wrapper.
        /// </summary>
        [DispId(1)]
        public virtual extern int TagCloudMargin { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }

        [DispId(2)]
        public virtual extern int TagCloudPadding { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

        [DispId(3)]
        public virtual extern bool EnableTooltip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

        [DispId(4)]
        public virtual extern bool EnableFocusRect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

        /// <summary>
        /// SortOrder and IsAscending at DispId 18 are separate members and are set independently.
        /// </summary>
        [DispId(5)]
        public virtual extern XTPTagCloudSort SortOrder { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

        /// <summary>
        /// Both directions are marshalled as interface pointers, so the value assigned must be a
        /// TagCloudTag object.
        /// </summary>
        [DispId(6)]
        public virtual extern TagCloudTag CurSel { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// The two gradient colors use the OLE_COLOR 0x00BBGGRR layout; for example pure blue is
        /// 0x00FF0000.
        /// </summary>
        [DispId(7)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BackgroundGradientColorLight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

        [DispId(8)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BackgroundGradientColorDark { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

        /// <summary>
        /// BackgroundGradientFactor is the only float among the tag cloud's properties; the value
        /// is passed through unchanged.
        /// </summary>
        [DispId(9)]
        public virtual extern float BackgroundGradientFactor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] set; }

        [DispId(10)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BorderColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10)] set; }

        /// <summary>
        /// A bool alongside the two gradient colors and the factor; this wrapper does not interpret
        /// it.
        /// </summary>
        [DispId(17)]
        public virtual extern bool HorizontalGradient { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(17)] set; }

        [DispId(18)]
        public virtual extern bool IsAscending { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(18)] set; }
    }

    /// <summary>
    /// Marked FCanCreate and FControl without FLicensed, like the tag cloud, and its own body
    /// repeats several stock properties such as hWnd and BackColor.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("XtremeSuiteControls._DTabControlPageEvents\0\0")]
    [Guid("C0DE1910-2FB1-4365-BD0C-AEC78898E607")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TabControlPageClass : _DTabControlPage, TabControlPage, _DTabControlPageEvents_Event
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        [DispId(-515)]
        [ComAliasName("stdole.OLE_HANDLE")]
        public virtual extern int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] set; }

        [DispId(52)]
        public virtual extern OLEDropConstants OLEDropMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)] set; }

        /// <summary>
        /// StdPicture is the standard OLE picture object; the setter hands across a reference to
        /// the caller's picture.
        /// </summary>
        [DispId(11)]
        public virtual extern stdole.StdPicture Picture { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(11)] set; }

        /// <summary>
        /// The PictureAlignmentStyle value crosses as its integer.
        /// </summary>
        [DispId(12)]
        public virtual extern PictureAlignmentStyle PictureAlignment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(12)] set; }

        [DispId(10002000)]
        public virtual extern bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

        /// <summary>
        /// AutoSize uses DispId 1, as on the scroll bar.
        /// </summary>
        [DispId(1)]
        public virtual extern bool AutoSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }
    }
}
