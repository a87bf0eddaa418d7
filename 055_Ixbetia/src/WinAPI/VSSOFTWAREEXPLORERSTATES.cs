/*
 * Five software-explorer states numbered 1 to 5 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSSOFTWAREEXPLORERSTATES
{
     SPSE_NORMAL =		1,
     SPSE_HOT,
     SPSE_SELECTED,
     SPSE_DISABLED,
     SPSE_FOCUSED,

}
