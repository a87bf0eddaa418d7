/*
 * Two update-metadata highlight states, 1 and 2, the second implied.
 */
namespace Ixbetia.WinAPI;

public enum VSUPDATEMETADATASTATES
{
    DDUPDATEMETADATA_HIGHLIGHT = 1,
    DDUPDATEMETADATA_NOHIGHLIGHT,

}
