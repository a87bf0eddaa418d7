/*
 * Two system-minimize states, numbered 1 and 2 in declared order.
 */
namespace Ixbetia.WinAPI;

public enum VSSYSTEMMINIMIZESTATES
{
    MSYSMN_NORMAL =				1,
    MSYSMN_DISABLED,
}
