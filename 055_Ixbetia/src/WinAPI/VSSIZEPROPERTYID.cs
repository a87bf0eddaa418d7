/*
 * Size property ids 1201 to 1210, every value explicit and listed alphabetically, so reordering
 * members is harmless.
 */
namespace Ixbetia.WinAPI;

public enum VSSIZEPROPERTYID
{
    TMT_CAPTIONBARHEIGHT =	1205,
    TMT_CAPTIONBARWIDTH =	1204,
    TMT_MENUBARHEIGHT =	1209,
    TMT_MENUBARWIDTH =	1208,
    TMT_PADDEDBORDERWIDTH =	1210,
    TMT_SCROLLBARHEIGHT =	1203,
    TMT_SCROLLBARWIDTH =		1202,
    TMT_SIZINGBORDERWIDTH =		1201,
    TMT_SMCAPTIONBARHEIGHT =	1207,
    TMT_SMCAPTIONBARWIDTH =	1206,

}
