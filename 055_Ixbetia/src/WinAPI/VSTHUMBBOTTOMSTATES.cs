/*
 * Five bottom-thumb states 1 to 5, so TUBS_FOCUSED is 4 and TUBS_DISABLED 5.
 */
namespace Ixbetia.WinAPI;

public enum VSTHUMBBOTTOMSTATES
{
    TUBS_NORMAL =		1,
    TUBS_HOT, 
    TUBS_PRESSED, 
    TUBS_FOCUSED, 
    TUBS_DISABLED,
}
