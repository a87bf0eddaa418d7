/*
 * Four calendar-button states numbered 1 to 4 from the explicit first.
 */
namespace Ixbetia.WinAPI;

public enum VSSHOWCALENDARBUTTONRIGHTSTATES
{
     DPSCBR_NORMAL =	1,
     DPSCBR_HOT,
     DPSCBR_PRESSED,
     DPSCBR_DISABLED,

}
