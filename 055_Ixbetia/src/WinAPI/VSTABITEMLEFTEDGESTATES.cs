/*
 * Five left-edge tab item states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTABITEMLEFTEDGESTATES
{
    TILES_NORMAL =			1,
    TILES_HOT,
    TILES_SELECTED,
    TILES_DISABLED,
    TILES_FOCUSED,

}
