/*
 * Lays out a chart-over-grid user control and runs the commands that act either on the column
 * under the mouse (GetHitColumn) or on all data columns. Every loop over _ColumnList starts at
 * index 1, so the entry at index 0 is never saved, exported or corrected. Commands open a dialog
 * from Tools, Dialogs or SaveDialogCallback, then change shared state: _Range, _ColumnList,
 * _SeriesList and the Changed flag, which HasChanged recomputes after saves and removals.
 * ReportMode turns range selection, refresh and reload into no-ops, and _IsBusy blocks a second
 * refresh while one is running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Transforms;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Represents a data chart + grid extension.
    /// </summary>
    public partial class VectorDataChart : UserControl, IDataChartExt
    {
        /// <summary>
        /// Creates the docking pane, the chart panel and the grid panel, which starts hidden and
        /// holds five band lists stacked above the grid, and wires their events. Each BeginInit and
        /// SuspendLayout call is ended only after every property is set. Both panels share one pair
        /// of drag handlers, Zoomed and UndoneZoom share one handler, and blChunks, blParts and
        /// blStatuses reuse the blBlocks band handlers, while blActions has its own.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VectorDataChart));
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.pnlChart = new ObteTo.Gdm.Controls.ThemedPanel();
            this.DataChart = new Steema.TeeChart.TChart();
            this.blChunks = new ObteTo.Gdm.Controls.BandList();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.blActions = new ObteTo.Gdm.Controls.BandList();
            this.blStatuses = new ObteTo.Gdm.Controls.BandList();
            this.blParts = new ObteTo.Gdm.Controls.BandList();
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
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(3, 3);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 0;
            // 
            // pnlChart
            // 
            this.pnlChart.AllowDrop = true;
            this.pnlChart.Controls.Add(this.DataChart);
            this.pnlChart.Location = new System.Drawing.Point(34, 6);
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
            // pnlGrid
            // 
            this.pnlGrid.AllowDrop = true;
            this.pnlGrid.Controls.Add(this.blActions);
            this.pnlGrid.Controls.Add(this.blStatuses);
            this.pnlGrid.Controls.Add(this.blParts);
            this.pnlGrid.Controls.Add(this.blChunks);
            this.pnlGrid.Controls.Add(this.blBlocks);
            this.pnlGrid.Controls.Add(this.DataGrid);
            this.pnlGrid.Location = new System.Drawing.Point(34, 136);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(463, 264);
            this.pnlGrid.TabIndex = 3;
            this.pnlGrid.Visible = false;
            this.pnlGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlGrid_DragDrop);
            this.pnlGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.pnlGrid_DragOver);
            this.pnlGrid.Resize += new System.EventHandler(this.pnlGrid_Resize);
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
            // VectorDataChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlChart);
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlBase);
            this.Name = "VectorDataChart";
            this.Size = new System.Drawing.Size(500, 400);
            this.Load += new System.EventHandler(this.VectorDataChart_Load);
            this.Resize += new System.EventHandler(this.VectorDataChart_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
            this.pnlChart.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
            this.pnlBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The finally block runs base.Dispose even when disposing the components throws.
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Selects a different range.
        /// </summary>
        private void SelectRange()
        {
            if (ReportMode)
                return;
            // The current range is passed to the dialog again as a vector range so it can be
            // offered as the starting choice.
            RangeUri oldRange = new RangeUri(_Range.GetOriginalUri(), RangeKind.Vector);
            if (Dialogs.ShowSelectRange(oldRange.GetOriginalUri(), RangeKind.Vector, null) != System.Windows.Forms.DialogResult.OK)
                return;
            // The range is applied before the event is raised, so listeners already see the new
            // range.
            SetRange(Dialogs.SelRangeUri);
            RaiseRangeChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Executes the selected formula.
        /// </summary>
        private void ExecuteFormula()
        {
            ColumnInfo column = GetHitColumn();
            // The command needs either a column that can execute or a column that already holds a
            // formula result.
            if ((column == null) || (!column.CanExecute && column.ResultType != DataResultType.Formula))
                return;
            DialogResult result;
            // A formula column opens the editor on its stored Source text; any other column opens
            // it on the column Uri with "Abs".
            if (column.ResultType == DataResultType.Formula)
                result = Tools.ShowFormulaEditor(column.Properties.GetValue("Source", true), null);
            else
                result = Tools.ShowFormulaEditor(column.Uri, "Abs", null);
            if (result != System.Windows.Forms.DialogResult.OK)
                return;

            // For a formula column, the edited formula replaces that column's data; otherwise it
            // is added as a new formula.
            if (column.ResultType == DataResultType.Formula)
            {
                WaitCursor.Show();
                String source = Tools.SelFormula;
                // The model uri comes from a hash of the formula text with its dashes removed, so
                // identical text gives the same uri, and a formula that is already loaded is not
                // computed again.
                string modelUri = ModelUri.GetUri("{FORMULA}", Ixbetia.WinAGL.WinGlobals.ComputeHashToStr(source).Replace("-", String.Empty));
                if (IsUriLoaded(modelUri))
                    return;
                NormeZa data = API.GetNormeZaForFormula(source, _Range.GetUri());
                // Only formula results of numeric vector or matrix type are accepted. The result
                // type is stored as the enum's integer written as a string.
                if ((data != null) && data.ResultType == DataResultType.Formula && ((data.BaseType == BaseType.NumericVector) || (data.BaseType == BaseType.Matrix)))
                {
                    data.Properties.SetValue("ModelUri", modelUri);
                    data.Properties.SetValue("Source", source);
                    data.Properties.SetValue("ResultType", System.Convert.ToString(System.Convert.ToInt32(DataResultType.Formula)));
                    RefreshColumn(column, data);
                    return;
                }
                // If the result is rejected and the API recorded no exception, nothing is shown.
                if (API.HasException)
                    TaskDialog.Show("Formula Execution", ResModule.LoadResString(216), API.Exception, TaskDialogIcon.Error, TaskDialogButton.OK);
            }
            else
            {
                if (column.CanExecute)
                    AddFormula(Tools.SelFormula);
            }
        }
        /// <summary>
        /// Computes the selected conversion.
        /// </summary>
        private void ShowConversions()
        {
            ColumnInfo column = GetHitColumn();
            // Mirrors ExecuteFormula: the column must be able to convert or already hold a
            // conversion.
            if ((column == null) || (!column.CanConvert && column.ResultType != DataResultType.Conversion))
                return;
            if (Tools.ShowConversions(column.Properties, null) != System.Windows.Forms.DialogResult.OK)
                return;

            // The using block restores the cursor on every exit, including the early returns
            // below.
            using (new WaitCursor())
            {
                string modelUri = Tools.SelConversionUri.GetUri();
                if (IsUriLoaded(modelUri))
                    return;
                // Get the data for this range.
                NormeZa data = API.GetNormeZa(modelUri, _Range.GetUri());
                // A Transformed result is relabeled Conversion, so both kinds are handled the same
                // way from here on.
                if (data != null && (data.ResultType == DataResultType.Conversion || data.ResultType == DataResultType.Transformed))
                {
                    if (data.ResultType == DataResultType.Transformed)
                        data.Properties.SetValue<DataProperty>("ResultType", Convert.ToString(Convert.ToInt32(DataResultType.Conversion)));
                    // An existing conversion column is refreshed in place; otherwise a new chart
                    // is added only if the column can convert.
                    if (column.ResultType == DataResultType.Conversion)
                    {
                        RefreshColumn(column, data);
                        return;
                    }
                    if (column.CanConvert)
                    {
                        data.Properties.SetValue<DataProperty>("ResultType", Convert.ToString(Convert.ToInt32(DataResultType.Conversion)));
                        AddDataChart(new NormeZas(new[] { data }));
                    }
                    return;
                }
                if (API.HasException)
                    TaskDialog.Show("Conversions", ResModule.LoadResString(214), API.Exception.GetFormattedMessage(), TaskDialogIcon.Error, TaskDialogButton.OK);
            }
        }
        /// <summary>
        /// Shows the properties of the selected data.
        /// </summary>
        private void ShowProperties()
        {
            ColumnInfo column = GetHitColumn();
            if (column != null)
                Tools.ShowProperties(column.Properties, null);
        }
        /// <summary>
        /// Shows the corrections of all columns.
        /// </summary>
        private void ShowCorrections()
        {
            NormeZas datas = new NormeZas();
            // Gathers every data column after index 0 so corrections are shown for all of them
            // together.
            for (int index = 1; index < _ColumnList.Count; ++index)
                datas.Add(((ColumnInfo)_ColumnList[index]).GetNormeZa());
            Data.ShowCorrections(datas, null);
        }
        /// <summary>
        /// Exports the hit column to file in selected format.
        /// </summary>
        private void Export()
        {
            NormeZas datas = new NormeZas();
            ColumnInfo column = GetHitColumn();
            // Exports only the hit column when there is one, otherwise every data column, always
            // as CSV.
            if (column != null)
                datas.Add(column.GetNormeZa());
            else
            {
                for (int index = 1; index < _ColumnList.Count; ++index)
                    datas.Add(((ColumnInfo)_ColumnList[index]).GetNormeZa());
            }
            Transforms.ShowExportToFile(new ReportTask(datas, ReportFormat.Csv), FileSaveOption.None);
        }
        /// <summary>
        /// Saves user selected column.
        /// </summary>
        private void Save()
        {
            ColumnInfo column = GetHitColumn();
            if (column != null)
                Save(column);
            else
                SaveAll();
        }
        /// <summary>
        /// Saves the specified column.
        /// </summary>
        private bool Save(ColumnInfo column)
        {
            if (column == null)
                return false;
            DataChartsExt.SaveDialogCallback dialog = new DataChartsExt.SaveDialogCallback(IdeApp);
            String reason = null;
            // A save reason is asked for only when values changed, and a Default answer cancels
            // the save.
            if (column.ValuesChanged && dialog.ShowSaveReason(column.Uri, ref reason, false, this) == TriState.Default)
                return false;
            if (!dialog.SaveData(column, reason, MenuCmdFlag.Save))
                return false;
            // Changed is recomputed instead of cleared because other columns may still be unsaved.
            Changed = HasChanged();
            return true;
        }
        /// <summary>
        /// Saves all changed columns.
        /// </summary>
        private void SaveAll()
        {
            if (!Changed)
                return;
            DataChartsExt.SaveDialogCallback dialog = new DataChartsExt.SaveDialogCallback(IdeApp);
            List<ColumnInfo> columns = new List<ColumnInfo>();
            // Get the changed columns first.
            for (int index = 1; index < _ColumnList.Count; ++index)
            {
                ColumnInfo column = (ColumnInfo)_ColumnList[index];
                if (column.Changed)
                    columns.Add(column);
            }
            String reason = null;
            TriState record = TriState.True;
            // A single Yes/No confirmation is shown only when the setting is off and more than one
            // column changed; No aborts before anything is saved.
            if (!Settings.SettingsManager.GetValueAsBoolean("ShowSaveConfirmDialog", false) && columns.Count > 1 && TaskDialog.Show(ResModule.LoadResString(209), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No, null) == TaskDialogButton.No)
                return;
            for (int index = 0; index < columns.Count; ++index)
            {
                ColumnInfo column = columns[index];
                MenuCmdFlag options = MenuCmdFlag.Save;
                // Once the reason dialog returns False, no further reasons are asked and the last
                // reason is reused. A Default answer stops the loop, leaving the later columns
                // unsaved.
                if (column.ValuesChanged && record != TriState.False)
                {
                    record = dialog.ShowSaveReason(column.Uri, ref reason, (index < columns.Count - 1), this);
                    if (record == TriState.Default)
                        break;
                }
                // With three changed columns, indices 0 and 1 get NoPrompt and only index 2 is
                // saved without it.
                if (index < columns.Count - 1)
                    options |= MenuCmdFlag.NoPrompt;
                // A failed save stops the loop; columns already saved stay saved, and Changed is
                // then recomputed from what is left.
                if (!dialog.SaveData(column, reason, options))
                    break;
            }
            Changed = HasChanged();
        }
        /// <summary>
        /// Removes the selected column from chart.
        /// </summary>
        private void Remove()
        {
            ColumnInfo column = GetHitColumn();
            if (column == null)
                return;
            // A changed column is saved first only if the user answers Yes. Cancelling the reason
            // dialog skips the save but still removes the column, and a failed SaveData keeps the
            // column.
            if (column.Changed && TaskDialog.Show(ResModule.LoadResString(213, column.Uri), TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No, null) == TaskDialogButton.Yes)
            {
                DataChartsExt.SaveDialogCallback dialog = new DataChartsExt.SaveDialogCallback(IdeApp);
                String reason = null;
                if (dialog.ShowSaveReason(column.Uri, ref reason, false, this) != TriState.Default)
                {
                    if (!dialog.SaveData(column, reason, MenuCmdFlag.NoSave))
                        return;
                }
            }
            // The series is removed together with its column, then statuses and tooltips are
            // rebuilt to match the shorter list.
            if (column.Series != null)
                _SeriesList.Remove(column.Series);
            _ColumnList.Remove(column);
            ResynchronizeStatuses();
            ResetToolTips(DataChartToolTipType.All);
            Changed = HasChanged();
        }
        /// <summary>
        /// Saves the selected column as a different one.
        /// </summary>
        /// <param name="cmdId">Command id.</param>
        private void SaveAs(int cmdId)
        {
            ColumnInfo column = GetHitColumn();
            // With no hit column and exactly one data column (a count of 2, counting index 0),
            // that column is used.
            if (column == null && _ColumnList.Count == 2)
                column = ((ColumnInfo)_ColumnList[1]);
            if (column == null)
                return;
            DataChartsExt.SaveDialogCallback dialog = new DataChartsExt.SaveDialogCallback(IdeApp);
            // Command id 1204 saves into an existing target; any other id saves as new. In both
            // cases the saved uri is loaded as a model unless PreviewMode is set.
            if (cmdId == 1204)
            {
                if (dialog.SaveToExisting(column.GetNormeZa()) != System.Windows.Forms.DialogResult.OK)
                    return;
                if (!PreviewMode)
                    AddModel(dialog.SelUri);
            }
            else
            {
                if (dialog.SaveAsNew(column.GetNormeZa()) != System.Windows.Forms.DialogResult.OK)
                    return;
                if (!PreviewMode)
                    AddModel(dialog.SelUri);
            }
        }
        /// <summary>
        /// Refreshes the hit column data.
        /// </summary>
        private void RefreshData()
        {
            // A call made while a refresh is already running returns at once instead of starting a
            // nested refresh.
            if (ReportMode || _IsBusy)
                return;
            // This flag guards against re-entry while a refresh is running. It is reset even
            // when the refresh throws.
            _IsBusy = true;
            try
            {
                // Falls back to the selected column. When neither exists, everything is reloaded,
                // but only if at least one data column is present.
                ColumnInfo hitcolumn = (GetHitColumn() ?? GetSelColumn());
                if (hitcolumn != null)
                    RefreshColumn(hitcolumn);
                else
                {
                    if (_ColumnList.Count > 1)
                        ReloadData();
                }
            }
            finally
            {
                _IsBusy = false;
            }
        }
        /// <summary>
        /// Reloads all the ranges values.
        /// </summary>
        private void ReloadData()
        {
            if (ReportMode)
                return;
            WaitCursor.Show();
            // Stores range values and clears data container range and collection.
            StringCollection uris = CacheUris();
            // The range is cloned before ClearAll and put back afterwards, then reset, so the
            // reload runs over the same range.
            RangeUri range = _Range.Clone();
            ClearAll();
            _Range = range;
            _Range.ResetRange();
            _Uris.AddRange(uris);
            // All cached uris go back into _Uris, but only those that are model uris are loaded
            // again.
            AddModels(uris.Where(UriBase.IsModelUri), false);
        }
    }
}
