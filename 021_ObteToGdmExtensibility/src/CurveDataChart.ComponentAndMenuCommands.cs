/*
 * Lays out the curve chart control's designer-built panels and implements its context-menu
 * actions: conversions, refresh, reload, properties, process log, export and save. In Dates and
 * DatePoints views an action targets the column from GetHitColumn; in the other views it targets
 * an index into _CurveDatas, taken from the grid hit row or, in TenorHistory only, from the legend
 * series position. Export and save fall back to all data when nothing is hit. RefreshData and
 * ReloadData share the _IsBusy flag and empty the grid, chart, context and curve lists before
 * LoadModels rebuilds them from _NormeZas. ShowConversions keeps _NormeZas, _CachedUris and
 * _OriginalUris in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixbetia.WinACL;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Security;
using ObteTo.DataLibrary;


namespace ObteTo.Gdm.Extensibility
{
  /// <summary>
  /// Control for plotting curves
  /// </summary>
  public partial class CurveDataChart: UserControl, IAppExt, IDataChartExt
  {
    #region Component Designer generated code

    /// <summary>
    /// Requenced method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      global::System.ComponentModel.ComponentResourceManager ComponentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(CurveDataChart));
      this.DkPane1 = new global::AxXtremeDockingPane.AxDockingPane();
      this.pnlChart = new global::ObteTo.Gdm.Controls.ThemedPanel();
      this.DataChart = new global::Steema.TeeChart.TChart();
      this.pnlGrid = new global::System.Windows.Forms.Panel();
      this.blTenors = new global::ObteTo.Gdm.Controls.BandList();
      this.blActions = new global::ObteTo.Gdm.Controls.BandList();
      this.blStatuses = new global::ObteTo.Gdm.Controls.BandList();
      this.DatePkr = new global::ObteTo.Gdm.Controls.OnDatePicker();
      this.DataGrid = new global::System.Windows.Forms.DataGridView();
      this.pnlBase = new global::System.Windows.Forms.Panel();
      ((global::System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
      this.pnlChart.SuspendLayout();
      this.pnlGrid.SuspendLayout();
      ((global::System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
      this.pnlBase.SuspendLayout();
      this.SuspendLayout();
      //
      //DkPane1
      //
      this.DkPane1.Enabled = true;
      this.DkPane1.Location = new global::System.Drawing.Point(3, 3);
      this.DkPane1.Name = "DkPane1";
      this.DkPane1.OcxState = ((global::System.Windows.Forms.AxHost.State)(ComponentResourceManager.GetObject("DkPane1.OcxState")));
      this.DkPane1.Size = new global::System.Drawing.Size(24, 24);
      this.DkPane1.TabIndex = 0;
      //
      //pnlChart
      //
      this.pnlChart.AllowDrop = true;
      this.pnlChart.Controls.Add(this.DataChart);
      this.pnlChart.Location = new global::System.Drawing.Point(34, 5);
      this.pnlChart.Name = "pnlChart";
      this.pnlChart.Padding = new global::System.Windows.Forms.Padding(1);
      this.pnlChart.Size = new global::System.Drawing.Size(463, 124);
      this.pnlChart.TabIndex = 2;
      this.pnlChart.DragDrop += new global::System.Windows.Forms.DragEventHandler(this.pnlGrid_DragDrop);
      this.pnlChart.DragOver += new global::System.Windows.Forms.DragEventHandler(this.pnlGrid_DragOver);
      this.pnlChart.Resize += new global::System.EventHandler(this.pnlChart_Resize);
      //
      //DataChart
      //
      this.DataChart.Name = "DataChart";
      this.DataChart.Location = new global::System.Drawing.Point(3, 3);
      this.DataChart.Size = new global::System.Drawing.Size(456, 118);
      this.DataChart.TabIndex = 0;
      this.DataChart.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.DataChart_KeyUp);
      this.DataChart.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(this.DataChart_MouseDoubleClick);
      this.DataChart.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.DataChart_MouseDown);
      this.DataChart.MouseLeave += new global::System.EventHandler(this.DataChart_MouseLeave);
      this.DataChart.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.DataChart_MouseMove);
      this.DataChart.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.DataChart_MouseUp);
      this.DataChart.MouseWheel += new global::System.Windows.Forms.MouseEventHandler(this.DataChart_MouseWheel);
      //
      //pnlGrid
      //
      this.pnlGrid.AllowDrop = true;
      this.pnlGrid.Controls.Add(this.blTenors);
      this.pnlGrid.Controls.Add(this.blActions);
      this.pnlGrid.Controls.Add(this.blStatuses);
      this.pnlGrid.Controls.Add(this.DatePkr);
      this.pnlGrid.Controls.Add(this.DataGrid);
      this.pnlGrid.Location = new global::System.Drawing.Point(34, 132);
      this.pnlGrid.Name = "pnlGrid";
      this.pnlGrid.Size = new global::System.Drawing.Size(463, 264);
      this.pnlGrid.TabIndex = 3;
      this.pnlGrid.Visible = false;
      this.pnlGrid.DragDrop += new global::System.Windows.Forms.DragEventHandler(this.pnlGrid_DragDrop);
      this.pnlGrid.DragOver += new global::System.Windows.Forms.DragEventHandler(this.pnlGrid_DragOver);
      this.pnlGrid.Resize += new global::System.EventHandler(this.pnlGrid_Resize);
      //
      //blTenors
      //
      this.blTenors.AutoFill = true;
      this.blTenors.BorderColor = global::System.Drawing.SystemColors.ControlDark;
      this.blTenors.EndColor = global::System.Drawing.SystemColors.ControlLight;
      this.blTenors.HighlightColor = global::System.Drawing.Color.GreenYellow;
      this.blTenors.Location = new global::System.Drawing.Point(3, 49);
      this.blTenors.Margin = new global::System.Windows.Forms.Padding(2, 3, 2, 3);
      this.blTenors.Name = "blTenors";
      this.blTenors.NoItemsText = null;
      this.blTenors.SelectedColor = global::System.Drawing.Color.GreenYellow;
      this.blTenors.SelectionMode = global::System.Windows.Forms.SelectionMode.One;
      this.blTenors.Size = new global::System.Drawing.Size(456, 15);
      this.blTenors.SpecialColor = global::System.Drawing.Color.LightSkyBlue;
      this.blTenors.StartColor = global::System.Drawing.SystemColors.ControlLightLight;
      this.blTenors.TabIndex = 1;
      this.blTenors.BandClick += new global::ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blTenors_BandClick);
      //
      //blActions
      //
      this.blActions.AutoFill = true;
      this.blActions.BorderColor = global::System.Drawing.SystemColors.ControlDark;
      this.blActions.EndColor = global::System.Drawing.SystemColors.ControlLight;
      this.blActions.HighlightColor = global::System.Drawing.Color.GreenYellow;
      this.blActions.Location = new global::System.Drawing.Point(3, 85);
      this.blActions.Margin = new global::System.Windows.Forms.Padding(2, 3, 2, 3);
      this.blActions.Name = "blActions";
      this.blActions.NoItemsText = null;
      this.blActions.SelectedColor = global::System.Drawing.Color.GreenYellow;
      this.blActions.SelectionMode = global::System.Windows.Forms.SelectionMode.One;
      this.blActions.Size = new global::System.Drawing.Size(456, 15);
      this.blActions.SpecialColor = global::System.Drawing.Color.LightSkyBlue;
      this.blActions.StartColor = global::System.Drawing.SystemColors.ControlLightLight;
      this.blActions.TabIndex = 3;
      this.blActions.BandRightClick += new global::ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blActions_BandRightClick);
      this.blActions.BandClick += new global::ObteTo.Gdm.Controls.BandList.BandEventHandler(this.blActions_BandClick);
      this.blActions.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.blActions_MouseUp);
      //
      //blStatuses
      //
      this.blStatuses.AutoFill = true;
      this.blStatuses.BorderColor = global::System.Drawing.SystemColors.ControlDark;
      this.blStatuses.EndColor = global::System.Drawing.SystemColors.ControlLight;
      this.blStatuses.HighlightColor = global::System.Drawing.Color.GreenYellow;
      this.blStatuses.Location = new global::System.Drawing.Point(3, 67);
      this.blStatuses.Margin = new global::System.Windows.Forms.Padding(2, 3, 2, 3);
      this.blStatuses.Name = "blStatuses";
      this.blStatuses.NoItemsText = null;
      this.blStatuses.SelectedColor = global::System.Drawing.Color.GreenYellow;
      this.blStatuses.SelectionMode = global::System.Windows.Forms.SelectionMode.One;
      this.blStatuses.Size = new global::System.Drawing.Size(456, 15);
      this.blStatuses.SpecialColor = global::System.Drawing.Color.LightSkyBlue;
      this.blStatuses.StartColor = global::System.Drawing.SystemColors.ControlLightLight;
      this.blStatuses.TabIndex = 2;
      //
      //DatePkr
      //
      this.DatePkr.AutoFill = true;
      this.DatePkr.HighlightColor = global::System.Drawing.Color.GreenYellow;
      this.DatePkr.Location = new global::System.Drawing.Point(3, 3);
      this.DatePkr.MinimumSize = new global::System.Drawing.Size(30, 43);
      this.DatePkr.Name = "DatePkr";
      this.DatePkr.SelectedColor = global::System.Drawing.Color.GreenYellow;
      this.DatePkr.SelectedValue = new global::System.DateTime(((long)(0)));
      this.DatePkr.SelectedValues = new global::System.DateTime[0];
      this.DatePkr.Size = new global::System.Drawing.Size(456, 43);
      this.DatePkr.SpecialColor = global::System.Drawing.Color.LightSkyBlue;
      this.DatePkr.TabIndex = 0;
      this.DatePkr.Values = new global::System.DateTime[0];
      this.DatePkr.SelectionChanged += new global::System.EventHandler(this.DatePkr_SelectionChanged);
      //
      //DataGrid
      //
      this.DataGrid.BackgroundColor = global::System.Drawing.SystemColors.Window;
      this.DataGrid.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
      this.DataGrid.Location = new global::System.Drawing.Point(3, 106);
      this.DataGrid.Name = "DataGrid";
      this.DataGrid.Size = new global::System.Drawing.Size(456, 155);
      this.DataGrid.TabIndex = 4;
      this.DataGrid.VirtualMode = true;
      this.DataGrid.CellBeginEdit += new global::System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGrid_CellBeginEdit);
      this.DataGrid.CellFormatting += new global::System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGrid_CellFormatting);
      this.DataGrid.CellMouseEnter += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_CellMouseEnter);
      this.DataGrid.CellMouseLeave += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_CellMouseLeave);
      this.DataGrid.CellPainting += new global::System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DataGrid_CellPainting);
      this.DataGrid.CellParsing += new global::System.Windows.Forms.DataGridViewCellParsingEventHandler(this.DataGrid_CellParsing);
      this.DataGrid.CellValueNeeded += new global::System.Windows.Forms.DataGridViewCellValueEventHandler(this.DataGrid_CellValueNeeded);
      this.DataGrid.CellValuePushed += new global::System.Windows.Forms.DataGridViewCellValueEventHandler(this.DataGrid_CellValuePushed);
      this.DataGrid.DataError += new global::System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGrid_DataError);
      this.DataGrid.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.DataGrid_KeyDown);
      this.DataGrid.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.DataGrid_KeyUp);
      this.DataGrid.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.DataGrid_MouseUp);
      //
      //pnlBase
      //
      this.pnlBase.Controls.Add(this.DkPane1);
      this.pnlBase.Location = new global::System.Drawing.Point(1, 1);
      this.pnlBase.Name = "pnlBase";
      this.pnlBase.Size = new global::System.Drawing.Size(30, 30);
      this.pnlBase.TabIndex = 1;
      //
      //CurveDataChart
      //
      this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlChart);
      this.Controls.Add(this.pnlGrid);
      this.Controls.Add(this.pnlBase);
      this.Name = "CurveDataChart";
      this.Size = new global::System.Drawing.Size(500, 400);
      this.Load += new global::System.EventHandler(this.CurveDataChart_Load);
      this.Resize += new global::System.EventHandler(this.CurveDataChart_Resize);
      ((global::System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
      this.pnlChart.ResumeLayout(false);
      this.pnlGrid.ResumeLayout(false);
      ((global::System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
      this.pnlBase.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The finally block makes base.Dispose run even if disposing the components container
      // throws.
      try
      {
        // Components are released only on an explicit Dispose call, and only when the designer
        // created a container.
        if(disposing && components != null)
          components.Dispose();
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    #endregion

    #region Menu Handling

    /// <summary>
    /// Shows the value-conversions
    /// </summary>
    private void ShowConversions()
    {
      // Get column and do nothing if no conversions allowed
      ColumnInfo column;
      // Returns when no column is hit, or when the column can't be converted and isn't already a
      // transformed result; a transformed column still reaches the dialog so its conversion can be
      // replaced.
      if((column = GetHitColumn()) == null || (!column.CanConvert && column.ResultType != DataResultType.Transformed))
        return;
      // Show dialog
      if(Tools.ShowConversions(column.Properties) != DialogResult.OK)
        return;
      // The using block restores the cursor on every exit, including the early return when the
      // conversion is already cached.
      using(WaitCursor wait = new WaitCursor())
      {
        // Get transformed uri
        string oldModelUri, uriModel;
        // The tenor parameters are stripped so the cache key doesn't depend on tenor settings: two
        // URIs that differ only in AllTenors give the same key, and a conversion already loaded is
        // not fetched again.
        oldModelUri = UriBase.RemoveParameters(Tools.SelConversionUri.GetUri(),new[]{"AllTenors","AbsTenors","RelTenors"});
        if(_CachedUris.Contains(oldModelUri))
          return;
        // Re-applies the current tenor settings: AllTenors comes from ShowUnseenTenors, and
        // AbsTenors and RelTenors are both true unless TenorView is All.
        uriModel = UriBase.SetParameters(oldModelUri,new string[]{"AllTenors","AbsTenors","RelTenors"},new object[]{this.ShowUnseenTenors,this.TenorView != TenorViewKind.All,this.TenorView != TenorViewKind.All});
        // Get new normeza
        NormeZa gdNew;
        // Only transformed or conversion results are accepted; a null or other result goes to the
        // error branch, which shows a dialog only when the API recorded an exception.
        if((gdNew = this.API.GetNormeZa(uriModel)) != null && (gdNew.ResultType == DataResultType.Transformed || gdNew.ResultType == DataResultType.Conversion))
        {
          // Remove current veldelia
          if(column.ResultType == DataResultType.Transformed)
          {
            // Replacing a transformed column removes its entries from all three lists by its Uri,
            // so the old conversion is not reloaded next to the new one.
            _NormeZas.Remove(column.Uri);
            _CachedUris.Remove(column.Uri);
            _OriginalUris.Remove(column.Uri);
          }
          // Add new model
          _CachedUris.Add(oldModelUri);
          _OriginalUris.Add(oldModelUri);
          // Stores the model URI without tenor parameters in the veldelia's properties, the same
          // form used as the key in _CachedUris.
          gdNew.Properties.SetValue("ModelUri",UriBase.RemoveParameters(gdNew.ModelUri,new[]{"AllTenors","AbsTenors","RelTenors"}));
          _NormeZas.Add(gdNew);
          // Regenerate list
          LoadModels();
        }
        // Manage errors
        else if(API.HasException)
          TaskDialog.Show("Conversions",ResModule.LoadResString(214),API.Exception.GetFormattedMessage(),TaskDialogIcon.ShieldErrorRedBar,TaskDialogButton.OK,null,null);
      }
    }
    #endregion

    #region Menu Management

    /// <summary>
    /// Reloads curve-data
    /// </summary>
    private void RefreshData()
    {
      // Skipped in report mode, and returns at once while a refresh or reload is already running.
      if(this.ReportMode || _IsBusy)
        return;
      // Clear
      _IsBusy = true;
      try
      {
        ClearGrid();
        ClearChart();
        // Reload data in case data are out-of-date
        string uri = null;
        // Dates and DatePoints use the hit column, falling back to the selected column; the other
        // views use a curve index.
        switch(_ViewKind)
        {
          case CurveViewKind.Dates:
          case CurveViewKind.DatePoints:
            ColumnInfo column;
            if((column = GetHitColumn() ?? GetSelColumn()) != null)
              uri = column.ModelUri;
            break;
          case CurveViewKind.TenorHistory:
          case CurveViewKind.Tenors:
          case CurveViewKind.DateHistory:
            int index = -1;
            // The grid row index is used directly as an index into _CurveDatas, and the legend
            // series position in _SeriesList is used the same way. Any other chart click leaves
            // index at -1, so the whole view is refreshed.
            if(_HitOrigin == DataChartViewMode.Grid)
            {
              if(_GridHitInfo != null && _GridHitInfo.RowIndex > -1)
                index = _GridHitInfo.RowIndex;
            }
            else if(_ViewKind == CurveViewKind.TenorHistory && _ChartHitInfo.Part == ChartClickedPartStyle.Legend)
              index = _SeriesList.IndexOf(_ChartHitInfo.ASeries);
            if(index > -1)
              uri = _CurveDatas[index].ModelUri;
            break;
        }
        // With no single hit curve, every curve in the current view is dropped from the veldelia list,
        // so LoadModels fetches all of them again.
        if(string.IsNullOrEmpty(uri))
          _NormeZas.Remove(_ViewDatas.Select(gd => gd.ModelUri));
        else
          _NormeZas.Remove(uri);
        // The context and curve lists are cleared after the veldelia removal, because the removal reads
        // ModelUri values from _ViewDatas.
        _DataContext.Clear();
        _CurveDatas.Clear();
        _ViewDatas.Clear();
        LoadModels();
      }
      finally
      {
        // Reset even when LoadModels throws, so later refreshes and reloads still run.
        _IsBusy = false;
      }
    }
    /// <summary>
    /// Reloads all data
    /// </summary>
    private void ReloadData()
    {
      // Unlike RefreshData, this empties _NormeZas entirely, so LoadModels fetches every model
      // again instead of only the hit curve.
      if(this.ReportMode || _IsBusy)
        return;
      // Clear
      _IsBusy = true;
      try
      {
        ClearGrid();
        ClearChart();
        _DataContext.Clear();
        _CurveDatas.Clear();
        _ViewDatas.Clear();
        // Reload
        _NormeZas.Clear();
        LoadModels();
      }
      finally
      {
        _IsBusy = false;
      }
    }
    /// <summary>
    /// Shows the contextual properties
    /// </summary>
    private void ShowProperties()
    {
      // Select a curve for properties
      switch(_ViewKind)
      {
        case CurveViewKind.Dates:
        case CurveViewKind.DatePoints:
          ColumnInfo column;
          // Curve columns show their curve data; columns of any other base type show their
          // property set.
          if((column = GetHitColumn()) != null)
          {
            // Curve-data properties
            if(column.BaseType == BaseType.Curve)
              Tools.ShowProperties(column.CurveData);
            else
              Tools.ShowProperties(column.Properties);
          }
          break;
        case CurveViewKind.TenorHistory:
        case CurveViewKind.Tenors:
        case CurveViewKind.DateHistory:
          int index = -1;
          if(_HitOrigin == DataChartViewMode.Grid)
          {
            if(_GridHitInfo != null && _GridHitInfo.RowIndex > -1)
              index = _GridHitInfo.RowIndex;
          }
          else if(_ViewKind == CurveViewKind.TenorHistory && _ChartHitInfo.Part == ChartClickedPartStyle.Legend)
            index = _SeriesList.IndexOf(_ChartHitInfo.ASeries);
          // Nothing is shown when no grid row or legend entry was hit.
          if(index > -1)
            Tools.ShowProperties(_CurveDatas[index]);
          break;
      }
    }
    /// <summary>
    /// Process log
    /// </summary>
    private void ShowProcessLog()
    {
      // Show wait cursor
      WaitCursor.Show();
      // Get list
      ErrorListView.ErrorItem[] items = new ErrorListView.ErrorItem[0];
      // When nothing is hit, uri stays null and items stays empty, and the dialog is still shown.
      string uri = null;
      // Get process log
      switch(_ViewKind)
      {
        case CurveViewKind.Dates:
        case CurveViewKind.DatePoints:
          ColumnInfo column;
          if((column = GetHitColumn()) != null)
          {
            // A stored ProcessLog property is used when present; otherwise the log is requested
            // from the API by model URI.
            items = ErrorListView.GetProcessLog(column.Properties.Contains("ProcessLog") ? column.Properties.GetValue("ProcessLog",true) : API.GetCurveProcessLog(column.ModelUri));
            uri = column.ModelUri;
          }
          break;
        case CurveViewKind.TenorHistory:
        case CurveViewKind.Tenors:
        case CurveViewKind.DateHistory:
          int index = -1;
          if(_HitOrigin == DataChartViewMode.Grid)
          {
            if(_GridHitInfo != null && _GridHitInfo.RowIndex > -1)
              index = _GridHitInfo.RowIndex;
          }
          else if(_ViewKind == CurveViewKind.TenorHistory && _ChartHitInfo.Part == ChartClickedPartStyle.Legend)
            index = _SeriesList.IndexOf(_ChartHitInfo.ASeries);
          if(index > -1)
          {
            CurveData curveData = _CurveDatas[index];
            items = ErrorListView.GetProcessLog(curveData.Properties.Contains("ProcessLog") ? curveData.Properties.GetValue("ProcessLog",true) : API.GetCurveProcessLog(curveData.ModelUri));
            uri = curveData.ModelUri;
          }
          break;
      }
      // Show log
      this.Dialogs.Title = "Process Log - " + UriBase.GetUri(uri);
      this.Dialogs.ShowErrorList(items);
      this.Dialogs.Title = null;
    }
    /// <summary>
    /// Exports contents
    /// </summary>
    private void Export()
    {
      switch(_ViewKind)
      {
        // Export column to xls
        case CurveViewKind.Dates:
        case CurveViewKind.DatePoints:
          NormeZas list = new NormeZas();
          ColumnInfo column;
          if((column = GetHitColumn()) != null)
          {
            // ResetDateSequence is called on the result of Clone, not on the column's own
            // veldelia.
            NormeZa gd = column.GetNormeZa().Clone();
            if(gd.BaseType == BaseType.Curve)
              gd.CurveData.ResetDateSequence();
            list.Add(gd);
          }
          else
          {
            // The loop starts at 1, so the first entry of _ColumnList is never exported.
            for(int i = 1;i < _ColumnList.Count;i++)
            {
              NormeZa gd = (_ColumnList[i] as ColumnInfo).GetNormeZa().Clone();
              if(gd.BaseType == BaseType.Curve)
                gd.CurveData.ResetDateSequence();
              list.Add(gd);
            }
          }
          // Export data if any
          if(list.HasValidCurves())
          {
            // ViewType is Dates for the Dates view; for DatePoints it follows _TenorKind: Original
            // gives Tenors, Absolutes gives Absolutes, and any other kind gives Relatives.
            ReportTask task = new ReportTask(list.GetCurveDatas(),ReportFormat.Xls);
            if(_ViewKind == CurveViewKind.Dates)
              task.Parameters.SetValueAsInteger("ViewType",(int)CurveDataViewType.Dates);
            else switch(_TenorKind)
            {
              case TenorViewKind.Original:
                task.Parameters.SetValueAsInteger("ViewType",(int)CurveDataViewType.Tenors);break;
              case TenorViewKind.Absolutes:
                task.Parameters.SetValueAsInteger("ViewType",(int)CurveDataViewType.Absolutes);break;
              default:
                task.Parameters.SetValueAsInteger("ViewType",(int)CurveDataViewType.Relatives);break;
            }
            Transforms.ShowExportToFile(task,FileSaveOption.Automatic);
          }
          // Export curves if no data available
          else
            Transforms.ShowExportToFile(new ReportTask(list.GetCurves(),ReportFormat.Xls),FileSaveOption.Automatic);
          break;
        default:
          // The other views export every curve in _CurveDatas: DateHistory as Dates, and Tenors or
          // TenorHistory as Absolutes.
          ReportTask exportTask = new ReportTask(_CurveDatas,ReportFormat.Xls);
          exportTask.Parameters.SetValueAsInteger("ViewType",_ViewKind == CurveViewKind.DateHistory ? (int)CurveDataViewType.Dates : (int)CurveDataViewType.Absolutes);
          Transforms.ShowExportToFile(exportTask,FileSaveOption.Automatic);
          break;
      }
    }
    /// <summary>
    /// Manages the save
    /// </summary>
    private void Save()
    {
      switch(_ViewKind)
      {
        case CurveViewKind.Dates:
        case CurveViewKind.DatePoints:
          // Manage column
          ColumnInfo column;
          if((column = GetHitColumn()) != null)
            Save(column);
          // Save all data if no column has been specified
          else
            SaveAll();
          break;
        case CurveViewKind.TenorHistory:
        case CurveViewKind.Tenors:
        case CurveViewKind.DateHistory:
          // Save all (selected) curves
          int index = -1;
          if(_HitOrigin == DataChartViewMode.Grid)
          {
            // Here the grid row is taken without a range check, but a row index of -1 still falls
            // through to SaveAll.
            if(_GridHitInfo != null)
              index = _GridHitInfo.RowIndex;
          }
          else if(_ViewKind == CurveViewKind.TenorHistory && _ChartHitInfo.Part == ChartClickedPartStyle.Legend)
            index = _SeriesList.IndexOf(_ChartHitInfo.ASeries);
          if(index > -1)
            Save(_CurveDatas[index]);
          else
            SaveAll();
          break;
      }
      // The grid is repainted after each save path, whether or not anything was saved.
      DataGrid.Refresh();
    }
    /// <summary>
    /// Saves a column-data
    /// </summary>
    /// <param name="column">Column-data</param>
    /// <returns>True if data are saved</returns>
    private bool Save(ColumnInfo column)
    {
      // Returns false without any dialog for a null or unchanged column.
      if(column == null || !column.Changed)
        return false;
      // Get save-dialog
      DataChartsExt.SaveDialogCallback callback = new DataChartsExt.SaveDialogCallback(this.IdeApp);
      string reason = null;
      // Only TriState.False from the reason dialog cancels; any other result goes on with the
      // reason as the dialog left it.
      if(callback.ShowSaveReason(column.Uri,ref reason,false,this) == TriState.False)
        return false;
      // Save column-data in the requested format
      if(!callback.SaveData(column,reason,MenuCmdFlag.Shortcut))
        return false;
      // Changed is recomputed with HasChanged rather than cleared, because other data may still
      // hold unsaved edits.
      Changed = HasChanged();
      return true;
    }
    /// <summary>
    /// Saves a curve-data
    /// </summary>
    /// <param name="data">Curve-data</param>
    /// <returns>True if data are saved</returns>
    private bool Save(CurveData data)
    {
      // For curve data, the changed state is read from its Values, and the save dialog is keyed by
      // ModelUri rather than Uri.
      if(data == null || !data.Values.Changed)
        return false;
      // Get save-dialog
      DataChartsExt.SaveDialogCallback callback = new DataChartsExt.SaveDialogCallback(this.IdeApp);
      string reason = null;
      if(callback.ShowSaveReason(data.ModelUri,ref reason,false,this) == TriState.False)
        return false;
      // Save column-data in the requested format
      if(!callback.SaveData(data,reason,MenuCmdFlag.Shortcut))
        return false;
      // As in the column overload, the control's Changed flag is recomputed from all data after a
      // successful save.
      Changed = HasChanged();
      return true;
    }
    #endregion


  }
}
