/*
 * Three trailing grid cell upper states numbered 1 to 3 in order.
 */
namespace Ixbetia.WinAPI;

public enum VSTRAILINGGRIDCELLUPPERSTATES
{
     MCTGCU_HOT =		1,
     MCTGCU_HASSTATE,
     MCTGCU_HASSTATEHOT,
}
