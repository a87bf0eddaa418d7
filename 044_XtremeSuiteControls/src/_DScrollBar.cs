/*
 * Gives managed code the hidden dispatch interface of a scroll-bar control. Each property is read
 * or written through IDispatch by its DispId, and the runtime supplies the accessor bodies. The
 * position appears twice: Value at DispId 8 and _Value at DispId 0. _Value is the dispatch
 * default, and DefaultMember names it so that reflection and late binding pick the same member.
 * Max, Min, SmallChange and LargeChange are plain ints at ids 2 to 5.
 */
namespace XtremeSuiteControls {
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// DefaultMember names _Value, not Value, because _Value is the member at DispId 0.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Reflection.DefaultMemberAttribute("_Value")]
  [System.Runtime.InteropServices.GuidAttribute("C0DE1910-EC4A-4D21-90B9-E63C79E049EB")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  public interface _DScrollBar {
    
    [System.Runtime.InteropServices.DispIdAttribute(-552)]
    void AboutBox();

    /// <summary>
    /// Value and _Value are separate dispatch entries. A caller using the default member reaches
    /// _Value, not this id.
    /// </summary>
    [DispId(8)]
    int Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(8)] set; }

    [DispId(0)]
    int _Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)] set; }

    /// <summary>
    /// Max and Min are separate ints set by separate Invoke calls, so no single call here sets both
    /// ends of the range.
    /// </summary>
    [DispId(2)]
    int Max { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(2)] set; }

    [DispId(3)]
    int Min { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(3)] set; }

    [DispId(4)]
    int SmallChange { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(4)] set; }

    [DispId(5)]
    int LargeChange { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(5)] set; }

    /// <summary>
    /// ScrollBarOrientation is an enum, which crosses Invoke as its integer value.
    /// </summary>
    [DispId(6)]
    ScrollBarOrientation Orientation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(6)] set; }

    [DispId(7)]
    bool UseVisualStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(7)] set; }

    [DispId(9)]
    AppearanceStyle Appearance { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(9)] set; }

    [DispId(-514)]
    bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-514)] set; }

    /// <summary>
    /// hWnd is an int under the OLE_HANDLE alias, so the handle is held in 32 bits.
    /// </summary>
    [DispId(-515)]
    [ComAliasName("stdole.OLE_HANDLE")]
    int hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(-515)] set; }

    [DispId(70)]
    string ControlToolTip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(70)] [param: MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(10002000)]
    bool ReCreateReparented { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(10002000)] set; }

    /// <summary>
    /// Get-only. The result comes back as a COM interface pointer seen through ToolTipContext.
    /// </summary>
    [DispId(71)]
    ToolTipContext ToolTipContext { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(71)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// AutoSize uses DispId 1 even though it is declared last. Dispatch follows the id, not the
    /// position in the interface.
    /// </summary>
    [DispId(1)]
    bool AutoSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(1)] set; }
  }
}
