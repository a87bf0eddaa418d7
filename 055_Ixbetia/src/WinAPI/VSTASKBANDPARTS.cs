/*
 * Three task band parts numbered 1 to 3 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTASKBANDPARTS
{
    TDP_GROUPCOUNT =	1,
    TDP_FLASHBUTTON,
    TDP_FLASHBUTTONGROUPMENU,

}
