/*
 * Shows a dialog that lists workflows which have jobs, lets the user tick jobs of one workflow,
 * and returns the ticked jobs. Load sets up the docking panes and report columns, then
 * LoadWorkflows fills the upper report. Each selection change calls LoadJobs, which refills the
 * lower report only when the workflow id differs from _PrevId. Mode 0 lists scheduled jobs and any
 * other mode lists enabled jobs; jobs are looked up by workflow name when the manager's V590 flag
 * is set and by id otherwise. A check column whose icon toggles acts as the checkboxes, and the OK
 * button hands the ticked jobs to the manager's callback or stores them on the manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using AxXtremeReportControl;
using AxXtremeDockingPane;
using XtremeReportControl;
using XtremeDockingPane;

using Ixbetia.WinACL;
using Ixbetia.WinAGL;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Workflow.API;

namespace ObteTo.Gdm.Workflow
{
	internal class frmSelectJobs : Form
	{
		private IContainer components;
		internal Panel pnlSelEvents;
		internal Label Label2;
		internal AxReportControl rptJobs;
		internal AxReportControl rptWorkflows;
		internal Panel pnlBase;
		internal AxDockingPane DkPane1;
		internal Panel pnlEvents;
		internal Label Label3;
		internal TextBox txtFilter;
		internal ToolStrip tsCmds;
		internal ToolStripButton tbClearFilter;
		internal ToolStripSeparator ToolStripSeparator1;
		internal ToolStripButton tbRefresh;
		internal Label Label1;
		internal Button btnCancel;
		internal Button btnOK;

		/// <summary>
		/// Supplies the workflows, jobs, V590 flag and callback, and receives the chosen workflow
		/// and jobs when OK completes without the callback handling it.
		/// </summary>
		private readonly WorkflowManager _Manager;
		private readonly DialogActionEventHandler _Callback;
		/// <summary>
		/// Mode 0 lists scheduled jobs; any other value lists enabled jobs.
		/// </summary>
		private readonly int _Mode;
		/// <summary>
		/// Id of the workflow whose jobs are shown. Resetting it to 0 makes the next LoadJobs call
		/// reload, and RefreshWorkflows and ResetSelection rely on this.
		/// </summary>
		private int _PrevId;
		/// <summary>
		/// Set while RefreshWorkflows runs, so a nested call returns at once.
		/// </summary>
		private bool _IsBusy;

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Takes the first selected row; Load turns off multiple selection for the workflows
			// report.
			var workflow = rptWorkflows.SelectedRows[0].Record.Tag as Workflow.API.WorkflowInfo;
			// Keeps only rows whose check cell shows 1702, the ticked icon, in record order.
			var jobs = new Workflow.API.JobInfos(rptJobs.Records.Cast<ReportRecord>().Where(rc => rc[1].Icon == 1702)
				.Select(rc => (Workflow.API.JobInfo) rc.Tag));

			// When nothing is ticked, the dialog stays open.
			if (jobs.Count == 0)
			{
				return;
			}

			// The callback can veto the selection, since Cancel keeps the dialog open. It can also
			// take over: Handled closes the dialog with DialogResult.None and leaves the manager's
			// selection unchanged.
			if (_Callback != null)
			{
				var args = new DialogActionEventArgs(DialogAction.Select, jobs, workflow);
				_Callback(this, args);

				if (args.Cancel)
				{
					return;
				}
				if (args.Handled)
				{
					DialogResult = DialogResult.None;
					Close();
					return;
				}
			}

			// This point is reached with no callback, or when the callback neither cancels nor
			// handles. The selection is then stored on the manager and the dialog closes with OK.
			_Manager.SelWorkflow = workflow;
			_Manager.SelJobs = jobs;

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Fills the jobs report for one workflow, with every row ticked, and enables OK when at
		/// least one job was added.
		/// </summary>
		private void LoadJobs(Workflow.API.WorkflowInfo workflow)
		{
			// Reselecting the same workflow does nothing. When a filter change fires selection
			// again, the user's ticks survive.
			if (_PrevId == workflow.Id)
			{
				return;
			}

			using (new WaitCursor())
			{
				rptJobs.Records.DeleteAll();
				rptJobs.Populate();

				// The four branches add identical rows and differ only in the query. They choose
				// scheduled or enabled jobs, looked up by name when V590 is set and by id
				// otherwise.
				if (_Mode == 0)
				{
					if (_Manager.V590)
					{
						foreach (var job in _Manager.Jobs.GetScheduledJobs(workflow.Name))
						{
							// The cells are the job icon, the check cell (ticked at first), name,
							// category, schedule text built from the timer, and description. Tag
							// carries the job for btnOK_Click.
							var rc = rptJobs.Records.Add();
							rc.AddItem(string.Empty).Icon = 101026;
							rc.AddItem(string.Empty).Icon = 1702;
							rc.AddItem(Strings.Trim(job.Name));
							rc.AddItem(Strings.Trim(job.Category));
							rc.AddItem(Workflow.API.Timer.GetDescription(job.Timer));
							rc.AddItem(Strings.Trim(job.Description));
							rc.Tag = job;
						}
					}
					else
					{
						foreach (var job in _Manager.Jobs.GetScheduledJobs(workflow.Id))
						{
							var rc = rptJobs.Records.Add();
							rc.AddItem(string.Empty).Icon = 101026;
							rc.AddItem(string.Empty).Icon = 1702;
							rc.AddItem(Strings.Trim(job.Name));
							rc.AddItem(Strings.Trim(job.Category));
							rc.AddItem(Workflow.API.Timer.GetDescription(job.Timer));
							rc.AddItem(Strings.Trim(job.Description));
							rc.Tag = job;
						}
					}
				}
				else // Run
				{
					if (_Manager.V590)
					{
						foreach (var job in _Manager.Jobs.GetEnabledJobs(workflow.Name))
						{
							var rc = rptJobs.Records.Add();
							rc.AddItem(string.Empty).Icon = 101026;
							rc.AddItem(string.Empty).Icon = 1702;
							rc.AddItem(Strings.Trim(job.Name));
							rc.AddItem(Strings.Trim(job.Category));
							rc.AddItem(Workflow.API.Timer.GetDescription(job.Timer));
							rc.AddItem(Strings.Trim(job.Description));
							rc.Tag = job;
						}
					}
					else
					{
						foreach (var job in _Manager.Jobs.GetEnabledJobs(workflow.Id))
						{
							var rc = rptJobs.Records.Add();
							rc.AddItem(string.Empty).Icon = 101026;
							rc.AddItem(string.Empty).Icon = 1702;
							rc.AddItem(Strings.Trim(job.Name));
							rc.AddItem(Strings.Trim(job.Category));
							rc.AddItem(Workflow.API.Timer.GetDescription(job.Timer));
							rc.AddItem(Strings.Trim(job.Description));
							rc.Tag = job;
						}
					}
				}

				// Every new row starts ticked, so the header shows ticked when there are rows and
				// unticked when the list is empty.
				rptJobs.Columns[1].Icon = rptJobs.Records.Count > 0 ? 1702 : 1703;
				rptJobs.Populate();

				_PrevId = workflow.Id;
				btnOK.Enabled = rptJobs.Records.Count > 0;
			}
		}

		/// <summary>
		/// Adds each workflow that has at least one matching job for the current mode. The report
		/// is not cleared here; Load and RefreshWorkflows call this on an empty list.
		/// </summary>
		private void LoadWorkflows()
		{
			using (new WaitCursor())
			{
				if (_Mode == 0)
				{
					if (_Manager.V590)
					{
						// Each workflow costs one job query here, and LoadJobs queries again for
						// the workflow that gets selected.
						foreach (var workflow in _Manager.Workflows.Where(wf => _Manager.Jobs.GetScheduledJobs(wf.Name).Any()))
						{
							var rc = rptWorkflows.Records.Add();
							rc.AddItem(string.Empty).Icon = 101002;
							rc.AddItem(Strings.Trim(workflow.Name));
							rc.AddItem(Strings.Trim(workflow.Category));
							rc.AddItem(Strings.Trim(workflow.Description));
							rc.Tag = workflow;
						}
					}
					else
					{
						foreach (var workflow in _Manager.Workflows.Where(wf => _Manager.Jobs.GetScheduledJobs(wf.Id).Any()))
						{
							var rc = rptWorkflows.Records.Add();
							rc.AddItem(string.Empty).Icon = 101002;
							rc.AddItem(Strings.Trim(workflow.Name));
							rc.AddItem(Strings.Trim(workflow.Category));
							rc.AddItem(Strings.Trim(workflow.Description));
							rc.Tag = workflow;
						}
					}
				}
				else // Run
				{
					if (_Manager.V590)
					{
						foreach (var workflow in _Manager.Workflows.Where(wf => _Manager.Jobs.GetEnabledJobs(wf.Name).Any()))
						{
							var rc = rptWorkflows.Records.Add();
							rc.AddItem(string.Empty).Icon = 101002;
							rc.AddItem(Strings.Trim(workflow.Name));
							rc.AddItem(Strings.Trim(workflow.Category));
							rc.AddItem(Strings.Trim(workflow.Description));
							rc.Tag = workflow;
						}
					}
					else
					{
						foreach (var workflow in _Manager.Workflows.Where(wf => _Manager.Jobs.GetEnabledJobs(wf.Id).Any()))
						{
							var rc = rptWorkflows.Records.Add();
							rc.AddItem(string.Empty).Icon = 101002;
							rc.AddItem(Strings.Trim(workflow.Name));
							rc.AddItem(Strings.Trim(workflow.Category));
							rc.AddItem(Strings.Trim(workflow.Description));
							rc.Tag = workflow;
						}
					}
				}

				rptWorkflows.Populate();

				// Runs the selection handling again so the jobs pane matches the row that is
				// selected after the fill, if any.
				rptWorkflows_SelectionChanged(rptWorkflows, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Empties both reports and calls the manager's reset methods before reloading.
		/// </summary>
		private void RefreshWorkflows()
		{
			if (_IsBusy)
			{
				return;
			}
			_IsBusy = true;

			// Clearing this makes LoadJobs reload even when the same workflow id is selected
			// again.
			_PrevId = 0;

			using (new WaitCursor())
			{
				rptWorkflows.Records.DeleteAll();
				rptWorkflows.Populate();

				rptJobs.Records.DeleteAll();
				rptJobs.Populate();

				_Manager.ResetWorkflows();
				_Manager.ResetJobs();

				LoadWorkflows();
			}

			_IsBusy = false;
		}

		/// <summary>
		/// Used when no single workflow is selected: it empties the jobs list, unticks the header
		/// and disables OK.
		/// </summary>
		private void ResetSelection()
		{
			_PrevId = 0;

			rptJobs.Records.DeleteAll();
			rptJobs.Populate();

			rptJobs.Columns[1].Icon = 1703;

			btnOK.Enabled = false;
		}

		/// <summary>
		/// A row toggles only its own check cell. A null row flips the header and gives every row
		/// the new state. For example, a mixed header (1747) is not 1702, so a header click ticks
		/// all rows.
		/// </summary>
		private void SetChkState(ReportRow row)
		{
			if (row != null)
			{
				var chk = row.Record[1].Icon == 1702 ? false : true;
				row.Record[1].Icon = chk ? 1702 : 1703;
			}
			else
			{
				var chk = rptJobs.Columns[1].Icon == 1702 ? false : true;
				rptJobs.Columns[1].Icon = chk ? 1702 : 1703;

				foreach (ReportRecord r in rptJobs.Records)
				{
					r[1].Icon = chk ? 1702 : 1703;
				}
			}

			// The header is recomputed because a single-row toggle can make it mixed, all ticked
			// or all unticked.
			SetHdrChkState();
			rptJobs.Populate();
		}

		private void SetHdrChkState()
		{
			// The header shows 1747 when the rows are mixed, 1702 when all are ticked, and 1703
			// when none are ticked or the list is empty.
			rptJobs.Columns[1].Icon = GetChkState() switch
			{
				TriState.Default => 1747,
				TriState.True => 1702,
				TriState.False => 1703,
				_ => rptJobs.Columns[1].Icon,
			};

			rptJobs.Populate();
		}

		/// <summary>
		/// Counts ticked and unticked rows. Both counts nonzero gives Default, ticked rows only
		/// gives True, and anything else, including an empty list, gives False. For example, 3
		/// ticked and 1 unticked yields Default.
		/// </summary>
		private TriState GetChkState()
		{
			int checkedCount = 0, uncheckedCount = 0;

			if (rptJobs.Records.Count > 0)
			{
				foreach (ReportRecord record in rptJobs.Records)
				{
					if (record[1].Icon == 1702)
					{
						checkedCount++;
					}
					else
					{
						uncheckedCount++;
					}
				}
			}

			if (checkedCount != 0 && uncheckedCount != 0)
			{
				return TriState.Default;
			}
			if (checkedCount > 0 && uncheckedCount == 0)
			{
				return TriState.True;
			}
			else
			{
				return TriState.False;
			}
		}

		private void rptJobs_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
		{
			if (e.GetMouseButtons() != MouseButtons.Left)
			{
				return;
			}

			ReportHitTestInfo ht = rptJobs.HitTest(e.x, e.y);
			// Only left clicks in the check column, on the report area or the header, toggle
			// anything. The hit's row goes to SetChkState, where a null row means toggle all.
			if (ht.Column != null && ht.Column.ItemIndex == 1 && (ht.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea || ht.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader))
			{
				SetChkState(ht.Row);

				// OK stays enabled while at least one row is ticked.
				btnOK.Enabled = GetChkState() != TriState.False;
			}
		}

		/// <summary>
		/// One click handler serves both toolbar buttons, which are told apart by sender.
		/// </summary>
		private void ToolCmds_Click(object sender, EventArgs e)
		{
			if (sender.Equals(tbRefresh))
			{
				RefreshWorkflows();
				return;
			}

			if (sender.Equals(tbClearFilter))
			{
				// Clearing the box raises TextChanged, which removes the filter and syncs the jobs
				// pane again.
				txtFilter.Clear();
				return;
			}
		}

		private void rptWorkflows_SelectionChanged(object sender, EventArgs e)
		{
			if (rptWorkflows.SelectedRows.Count == 1)
			{
				LoadJobs((Workflow.API.WorkflowInfo) rptWorkflows.SelectedRows[0].Record.Tag);
			}
			else
			{
				ResetSelection();
			}
		}

		/// <summary>
		/// Key code 116 is F5, matching the Refresh tooltip. The jobs report is wired to this
		/// handler as well.
		/// </summary>
		private void rptWorkflows_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
		{
			if (e.keyCode == 116)
			{
				RefreshWorkflows();
				return;
			}
		}

		private void rptWorkflows_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
		{
			rptWorkflows.SelectRow(e.GetKeyData());
		}

		private void rptJobs_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
		{
			rptJobs.SelectRow(e.GetKeyData());
		}

		private void rptWorkflows_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
		{
			rptWorkflows.HighlightFilter(e);
		}

		/// <summary>
		/// KeyPreview is on, so F5 pressed in ordinary child controls such as the filter box also
		/// reaches this handler.
		/// </summary>
		private void frmSelectJobs_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == 116)
			{
				RefreshWorkflows();
				return;
			}
		}

		/// <summary>
		/// Selection handling runs again after filtering so the jobs pane follows whatever stays
		/// selected.
		/// </summary>
		private void txtFilter_TextChanged(object sender, EventArgs e)
		{
			rptWorkflows.FilterText = txtFilter.Text;
			rptWorkflows.Populate();

			rptWorkflows_SelectionChanged(rptWorkflows, EventArgs.Empty);
		}

		/// <summary>
		/// Layout is suspended while panes, icons and columns are configured. Workflows load only
		/// after ResumeLayout.
		/// </summary>
		private void frmSelectJobs_Load(object sender, EventArgs e)
		{
			SuspendLayout();

			MinimumSize = new Size(612, 485);

			SettingsManager.ApplyTheme(this, DkPane1);

			tbRefresh.Image = GlobalResources.LoadGlbResImage(804, ImageSize.Size16x16);
			tbClearFilter.Image = GlobalResources.LoadGlbResImage(1782, ImageSize.Size16x16);

			WinGlobals.SetCueBanner(txtFilter.Handle, "Type expression to filter results");

			// Docking panes

			DkPane1.VisualTheme = (XtremeDockingPane.VisualTheme) 8;

			DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCaption;
			DkPane1.Options.HideClient = true;

			// Available Events
			var paneAvailable = DkPane1.CreatePane(1, 100, 300, DockingDirection.DockTopOf, null);
			// The first pane hosts the workflows panel at the top. The second pane hosts the jobs
			// panel and is docked below pane 1.
			paneAvailable.Title = "Available Events";
			paneAvailable.Handle = pnlEvents.Handle.ToInt32();
			paneAvailable.MinTrackSize.Height = 119;

			// Selected Events
			var paneSelected = DkPane1.CreatePane(2, 100, 180, DockingDirection.DockBottomOf, DkPane1.get_Panes(1));
			paneSelected.Title = "Selected Events";
			paneSelected.Handle = pnlSelEvents.Handle.ToInt32();
			paneSelected.MinTrackSize.Height = 109;

			// Reports

			Resources.ResourceManager.ReportIcons.AddIcon(ResModule.LoadResIcon("Workflow"), 101002);
			Resources.ResourceManager.ReportIcons.AddIcon(ResModule.LoadResIcon("Job"), 101026);

			rptWorkflows.AllowColumnRemove = false;
			rptWorkflows.MultipleSelection = false;
			rptWorkflows.Icons = Resources.ResourceManager.ReportIcons;
			rptWorkflows.SetCustomDraw(XTPReportCustomDraw.xtpCustomDrawItem);

			rptWorkflows.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.AutoSize);
			rptWorkflows.Columns.Add(1, "Name", 100, ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Sortable);
			rptWorkflows.Columns.Add(2, "Category", 100, ReportColumnOption.Sortable | ReportColumnOption.Filtrable | ReportColumnOption.Filterable);
			rptWorkflows.Columns.Add(3, "Description", 100, ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Filterable);

			rptJobs.AllowColumnRemove = false;
			rptJobs.Icons = Resources.ResourceManager.ReportIcons;

			rptJobs.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.AutoSize);
			// The check column header starts unticked (1703) and has no sort or resize options;
			// mouse clicks toggle it.
			rptJobs.Columns.Add(1, "Check/Uncheck", 1703, string.Empty, ReportColumnOption.None);
			rptJobs.Columns.Add(2, "Name", 100, ReportColumnOption.Resizable | ReportColumnOption.Filtrable | ReportColumnOption.Sortable);
			rptJobs.Columns.Add(3, "Category", 100, ReportColumnOption.Sortable | ReportColumnOption.Filtrable | ReportColumnOption.Filterable);
			rptJobs.Columns.Add(4, "Schedule", 75, ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Filterable);
			rptJobs.Columns.Add(5, "Description", 100, ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Filterable);

			// Only mode 1 renames the form and the OK button, while the loaders treat every
			// nonzero mode as Run.
			if (_Mode == 1) // Run
			{
				Text = "Run Jobs";

				btnOK.Text = "Run";
			}

			ResumeLayout();

			LoadWorkflows();
		}

		private void frmSelectJobs_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Gives focus back to the owning window, if there is one.
			Owner?.Activate();
		}

		/// <summary>
		/// The manager must not be null. Its callback is read once here, so a later change to the
		/// manager's callback does not reach this dialog.
		/// </summary>
		public frmSelectJobs(WorkflowManager manager, int mode)
		{
			InitializeComponent();
			_Manager = manager;
			_Mode = mode;
			_Callback = _Manager.Callback;
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//NOTE: The following procedure is required by the Windows Form Designer.
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectJobs));
			this.pnlSelEvents = new System.Windows.Forms.Panel();
			this.rptJobs = new AxXtremeReportControl.AxReportControl();
			this.Label2 = new System.Windows.Forms.Label();
			this.rptWorkflows = new AxXtremeReportControl.AxReportControl();
			this.pnlBase = new System.Windows.Forms.Panel();
			this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
			this.pnlEvents = new System.Windows.Forms.Panel();
			this.Label3 = new System.Windows.Forms.Label();
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.tsCmds = new System.Windows.Forms.ToolStrip();
			this.tbClearFilter = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbRefresh = new System.Windows.Forms.ToolStripButton();
			this.Label1 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.pnlSelEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rptJobs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rptWorkflows)).BeginInit();
			this.pnlBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
			this.pnlEvents.SuspendLayout();
			this.tsCmds.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlSelEvents
			// 
			this.pnlSelEvents.Controls.Add(this.rptJobs);
			this.pnlSelEvents.Controls.Add(this.Label2);
			this.pnlSelEvents.Location = new System.Drawing.Point(33, 241);
			this.pnlSelEvents.Name = "pnlSelEvents";
			this.pnlSelEvents.Size = new System.Drawing.Size(518, 163);
			this.pnlSelEvents.TabIndex = 2;
			// 
			// rptJobs
			// 
			this.rptJobs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.rptJobs.Location = new System.Drawing.Point(3, 25);
			this.rptJobs.Name = "rptJobs";
			this.rptJobs.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptJobs.OcxState")));
			this.rptJobs.Size = new System.Drawing.Size(512, 135);
			this.rptJobs.TabIndex = 1;
			this.rptJobs.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptJobs_KeyDownEvent);
			this.rptJobs.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptWorkflows_KeyUpEvent);
			this.rptJobs.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rptJobs_MouseDownEvent);
			// 
			// Label2
			// 
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(0, 9);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(32, 13);
			this.Label2.TabIndex = 0;
			this.Label2.Text = "&Jobs:";
			// 
			// rptWorkflows
			// 
			this.rptWorkflows.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.rptWorkflows.Location = new System.Drawing.Point(3, 30);
			this.rptWorkflows.Name = "rptWorkflows";
			this.rptWorkflows.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptWorkflows.OcxState")));
			this.rptWorkflows.Size = new System.Drawing.Size(512, 199);
			this.rptWorkflows.TabIndex = 1;
			this.rptWorkflows.SelectionChanged += new System.EventHandler(this.rptWorkflows_SelectionChanged);
			this.rptWorkflows.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptWorkflows_KeyDownEvent);
			this.rptWorkflows.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptWorkflows_KeyUpEvent);
			this.rptWorkflows.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptWorkflows_DrawItem);
			// 
			// pnlBase
			// 
			this.pnlBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.pnlBase.Controls.Add(this.DkPane1);
			this.pnlBase.Controls.Add(this.pnlEvents);
			this.pnlBase.Controls.Add(this.pnlSelEvents);
			this.pnlBase.Location = new System.Drawing.Point(6, 6);
			this.pnlBase.Name = "pnlBase";
			this.pnlBase.Size = new System.Drawing.Size(583, 407);
			this.pnlBase.TabIndex = 0;
			// 
			// DkPane1
			// 
			this.DkPane1.Enabled = true;
			this.DkPane1.Location = new System.Drawing.Point(3, 3);
			this.DkPane1.Name = "DkPane1";
			this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
			this.DkPane1.Size = new System.Drawing.Size(24, 24);
			this.DkPane1.TabIndex = 0;
			// 
			// pnlEvents
			// 
			this.pnlEvents.Controls.Add(this.rptWorkflows);
			this.pnlEvents.Controls.Add(this.Label3);
			this.pnlEvents.Controls.Add(this.txtFilter);
			this.pnlEvents.Controls.Add(this.tsCmds);
			this.pnlEvents.Controls.Add(this.Label1);
			this.pnlEvents.Location = new System.Drawing.Point(33, 3);
			this.pnlEvents.Name = "pnlEvents";
			this.pnlEvents.Size = new System.Drawing.Size(518, 232);
			this.pnlEvents.TabIndex = 1;
			// 
			// Label3
			// 
			this.Label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(210, 6);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(32, 13);
			this.Label3.TabIndex = 2;
			this.Label3.Text = "&Filter:";
			// 
			// txtFilter
			// 
			this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFilter.Location = new System.Drawing.Point(250, 3);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(210, 20);
			this.txtFilter.TabIndex = 3;
			this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
			// 
			// tsCmds
			// 
			this.tsCmds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.tsCmds.BackColor = System.Drawing.Color.Transparent;
			this.tsCmds.Dock = System.Windows.Forms.DockStyle.None;
			this.tsCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbClearFilter,
            this.ToolStripSeparator1,
            this.tbRefresh});
			this.tsCmds.Location = new System.Drawing.Point(463, 2);
			this.tsCmds.Name = "tsCmds";
			this.tsCmds.Size = new System.Drawing.Size(58, 25);
			this.tsCmds.TabIndex = 4;
			this.tsCmds.Text = "Standard";
			// 
			// tbClearFilter
			// 
			this.tbClearFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbClearFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbClearFilter.Image")));
			this.tbClearFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbClearFilter.Name = "tbClearFilter";
			this.tbClearFilter.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.tbClearFilter.Size = new System.Drawing.Size(23, 22);
			this.tbClearFilter.Text = "Clear Filter";
			this.tbClearFilter.Click += new System.EventHandler(this.ToolCmds_Click);
			// 
			// ToolStripSeparator1
			// 
			this.ToolStripSeparator1.Name = "ToolStripSeparator1";
			this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tbRefresh
			// 
			this.tbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tbRefresh.Image")));
			this.tbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbRefresh.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
			this.tbRefresh.Name = "tbRefresh";
			this.tbRefresh.Size = new System.Drawing.Size(23, 22);
			this.tbRefresh.Text = "Refresh";
			this.tbRefresh.ToolTipText = "Refresh (F5)";
			this.tbRefresh.Click += new System.EventHandler(this.ToolCmds_Click);
			// 
			// Label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(0, 14);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(60, 13);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "&Workflows:";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(509, 419);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(423, 419);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmSelectJobs
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(596, 452);
			this.Controls.Add(this.pnlBase);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectJobs";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select Jobs";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSelectJobs_FormClosed);
			this.Load += new System.EventHandler(this.frmSelectJobs_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmSelectJobs_KeyUp);
			this.pnlSelEvents.ResumeLayout(false);
			this.pnlSelEvents.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.rptJobs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rptWorkflows)).EndInit();
			this.pnlBase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
			this.pnlEvents.ResumeLayout(false);
			this.pnlEvents.PerformLayout();
			this.tsCmds.ResumeLayout(false);
			this.tsCmds.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
