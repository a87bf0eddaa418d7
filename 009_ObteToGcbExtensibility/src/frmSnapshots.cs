using System;
using System.Windows.Forms;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility
{
    // Shown by GcbManager.ShowSnapshots, from the explorer for a curve or a curve
    // group: takes a snapshot of the curve or of every curve of the group now, and for a group
    // deletes its latest snapshots, with a reason, through the Gcb server actions.

    /// <summary>
    /// Snapshots of a curve or curve group.
    /// </summary>
    internal class frmSnapshots : frmGcbDialog
    {
        private readonly string _Uri;
        private readonly bool _IsGroup;
        private readonly NumericUpDown numQty;
        private readonly TextBox txtReason;
        private readonly CheckBox chkIncludeLive;

        public frmSnapshots(GcbManager manager, string uri) : base(manager, "Snapshots")
        {
            _Uri = uri;
            _IsGroup = uri != null && uri.StartsWith("curvegroup:", StringComparison.OrdinalIgnoreCase);
            Text = "Snapshots - " + uri;
            Height = 260;

            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, Padding = new Padding(8), WrapContents = false };
            var btnSnapshot = new Button { Text = "Take Snapshot", AutoSize = true };
            btnSnapshot.Click += (sender, e) => TakeSnapshot();
            panel.Controls.Add(btnSnapshot);

            numQty = new NumericUpDown { Minimum = 1, Maximum = 1000, Value = 1 };
            txtReason = new TextBox { Width = 300 };
            chkIncludeLive = new CheckBox { Text = "Include live", AutoSize = true };
            var btnDelete = new Button { Text = "Delete Snapshots", AutoSize = true };
            btnDelete.Click += (sender, e) => DeleteSnapshots();
            if (_IsGroup)
            {
                panel.Controls.Add(new Label { Text = "Number of latest snapshots to delete:", AutoSize = true });
                panel.Controls.Add(numQty);
                panel.Controls.Add(new Label { Text = "Reason:", AutoSize = true });
                panel.Controls.Add(txtReason);
                panel.Controls.Add(chkIncludeLive);
                panel.Controls.Add(btnDelete);
            }
            AddContent(panel);

            // The dialog may only be closed.
            btnOK.Visible = false;
            btnCancel.Text = "Close";
        }

        private void TakeSnapshot()
        {
            bool done;
            using (new WaitCursor())
                done = _IsGroup ? Manager.GcbAPI.ForceCurveSnapshotForGroup(_Uri) : Manager.GcbAPI.ForceCurveSnapshot(_Uri);
            if (!done)
                ErrorDialog.Show(default(GenericError), Manager.GcbAPI.Exception);
        }

        private void DeleteSnapshots()
        {
            bool done;
            using (new WaitCursor())
                done = Manager.GcbAPI.DeleteSnapshotsForGroup(_Uri, (int)numQty.Value, txtReason.Text, chkIncludeLive.Checked);
            if (!done)
                ErrorDialog.Show(default(GenericError), Manager.GcbAPI.Exception);
        }
    }
}
