/*
 * Position property ids covering 3401 to 3409; TMT_TEXTSHADOWOFFSET takes 3402 from following
 * TMT_OFFSET.
 */
namespace Ixbetia.WinAPI;

public enum VSPOSITIONPROPERTYID
{
    TMT_MINSIZE =		3403,
    TMT_MINSIZE1 =		3404,
    TMT_MINSIZE2 =		3405,
    TMT_MINSIZE3 =		3406,
    TMT_MINSIZE4 =		3407,
    TMT_MINSIZE5 =		3408,
    TMT_NORMALSIZE =	3409,
    TMT_OFFSET =		3401,
    TMT_TEXTSHADOWOFFSET,
}
