/*
 * Four up states numbered 1 to 4 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSUPSTATES
{
    UPS_NORMAL =	1,
    UPS_HOT, 
    UPS_PRESSED, 
    UPS_DISABLED, 

}
