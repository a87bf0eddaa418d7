/*
 * Four popup item states numbered 1 to 4 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSPOPUPITEMSTATES
{
    MPI_NORMAL =			1,
    MPI_HOT,
    MPI_DISABLED,
    MPI_DISABLEDHOT,

}
