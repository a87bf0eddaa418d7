/*
 * Shows a report grid of the job executions started within a date range and the scheduled jobs due
 * up to its end, starting with the current day. When the IDE goes online a workflow manager is
 * created and a search starts. The toolbar buttons, the configure menu, the timer and restored
 * persistence data all change or reuse _StartDate and _EndDate, then call ExecSearch. ExecSearch
 * clears the grid, disables the toolbar and starts a BackgroundWorker that fills _Jobs and
 * _Executions; its completion handler turns them into rows and re-enables the toolbar. _Aborted
 * and the worker's cancellation flag stop a superseded or closing search from filling the grid.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using MindFusion.Common.Collections;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Workflow
{
    [GdmExtension("CAA0097E-EF23-4EE6-9F48-B5112F324C27", ProductKind.Workflow)]
    [GroupPolicy("ObteTo\\DashBoard", "DisableDayViewMonitor")]
    public sealed class DayViewMonitor : Monitor
    {
        /// <summary>
        /// Created in IdeOnline and set back to null in IdeOffline; while it is null the search and
        /// the menus do nothing.
        /// </summary>
        private WorkflowManager _Manager  =null;
        private WorkflowActions _Actions  =null;
        /// <summary>
        /// Created at the end of Load and disposed and set to null on closing, so ExecSearch
        /// returns early both before Load and after closing.
        /// </summary>
        private   BackgroundWorker _Worker = null;
        /// <summary>
        /// Written by Worker_DoWork on the worker thread and read by Worker_RunWorkerCompleted once
        /// the worker finishes; set to null when a search throws.
        /// </summary>
        private JobExecutions _Executions = null;
        /// <summary>
        /// Start of the shown range: 00:00:00 of the current day. The previous and next buttons
        /// move it and _EndDate together by one day.
        /// </summary>
        private DateTime _StartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
        /// <summary>
        /// End of the shown range: 23:59:59 of the same day, so the default range spans one whole
        /// day.
        /// </summary>
        private DateTime _EndDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
        /// <summary>
        /// Set when a running search is cancelled, because of a new search or because the tab is
        /// closing, and cleared by ExecSearch just before it starts a run; the completion handler
        /// skips filling the grid while it is set.
        /// </summary>
        private bool _Aborted = false;
        /// <summary>
        /// Scheduled jobs from the last search; written and read the same way as _Executions.
        /// </summary>
        private Jobs _Jobs = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel;
        private AxXtremeReportControl.AxReportControl rptMonitor;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.ToolStripButton btnPrevious;
        private System.Windows.Forms.ToolStripLabel tbDisplay;

        /// <summary>
        /// Constructor
        /// </summary>
        public DayViewMonitor()
        {
            InitializeComponent();

            Title = @"DayView Monitor";
            Description = @"Monitors all job executions and scheduled jobs for a day";
            Options = MonitorOption.None;
            Icon = ResModule.LoadResIcon("DayViewMonitor");
        }

        /// <summary>
        /// Falls back to DateTime.MinValue while offline, when there is no manager.
        /// </summary>
        protected override DateTime BuildDate => _Manager?.WorkflowAPI.BuildDate ?? DateTime.MinValue;

        protected override string BuildVersion
        {
            get
            {
                if(_Manager == null)
                {
                    return string.Empty;
                }

                return _Manager.WorkflowAPI.BuildVersion;
            }
        }

        /// <summary>
        /// Passes the current range to the manager before the first search, so that dates restored
        /// by SetPersistenceData before going online are used.
        /// </summary>
        private void DayViewMonitor_IdeOnline(object sender, EventArgs e)
        {
            _Manager = new WorkflowManager(IdeApp);
            _Actions = _Manager.WorkflowAPI;

            _Manager.SelStartDate = _StartDate;
            _Manager.SelEndDate = _EndDate;

            ExecSearch();
        }

        /// <summary>
        /// With _Actions null, ExecSearch, the navigation buttons and the Stop command all stop
        /// working until the IDE is online again.
        /// </summary>
        private void DayViewMonitor_IdeOffline(object sender, EventArgs e)
        {
            _Actions?.Disconnect();
            _Manager = null;
            _Actions = null;
        }

        private void DayViewMonitor_IdeConfigure(object sender, HandleableEventArgs e)
        {
            var menu = ContextMenu;
            menu.Clear();

            // The single item has command id 1; it is enabled only while online and while no
            // search is running, so the range can't change under a running worker.
            menu.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1, "Configure").Enabled = _Actions != null && !_Worker.IsBusy;

            if(menu.ShowPopup(XtremeCommandBars.XTPTrackPopupFlags.TPM_RETURNCMD) == 1)
            {
                // Seeds the range dialog with the current range. The new range is copied back and
                // searched only when the dialog returns OK.
                _Manager.SelStartDate = _StartDate;
                _Manager.SelEndDate = _EndDate;

                if(_Manager.ShowSelectJobRange() == DialogResult.OK)
                {
                    _StartDate = _Manager.SelStartDate;
                    _EndDate = _Manager.SelEndDate;

                    ExecSearch();
                }
            }

            menu.Clear();
        }

        /// <summary>
        /// Cancels and drops the worker so that a late completion finds _Aborted set and leaves the
        /// closing grid alone, then saves the grid layout.
        /// </summary>
        private void DayViewMonitor_IdeClosing(object sender, EventArgs e)
        {
            if(_Worker != null)
            {
                if(_Worker.IsBusy)
                {
                    _Aborted = true;
                    _Worker.CancelAsync();
                }

                _Worker.Dispose();
                _Worker = null;
            }

            SettingsManager.SaveState(rptMonitor);
        }

        private void rptMonitor_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
        {
            if(e.GetMouseButtons() != MouseButtons.Right)
            {
                return;
            }

            var info = rptMonitor.HitTest(e.x, e.y);

            //user clicking in the rows area
            if(info.GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestReportArea)
            {
                if(info.Row == null)
                {
                    rptMonitor.SelectedRows.DeleteAll();
                }

                // Ids of the selected rows that hold a JobExecution in the Ready or Running state;
                // rows for scheduled jobs and finished executions are ignored.
                var runnableIds = new Int32Collection(rptMonitor.SelectedRows.Cast<XtremeReportControl.ReportRow>().Where(p => p.Record.Tag is JobExecution).Select(rw => (JobExecution)rw.Record.Tag).Where(jx => jx.State == ExecutionState.Ready || jx.State == ExecutionState.Running).Select(jx => jx.Id));

                var menu = ContextMenu;
                menu.Clear();
                // Command id 1501 is the value ShowPopup returns when Stop is chosen; the item is
                // disabled when no selected execution can be stopped.
                menu.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, 1501, "Stop").Enabled = runnableIds.Count > 0;

                if(menu.ShowPopup(XtremeCommandBars.XTPTrackPopupFlags.TPM_RETURNCMD) == 1501 && _Actions != null)
                {
                    // The policy check runs only after Stop is chosen; a denied user gets an error
                    // dialog and nothing is aborted.
                    if(GwfGlobals.CanExecuteJobs(PolicyControl))
                    {
                        using(new WaitCursor())
                        {
                            _Actions.AbortJobExecutions(runnableIds);
                        }

                        // The grid is searched again only if the abort call recorded no exception,
                        // so the new states of the stopped executions appear.
                        if(!_Actions.HasException)
                        {
                            ExecSearch();
                        }
                    }
                    else
                    {
                        ErrorDialog.Show(GenericError.ExecuteDenied);
                    }
                }

                menu.Clear();
            }
            else if(info.ht == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestGroupBox)
            {
                Dialogs.ShowSelectColumns(rptMonitor);
            }
        }

        private void rptMonitor_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            // Hands the key event, together with the right-click handler, to SimulateMenuEvent.
            rptMonitor.SimulateMenuEvent(e, rptMonitor_MouseUpEvent);
        }

        private void rptMonitor_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e)
        {
            // Group header rows carry no Job or JobExecution in their Tag, and both detail views
            // need the manager.
            if(e.IsGroupRow() || _Manager == null)
            {
                return;
            }

            if(e.row.Record.Tag is Job)
            {
                _Manager.ShowJobDetails((Job)e.row.Record.Tag);
            }
            else if(e.row.Record.Tag is JobExecution)
            {
                //show monitor tab
                _Manager.ShowExecution((JobExecution)e.row.Record.Tag, MdiOwner, true);
            }
        }

        private void rptMonitor_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            rptMonitor.SelectRow(e.GetKeyData());
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Ignored while offline or while a search is running, so the range never moves during
            // a load.
            if(_Actions == null || _Worker.IsBusy)
            {
                return;
            }

            // Both ends move by one day, so the width of the range is kept. For example, a
            // three-day range set through Configure moves one day at a time and overlaps two days
            // of the previous view.
            _StartDate = _StartDate.AddDays(-1);
            _EndDate = _EndDate.AddDays(-1);

            ExecSearch();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if(_Actions == null || _Worker.IsBusy)
            {
                return;
            }

            _StartDate = _StartDate.AddDays(1);
            _EndDate = _EndDate.AddDays(1);

            ExecSearch();
        }

        /// <summary>
        /// Called by every event that changes or refreshes the range; returns early while offline
        /// or when there is no worker.
        /// </summary>
        private void ExecSearch()
        {
            if(_Actions == null || _Worker == null)
            {
                return;
            }

            ///Check if the backgroundworker is busy, if so, cancel it first
            if(_Worker.IsBusy)
            {
                _Aborted = true;
                _Worker.CancelAsync();
                // Pumps pending messages so the cancelled run can reach its completion handler
                // before a new run is tried.
                Application.DoEvents();
            }

            Title = "DayView Monitor - Loading...";
            // The tooltips show the day before and the day after _StartDate, matching the one-day
            // step of the buttons.
            btnPrevious.ToolTipText = $"Previous({_StartDate.AddDays(-1).ToShortDateString()})";
            btnNext.ToolTipText = $"Next({_StartDate.AddDays(1).ToShortDateString()})";

            tbDisplay.Text = $"Displaying: {_StartDate.ToString(GlobalSettings.ShortDateTimeFormat)} to {_EndDate.ToString(GlobalSettings.ShortDateTimeFormat)}";
            // Re-enabled only at the end of Worker_RunWorkerCompleted, so the range can't be
            // changed while a search is running.
            toolStrip1.Enabled = false;

            rptMonitor.Records.DeleteAll();
            rptMonitor.Populate();
            _Aborted = false;
            // A new run starts only if the cancelled one has already finished. Otherwise the old
            // run's completion sees CancellationPending still set, leaves the grid empty and
            // re-enables the toolbar.
            if(!_Worker.IsBusy)
            {
                _Worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls; results go into fields read by the
        /// completion handler.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ///Variable if we need to abort. This is for more control of the loading and display of records.
            ///When a new search is executed while the backgroundworker is busy, the backgroundworker
            ///goes to this function returns(and we have more control in stopping it), and then takes a new path, 
            ///which is to search again another from the WorkflowAPI.
            if(_Aborted || _Worker.CancellationPending)
            {
                return;
            }

            try
            {
                // Scheduled jobs are searched from the current time rather than from _StartDate,
                // up to _EndDate, so only jobs that are not yet due are asked for.
                var jobSearchCriteria = new JobSearchCriteria
                {
                    DueNextFrom = DateTime.Now,
                    DueNextTo   = _EndDate
                };

                _Jobs = _Actions.SearchJobs(jobSearchCriteria);

                var execSearchCriteria = new JobExecutionSearchCriteria
                {
                    StartFrom = _StartDate,
                    StartTo = _EndDate
                };

                // Executions are matched by their start time falling within the shown range.
                _Executions = _Actions.SearchJobExecutions(execSearchCriteria, false);
            }
            catch(Exception ex)
            {
                // An exception from either search is handed to the completion handler as the
                // Result instead of escaping from the background thread. Both lists are dropped,
                // so no rows of an earlier search are shown as this one's.
                _Jobs = null;
                _Executions = null;
                e.Result = ex;
            }
        }

        //Closing the monitor tab in the IDE triggers this function in case a search is going on where we will have a condition of destroyed handle if
        //we're trying to add rows to the report control records
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // All three checks must pass before the grid is filled: not aborted, worker not
            // disposed by closing, and no cancellation pending.
            if(!_Aborted)
            {
                if(_Worker != null)
                {
                    if(!_Worker.CancellationPending)
                    {
                        // Each record gets nine items in the order of columns 0 to 8 added in
                        // Load, and its Tag holds the Job or JobExecution that double-click and
                        // Stop read back.
                        rptMonitor.Records.DeleteAll();

                        if(_Jobs != null)
                        {
                            foreach(Job job in _Jobs)
                            {
                                if(_Aborted)
                                {
                                    break;
                                }

                                var record = rptMonitor.Records.Add();
                                record.AddItem(job.Id.ToString());
                                // Scheduled jobs have no execution, so the Status item is fixed
                                // and End, Server, Reason and Message are empty.
                                record.AddItem("scheduled").Icon = ResModule.SetIcon(ExecutionState.Scheduled);
                                record.AddItem(job.Category);
                                record.AddItem(job.Name);
                                // Null-conditional on Timer: a job without a timer gets an empty
                                // date instead of throwing.
                                record.AddItem(job.Timer?.DueNext, GlobalSettings.ShortDateTimeFormat);
                                record.AddItem(string.Empty);
                                record.AddItem(string.Empty);
                                record.AddItem(string.Empty);
                                record.AddItem(string.Empty);
                                record.Tag = job;
                            }
                        }

                        if(_Executions != null)
                        {
                            foreach(var jx in _Executions)
                            {
                                if(_Aborted)
                                {
                                    break;
                                }

                                var record = rptMonitor.Records.Add();
                                record.AddItem(jx.Id.ToString());
                                record.AddItem(jx.State.ToString()).Icon = ResModule.SetIcon(jx.State);
                                record.AddItem(Strings.Trim(jx.Job?.Category));
                                record.AddItem(Strings.Trim(jx.Job?.Name));
                                record.AddItem(jx.Start, GlobalSettings.ShortDateTimeFormat);
                                record.AddItem(jx.End, GlobalSettings.ShortDateTimeFormat);
                                // The server URL is left blank when the HideServerUrls group
                                // policy is set.
                                record.AddItem(GroupPolicies.HideServerUrls ? string.Empty : Strings.Trim(jx.ServerUrl));
                                record.AddItem(Strings.Trim(jx.Reason));
                                record.AddItem(Strings.Trim(jx.Message));
                                record.Tag = jx;
                            }
                        }

                        // Called after all records are added, so the grid is redrawn once for the
                        // whole result.
                        rptMonitor.Populate();

                        // A failed search is reported, as the execution view reports a failed
                        // load.
                        if(e.Result is Exception)
                        {
                            TaskDialog.Show(e.Result as Exception, TaskDialogIcon.Warning);
                        }
                    }
                }
            }

            // Runs on every path, including aborted and failed searches, so the toolbar and title
            // never stay in the loading state.
            toolStrip1.Enabled = true;
            Title = "DayView Monitor";
        }

        private void DayViewMonitor_IdeTimer(object sender, EventArgs e)
        {
            ExecSearch();
        }

        /// <summary>
        /// Only the range is stored; the rows are loaded again after restore.
        /// </summary>
        protected override Object GetPersistenceData()
        {
            var data = new StoreData();
            data.Properties.SetValueAsDateTime("StartDate", _StartDate);
            data.Properties.SetValueAsDateTime("EndDate", _EndDate);

            return data;
        }

        protected override void SetPersistenceData(Object data)
        {
            if(!(data is StoreData))
            {
                return;
            }

            var properties = (StoreData)data;

            // ExecSearch then searches the restored range at once if online; if not, IdeOnline
            // uses these dates later.
            _StartDate = properties.Properties.GetValueAsDateTime("StartDate");
            _EndDate = properties.Properties.GetValueAsDateTime("EndDate");

            ExecSearch();
        }

        private void DayViewMonitor_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            //theme this
            SettingsManager.ApplyTheme(this);

            //add required resources
            GlobalResources.AddGlbResImages(rptMonitor.Icons, new int[] {1731, 1760, 1516, 1512, 1515, 1700}, ImageSize.Image16x16);

            //add required columns here
            rptMonitor.Columns.Add(0, "Id", 25, ReportColumnOption.AllowDrag | ReportColumnOption.ShowInChooser);
            rptMonitor.Columns.Add(1, "Status", 30, ReportColumnOption.ShowInChooser);
            rptMonitor.Columns.Add(2, "Category", 30, ReportColumnOption.ShowInChooser);
            rptMonitor.Columns.Add(3, "Name", 30, ReportColumnOption.AllowDrag | ReportColumnOption.ShowInChooser);
            rptMonitor.Columns.Add(4, "Start", 30, ReportColumnOption.ShowInChooser);
            rptMonitor.Columns.Add(5, "End", 30, ReportColumnOption.ShowInChooser);
            rptMonitor.Columns.Add(6, "Server", 100, ReportColumnOption.Dragable | ReportColumnOption.ShowInChooser);
            rptMonitor.Columns.Add(7, "Reason", 100, ReportColumnOption.Dragable | ReportColumnOption.ShowInChooser);
            rptMonitor.Columns.Add(8, "Message", 100, ReportColumnOption.Dragable | ReportColumnOption.ShowInChooser);

            SettingsManager.RestoreState(rptMonitor);

            btnPrevious.Image = GlobalResources.LoadGlbResImage(955, ImageSize.Image16x16);
            btnNext.Image = GlobalResources.LoadGlbResImage(959, ImageSize.Image16x16);

            // The same tooltips that ExecSearch sets, shown before the first search.
            btnPrevious.ToolTipText = $"Previous({_StartDate.AddDays(-1).ToShortDateString()})";
            btnNext.ToolTipText = $"Next({_StartDate.AddDays(1).ToShortDateString()})";

            ResumeLayout();

            // Created last so that ExecSearch does nothing until the grid and its columns exist;
            // cancellation support is needed for CancelAsync in ExecSearch and on closing.
            _Worker = new BackgroundWorker();
            _Worker.DoWork += Worker_DoWork;
            _Worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            _Worker.WorkerSupportsCancellation = true;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The toolbar starts disabled and is first enabled when a search completes; the IDE events
        /// and Load are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DayViewMonitor));
            panel = new System.Windows.Forms.Panel();
            rptMonitor = new AxXtremeReportControl.AxReportControl();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            btnNext = new System.Windows.Forms.ToolStripButton();
            btnPrevious = new System.Windows.Forms.ToolStripButton();
            tbDisplay = new System.Windows.Forms.ToolStripLabel();
            panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rptMonitor).BeginInit();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // panel
            // 
            panel.Controls.Add(rptMonitor);
            panel.Controls.Add(toolStrip1);
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panel.Location = new System.Drawing.Point(4, 4);
            panel.Name = "panel";
            panel.Size = new System.Drawing.Size(291, 276);
            panel.TabIndex = 0;
            // 
            // rptMonitor
            // 
            rptMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
            rptMonitor.Location = new System.Drawing.Point(0, 25);
            rptMonitor.Name = "rptMonitor";
            rptMonitor.OcxState = (System.Windows.Forms.AxHost.State)resources.GetObject("rptMonitor.OcxState");
            rptMonitor.Size = new System.Drawing.Size(291, 251);
            rptMonitor.TabIndex = 0;
            rptMonitor.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(rptMonitor_RowDblClick);
            rptMonitor.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(rptMonitor_KeyDownEvent);
            rptMonitor.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(rptMonitor_MouseUpEvent);
            rptMonitor.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(rptMonitor_KeyUpEvent);
            // 
            // toolStrip1
            // 
            toolStrip1.Enabled = false;
            toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnNext, btnPrevious, tbDisplay });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(291, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            toolStrip1.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            // 
            // btnNext
            // 
            btnNext.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnNext.Image = (System.Drawing.Image)resources.GetObject("btnNext.Image");
            btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(23, 22);
            btnNext.ToolTipText = "Next";
            btnNext.Click += new System.EventHandler(btnNext_Click);
            // 
            // btnPrevious
            // 
            btnPrevious.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            btnPrevious.AutoToolTip = false;
            btnPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnPrevious.Image = (System.Drawing.Image)resources.GetObject("btnPrevious.Image");
            btnPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPrevious.Name = "btnPrevious";
            btnPrevious.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            btnPrevious.Size = new System.Drawing.Size(23, 22);
            btnPrevious.ToolTipText = "Previous";
            btnPrevious.Click += new System.EventHandler(btnPrevious_Click);
            // 
            // tbDisplay
            // 
            tbDisplay.Name = "tbDisplay";
            tbDisplay.Size = new System.Drawing.Size(65, 22);
            tbDisplay.Text = "Displaying:";
            tbDisplay.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            // 
            // DayViewMonitor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(panel);
            Margin = new System.Windows.Forms.Padding(4);
            Name = "DayViewMonitor";
            Padding = new System.Windows.Forms.Padding(4);
            Size = new System.Drawing.Size(299, 284);
            IdeConfigure += new IdeEventHandler(DayViewMonitor_IdeConfigure);
            IdeOnline += new System.EventHandler(DayViewMonitor_IdeOnline);
            IdeOffline += new System.EventHandler(DayViewMonitor_IdeOffline);
            IdeClosing += new System.EventHandler(DayViewMonitor_IdeClosing);
            IdeTimer += new System.EventHandler(DayViewMonitor_IdeTimer);
            Load += new System.EventHandler(DayViewMonitor_Load);
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)rptMonitor).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
