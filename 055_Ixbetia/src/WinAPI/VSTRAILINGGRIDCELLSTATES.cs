/*
 * Four trailing grid cell states numbered 1 to 4 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSTRAILINGGRIDCELLSTATES
{
     MCTGC_HOT =		1,
     MCTGC_HASSTATE,
     MCTGC_HASSTATEHOT,
     MCTGC_TODAY,
}
