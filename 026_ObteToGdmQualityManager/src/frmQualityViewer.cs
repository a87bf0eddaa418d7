using System;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.QualityManager
{
    /// <summary>
    /// Shows the data suspects of one quality check run (QualityManager.ShowQualityCheck, and
    /// GdmPlugin.ShowQualityViewer, one viewer per check id): uri, test name, status, observation,
    /// message and allocation of each suspect. Its buttons run the suspect actions of the plug-in's
    /// viewer commands (approve, mark as non-issue, reassign, chase supplier, auto-fill) on the
    /// selected suspects through the manager, then read the check again. Closing tells the
    /// plug-in, so the check can be opened again.
    /// </summary>
    internal class frmQualityViewer : Form
    {
        readonly QualityManager _Manager;
        readonly GdmPlugin _Plugin;
        QualityCheck _Check;
        readonly ListView lvSuspects = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        readonly ToolStrip tsActions = new ToolStrip { Dock = DockStyle.Top };

        /// <summary>The actions of the toolbar, in the order of the plug-in's viewer commands.</summary>
        internal static readonly (string Text, SuspectActionStatus Action)[] Actions = {
            ("Approve", SuspectActionStatus.Approve),
            ("Mark as Non-Issue", SuspectActionStatus.StatusChange),
            ("Reassign", SuspectActionStatus.Allocate),
            ("Chase Supplier", SuspectActionStatus.ChaseVendor),
            ("Auto-Fill", SuspectActionStatus.UpdateCorrection),
        };

        public frmQualityViewer(QualityManager manager, QualityCheck check)
        {
            _Manager = manager;
            _Check = check;
            Text = "Quality Check - " + (check.QualityName ?? check.Id.ToString());
            Width = 800;
            Height = 480;
            foreach (var c in new[] { "Uri", "Test Name", "Status", "Observation", "Message", "Allocated To" })
                lvSuspects.Columns.Add(c, c == "Uri" || c == "Message" ? 200 : 100);
            foreach (var a in Actions) {
                var action = a.Action;
                tsActions.Items.Add(new ToolStripButton(a.Text, null, (s, e) => RunAction(action)) { Enabled = false });
            }
            lvSuspects.SelectedIndexChanged += (s, e) => SyncButtons();
            Controls.Add(lvSuspects);
            Controls.Add(tsActions);
            Load += (s, e) => LoadSuspects();
            FormClosed += (s, e) => _Plugin?.CloseQualityViewer(_Check.Id);
        }

        public frmQualityViewer(GdmPlugin plugin, QualityCheck check) : this(plugin.Manager, check)
        {
            _Plugin = plugin;
        }

        internal QualityCheck Check { get { return _Check; } }

        /// <summary>
        /// Fills the list from the check's suspects; a check read without them is read again by id.
        /// </summary>
        internal void LoadSuspects()
        {
            if (!_Check.HasDataSuspects)
                _Check = _Manager.API.GetQualityChecks(new[] { _Check.Id })?.Cast<QualityCheck>().FirstOrDefault() ?? _Check;
            lvSuspects.Items.Clear();
            if (_Check.DataSuspects != null)
                foreach (DataSuspect s in _Check.DataSuspects)
                    lvSuspects.Items.Add(new ListViewItem(new[] { s.Uri, s.TestName, s.Status.ToString(), s.ObsIndexAsString, s.Message, s.AllocatedTo }) { Tag = s });
            SyncButtons();
        }

        void SyncButtons()
        {
            // Auto-fill is offered only for checks (as the plug-in's 103007 in the checks view);
            // every action needs a selection and the right to run it.
            var any = lvSuspects.SelectedItems.Count > 0;
            for (int i = 0; i < Actions.Length; i++)
                tsActions.Items[i].Enabled = any && _Manager.PolicyControl.CanExecuteQualityTask(Actions[i].Action);
        }

        internal DataSuspects SelectedSuspects()
        {
            var suspects = new DataSuspects();
            suspects.AddRange(lvSuspects.SelectedItems.Cast<ListViewItem>().Select(i => (DataSuspect)i.Tag));
            return suspects;
        }

        /// <summary>Runs an action on the selected suspects; after OK the check is read again.</summary>
        internal void RunAction(SuspectActionStatus action)
        {
            var suspects = SelectedSuspects();
            if (suspects.Count == 0)
                return;
            if (_Manager.ShowSuspectAction(suspects, action, this) != DialogResult.OK)
                return;
            _Check = _Manager.API.GetQualityChecks(new[] { _Check.Id })?.Cast<QualityCheck>().FirstOrDefault() ?? _Check;
            LoadSuspects();
        }
    }
}
