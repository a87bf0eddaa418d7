/*
 * Four sys-button states numbered 1 to 4 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSSYSBUTTONSTATES
{
    SBS_NORMAL =			1,
    SBS_HOT,	
	SBS_PUSHED,		 
	SBS_DISABLED,			
}
