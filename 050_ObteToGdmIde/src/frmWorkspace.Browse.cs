/*
 * Fills the workspace's browser grid according to the node selected in the folder tree. When a
 * node is selected, frmWorkspace_IdeFolderAfterSelect sets the allowed view modes and the current
 * view mode for that kind of node, updates the caption and calls BrowseModels. BrowseModels first
 * clears shared browse state through ResetBrowseInfo. It then dispatches on the node's reference
 * type and the current view mode to one browser Show method, storing any events, identities or
 * links fetched through the API on the model manager first. The filters pane is closed except for
 * results and filter nodes, and a change of filter selection re-runs the results query.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Types;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Ide;

internal partial class frmWorkspace : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
{
  /// <summary>
  /// With isNew true the browser, filter menu and info text are rebuilt from scratch; with isNew
  /// false only results or audit info are re-shown, though ResetBrowseInfo still clears the browser
  /// first in both cases.
  /// </summary>
  private void BrowseModels(bool isNew = true)
  {
    // The selected node is read once, and every branch below dispatches on its RefType, Id, Code
    // or parameters.
    KeyInfo selNodeInfo = this.IdeFolders.SelNodeInfo;
    this.ResetBrowseInfo();
    if (isNew)
    {
      this.Menus.ClearFilter();
      // HideFiltersPane leaves the pane open when the node is Results, Filters or Filter, so the
      // Results case below can still read its criteria.
      this.HideFiltersPane(selNodeInfo);
      this._IdeBrowser.Reset();
      this.cbModels.InfoText = (string) null;
      // Each handled case calls at most one Show method and returns; a node type with no case
      // leaves the browser empty after the reset above.
      switch (selNodeInfo.RefType)
      {
        case KeyRefType.Curve:
        case KeyRefType.ModelCurve:
          // IdeViewMode is matched by exact value, so a mode with extra flag bits set falls to
          // default and nothing is shown.
          switch (this._ViewMode)
          {
            case IdeViewMode.Data:
              // The node's Month and Year parameters are read as integers and passed to
              // ShowCurveDates together with the curve looked up by Id.
              this._IdeBrowser.ShowCurveDates(Workspace.Models.FindCurve(selNodeInfo.Id), selNodeInfo.GetParameterAsInteger("Month"), selNodeInfo.GetParameterAsInteger("Year"));
              return;
            case IdeViewMode.Events:
              // The fetched events are stored on the model manager before display, so the manager
              // holds the same set the grid shows.
              this._ModelMngr.SelEvents = this.API.GetEvents(selNodeInfo.Id, OriginKind.Curve);
              this._IdeBrowser.ShowEvents(this._ModelMngr.SelEvents);
              return;
            case IdeViewMode.UserData:
              this._ModelMngr.SelIdentities = this.API.GetIdentities(selNodeInfo.Id, OriginKind.Curve);
              this._IdeBrowser.ShowIdentities(this._ModelMngr.SelIdentities);
              return;
            case IdeViewMode.AuditInfo:
              // Audit info is keyed by the workspace's currently selected curve URI, not by
              // selNodeInfo.Id, so it depends on the workspace selection matching the tree node.
              this._IdeBrowser.ShowAuditInfos(Workspace.Models.SelCurveUri);
              return;
            default:
              return;
          }
        case KeyRefType.CurveDate:
          this._IdeBrowser.ShowCurveVersions(Workspace.Models.FindCurveDate(selNodeInfo.Id));
          return;
        case KeyRefType.Matrix:
        case KeyRefType.ModelMatrix:
          switch (this._ViewMode)
          {
            case IdeViewMode.Data:
              this._IdeBrowser.ShowMatrixDates(Workspace.Models.FindMatrix(selNodeInfo.Id), selNodeInfo.GetParameterAsInteger("Month"), selNodeInfo.GetParameterAsInteger("Year"));
              return;
            case IdeViewMode.Events:
              this._ModelMngr.SelEvents = this.API.GetEvents(selNodeInfo.Id, OriginKind.Matrix);
              this._IdeBrowser.ShowEvents(this._ModelMngr.SelEvents);
              return;
            case IdeViewMode.UserData:
              this._ModelMngr.SelIdentities = this.API.GetIdentities(selNodeInfo.Id, OriginKind.Matrix);
              this._IdeBrowser.ShowIdentities(this._ModelMngr.SelIdentities);
              return;
            case IdeViewMode.AuditInfo:
              this._IdeBrowser.ShowAuditInfos(Workspace.Models.SelMatrixUri);
              return;
            default:
              return;
          }
        case KeyRefType.MatrixDate:
          this._IdeBrowser.ShowMatrixVersions(Workspace.Models.FindMatrixDate(selNodeInfo.Id));
          return;
        // A tenors folder shows its list whatever the view mode is.
        case KeyRefType.MatrixTenors:
          this._IdeBrowser.ShowMatrixTenors(Workspace.Models.FindMatrix(selNodeInfo.Id));
          return;
        case KeyRefType.MatrixTenor:
          // Only Data and UserData are handled for a matrix tenor, matching the two views allowed
          // for it in frmWorkspace_IdeFolderAfterSelect.
          switch (this._ViewMode)
          {
            case IdeViewMode.Data:
              this._IdeBrowser.ShowMatrixTenorVersions(Workspace.Models.FindMatrixTenor(selNodeInfo.Id));
              return;
            case IdeViewMode.UserData:
              this._ModelMngr.SelIdentities = this.API.GetIdentities(selNodeInfo.Id, OriginKind.MatrixTenor);
              this._IdeBrowser.ShowIdentities(this._ModelMngr.SelIdentities);
              return;
            default:
              return;
          }
        case KeyRefType.ModelProperties:
          this._ModelMngr.ShowModelProperties(selNodeInfo);
          return;
        case KeyRefType.Results:
          // ShowFilters loads the filters for the selected model and the node's Code before
          // GetCriteria reads them, so the results query uses the filters just loaded.
          this.FiltersView1.ShowFilters(Workspace.Models.SelModel, selNodeInfo.Code);
          this._IdeBrowser.ShowResults(this.FiltersView1.GetCriteria());
          return;
        case KeyRefType.Models:
          switch (this._ViewMode)
          {
            case IdeViewMode.Data:
              this._IdeBrowser.ShowModels(Workspace.Models.ToModelInfos());
              return;
            // The combined value Data | Versions is the versions view; plain Data lists the models
            // instead.
            case IdeViewMode.Data | IdeViewMode.Versions:
              this._IdeBrowser.ShowVersions(Workspace.Models);
              return;
            default:
              return;
          }
        case KeyRefType.Model:
          switch (this._ViewMode)
          {
            case IdeViewMode.Data:
              this._IdeBrowser.ShowModelData(Workspace.Models.Find(selNodeInfo.Id));
              return;
            case IdeViewMode.Data | IdeViewMode.Versions:
              this._IdeBrowser.ShowVersions(Workspace.Models.Find(selNodeInfo.Id));
              return;
            case IdeViewMode.Data | IdeViewMode.Links:
              // The links are stored on the model manager and then shown against the selected
              // model rather than against a model looked up by Id.
              this._ModelMngr.SelLinks = this.API.GetLinksFromModel(selNodeInfo.Id);
              this._IdeBrowser.ShowModelLinks(Workspace.Models.SelModel, this._ModelMngr.SelLinks);
              return;
            case IdeViewMode.Events:
              this._ModelMngr.SelEvents = this.API.GetEvents(selNodeInfo.Id, OriginKind.Model);
              this._IdeBrowser.ShowEvents(this._ModelMngr.SelEvents);
              return;
            case IdeViewMode.UserData:
              this._ModelMngr.SelIdentities = this.API.GetIdentities(selNodeInfo.Id, OriginKind.Model);
              this._IdeBrowser.ShowIdentities(this._ModelMngr.SelIdentities);
              return;
            case IdeViewMode.AuditInfo:
              this._IdeBrowser.ShowAuditInfos(Workspace.Models.SelModelUri);
              return;
            default:
              return;
          }
        case KeyRefType.Profile:
          switch (this._ViewMode)
          {
            case IdeViewMode.Data:
              this._IdeBrowser.ShowVersions(Workspace.Models.FindProfile(selNodeInfo.Id));
              return;
            case IdeViewMode.Events:
              this._ModelMngr.SelEvents = this.API.GetEvents(selNodeInfo.Id, OriginKind.Profile);
              this._IdeBrowser.ShowEvents(this._ModelMngr.SelEvents);
              return;
            case IdeViewMode.UserData:
              this._ModelMngr.SelIdentities = this.API.GetIdentities(selNodeInfo.Id, OriginKind.Profile);
              this._IdeBrowser.ShowIdentities(this._ModelMngr.SelIdentities);
              return;
            case IdeViewMode.AuditInfo:
              this._IdeBrowser.ShowAuditInfos(Workspace.Models.SelProfileUri);
              return;
            default:
              return;
          }
        case KeyRefType.Version:
          // A version node supports only events and audit info; its Data view shows nothing.
          switch (this._ViewMode)
          {
            case IdeViewMode.Events:
              this._ModelMngr.SelEvents = this.API.GetEvents(selNodeInfo.Id, OriginKind.Version);
              this._IdeBrowser.ShowEvents(this._ModelMngr.SelEvents);
              return;
            case IdeViewMode.AuditInfo:
              this._IdeBrowser.ShowAuditInfos(Workspace.Models.SelVersionUri);
              return;
            default:
              return;
          }
        case KeyRefType.CurveTenors:
          this._IdeBrowser.ShowTenors(Workspace.Models.FindCurve(selNodeInfo.Id));
          return;
        case KeyRefType.CurveTenor:
          switch (this._ViewMode)
          {
            case IdeViewMode.Data:
              this._IdeBrowser.ShowTenorVersions(Workspace.Models.FindTenor(selNodeInfo.Id));
              return;
            case IdeViewMode.UserData:
              this._ModelMngr.SelIdentities = this.API.GetIdentities(selNodeInfo.Id, OriginKind.Tenor);
              this._IdeBrowser.ShowIdentities(this._ModelMngr.SelIdentities);
              return;
            default:
              return;
          }
        case KeyRefType.Option:
        case KeyRefType.ModelOption:
          switch (this._ViewMode)
          {
            case IdeViewMode.Data:
              this._IdeBrowser.ShowOptionDates(Workspace.Models.FindOption(selNodeInfo.Id), selNodeInfo.GetParameterAsInteger("Month"), selNodeInfo.GetParameterAsInteger("Year"));
              return;
            case IdeViewMode.Events:
              this._ModelMngr.SelEvents = this.API.GetEvents(selNodeInfo.Id, OriginKind.Option);
              this._IdeBrowser.ShowEvents(this._ModelMngr.SelEvents);
              return;
            case IdeViewMode.UserData:
              this._ModelMngr.SelIdentities = this.API.GetIdentities(selNodeInfo.Id, OriginKind.Option);
              this._IdeBrowser.ShowIdentities(this._ModelMngr.SelIdentities);
              return;
            case IdeViewMode.AuditInfo:
              this._IdeBrowser.ShowAuditInfos(Workspace.Models.SelOptionUri);
              return;
            default:
              return;
          }
        case KeyRefType.OptionDate:
          this._IdeBrowser.ShowOptionVersions(Workspace.Models.FindOptionDate(selNodeInfo.Id));
          return;
        case KeyRefType.OptionTenors:
          this._IdeBrowser.ShowOptionTenors(Workspace.Models.FindOption(selNodeInfo.Id));
          return;
        case KeyRefType.OptionTenor:
          // Unlike matrix and curve tenors, an option tenor shows its versions regardless of the
          // view mode.
          this._IdeBrowser.ShowOptionTenorVersions(Workspace.Models.FindOptionTenor(selNodeInfo.Id));
          return;
        case KeyRefType.Structure:
        case KeyRefType.ModelStructure:
          switch (this._ViewMode)
          {
            case IdeViewMode.Data:
              this._IdeBrowser.ShowStructureDates(Workspace.Models.FindStructure(selNodeInfo.Id), selNodeInfo.GetParameterAsInteger("Month"), selNodeInfo.GetParameterAsInteger("Year"));
              return;
            case IdeViewMode.AuditInfo:
              this._IdeBrowser.ShowAuditInfos(Workspace.Models.SelStructureUri);
              return;
            default:
              return;
          }
        case KeyRefType.StructureDate:
          this._IdeBrowser.ShowStructureVersions(Workspace.Models.FindStructureDate(selNodeInfo.Id));
          // This is the last case, so break ends the method just as return does in the cases
          // above.
          break;
      }
    }
    else
    {
      // The refresh path keeps the current filters; it re-shows results without arguments, and
      // entity nodes are only re-shown in AuditInfo mode, through the same parameterless
      // ShowResults.
      switch (selNodeInfo.RefType)
      {
        case KeyRefType.Results:
          this._IdeBrowser.ShowResults();
          return;
        case KeyRefType.Curve:
        case KeyRefType.Matrix:
        case KeyRefType.Model:
        case KeyRefType.Option:
        case KeyRefType.Profile:
        case KeyRefType.Structure:
        case KeyRefType.Version:
          if (this._ViewMode == IdeViewMode.AuditInfo)
          {
            this._IdeBrowser.ShowResults();
            break;
          }
          break;
      }
    }
  }

  /// <summary>
  /// Moves the workspace selection to the parent of the version row selected in the browser, then
  /// selects that version by Id; the parent is selected first so the version can be found under it.
  /// </summary>
  private void SelectConsolidatedVersion()
  {
    // No selected row means nothing to do.
    object selItem = this._IdeBrowser.GetSelItem<object>();
    if (selItem == null)
      return;
    if (selItem is ObteTo.Gdm.API.Version)
    {
      ObteTo.Gdm.API.Version o = (ObteTo.Gdm.API.Version) selItem;
      // A generic version's parent is its profile; the other version kinds below use their curve,
      // matrix, option or structure date instead.
      Workspace.Models.SelectProfile(o.ProfileId);
      this._IdeBrowser.SelectVersion(o.Id);
    }
    else if (selItem is CurveVersion)
    {
      CurveVersion o = (CurveVersion) selItem;
      Workspace.Models.SelectCurveDate(o.CurveDateId);
      this._IdeBrowser.SelectCurveVersion(o.Id);
    }
    else if (selItem is MatrixVersion)
    {
      MatrixVersion o = (MatrixVersion) selItem;
      Workspace.Models.SelectMatrixDate(o.MatrixDateId);
      this._IdeBrowser.SelectMatrixVersion(o.Id);
    }
    else if (selItem is OptionVersion)
    {
      OptionVersion o = (OptionVersion) selItem;
      Workspace.Models.SelectOptionDate(o.OptionDateId);
      this._IdeBrowser.SelectOptionVersion(o.Id);
    }
    else
    {
      // Any selected item that is not one of the five version types is ignored.
      if (!(selItem is StructureVersion))
        return;
      StructureVersion o = (StructureVersion) selItem;
      Workspace.Models.SelectStructureDate(o.StructureDateId);
      this._IdeBrowser.SelectStructureVersion(o.Id);
    }
  }

  /// <summary>
  /// A change in the filters view clears the browser and model manager state, then re-queries
  /// results only while a Results node is selected in the tree.
  /// </summary>
  private void FiltersView1_SelectionChanged(object sender, EventArgs e)
  {
    KeyInfo selNodeInfo = this.IdeFolders.SelNodeInfo;
    this.ResetBrowseInfo();
    this.Menus.ClearFilter();
    this._IdeBrowser.Reset();
    // DoEvents lets the cleared grid repaint before the results query runs.
    Application.DoEvents();
    if (selNodeInfo.RefType != KeyRefType.Results)
      return;
    // Criteria are read fresh from the filters view, so the new selection drives the query.
    this._IdeBrowser.ShowResults(this.FiltersView1.GetCriteria());
  }

  /// <summary>
  /// Shared reset used before every browse: empties the grid, resets the model manager and drops
  /// the remembered report column.
  /// </summary>
  private void ResetBrowseInfo()
  {
    this._IdeBrowser.Clear();
    this._ModelMngr.Reset();
    this._SelCol = (ReportColumn) null;
  }

  /// <summary>
  /// Opens the filters pane only if it exists and is closed; an open or missing pane is left as is.
  /// </summary>
  private void ShowFiltersPane()
  {
    Pane pane = this.DkPane3.FindPane(PaneId.ViewFilters);
    if (pane == null || !pane.Closed)
      return;
    this.DkPane3.ShowPane(pane.Id);
    // Layout is recalculated after the pane is shown, so the filters view sizes itself to the
    // opened pane.
    this.FiltersView1.RecalcLayout();
    Application.DoEvents();
  }

  /// <summary>
  /// With no argument ki is a default KeyInfo, and its RefType decides whether the pane closes,
  /// exactly as for any other node.
  /// </summary>
  private void HideFiltersPane(KeyInfo ki = default)
  {
    switch (ki.RefType)
    {
      case KeyRefType.Results:
      case KeyRefType.Filters:
      case KeyRefType.Filter:
        break;
      default:
        Pane pane = this.DkPane3.FindPane(PaneId.ViewFilters);
        // A missing or already closed pane needs no work.
        if (pane == null || pane.Closed)
          break;
        pane.Close();
        // The filters are cleared on close, so stale criteria are not carried to the next Results
        // node.
        this.FiltersView1.ClearFilters();
        this.FiltersView1.RecalcLayout();
        Application.DoEvents();
        break;
    }
  }

  /// <summary>
  /// For each handled node type, sets the allowed views and the current view, updates the caption,
  /// browses and marks the event handled; types with no case leave e.Handled unchanged.
  /// </summary>
  private void frmWorkspace_IdeFolderAfterSelect(
    object sender,
    IdeFolderNodeEventArgs e)
  {
    KeyInfo nodeInfo = e.NodeInfo;
    switch (nodeInfo.RefType)
    {
      case KeyRefType.Models:
        this._AllowedViews = IdeViewMode.Data | IdeViewMode.Versions;
        // The view mode is restored from the last mode remembered in _ViewInfo for that category
        // rather than being reset.
        this._ViewMode = this._ViewInfo.Models;
        this.SetCaption(nodeInfo);
        this.BrowseModels();
        e.Handled = true;
        break;
      case KeyRefType.Model:
        this._AllowedViews = IdeViewMode.Data | IdeViewMode.Versions | IdeViewMode.Links | IdeViewMode.Events | IdeViewMode.UserData | IdeViewMode.AuditInfo;
        this._ViewMode = this._ViewInfo.Model;
        this.SetCaption(nodeInfo);
        this.BrowseModels();
        e.Handled = true;
        break;
      case KeyRefType.Curve:
      case KeyRefType.Matrix:
      case KeyRefType.Option:
      case KeyRefType.Profile:
        this._AllowedViews = IdeViewMode.Data | IdeViewMode.Events | IdeViewMode.UserData | IdeViewMode.AuditInfo;
        // Curves, matrices, options and profiles share the mode remembered for profiles.
        this._ViewMode = this._ViewInfo.Profile;
        this.SetCaption(nodeInfo);
        this.BrowseModels();
        e.Handled = true;
        break;
      case KeyRefType.ModelCurve:
      case KeyRefType.ModelMatrix:
      case KeyRefType.ModelOption:
      case KeyRefType.ModelStructure:
        // Only Data is allowed, but the mode still comes from the profile memory and is not
        // clamped, so BrowseModels may receive, say, Events and take the matching curve, matrix or
        // option branch.
        this._AllowedViews = IdeViewMode.Data;
        this._ViewMode = this._ViewInfo.Profile;
        this.SetCaption(nodeInfo);
        this.BrowseModels();
        e.Handled = true;
        break;
      case KeyRefType.Structure:
        this._AllowedViews = IdeViewMode.Data | IdeViewMode.AuditInfo;
        this._ViewMode = this._ViewInfo.Profile;
        this.SetCaption(nodeInfo);
        this.BrowseModels();
        e.Handled = true;
        break;
      case KeyRefType.Version:
        this._AllowedViews = IdeViewMode.Events | IdeViewMode.AuditInfo;
        this._ViewMode = this._ViewInfo.Version;
        this.SetCaption(nodeInfo);
        this.BrowseModels();
        e.Handled = true;
        break;
      case KeyRefType.CurveDate:
      case KeyRefType.MatrixDate:
      case KeyRefType.OptionDate:
      case KeyRefType.StructureDate:
        this._AllowedViews = IdeViewMode.Data;
        // HasFlag keeps the mode when it contains every allowed bit: Data | Versions keeps its
        // value, while Events becomes Data.
        if (!this._ViewMode.HasFlag(this._AllowedViews))
          this._ViewMode = IdeViewMode.Data;
        this.SetCaption(nodeInfo);
        this.BrowseModels();
        e.Handled = true;
        break;
      case KeyRefType.MatrixTenors:
      case KeyRefType.OptionTenor:
      case KeyRefType.OptionTenors:
      case KeyRefType.CurveTenors:
        this._AllowedViews = IdeViewMode.Data;
        if (!this._ViewMode.HasFlag(this._AllowedViews))
          this._ViewMode = IdeViewMode.Data;
        this.SetCaption(nodeInfo);
        this.BrowseModels();
        e.Handled = true;
        break;
      case KeyRefType.MatrixTenor:
      case KeyRefType.CurveTenor:
        this._AllowedViews = IdeViewMode.Data | IdeViewMode.UserData;
        // HasFlag needs both bits here: a mode of UserData alone fails the test and becomes Data,
        // and only a mode containing Data | UserData is kept.
        if (!this._ViewMode.HasFlag(this._AllowedViews))
          this._ViewMode = IdeViewMode.Data;
        this.SetCaption(nodeInfo);
        this.BrowseModels();
        e.Handled = true;
        break;
      // Properties and results have a single view, so the mode is forced to Data.
      case KeyRefType.ModelProperties:
      case KeyRefType.Results:
        this._AllowedViews = IdeViewMode.Data;
        this._ViewMode = IdeViewMode.Data;
        this.SetCaption(nodeInfo);
        this.BrowseModels();
        e.Handled = true;
        break;
      // Model version nodes are likewise forced to Data with only that view allowed.
      case KeyRefType.ModelVersions:
      case KeyRefType.ModelVersion:
        this._AllowedViews = IdeViewMode.Data;
        this._ViewMode = IdeViewMode.Data;
        this.SetCaption(nodeInfo);
        this.BrowseModels();
        e.Handled = true;
        break;
    }
  }
}
