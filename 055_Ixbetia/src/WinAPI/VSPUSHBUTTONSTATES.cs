/*
 * Six push-button states numbered 1 to 6 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSPUSHBUTTONSTATES
{
    PBS_NORMAL =	1  ,
    PBS_HOT,			
    PBS_PRESSED, 		
    PBS_DISABLED,	
    PBS_DEFAULTED,	
    PBS_DEFAULTED_ANIMATING,
}
