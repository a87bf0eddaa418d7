/*
 * Four tree view parts numbered 1 to 4 in declared order.
 */
namespace Ixbetia.WinAPI;

public enum VSTREEVIEWPARTS
{
    TVP_TREEITEM =		1,
    TVP_GLYPH,
    TVP_BRANCH,
    TVP_HOTGLYPH,

}
