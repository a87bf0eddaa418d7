#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Tools;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Ixbetia.WinACL;
using CoreExtensions = ObteTo.Gdm.Core.CoreExtensions;
using _Tools_Rotate = Steema.TeeChart.Tools.Rotate;
using _Tools_DragPoint = Steema.TeeChart.Tools.DragPoint;

using GUID = System.String;

#endregion

namespace ObteTo.Gdm.Extensibility {
    public partial class SeriesDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler {

        #region Protected methods

        #region Properties

        #region GetPersistenceData
        object IPersistence.GetPersistenceData() {
            return GetPersistenceData();
        }
        #endregion

        #region Persistable

        /// <summary>
        /// Gets a value indicating whether this instance is persistable.
        /// </summary>
        /// <value><c>true</c> if this instance is persistable; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        protected virtual bool Persistable =>
            true;

        bool IPersistence.Persistable {
            get {
                return Persistable;
            }
        }
        #endregion

        #endregion
        #endregion

        #region Private methods

        #region Remove
        private void Remove() {
            var column = GetHitColumn();

            // ReSharper disable HeuristicUnreachableCode
            if (column == null) {
                return;
            }
            // ReSharper restore HeuristicUnreachableCode

            if (column.Changed && TaskDialog.Show(ResModule.LoadResString(213, column.Uri)) == TaskDialogButton.Yes) {
                var dialogWrapper = new DataChartsExt.SaveDialogCallback(IdeApp);
                string reason = null;
                if (dialogWrapper.ShowSaveReason(column.Uri, ref reason, false, this) != TriState.False && !dialogWrapper.SaveData(column, reason, MenuCmdFlag.Remove)) {
                    return;
                }
            }

            // The series is removed before the column. Statuses are then resynchronized because
            // the removed column may have been the one that differed.
            if (column.Series != null) {
                _SeriesList.Remove(column.Series);
            }
            _ColumnList.Remove(column);
            ResynchronizeStatuses();
            ResetToolTips(DataChartToolTipType.All);
            Changed = HasChanged();
        }
        #endregion
        #region SaveAs
        private void SaveAs(int cmdId) {
            var column = GetHitColumn();

            // With no hit column and exactly one data column (index 0 excluded), that column is
            // saved by default.
            if (column == null && _ColumnList.Count == 2) {
                column = (ColumnInfo)_ColumnList[1];
            }

            // ReSharper disable HeuristicUnreachableCode
            if (column == null) {
                return;
            }
            // ReSharper restore HeuristicUnreachableCode

            var dialogWrapper = new DataChartsExt.SaveDialogCallback(IdeApp);
            // Command 1204 saves into an existing target and any other command saves as new.
            // Outside preview mode the saved URI is added as a model in both cases.
            if (cmdId == 1204) {
                if (dialogWrapper.SaveToExisting(column.GetNormeZa()) != DialogResult.OK) {
                    return;
                }

                if (!PreviewMode) {
                    AddModel(dialogWrapper.SelUri);
                }
            } else {
                if (dialogWrapper.SaveAsNew(column.GetNormeZa()) != DialogResult.OK) {
                    return;
                }

                if (!PreviewMode) {
                    AddModel(dialogWrapper.SelUri);
                }
            }
        }
        #endregion
        #region RefreshData
        private void RefreshData() {
            // Don't destroy any data editing when in report mode
            if (ReportMode || _IsBusy) {
                return;
            }

            // This flag guards against re-entry while a refresh is under way. It is reset even if
            // RefreshColumn or ReloadData throws, so a failed refresh does not block later ones.
            _IsBusy = true;
            try {
                // For point ranges only the hit or selected column is refreshed. Without such a
                // column, the full reload happens only when data columns exist; index 0 of
                // _ColumnList is not a data column.
                if (_IndexType == BaseTypeAttribute.Primitive) {
                    var column = GetHitColumn() ?? GetSelColumn();
                    if (column != null) {
                        RefreshColumn(column);
                    } else if (_ColumnList.Count > 1) {
                        ReloadData();
                    }
                } else {
                    ReloadData();
                }
            } finally {
                _IsBusy = false;
            }
        }
        #endregion
        #region ReloadData
        private void ReloadData() {
            // Don't destroy any data editing when in report mode
            if (ReportMode) {
                return;
            }

            WaitCursor.Show();
            // The URIs and the range are captured before ClearAll so the same series can be
            // reloaded into a cleared control.
            StringCollection uris = CacheUris();

            // A non-point range is merged using FrequencyMethod.Default before reloading. A point
            // range is cloned so that ClearAll cannot change the copy.
            RangeUri range = _IndexType == BaseTypeAttribute.Primitive
                ? _Range.Clone()
                : _Range.Merge(FrequencyMethod.Default);

            ClearAll();

            _Range = range;
            _Range.ResetRange();
            _Uris.AddRange(uris);
            AddModels(uris.Where(UriBase.IsModelUri), false);
        }
        #endregion
        #region RefreshColumn
        private bool RefreshColumn(ColumnInfo column) {
            if (column.Changed && TaskDialog.Show(ResModule.LoadResString(213, column.Uri)) == TaskDialogButton.Yes &&
                !Save(column)) {
                return false;
            }

            NormeZa normeZa;

            // When formula constant or integer variable then get normeza for formula
            using (new WaitCursor()) {
                // Formula columns are computed from the formula, except for integer list profiles
                // and profile type 180, which go through the ordinary data request below.
                if (column.IsFormula && (int)column.ProfileType != 180) {
                    normeZa = UriBase.IsFormulaUri(column.Formula)
                        ? API.GetNormeZa(column.Uri, _Range.GetUri())
                        : API.GetNormeZaForFormula(column.Formula, _Range.GetUri());

                    // Only computed Value or Point results are accepted. Any other result leaves
                    // the column unchanged and reports failure.
                    if (normeZa == null || normeZa.ResultType != DataResultType.Formula || normeZa.BaseType != BaseType.Numeric && normeZa.BaseType != BaseType.Numeric) {
                        return false;
                    }

                    normeZa.Properties.SetValue("ModelUri", column.Uri);
                    normeZa.Properties.SetValue("Source", column.Formula);
                    normeZa.Properties.SetValue(nameof(normeZa.ResultType), Convert.ToString(Convert.ToInt32(DataResultType.Formula)));
                    return RefreshColumn(column, normeZa);
                }

                WaitCursor.Show();

                // Status and series info are requested only while statuses are shown. Those
                // parameters are stripped from ModelUri afterwards so the column keeps its plain
                // URI.
                normeZa = API.GetNormeZa(
                    UriBase.SetParameters(column.Uri,
                        new[] { "Status", "SeriesInfo" },
                        new object[] { _Statuses.ShowStatuses, _Statuses.ShowStatuses }),
                    _Range.GetUri());

                if (normeZa == null) {
                    return false;
                }

                normeZa.Properties.SetValue("ModelUri", UriBase.RemoveParameters(normeZa.ModelUri, new[] { "Status", "SeriesInfo" }));
                return RefreshColumn(column, normeZa);
            }
        }

        private bool RefreshColumn(ColumnInfo column, NormeZa normeZa) {
            if (column == null || normeZa == null) {
                return false;
            }

            // New data can replace the column only when its size equals the current index count.
            // Otherwise the grid rows and chart points would misalign, so the user is shown both
            // sizes instead.
            if (normeZa.Size == _Indexes.Length) {
                using (new WaitCursor()) {
                    // Refesh series points
                    var items = new List<DataCharts.ChartValues<double>>(0);
                    switch (normeZa.BaseType) {

                        case BaseType.Numeric:
                            items.Add(new DataCharts.ChartValues<double>(normeZa.NumericSeries.Data, normeZa.Statuses?.Data, normeZa.StatusInfos?.Data, column.Series));
                            break;

                        case BaseType.SparseNumericSeries:
                            // List types carry sparse series. These are cast to the dense series
                            // types so they can be charted like the scalar types.
                            items.Add(new DataCharts.ChartValues<double>(((NumericSeries)normeZa.SparseNumericSeries).Data, ((NumericSeries)normeZa.SparseStatuses)?.Data, ((StringSeries)normeZa.SparseStatusInfos)?.Data, column.Series));
                            break;
                    }

                    // Reset column data
                    column.Reinitialize(normeZa);

                    DataGrid.Refresh();
                    if (items.Count > 0) {
                        DrawChart(items);
                    }
                    Changed = HasChanged();
                }
                return true;
            }

            TaskDialog.Show("Range Indexes", ResModule.LoadResString(215, _Indexes.Length, _Range.GetUri(), string.Format("{0} - {1}", normeZa.Size, normeZa.ModelUri)));
            return false;
        }
        #endregion
        #region Revert
        private void Revert() {
            switch (_HitOrigin) {
                case DataChartViewMode.Grid:
                    // Column index 0 is not a data column. A click on a header row (RowIndex -1)
                    // reverts the whole column, while a click on a cell reverts only the selected
                    // cells, each mapped through the zoom offset to its absolute index.
                    if (_GridHitInfo != null && _GridHitInfo.ColumnIndex > 0) {
                        if (_GridHitInfo.RowIndex == -1) {
                            var column = GetDataColumn(_GridHitInfo.ColumnIndex);
                            // ReSharper disable HeuristicUnreachableCode
                            if (column != null) {
                                if (column.ValuesChanged) {
                                    column.RevertAllValues(_ViewIndexes);
                                }
                                if (column.StatusesChanged) {
                                    column.RevertAllStatuses();
                                }
                            }
                            // ReSharper restore HeuristicUnreachableCode
                        } else {
                            foreach (DataGridViewCell cell in DataGrid.SelectedCells) {
                                var column = GetDataColumn(cell.ColumnIndex);
                                // ReSharper disable HeuristicUnreachableCode
                                if (column != null) {
                                    if (column.ValuesChanged) {
                                        column.RevertValue(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex, _ZoomOffset);
                                    }
                                    if (column.StatusesChanged) {
                                        column.RevertStatus(_ViewIndexes[cell.RowIndex + _ZoomOffset], cell.RowIndex);
                                    }
                                }
                                // ReSharper restore HeuristicUnreachableCode
                            }
                        }
                        Changed = HasChanged();
                    } else {
                        RevertAll();
                    }
                    break;

                case DataChartViewMode.Chart:
                    if (_ChartHitInfo.ASeries != null) {
                        var column = GetDataColumn(_ChartHitInfo.ASeries);
                        // ReSharper disable HeuristicUnreachableCode
                        if (column == null) {
                            return;
                        }
                        // ReSharper restore HeuristicUnreachableCode

                        if (column.ValuesChanged) {
                            column.RevertAllValues(_ViewIndexes);
                        }
                        if (column.StatusesChanged) {
                            column.RevertAllStatuses();
                        }
                        Changed = HasChanged();
                    } else {
                        RevertAll();
                    }
                    break;
            }
        }

        private void RevertAll() {
            // Reverting everything requires both pending changes and user confirmation.
            if (!Changed || TaskDialog.Show(ResModule.LoadResString(208)) != TaskDialogButton.Yes) {
                return;
            }

            // Index 0 of _ColumnList is skipped because only entries from 1 onward are data
            // columns.
            for (var i = 1; i < _ColumnList.Count; i++) {
                var column = (ColumnInfo)_ColumnList[i];
                if (column.ValuesChanged) {
                    column.RevertAllValues(_ViewIndexes);
                }
                if (column.StatusesChanged) {
                    column.RevertAllStatuses();
                }
            }

            Changed = HasChanged();
        }
        #endregion
        #region PasteUris
        private void PasteUris() {
            if (ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri)) {
                AddModels(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));
            }
        }
        #endregion
        #region CopyUris
        private void CopyUris() {
            switch (_HitOrigin) {
                case DataChartViewMode.Grid: {
                        if (_GridHitInfo != null && _GridHitInfo.ColumnIndex > 0) {
                            var column = GetDataColumn(_GridHitInfo.ColumnIndex);
                            // ReSharper disable HeuristicUnreachableCode
                            if (column != null) {
                                ClipboardManager.SetUri(column.Uri);
                            }
                            // ReSharper restore HeuristicUnreachableCode
                        } else {
                            ClipboardManager.SetUris(GetUris());
                        }
                    }
                    break;
                case DataChartViewMode.Chart: {
                        if (_ChartHitInfo.ASeries != null) {
                            var column = GetDataColumn(_ChartHitInfo.ASeries);
                            // ReSharper disable HeuristicUnreachableCode
                            if (column != null) {
                                ClipboardManager.SetUri(column.Uri);
                            }
                            // ReSharper restore HeuristicUnreachableCode
                        } else {
                            ClipboardManager.SetUris(GetUris());
                        }
                    }
                    break;
            }
        }

        private StringCollection GetUris() {
            var uris = new StringCollection();
            for (var i = 1; i < _ColumnList.Count; i++) {
                uris.Add(((ColumnInfo)_ColumnList[i]).Uri);
            }
            return uris;
        }
        #endregion

        #region ToggleLiveUpdates
        private void ToggleLiveUpdates() {
            if (!SupportsLiveUpdates) {
                return;
            }

            // The notification channel depends on the service version: "live" from 5.11 on,
            // "correct" before that. The same URI must be used for both subscribe and unsubscribe.
            var notificationUri = $"notificationevent://telvino/normeza/{(API.VersionInfo.IsGreaterThanEqualTo("5.11") ? "live" : "correct")}/*";
            if (LiveUpdates) {
                Subscribe(notificationUri);
            } else {
                Unsubscribe(notificationUri);
            }
        }
        #endregion
        #region ResynchronizeStatuses
        private void ResynchronizeStatuses() {
            // A redraw is needed only when statuses are shown and at least one of them fails the
            // check.
            if (_Statuses.ShowStatuses && !_Statuses.TrueForAll()) {
                DrawDataChart();
            }
        }

        private void ToggleStatuses() {
            var show = ShowStatuses;
            _Statuses.ShowStatuses = show;
            blStatuses.Visible = show;
            RecalcLayout();
            RecalcStatuses();
            RedrawStatuses();
        }
        #endregion

        #region SetColumnColor
        private void SetColumnColor(int cmdId, int color) {
            var column = GetHitColumn();
            if (column == null) {
                return;
            }

            // Command 1416 asks the user for a color, and command 34999 takes a Win32 color value
            // from the caller. Any other command only invalidates the chart.
            if (cmdId == 1416) {
                if (Dialogs.ShowSelectColor() == DialogResult.OK) {
                    column.Color = Dialogs.Color;
                }
            } else if (cmdId == 34999) {
                column.Color = ColorTranslator.FromWin32(color);
            }
            DataChart.Invalidate();
        }
        #endregion
        #region SetChartType
        private void SetChartType(ChartType type) {
            // A right-click on a series changes only that series. Otherwise the type becomes the
            // default for every column. The hit info is cleared afterwards so a stale click cannot
            // target a later command.
            if (_HitOrigin == DataChartViewMode.Chart && _ChartHitInfo.Part == ChartClickedPartStyle.Series && _ChartHitInfo.ASeries != null) {
                GetDataColumn(_ChartHitInfo.ASeries).SetChartType(type, _Options);
                DataChart.Invalidate();
            } else {
                _ChartType = type;
                SetChartType();
            }
            _ChartHitPoint = Point.Empty;
            _ChartHitInfo = new ChartClickedPart();
        }

        private void SetChartType() {
            for (var i = 1; i < _ColumnList.Count; i++) {
                ((ColumnInfo)_ColumnList[i]).SetChartType(_ChartType, _Options);
            }
            DataChart.Invalidate();
        }
        #endregion
        #region SetChartTheme
        private void SetChartTheme() {
            DataCharts.SetChartTheme(DataChart, _ChartTheme);
            // The palette follows the theme, and the grid is refreshed so its column colors match.
            _ChartPalette = DataCharts.GetPalette(_ChartTheme);
            DataGrid.Refresh();
        }
        #endregion
        #region SetChartPalette
        private void SetChartPalette() {
            DataCharts.SetChartPalette(DataChart, _ChartPalette);
            DataGrid.Refresh();
        }
        #endregion
        #region ToggleLabels
        private void ToggleLabels() {
            var show = ShowLabels;
            foreach (Steema.TeeChart.Styles.Series seriese in _SeriesList) {
                seriese.Marks.Visible = show;
            }
        }
        #endregion
        #region ToggleLegends
        private void ToggleLegends() {
            DataChart.Legend.Visible = ShowLegends;
        }
        #endregion
        #region ToggleRotate
        private void ToggleRotate() {
            if (AllowRotate && _RotateTool == null) {
                _Options |= DataChartOption.Rotate;
                _RotateTool = new _Tools_Rotate();
                DataChart.Tools.Add(_RotateTool);
                return;
            }
            // The tool is removed only when rotation is turned off and a tool exists. The zoom
            // history is cleared and undone, and the rotation is set back to 345 so the view
            // returns to its unrotated state.
            if (AllowRotate || _RotateTool == null) {
                return;
            }
            DataChart.Tools.Remove(_RotateTool);
            _RotateTool.Dispose();
            _RotateTool = null;
            DataChart.Zoom.HistorySteps.Clear();
            DataChart.Zoom.Undo();
            DataChart.Aspect.Rotation = 345;
        }
        #endregion
        #region ToggleDragPoint
        private void ToggleDragPoint() {
            if (AllowDragPoint && _DragPointTool == null) {
                // The drag tool starts inactive and drags only in the Y direction. Its handler is
                // detached before disposal so no events reach a disposed tool.
                _DragPointTool = new _Tools_DragPoint { Active = false, Cursor = Cursors.HSplit, Style = DragPointStyles.Y };
                _DragPointTool.Drag += DragPointTool_DragPoint;
                DataChart.Tools.Add(_DragPointTool);
                return;
            }
            if (AllowDragPoint || _DragPointTool == null) {
                return;
            }
            _DragPointTool.Drag -= DragPointTool_DragPoint;
            DataChart.Tools.Remove(_DragPointTool);
            _DragPointTool.Dispose();
            _DragPointTool = null;
        }
        #endregion
        #region ToggleView3D
        private void ToggleView3D() {
            if (!View3D) {
                // Rotation needs a 3D view, so leaving 3D also turns rotation off.
                AllowRotate = false;
            }
            DataChart.Aspect.View3D = View3D;
        }
        #endregion
        #endregion
    }

    #region partial class: SeriesDataChart
    public partial class SeriesDataChart {

        #region Protected methods

        #region OnNotification
        protected internal virtual void OnNotification(NotificationEventArgs e) {
            // A malformed notification must not break the caller's message loop, so every failure
            // during parsing or update is discarded and the column keeps its prior state.
            try {
                if (!e.Properties.Contains("Indexes") || !e.Properties.Contains("Values")) {
                    return;
                }
                var column = FindColumn(UriBase.ClearParameters(e.Uri));
                // Only columns that accept live updates are changed. The notification URI is
                // stripped of its parameters so that it matches the stored column URI.
                if (column?.CanLiveUpdate != true || !e.HasProperties) {
                    return;
                }

                var indexes = BaseGlobals.ConvertFromJson<string[]>(e.GetValue("Indexes")).ToDateTime().ToArray();
                var values = new ArrayList(indexes.Length);
                switch (column.BaseType) {
                    case BaseType.Numeric:
                    case BaseType.SparseNumericSeries:
                        values.AddRange(BaseGlobals.ConvertFromJson<double[]>(e.GetValue("Values")));
                        break;
                    case BaseType.String:
                    case BaseType.SparseStringSeries:
                        values.AddRange(BaseGlobals.ConvertFromJson<string[]>(e.GetValue("Values")));
                        break;
                    case BaseType.DateTime:
                    case BaseType.SparseDateSeries:
                        values.AddRange(BaseGlobals.ConvertFromJson<string[]>(e.GetValue("Values")).ToDateTime().ToArray().ToDeserializableTime());
                        break;
                    case BaseType.Boolean:
                    case BaseType.SparseBooleanSeries:
                        values.AddRange(BaseGlobals.ConvertFromJson<bool[]>(e.GetValue("Values")));
                        break;
                }

                // Indexes and values must pair one to one. A base type not handled by the switch
                // leaves values empty, so any non-empty notification for such a column is dropped
                // here.
                if (indexes.Length != values.Count) {
                    return;
                }

                var indexList = new List<int>();
                var viewList = new List<int>();

                var duplicates = new HashSet<DateTime>();
                foreach (var index in indexes) {
                    // A timestamp repeated within one notification maps to its next occurrence in
                    // _Indexes, so repeated index values in the range each receive their own
                    // update in order. Example: _Indexes holds T at 4 and 9 and the notification
                    // lists T twice; the first T maps to 4, the second to 9. A third T finds no
                    // later match and maps to 4 again.
                    var newIndex = Array.IndexOf(_Indexes, index);
                    if (newIndex < 0) {
                        continue;
                    }

                    if (!duplicates.Add(index)) {
                        var newDuplicate = Array.IndexOf(_Indexes, index, newIndex + 1);
                        if (newDuplicate > newIndex) {
                            newIndex = newDuplicate;
                        }
                    }

                    indexList.Add(newIndex);
                    // The view position is relative to the zoomed window. It becomes negative when
                    // the index is not in _ViewIndexes or lies before the zoom offset, and
                    // SetOriginalValues receives it as is.
                    viewList.Add(_ViewIndexes.IndexOf(newIndex) - _ZoomOffset);
                }

                // Notifications update the original values, so edits made in the grid or chart
                // stay in place while their baseline moves.
                column.SetOriginalValues(indexList.ToArray(), viewList.ToArray(), values.ToArray());
            } catch {
                // Just ignore exceptions
            };
        }
        #endregion
        #endregion
    }
    #endregion

    #region partial class: SeriesDataChart
    public partial class SeriesDataChart {

        #region ISubscriber (explicitly imp) members

        /// <summary>
        /// Determines whether this instance is subscribed to the specified <paramref name="uri"/>.
        /// </summary>
        bool ISubscriber.IsSubscribed(string uri) {
            return IsSubscribed(uri);
        }
        /// <summary>
        /// Determines whether this instance is subscribed to the specified <paramref name="uri"/>.
        /// </summary>
        protected internal bool IsSubscribed(string uri) {
            return Subscriptions.IsSubscribed(_Subscriptions, uri);
        }

        /// <summary>
        /// Determines whether this instance is subscribed to the specified <paramref name="subscription"/>.
        /// </summary>
        bool ISubscriber.IsSubscribed(Subscription subscription) {
            return IsSubscribed(subscription);
        }

        /// <summary>
        /// Determines whether this instance is subscribed to the specified <paramref name="subscription"/>.
        /// </summary>
        protected internal bool IsSubscribed(Subscription subscription) {
            return Subscriptions.IsSubscribed(_Subscriptions, subscription);
        }

        /// <summary>
        /// Determines whether this instance is subscribed to the specified <paramref name="subscription"/>.
        /// </summary>
        bool ISubscriber.IsSubscribed(ReadOnlySubscription subscription) {
            return IsSubscribed(subscription);
        }

        /// <summary>
        /// Determines whether this instance is subscribed to the specified <paramref name="subscription"/>.
        /// </summary>
        protected internal bool IsSubscribed(ReadOnlySubscription subscription) {
            return Subscriptions.IsSubscribed(_Subscriptions, subscription);
        }

        /// <summary>
        /// Determines whether this instance is subscribed to the specified <paramref name="notification"/>.
        /// </summary>
        bool ISubscriber.IsSubscribed(ReadOnlyNotification notification) {
            return IsSubscribed(notification);
        }

        /// <summary>
        /// Determines whether this instance is subscribed to the specified <paramref name="notification"/>.
        /// </summary>
        protected bool IsSubscribed(ReadOnlyNotification notification) {
            return Subscriptions.IsSubscribed(_Subscriptions, notification);
        }

        /// <summary>
        /// Gets the subscriptions list.
        /// </summary>
        ReadOnlySubscription[] ISubscriber.GetSubscriptions() {
            return GetSubscriptions();
        }

        /// <summary>
        /// Gets the subscriptions list.
        /// </summary>
        protected internal ReadOnlySubscription[] GetSubscriptions() {
            return _Subscriptions.ToArray();
        }

        /// <summary>
        /// Gets a value indicating whether this instance has subscribed.
        /// </summary>
        bool ISubscriber.HasSubscribed {
            get => HasSubscribed;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has subscribed.
        /// </summary>
        protected internal bool HasSubscribed {
            get => _Subscriptions.Count > 0;
        }

        /// <summary>
        /// Subscribes to a notification of the given <paramref name="uri"/>.
        /// Returns false when no supported; Notification service is turned
        /// off or uri is invalid; otherwise, true.
        /// If previewmode or notification service is turned off, this call fails.
        /// </summary>
        bool ISubscriber.Subscribe(string uri) {
            return Subscribe(uri);
        }

        /// <summary>
        /// Subscribes to a notification of the given <paramref name="uri"/>.
        /// Returns false when no supported; Notification service is turned
        /// off or uri is invalid; otherwise, true.
        /// If previewmode or notification service is turned off, this call fails.
        /// </summary>
        protected internal bool Subscribe(string uri) {
            return Subscribe(new[] { uri });
        }

        /// <summary>
        /// Subscribes to the notifications of the given <paramref name="uris"/>.
        /// Returns false when no supported; Notification service is turned
        /// off or uris collection is invalid; otherwise, true.
        /// If previewmode or notification service is turned off, this call fails.
        /// </summary>
        bool ISubscriber.Subscribe(string[] uris) {
            return Subscribe(uris);
        }

        /// <summary>
        /// Subscribes to the notifications of the given <paramref name="uris"/>.
        /// Returns false when no supported; Notification service is turned
        /// off or uris collection is invalid; otherwise, true.
        /// If previewmode or notification service is turned off, this call fails.
        /// </summary>
        protected internal bool Subscribe(string[] uris) {
            return Subscribe(Subscriptions.GetSubscriptions(uris));
        }

        /// <summary>
        /// Subscribes to the specified <paramref name="subscription"/>.
        /// </summary>
        bool ISubscriber.Subscribe(Subscription subscription) {
            return Subscribe(subscription);
        }

        /// <summary>
        /// Subscribes to the specified <paramref name="subscription"/>.
        /// </summary>
        protected internal bool Subscribe(Subscription subscription) {
            return Subscribe(new[] { subscription });
        }

        /// <summary>
        /// Subscribes to the specified <paramref name="subscriptions"/>.
        /// </summary>
        bool ISubscriber.Subscribe(Subscription[] subscriptions) {
            return Subscribe(subscriptions);
        }

        /// <summary>
        /// Subscribes to the specified <paramref name="subscriptions"/>.
        /// </summary>
        protected internal bool Subscribe(Subscription[] subscriptions) {
            if (!SupportsLiveUpdates) {
                return false;
            }

            // The first subscription registers this control with the parent form. Later
            // subscriptions only send the delta list. ParentForm must implement ISubscriberExt,
            // which SupportsLiveUpdates checks.
            var empty = _Subscriptions.Count == 0;
            var list = Subscriptions.Subscribe(_Subscriptions, subscriptions);
            if (list == null) {
                return false;
            }

            if (empty) {
                ((ISubscriberExt)ParentForm).Subscribe(this);
            }
            ((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Subscribed, list));

            return true;
        }

        /// <summary>
        /// Unsubscribes from a notification of the given <paramref name="uri"/>.
        /// Returns true when the subscription list was modified; otherwise, false.
        /// </summary>
        bool ISubscriber.Unsubscribe(string uri) {
            return Unsubscribe(uri);
        }

        /// <summary>
        /// Unsubscribes from a notification of the given <paramref name="uri"/>.
        /// Returns true when the subscription list was modified; otherwise, false.
        /// </summary>
        protected internal bool Unsubscribe(string uri) {
            return Unsubscribe(new[] { uri });
        }

        /// <summary>
        /// Unsubscribes from the specified notifications of the given <paramref name="uris"/>.
        /// Returns true when the subscription list was modified; otherwise, false.
        /// </summary>
        bool ISubscriber.Unsubscribe(string[] uris) {
            return Unsubscribe(uris);
        }
        /// <summary>
        /// Unsubscribes from the specified notifications of the given <paramref name="uris"/>.
        /// Returns false when no supported; Notification service is turned
        /// off or uris collection is invalid; otherwise, true.
        /// </summary>
        protected internal bool Unsubscribe(string[] uris) {
            return Unsubscribe(Subscriptions.GetSubscriptions(uris));
        }

        /// <summary>
        /// Unsubscribes from the specified <paramref name="subscription"/>.
        /// Returns true when the subscription list was modified; otherwise, false.
        /// </summary>
        bool ISubscriber.Unsubscribe(Subscription subscription) {
            return Unsubscribe(subscription);
        }

        /// <summary>
        /// Unsubscribes from the specified <paramref name="subscription"/>.
        /// Returns true when the subscription list was modified; otherwise, false.
        /// </summary>
        protected internal bool Unsubscribe(Subscription subscription) {
            return Unsubscribe(new[] { subscription });
        }

        /// <summary>
        /// Unsubscribes from the specified <paramref name="subscriptions"/>.
        /// Returns true when the subscription list was modified; otherwise, false.
        /// </summary>
        bool ISubscriber.Unsubscribe(Subscription[] subscriptions) {
            return Unsubscribe(subscriptions);
        }

        /// <summary>
        /// Unsubscribes from the specified <paramref name="subscriptions"/>.
        /// Returns true when the subscription list was modified; otherwise, false.
        /// </summary>
        protected internal bool Unsubscribe(Subscription[] subscriptions) {
            if (!HasSubscribed || !SupportsLiveUpdates) {
                return false;
            }
            var list = Subscriptions.Unsubscribe(_Subscriptions, subscriptions);
            if (list == null) {
                return false;
            }
            // This control unregisters from the parent form only once its last subscription is
            // gone.
            if (_Subscriptions.Count == 0) {
                ((ISubscriberExt)ParentForm).Unsubscribe(this);
            }
            ((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, list));

            return true;
        }

        /// <summary>
        /// Unsubscribes from all subscriptions.
        /// Returns true when the subscription list was modified; otherwise, false.
        /// </summary>
        bool ISubscriber.UnsubscribeAll() {
            return UnsubscribeAll();
        }

        /// <summary>
        /// Unsubscribes from all subscriptions.
        /// Returns true when the subscription list was modified; otherwise, false.
        /// </summary>
        protected internal bool UnsubscribeAll() {
            if (!HasSubscribed || !SupportsLiveUpdates) {
                return false;
            }
            var list = Subscriptions.UnsubscribeAll(_Subscriptions);
            if (list == null) {
                return false;
            }

            ((ISubscriberExt)ParentForm).Unsubscribe(this);
            ((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, list));

            return true;
        }

        /// <summary>
        /// Gets a value indicating whether the service supports subscriptions.
        /// </summary>
        protected internal bool SupportsLiveUpdates {
            get {
                if (_SupportsLiveUpdates == null) {
                    // The result is computed once and cached. It requires that the control is not
                    // in preview mode, is initialized, runs against service version 4.4.4 or
                    // later, and has a parent form that implements ISubscriberExt. If the value is
                    // first read before initialization, false stays cached.
                    _SupportsLiveUpdates = !PreviewMode && Initialized && VersionInfo.IsGreaterThanEqualTo("4.4.4") && ParentForm is ISubscriberExt;
                }
                return _SupportsLiveUpdates.GetValueOrDefault();
            }
        }
        #endregion
    }
    #endregion
}
