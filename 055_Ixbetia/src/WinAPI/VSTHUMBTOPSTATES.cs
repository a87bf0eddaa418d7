/*
 * Five top-thumb states numbered 1 to 5 in declared order.
 */
namespace Ixbetia.WinAPI;

public enum VSTHUMBTOPSTATES
{
    TUTS_NORMAL =		1,
    TUTS_HOT, 
    TUTS_PRESSED, 
    TUTS_FOCUSED, 
    TUTS_DISABLED, 
}
