/*
 * Describes, for managed callers, the dispatch interface of a radio-button control: one method and
 * a set of properties, each read or written through IDispatch by its DispId. Every accessor is
 * declared InternalCall with runtime code type. The runtime's COM wrapper therefore supplies the
 * body, and each get or set becomes an Invoke on the control. Stock DispIds such as -518, -512 and
 * -501 carry standard properties, while small positive ids carry control-specific ones. Value at
 * DispId 0 is the dispatch default, and DefaultMember names it for reflection-based callers.
 */
namespace XtremeSuiteControls {
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// FHidden keeps the interface out of type browsers. DefaultMember must name the member whose
  /// DispId is 0, here Value, so that late-bound default access and reflection agree.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Reflection.DefaultMemberAttribute("Value")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Runtime.InteropServices.GuidAttribute("C0DE1910-20FB-4390-8152-48E50DD2E00D")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  public interface _DRadioButton {
    
    /// <summary>
    /// -552 is the stock DISPID for showing the control's about box.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-552)]
    void AboutBox();

    /// <summary>
    /// Caption crosses as a BSTR in both directions. The DispId is repeated on each accessor
    /// because the accessors, not the property, are what the runtime dispatches.
    /// </summary>
    [DispId(-518)]
    string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-518)] [param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(-512)]
    stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-512)] set; }

    /// <summary>
    /// The managed type is uint, so the 32-bit OLE_COLOR bits are carried unsigned. The alias only
    /// labels the type and no conversion is applied. ForeColor below works the same way.
    /// </summary>
    [DispId(-501)]
    [ComAliasName("stdole.OLE_COLOR")]
    uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-501)] set; }

    [DispId(-513)]
    [ComAliasName("stdole.OLE_COLOR")]
    uint ForeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-513)] set; }

    /// <summary>
    /// The window handle is held in an int under the OLE_HANDLE alias, so it is 32 bits wide on the
    /// managed side.
    /// </summary>
    [DispId(-515)]
    [ComAliasName("stdole.OLE_HANDLE")]
    int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

    [DispId(-514)]
    bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

    [DispId(3)]
    bool Transparent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

    [DispId(5)]
    bool UseVisualStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

    [DispId(6)]
    AppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

    [DispId(7)]
    AlignmentStyle TextAlignment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

    [DispId(8)]
    bool MultiLine { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

    /// <summary>
    /// DispId 0 makes Value the dispatch default, so a late-bound read of the object itself
    /// resolves to this bool.
    /// </summary>
    [DispId(0)]
    bool Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] set; }

    /// <summary>
    /// -611 is the stock right-to-left DISPID.
    /// </summary>
    [DispId(-611)]
    bool RightToLeft { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-611)] set; }

    [DispId(30)]
    bool EnableMarkup { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(30)] set; }

    [DispId(32)]
    bool DrawFocusRect { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(32)] set; }

    [DispId(37)]
    CheckAlignment Alignment { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(37)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(37)] set; }

    [DispId(52)]
    OLEDropConstants OLEDropMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(52)] set; }

    [DispId(70)]
    string ControlToolTip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [param: MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// 10002000 sits in the same high range as the ReCreated event id, apart from the small
    /// control-specific ids.
    /// </summary>
    [DispId(10002000)]
    bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

    /// <summary>
    /// This property and ToolTipContext below are get-only. The result is marshaled as a COM
    /// interface and seen through the MarkupContext type.
    /// </summary>
    [DispId(40)]
    MarkupContext MarkupContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(40)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(71)]
    ToolTipContext ToolTipContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(71)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }
}
