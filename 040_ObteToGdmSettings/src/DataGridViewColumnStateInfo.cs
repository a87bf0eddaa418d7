/*
 * Plain field bag for one grid column's saved order, width, sort and visibility.
 */
namespace ObteTo.Gdm.Settings
{
    internal class DataGridViewColumnStateInfo
    {
        public int DisplayIndex;
        public int Width;
        public int SortOrder;
        public bool Visible;
    }
}
