/*
 * Sets the enabled, checked and label state of the IDE's menu and toolbar commands for the
 * workspace form, one command id per call. Each call reads the form's current state: the selected
 * folder node's key info, the view mode and the set of allowed views, the browser grid's row
 * count, selection count and paging flags, the active docking pane, and the model manager's
 * changed flag. Most ids are settled here from that state. Chart and output ids are passed to
 * whichever data-chart control owns the active pane, which sets the state itself. Editing ids are
 * only considered while the folder tree does not have focus.
 */
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Ide;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.UI;
using System;
using System.Windows.Forms;
using XtremeDockingPane;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Ide
{
  internal partial class frmWorkspace : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
  {
    /// <summary>
    /// Decides enabled, checked and label state for one command id; every branch that sets state
    /// also sets Handled, except where the active pane is null for Undo to Paste, and the default case
    /// when the folder tree has focus or the id is unlisted, so those return with the event
    /// untouched.
    /// </summary>
    private void frmWorkspace_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
    {
      // The selected node's key info is read once, before the switch. Every node-type test below,
      // such as RefType or IsApplicable, reads this same value whatever the command id is.
      var keyInfo = ((IdeFolders) this.Folders).SelNodeInfo;
      // Cases in this outer switch end with break and fall through to the end of the method. The
      // cases inside the default branch end with return instead.
      switch (e.CmdId)
      {
        // The three ids share one view and node check; AddToGroup and AddToChart differ from AddToWorkspace in which node
        // types allow them.
        case CmdIds.AddToWorkspace:
        case CmdIds.AddToGroup:
        case CmdIds.AddToChart:
          // These ids are gated by the form's own _ViewMode field. AuditReport below reads the
          // browser's ViewMode property instead, so the two can follow different view values.
          switch (this._ViewMode)
          {
            case IdeViewMode.EditTable:
              // In EditTable the node type and the command id decide together. For example, on a
              // CurveValues node with three selected rows, AddToChart is enabled while AddToGroup
              // and AddToWorkspace stay disabled. With zero selected rows all three are disabled.
              switch (keyInfo.RefType)
              {
                case KeyRefType.Folder:
                  // On a Folder node only AddToGroup and AddToChart can be enabled, and only with at least one
                  // selected grid row; AddToWorkspace is always disabled in EditTable.
                  e.Enabled = (e.CmdId == CmdIds.AddToGroup || e.CmdId == CmdIds.AddToChart) && this._IdeBrowser.SelRowsSize > 0;
                  break;
                case KeyRefType.Model:
                case KeyRefType.ModelAlias:
                  // Model, alias, curve, matrix, structure and series nodes allow only AddToChart, each
                  // needing at least one selected row.
                  e.Enabled = e.CmdId == CmdIds.AddToChart && this._IdeBrowser.SelRowsSize > 0;
                  break;
                case KeyRefType.CurveOnDates:
                case KeyRefType.CurveVersions:
                case KeyRefType.CurveValues:
                case KeyRefType.CurveTenorVersions:
                case KeyRefType.CurveTenors:
                  e.Enabled = e.CmdId == CmdIds.AddToChart && this._IdeBrowser.SelRowsSize > 0;
                  break;
                case KeyRefType.MatrixOnDates:
                case KeyRefType.MatrixVersions:
                case KeyRefType.MatrixValues:
                case KeyRefType.MatrixTenorVersions:
                case KeyRefType.MatrixTenors:
                  e.Enabled = e.CmdId == CmdIds.AddToChart && this._IdeBrowser.SelRowsSize > 0;
                  break;
                case KeyRefType.StructureOnDates:
                case KeyRefType.StructureVersions:
                case KeyRefType.StructureValues:
                case KeyRefType.StructureTenorVersions:
                case KeyRefType.StructureTenors:
                  e.Enabled = e.CmdId == CmdIds.AddToChart && this._IdeBrowser.SelRowsSize > 0;
                  break;
                case KeyRefType.SeriesOnDates:
                case KeyRefType.SeriesVersions:
                case KeyRefType.SeriesValues:
                  e.Enabled = e.CmdId == CmdIds.AddToChart && this._IdeBrowser.SelRowsSize > 0;
                  break;
                // Any node type not listed above, such as ModelProperties or ModelPropertyValues,
                // disables all three ids in EditTable.
                default:
                  e.Enabled = false;
                  break;
              }
              break;
            case IdeViewMode.Hierarchical:
              // canAdd is assigned on both inner branches before it is used, so the compiler's
              // definite-assignment check is met.
              bool canAdd;
              switch (keyInfo.RefType)
              {
                case KeyRefType.Model:
                case KeyRefType.Folder:
                  // Hierarchical view allows only AddToChart, on Model or Folder nodes with a selection.
                  canAdd = e.CmdId == CmdIds.AddToChart && this._IdeBrowser.SelRowsSize > 0;
                  break;
                default:
                  canAdd = false;
                  break;
              }
              e.Enabled = canAdd;
              break;
            case IdeViewMode.TreeView:
              // In TreeView the node type and the id are ignored. Any selection of one row or more
              // enables AddToWorkspace, AddToGroup and AddToChart alike.
              e.Enabled = this._IdeBrowser.SelRowsSize > 0;
              break;
            default:
              // Any other view mode, for example GridView or SelectView, disables all three ids.
              e.Enabled = false;
              break;
          }
          // Handled is set once after the view switch, so every path for these three ids marks the
          // event handled, including the disabled ones.
          e.Handled = true;
          break;
        case CmdIds.AuditReport:
          // EditTable, ListView, DetailView and ListChartView each need at least one selected row.
          // Any other browser view disables the report before the policy check below.
          switch (this._IdeBrowser.ViewMode)
          {
            case IdeViewMode.EditTable:
              e.Enabled = this._IdeBrowser.SelRowsSize > 0;
              break;
            case IdeViewMode.ListView:
            case IdeViewMode.DetailView:
            case IdeViewMode.ListChartView:
              e.Enabled = this._IdeBrowser.SelRowsSize > 0;
              break;
            default:
              e.Enabled = false;
              break;
          }

          // The view result is then combined with the history policy and the feature flag. For
          // example, with two rows selected in ListView but DisableHistoryReport true, the report
          // ends up disabled. If either earlier gate is false, the flags do not matter.
          e.Enabled = e.Enabled && !GroupPolicies.DisableHistoryReport && (this.FeatureControl.AuditHistory);
          e.Handled = true;
          break;
        case CmdIds.Save:
          // Save tracks only the model manager's Changed flag. It does not depend on the view, the
          // node or the selection.
          e.Enabled = this._ModelMngr.Changed;
          e.Handled = true;
          break;
        case CmdIds.NewEvent:
          // NewEvent and NewIdentity are enabled only when the selected node reports Formula or
          // Calendar, respectively, as applicable.
          e.Enabled = keyInfo.IsApplicable(KeyRefType.Formula);
          e.Handled = true;
          break;
        case CmdIds.NewIdentity:
          e.Enabled = keyInfo.IsApplicable(KeyRefType.Calendar);
          e.Handled = true;
          break;
        case CmdIds.SelectAll:
        case CmdIds.InvertSelected:
          // These two need rows in the browser, not a selection. With an empty grid they are
          // disabled even in views where other commands are enabled.
          e.Enabled = this._IdeBrowser.Size > 0;
          e.Handled = true;
          break;
        case CmdIds.Report:
          // Report is disabled unconditionally and still marked handled.
          e.Enabled = false;
          e.Handled = true;
          break;
        case CmdIds.Models:
          // The Models entry is relabelled to match the selected node. UpdateAction receives the
          // action, the command id it should carry, and three text strings. Model nodes switch it
          // to ModelData, version and tenor-version nodes to Versions, on-date nodes to OnDates,
          // and tenor nodes to Tenors. Property nodes get the literal id 1217, and any other node
          // keeps Models, with its last string loaded from resource 1203.
          switch (keyInfo.RefType)
          {
            case KeyRefType.Model:
              ((IdeMenus) this.Menus).UpdateAction(e.Action, CmdIds.ModelData, "&Data", "Model Data", "View Model Data");
              break;
            case KeyRefType.CurveVersions:
            case KeyRefType.MatrixVersions:
            case KeyRefType.StructureVersions:
            case KeyRefType.ModelAlias:
            case KeyRefType.SeriesVersions:
              ((IdeMenus) this.Menus).UpdateAction(e.Action, CmdIds.Versions, "&Versions", "Versions", "View Versions");
              break;
            case KeyRefType.MatrixTenorVersions:
            case KeyRefType.StructureTenorVersions:
            case KeyRefType.CurveTenorVersions:
              ((IdeMenus) this.Menus).UpdateAction(e.Action, CmdIds.Versions, "&Versions", "Versions", "View Versions");
              break;
            case KeyRefType.CurveOnDates:
            case KeyRefType.MatrixOnDates:
            case KeyRefType.StructureOnDates:
            case KeyRefType.SeriesOnDates:
              ((IdeMenus) this.Menus).UpdateAction(e.Action, CmdIds.OnDates, "On&Dates", "OnDates", "View OnDates");
              break;
            case KeyRefType.MatrixTenors:
            case KeyRefType.StructureTenors:
            case KeyRefType.CurveTenors:
              ((IdeMenus) this.Menus).UpdateAction(e.Action, CmdIds.Tenors, "&Tenors", "Tenors", "View Tenors");
              break;
            case KeyRefType.ModelProperties:
            case KeyRefType.ModelPropertyValues:
              ((IdeMenus) this.Menus).UpdateAction(e.Action, 1217, "&Properties", "Properties", "View Properties");
              break;
            default:
              ((IdeMenus) this.Menus).UpdateAction(e.Action, CmdIds.Models, "&Models", "Models", ResModule.LoadResMenuString(1203));
              break;
          }
          // Whatever label was chosen, the entry works as the EditTable view toggle. It is enabled
          // when EditTable is among the allowed views and checked when EditTable is the current
          // view.
          e.Enabled = this._AllowedViews.HasFlag(IdeViewMode.EditTable);
          e.Checked = this._ViewMode == IdeViewMode.EditTable;
          e.Handled = true;
          break;
        case CmdIds.GroupModels:
          // GroupModels, LinkedModels, Events and Identities follow the same toggle pattern for
          // Hierarchical, TreeView, GridView and SelectView. _AllowedViews is a flags value tested
          // with HasFlag, so several views can be allowed at once.
          e.Enabled = this._AllowedViews.HasFlag(IdeViewMode.Hierarchical);
          e.Checked = this._ViewMode == IdeViewMode.Hierarchical;
          e.Handled = true;
          break;
        case CmdIds.LinkedModels:
          e.Enabled = this._AllowedViews.HasFlag(IdeViewMode.TreeView);
          e.Checked = this._ViewMode == IdeViewMode.TreeView;
          e.Handled = true;
          break;
        case CmdIds.Events:
          e.Enabled = this._AllowedViews.HasFlag(IdeViewMode.GridView);
          e.Checked = this._ViewMode == IdeViewMode.GridView;
          e.Handled = true;
          break;
        case CmdIds.Identities:
          e.Enabled = this._AllowedViews.HasFlag(IdeViewMode.SelectView);
          e.Checked = this._ViewMode == IdeViewMode.SelectView;
          e.Handled = true;
          break;
        case CmdIds.History:
          // The NewGridView toggle is subject to the same history policy and feature flag as
          // AuditReport.
          e.Enabled = this._AllowedViews.HasFlag(IdeViewMode.NewGridView) && !GroupPolicies.DisableHistoryReport && (this.FeatureControl.AuditHistory);
          // Checked reflects the current view even when the toggle is disabled by policy, so a
          // disabled History entry can still show as checked.
          e.Checked = this._ViewMode == IdeViewMode.NewGridView;
          e.Handled = true;
          break;
        case CmdIds.FilterResults:
          // FilterResults has no condition and is always enabled.
          e.Enabled = true;
          e.Handled = true;
          break;
        case CmdIds.ShowAll:
          // ShowAll needs an idle browser that has pages and is not already showing all rows. For
          // example, if the browser is busy loading, ShowAll is disabled even when more pages
          // exist.
          e.Enabled = !this._IdeBrowser.IsBusy && this._IdeBrowser.HasPages && !this._IdeBrowser.IsAll;
          e.Handled = true;
          break;
        case CmdIds.FetchPtr:
        case CmdIds.LabelPtr:
          // FetchPtr and LabelPtr drop the IsAll test, so they stay enabled after all rows are
          // shown, as long as the browser is idle and has pages.
          e.Enabled = !this._IdeBrowser.IsBusy && this._IdeBrowser.HasPages;
          e.Handled = true;
          break;
        case CmdIds.FirstPtr:
        case CmdIds.PreviousPtr:
          // Backward navigation is disabled in range mode or on the first page. NextPtr and
          // LastPtr below mirror this with IsLast. Neither pair checks IsBusy or HasPages.
          e.Enabled = !this._IdeBrowser.IsRange && !this._IdeBrowser.IsFirst;
          e.Handled = true;
          break;
        case CmdIds.NextPtr:
        case CmdIds.LastPtr:
          e.Enabled = !this._IdeBrowser.IsRange && !this._IdeBrowser.IsLast;
          e.Handled = true;
          break;
        case CmdIds.SaveTable:
          // SaveTable requires the browser grid to be the active pane and to hold at least one
          // row. Any chart pane being active disables it.
          e.Enabled = this.DkPane2.GetActivePaneId() == PaneId.Browser && this._IdeBrowser.Size > 0;
          e.Handled = true;
          break;
        case CmdIds.Preview:
        case CmdIds.Print:
        case CmdIds.ExportToExcel:
        case CmdIds.CopyTable:
        case CmdIds.Functions:
        case CmdIds.Convert:
        case CmdIds.LiveDataUpdates:
        case CmdIds.DockLeft:
        case CmdIds.DockTop:
        case CmdIds.DockRight:
        case CmdIds.DockBottom:
        case CmdIds.Actions:
        case CmdIds.ChartType:
        case CmdIds.Range:
        case CmdIds.Chart:
        case CmdIds.Grid:
        case CmdIds.FreeRotate:
        case CmdIds.Legends:
        case CmdIds.ZoomIn:
        case CmdIds.ZoomOut:
        case CmdIds.ChartToPicture:
        case CmdIds.View3D:
        case CmdIds.AreaChart:
        case CmdIds.FastLineChart:
        case CmdIds.PieChart:
        case CmdIds.VerticalBarChart:
        case CmdIds.HorizontalBarChart:
        case CmdIds.DonutChart:
        case CmdIds.LineChart:
        case CmdIds.BubbleChart:
        case CmdIds.RadarChart:
        case CmdIds.ScatterChart:
        case CmdIds.SurfaceChart:
        case CmdIds.BarChart:
        case CmdIds.HistogramChart:
        case CmdIds.PyramidChart:
        case CmdIds.BezierChart:
        case CmdIds.Labels:
        case CmdIds.Zoom100Percent:
        case CmdIds.CorrectionReport:
        case CmdIds.Statuses:
        case CmdIds.VectorChart:
        case CmdIds.TriSurfaceChart:
        case CmdIds.PointsChart:
        case CmdIds.IsoSurfaceChart:
        case CmdIds.HighLowChart:
        case CmdIds.ContourChart:
        case CmdIds.TowerChart:
        case CmdIds.CandleChart:
        case CmdIds.SmithChart:
        case CmdIds.ArrowChart:
        case CmdIds.GanttChart:
        case CmdIds.VolumeChart:
        case CmdIds.PolarChart:
        case CmdIds.ChartSettings:
          // Output and chart ids are routed by the active docking pane. The grid pane settles a
          // few ids itself, and each data-chart pane decides for its own control.
          switch (this.DkPane2.GetActivePaneId())
          {
            // In the grid pane only Preview, Print, CopyTable and CorrectionReport can be enabled; every other id in the
            // list is disabled.
            case PaneId.Browser:
              switch (e.CmdId)
              {
                case CmdIds.Preview:
                case CmdIds.Print:
                  e.Enabled = true;
                  e.Handled = true;
                  break;
                case CmdIds.CopyTable:
                  // CopyTable copies the whole grid, so it needs rows rather than a selection.
                  e.Enabled = this._IdeBrowser.Size > 0;
                  e.Handled = true;
                  break;
                case CmdIds.CorrectionReport:
                  bool canReport;
                  // CorrectionReport in EditTable needs exactly one selected row on a Model node but two or
                  // more on a ModelAlias node; all other views disable it.
                  if (this._ViewMode == IdeViewMode.EditTable)
                  {
                    switch (keyInfo.RefType)
                    {
                      case KeyRefType.Model:
                        // For example, a ModelAlias node with one selected row leaves
                        // CorrectionReport disabled, while the same row count on a Model node
                        // enables it.
                        canReport = this._IdeBrowser.SelRowsSize == 1;
                        break;
                      case KeyRefType.ModelAlias:
                        canReport = this._IdeBrowser.SelRowsSize > 1;
                        break;
                      default:
                        canReport = false;
                        break;
                    }
                  }
                  else
                    canReport = false;
                  e.Enabled = canReport;
                  e.Handled = true;
                  break;
                default:
                  e.Enabled = false;
                  e.Handled = true;
                  break;
              }
              break;
            case PaneId.SeriesDataChart:
              // Each chart pane's UpdateCommand receives the same event object and sets its
              // Enabled or Checked state. This handler only marks the event handled afterwards.
              this.SeriesDataChart1.UpdateCommand(e);
              e.Handled = true;
              break;
            case PaneId.VectorDataChart:
              this.VectorDataChart1.UpdateCommand(e);
              e.Handled = true;
              break;
            case PaneId.CurveDataChart:
              this.CurveDataChart1.UpdateCommand(e);
              e.Handled = true;
              break;
            case PaneId.AggregatedCurveDataChart:
              this.AggregatedCurveDataChart1.UpdateCommand(e);
              e.Handled = true;
              break;
            case PaneId.MatrixDataChart:
              this.MatrixDataChart1.UpdateCommand(e);
              e.Handled = true;
              break;
            case PaneId.StructureDataChart:
              this.StructureDataChart1.UpdateCommand(e);
              e.Handled = true;
              break;
            default:
              // When no known pane is active, all ids in this list are disabled.
              e.Enabled = false;
              break;
          }
          // This final assignment also covers the default pane path, which does not set Handled
          // itself, so every routed id ends up handled.
          e.Handled = true;
          break;
        default:
          // Everything from here on runs only while the folder tree lacks focus. Each inner case
          // ends with return, so none of them reaches the shared return at the end.
          if (!((IdeFolders) this.Folders).Focused)
          {
            switch (e.CmdId)
            {
              case CmdIds.NewModel:
              case CmdIds.ModelWizard:
                // NewModel and ModelWizard are enabled in EditTable only when Model applies to the
                // node, and never in Hierarchical. In any other view they keep the Enabled value
                // the event arrived with, while still being marked handled.
                IdeViewMode viewMode = this._ViewMode;
                bool canCreateModel;
                switch (viewMode)
                {
                  case IdeViewMode.EditTable:
                    canCreateModel = keyInfo.IsApplicable(KeyRefType.Model) && this._ViewMode == IdeViewMode.EditTable;
                    break;
                  case IdeViewMode.Hierarchical:
                    canCreateModel = false;
                    break;
                  default:
                    canCreateModel = e.Enabled;
                    break;
                }
                e.Enabled = canCreateModel;
                e.Handled = true;
                return;
              case CmdIds.NewProfile:
                // The New* ids each ask the selected node whether one node type applies:
                // ModelAlias for NewProfile, CurveOnDates for NewCurve, MatrixOnDates for
                // NewMatrix, and Schedule for NewVersion.
                e.Enabled = keyInfo.IsApplicable(KeyRefType.ModelAlias);
                e.Handled = true;
                return;
              case CmdIds.NewCurve:
                e.Enabled = keyInfo.IsApplicable(KeyRefType.CurveOnDates);
                e.Handled = true;
                return;
              case CmdIds.NewMatrix:
                e.Enabled = keyInfo.IsApplicable(KeyRefType.MatrixOnDates);
                e.Handled = true;
                return;
              case CmdIds.NewVersion:
                e.Enabled = keyInfo.IsApplicable(KeyRefType.Schedule);
                e.Handled = true;
                return;
              case CmdIds.Undo:
              case CmdIds.Redo:
              case CmdIds.Cut:
                if (this.DkPane2.ActivePane == null)
                  return;
                // PaneId.Browser is the browser grid; any other active pane enables the command outright
                // and leaves the decision to that pane's own handling.
                if (this.DkPane2.ActivePane.Id == PaneId.Browser)
                {
                  // In the grid, Undo, Redo and Cut apply only to model property rows in EditTable
                  // and need a selection there. Every other node or view disables them.
                  if (this._ViewMode == IdeViewMode.EditTable)
                  {
                    switch (keyInfo.RefType)
                    {
                      case KeyRefType.ModelProperties:
                      case KeyRefType.ModelPropertyValues:
                        e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                        break;
                      default:
                        e.Enabled = false;
                        break;
                    }
                  }
                  else
                    e.Enabled = false;
                }
                else
                  e.Enabled = true;
                e.Handled = true;
                return;
              case CmdIds.Copy:
                if (this.DkPane2.ActivePane == null)
                  return;
                if (this.DkPane2.ActivePane.Id == PaneId.Browser)
                {
                  // In the grid, Copy follows the node type in EditTable and Hierarchical. The
                  // matrix group lists MatrixCells and has no MatrixTenorVersions, so a
                  // MatrixTenorVersions node falls to the default branch and disables Copy.
                  switch (this._ViewMode)
                  {
                    case IdeViewMode.EditTable:
                    case IdeViewMode.Hierarchical:
                      switch (keyInfo.RefType)
                      {
                        case KeyRefType.Model:
                        case KeyRefType.Folder:
                        case KeyRefType.ModelAlias:
                          e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                          break;
                        case KeyRefType.CurveOnDates:
                        case KeyRefType.CurveVersions:
                        case KeyRefType.CurveValues:
                        case KeyRefType.CurveTenorVersions:
                        case KeyRefType.CurveTenors:
                          e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                          break;
                        case KeyRefType.MatrixOnDates:
                        case KeyRefType.MatrixVersions:
                        case KeyRefType.MatrixValues:
                        case KeyRefType.MatrixTenors:
                        case KeyRefType.MatrixCells:
                          e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                          break;
                        case KeyRefType.StructureOnDates:
                        case KeyRefType.StructureVersions:
                        case KeyRefType.StructureValues:
                        case KeyRefType.StructureTenorVersions:
                        case KeyRefType.StructureTenors:
                          e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                          break;
                        case KeyRefType.SeriesOnDates:
                        case KeyRefType.SeriesVersions:
                        case KeyRefType.SeriesValues:
                          e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                          break;
                        case KeyRefType.ModelProperties:
                        case KeyRefType.ModelPropertyValues:
                          e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                          break;
                        default:
                          e.Enabled = false;
                          break;
                      }
                      break;
                    case IdeViewMode.TreeView:
                      // TreeView ignores the node type and enables Copy with any selection.
                      e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                      break;
                    default:
                      e.Enabled = false;
                      break;
                  }
                }
                else
                  e.Enabled = true;
                e.Handled = true;
                return;
              case CmdIds.Paste:
                if (this.DkPane2.ActivePane == null)
                  return;
                if (this.DkPane2.ActivePane.Id == PaneId.Browser)
                {
                  // Paste into property rows needs a selection. Paste onto a Folder node, or in
                  // TreeView, depends only on the clipboard holding URIs that
                  // UriBase.IsModelOrAliasUri accepts, not on the grid's selection.
                  switch (this._ViewMode)
                  {
                    case IdeViewMode.EditTable:
                    case IdeViewMode.Hierarchical:
                      switch (keyInfo.RefType)
                      {
                        case KeyRefType.ModelProperties:
                        case KeyRefType.ModelPropertyValues:
                          e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                          break;
                        case KeyRefType.Folder:
                          // The predicate is passed as a method group, so ClipboardManager applies
                          // IsModelOrAliasUri to the clipboard's URI strings.
                          e.Enabled = ClipboardManager.ContainsUris(new Func<string, bool>(UriBase.IsModelOrAliasUri));
                          break;
                        default:
                          e.Enabled = false;
                          break;
                      }
                      break;
                    case IdeViewMode.TreeView:
                      e.Enabled = ClipboardManager.ContainsUris(new Func<string, bool>(UriBase.IsModelOrAliasUri));
                      break;
                    default:
                      e.Enabled = false;
                      break;
                  }
                }
                else
                  e.Enabled = true;
                e.Handled = true;
                return;
              case CmdIds.OpenEdit:
                // OpenEdit mostly defers to the browser's CanEdit. The exception is TreeView,
                // where a selection of one row or more is enough.
                switch (this._ViewMode)
                {
                  case IdeViewMode.EditTable:
                    switch (keyInfo.RefType)
                    {
                      case KeyRefType.MatrixTenors:
                      case KeyRefType.Model:
                      case KeyRefType.Folder:
                      case KeyRefType.ModelAlias:
                      case KeyRefType.CurveTenors:
                        e.Enabled = this._IdeBrowser.CanEdit();
                        break;
                      case KeyRefType.ModelProperties:
                        if (this._IdeBrowser.CanEdit())
                        {
                          // For a ModelProperties node, CanEdit must pass and the selected item
                          // must read as a ModelPropertyValue whose type is not static. A null
                          // item, or a static property type, leaves OpenEdit disabled.
                          ModelPropertyValue selItem = this._IdeBrowser.GetSelItem<ModelPropertyValue>();
                          e.Enabled = selItem != null && !selItem.Type.IsStatic();
                          break;
                        }
                        e.Enabled = false;
                        break;
                      case KeyRefType.ModelPropertyValues:
                        e.Enabled = this._IdeBrowser.CanEdit();
                        break;
                      default:
                        e.Enabled = false;
                        break;
                    }
                    break;
                  case IdeViewMode.TreeView:
                    e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                    break;
                  case IdeViewMode.GridView:
                  case IdeViewMode.SelectView:
                    e.Enabled = this._IdeBrowser.CanEdit();
                    break;
                  default:
                    e.Enabled = false;
                    break;
                }
                e.Handled = true;
                return;
              case CmdIds.Delete:
                switch (this._ViewMode)
                {
                  // Delete in EditTable needs a selection on model, folder, alias, curve, matrix,
                  // structure and series nodes and on ModelPropertyValues. ModelProperties is not
                  // listed, so it falls to the default branch and stays disabled.
                  case IdeViewMode.EditTable:
                    switch (keyInfo.RefType)
                    {
                      case KeyRefType.Model:
                      case KeyRefType.Folder:
                      case KeyRefType.ModelAlias:
                        e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                        break;
                      case KeyRefType.CurveOnDates:
                      case KeyRefType.CurveVersions:
                      case KeyRefType.CurveValues:
                      case KeyRefType.CurveTenorVersions:
                      case KeyRefType.CurveTenors:
                        e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                        break;
                      case KeyRefType.MatrixOnDates:
                      case KeyRefType.MatrixVersions:
                      case KeyRefType.MatrixValues:
                      case KeyRefType.MatrixTenorVersions:
                      case KeyRefType.MatrixTenors:
                        e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                        break;
                      case KeyRefType.StructureOnDates:
                      case KeyRefType.StructureVersions:
                      case KeyRefType.StructureValues:
                      case KeyRefType.StructureTenorVersions:
                      case KeyRefType.StructureTenors:
                        e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                        break;
                      case KeyRefType.SeriesOnDates:
                      case KeyRefType.SeriesVersions:
                      case KeyRefType.SeriesValues:
                        e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                        break;
                      case KeyRefType.ModelPropertyValues:
                        e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                        break;
                      default:
                        e.Enabled = false;
                        break;
                    }
                    break;
                  case IdeViewMode.Hierarchical:
                    // In Hierarchical only Model and Folder nodes allow Delete, each needing a
                    // selection.
                    switch (keyInfo.RefType)
                    {
                      case KeyRefType.Model:
                      case KeyRefType.Folder:
                        e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                        break;
                      default:
                        e.Enabled = false;
                        break;
                    }
                    break;
                  case IdeViewMode.GridView:
                  case IdeViewMode.SelectView:
                  case IdeViewMode.TreeView:
                    // GridView, SelectView and TreeView allow Delete with any selection, whatever
                    // the node type.
                    e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                    break;
                  default:
                    e.Enabled = false;
                    break;
                }
                e.Handled = true;
                return;
              case CmdIds.CloneModel:
                bool canClone;
                // CloneModel exists only in EditTable on a Folder node, and there it follows
                // CanEdit rather than the selection count.
                if (this._ViewMode == IdeViewMode.EditTable)
                  canClone = keyInfo.RefType == KeyRefType.Folder && this._IdeBrowser.CanEdit();
                else
                  canClone = false;
                e.Enabled = canClone;
                e.Handled = true;
                return;
              case CmdIds.Properties:
                switch (this._ViewMode)
                {
                  case IdeViewMode.EditTable:
                    switch (keyInfo.RefType)
                    {
                      case KeyRefType.Model:
                      case KeyRefType.Folder:
                        // This branch is reached only when _ViewMode is EditTable, so the
                        // condition always resolves to the selection test: Model and Folder nodes
                        // need at least one selected row. The dated, version and tenor nodes below
                        // use CanEdit instead.
                        e.Enabled = this._ViewMode == IdeViewMode.Hierarchical ? this._IdeBrowser.CanEdit() : this._IdeBrowser.SelRowsSize > 0;
                        break;
                      case KeyRefType.CurveOnDates:
                      case KeyRefType.MatrixOnDates:
                      case KeyRefType.StructureOnDates:
                      case KeyRefType.ModelAlias:
                      case KeyRefType.SeriesOnDates:
                        e.Enabled = this._IdeBrowser.CanEdit();
                        break;
                      case KeyRefType.CurveVersions:
                      case KeyRefType.MatrixVersions:
                      case KeyRefType.StructureVersions:
                      case KeyRefType.SeriesVersions:
                        e.Enabled = this._IdeBrowser.CanEdit();
                        break;
                      case KeyRefType.MatrixTenors:
                      case KeyRefType.StructureTenors:
                      case KeyRefType.CurveTenors:
                        e.Enabled = this._IdeBrowser.CanEdit();
                        break;
                      case KeyRefType.MatrixTenorVersions:
                      case KeyRefType.StructureTenorVersions:
                      case KeyRefType.CurveTenorVersions:
                        e.Enabled = this._IdeBrowser.CanEdit();
                        break;
                      default:
                        e.Enabled = false;
                        break;
                    }
                    break;
                  case IdeViewMode.Hierarchical:
                    // In Hierarchical, Properties needs a Folder or Model node and CanEdit.
                    // TreeView needs only a selection, and GridView and SelectView need only
                    // CanEdit.
                    e.Enabled = (keyInfo.RefType == KeyRefType.Folder || keyInfo.RefType == KeyRefType.Model) && this._IdeBrowser.CanEdit();
                    break;
                  case IdeViewMode.TreeView:
                    e.Enabled = this._IdeBrowser.SelRowsSize > 0;
                    break;
                  case IdeViewMode.GridView:
                  case IdeViewMode.SelectView:
                    e.Enabled = this._IdeBrowser.CanEdit();
                    break;
                  default:
                    e.Enabled = false;
                    break;
                }
                e.Handled = true;
                return;
              case CmdIds.CopyTo:
                // CopyTo needs exactly one selected row on a Model or ModelAlias node. MoveTo
                // below is stricter and accepts Model nodes only, for example disabling on an
                // alias node even with one row selected.
                if (this._ViewMode == IdeViewMode.EditTable)
                {
                  switch (keyInfo.RefType)
                  {
                    case KeyRefType.Model:
                    case KeyRefType.ModelAlias:
                      e.Enabled = this._IdeBrowser.SelRowsSize == 1;
                      break;
                    default:
                      e.Enabled = false;
                      break;
                  }
                }
                else
                  e.Enabled = false;
                e.Handled = true;
                return;
              case CmdIds.MoveTo:
                bool canMove;
                if (this._ViewMode == IdeViewMode.EditTable)
                  canMove = keyInfo.RefType == KeyRefType.Model && this._IdeBrowser.SelRowsSize == 1;
                else
                  canMove = false;
                e.Enabled = canMove;
                e.Handled = true;
                return;
              case CmdIds.DeleteFromWorkspace:
                bool canRemove;
                // Outside EditTable, DeleteFromWorkspace keeps the Enabled value the event arrived
                // with. Inside EditTable it needs a Folder node and at least one selected row.
                if (this._ViewMode == IdeViewMode.EditTable)
                  canRemove = keyInfo.RefType == KeyRefType.Folder && this._IdeBrowser.SelRowsSize > 0;
                else
                  canRemove = e.Enabled;
                e.Enabled = canRemove;
                e.Handled = true;
                return;
              case CmdIds.DeleteAll:
                bool canRemoveAll;
                if (this._ViewMode == IdeViewMode.EditTable)
                  canRemoveAll = keyInfo.RefType == KeyRefType.Folder && Workspace.HasModels;
                else
                  canRemoveAll = e.Enabled;
                e.Enabled = canRemoveAll;
                e.Handled = true;
                return;
              case CmdIds.ViewCalendar:
                // ViewCalendar needs exactly one selected row. For example, two selected rows on a
                // CurveVersions node, or on any TreeView item, disable it. Node types outside the
                // listed groups, and other views, disable it as well.
                switch (this._ViewMode)
                {
                  case IdeViewMode.EditTable:
                    switch (keyInfo.RefType)
                    {
                      case KeyRefType.Model:
                      case KeyRefType.Folder:
                      case KeyRefType.ModelAlias:
                        e.Enabled = this._IdeBrowser.SelRowsSize == 1;
                        break;
                      case KeyRefType.CurveOnDates:
                      case KeyRefType.CurveVersions:
                      case KeyRefType.CurveValues:
                      case KeyRefType.CurveTenorVersions:
                      case KeyRefType.CurveTenors:
                        e.Enabled = this._IdeBrowser.SelRowsSize == 1;
                        break;
                      case KeyRefType.MatrixOnDates:
                      case KeyRefType.MatrixVersions:
                      case KeyRefType.MatrixValues:
                      case KeyRefType.MatrixTenorVersions:
                      case KeyRefType.MatrixTenors:
                        e.Enabled = this._IdeBrowser.SelRowsSize == 1;
                        break;
                      case KeyRefType.StructureOnDates:
                      case KeyRefType.StructureVersions:
                      case KeyRefType.StructureValues:
                      case KeyRefType.StructureTenorVersions:
                      case KeyRefType.StructureTenors:
                        e.Enabled = this._IdeBrowser.SelRowsSize == 1;
                        break;
                      case KeyRefType.SeriesOnDates:
                      case KeyRefType.SeriesVersions:
                      case KeyRefType.SeriesValues:
                        e.Enabled = this._IdeBrowser.SelRowsSize == 1;
                        break;
                      default:
                        e.Enabled = false;
                        break;
                    }
                    break;
                  case IdeViewMode.TreeView:
                    e.Enabled = this._IdeBrowser.SelRowsSize == 1;
                    break;
                  default:
                    e.Enabled = false;
                    break;
                }
                e.Handled = true;
                return;
              case CmdIds.Relationships:
                bool canShowRelationships;
                // Relationships needs exactly one selected row, on a Folder node in EditTable or
                // on any item in TreeView. Every other view disables it.
                switch (this._ViewMode)
                {
                  case IdeViewMode.EditTable:
                    canShowRelationships = keyInfo.RefType == KeyRefType.Folder && this._IdeBrowser.SelRowsSize == 1;
                    break;
                  case IdeViewMode.TreeView:
                    canShowRelationships = this._IdeBrowser.SelRowsSize == 1;
                    break;
                  default:
                    canShowRelationships = false;
                    break;
                }
                e.Enabled = canShowRelationships;
                e.Handled = true;
                return;
              case CmdIds.GoTo:
              case CmdIds.GoToTemplateView:
              case CmdIds.GoToTemplate:
              case CmdIds.GoToDataSupplier:
              case CmdIds.GoToDataPackage:
              case CmdIds.GoToCategory:
                // The GoTo family needs exactly one selected row, whatever the view mode or node
                // type.
                e.Enabled = this._IdeBrowser.SelRowsSize == 1;
                e.Handled = true;
                return;
              default:
                return;
            }
          }
          return;
      }
    }
  }
}
