/*
 * Three vertical splitter states numbered 1 to 3 by implicit increment.
 */
namespace Ixbetia.WinAPI;

public enum VSSPLITTERVERTSTATES
{
    SPLITSV_NORMAL =		1,
    SPLITSV_HOT, 
    SPLITSV_PRESSED, 

}
