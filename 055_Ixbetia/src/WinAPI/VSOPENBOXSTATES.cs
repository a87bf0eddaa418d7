/*
 * Five open-box states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSOPENBOXSTATES
{
     SPOB_NORMAL =	1,
     SPOB_HOT,
     SPOB_SELECTED,
     SPOB_DISABLED,
     SPOB_FOCUSED,

}
