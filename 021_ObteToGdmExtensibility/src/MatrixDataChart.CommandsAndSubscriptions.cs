/*
 * Handles the control's editing commands, display toggles, live-update subscriptions and
 * persistence for a matrix shown both as a grid and as a chart whose first series holds one point
 * per matrix value. Matrix values and chart points share one flat index, so every path that
 * changes values (revert, incoming notifications) rewrites the matching point and turns NaN into a
 * null point. Subscription requests of every shape funnel into one array-based Subscribe and one
 * array-based Unsubscribe, which register the control with the parent form on the first
 * subscription and unregister it on the last. Incoming notifications update the current matrix and
 * its first series. Restoring persisted state clears the control, applies the saved settings
 * through their properties, then reloads the saved model URIs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Extensibility
{
    public partial class MatrixDataChart : UserControl, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IDataChartExt, IDataChart, IPersistence, IMsgProcessor, ISubscriber, ICmdHandler
    {
        /// <summary>
        /// Reverts only the selected cells when the grid was hit on a column past the first. A null
        /// hit, a hit on grid column 0, or a chart hit falls back to RevertAll. Any other hit
        /// origin does nothing.
        /// </summary>
        private void Revert()
        {
            if (_HitOrigin == DataChartViewMode.Grid)
            {
                if (_GridHitInfo != null && _GridHitInfo.ColumnIndex > 0)
                {
                    // Only the first series is touched, and BeginUpdate/EndUpdate bracket the loop
                    // so the chart repaints once rather than once per cell.
                    Series series = _SeriesList[0];
                    series.BeginUpdate();
                    foreach (DataGridViewCell cell in DataGrid.SelectedCells)
                    {
                        // Grid column 0 has no matrix column, so columns shift by one while rows
                        // do not: a cell at grid column 3, row 2 maps to IndexOf(2, 2).
                        int index = _MatrixData.IndexOf(cell.ColumnIndex - 1, cell.RowIndex);
                        _MatrixData.Values.Revert(index);

                        double value = _MatrixData.Values[index];
                        // double.Equals treats NaN as equal to NaN, unlike ==, so this test does
                        // catch missing values, which become null points instead of a Y of NaN.
                        if (!value.Equals(double.NaN))
                        {
                            series[index].Y = value;
                        }
                        else
                        {
                            series.SetNull(index);
                        }
                    }
                    // Changed is recomputed rather than cleared, because cells outside the
                    // selection may still hold edits.
                    Changed = HasChanged();
                    DataGrid.Refresh();
                    series.EndUpdate();
                }
                else
                {
                    RevertAll();
                }
            }
            else if (_HitOrigin == DataChartViewMode.Chart)
            {
                RevertAll();
            }
        }

        /// <summary>
        /// Runs only when something has changed and the user answers Yes to the warning. Otherwise
        /// the data and chart are left untouched.
        /// </summary>
        private void RevertAll()
        {
            if (!Changed || TaskDialog.Show(ResModule.LoadResString(208), TaskDialogIcon.Warning, TaskDialogButton.YesNo) != TaskDialogButton.Yes)
            {
                return;
            }

            Series series = _SeriesList[0];
            series.BeginUpdate();
            _MatrixData.Values.RevertAll();

            // Every value is restored, so each point from 0 to Size - 1 is rewritten. This relies
            // on the series having one point per value at the same index.
            for (int index = 0; index < _MatrixData.Values.Size; index++)
            {
                double value = _MatrixData.Values[index];
                if (!value.Equals(double.NaN))
                {
                    series[index].Y = value;
                }
                else
                {
                    series.SetNull(index);
                }
            }
            Changed = HasChanged();
            DataGrid.Refresh();
            series.EndUpdate();
        }

        /// <summary>
        /// Only clipboard URIs that pass the model-or-alias predicate are added. Anything else on
        /// the clipboard is ignored without a message.
        /// </summary>
        private void PasteUris()
        {
            if (ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri))
            {
                AddModels(ClipboardManager.GetUris(UriBase.IsModelOrAliasUri));
            }
        }

        private void CopyUris()
        {
            ClipboardManager.SetUris(GetUris());
        }

        private IEnumerable<string> GetUris()
        {
            return _ViewDatas.GetUris();
        }

        /// <summary>
        /// Does nothing when live updates are unsupported. The wildcard topic differs by API
        /// version: 5.11 or later subscribes to the "live" segment, older versions to "correct".
        /// The LiveUpdates flag decides whether to subscribe or unsubscribe.
        /// </summary>
        private void ToggleLiveUpdates()
        {
            if (!SupportsLiveUpdates)
            {
                return;
            }

            string uri = "notificationevent://gdm/normeza/" + (API.VersionInfo.IsGreaterThanEqualTo("5.11") ? "live" : "correct") + "/*";

            if (LiveUpdates)
            {
                Subscribe(uri);
            }
            else
            {
                Unsubscribe(uri);
            }
        }

        /// <summary>
        /// Rebuilds the whole data chart, grid included, only when statuses are shown and
        /// TrueForAll returns false. Otherwise nothing is redrawn.
        /// </summary>
        private void ResynchronizeStatuses()
        {
            if (_Statuses.ShowStatuses && !_Statuses.TrueForAll())
            {
                DrawDataChart();
            }
        }

        /// <summary>
        /// The order matters: the band's visibility changes first, the layout is recalculated for
        /// it, and only then are statuses computed and drawn in the new layout.
        /// </summary>
        private void ToggleStatuses()
        {
            bool visible = ShowStatuses;

            _Statuses.ShowStatuses = visible;
            blStatuses.Visible = visible;
            RecalcLayout();
            RecalcStatuses();
            RedrawStatuses();
        }

        /// <summary>
        /// Has no effect until at least one series exists.
        /// </summary>
        private void SetChartType()
        {
            if (_SeriesList.Count < 1)
            {
                return;
            }

            using (new WaitCursor())
            {
                // Zoom history is emptied before Undo so the chart returns to its unzoomed view,
                // not to an earlier zoom step, before the series are rebuilt.
                DataChart.Zoom.HistorySteps.Clear();
                DataChart.Zoom.Undo();

                for (int index = 0; index < _SeriesList.Count; index++)
                {
                    Series series = _SeriesList[index];
                    // SetChartType takes the series by ref and may hand back a different object,
                    // so the list slot is overwritten with whatever comes back. The style applied
                    // is _SurfaceType, not _ChartType.
                    DataCharts.SetChartType(ref series, _SurfaceType, _Options);
                    _SeriesList[index] = series;
                }

                DataChart.Invalidate();
                RedrawChart();
            }
        }

        /// <summary>
        /// The palette field is replaced by the theme's palette, so a theme change overrides any
        /// earlier palette choice. The grid is then repainted.
        /// </summary>
        private void SetChartTheme()
        {
            DataCharts.SetChartTheme(DataChart, _ChartTheme);
            _ChartPalette = DataCharts.GetPalette(_ChartTheme);
            DataGrid.Refresh();
        }

        private void SetChartPalette()
        {
            DataCharts.SetChartPalette(DataChart, _ChartPalette);
            DataGrid.Refresh();
        }

        /// <summary>
        /// Applies the same mark visibility to every series, not only the first.
        /// </summary>
        private void ToggleLabels()
        {
            bool visible = ShowLabels;

            foreach (Series series in _SeriesList)
            {
                series.Marks.Visible = visible;
            }
        }

        private void ToggleLegends()
        {
            DataChart.Legend.Visible = ShowLegends;
        }

        /// <summary>
        /// Enabling adds a Rotate tool only if none exists yet, so repeated calls never stack
        /// tools, and it forces View3D on. Disabling removes and disposes the tool, resets the zoom
        /// as SetChartType does, and puts the rotation back at 345. With rotation allowed and a
        /// tool already present, nothing happens.
        /// </summary>
        private void ToggleRotate()
        {
            if (AllowRotate && _RotateTool == null)
            {
                View3D = true;
                _RotateTool = new Rotate();
                DataChart.Tools.Add(_RotateTool);
            }
            else if (!AllowRotate)
            {
                if (_RotateTool != null)
                {
                    DataChart.Tools.Remove(_RotateTool);
                    _RotateTool.Dispose();
                    _RotateTool = null;

                    DataChart.Zoom.HistorySteps.Clear();
                    DataChart.Zoom.Undo();
                    DataChart.Aspect.Rotation = 345;
                }
            }
        }

        /// <summary>
        /// Leaving 3D clears AllowRotate first, because enabling rotation in ToggleRotate switches
        /// the view back to 3D.
        /// </summary>
        private void ToggleView3D()
        {
            if (!View3D)
            {
                AllowRotate = false;
            }
            DataChart.Aspect.View3D = View3D;
        }

        /// <summary>
        /// Applies pushed value updates to the current matrix. A notification is dropped when there
        /// is no matrix, when it lacks Indexes or Values, when its URI, with parameters removed and
        /// case ignored, differs from the model URI, or when the two arrays differ in length. Any
        /// exception is swallowed, so a bad payload leaves the control as it was.
        /// </summary>
        protected internal virtual void OnNotification(NotificationEventArgs e)
        {
            try
            {
                if (_MatrixData == null)
                {
                    return;
                }

                if (!e.Properties.Contains("Indexes") || !e.Properties.Contains("Values"))
                {
                    return;
                }

                if (string.Compare(UriBase.ClearParameters(_MatrixData.ModelUri), UriBase.ClearParameters(e.Uri), StringComparison.OrdinalIgnoreCase) != 0)
                {
                    return;
                }

                int[] indexes = BaseGlobals.ConvertFromJson<int[]>(e.GetValue("Indexes")).ToArray();
                double[] values = BaseGlobals.ConvertFromJson<double[]>(e.GetValue("Values"));

                if (indexes.Length != values.Length)
                {
                    return;
                }

                NumericVector narrowed = _MatrixData.Values;
                Series series = _SeriesList[0];
                series.BeginUpdate();

                // Incoming indexes are 1-based and valid from 1 to Size. The loop stops at the
                // first index out of range instead of skipping it: for indexes [3, 0, 5], only 3
                // is applied, at slot 2, and 5 is never reached.
                for (int i = 0; i < indexes.Length && indexes[i] > 0 && indexes[i] <= narrowed.Size; i++)
                {
                    int index = indexes[i] - 1;
                    // The update is written as the original value and the point is then set from
                    // the vector's current value at that slot. Each touched slot is recorded in
                    // _LiveIndexes.
                    narrowed.SetOriginalValue(index, values[i]);

                    if (!narrowed[index].Equals(double.NaN))
                    {
                        series[index].Y = narrowed[index];
                    }
                    else
                    {
                        series.SetNull(index);
                    }

                    _LiveIndexes.Add(index);
                }

                series.EndUpdate();
                DataGrid.Invalidate();
            }
            catch
            {
                // Catch and ignore errors
            }
        }

        /// <summary>
        /// Each explicit ISubscriber member only forwards to the protected member of the same name,
        /// which holds the logic.
        /// </summary>
        bool ISubscriber.IsSubscribed(string uri)
        {
            return IsSubscribed(uri);
        }

        protected internal bool IsSubscribed(string uri)
        {
            return Subscriptions.IsSubscribed(_Subscriptions, uri);
        }

        bool ISubscriber.IsSubscribed(Subscription subscription)
        {
            return IsSubscribed(subscription);
        }

        protected internal bool IsSubscribed(Subscription subscription)
        {
            return Subscriptions.IsSubscribed(_Subscriptions, subscription);
        }

        bool ISubscriber.IsSubscribed(ReadOnlySubscription subscription)
        {
            return IsSubscribed(subscription);
        }

        protected internal bool IsSubscribed(ReadOnlySubscription subscription)
        {
            return Subscriptions.IsSubscribed(_Subscriptions, subscription);
        }

        bool ISubscriber.IsSubscribed(ReadOnlyNotification notification)
        {
            return IsSubscribed(notification);
        }

        protected bool IsSubscribed(ReadOnlyNotification notification)
        {
            return Subscriptions.IsSubscribed(_Subscriptions, notification);
        }

        ReadOnlySubscription[] ISubscriber.GetSubscriptions()
        {
            return GetSubscriptions();
        }

        protected internal ReadOnlySubscription[] GetSubscriptions()
        {
            // Returns a new array, so callers can't change the internal list through it.
            return _Subscriptions.ToArray();
        }

        bool ISubscriber.HasSubscribed
        {
            get { return HasSubscribed; }
        }

        protected internal bool HasSubscribed
        {
            get { return _Subscriptions.Count > 0; }
        }

        bool ISubscriber.Subscribe(string uri)
        {
            return Subscribe(uri);
        }

        protected internal bool Subscribe(string uri)
        {
            return Subscribe(new[] { uri });
        }

        bool ISubscriber.Subscribe(string[] uris)
        {
            return Subscribe(uris);
        }

        protected internal bool Subscribe(string[] uris)
        {
            return Subscribe(Subscriptions.GetSubscriptions(uris));
        }

        bool ISubscriber.Subscribe(Subscription subscription)
        {
            return Subscribe(subscription);
        }

        protected internal bool Subscribe(Subscription subscription)
        {
            return Subscribe(new[] { subscription });
        }

        bool ISubscriber.Subscribe(Subscription[] subscriptions)
        {
            return Subscribe(subscriptions);
        }

        /// <summary>
        /// Returns false when live updates are unsupported or the helper returns null. wasEmpty is
        /// read before the helper adds anything, so the parent form registers this control only on
        /// the first subscription. Every successful call sends a Subscribed message that carries
        /// the subscriptions that succeeded.
        /// </summary>
        protected internal bool Subscribe(Subscription[] subscriptions)
        {
            if (!SupportsLiveUpdates)
            {
                return false;
            }

            bool wasEmpty = _Subscriptions.Count == 0;
            List<ReadOnlySubscription> succeeded = Subscriptions.Subscribe(_Subscriptions, subscriptions);

            if (succeeded == null)
            {
                return false;
            }

            if (wasEmpty)
            {
                ((ISubscriberExt)ParentForm).Subscribe(this);
            }
            ((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Subscribed, succeeded));
            return true;
        }

        bool ISubscriber.Unsubscribe(string uri)
        {
            return Unsubscribe(uri);
        }

        protected internal bool Unsubscribe(string uri)
        {
            return Unsubscribe(new[] { uri });
        }

        bool ISubscriber.Unsubscribe(string[] uris)
        {
            return Unsubscribe(uris);
        }

        protected internal bool Unsubscribe(string[] uris)
        {
            return Unsubscribe(Subscriptions.GetSubscriptions(uris));
        }

        bool ISubscriber.Unsubscribe(Subscription subscription)
        {
            return Unsubscribe(subscription);
        }

        protected internal bool Unsubscribe(Subscription subscription)
        {
            return Unsubscribe(new[] { subscription });
        }

        bool ISubscriber.Unsubscribe(Subscription[] subscriptions)
        {
            return Unsubscribe(subscriptions);
        }

        /// <summary>
        /// Returns false when nothing is subscribed, live updates are unsupported, or the helper
        /// returns null. The parent form unregisters this control only once the list has become
        /// empty, and an Unsubscribed message lists what was removed.
        /// </summary>
        protected internal bool Unsubscribe(Subscription[] subscriptions)
        {
            if (!HasSubscribed || !SupportsLiveUpdates)
            {
                return false;
            }

            List<ReadOnlySubscription> succeeded = Subscriptions.Unsubscribe(_Subscriptions, subscriptions);

            if (succeeded == null)
            {
                return false;
            }

            if (_Subscriptions.Count == 0)
            {
                ((ISubscriberExt)ParentForm).Unsubscribe(this);
            }
            ((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, succeeded));
            return true;
        }

        bool ISubscriber.UnsubscribeAll()
        {
            return UnsubscribeAll();
        }

        /// <summary>
        /// Unlike Unsubscribe, always unregisters the control from the parent form after a non-null
        /// result, because the list is expected to be empty afterwards.
        /// </summary>
        protected internal bool UnsubscribeAll()
        {
            if (!HasSubscribed || !SupportsLiveUpdates)
            {
                return false;
            }

            List<ReadOnlySubscription> succeeded = Subscriptions.UnsubscribeAll(_Subscriptions);

            if (succeeded == null)
            {
                return false;
            }

            ((ISubscriberExt)ParentForm).Unsubscribe(this);
            ((ISubscriberExt)ParentForm).SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Unsubscribed, succeeded));
            return true;
        }

        /// <summary>
        /// Computed on the first read and cached in the nullable field. A read made before
        /// Initialized is true fixes the value as false for every later call.
        /// </summary>
        protected internal bool SupportsLiveUpdates
        {
            get
            {
                if (!_SupportsLiveUpdates.HasValue)
                {
                    // The parent-form check is what makes the ISubscriberExt casts in Subscribe
                    // and Unsubscribe valid.
                    _SupportsLiveUpdates = !PreviewMode && Initialized && VersionInfo.IsGreaterThanEqualTo("5.9") && ParentForm is ISubscriberExt;
                }
                return _SupportsLiveUpdates.Value;
            }
        }

        bool IPersistence.Persistable
        {
            get { return Persistable; }
        }

        [Browsable(false)]
        protected virtual bool Persistable
        {
            get { return true; }
        }

        object IPersistence.GetPersistenceData()
        {
            return GetPersistenceData();
        }

        /// <summary>
        /// Saves every enum setting as an integer under a fixed key that SetPersistenceData reads
        /// back, together with the original URIs. Note that the "MatrixView" key holds _ViewKind.
        /// Selected dates are saved only when the behavior is not Simple.
        /// </summary>
        protected virtual object GetPersistenceData()
        {
            var data = new StoreData { Name = GetType().Name };
            data.Properties.Add(new PropertyItem("Options", BaseType.Numeric, Convert.ToInt32(_Options)));
            data.Properties.Add(new PropertyItem("ChartType", BaseType.Numeric, Convert.ToInt32(_ChartType)));
            data.Properties.Add(new PropertyItem("SurfaceType", BaseType.Numeric, Convert.ToInt32(_SurfaceType)));
            data.Properties.Add(new PropertyItem("ChartTheme", BaseType.Numeric, Convert.ToInt32(_ChartTheme)));
            data.Properties.Add(new PropertyItem("ChartPalette", BaseType.Numeric, Convert.ToInt32(_ChartPalette)));
            data.Properties.Add(new PropertyItem("ViewMode", BaseType.Numeric, Convert.ToInt32(_ViewMode)));
            data.Properties.Add(new PropertyItem("GridPlacement", BaseType.Numeric, Convert.ToInt32(_GridPlacement)));
            data.Properties.Add(new PropertyItem("MatrixView", BaseType.Numeric, Convert.ToInt32(_ViewKind)));
            data.Uris = _OriginalUris;

            if (Behavior != DataChartBehavior.Simple)
            {
                data.SetSerialized("SelectedOnDates", new DateCollection(DatePkr.SelectedValues), typeof(DateCollection));
            }
            return data;
        }

        void IPersistence.SetPersistenceData(object data)
        {
            SetPersistenceData(data);
        }

        /// <summary>
        /// Anything that is not StoreData is ignored. Otherwise the control is cleared first, and
        /// each setting is applied through its property, so any logic in the setters runs too. A
        /// missing key keeps the value ClearAll left.
        /// </summary>
        protected virtual void SetPersistenceData(object data)
        {
            var storeData = data as StoreData;

            if (storeData == null)
            {
                return;
            }
            ClearAll();

            if (storeData.Properties.Contains("Options"))
            {
                Options = (DataChartOption)storeData.Properties.GetValueAsInteger("Options");
            }
            if (storeData.Properties.Contains("ChartType"))
            {
                ChartType = (ChartType)storeData.Properties.GetValueAsInteger("ChartType");
            }
            if (storeData.Properties.Contains("SurfaceType"))
            {
                SurfaceType = (ChartType)storeData.Properties.GetValueAsInteger("SurfaceType");
            }
            if (storeData.Properties.Contains("ChartTheme"))
            {
                ChartTheme = (ChartTheme)storeData.Properties.GetValueAsInteger("ChartTheme");
            }
            if (storeData.Properties.Contains("ChartPalette"))
            {
                ChartPalette = (ChartPalette)storeData.Properties.GetValueAsInteger("ChartPalette");
            }
            if (storeData.Properties.Contains("ViewMode"))
            {
                ViewMode = (DataChartViewMode)storeData.Properties.GetValueAsInteger("ViewMode");
            }
            if (storeData.Properties.Contains("GridPlacement"))
            {
                GridPlacement = (DataGridPlacement)storeData.Properties.GetValueAsInteger("GridPlacement");
            }
            if (storeData.Properties.Contains("MatrixView"))
            {
                MatrixView = (MatrixViewKind)storeData.Properties.GetValueAsInteger("MatrixView");
            }
            // Restrictions are suppressed while models load. Saved dates are applied only if
            // AddModels reports success and the behavior is not Simple.
            _SuppressRestrictions = true;

            if (AddModels(storeData.Uris) && Behavior != DataChartBehavior.Simple)
            {
                var selectedOnDates = storeData.GetSerialized("SelectedOnDates", typeof(DateCollection)) as DateCollection;

                if (selectedOnDates != null)
                {
                    DatePkr.SelectedValues = selectedOnDates.ToArray();
                }
            }
            _SuppressRestrictions = false;
        }

        /// <summary>
        /// _ByCode keeps selection changes made by code from reloading. A reload also needs cached
        /// URIs to load from.
        /// </summary>
        private void DatePkr_SelectionChanged(object sender, EventArgs e)
        {
            if (!_ByCode && _CachedUris.Count > 0)
            {
                LoadModels();
            }
        }

        /// <summary>
        /// Returns null when no matrix is loaded. Formula results show the formatted source in
        /// place of the currency, unit and time-zone lines.
        /// </summary>
        private string GetToolTipText()
        {
            if (_MatrixData == null)
            {
                return null;
            }
            var buffer = new StringBuilder(512);
            buffer.AppendLine("Uri: " + _MatrixData.ModelUri);
            buffer.AppendLine("Description: " + _MatrixData.Properties.GetValue("ModelDescription", true));
            buffer.AppendLine(string.Format("Type: {0}", BaseType.Matrix));
            buffer.AppendLine(string.Format("Range: {0} x {1}", _MatrixData.ColumnCount, _MatrixData.RowCount));

            if (_MatrixData.ResultType != DataResultType.Formula)
            {
                string currency = _MatrixData.Properties.GetValue("Currency", true);
                string provider = _MatrixData.Properties.GetValue("CurrencyProvider", true);
                string unit = _MatrixData.Properties.GetValue("Unit", true);
                string timeZone = _MatrixData.Properties.GetValue("TimeZone", true);

                // Currency and unit are joined when both are present. With currency "EUR",
                // provider "X" and unit "MWh", the line reads "Currency/Unit: EUR (X)/MWh", and
                // without a provider it reads "EUR/MWh".
                if (!string.IsNullOrEmpty(currency) && !string.IsNullOrEmpty(unit))
                {
                    buffer.AppendLine("Currency/Unit: " + (string.IsNullOrEmpty(provider) ? currency : currency + " (" + provider + ")") + "/" + unit);
                }
                else if (!string.IsNullOrEmpty(currency))
                {
                    buffer.AppendLine("Currency: " + (string.IsNullOrEmpty(provider) ? currency : currency + " (" + provider + ")"));
                }
                else if (!string.IsNullOrEmpty(unit))
                {
                    buffer.AppendLine("Unit: " + unit);
                }

                if (!string.IsNullOrEmpty(timeZone))
                {
                    // Append rather than AppendLine, so the time zone ends the text with no
                    // trailing line break.
                    buffer.Append("Time zone: " + timeZone);
                }
            }
            else
            {
                // AppendLine has already ended the previous line, so the extra "\r\n" leaves a
                // blank line before the formula.
                buffer.AppendFormat("{0}{1}", "\r\n", DataCharts.FormatFormula(_MatrixData.Properties.GetValue("Source", true)));
            }
            return buffer.ToString();
        }

        private void ClearRange()
        {
            SuspendLayout();
            DatePkr.ClearRange();
            blSlices.Clear();
            // After Clear the count is 0, so the single "All" entry gets key 0 and is selected.
            // The slices band is then hidden.
            blSlices.Add(blSlices.Count, 0.ToString(), "All", BandList.BandState.Selected);
            HideSlices();
            ResumeLayout();
            RecalcLayout();
        }

        /// <summary>
        /// Sets the abort flag and then lets pending window messages run through DoEvents.
        /// </summary>
        public void Abort()
        {
            _Abort = true;
            Application.DoEvents();
        }

        private void DrawDataChart()
        {
            DrawDataChart(_ViewKind);
        }

        /// <summary>
        /// The grid and chart are cleared and the view kind is stored before the empty check, so
        /// with no view data the control ends blank but keeps the requested kind. Only the first
        /// view data is drawn, and its values are made revertible so Revert and RevertAll can
        /// restore them.
        /// </summary>
        private void DrawDataChart(MatrixViewKind kind)
        {
            using (new WaitCursor())
            {
                ClearGrid();
                ClearChart();
                _ViewKind = kind;

                if (_ViewDatas.Count <= 0)
                {
                    return;
                }
                _MatrixData = _ViewDatas[0];
                _MatrixData.Values.Revertible = true;

                // OneRow and OneColumn are set or cleared on every draw. A 1 x 5 matrix (RowCount
                // 1, ColumnCount 5) sets OneRow and clears OneColumn.
                _Attributes = (_MatrixData.RowCount == 1) ? (_Attributes | DataChartAttribute.OneRow) : (_Attributes & ~DataChartAttribute.OneRow);
                _Attributes = (_MatrixData.ColumnCount == 1) ? (_Attributes | DataChartAttribute.OneColumn) : (_Attributes & ~DataChartAttribute.OneColumn);

                SetAttributes();
                DrawGrid();
                DrawChart();
            }
        }

        /// <summary>
        /// Only ever adds flags, so ReadOnly, DatedCopy and the others stay set across redraws. A
        /// matrix without write permission and any dated copy become read-only. Formula results get
        /// Disabled3D unless Allow3D is set, and SuppressLines unless they are dated copies.
        /// </summary>
        private void SetAttributes()
        {
            if ((_MatrixData.Permission & Permission.Write) != Permission.Write)
            {
                _Attributes |= DataChartAttribute.ReadOnly;
            }
            if (new ModelUri(_MatrixData.ModelUri).IsDatedCopy)
            {
                _Attributes |= DataChartAttribute.DatedCopy | DataChartAttribute.ReadOnly;
            }

            switch (_MatrixData.ResultType)
            {
                case DataResultType.Formula:
                    if (!_Attributes.HasFlag(DataChartAttribute.Allow3D))
                    {
                        _Attributes |= DataChartAttribute.Disabled3D;
                    }
                    break;
            }

            if (_Attributes.HasFlag(DataChartAttribute.DatedCopy))
            {
                return;
            }

            switch (_MatrixData.ResultType)
            {
                case DataResultType.Formula:
                    _Attributes |= DataChartAttribute.SuppressLines;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds only the chart, leaving the grid as it is, and draws nothing when no matrix is
        /// loaded.
        /// </summary>
        private void RedrawChart()
        {
            ClearChart();

            if (_MatrixData != null)
            {
                DrawChart();
            }
        }
    }
}
