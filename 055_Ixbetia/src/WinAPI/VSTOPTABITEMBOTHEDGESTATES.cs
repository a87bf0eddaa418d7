/*
 * Five top tab both-edge states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTOPTABITEMBOTHEDGESTATES
{
    TTIBES_NORMAL =		1,
    TTIBES_HOT,
    TTIBES_SELECTED,
    TTIBES_DISABLED,
    TTIBES_FOCUSED,
}
