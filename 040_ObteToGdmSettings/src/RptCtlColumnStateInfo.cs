/*
 * Plain field bag for one column's saved width, index, sort direction, visibility and expansion.
 */
namespace ObteTo.Gdm.Settings
{
    internal class RptCtlColumnStateInfo
    {
        public int Width;
        public int Index;
        public bool SortAscending;
        public bool Visible;
        public bool Expanded;
    }
}
