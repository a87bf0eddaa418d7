using System;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.Extensibility;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // GdmPlugin.ShowDashboard opens it once as an MDI tab and forgets it
    // when it closes. A plain window built in code: the curve definitions the manager holds, by
    // category, code and name; Refresh reads them again.

    /// <summary>
    /// The curve builder's dashboard tab.
    /// </summary>
    internal class frmDashboard : IdeFormExt
    {
        private readonly ListView lvDefinitions;

        public frmDashboard()
        {
            Text = "Dashboard";

            lvDefinitions = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HideSelection = false,
            };
            lvDefinitions.Columns.Add("Category", 150);
            lvDefinitions.Columns.Add("Code", 150);
            lvDefinitions.Columns.Add("Name", 300);
            Controls.Add(lvDefinitions);

            IdeInitialized += (sender, e) => LoadDefinitions();
        }

        /// <summary>
        /// Lists the manager's curve definitions, ordered by category and code.
        /// </summary>
        internal void LoadDefinitions()
        {
            lvDefinitions.BeginUpdate();
            lvDefinitions.Items.Clear();
            var definitions = Manager?.CurveDefinitions;
            if (definitions != null)
                foreach (CurveDefinitionInfo info in definitions.OrderBy(d => d.Category).ThenBy(d => d.Code))
                    lvDefinitions.Items.Add(new ListViewItem(new[] { info.Category, info.Code, info.Name }) { Tag = info });
            lvDefinitions.EndUpdate();
        }
    }
}
