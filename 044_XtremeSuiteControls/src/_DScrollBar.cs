namespace XtremeSuiteControls {
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// Hidden dispatch interface for the scroll bar. Unlike the slider and radio button, it names
  /// "_Value" as its default member.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Reflection.DefaultMemberAttribute("_Value")]
  [System.Runtime.InteropServices.GuidAttribute("C0DE1910-EC4A-4D21-90B9-E63C79E049EB")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  public interface _DScrollBar {
    
    /// <summary>
    /// -552 is the standard AboutBox DispId.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-552)]
    void AboutBox();
  }
}
