/*
 * Five both-edge tab item states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTABITEMBOTHEDGESTATES
{
    TIBES_NORMAL =		1,
    TIBES_HOT,
    TIBES_SELECTED,
    TIBES_DISABLED,
    TIBES_FOCUSED,
}
