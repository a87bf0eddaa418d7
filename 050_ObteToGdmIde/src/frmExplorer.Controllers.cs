/*
 * Connects the explorer form's folder tree, browser list, search bar, workspace and six data
 * charts (series, vector, curve, aggregated curve, matrix, structure). Items selected in the
 * browser are turned into URIs, split by kind and handed to the matching chart, and then the first
 * chart that accepted items is brought to the front. Persistence gathers each child control's
 * saved state into one StoreData under fixed keys, and the store comes from the base form's server
 * store. The search methods keep the shared _SearchInfo object in step with the search bar, and
 * the order of updates there matters because the bar builds criteria from the fields set just
 * before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using Microsoft.Win32;
using XtremeCommandBars;

#region "--- Global Usings---"

using DateTime = System.DateTime;

#endregion

namespace ObteTo.Gdm.Ide
{
    internal partial class frmExplorer : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
    {

        #region "--- Persistence ---"

        #region "--- IPersistence ---"

        #region "--- Methods ---" 

        /// <summary>
        /// Builds one StoreData from the workspace's and each chart's saved state, each serialized
        /// under its own key. A child that returns anything other than a StoreData, null included,
        /// is left out, so anything reading this back must cope with any key being absent and must
        /// use these same key strings.
        /// </summary>
        private object GetPersistenceData()
        {
            var data = new StoreData();

            if (((IPersistence)Workspace).GetPersistenceData() is StoreData info)
            {
                data.SetSerialized("IdeWorkspace", info, typeof(StoreData));
            }

            if (((IPersistence)SeriesDataChart1).GetPersistenceData() is StoreData seriesData)
            {
                data.SetSerialized("SeriesDataChart", seriesData, typeof(StoreData));
            }

            if (((IPersistence)VectorDataChart1).GetPersistenceData() is StoreData vectorData)
            {
                data.SetSerialized("VectorDataChart", vectorData, typeof(StoreData));
            }

            if (((IPersistence)CurveDataChart1).GetPersistenceData() is StoreData curveData)
            {
                data.SetSerialized("CurveDataChart", curveData, typeof(StoreData));
            }

            if (((IPersistence)AggregatedCurveDataChart1).GetPersistenceData() is StoreData aggregatedCurveData)
            {
                data.SetSerialized("AggregatedCurveDataChart", aggregatedCurveData, typeof(StoreData));
            }

            if (((IPersistence)MatrixDataChart1).GetPersistenceData() is StoreData matrixData)
            {
                data.SetSerialized("MatrixDataChart", matrixData, typeof(StoreData));
            }

            if (((IPersistence)StructureDataChart1).GetPersistenceData() is StoreData structureData)
            {
                data.SetSerialized("StructureDataChart", structureData, typeof(StoreData));
            }

            return data;
        }

        #endregion

        #region "--- Properties ---"

        /// <summary>
        /// Explicit interface members forward to private properties, so the form always reports
        /// itself as persistable.
        /// </summary>
        bool IPersistence.Persistable => Persistable;

        private bool Persistable => true;

        #endregion

        #endregion

        #region "--- IPersistenceStore ---"

        #region "--- Properties ---"

        /// <summary>
        /// Both HasStore and Store are read from the base form's server store on each access, not
        /// cached here.
        /// </summary>
        bool IPersistenceStore.HasStore => HasStore;

        private bool HasStore => base.HasServerStore;

        StoreBase IPersistenceStore.Store => Store;

        private StoreBase Store => base.ServerStore;

        #endregion

        #endregion

        #endregion

        #region "--- Methods ---"

        #region "--- Explorer ---"

        #region "--- Methods ---"

        /// <summary>
        /// Deletes the browser's selected items according to the selected folder's code: 528
        /// deletes data charts and 527 deletes workspaces, passing the selected names as strings.
        /// Any other code, or a null code, matches neither case and does nothing. Only after a
        /// delete that reports success does RaiseOnAfterSelect re-fire the folder selection, so the
        /// current folder's handlers run again and can refresh the list.
        /// </summary>
        private void DeleteSavedFolder()
        {
            string code = Folders.SelNodeInfo.Code;

            switch (code ?? "")
            {
                case "528":
                    if (MyApp.IdeManager.DeleteDataCharts(_IdeBrowser.GetSelItems<string>(ObteTo.Gdm.Base.TriState.True)))
                    {
                        Folders.RaiseOnAfterSelect();
                    }
                    break;
                case "527":
                    if (MyApp.IdeManager.DeleteWorkspaces(_IdeBrowser.GetSelItems<string>(ObteTo.Gdm.Base.TriState.True)))
                    {
                        Folders.RaiseOnAfterSelect();
                    }
                    break;
            }
        }

        /// <summary>
        /// Uses the same folder codes as DeleteSavedFolder but opens only the single selected item,
        /// and does not reselect the folder afterwards.
        /// </summary>
        private void OpenSavedFolder()
        {
            switch (Folders.SelNodeInfo.Code ?? "")
            {
                case "528":
                    MyApp.IdeManager.OpenDataChart(_IdeBrowser.GetSelItem<string>());
                    break;

                case "527":
                    MyApp.IdeManager.OpenWorkspace(_IdeBrowser.GetSelItem<string>());
                    break;
            }
        }

        #endregion

        #endregion

        #region "--- Browser Controller ---"

        #region "--- IBrowserCtlExt Members ---"

        /// <summary>
        /// A single URI is accepted only if UriBase.IsModelUri recognises it; otherwise false is
        /// returned without touching any chart, and a recognised one takes the full
        /// validate-and-activate path.
        /// </summary>
        public bool AddToChart(string uri)
        {
            return UriBase.IsModelUri(uri) && AddToChart(new[] { uri });
        }

        /// <summary>
        /// Defaults to validating the URIs and bringing the resulting chart tab to the front.
        /// </summary>
        public bool AddToChart(IEnumerable<string> uris)
        {
            return AddToChart(uris, true, true);
        }

        /// <summary>
        /// Routes a mixed list of URIs to every chart that accepts some of them and returns true if
        /// at least one chart added anything. Each ModelUri filter picks one kind out of the same
        /// array, and each successful add sets that kind's bit, so adding series and matrix URIs
        /// yields Series | Matrix. Those flags then drive ActivateChartTab, which shows only one
        /// chart.
        /// </summary>
        public bool AddToChart(IEnumerable<string> uris, bool validate, bool activate)
        {
            WaitCursor.Show();

            // Starts with no bits set; the result is just whether any bit was added.
            BaseTypeAttribute type = 0;

            if (validate)
            {
                // With validate set, the URIs are checked through API.ValidateUris and reduced to
                // the valid ones by ModelUri.GetValidUris before any chart sees them.
                uris = ModelUri.GetValidUris(API.ValidateUris(uris,
                    VersionInfo.IsGreaterThanEqualTo("4.4.4") ? ValidationCriteriaOption.None : ValidationCriteriaOption.None));
            }

            // Materialised once, so the six filters below all read the same array instead of
            // enumerating the validated sequence again.
            var modelUris = uris.ToArray();

            if (AddToChart(ModelUri.GetSeriesUris(modelUris), BaseTypeAttribute.Series))
            {
                type |= BaseTypeAttribute.Series;
            }

            if (AddToChart(ModelUri.GetVectorUris(modelUris), BaseTypeAttribute.Vector))
            {
                type |= BaseTypeAttribute.Vector;
            }

            if (AddToChart(ModelUri.GetAggregatedCurveUris(modelUris), BaseTypeAttribute.AggregatedCurve))
            {
                type |= BaseTypeAttribute.AggregatedCurve;
            }

            // Curve URIs are picked through the general GetModelUris filter with BaseType.Curve
            // rather than a dedicated method.
            if (AddToChart(ModelUri.GetModelUris(modelUris, ObteTo.Gdm.Base.BaseType.Curve), BaseTypeAttribute.Curve))
            {
                type |= BaseTypeAttribute.Curve;
            }

            if (AddToChart(ModelUri.GetMatrixUris(modelUris), BaseTypeAttribute.Matrix))
            {
                type |= BaseTypeAttribute.Matrix;
            }

            if (AddToChart(ModelUri.GetStructureUris(modelUris), BaseTypeAttribute.Structure))
            {
                type |= BaseTypeAttribute.Structure;
            }

            // With activate false, as DataChart_SkippedUris passes when the event was handled,
            // URIs are still added but the visible tab stays as it is.
            if (activate)
            {
                ActivateChartTab(type);
            }

            // Any chart accepting URIs makes type non-zero, so the result is true.
            return (int)type != 0;
        }

        /// <summary>
        /// Sends the whole list to one chart chosen by base type, without ModelUri filtering or
        /// validation. An empty input returns false before any chart is touched; NumericSeries and
        /// CurveNumericSeries both go to the series chart, and any base type not matched by a case
        /// label returns false.
        /// </summary>
        public bool AddToChart(IEnumerable<string> uris, ObteTo.Gdm.Base.BaseType baseType)
        {
            // AsArray yields an array so the length can be checked and the same array passed on.
            var uriArray = uris.AsArray();

            if (uriArray.Length == 0)
            {
                return false;
            }

            switch (baseType)
            {
                case ObteTo.Gdm.Base.BaseType.NumericSeries:
                case ObteTo.Gdm.Base.BaseType.CurveNumericSeries:
                    return SeriesDataChart1.AddModels(uriArray, false);

                    return VectorDataChart1.AddModels(uriArray, false);

                case ObteTo.Gdm.Base.BaseType.AggregatedCurve:
                    return AggregatedCurveDataChart1.AddModels(uriArray, false);

                case ObteTo.Gdm.Base.BaseType.Curve:
                    return CurveDataChart1.AddModels(uriArray, false);

                    return MatrixDataChart1.AddModels(uriArray, false);

                    return StructureDataChart1.AddModels(uriArray, false);
            }

            return false;
        }

        /// <summary>
        /// Unlike the three-argument overload, which tries every chart, this one stops at the first
        /// flag set in the order Series, Vector, AggregatedCurve, Curve, Matrix, Structure and
        /// returns that single chart's result. With Series | Matrix, for example, only the series
        /// chart receives the URIs; the callers above pass one flag each, so each filtered list
        /// reaches its own chart.
        /// </summary>
        public bool AddToChart(IEnumerable<string> uris, BaseTypeAttribute attributes)
        {
            var uriArray = uris.AsArray();

            if (uriArray.Length == 0)
            {
                return false;
            }

            if (attributes.HasFlag(BaseTypeAttribute.Series))
            {
                return SeriesDataChart1.AddModels(uriArray, false);
            }

            if (attributes.HasFlag(BaseTypeAttribute.Vector))
            {
                return VectorDataChart1.AddModels(uriArray, false);
            }

            if (attributes.HasFlag(BaseTypeAttribute.AggregatedCurve))
            {
                return AggregatedCurveDataChart1.AddModels(uriArray, false);
            }

            if (attributes.HasFlag(BaseTypeAttribute.Curve))
            {
                return CurveDataChart1.AddModels(uriArray, false);
            }

            if (attributes.HasFlag(BaseTypeAttribute.Matrix))
            {
                return MatrixDataChart1.AddModels(uriArray, false);
            }

            if (attributes.HasFlag(BaseTypeAttribute.Structure))
            {
                return StructureDataChart1.AddModels(uriArray, false);
            }

            return false;
        }

        /// <summary>
        /// Chooses which browser selection getter to call from the selected folder's reference
        /// type, because each history view exposes its rows as a different kind of URI (curve
        /// dates, matrix tenors, option versions and so on). Most cases use the validating
        /// overload, which activates the chart itself; the version-history cases call the base-type
        /// overload and activate the tab here only when the add succeeded. A reference type not
        /// listed does nothing.
        /// </summary>
        private void AddToChart()
        {
            KeyInfo selNodeInfo = Folders.SelNodeInfo;

            switch (selNodeInfo.RefType)
            {
                case KeyRefType.DailyBreakGroup:
                    // A daily break group folder adds its selected models only when its Id is
                    // positive; at zero or below nothing is added.
                    if (selNodeInfo.Id > 0)
                    {
                        AddToChart(_IdeBrowser.GetSelModelUris(ObteTo.Gdm.Base.TriState.True));
                        break;
                    }
                    break;

                case KeyRefType.SecurityModel:
                case KeyRefType.PriceModel:
                case KeyRefType.CurveModel:
                case KeyRefType.InterestRateCurveData:
                    AddToChart(_IdeBrowser.GetSelModelUris(ObteTo.Gdm.Base.TriState.True));
                    break;

                case KeyRefType.CurveDataHistory:
                case KeyRefType.InterestRateCurveDataHistory:
                    AddToChart(_IdeBrowser.GetSelCurveDateUris(ObteTo.Gdm.Base.TriState.True));
                    break;

                case KeyRefType.CurveVersionHistory:
                    AddToChart(_IdeBrowser.GetSelCurveVersionUris(ObteTo.Gdm.Base.TriState.True));
                    break;

                case KeyRefType.VolatilitySurfaceDataHistory:
                case KeyRefType.VolatilitySurfaceTenorHistory:
                    AddToChart(_IdeBrowser.GetSelMatrixDateUris(ObteTo.Gdm.Base.TriState.True));
                    break;

                case KeyRefType.VolatilitySurfaceTenorVersionHistory:
                    // The base-type overload neither validates nor activates, so the tab is
                    // selected here, and only when the chart reports success.
                    if (AddToChart(_IdeBrowser.GetSelMatrixVersionUris(ObteTo.Gdm.Base.TriState.True),
                                    ObteTo.Gdm.Base.BaseType.Matrix))
                    {
                        ActivateChartTab(BaseTypeAttribute.Matrix);
                    }
                    break;

                case KeyRefType.VolatilitySurfaceStrikeHistory:
                    AddToChart(_IdeBrowser.GetSelMatrixTenorUris(ObteTo.Gdm.Base.TriState.True));
                    break;

                case KeyRefType.VolatilitySurfaceStrikeVersionHistory:
                    // Strike version history URIs are sent to the series chart, so the Series tab
                    // is the one activated.
                    if (AddToChart(_IdeBrowser.GetSelMatrixTenorVersionUris(ObteTo.Gdm.Base.TriState.True),
                                    ObteTo.Gdm.Base.BaseType.NumericSeries))
                    {
                        ActivateChartTab(BaseTypeAttribute.Series);
                    }
                    break;

                case KeyRefType.TenorHistory:
                    AddToChart(_IdeBrowser.GetSelTenorUris(ObteTo.Gdm.Base.TriState.True));
                    break;

                case KeyRefType.TenorVersionHistory:
                    AddToChart(_IdeBrowser.GetSelTenorVersionUris(ObteTo.Gdm.Base.TriState.True));
                    break;

                case KeyRefType.OptionDataHistory:
                case KeyRefType.OptionStrikeHistory:
                    AddToChart(_IdeBrowser.GetSelOptionDateUris(ObteTo.Gdm.Base.TriState.True));
                    break;

                case KeyRefType.OptionVersionHistory:
                    if (AddToChart(_IdeBrowser.GetSelOptionVersionUris(ObteTo.Gdm.Base.TriState.True),
                                    ObteTo.Gdm.Base.BaseType.Structure))
                    {
                        ActivateChartTab(BaseTypeAttribute.Structure);
                    }
                    break;

                case KeyRefType.OptionTenorHistory:
                    AddToChart(_IdeBrowser.GetSelOptionTenorUris(ObteTo.Gdm.Base.TriState.True));
                    break;

                case KeyRefType.OptionTenorVersionHistory:
                    if (AddToChart(_IdeBrowser.GetSelOptionTenorVersionUris(ObteTo.Gdm.Base.TriState.True),
                                    ObteTo.Gdm.Base.BaseType.NumericSeries))
                    {
                        ActivateChartTab(BaseTypeAttribute.Series);
                    }
                    break;

                case KeyRefType.VolatilitySurfaceStrikeTenorGroupHistory:
                case KeyRefType.VolatilitySurfaceStrikeTenorGroupBreakpointHistory:
                    AddToChart(_IdeBrowser.GetSelStructureDateUris(ObteTo.Gdm.Base.TriState.True));
                    break;

                case KeyRefType.VolatilitySurfaceStrikeTenorGroupVersionHistory:
                    if (AddToChart(_IdeBrowser.GetSelStructureVersionUris(ObteTo.Gdm.Base.TriState.True),
                                    ObteTo.Gdm.Base.BaseType.Structure))
                    {
                        ActivateChartTab(BaseTypeAttribute.Structure);
                    }
                    break;

                // These folder lists hold plain models, so their selection is read as model URIs
                // and sorted into charts by kind.
                case KeyRefType.Models:
                case KeyRefType.DailyBreaks:
                case KeyRefType.ModelSearchResults:
                case KeyRefType.WorkspaceModels:
                case KeyRefType.FavouriteModels:
                    AddToChart(_IdeBrowser.GetSelModelUris(ObteTo.Gdm.Base.TriState.True));
                    break;

                case KeyRefType.ModelHierarchy:
                case KeyRefType.VolatilitySurfaceModel:
                case KeyRefType.ModelDailyBreakGroupHierarchy:
                    AddToChart(_IdeBrowser.GetSelModelUris(ObteTo.Gdm.Base.TriState.True));
                    break;

                case KeyRefType.ModelDailyBreakTradeDateHierarchy:
                case KeyRefType.ModelDailyBreakGroups:
                case KeyRefType.ModelDailyBreakStartDateHierarchy:
                    AddToChart(_IdeBrowser.GetSelModelUris(ObteTo.Gdm.Base.TriState.True));
                    break;
            }
        }

        /// <summary>
        /// Brings one chart's docking pane forward and recalculates that chart's layout. The checks
        /// form an else-if chain, so when several flags are set only the first in the order Series,
        /// Vector, Curve, AggregatedCurve, Matrix, Structure is shown; for Vector | Matrix the
        /// vector pane is selected. This order puts Curve before AggregatedCurve, unlike the order
        /// charts are filled in. With no flag set nothing changes.
        /// </summary>
        private void ActivateChartTab(BaseTypeAttribute type)
        {
            // Pending window messages are processed before the pane is switched.
            Application.DoEvents();

            if (type.HasFlag(BaseTypeAttribute.Series))
            {
                DkPane1.SelectPane(453);
                // RecalcLayout follows SelectPane, so the layout is worked out once the chart's
                // pane is the selected one.
                SeriesDataChart1.RecalcLayout();
            }
            else if (type.HasFlag(BaseTypeAttribute.Vector))
            {
                DkPane1.SelectPane(454);
                VectorDataChart1.RecalcLayout();

            }
            else if (type.HasFlag(BaseTypeAttribute.Curve))
            {
                DkPane1.SelectPane(455);
                CurveDataChart1.RecalcLayout();

            }
            else if (type.HasFlag(BaseTypeAttribute.AggregatedCurve))
            {
                DkPane1.SelectPane(456);
                AggregatedCurveDataChart1.RecalcLayout();

            }
            else if (type.HasFlag(BaseTypeAttribute.Matrix))
            {
                DkPane1.SelectPane(457);
                MatrixDataChart1.RecalcLayout();

            }
            else if (type.HasFlag(BaseTypeAttribute.Structure))
            {
                DkPane1.SelectPane(458);
                StructureDataChart1.RecalcLayout();
            }
        }

        /// <summary>
        /// Handles URIs a chart declined: those skipped as unsupported models are sent back through
        /// the three-argument AddToChart without validation, so they can land in the chart that
        /// fits their kind, and a tab is activated only when e.Handled is false. The skipped URIs
        /// are then listed in the error list under the form's title and the sending chart's display
        /// name.
        /// </summary>
        private void DataChart_SkippedUris(object sender, SkippedUrisEventArgs e)
        {
            AddToChart(new StringCollection(e.GetUris(SkippedReason.UnsupportedModel)), false, !e.Handled);

            // The cast requires the sender to be an IDataChart; attached to any other sender this
            // handler would throw InvalidCastException.
            ErrorList.ShowSkippedUris(Text, ((IDataChart)sender).DisplayName, e);
        }

        /// <summary>
        /// Reports exceptions raised by a chart in the error list, labelled with the form title and
        /// the chart's display name.
        /// </summary>
        private void DataChart_OnException(object sender, ExceptionEventArgs e)
        {
            ErrorList.ShowExceptions(Text, ((IDataChart)sender).DisplayName, e);
        }

        #endregion

        #endregion

        #region "--- Workspace Controller ---"

        #region "--- IWorkspaceCtlExt Members ---"

        /// <summary>
        /// Wraps the URI in an array; unlike AddToChart(string), no IsModelUri check is made first.
        /// </summary>
        public void AddToWorkspace(string uri)
        {
            AddToWorkspace(new[] { uri });
        }

        /// <summary>
        /// Adds the models to the workspace and converts what it returns into ModelInfos; when
        /// nothing comes back as added, nothing else happens. The browser list is extended with the
        /// added models only while the selected folder is of type ModelDailyBreakGroups, so other
        /// folder views are left unchanged.
        /// </summary>
        public void AddToWorkspace(IEnumerable<string> uris)
        {
            ModelInfos added = Workspace.AddModels(uris).ToModelInfos();

            if (added.Count == 0)
            {
                return;
            }

            if (Folders.SelNodeRefType == KeyRefType.ModelDailyBreakGroups)
            {
                _IdeBrowser.AddModels(added);
            }
        }

        #endregion

        #endregion

        #region "--- SearcBar ---"

        /// <summary>
        /// Copies the search bar's expression into _SearchInfo before GetCriteria receives
        /// _SearchInfo, so the criteria reflect the current expression, then marks the search
        /// active. In plain Search mode the expression is also recorded by AddSearchExp. If the
        /// search-results folder is already selected the models are browsed again at once;
        /// otherwise that folder's node (key 717) is selected instead.
        /// </summary>
        private void ShowSearch()
        {
            var nodeInfo = Folders.SelNodeInfo;

            _SearchInfo.Expression = SearchBar.Expression;
            _SearchInfo.Criteria = SearchBar.GetCriteria(_SearchInfo);
            _SearchInfo.Status = true;

            if (_SearchInfo.SearchMode == SearchOption.Search)
            {
                SearchBar.AddSearchExp();
            }

            switch (nodeInfo.RefType)
            {
                case KeyRefType.ModelSearchResults:
                    BrowseModels(true);
                    break;

                default:
                    Folders.SelectNode(KeyInfo.GetKey(KeyRefType.ModelSearchResults, 717), false);
                    break;
            }
        }

        /// <summary>
        /// Clears the browser list and its info text and sets Status back to false, so the search
        /// counts as inactive until ShowSearch runs again.
        /// </summary>
        private void ClearSearch()
        {
            ResetBrowseInfo();

            _IdeBrowser.Reset();
            cbModels.InfoText = null;
            _SearchInfo.Status = false;
        }

        /// <summary>
        /// Reacts to a change of what to search for. Only when the kind differs from the one in
        /// _SearchInfo is the search-by list reloaded for it, the search-by choice re-read and the
        /// mode reset to plain Search; if a search-results folder is showing, the browser is also
        /// cleared and its caption and columns switched to the new kind. SetNewCriteria runs
        /// afterwards whether or not the kind changed.
        /// </summary>
        private void SetNewSearch()
        {
            // The selected data is cast to SearchKind, so the search bar's items must carry
            // SearchKind values.
            var newTag = (SearchKind)SearchBar.SelSearchForData;

            if (_SearchInfo.SearchFor != newTag)
            {
                _SearchInfo.SearchFor = newTag;
                // SetSearchByList has to run before SelSearchByData is read, since the selection
                // read next belongs to the reloaded list.
                SearchBar.SetSearchByList(newTag);
                _SearchInfo.SearchBy = SearchBar.SelSearchByData;
                _SearchInfo.SearchMode = SearchOption.Search;
                SearchBar.HideOptions();

                KeyInfo nodeInfo = Folders.SelNodeInfo;

                if (nodeInfo.RefType == KeyRefType.ModelSearchResults ||
                    nodeInfo.RefType == KeyRefType.ModelHierarchySearchResults)
                {
                    _IdeBrowser.Reset();
                    cbModels.InfoText = null;

                    switch (newTag)
                    {
                        case SearchKind.Models:
                            cbModels.Text = "Search Results - Models";
                            _IdeBrowser.ShowColumns(ObteTo.Gdm.Extensibility.IdeViewMode.Models);
                            break;

                        case SearchKind.Groups:
                            cbModels.Text = "Search Results - Groups";
                            _IdeBrowser.ShowColumns(ObteTo.Gdm.Extensibility.IdeViewMode.Break);
                            break;

                        case SearchKind.Templates:
                            cbModels.Text = "Search Results - Template";
                            _IdeBrowser.ShowColumns(ObteTo.Gdm.Extensibility.IdeViewMode.Template);
                            break;

                        case SearchKind.Auditing:
                            cbModels.Text = "Search Results - Auditing";
                            _IdeBrowser.ShowColumns(ObteTo.Gdm.Extensibility.IdeViewMode.Audit);
                            break;

                        case SearchKind.Notifications:
                            cbModels.Text = "Search Results - Notifications";
                            _IdeBrowser.ShowColumns(ObteTo.Gdm.Extensibility.IdeViewMode.Notifications);
                            break;
                    }
                }
            }

            SetNewCriteria();
        }

        /// <summary>
        /// Resets the criteria for the current search-for and search-by pair and clears the
        /// expression. For model searches, search-by values 1217 and 1229 go with ContainsView
        /// mode: if the previous value kept in _SearchBy was one of them while the mode is Search,
        /// the selection is moved to 1203; if the new value is one of them, the mode becomes
        /// ContainsView. Example: previous 1203, mode Search, user picks 1217, so the first check
        /// fails, the second sets ContainsView, and _SearchBy becomes 1217.
        /// </summary>
        private void SetNewCriteria()
        {
            KeyInfo nodeInfo = Folders.SelNodeInfo;

            WaitCursor.Show();

            if (nodeInfo.RefType == KeyRefType.ModelSearchResults ||
                nodeInfo.RefType == KeyRefType.ModelHierarchySearchResults)
            {
                _IdeBrowser.Reset();
                cbModels.InfoText = null;
            }

            // Status stays false until ShowSearch runs with the new criteria.
            _SearchInfo.Status = false;
            _SearchInfo.SearchBy = SearchBar.SelSearchByData;

            if (_SearchInfo.SearchFor == SearchKind.Models)
            {
                if (_SearchInfo.SearchMode == SearchOption.Search &&
                    (_SearchBy == 1217 || _SearchBy == 1229))
                {
                    SearchBar.SelectSearchByItem(1203);
                    _SearchInfo.SearchBy = 1203;
                }

                if (_SearchInfo.SearchBy == 1217 || _SearchInfo.SearchBy == 1229)
                {
                    if (_SearchInfo.SearchMode != SearchOption.ContainsView)
                    {
                        _SearchInfo.SearchMode = SearchOption.ContainsView;
                    }
                }

                _SearchBy = _SearchInfo.SearchBy;
            }

            // The expression is blanked in both the text box and _SearchInfo before GetNewCriteria
            // reads _SearchInfo, so the new criteria start without the old expression.
            SearchBar.SearchExp.Text = string.Empty;
            _SearchInfo.Expression = string.Empty;
            _SearchInfo.Criteria = SearchBar.GetNewCriteria(_SearchInfo);
            SearchBar.SetCriteria(_SearchInfo);
        }

        /// <summary>
        /// Dismisses the notifications selected in the browser through the API, with an empty
        /// string as the second argument; the using block disposes the wait cursor when the call
        /// returns or throws.
        /// </summary>
        private void DismissNotifications()
        {
            using (new WaitCursor())
            { 
                MyApp.API.DismissNotifications(_IdeBrowser.GetSelNotificationIds(ObteTo.Gdm.Base.TriState.True), string.Empty);
            }
        }

        #endregion

        #endregion
    }
}
