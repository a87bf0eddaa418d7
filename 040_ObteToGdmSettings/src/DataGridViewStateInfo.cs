/*
 * Saved grid state as an ordered list of string-keyed column states, which, unlike a dictionary,
 * allows duplicate keys.
 */
using System.Collections.Generic;

namespace ObteTo.Gdm.Settings
{
    internal class DataGridViewStateInfo
    {
        public List<KeyValuePair<string, DataGridViewColumnStateInfo>> Columns = new List<KeyValuePair<string, DataGridViewColumnStateInfo>>();
    }
}
