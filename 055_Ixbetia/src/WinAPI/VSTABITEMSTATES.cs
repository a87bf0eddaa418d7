/*
 * Five tab item states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTABITEMSTATES
{
    TIS_NORMAL =		1, 
    TIS_HOT,
    TIS_SELECTED,
    TIS_DISABLED,     
    TIS_FOCUSED,

}
