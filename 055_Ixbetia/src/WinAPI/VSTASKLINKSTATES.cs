/*
 * Five task link states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTASKLINKSTATES
{
    CPTL_NORMAL =		1,
    CPTL_HOT,  
    CPTL_PRESSED,    
    CPTL_DISABLED, 
    CPTL_PAGE,
}
