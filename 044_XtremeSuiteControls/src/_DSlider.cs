/*
 * Declares the hidden dispatch interface of a slider control. Its one declared member is the stock
 * about-box method, called through IDispatch by DispId -552.
 */
namespace XtremeSuiteControls {
  using System.Runtime.InteropServices;
  
  
  [System.Runtime.InteropServices.ComImportAttribute()]
  [System.Reflection.DefaultMemberAttribute("Value")]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
  [System.Runtime.InteropServices.GuidAttribute("C0DE1910-CF42-4D20-AA31-4A441110286D")]
  [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
  public interface _DSlider {
    
    [System.Runtime.InteropServices.DispIdAttribute(-552)]
    void AboutBox();
  }
}
