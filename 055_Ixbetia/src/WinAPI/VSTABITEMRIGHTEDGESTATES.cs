/*
 * Five right-edge tab item states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTABITEMRIGHTEDGESTATES
{
    TIRES_NORMAL =		1,
    TIRES_HOT, 
    TIRES_SELECTED,
    TIRES_DISABLED, 
    TIRES_FOCUSED,

}
