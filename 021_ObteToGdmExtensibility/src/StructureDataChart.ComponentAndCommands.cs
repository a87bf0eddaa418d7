/*
 * Builds the control's layout and carries out its menu commands. A chart panel holds the TeeChart,
 * and a grid panel, hidden at start, stacks five band lists above a virtual-mode DataGridView.
 * Commands work on shared state: _StructuredSeries, the ColumnInfo entries in _ColumnList,
 * _ViewIndexes and the last hit (_HitOrigin with its grid or chart hit info). Any method that
 * saves or reverts edits then recomputes Changed through HasChanged. The Toggle methods read the
 * matching property and then add or remove chart tools, subscriptions or visibility.
 */
using System;
using System.Linq;
using System.Xml.XPath;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinACL = Ixbetia.WinACL;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Functions;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Editors;
using XCB = XtremeCommandBars;
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.WebSockets;
using ObteTo.Gdm.Controls;
using GdmExtensions = ObteTo.Gdm.GdmExtensions;

namespace ObteTo.Gdm.Extensibility
{
	public partial class StructureDataChart: UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
    {
        /// <summary>
        /// Suspend/Resume and BeginInit/EndInit batch the property changes into one layout pass.
        /// The band lists sit at y = 3, 21, 39, 57 and 75, in 18-pixel steps, above the grid at y =
        /// 96. The blChunks, blParts and blStatuses lists reuse the blBlocks handlers, and pnlChart
        /// reuses the pnlGrid drag handlers. Both Zoomed and UndoneZoom go to DataChart_Zoomed.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StructureDataChart));
			this.blActions = new ObteTo.Gdm.Controls.BandList();
			this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
			this.blStatuses = new ObteTo.Gdm.Controls.BandList();
			this.pnlChart = new ObteTo.Gdm.Controls.ThemedPanel();
			this.DataChart = new Steema.TeeChart.TChart();
			this.blParts = new ObteTo.Gdm.Controls.BandList();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.blChunks = new ObteTo.Gdm.Controls.BandList();
			this.blBlocks = new ObteTo.Gdm.Controls.BandList();
			this.DataGrid = new System.Windows.Forms.DataGridView();
			this.pnlBase = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
			this.pnlChart.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
			this.pnlBase.SuspendLayout();
			this.SuspendLayout();
			// 
			// blActions
			// 
			this.blActions.AutoFill = true;
			this.blActions.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.blActions.EndColor = System.Drawing.SystemColors.ControlLight;
			this.blActions.HighlightColor = System.Drawing.Color.GreenYellow;
			this.blActions.Location = new System.Drawing.Point(3, 75);
			this.blActions.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.blActions.Name = "blActions";
			this.blActions.NoItemsText = null;
			this.blActions.SelectedColor = System.Drawing.Color.GreenYellow;
			this.blActions.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.blActions.Size = new System.Drawing.Size(456, 15);
			this.blActions.SpecialColor = System.Drawing.Color.LightSkyBlue;
			this.blActions.StartColor = System.Drawing.SystemColors.ControlLightLight;
			this.blActions.TabIndex = 4;
			this.blActions.BandRightClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blActions_BandRightClick);
			this.blActions.BandClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blActions_BandClick);
			this.blActions.MouseUp += new System.Windows.Forms.MouseEventHandler(this.blActions_MouseUp);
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
			// blStatuses
			// 
			this.blStatuses.AutoFill = true;
			this.blStatuses.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.blStatuses.EndColor = System.Drawing.SystemColors.ControlLight;
			this.blStatuses.HighlightColor = System.Drawing.Color.GreenYellow;
			this.blStatuses.Location = new System.Drawing.Point(3, 57);
			this.blStatuses.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.blStatuses.Name = "blStatuses";
			this.blStatuses.NoItemsText = null;
			this.blStatuses.SelectedColor = System.Drawing.Color.GreenYellow;
			this.blStatuses.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.blStatuses.Size = new System.Drawing.Size(456, 15);
			this.blStatuses.SpecialColor = System.Drawing.Color.LightSkyBlue;
			this.blStatuses.StartColor = System.Drawing.SystemColors.ControlLightLight;
			this.blStatuses.TabIndex = 3;
			this.blStatuses.BandRightClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blBlocks_BandRightClick);
			this.blStatuses.BandClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blBlocks_BandClick);
			// 
			// pnlChart
			// 
			this.pnlChart.AllowDrop = true;
			this.pnlChart.Controls.Add(this.DataChart);
			this.pnlChart.Location = new System.Drawing.Point(34, 5);
			this.pnlChart.Name = "pnlChart";
			this.pnlChart.Padding = new System.Windows.Forms.Padding(1);
			this.pnlChart.Size = new System.Drawing.Size(463, 124);
			this.pnlChart.TabIndex = 2;
			this.pnlChart.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlGrid_DragDrop);
			this.pnlChart.DragOver += new System.Windows.Forms.DragEventHandler(this.pnlGrid_DragOver);
			this.pnlChart.Resize += new System.EventHandler(this.pnlChart_Resize);
			// 
			// DataChart
			// 
			this.DataChart.Name = "DataChart";
			this.DataChart.Location = new System.Drawing.Point(3, 3);
			this.DataChart.Size = new System.Drawing.Size(456, 118);
			this.DataChart.TabIndex = 0;
			this.DataChart.Zoomed += new System.EventHandler(this.DataChart_Zoomed);
			this.DataChart.UndoneZoom += new System.EventHandler(this.DataChart_Zoomed);
			this.DataChart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataChart_KeyDown);
			this.DataChart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataChart_KeyUp);
			this.DataChart.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DataChart_MouseDoubleClick);
			this.DataChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataChart_MouseDown);
			this.DataChart.MouseLeave += new System.EventHandler(this.DataChart_MouseLeave);
			this.DataChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DataChart_MouseMove);
			this.DataChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DataChart_MouseUp);
			this.DataChart.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.DataChart_MouseWheel);
			// 
			// blParts
			// 
			this.blParts.AutoFill = true;
			this.blParts.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.blParts.EndColor = System.Drawing.SystemColors.ControlLight;
			this.blParts.HighlightColor = System.Drawing.Color.GreenYellow;
			this.blParts.Location = new System.Drawing.Point(3, 39);
			this.blParts.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.blParts.Name = "blParts";
			this.blParts.NoItemsText = null;
			this.blParts.SelectedColor = System.Drawing.Color.GreenYellow;
			this.blParts.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.blParts.Size = new System.Drawing.Size(456, 15);
			this.blParts.SpecialColor = System.Drawing.Color.LightSkyBlue;
			this.blParts.StartColor = System.Drawing.SystemColors.ControlLightLight;
			this.blParts.TabIndex = 2;
			this.blParts.BandRightClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blBlocks_BandRightClick);
			this.blParts.BandClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blBlocks_BandClick);
			// 
			// pnlGrid
			// 
			this.pnlGrid.AllowDrop = true;
			this.pnlGrid.Controls.Add(this.blActions);
			this.pnlGrid.Controls.Add(this.blStatuses);
			this.pnlGrid.Controls.Add(this.blParts);
			this.pnlGrid.Controls.Add(this.blChunks);
			this.pnlGrid.Controls.Add(this.blBlocks);
			this.pnlGrid.Controls.Add(this.DataGrid);
			this.pnlGrid.Location = new System.Drawing.Point(34, 132);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Size = new System.Drawing.Size(463, 264);
			this.pnlGrid.TabIndex = 3;
			this.pnlGrid.Visible = false;
			this.pnlGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlGrid_DragDrop);
			this.pnlGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.pnlGrid_DragOver);
			this.pnlGrid.Resize += new System.EventHandler(this.pnlGrid_Resize);
			// 
			// blChunks
			// 
			this.blChunks.AutoFill = true;
			this.blChunks.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.blChunks.EndColor = System.Drawing.SystemColors.ControlLight;
			this.blChunks.HighlightColor = System.Drawing.Color.GreenYellow;
			this.blChunks.Location = new System.Drawing.Point(3, 21);
			this.blChunks.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.blChunks.Name = "blChunks";
			this.blChunks.NoItemsText = null;
			this.blChunks.SelectedColor = System.Drawing.Color.GreenYellow;
			this.blChunks.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.blChunks.Size = new System.Drawing.Size(456, 15);
			this.blChunks.SpecialColor = System.Drawing.Color.LightSkyBlue;
			this.blChunks.StartColor = System.Drawing.SystemColors.ControlLightLight;
			this.blChunks.TabIndex = 1;
			this.blChunks.BandRightClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blBlocks_BandRightClick);
			this.blChunks.BandClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blBlocks_BandClick);
			// 
			// blBlocks
			// 
			this.blBlocks.AutoFill = true;
			this.blBlocks.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.blBlocks.EndColor = System.Drawing.SystemColors.ControlLight;
			this.blBlocks.HighlightColor = System.Drawing.Color.GreenYellow;
			this.blBlocks.Location = new System.Drawing.Point(3, 3);
			this.blBlocks.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.blBlocks.Name = "blBlocks";
			this.blBlocks.NoItemsText = null;
			this.blBlocks.SelectedColor = System.Drawing.Color.GreenYellow;
			this.blBlocks.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.blBlocks.Size = new System.Drawing.Size(456, 15);
			this.blBlocks.SpecialColor = System.Drawing.Color.LightSkyBlue;
			this.blBlocks.StartColor = System.Drawing.SystemColors.ControlLightLight;
			this.blBlocks.TabIndex = 0;
			this.blBlocks.BandRightClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blBlocks_BandRightClick);
			this.blBlocks.BandClick += new ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blBlocks_BandClick);
			// 
			// DataGrid
			// 
			this.DataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
			this.DataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.DataGrid.Location = new System.Drawing.Point(3, 96);
			this.DataGrid.Name = "DataGrid";
			this.DataGrid.Size = new System.Drawing.Size(456, 165);
			this.DataGrid.TabIndex = 5;
			this.DataGrid.VirtualMode = true;
			this.DataGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGrid_CellBeginEdit);
			this.DataGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGrid_CellFormatting);
			this.DataGrid.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_CellMouseEnter);
			this.DataGrid.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_CellMouseLeave);
			this.DataGrid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DataGrid_CellPainting);
			this.DataGrid.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.DataGrid_CellParsing);
			this.DataGrid.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.DataGrid_CellValueNeeded);
			this.DataGrid.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.DataGrid_CellValuePushed);
			this.DataGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGrid_ColumnHeaderMouseClick);
			this.DataGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGrid_DataError);
			this.DataGrid.Scroll += new System.Windows.Forms.ScrollEventHandler(this.DataGrid_Scroll);
			this.DataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGrid_KeyDown);
			this.DataGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataGrid_KeyUp);
			this.DataGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DataGrid_MouseUp);
			// 
			// pnlBase
			// 
			this.pnlBase.Controls.Add(this.DkPane1);
			this.pnlBase.Location = new System.Drawing.Point(1, 1);
			this.pnlBase.Name = "pnlBase";
			this.pnlBase.Size = new System.Drawing.Size(30, 30);
			this.pnlBase.TabIndex = 1;
			// 
			// StructureDataChart
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlChart);
			this.Controls.Add(this.pnlGrid);
			this.Controls.Add(this.pnlBase);
			this.Name = "StructureDataChart";
			this.Size = new System.Drawing.Size(500, 400);
			this.Load += new System.EventHandler(this.StructureDataChart_Load);
			this.Resize += new System.EventHandler(this.StructureDataChart_Resize);
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
			this.pnlChart.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
			this.pnlBase.ResumeLayout(false);
			this.ResumeLayout(false);

        }

		protected override void Dispose(bool disposing)
		{
			// base.Dispose sits in finally, so it still runs if disposing the components throws.
			try
			{
				if (disposing && components != null) {
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void ShowColumns()
		{
			// Anything other than OK from the column dialog leaves the structure as it is.
			if (Tools.ShowStructureColumns(_StructuredSeries) != DialogResult.OK)
				return;

			// RangeChanged is raised only when the reload with the model and range chosen in the
			// dialog succeeds.
			if (LoadStructure(Tools.SelModelUri, Tools.SelRange))
				RaiseRangeChanged(this, EventArgs.Empty);
		}

		private void ShowProperties()
		{
			if (_StructuredSeries == null)
				return;

			Tools.ShowProperties(_StructuredSeries.Properties);
		}

		private void Export()
		{
			// The export task is built from the current series in Excel format, without a null
			// check on _StructuredSeries.
			Transforms.ShowExportToFile(new ObteTo.Gdm.Transforms.ReportTask(_StructuredSeries, ObteTo.Gdm.Transforms.ReportFormat.Excel), FileSaveOption.None);
		}

		private bool Save()
		{
			var cb = new DataChartsExt.SaveDialogCallback(IdeApp);
			string reasonId = null;

			// A save reason is asked for only when the series itself changed; otherwise reasonId
			// stays null. A False answer cancels the whole save.
			if (_StructuredSeries.Changed) {
				if (cb.ShowSaveReason(_StructuredSeries.ModelUri, ref reasonId, false, this) == Base.TriState.False)
					return false;
			}

			if (!cb.SaveData(_StructuredSeries, reasonId, MenuCmdFlag.Save))
				return false;

			// Column values and statuses are committed only after SaveData succeeds, all under the
			// same reasonId.
			foreach (ColumnInfo c in _ColumnList) {
				c.CommitValues(reasonId);
				c.CommitStatuses(reasonId);
			}

			Changed = HasChanged();
			return true;
		}

		private void RefreshData()
		{
			// if in report mode or busy doing something then do not allow refresh to continue.
			// some refresh functionality are disabled while in report mode.  If refresh is
			// allowed to continue in report mode, odd behaviour can be experienced...
			if (ReportMode || _IsBusy)
				return;

			// offer to save work first and quit if saving fails
			if (Changed && WinACL.TaskDialog.Show(ResModule.LoadResString(213, new object[] { _SelUri.Uri }), WinACL.TaskDialogIcon.Information, WinACL.TaskDialogButton.Yes | WinACL.TaskDialogButton.No) == WinACL.TaskDialogButton.Yes) {
				// Answering Yes and then failing to save aborts the refresh. Answering No lets
				// ClearAll drop the unsaved edits.
				if (!Save())
					return;
			}

			// The busy flag makes a second refresh return early while this one runs, and finally
			// clears it even if reloading throws.
			_IsBusy = true;
			try {
				WaitCursor.Show();

				// make a clone of the cur uri, then clear out the control and reload
				var CurUri = _SelUri.Clone();
				ClearAll();
				AddModel(CurUri);
			}
			finally {
				_IsBusy = false;
			}
		}

		private void Revert()
		{
			// In the grid, a header click (RowIndex -1) reverts the whole column, and otherwise
			// each selected cell is reverted. With no valid column hit, everything is reverted
			// after confirmation.
			if (_HitOrigin == DataChartViewMode.Grid) {
				if (_GridHitInfo != null && _GridHitInfo.ColumnIndex > -1) {
					if (_GridHitInfo.RowIndex == -1) {
						// clicked directly on header cells
						ColumnInfo c = GetDataColumn(_GridHitInfo.ColumnIndex);
						if (c != null) {
							if (c.ValuesChanged)
								c.RevertAllValues(_ViewIndexes);
							if (c.StatusesChanged)
								c.RevertAllStatuses();
						}
					} else {
						// or selected cell(s) within the grid
						foreach (DataGridViewCell gridCell in DataGrid.SelectedCells) {
							ColumnInfo c = GetDataColumn(gridCell.ColumnIndex);
							if (c != null) {
								if (c.ValuesChanged)
									c.RevertValue(_ViewIndexes[gridCell.RowIndex + _ZoomOffset], gridCell.RowIndex, _ZoomOffset);
								if (c.StatusesChanged)
									c.RevertStatus(_ViewIndexes[gridCell.RowIndex + _ZoomOffset], gridCell.RowIndex);
							}
						}
					}
					Changed = HasChanged();
				} else
					RevertAll();
				return;
			}

			// In chart mode, a click on a series line reverts that column only, and any other
			// click reverts everything. Hit origins other than Grid and Both do nothing.
			if (_HitOrigin == DataChartViewMode.Both) {
				if (_ChartHitInfo.ASeries != null) {
					// chart line click, revert data in selected column line
					ColumnInfo c = GetDataColumn(_ChartHitInfo.ASeries);
					if (c == null)
						return;

					if (c.ValuesChanged)
						c.RevertAllValues(_ViewIndexes);
					if (c.StatusesChanged)
						c.RevertAllStatuses();
					Changed = HasChanged();
				} else
					RevertAll();
			}
		}

		private void RevertAll()
		{
			if (!Changed)
				return;

			// Nothing is reverted unless the user confirms with Yes.
			if (WinACL.TaskDialog.Show(ResModule.LoadResString(208), WinACL.TaskDialogIcon.Information, WinACL.TaskDialogButton.Yes | WinACL.TaskDialogButton.No) != WinACL.TaskDialogButton.Yes)
				return;

			// Unlike SetChartType(), this loop starts at index 0, so every column is reverted.
			for (int i = 0; i < _ColumnList.Count; i++) {
				var c = (ColumnInfo)_ColumnList[i];
				if (c.ValuesChanged)
					c.RevertAllValues(_ViewIndexes);
				if (c.StatusesChanged)
					c.RevertAllStatuses();
			}

			Changed = HasChanged();
		}

		private void PasteUris()
		{
			// Only model or alias URIs are accepted from the clipboard.
			if (ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri))
				AddModels(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));
		}

		private void CopyUris()
		{
			if (_SelUri != null)
				ClipboardManager.SetUri(_SelUri.GetUri());
		}

		private void ToggleLiveUpdates()
		{
			// The same uri string is used to subscribe and to unsubscribe, so both calls address
			// the same topic.
			if (!SupportsLiveUpdates)
				return;

			// all versions supporting live updates also support sending live updates (2020.1)
			string uri = "notificationevent://gdm/normeza/" + (((ServiceActions)API).VersionInfo.IsGreaterThanEqualTo("5.11") ? "live" : "correct") + "/*";

			// The uri ends in "live" when the service version is 5.11 or higher and in "correct"
			// otherwise; the LiveUpdates flag chooses between subscribing and unsubscribing.
			if (LiveUpdates)
				Subscribe(uri);
			else
				Unsubscribe(uri);
		}

		private void ResynchronizeStatuses()
		{
			// The chart is redrawn only when statuses are shown and _Statuses.TrueForAll() returns
			// false.
			if (!_Statuses.ShowStatuses || _Statuses.TrueForAll())
				return;

			DrawDataChart();
			return;
		}

		private void ToggleStatuses()
		{
			bool show = ShowStatuses;
			_Statuses.ShowStatuses = show;
			// blStatuses takes a row in the grid panel, so the layout is recalculated after its
			// visibility changes and before the statuses are recomputed.
			blStatuses.Visible = show;
			RecalcLayout();
			RecalcStatuses();
			DataGrid.Refresh();
		}

		private void SetColumnColor(int cmdId, int color)
		{
			ColumnInfo c = GetHitColumn();
			if (c == null)
				return;

			// Any cmdId other than 1416 and 34999 is ignored.
			if (cmdId == 1416) {
				// custom color was selected from popup, show colors dialog as normal
				if (((WinACL.Dialogs)Dialogs).ShowSelectColor() == DialogResult.OK)
					c.Color = ((WinACL.Dialogs)Dialogs).Color;
				return;
			}
			if (cmdId == 34999) {
				// a standard color of 1 of the selected points
				c.Color = ColorTranslator.FromWin32(color);
			}
		}

		private void SetChartType(ChartType type)
		{
			// Only a click on an actual series in chart mode changes one column. Otherwise the
			// type is stored and applied to every column from index 1 on.
			if (_HitOrigin == DataChartViewMode.Both && _ChartHitInfo.Part == ChartClickedPartStyle.Series && _ChartHitInfo.ASeries != null) {
				// setting chart type on a single column so...
				GetDataColumn(_ChartHitInfo.ASeries)?.SetChartType(type, _Options);
				DataChart.Invalidate();
			} else {
				// setting chart type on all columns
				_ChartType = type;
				SetChartType();
			}

			// The hit state is cleared so that a later command does not act on this click.
			_ChartHitPoint = Point.Empty;
			_ChartHitInfo = new ChartClickedPart();
		}

		private void SetChartType()
		{
			// The loop starts at 1, so the column at index 0 keeps its chart type.
			for (int i = 1; i < _ColumnList.Count; i++) {
				var c = (ColumnInfo)_ColumnList[i];
				c.SetChartType(_ChartType, _Options);
			}

			DataChart.Invalidate();
		}

		private void SetChartTheme()
		{
			DataCharts.SetChartTheme(DataChart, _ChartTheme);
			// The palette is taken from the new theme, and the grid is refreshed to repaint with
			// the new colors.
			_ChartPalette = DataCharts.GetPalette(_ChartTheme);
			DataGrid.Refresh();
		}

		private void SetChartPalette()
		{
			DataCharts.SetChartPalette(DataChart, _ChartPalette);
			DataGrid.Refresh();
		}

		private void ToggleLabels()
		{
			bool show = ShowLabels;
			foreach (Series s in _SeriesList)
				s.Marks.Visible = show;
		}

		private void ToggleLegends()
		{
			DataChart.Legend.Visible = ShowLegends;
		}

		private void ToggleRotate()
		{
			if (AllowRotate && _RotateTool == null) {
				// The Rotate option flag and the tool are added together, and only when no tool
				// exists yet.
				_Options |= DataChartOption.Rotate;
				_RotateTool = new Rotate();
				DataChart.Tools.Add(_RotateTool);
				return;
			}

			if (!AllowRotate && _RotateTool != null) {
				DataChart.Tools.Remove(_RotateTool);
				_RotateTool.Dispose();
				_RotateTool = null;
				// Removing rotation clears the zoom history, undoes the zoom and resets the
				// rotation angle to 345.
				DataChart.Zoom.HistorySteps.Clear();
				DataChart.Zoom.Undo();
				DataChart.Aspect.Rotation = 345;
			}
		}

		private void ToggleDragPoint()
		{
			if (AllowDragPoint && _DragPointTool == null) {
				// The tool starts inactive, and DragPointStyles.X limits dragging to the x
				// direction.
				_DragPointTool = new DragPoint { Active = false, Cursor = Cursors.HSplit, Style = DragPointStyles.X };
				_DragPointTool.Drag += DragPointTool_DragPoint;
				DataChart.Tools.Add(_DragPointTool);
				return;
			}

			if (!AllowDragPoint && _DragPointTool != null) {
				// The Drag handler is detached before the tool is disposed.
				_DragPointTool.Drag -= DragPointTool_DragPoint;
				DataChart.Tools.Remove(_DragPointTool);
				_DragPointTool.Dispose();
				_DragPointTool = null;
			}
		}

		private void ToggleView3D()
		{
			// Turning 3D off also turns rotation off.
			if (!View3D)
				AllowRotate = false;

			DataChart.Aspect.View3D = View3D;
		}

		private void blActions_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) {
				// A right click outside any band acts like a right click on the first band. That
				// band maps to index -1, so no action is selected.
				blActions_BandRightClick(this, new BandList.BandEventArgs(blActions[0], Keys.None));
			}
		}

		private void blActions_BandRightClick(object sender, BandList.BandEventArgs e)
		{
			if (!Initialized)
				return;

			// Bands are offset by one from _Actions: band 3 maps to _Actions[2].
			int index = blActions.IndexOfKey(e.Band.Key) - 1;
			ActionInstance ai = index > -1 ? _Actions[index] : null;

			XCB.CommandBar m = ((ObteTo.Gdm.Dialogs.CommonDialogs)Dialogs).CmdPopup;
			m.Clear();
			m.AddEx(XCB.XTPControlType.xtpControlButton, CmdIds.ConfigureAction, "&Configure Action...").Enabled = ai != null ? ai.Configurable : false;
			m.AddEx(XCB.XTPControlType.xtpControlButton, CmdIds.NewAction, "&New Action...", CommandBarControlOption.BeginGroup).Enabled = ActionScripts.HasAccess;
			m.AddEx(XCB.XTPControlType.xtpControlButton, CmdIds.EditAction, "&Edit Action...").Enabled = (index > -1);
			m.AddEx(XCB.XTPControlType.xtpControlButton, CmdIds.DeleteAction, "&Delete Action").Enabled = (index > -1);
			m.AddEx(XCB.XTPControlType.xtpControlButton, CmdIds.RefreshActions, "&Refresh Actions", CommandBarControlOption.BeginGroup).Enabled = !GroupPolicies.DisableActionScripts;
			// ShowPopup returns the id of the chosen command. Configure can be chosen only when ai
			// is configurable, so index is valid there.
			switch (m.ShowPopup((XCB.XTPTrackPopupFlags)256)) {
				case CmdIds.NewAction:
					ActionScripts.CreateAction(ParentForm);
					break;
				case CmdIds.ConfigureAction:
					PerformConfigure(_Actions[index]);
					break;
				case CmdIds.EditAction:
					ActionScripts.EditAction(e.Band.Text, ParentForm);
					break;
				case CmdIds.DeleteAction:
					ActionScripts.DeleteAction(e.Band.Text);
					break;
				case CmdIds.RefreshActions:
					ActionScripts.RebuildActions();
					break;
			}
		}

		private void blActions_BandClick(object sender, BandList.BandEventArgs e)
		{
			if (!Initialized)
				return;

			// The command-link band with key "608" creates a new action instead of running one.
			if (e.Band.CommandLink && e.Band.Key.Equals("608")) {
				ActionScripts.CreateAction(ParentForm);
				return;
			}

			int index = blActions.IndexOfKey(e.Band.Key) - 1;
			ActionInstance ai = _Actions[index];
			// Actions that cannot run are ignored. A clickable action runs at once, and a
			// toggleable one copies the band's selection and redraws the chart.
			if (!ai.Executable)
				return;

			if (ai.Clickable) {
				PerformClickAction(ai);
			} else if (ai.Toggleable) {
				ai.Selected = e.Band.Selected;
				DrawDataChart();
			}
		}
	}
}
