/*
 * Shows relayed notifications in a virtual-mode grid that holds no cell data of its own. AddEvent
 * puts each notification at the front of a private list, and the grid pulls each cell's value from
 * that list on demand through CellValueNeeded. The handler matches columns by the names Initialize
 * gives them, so cells get values only after Initialize has created those columns and turned on
 * virtual mode. ClearEvents empties both the grid's row count and the list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gdm.API;

namespace ObteTo.Gcb.Ide
{
    /// <summary>
    /// Event viewer pane of the extended IDE (frmIde logs each relayed server notification here):
    /// the newest notification first, one row each, with its action, entity, uri, user, time and
    /// details. Used by frmIde (Initialize, AddEvent, ClearEvents).
    /// </summary>
    internal class frmEvents : Form
    {
        private readonly List<ReadOnlyNotification> _Notifications = new List<ReadOnlyNotification>();

        internal DataGridView dgEvents;

        public override bool Focused => dgEvents.Focused;

        public void AddEvent(ReadOnlyNotification notification)
        {
            // Inserting at 0 moves every older entry down one, so row 0 always shows the latest:
            // with three events, a fourth pushes the former row 0 to row 1.
            _Notifications.Insert(0, notification);
            // The grid stores no values here, so updating RowCount and invalidating makes it ask
            // CellValueNeeded again for every shifted row.
            dgEvents.RowCount = _Notifications.Count;
            dgEvents.Invalidate();
        }

        public void ClearEvents()
        {
            dgEvents.RowCount = 0;
            _Notifications.Clear();
        }

        public void Initialize()
        {
            dgEvents.AllowUserToAddRows = false;
            dgEvents.AllowUserToDeleteRows = false;
            dgEvents.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgEvents.BorderStyle = BorderStyle.None;
            dgEvents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgEvents.ReadOnly = true;
            dgEvents.VirtualMode = true;

            dgEvents.Columns.Clear();
            dgEvents.Columns.Add("Action", "Action");
            dgEvents.Columns.Add("Entity", "Entity");
            dgEvents.Columns.Add("Uri", "Uri");
            dgEvents.Columns.Add("User", "User");
            dgEvents.Columns.Add("Time", "Time");
            dgEvents.Columns.Add("Details", "Details");
        }

        private void dgEvents_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Leaves the cell empty for a header index of -1 or an index past the list's end.
            if (e.RowIndex < 0 || e.RowIndex >= _Notifications.Count)
                return;

            var notification = _Notifications[e.RowIndex];
            // The switch keys on the column Name set in Initialize, so renaming a column there
            // leaves its cells blank; the User column reads Username.
            switch (dgEvents.Columns[e.ColumnIndex].Name)
            {
                case "Action": e.Value = notification.Action; break;
                case "Entity": e.Value = notification.Entity; break;
                case "Uri": e.Value = notification.Uri; break;
                case "User": e.Value = notification.Username; break;
                case "Time": e.Value = notification.Time; break;
                case "Details": e.Value = notification.Details; break;
            }
        }

        public frmEvents()
        {
            dgEvents = new DataGridView { Dock = DockStyle.Fill, Name = "dgEvents" };
            dgEvents.CellValueNeeded += dgEvents_CellValueNeeded;
            SuspendLayout();
            ClientSize = new Size(600, 200);
            Controls.Add(dgEvents);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmEvents";
            Text = "Events";
            ResumeLayout(false);
        }
    }
}
