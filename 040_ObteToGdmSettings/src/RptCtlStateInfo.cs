/*
 * Column states are kept in an ordered list that starts empty, plus sort and group order arrays,
 * which stay null until assigned.
 */
using System.Collections.Generic;

namespace ObteTo.Gdm.Settings
{
    internal class RptCtlStateInfo
    {
        public List<KeyValuePair<string, RptCtlColumnStateInfo>> Columns = new List<KeyValuePair<string, RptCtlColumnStateInfo>>();

        public string[] SortOrder;
        public string[] GroupsOrder;
    }
}
