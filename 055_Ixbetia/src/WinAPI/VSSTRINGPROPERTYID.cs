/*
 * String property ids, each set explicitly, in blocks 401 to 402, 600 to 608, 1401 to 1404, 3201
 * to 3202 and 8001; members are listed alphabetically, so their order does not affect values.
 */
namespace Ixbetia.WinAPI;

public enum VSSTRINGPROPERTYID
{       
    TMT_ALIAS =		1404,
    TMT_ATLASINPUTIMAGE =	8001,
    TMT_AUTHOR =	604,
    TMT_CLASSICVALUE =	3202,	
    TMT_COLORSCHEMES =  401,
    TMT_COMPANY =	603,
    TMT_COPYRIGHT =	605,
    TMT_CSSNAME =	1401,
    TMT_DESCRIPTION =	608,
    TMT_DISPLAYNAME =	601,
    TMT_LASTUPDATED =	1403,
    TMT_NAME =	600,
    TMT_SIZES =		402,
    TMT_TEXT =		3201,	
    TMT_TOOLTIP =		602,
    TMT_URL =		606,
    TMT_VERSION =		607,
    TMT_XMLNAME =		1402,
}
