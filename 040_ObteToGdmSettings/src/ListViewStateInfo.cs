/*
 * Saved list view state as an ordered list of string-keyed column states that starts empty.
 */
using System.Collections.Generic;

namespace ObteTo.Gdm.Settings
{
    internal class ListViewStateInfo
    {
        public List<KeyValuePair<string, ListViewColumnStateInfo>> Columns = new List<KeyValuePair<string, ListViewColumnStateInfo>>();
    }
}
