/*
 * Hosts the controls of a rule debugger window inside three docking-pane managers and a command
 * bar, and handles the window's lifecycle. Each attach-pane handler matches a pane id to the
 * native handle of the panel or control that pane should show. Closing stops the run, saves the
 * layout and then tells the plugin to close the debugger for this package. FormClosed then
 * disposes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using AxXtremeCommandBars;
using AxXtremeDockingPane;
using AxXtremePropertyGrid;
using AxXtremeReportControl;
using Newtonsoft.Json;
using Ixbetia;
using XtremeReportControl;

using ObteTo.Gcb.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using Dialog = System.Windows.Forms.Form;
using Font = System.Drawing.Font;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace ObteTo.Gcb.Extensibility
{
	internal partial class frmRuleDebugger : IdeFormExt
	{
		/// <summary>
		/// Maps a key to an ordered list of field names. "DataProperty" maps to an empty list.
		/// </summary>
		private readonly Dictionary<string, string[]> _JItems = new Dictionary<string, string[]>
		{
			{ "ForwardContract", new[] { "Role", "Period", "Value", "Source", "Change", "PriceType", "ExpiryDate", "StartOfDelivery", "EndOfDelivery" }},
			{ "DataProperty", new string[0] },
		};
		private int _MaxSessions = 3;

		private void DkPane1_AttachPaneEvent(object sender, _DDockingPaneEvents_AttachPaneEvent e)
		{
			// Any pane id not listed here keeps the handle it already has.
			e.item.Handle = e.item.Id switch
			{
				ePaneExIDs.Folders => pnlFolders.Handle.ToInt32(),
				ePaneExIDs.Actions => pnlTasks.Handle.ToInt32(),
				ePaneExIDs.Variables => pnlVariables.Handle.ToInt32(),
				ePaneExIDs.Debug_Log => pnlStatuses.Handle.ToInt32(),
				ePaneExIDs.Review_List => errorListView1.Handle.ToInt32(),
				_ => e.item.Handle,
			};
		}

		/// <summary>
		/// The panes managed by DkPane2 sit inside pnlClient, around the items report, the script
		/// editor and the results panel.
		/// </summary>
		private void DkPane2_AttachPaneEvent(object sender, _DDockingPaneEvents_AttachPaneEvent e)
		{
			e.item.Handle = e.item.Id switch
			{
				ePaneExIDs.Collection => rptItems.Handle.ToInt32(),
				ePaneExIDs.Script_View => codeEditor1.Handle.ToInt32(),
				ePaneExIDs.Results => pnlResults.Handle.ToInt32(),
				_ => e.item.Handle,
			};
		}

		/// <summary>
		/// DkPane3 lives inside pnlTasks and arranges the options, input and expectation panes.
		/// </summary>
		private void DkPane3_AttachPaneEvent(object sender, _DDockingPaneEvents_AttachPaneEvent e)
		{
			e.item.Handle = e.item.Id switch
			{
				ePaneExIDs.Options => pnlSettings.Handle.ToInt32(),
				ePaneExIDs.Input => dgvInputs.Handle.ToInt32(),
				ePaneExIDs.Expectation => dgvExpected.Handle.ToInt32(),
				_ => e.item.Handle,
			};
		}

		private void frmRuleDebugger_FormClosing(object sender, FormClosingEventArgs e)
		{
			_Aborted = true;

			Hide();

			// The running test is cancelled only after _Aborted is set and the window is hidden.
			CancelTestWorker();

			// The layout of all three docking managers and of the form itself is saved before the
			// plugin is told to close this debugger.
			SettingsManager.SaveState(DkPane1);
			SettingsManager.SaveState(DkPane2);
			SettingsManager.SaveState(DkPane3);
			SettingsManager.SaveState(this);

			Plugin.CloseRuleDebugger(_Package.Id);
		}

		private void frmRuleDebugger_FormClosed(object sender, FormClosedEventArgs e)
		{
			Dispose();
		}

		private void CmdBar1_ResizeClient(object sender, _DCommandBarsEvents_ResizeClientEvent e)
		{
			// The event gives edge coordinates, so size is computed from them. For example, left
			// 10 and right 500 give a width of 490.
			pnlClient.SetBounds(e.left, e.top, e.right - e.left, e.bottom - e.top);
		}

		public frmRuleDebugger(RulePackage package)
		{
			InitializeComponent();

			_Package = package;
			// A system package starts with _Acquired false. Every other package starts with it
			// true.
			_Acquired = !package.IsSystem;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the
		/// code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRuleDebugger));
			this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
			this.errorListView1 = new ObteTo.Gdm.Controls.ErrorListView();
			this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
			this.pbStatus = new System.Windows.Forms.ProgressBar();
			this.pnlStatuses = new System.Windows.Forms.Panel();
			this.rptStatuses = new AxXtremeReportControl.AxReportControl();
			this.codeEditor1 = new CodeEditorExt();
			this.rptItems = new AxXtremeReportControl.AxReportControl();
			this.pnlResults = new System.Windows.Forms.Panel();
			this.cvDataChart = new CurveDataChart();
			this.dgvResults = new System.Windows.Forms.DataGridView();
			this.txtResults = new ObteTo.Gdm.Extensibility.TextEditor();
			this.pnlClient = new System.Windows.Forms.Panel();
			this.DkPane2 = new AxXtremeDockingPane.AxDockingPane();
			this.pnlVariables = new System.Windows.Forms.Panel();
			this.rptVariables = new AxXtremeReportControl.AxReportControl();
			this.pnlTasks = new System.Windows.Forms.Panel();
			this.dgvExpected = new System.Windows.Forms.DataGridView();
			this.dgvInputs = new System.Windows.Forms.DataGridView();
			this.pnlSettings = new System.Windows.Forms.Panel();
			this.pgSettings = new AxXtremePropertyGrid.AxPropertyGrid();
			this.DkPane3 = new AxXtremeDockingPane.AxDockingPane();
			this.pnlFolders = new ObteTo.Gdm.Controls.ThemedPanel();
			this.tvFolders = new System.Windows.Forms.TreeView();
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
			this.pnlStatuses.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rptStatuses)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rptItems)).BeginInit();
			this.pnlResults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
			this.pnlClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DkPane2)).BeginInit();
			this.pnlVariables.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rptVariables)).BeginInit();
			this.pnlTasks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvExpected)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvInputs)).BeginInit();
			this.pnlSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pgSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane3)).BeginInit();
			this.pnlFolders.SuspendLayout();
			this.SuspendLayout();
			// 
			// CmdBar1
			// 
			this.CmdBar1.Enabled = true;
			this.CmdBar1.Location = new System.Drawing.Point(12, 12);
			this.CmdBar1.Name = "CmdBar1";
			this.CmdBar1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
			this.CmdBar1.Size = new System.Drawing.Size(24, 24);
			this.CmdBar1.TabIndex = 0;
			this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
			this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
			this.CmdBar1.ResizeClient += new AxXtremeCommandBars._DCommandBarsEvents_ResizeClientEventHandler(this.CmdBar1_ResizeClient);
			// 
			// errorListView1
			// 
			this.errorListView1.EnableCategories = true;
			this.errorListView1.EnableFilters = true;
			this.errorListView1.Location = new System.Drawing.Point(12, 535);
			this.errorListView1.Name = "errorListView1";
			this.errorListView1.ShowClearAll = true;
			this.errorListView1.ShowCopy = true;
			this.errorListView1.ShowLineInfo = true;
			this.errorListView1.EnableFilters = true;
			this.errorListView1.Size = new System.Drawing.Size(947, 154);
			this.errorListView1.TabIndex = 3;
			this.errorListView1.ListChanged += new System.EventHandler(this.errorListView1_ListChanged);
			// 
			// DkPane1
			// 
			this.DkPane1.Enabled = true;
			this.DkPane1.Location = new System.Drawing.Point(46, 12);
			this.DkPane1.Name = "DkPane1";
			this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
			this.DkPane1.Size = new System.Drawing.Size(24, 24);
			this.DkPane1.TabIndex = 1;
			this.DkPane1.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane1_AttachPaneEvent);
			this.DkPane1.PanePopupMenu += new AxXtremeDockingPane._DDockingPaneEvents_PanePopupMenuEventHandler(this.DkPane1_PanePopupMenu);
			// 
			// pbStatus
			// 
			this.pbStatus.Location = new System.Drawing.Point(89, 12);
			this.pbStatus.Name = "pbStatus";
			this.pbStatus.Size = new System.Drawing.Size(100, 14);
			this.pbStatus.TabIndex = 2;
			this.pbStatus.Visible = false;
			// 
			// pnlStatuses
			// 
			this.pnlStatuses.BackColor = System.Drawing.SystemColors.Window;
			this.pnlStatuses.Controls.Add(this.rptStatuses);
			this.pnlStatuses.Location = new System.Drawing.Point(4, 260);
			this.pnlStatuses.Name = "pnlStatuses";
			this.pnlStatuses.Size = new System.Drawing.Size(220, 82);
			this.pnlStatuses.TabIndex = 12;
			// 
			// rptStatuses
			// 
			this.rptStatuses.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rptStatuses.Location = new System.Drawing.Point(0, 0);
			this.rptStatuses.Name = "rptStatuses";
			this.rptStatuses.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptStatuses.OcxState")));
			this.rptStatuses.Size = new System.Drawing.Size(220, 82);
			this.rptStatuses.TabIndex = 0;
			this.rptStatuses.TabStop = false;
			// 
			// codeEditor1
			// 
			this.codeEditor1.BackColor = System.Drawing.Color.White;
			this.codeEditor1.Changed = false;
			this.codeEditor1.Location = new System.Drawing.Point(33, 142);
			this.codeEditor1.Name = "codeEditor1";
			this.codeEditor1.OverwriteMode = false;
			this.codeEditor1.Size = new System.Drawing.Size(482, 113);
			this.codeEditor1.TabIndex = 1;
			this.codeEditor1.SelectionChanged += new System.EventHandler(this.codeEditor1_SelectionChanged);
			this.codeEditor1.TextChanged += new System.EventHandler(this.codeEditor1_TextChanged);
			this.codeEditor1.GotFocus += new System.EventHandler(this.codeEditor1_GotFocus);
			// 
			// rptItems
			// 
			this.rptItems.Location = new System.Drawing.Point(33, 3);
			this.rptItems.Name = "rptItems";
			this.rptItems.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptItems.OcxState")));
			this.rptItems.Size = new System.Drawing.Size(482, 133);
			this.rptItems.TabIndex = 0;
			this.rptItems.SelectionChanged += new System.EventHandler(this.rptItems_SelectionChanged);
			this.rptItems.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptItems_KeyDownEvent);
			this.rptItems.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptItems_KeyUpEvent);
			this.rptItems.ValueChanged += new AxXtremeReportControl._DReportControlEvents_ValueChangedEventHandler(this.rptItems_ValueChanged);
			this.rptItems.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rptItems_MouseDownEvent);
			this.rptItems.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptItems_MouseUpEvent);
			this.rptItems.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptItems_DrawItem);
			this.rptItems.RequestEdit += new AxXtremeReportControl._DReportControlEvents_RequestEditEventHandler(this.rptItems_RequestEdit);
			this.rptItems.ValueChanging += new AxXtremeReportControl._DReportControlEvents_ValueChangingEventHandler(this.rptItems_ValueChanging);
			this.rptItems.ItemButtonClick += new AxXtremeReportControl._DReportControlEvents_ItemButtonClickEventHandler(this.rptItems_ItemButtonClick);
			this.rptItems.SelectionChanging += new AxXtremeReportControl._DReportControlEvents_SelectionChangingEventHandler(this.rptItems_SelectionChanging);
			// 
			// pnlResults
			// 
			this.pnlResults.BackColor = System.Drawing.SystemColors.Window;
			this.pnlResults.Controls.Add(this.cvDataChart);
			this.pnlResults.Controls.Add(this.dgvResults);
			this.pnlResults.Controls.Add(this.txtResults);
			this.pnlResults.Location = new System.Drawing.Point(33, 261);
			this.pnlResults.Name = "pnlResults";
			this.pnlResults.Size = new System.Drawing.Size(482, 223);
			this.pnlResults.TabIndex = 19;
			this.pnlResults.Visible = false;
			// 
			// cvDataChart
			// 
			this.cvDataChart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cvDataChart.Location = new System.Drawing.Point(0, 0);
			this.cvDataChart.Name = "cvDataChart";
			this.cvDataChart.Options = ((ObteTo.Gdm.Extensibility.DataChartOption)(17924));
			this.cvDataChart.PreviewMode = true;
			this.cvDataChart.ReadOnly = true;
			this.cvDataChart.ReportMode = true;
			this.cvDataChart.Size = new System.Drawing.Size(482, 223);
			this.cvDataChart.TabIndex = 25;
			this.cvDataChart.Visible = false;
			// 
			// dgvResults
			// 
			this.dgvResults.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgvResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvResults.Location = new System.Drawing.Point(0, 0);
			this.dgvResults.Name = "dgvResults";
			this.dgvResults.ReadOnly = true;
			this.dgvResults.Size = new System.Drawing.Size(482, 223);
			this.dgvResults.TabIndex = 24;
			this.dgvResults.TabStop = false;
			this.dgvResults.Visible = false;
			// 
			// txtResults
			// 
			this.txtResults.BackColor = System.Drawing.Color.White;
			this.txtResults.Changed = false;
			this.txtResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtResults.Location = new System.Drawing.Point(0, 0);
			this.txtResults.Name = "txtResults";
			this.txtResults.OverwriteMode = false;
			this.txtResults.ReadOnly = true;
			this.txtResults.Size = new System.Drawing.Size(482, 223);
			this.txtResults.TabIndex = 0;
			this.txtResults.TabStop = false;
			this.txtResults.Visible = false;
			// 
			// pnlClient
			// 
			this.pnlClient.BackColor = System.Drawing.SystemColors.Control;
			this.pnlClient.Controls.Add(this.rptItems);
			this.pnlClient.Controls.Add(this.DkPane2);
			this.pnlClient.Controls.Add(this.pnlResults);
			this.pnlClient.Controls.Add(this.codeEditor1);
			this.pnlClient.Location = new System.Drawing.Point(248, 42);
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Size = new System.Drawing.Size(532, 487);
			this.pnlClient.TabIndex = 4;
			// 
			// DkPane2
			// 
			this.DkPane2.Enabled = true;
			this.DkPane2.Location = new System.Drawing.Point(3, 3);
			this.DkPane2.Name = "DkPane2";
			this.DkPane2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane2.OcxState")));
			this.DkPane2.Size = new System.Drawing.Size(24, 24);
			this.DkPane2.TabIndex = 0;
			this.DkPane2.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane2_AttachPaneEvent);
			// 
			// pnlVariables
			// 
			this.pnlVariables.Controls.Add(this.rptVariables);
			this.pnlVariables.Location = new System.Drawing.Point(786, 42);
			this.pnlVariables.Name = "pnlVariables";
			this.pnlVariables.Size = new System.Drawing.Size(173, 487);
			this.pnlVariables.TabIndex = 23;
			// 
			// rptVariables
			// 
			this.rptVariables.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rptVariables.Location = new System.Drawing.Point(0, 0);
			this.rptVariables.Name = "rptVariables";
			this.rptVariables.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptVariables.OcxState")));
			this.rptVariables.Size = new System.Drawing.Size(173, 487);
			this.rptVariables.TabIndex = 0;
			this.rptVariables.SelectionChanged += new System.EventHandler(this.rptVariables_SelectionChanged);
			// 
			// pnlTasks
			// 
			this.pnlTasks.Controls.Add(this.dgvExpected);
			this.pnlTasks.Controls.Add(this.dgvInputs);
			this.pnlTasks.Controls.Add(this.pnlSettings);
			this.pnlTasks.Controls.Add(this.DkPane3);
			this.pnlTasks.Controls.Add(this.pnlStatuses);
			this.pnlTasks.Location = new System.Drawing.Point(12, 184);
			this.pnlTasks.Name = "pnlTasks";
			this.pnlTasks.Size = new System.Drawing.Size(230, 345);
			this.pnlTasks.TabIndex = 3;
			// 
			// dgvExpected
			// 
			this.dgvExpected.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgvExpected.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvExpected.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvExpected.Location = new System.Drawing.Point(4, 208);
			this.dgvExpected.Name = "dgvExpected";
			this.dgvExpected.Size = new System.Drawing.Size(219, 46);
			this.dgvExpected.TabIndex = 14;
			this.dgvExpected.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dgvInputs_CellParsing);
			this.dgvExpected.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInputs_CellValueChanged);
			this.dgvExpected.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvInputs_UserDeletedRow);
			// 
			// dgvInputs
			// 
			this.dgvInputs.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgvInputs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvInputs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvInputs.Location = new System.Drawing.Point(5, 155);
			this.dgvInputs.Name = "dgvInputs";
			this.dgvInputs.Size = new System.Drawing.Size(219, 47);
			this.dgvInputs.TabIndex = 0;
			this.dgvInputs.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dgvInputs_CellParsing);
			this.dgvInputs.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInputs_CellValueChanged);
			this.dgvInputs.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvInputs_UserDeletedRow);
			this.dgvInputs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvInputs_MouseUp);
			// 
			// pnlSettings
			// 
			this.pnlSettings.Controls.Add(this.pgSettings);
			this.pnlSettings.Location = new System.Drawing.Point(5, 33);
			this.pnlSettings.Name = "pnlSettings";
			this.pnlSettings.Size = new System.Drawing.Size(219, 116);
			this.pnlSettings.TabIndex = 13;
			// 
			// pgSettings
			// 
			this.pgSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgSettings.Location = new System.Drawing.Point(0, 0);
			this.pgSettings.Name = "pgSettings";
			this.pgSettings.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pgSettings.OcxState")));
			this.pgSettings.Size = new System.Drawing.Size(219, 116);
			this.pgSettings.TabIndex = 0;
			this.pgSettings.ValueChanged += new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEventHandler(this.pgSettings_ValueChanged);
			this.pgSettings.InplaceButtonDown += new AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEventHandler(this.pgSettings_InplaceButtonDown);
			this.pgSettings.AfterEdit += new AxXtremePropertyGrid._DPropertyGridEvents_AfterEditEventHandler(this.pgSettings_AfterEdit);
			// 
			// DkPane3
			// 
			this.DkPane3.Enabled = true;
			this.DkPane3.Location = new System.Drawing.Point(4, 3);
			this.DkPane3.Name = "DkPane3";
			this.DkPane3.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane3.OcxState")));
			this.DkPane3.Size = new System.Drawing.Size(24, 24);
			this.DkPane3.TabIndex = 0;
			this.DkPane3.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane3_AttachPaneEvent);
			// 
			// pnlFolders
			// 
			this.pnlFolders.Controls.Add(this.tvFolders);
			this.pnlFolders.Location = new System.Drawing.Point(12, 42);
			this.pnlFolders.Name = "pnlFolders";
			this.pnlFolders.Padding = new System.Windows.Forms.Padding(1);
			this.pnlFolders.Size = new System.Drawing.Size(230, 136);
			this.pnlFolders.TabIndex = 25;
			// 
			// tvFolders
			// 
			this.tvFolders.AllowDrop = true;
			this.tvFolders.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tvFolders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvFolders.HideSelection = false;
			this.tvFolders.Indent = 16;
			this.tvFolders.Location = new System.Drawing.Point(1, 1);
			this.tvFolders.Name = "tvFolders";
			this.tvFolders.ShowLines = false;
			this.tvFolders.ShowNodeToolTips = true;
			this.tvFolders.Size = new System.Drawing.Size(228, 134);
			this.tvFolders.TabIndex = 0;
			this.tvFolders.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvFolders_BeforeExpand);
			this.tvFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFolders_AfterSelect);
			this.tvFolders.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvFolders_MouseUp);
			// 
			// frmRuleDebugger
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(971, 701);
			this.Controls.Add(this.CmdBar1);
			this.Controls.Add(this.pnlFolders);
			this.Controls.Add(this.pnlTasks);
			this.Controls.Add(this.pnlVariables);
			this.Controls.Add(this.pnlClient);
			this.Controls.Add(this.pbStatus);
			this.Controls.Add(this.errorListView1);
			this.Controls.Add(this.DkPane1);
			this.Name = "frmRuleDebugger";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rule Package Debugger";
			this.IdeStatusPaneDoubleClick += new ObteTo.Gdm.Extensibility.IdeStatusPaneEventHandler(this.frmRuleDesigner_IdeStatusPaneDoubleClick);
			this.IdeSettingsChanged += new ObteTo.Gdm.Settings.OnSettingPageEventHandler(this.frmRuleDebugger_IdeSettingsChanged);
			this.IdeOverwriteModeChanged += new System.EventHandler(this.frmRuleDesigner_IdeOverwriteModeChanged);
			this.Activated += new System.EventHandler(this.frmRuleDebugger_Activated);
			this.Deactivate += new System.EventHandler(this.frmRuleDebugger_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRuleDebugger_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRuleDebugger_FormClosed);
			this.Load += new System.EventHandler(this.frmRuleDebugger_Load);
			this.Shown += new System.EventHandler(this.frmRuleDebugger_Shown);
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
			this.pnlStatuses.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rptStatuses)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rptItems)).EndInit();
			this.pnlResults.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
			this.pnlClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DkPane2)).EndInit();
			this.pnlVariables.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rptVariables)).EndInit();
			this.pnlTasks.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvExpected)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvInputs)).EndInit();
			this.pnlSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pgSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane3)).EndInit();
			this.pnlFolders.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
