/*
 * Five scrollbar style states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSSCROLLBARSTYLESTATES
{
    SCRBS_NORMAL =		1,
    SCRBS_HOT,	
	SCRBS_PRESSED,		 
	SCRBS_DISABLED,		 
	SCRBS_HOVER,

}
