/*
 * Two section-title-link states, numbered 1 and 2 in declared order.
 */
namespace Ixbetia.WinAPI;

public enum VSSECTIONTITLELINKSTATES
{
     CPSTL_NORMAL =			1,
     CPSTL_HOT,
}
