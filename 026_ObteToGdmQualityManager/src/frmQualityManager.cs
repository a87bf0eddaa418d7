/*
 * Shows the manager's quality checks in a list and runs its commands on the selected rows. The
 * list is filled from the manager's DataQualities when the form loads. Each row's Tag holds its
 * DataQualityInfo, so Selected reads the checks straight back from the selected rows. SyncButtons
 * enables the row commands from the selection count. Every command goes through the manager and,
 * once it has run or its dialog returns OK, the list is rebuilt so it shows the manager's current
 * cache.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.QualityManager
{
    /// <summary>
    /// The quality check manager (QualityManager.ShowQualityManager, modal or one modeless window
    /// per application): lists the manager's quality checks (name, type, dataset, disabled,
    /// version state, modified) and adds a check of the type chosen, edits, deletes, enables or
    /// disables the selected ones through the manager, which keeps its check cache in step.
    /// </summary>
    internal class frmQualityManager : Form
    {
        readonly QualityManager _Manager;
        /// <summary>
        /// HideSelection is false so the selected rows stay highlighted while the toolbar has
        /// focus.
        /// </summary>
        readonly ListView lvChecks = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        readonly ComboBox cmbType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        readonly ToolStrip tsCommands = new ToolStrip { Dock = DockStyle.Top };
        /// <summary>
        /// These buttons are kept as fields so SyncButtons can switch them. New and Refresh are
        /// never disabled.
        /// </summary>
        readonly ToolStripButton tbEdit, tbDelete, tbEnable, tbDisable;

        public frmQualityManager(QualityManager manager)
        {
            _Manager = manager;
            Text = "Quality Manager";
            Width = 800;
            Height = 480;
            foreach (var c in new[] { "Name", "Type", "Dataset", "Disabled", "Version State", "Modified By", "Modified Date" })
                lvChecks.Columns.Add(c, c == "Name" ? 200 : 100);
            // Unspecified is left out. Setting SelectedIndex to 0 needs at least one other enum
            // value, or the empty combo throws.
            foreach (QualityCheckType type in Enum.GetValues(typeof(QualityCheckType)))
                if (type != QualityCheckType.Unspecified)
                    cmbType.Items.Add(type);
            cmbType.SelectedIndex = 0;

            tsCommands.Items.Add(new ToolStripControlHost(cmbType));
            tsCommands.Items.Add(new ToolStripButton("New", null, (s, e) => NewCheck((QualityCheckType)cmbType.SelectedItem)));
            tsCommands.Items.Add(tbEdit = new ToolStripButton("Edit", null, (s, e) => EditSelected()));
            tsCommands.Items.Add(tbDelete = new ToolStripButton("Delete", null, (s, e) => DeleteSelected()));
            tsCommands.Items.Add(tbEnable = new ToolStripButton("Enable", null, (s, e) => EnableSelected(true)));
            tsCommands.Items.Add(tbDisable = new ToolStripButton("Disable", null, (s, e) => EnableSelected(false)));
            // The manager's reset runs before LoadChecks, so the list is rebuilt from whatever
            // DataQualities holds afterwards.
            tsCommands.Items.Add(new ToolStripButton("Refresh", null, (s, e) => { _Manager.ResetQualityTypes(QualityCheckType.Unspecified); LoadChecks(); }));
            Controls.Add(lvChecks);
            // The toolbar is added last so it docks first and takes the top edge; the Fill list
            // gets the rest.
            Controls.Add(tsCommands);
            lvChecks.SelectedIndexChanged += (s, e) => SyncButtons();
            lvChecks.DoubleClick += (s, e) => EditSelected();
            // Filling waits for Load. Until then SyncButtons has not run and the row commands stay
            // enabled.
            Load += (s, e) => LoadChecks();
        }

        /// <summary>Fills the list from the manager's check cache.</summary>
        internal void LoadChecks()
        {
            lvChecks.Items.Clear();
            foreach (DataQualityInfo check in _Manager.DataQualities)
                lvChecks.Items.Add(new ListViewItem(new[] { check.Name, check.Type.ToString(), check.Dataset, check.IsDisabled ? "Yes" : "No", check.VersionState.ToString(), check.ModifiedBy, check.ModifiedDate.ToString() }) { Tag = check });
            // Clearing the list drops the selection, so the buttons are synced again here.
            SyncButtons();
        }

        internal DataQualityInfo[] Selected()
        {
            return lvChecks.SelectedItems.Cast<ListViewItem>().Select(i => (DataQualityInfo)i.Tag).ToArray();
        }

        void SyncButtons()
        {
            var count = lvChecks.SelectedItems.Count;
            // Edit works on one check only; delete, enable and disable accept any number of
            // checks.
            tbEdit.Enabled = count == 1;
            tbDelete.Enabled = tbEnable.Enabled = tbDisable.Enabled = count > 0;
        }

        internal void NewCheck(QualityCheckType type)
        {
            if (_Manager.ShowAddQualityCheck(type, this) == DialogResult.OK)
                LoadChecks();
        }

        /// <summary>The latest version of the selected check is read and edited.</summary>
        internal void EditSelected()
        {
            var selected = Selected();
            if (selected.Length != 1)
                return;
            // The check is looked up again by name. A null result means the dialog is not shown
            // and the list is not reloaded.
            var check = _Manager.GetLatestAutomaticDataQuality(selected[0].Name);
            if (check != null && _Manager.ShowEditQualityCheck(check, this) == DialogResult.OK)
                LoadChecks();
        }

        /// <summary>
        /// Deletes the selected checks after a confirmation, one call per check type (the manager
        /// checks the delete right per type).
        /// </summary>
        internal void DeleteSelected()
        {
            var selected = Selected();
            if (selected.Length == 0 || MessageBox.Show(this, "Delete the " + selected.Length + " selected quality check(s)?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // For example, two selected checks of one type and one of another give two delete
            // calls.
            foreach (var group in selected.GroupBy(c => c.Type))
                _Manager.DeleteQualityChecks(group.Select(c => c.Id), group.Key);
            LoadChecks();
        }

        internal void EnableSelected(bool enable)
        {
            // There is no confirmation here. An empty selection makes no manager calls but still
            // reloads the list.
            foreach (var group in Selected().GroupBy(c => c.Type))
                _Manager.EnableQualityChecks(group.Select(c => c.Id), enable, group.Key);
            LoadChecks();
        }
    }
}
