/*
 * Popup check background states 1 to 3; the default value 0 names none.
 */
namespace Ixbetia.WinAPI;

public enum VSPOPUPCHECKBACKGROUNDSTATES
{
    MCB_DISABLED =		1,
    MCB_NORMAL,
    MCB_BITMAP,


}
