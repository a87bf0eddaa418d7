/*
 * Six tree item states numbered 1 to 6 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTREEITEMSTATES
{
    TREIS_NORMAL =		1,
    TREIS_HOT,
    TREIS_SELECTED,
    TREIS_DISABLED,          
    TREIS_SELECTEDNOTFOCUS,  
    TREIS_HOTSELECTED,

}
