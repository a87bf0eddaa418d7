/*
 * Five top tab item states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTOPTABITEMSTATES
{
    TTIS_NORMAL =		1,
    TTIS_HOT,
    TTIS_SELECTED,
	TTIS_DISABLED,    
    TTIS_FOCUSED,
}
