using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;

using XtremeCommandBars;

namespace ObteTo.Gdm.Ide
{
	
	
	internal class frmEvents : Form
	{
        readonly List<ReadOnlyNotification> _Notifications = new List<ReadOnlyNotification>();
        private SelectionRules _SelRules;
        private SelectionRuleOption _SelOptions;

        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.DataGridView dgEvents;

        public void AddEvent(ReadOnlyNotification notification)
        {
            _Notifications.Insert(0,notification);
            dgEvents.RowCount = _Notifications.Count;
        }

        public void ClearEvents()
        {
            dgEvents.RowCount = 0;
            _Notifications.Clear();
        }

        private void ShowReport()
        {
            WaitCursor.Show();

            MyApp.Types.ShowNotificationsReport(dgEvents.SelectedRows.Cast<DataGridViewRow>()
                                                                .Select(row => _Notifications[row.Index].AsNotification()),((IWin32Window) null), false);
        }

        private void InjectEvents()
        {
            var rows = new List<int>();

            for (var i = 0; i < dgEvents.SelectedRows.Count; i++)
                rows.Add(dgEvents.SelectedRows[i].Index);

            rows.Sort();
            rows.Reverse();

            InjectEvents(rows.ToArray());
        }

        private void InjectEvents(int[] indexes)
        {
            for (var i = 0; i < indexes.Length && indexes[i] < _Notifications.Count; i++)
                MyApp.IdeMain.RelayNotification(new NotificationEventArgs(_Notifications[indexes[i]]), false);
        }

        private void ShowSelectionRules()
        {
            if (MyApp.Dialogs.ShowSelectionRules(_SelRules, _SelOptions, (IWin32Window)null) != DialogResult.OK)
                return;

            _SelOptions = MyApp.Dialogs.SelSelectionOptions;
            _SelRules = MyApp.Dialogs.SelSelectionRules;

            // Process selection...
            for (var i = 0; i < _Notifications.Count; i++)
                dgEvents.Rows[i].Selected = _SelRules.Test(_Notifications[i].AsNotification().ToString("long"));
        }

        private void InvertSelection()
        {
            for (var i = 0; i < _Notifications.Count; i++)
                dgEvents.Rows[i].Selected = !dgEvents.Rows[i].Selected;
        }

        private void DeleteEvents(int cmdId)
        {
            switch (cmdId)
            {
                case CmdIds.DeleteSelected:
                    var collection = new HashSet<ReadOnlyNotification>();

                    for (var i = 0; i < dgEvents.SelectedRows.Count; i++)
                    {
                        collection.Add(_Notifications[dgEvents.SelectedRows[i].Index]);
                    }

                    dgEvents.RowCount = 0;

                    foreach (var notification in collection)
                        _Notifications.Remove(notification);

                    dgEvents.RowCount = _Notifications.Count;

                    break;

                case CmdIds.DeleteAll:
                    _Notifications.Clear();
                    dgEvents.RowCount = _Notifications.Count;

                    break;
            }
        }

        public void Select()
        {
            dgEvents.Select();
        }

        public override bool Focused => dgEvents.Focused;

        private void dgEvents_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!CommandLineArgs.Current.IsExtendedVersion)
                return;

            var hti = dgEvents.HitTest(e.X, e.Y);

            if (hti.ColumnIndex > -1 && hti.RowIndex > -1 && hti.RowIndex < _Notifications.Count)
                InjectEvents(new[] { hti.RowIndex });
        }

        private void dgEvents_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || dgEvents.SelectedRows.Count == 0)
                return;

            var bar = MyApp.Dialogs.CmdPopup;

            bar.Clear();

            bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Report, "Show Report");

            bar.AddEx(XTPControlType.xtpControlButton, CmdIds.InjectEvent, "Inject Events", CommandBarControlOption.BeginGroup);

            bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Copy, "Copy", CommandBarControlOption.BeginGroup);

            bar.AddEx(XTPControlType.xtpControlButton, CmdIds.SelectionRule, "Selection Rules...", CommandBarControlOption.BeginGroup);

            bar.AddEx(XTPControlType.xtpControlButton, CmdIds.InvertSelected, "Invert Selection");

            bar.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteSelected, "Remove Selection", CommandBarControlOption.BeginGroup);

            bar.AddEx(XTPControlType.xtpControlButton, CmdIds.DeleteAll, "Remove All");

            switch (bar.ShowPopup(XTPTrackPopupFlags.xtpTrackPopupReturnCmd))
            {
                case CmdIds.InjectEvent:
                    InjectEvents();
                    break;

                case CmdIds.Report:
                    ShowReport();
                    break;

                case CmdIds.Copy:
                    dgEvents.CopyToClipboard();
                    break;

                case CmdIds.SelectionRule:
                    ShowSelectionRules();
                    break;

                case CmdIds.InvertSelected:
                    InvertSelection();
                    break;

                case CmdIds.DeleteAll:
                    DeleteEvents(CmdIds.DeleteAll);
                    break;

                case CmdIds.DeleteSelected:
                    DeleteEvents(CmdIds.DeleteSelected);
                    break;
            }

            bar.Clear();
        }

        private void dgEvents_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (_Notifications == null || e.RowIndex >= _Notifications.Count)
                return;

            switch (e.ColumnIndex)
            {
                case 0:
                    e.Value = _Notifications[e.RowIndex].Action;
                    break;

                case 1:
                    e.Value = _Notifications[e.RowIndex].Entity;
                    break;

                case 2:
                    e.Value = _Notifications[e.RowIndex].Module;
                    break;

                case 3:
                    e.Value = _Notifications[e.RowIndex].Uri;
                    break;

                case 4:
                    if (string.IsNullOrEmpty(Core.Strings.Trim(_Notifications[e.RowIndex].Username)) || string.IsNullOrEmpty(Core.Strings.Trim(_Notifications[e.RowIndex].IPAddress)))
                        break;

                    e.Value = _Notifications[e.RowIndex].Username + " (" + _Notifications[e.RowIndex].IPAddress + ")"; 
                    break;

                case 5:
                    e.Value = _Notifications[e.RowIndex].Time;
                    break;

                case 6:
                    e.Value = _Notifications[e.RowIndex].Details;
                    break;
            }
        }

        private void dgEvents_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex != 6 || !(e.Value is string)) 
                return;

            var value = (string)e.Value;

            if (value.Length < 300)
                return;

            e.Value = value.Substring(0, 299) + "...";
            e.FormattingApplied = true;
        }

        private void dgEvents_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= _Notifications.Count)
                return;

            var detail = _Notifications[e.RowIndex].Details;

            if (BaseGlobals.IsJsonObject(detail))
                MyApp.Tools.ShowQuickView(BaseGlobals.FormatJson(detail), SyntaxLanguageLexier.Json, this,true);
            else
                MyApp.Tools.ShowQuickView(detail, this, true);
            
        }

        private void frmErrorList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
                dgEvents.CopyToClipboard();
            else if (e.Control && e.KeyCode == Keys.A)
                dgEvents.SelectAll();
        }

        public frmEvents()
		{
			InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

        public void Initialize()
        {
            Logger.Add("Initializing Event Viewer...");

            dgEvents.AllowDrop = false;
            dgEvents.AllowUserToDeleteRows = false;
            dgEvents.AllowUserToAddRows = false;
            dgEvents.AllowUserToOrderColumns = true;
            dgEvents.AllowUserToResizeColumns = true;
            dgEvents.AllowUserToResizeRows = true;
            dgEvents.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgEvents.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgEvents.BorderStyle = BorderStyle.None;
            dgEvents.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dgEvents.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgEvents.GridColor = ControlPaint.LightLight(ControlPaint.LightLight(SystemColors.GrayText));
            dgEvents.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgEvents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgEvents.ReadOnly = true;
            dgEvents.ShowCellToolTips = true;
            dgEvents.ShowCellErrors = true;
            dgEvents.ShowRowErrors = true;
            dgEvents.StandardTab = true;
            dgEvents.VirtualMode = true;

            dgEvents.Columns.Clear();
            dgEvents.Columns.Add("Action", "Action");
            dgEvents.Columns.Add("Entity", "Entity");
            dgEvents.Columns.Add("Module", "Module");
            dgEvents.Columns.Add("Uri", "Uri");
            dgEvents.Columns.Add("User", "User");
            dgEvents.Columns.Add("Time", "Time");
            dgEvents.Columns.Add("Details", "Details");

            dgEvents.Columns["Action"].Width = 40;
            dgEvents.Columns["Entity"].Width = 40;
            dgEvents.Columns["Module"].Width = 40;
            dgEvents.Columns["Uri"].Width = 75;
            dgEvents.Columns["User"].Width = 60;
            dgEvents.Columns["Time"].Width = 40;

            dgEvents.Columns["Details"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgEvents.Columns["Details"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dgEvents.Columns[2].Visible = false;
        }
        private void InitializeComponent()
		{
            dgEvents = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)dgEvents).BeginInit();
            SuspendLayout();
            // 
            // dgEvents
            // 
            dgEvents.BackgroundColor = System.Drawing.SystemColors.Window;
            dgEvents.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dgEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            dgEvents.Location = new System.Drawing.Point(0, 0);
            dgEvents.Name = "dgEvents";
            dgEvents.Size = new System.Drawing.Size(652, 172);
            dgEvents.TabIndex = 1;
            dgEvents.VirtualMode = true;
            dgEvents.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgEvents_CellFormatting);
            dgEvents.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgEvents_CellMouseDoubleClick);
            dgEvents.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(dgEvents_CellValueNeeded);
            dgEvents.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(dgEvents_MouseDoubleClick);
            dgEvents.MouseUp += new System.Windows.Forms.MouseEventHandler(dgEvents_MouseUp);
            // 
            // frmEvents
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(652, 172);
            Controls.Add(dgEvents);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            KeyPreview = true;
            Name = "frmEvents";
            Text = "frmEvents";
            KeyUp += new System.Windows.Forms.KeyEventHandler(frmErrorList_KeyUp);
            ((System.ComponentModel.ISupportInitialize)dgEvents).EndInit();
            ResumeLayout(false);
        }
    }
}
