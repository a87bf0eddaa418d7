/*
 * Loads curve, numeric-series and matrix models into the chart, either by URI or as supplied data,
 * and keeps the chart's action-script list in sync. URI input is normalized and passes through
 * duplicate, access and validation filters. The URIs that remain go to LoadOnDates, which records
 * them in _OriginalUris and _CachedUris and registers their on-dates with the date picker.
 * LoadModels then fetches what _NormeZas does not already hold, sets _ViewDatas and redraws.
 * Skipped URIs are reported through RaiseOnSkippedUris. The toggle commands evict entries from
 * _NormeZas so that the next LoadModels fetches them again with new tenor parameters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Types;

namespace ObteTo.Gdm.Extensibility {
    public partial class CurveDataChart : UserControl, IDataChartExt {

        /// <summary>
        /// Rebuilds _Actions and blActions together, so their entries stay in the order of
        /// ActionScripts, with the "New Action" entry always first.
        /// </summary>
        private void SyncActions() {
            _Actions.Clear();
            blActions.Clear();

            // The entry is added before the access check, so it is present even when the list is
            // disabled and no scripts are shown.
            var newAction = blActions.Add("608", "New Action", Resources.GlobalResources.LoadGlbResImage(500, new Size(11, 11)), BandList.BandState.DisplayLabel);
            newAction.ToolTipText = "Click to create new Action";
            newAction.Tag = 608;
            blActions.Enabled = ActionScripts.HasAccess;
            // Without Initialized or access, only the "New Action" entry remains.
            if (!Initialized || !ActionScripts.HasAccess) {
                return;
            }

            foreach (var script in ActionScripts) {
                // Each script gets one instance created against IdeApp. The instance is stored in
                // _Actions at the same position as its band entry.
                var instance = script.CreateInstance(IdeApp);
                var action = blActions.Add(script.Name, script.Name);
                _Actions.Add(instance);
                SetActionInfo(action, script, instance);
            }
        }

        /// <summary>
        /// Reads the field rather than the property, so it does nothing if no manager has been
        /// created yet instead of creating one just to rebuild it.
        /// </summary>
        internal static void RefreshActionScripts() {
            if (GroupPolicies.DisableActionScripts) {
                return;
            }

            if (_ActionScripts == null) {
                return;
            }

            // Lets pending window messages run before the rebuild.
            Application.DoEvents();
            _ActionScripts.RebuildActions();
        }

        /// <summary>
        /// Created on first read. Because the field is static, one manager is shared by every
        /// chart.
        /// </summary>
        internal static ActionScriptManager ActionScripts => _ActionScripts ?? (_ActionScripts = new ActionScriptManager());

        #region Loading

        #region AddModel(s)

        /// <summary>
        /// Every URI overload funnels into the private AddModels(StringCollection, bool), with
        /// validate defaulting to true.
        /// </summary>
        public bool AddModel(string uri) {
            return AddModel(uri, true);
        }

        public bool AddModel(string uri, bool validate) {
            return AddModels(new[] { uri }, validate);
        }

        public bool AddModel(ModelUri uri) {
            return AddModel(uri, true);
        }

        public bool AddModel(ModelUri uri, bool validate) {
            return AddModels(new[] { uri.GetUri() }, validate);
        }

        public bool AddModels(IEnumerable<string> uris) {
            return AddModels(uris, true);
        }

        public bool AddModels(IEnumerable<string> uris, bool validate) {
            return AddModels(new StringCollection(uris), validate);
        }

        /// <summary>
        /// Returns true when LoadModels ran or SelectRange reported a change. Reasons for skipping
        /// are collected and raised once at the end, even when the list is empty.
        /// </summary>
        bool AddModels(StringCollection uris, bool validate) {
            var skipped = new List<KeyValuePair<SkippedReason, string>>();
            var skippedOnDates = new HashSet<DateTime>();
            bool addRange = false;

            using (new WaitCursor()) {
                // Tenor flags are stripped so that URIs differing only in those flags collapse
                // into one during duplicate removal.
                uris = new StringCollection(ModelUri.GetValidUris(uris));
                uris = new StringCollection(UriBase.RemoveParameters(uris, new[] { "AllTenors", "AbsTenors", "RelTenors" }));
                uris.RemoveDuplicates();
                if (uris.Count > 0) {
                    for (int i = 0; i < uris.Count; i++) {
                        if (UriBase.IsModelUri(uris[i])) {
                            var uri = new ModelUri(uris[i]);
                            // A dated URI without a version gets the default version. It is
                            // written back into uris[i] so that later stages see it;
                            // ClearParameters runs only on the local copy.
                            if (uri.HasOnDate && !uri.HasCurveVersion) {
                                uri.CurveVersion = TypesManager.DefaultCurveVersionName;
                                uris[i] = uri.GetUri();
                            }
                            uri.ClearParameters();
                            // A versioned URI counts as already loaded when it is in _CachedUris.
                            // An unversioned dated URI counts as loaded when any cached URI starts
                            // with its curve URI plus "/". Such URIs are dropped without being
                            // reported, but their date is kept for SelectRange.
                            if (uri.HasCurveVersion && _CachedUris.Contains(uri.GetUri(), true) ||
                                !uri.HasCurveVersion && uri.HasOnDate && _CachedUris.ContainsStartingWith(s => s, uri.GetCurveUri() + "/", true)) {
                                if (uri.HasOnDate) {
                                    skippedOnDates.Add(uri.OnDate);
                                }
                                // i-- makes the loop revisit the index that now holds the next
                                // item.
                                uris.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                }

                if (uris.Count > 0) {
                    for (int i = 0; i < uris.Count; i++) {
                        if (UriBase.IsModelUri(uris[i]) && !PolicyControl.CanRead(ModelUri.GetModelUri(uris[i]))) {
                            skipped.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.AccessDenied, uris[i]));
                            uris.RemoveAt(i);
                            i--;
                        }
                    }
                }

                if (validate) {
                    if (uris.Count > 0) {
                        // The validation option depends on the VersionInfo check. uris is rebuilt
                        // entirely from the validated results.
                        var valid = new StringCollection(ModelUri.GetValidUris(API.ValidateUris(uris, VersionInfo.IsGreaterThanEqualTo("4.4.4") ? ValidationCriteriaOption.CompleteUris : ValidationCriteriaOption.OnlyDefaults)));
                        uris.Clear();
                        foreach (string item in valid) {
                            // BaseType is read from the validated URI before its parameters are
                            // cleared. Only curves are kept; other types are reported as
                            // DatePickerNotApplicable.
                            var baseType = (BaseType)UriBase.GetParameterAsInteger(item, "BaseType");
                            var uri = new ModelUri(item);
                            uri.ClearParameters();
                            if (baseType.IsCurve()) {
                                uris.Add(uri.Uri);
                            }
                            else {
                                skipped.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.DatePickerNotApplicable, item));
                            }
                        }
                        uris.RemoveDuplicates();
                    }

                    // Repeats the loaded check on the validated URIs, which can differ from the
                    // input. This time matches are reported as DuplicateModel.
                    if (uris.Count > 0) {
                        for (int i = 0; i < uris.Count; i++) {
                            var uri = new ModelUri(uris[i]);
                            uri.ClearParameters();
                            if (uri.HasCurveVersion && _CachedUris.Contains(uri.GetUri(), true) ||
                                !uri.HasCurveVersion && uri.HasOnDate && _CachedUris.ContainsStartingWith(s => s, uri.GetCurveUri() + "/", true)) {

                                skipped.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.DuplicateModel, uri.Uri));
                                uris.RemoveAt(i);
                                i--;
                            }
                        }
                    }

                    // Access is checked again because the validated URIs can differ from the ones
                    // checked before validation.
                    if (uris.Count > 0) {
                        for (int i = 0; i < uris.Count; i++) {
                            if (!PolicyControl.CanRead(ModelUri.GetModelUri(uris[i]))) {
                                skipped.Add(SkippedUrisEventArgs.NewKeyValue(SkippedReason.AccessDenied, uris[i]));
                                uris.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                }

                // LoadModels runs only when LoadOnDates asks for it, and SelectRange can still
                // turn addRange to true afterwards.
                if (LoadOnDates(uris)) {
                    addRange = LoadModels();
                }

                if (SelectRange(skippedOnDates)) {
                    addRange = true;
                }

                RaiseOnSkippedUris(this, new SkippedUrisEventArgs(skipped, true, addRange));
            }


            return addRange;
        }

        /// <summary>
        /// Mutates the caller's collection. Returns true when the picker had no selection, when a
        /// new URI falls on a selected date, or when the input carried explicit on-dates.
        /// </summary>
        bool LoadOnDates(StringCollection uris) {
            _OriginalUris.AddRange(UriBase.ClearParameters(uris));
            _OriginalUris.RemoveDuplicates();
            // In Simple mode the cache is just a copy of every original URI and a load is always
            // requested.
            if (Behavior == DataChartBehavior.Simple) {
                _CachedUris = _OriginalUris.Clone();
                return true;
            }

            var preSkipped = new HashSet<DateTime>();

            if (uris != null && uris.Count > 0) {
                var curveUris = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < uris.Count; i++) {
                    var uri = new ModelUri(uris[i]);
                    // Unversioned URIs are removed here and replaced by their dated versions
                    // below. A versioned URI is kept, and its curve is also expanded when nothing
                    // for it is cached yet.
                    if (!uri.HasCurveVersion) {
                        curveUris.Add(uri.GetCurveUri());
                        uris.RemoveAt(i);
                        i--;
                    }
                    else if (!_CachedUris.ContainsStartingWith(s => s, uri.GetCurveUri() + "/", true)) {
                        curveUris.Add(uri.GetCurveUri());
                    }
                    if (uri.HasOnDate) {
                        preSkipped.Add(uri.OnDate);
                    }
                }

                // In behaviors other than Extended, removed unversioned URIs get no replacement.
                if (Behavior == DataChartBehavior.Extended && curveUris.Count > 0) {
                    uris.AddRange(API.ValidateUris(curveUris.ToArray(), new ValidationCriteria(BaseType.Curve, ValidationCriteriaOption.DatedVersions)));
                }
            }

            if (uris.Count == 0) {
                return false;
            }

            // This snapshot is taken before the picker changes below. Array.BinarySearch relies on
            // it being sorted ascending.
            var selOnDates = DatePkr.SelectedValues;
            bool forceAdd = selOnDates.Length == 0;
            bool overlay = false;
            foreach (var item in uris) {
                var uri = new ModelUri(item);
                // URIs without an on-date are neither cached nor counted here.
                if (uri.HasOnDate) {
                    uri.ClearParameters();
                    // Add returns true only for a date not seen before, which means the picker
                    // range must be updated.
                    if (_OnDates.Add(uri.OnDate)) {
                        overlay = true;
                    }
                    if (!uri.HasCurveVersion) {
                        uri.CurveVersion = TypesManager.DefaultCurveVersionName;
                    }
                    if (!_CachedUris.Contains(uri.Uri, true)) {
                        // For example, with days A and B selected, a new URI dated B sets
                        // forceAdd, while one dated C does not, unless the selection was empty.
                        if (selOnDates.Length > 0 && Array.BinarySearch(selOnDates, uri.OnDate) > -1) {
                            forceAdd = true;
                        }
                        _CachedUris.Add(uri.GetUri());
                    }
                }
            }

            // _ByCode is true only while the picker is changed here.
            _ByCode = true;
            if (overlay) {
                // With nothing selected the range is replaced; otherwise the new dates are
                // overlaid, keeping the current selection.
                if (DatePkr.SelectedValues.Length == 0) {
                    DatePkr.SetRange(_OnDates);
                }
                else {
                    DatePkr.OverlayRange(_OnDates);
                }
            }
            // Explicit on-dates from the input are merged with the current selection, so they
            // become selected and force a load.
            if (preSkipped.Count > 0) {
                foreach (var item in selOnDates) {
                    preSkipped.Add(item);
                }
                forceAdd = true;
                DatePkr.SelectedValues = preSkipped.ToArray();
            }
            _ByCode = false;
            return forceAdd;
        }

        /// <summary>
        /// Builds the view set from cached data where present and fetches the rest in a single API
        /// call. Always returns true.
        /// </summary>
        bool LoadModels() {
            using (new WaitCursor()) {
                var FilteredUris = new StringCollection();
                var FilteredDatas = new NormeZas();
                if (Behavior != DataChartBehavior.Simple) {
                    foreach (DateTime dt in DatePkr.SelectedValues) {
                        // Matches cached URIs whose date segment equals the selected day formatted
                        // as dd-MM-yyyy. Only models on selected dates are shown.
                        foreach (var item in _CachedUris.Like(string.Format("model://*/*/*/{0:dd-MM-yyyy}/*", dt), true)) {
                            var data = _NormeZas.Find(item);
                            if (data != null) {
                                FilteredDatas.Add(data);
                            }
                            else {
                                FilteredUris.Add(item);
                            }
                        }
                    }
                }
                else {
                    foreach (var item in _CachedUris) {
                        var data = _NormeZas.Find(item);
                        if (data != null) {
                            FilteredDatas.Add(data);
                        }
                        else {
                            FilteredUris.Add(item);
                        }
                    }
                }

                if (FilteredUris.Count > 0) {
                    // Tenor flags are re-added only for the fetch. AllTenors follows
                    // ShowUnseenTenors; AbsTenors and RelTenors are true unless the view is
                    // Original.
                    var datas = API.GetNormeZas(UriBase.SetParameters(FilteredUris, new[] { "AllTenors", "AbsTenors", "RelTenors" }, new object[] { ShowUnseenTenors, TenorView != TenorViewKind.Original, TenorView != TenorViewKind.Original }));
                    var skipped = new StringCollection();
                    foreach (NormeZa item in datas) {
                        // Curves need values and get a date sequence; numeric series and matrices
                        // need a non-zero size.
                        if (item.BaseType == BaseType.Curve && item.CurveData.HasValues) {
                            DataExtensions.MakeDateSequence(item.CurveData);
                            FilteredDatas.Add(item);
                            _NormeZas.Add(item);
                        }
                        else if ((item.BaseType == BaseType.NumericSeries || item.BaseType == BaseType.Matrix) && item.NumericSeries.Size > 0) {
                            FilteredDatas.Add(item);
                            _NormeZas.Add(item);
                        }
                        else {
                            // An item carrying its own exception is reported but stays in the URI
                            // lists. Other empty items are reported and then removed through
                            // RemoveUris.
                            if (item.HasException) {
                                RaiseOnException(this, new ExceptionEventArgs(item.Exception));
                                continue;
                            }
                            skipped.Add(item.ModelUri);
                            RaiseOnException(this, new ExceptionEventArgs(ResModule.LoadResString(279, item.ModelUri)));
                            continue;
                        }
                        // The stored ModelUri is stripped of tenor flags so it matches the
                        // parameter-free URIs that _NormeZas is later searched with.
                        item.Properties.SetValue("ModelUri", UriBase.RemoveParameters(item.ModelUri, new[] { "AllTenors", "AbsTenors", "RelTenors" }));
                    }
                    if (skipped.Count > 0) {
                        RemoveUris(skipped, true);
                    }
                }

                // _ViewDatas is replaced wholesale by the set built above.
                _ViewDatas = FilteredDatas;
                DrawDataChart();
            }
            return true;
        }

        #endregion

        #region AddModelData(s)

        /// <summary>
        /// A null argument returns false without loading.
        /// </summary>
        public bool AddModel(CurveData curveData) {
            return curveData != null && AddModels(new[] { curveData });
        }

        public bool AddModels(IEnumerable<CurveData> curveDatas) {
            // Materialized once so the input is enumerated only a single time. Empty input returns
            // false.
            var _curveDatas = curveDatas.ToArray();
            if (_curveDatas.Length != 0) {
                return AddModels(new NormeZas(_curveDatas.Select(cd => new NormeZa(cd))));
            }

            return false;
        }

        public bool AddModel(NormeZa normeZa) {
            return normeZa != null && AddModels(new[] { normeZa });
        }

        public bool AddModels(IEnumerable<NormeZa> normeZas) {
            return AddModels(new NormeZas(normeZas));
        }

        /// <summary>
        /// Supplied data goes through the same date handling as URIs, but is put into _NormeZas
        /// first so LoadModels finds it instead of fetching it. Items that fail the type or
        /// emptiness checks are dropped without any report.
        /// </summary>
        bool AddModels(NormeZas normeZas) {
            if (normeZas != null && normeZas.Count > 0) {
                using (new WaitCursor()) {
                    var uris = new StringCollection();
                    var datas = new NormeZas();
                    foreach (NormeZa item in normeZas) {
                        // The stored URI is stripped before the checks, so the URI list and the
                        // cache keys use the same form.
                        item.Properties.SetValue("ModelUri", UriBase.RemoveParameters(item.ModelUri, new[] { "AllTenors", "AbsTenors", "RelTenors" }));
                        if (item.BaseType == BaseType.Curve && item.CurveData.HasValues) {
                            datas.Add(item);
                            uris.Add(item.ModelUri);
                        }
                        else if ((item.BaseType == BaseType.NumericSeries || item.BaseType == BaseType.Matrix) && item.NumericSeries.Size > 0) {
                            datas.Add(item);
                            uris.Add(item.ModelUri);
                        }
                    }

                    if (uris.Count > 0 && LoadOnDates(uris)) {
                        // Supplied items whose URI is already in _NormeZas are not added, so the
                        // cached item is kept. Curves get their date sequence before caching, as
                        // fetched curves do in LoadModels.
                        foreach (NormeZa normeZa in datas.Where(gd => !_NormeZas.Contains(gd.ModelUri))) {
                            if (normeZa.BaseType == BaseType.Curve) {
                                DataExtensions.MakeDateSequence(normeZa.CurveData);
                            }
                            _NormeZas.Add(normeZa);
                        }

                        return LoadModels() || SelectRange(new HashSet<DateTime>(uris.Select(sv => new ModelUri(sv)).Where(cu => cu.HasOnDate).Select(cu => cu.OnDate)));
                    }
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Yields items lazily; each one comes from Clone(), and ResetDateSequence is applied to
        /// that clone rather than the chart's copy. Date, tenor and date-point views read
        /// _DataContext, while other views read the column list.
        /// </summary>
        public IEnumerable<NormeZa> GetNormeZas() {
            switch (_ViewKind) {
                case CurveViewKind.Dates:
                case CurveViewKind.Tenors:
                case CurveViewKind.DatePoints: {
                    for (int i = 0; i < _DataContext.Count; i++) {
                        var data = _DataContext[i].GetNormeZa().Clone();
                        if (data.BaseType == BaseType.Curve) {
                            DataExtensions.ResetDateSequence(data.CurveData);
                        }
                        yield return data;
                    }
                    break;
                }
                default: {
                    // Starts at 1, so the first column is never returned.
                    for (int i = 1; i < _ColumnList.Count; i++) {
                        var ci = (ColumnInfo)_ColumnList[i];
                        var data = ci.GetNormeZa().Clone();
                        // Column properties are merged into the clone, so the caller sees settings
                        // held on the column.
                        data.Properties.AddRange(ci.Properties.Clone());
                        if (data.BaseType == BaseType.Curve) {
                            DataExtensions.ResetDateSequence(data.CurveData);
                        }
                        yield return data;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Filters the full GetNormeZas sequence through DataExtensions.
        /// </summary>
        public IEnumerable<NormeZa> GetNormeZas(BaseType baseType) {
            return DataExtensions.GetNormeZas(GetNormeZas(), baseType);
        }

        public IEnumerable<NormeZa> GetNormeZas(BaseTypeAttribute attributes) {
            return DataExtensions.GetNormeZas(GetNormeZas(), attributes);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Only statuses are recomputed and redrawn; no data is reloaded.
        /// </summary>
        private void ToggleTenorSources() {
            RecalcStatuses();
            RedrawStatuses();
        }

        /// <summary>
        /// Every curve is evicted so that LoadModels fetches it again with the new AllTenors value.
        /// Numeric series and matrices stay cached.
        /// </summary>
        private void ToggleUnseenTenors() {
            using (new WaitCursor()) {
                for (int i = 0; i < _NormeZas.Count; i++) {
                    if (_NormeZas[i].BaseType == BaseType.Curve) {
                        _NormeZas.RemoveAt(i);
                        i--;
                    }
                }
                LoadModels();
            }
        }

        private void ToggleTenorViews() {
            using (new WaitCursor()) {
                // For a non-original view, only curves lacking absolute values are evicted and
                // fetched again. If none lack them, or the view is Original, a redraw is enough.
                if (_TenorKind != TenorViewKind.Original) {
                    bool reload = false;
                    for (int i = 0; i < _NormeZas.Count; i++) {
                        var data = _NormeZas[i];
                        if (data.BaseType == BaseType.Curve && !data.CurveData.HasAbsolutes) {
                            _NormeZas.RemoveAt(i);
                            reload = true;
                            i--;
                        }
                    }

                    if (reload) {
                        LoadModels();
                    }
                    else {
                        DrawDataChart();
                    }
                }
                else {
                    DrawDataChart();
                }
            }
        }

        #endregion
    }

}
