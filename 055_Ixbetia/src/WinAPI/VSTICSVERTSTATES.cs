/*
 * A single vertical tics state with value 1; value 0 is unnamed.
 */
namespace Ixbetia.WinAPI;

public enum VSTICSVERTSTATES
{
    TSVS_NORMAL =		1,
}
