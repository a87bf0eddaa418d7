/*
 * Plain field bag for one list view column's saved display position and width.
 */
namespace ObteTo.Gdm.Settings
{
    internal class ListViewColumnStateInfo
    {
        public int DisplayIndex;
        public int Width;
    }
}
