using System;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Filled by the picker's Shown handler and its F5 refresh, after the manager's
    // service list was reset: the manager's services of the picker's finaliser type (any type
    // when the type is (FinaliserType)(-1)), one group node per type with the services under it.
    internal partial class frmServicePkr
    {
        private void LoadServices()
        {
            tvServices.BeginUpdate();
            tvServices.Nodes.Clear();

            var services = _Manager.Services;
            if (services != null)
            {
                foreach (var group in services.Where(info => (int)_Type < 0 || IsMatchingType(info)).GroupBy(info => info.Type).OrderBy(g => g.Key))
                {
                    TreeNode parent = tvServices.Nodes.Add(group.Key.ToString());
                    foreach (ServiceInfo info in group.OrderBy(info => info.ToString()))
                        parent.Nodes.Add(new TreeNode(info.ToString()) { Tag = info });
                    parent.Expand();
                }
            }

            tvServices.EndUpdate();
            // Nothing is selected or checked after a (re)load.
            btnOK.Enabled = false;
        }
    }
}
