/*
 * Four popup check states, numbered 1 to 4 in declared order.
 */
namespace Ixbetia.WinAPI;

public enum VSPOPUPCHECKSTATES
{
    MC_CHECKMARKNORMAL =	1,
    MC_CHECKMARKDISABLED,
    MC_BULLETNORMAL,
    MC_BULLETDISABLED,

}
