/*
 * Property type ids filling 200 to 213, listed out of numeric order.
 */
namespace Ixbetia.WinAPI;

public enum VSPROPERTYTYPE
{
    TMT_BOOL =			203,
    /// <summary>
    /// Implicitly 204, one past TMT_BOOL directly above it.
    /// </summary>
    TMT_COLOR,        
    TMT_DISKSTREAM =	213,
    TMT_ENUM =			200,
    TMT_FILENAME =		206,
    TMT_FONT =			210,
    TMT_HBITMAP =		212,
    TMT_INT =			202,
    TMT_INTLIST =		211,
    TMT_MARGINS =		205,
    TMT_POSITION =		208,
    TMT_RECT =			209,
    TMT_SIZE =			207,
    TMT_STRING =		201,
}
