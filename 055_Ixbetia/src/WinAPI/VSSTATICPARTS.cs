/*
 * A single static part with value 1; the default 0 is unnamed.
 */
namespace Ixbetia.WinAPI;

public enum VSSTATICPARTS
{
    STAT_TEXT =			1,

}
