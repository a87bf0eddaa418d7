/*
 * Six tooltip parts numbered 1 to 6 in declared order.
 */
namespace Ixbetia.WinAPI;

public enum VSTOOLTIPPARTS
{
    TTP_STANDARD =				1,
    TTP_STANDARDTITLE,
    TTP_BALLOON,
    TTP_BALLOONTITLE,
    TTP_CLOSE,
    TTP_BALLOONSTEM,

}
