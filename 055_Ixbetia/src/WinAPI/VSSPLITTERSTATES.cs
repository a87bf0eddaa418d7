/*
 * Three splitter states numbered 1 to 3 in declared order.
 */
namespace Ixbetia.WinAPI;

public enum VSSPLITTERSTATES
{
    SPLITS_NORMAL =		1,
    SPLITS_HOT,
    SPLITS_PRESSED,

}
