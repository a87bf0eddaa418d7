/*
 * Six toolbar parts numbered 1 to 6 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTOOLBARPARTS
{
    TP_BUTTON =			1,
    TP_DROPDOWNBUTTON,
    TP_SPLITBUTTON,
    TP_SPLITBUTTONDROPDOWN, 
    TP_SEPARATOR, 
    TP_SEPARATORVERT, 

}
