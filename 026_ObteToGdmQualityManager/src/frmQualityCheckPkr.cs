/*
 * Builds its controls in code and fills the list once in the constructor. Each row's Tag keeps its
 * DataQualityInfo, which the OK handler reads back. OK is enabled only while exactly one row is
 * selected. A double-click acts as a click on OK. Cancel leaves SelDataQuality unchanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.QualityManager
{
    /// <summary>
    /// Picks one quality check (QualityManager.ShowSelectQualityCheck): lists the manager's checks
    /// of the given type (all types for Unspecified), leaving out the one with excludeId (0
    /// excludes none); OK stores the pick in the manager's SelDataQuality.
    /// </summary>
    internal class frmQualityCheckPkr : Form
    {
        readonly QualityManager _Manager;
        readonly ListView lvChecks = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        /// <summary>
        /// The DialogResult on each button closes the modal form with that result after its Click
        /// handlers have run.
        /// </summary>
        readonly Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = false };

        public frmQualityCheckPkr(QualityManager manager, QualityCheckType type, int excludeId)
        {
            _Manager = manager;
            Text = "Select Quality Check";
            StartPosition = FormStartPosition.CenterParent;
            Width = 480;
            Height = 360;
            lvChecks.Columns.Add("Name", 200);
            lvChecks.Columns.Add("Type", 100);
            lvChecks.Columns.Add("Dataset", 140);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttons.Controls.AddRange(new Control[] { cancel, btnOK });
            Controls.Add(lvChecks);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = cancel;

            // For example, type Unspecified with excludeId 5 lists every check except the one with
            // id 5.
            foreach (DataQualityInfo check in manager.DataQualities)
                if ((type == QualityCheckType.Unspecified || check.Type == type) && (excludeId == 0 || check.Id != excludeId))
                    lvChecks.Items.Add(new ListViewItem(new[] { check.Name, check.Type.ToString(), check.Dataset }) { Tag = check });

            // MultiSelect is off, so the count is only ever 0 or 1, and OK stays disabled until a
            // row is chosen.
            lvChecks.SelectedIndexChanged += (s, e) => btnOK.Enabled = lvChecks.SelectedItems.Count == 1;
            // The guard keeps a double-click on empty space from confirming; PerformClick runs the
            // same handler and DialogResult as the button.
            lvChecks.DoubleClick += (s, e) => { if (btnOK.Enabled) btnOK.PerformClick(); };
            // FirstOrDefault gives null when no row is selected.
            btnOK.Click += (s, e) => _Manager.SelDataQuality = lvChecks.SelectedItems.Cast<ListViewItem>().Select(i => (DataQualityInfo)i.Tag).FirstOrDefault();
        }
    }
}
