/*
 * Read-only states numbered 1 to 4 from the explicit first value.
 */
namespace Ixbetia.WinAPI;

public enum VSREADONLYSTATES
{
     CBRO_NORMAL =	1,
     CBRO_HOT,
     CBRO_PRESSED,
     CBRO_DISABLED,

}
