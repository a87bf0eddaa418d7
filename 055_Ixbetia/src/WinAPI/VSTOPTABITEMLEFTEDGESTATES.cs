/*
 * Five top tab left-edge states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTOPTABITEMLEFTEDGESTATES
{
    TTILES_NORMAL =		1,
    TTILES_HOT,
    TTILES_SELECTED,
    TTILES_DISABLED,
    TTILES_FOCUSED,
}
