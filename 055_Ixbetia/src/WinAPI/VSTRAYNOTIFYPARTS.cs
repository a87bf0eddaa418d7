/*
 * Two tray notify parts, 1 and 2, the second implied from the first.
 */
namespace Ixbetia.WinAPI;

public enum VSTRAYNOTIFYPARTS
{
    TNP_BACKGROUND =	1,
    TNP_ANIMBACKGROUND,
}
