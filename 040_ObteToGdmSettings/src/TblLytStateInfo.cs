/*
 * Two arrays of int/float pairs, one for columns and one for rows, which stay null until assigned.
 */
using System.Collections.Generic;

namespace ObteTo.Gdm.Settings
{
    internal class TblLytStateInfo
    {
        public KeyValuePair<int, float>[] Columns;
        public KeyValuePair<int, float>[] Rows;
    }
}
