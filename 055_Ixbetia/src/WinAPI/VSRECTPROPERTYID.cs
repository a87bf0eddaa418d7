/*
 * Rect property ids with explicit, non-contiguous values 5002, 5004, 5005 and 8002.
 */
namespace Ixbetia.WinAPI;

public enum VSRECTPROPERTYID
{
    TMT_ANIMATIONBUTTONRECT = 5005,
    TMT_ATLASRECT =			8002,
    TMT_CUSTOMSPLITRECT =	5004,
    TMT_DEFAULTPANESIZE =	5002,	
}
