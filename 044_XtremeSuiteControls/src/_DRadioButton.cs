namespace XtremeSuiteControls {
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// Hidden dispatch interface for the radio button. DefaultMember "Value" makes Value the default
  /// member, though only AboutBox is declared here.
  /// </summary>
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Reflection.DefaultMemberAttribute("Value")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Runtime.InteropServices.GuidAttribute("C0DE1910-20FB-4390-8152-48E50DD2E00D")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  public interface _DRadioButton {
    
    /// <summary>
    /// -552 is the standard OLE DispId for AboutBox.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-552)]
    void AboutBox();
  }
}
