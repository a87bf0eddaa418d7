/*
 * Four restore-button states numbered 1 to 4 in declared order.
 */
namespace Ixbetia.WinAPI;

public enum VSRESTOREBUTTONSTATES
{
    RBS_NORMAL =		1,
    RBS_HOT,
    RBS_PUSHED,
    RBS_DISABLED,

}
