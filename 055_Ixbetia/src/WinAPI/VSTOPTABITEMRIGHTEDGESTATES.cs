/*
 * Five top tab right-edge states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTOPTABITEMRIGHTEDGESTATES
{
    TTIRES_NORMAL =			1,
    TTIRES_HOT,
    TTIRES_SELECTED,
    TTIRES_DISABLED,       
    TTIRES_FOCUSED,
}
