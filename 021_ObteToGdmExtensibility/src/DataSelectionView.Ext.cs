using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using XtremeReportControl;

namespace ObteTo.Gdm.Extensibility
{
    // The background loading, the row building and the label/profile/version helpers of the view,
    // which the other pieces call: the worker validates and loads the addresses
    // (ValidateUris) off the UI thread and PopulateItems builds the rows when it completes.
    public partial class DataSelectionView
    {
        /// <summary>
        /// The item data of the template combo's two picker entries (InitializeControls adds them).
        /// </summary>
        private enum TemplOrFolder { SelectTemplate = -3, SelectView = -2 }

        /// <summary>
        /// Adds the formula the formula viewer returned as a formula row.
        /// </summary>
        private void AddFormula(string formula)
        {
            if (string.IsNullOrEmpty(formula)) return;

            PopulateItems(new PropertyItems(new[] { new PropertyItem(string.Empty, BaseType.Formula, formula) }), new StringCollection());
        }

        private void ExecPopulateUris(StringCollection uris)
        {
            ExecPopulate(new ValidateUrisInfo { Uris = uris, Action = "Uris" });
        }

        private void ExecPopulateItems(PropertyItems items, StringCollection uris)
        {
            ExecPopulate(new ValidateUrisInfo { Uris = uris, Action = "Items", Tag = items });
        }

        /// <summary>
        /// Starts one load at a time: the toolbar is locked (Stop shows) until the worker completes.
        /// </summary>
        private void ExecPopulate(ValidateUrisInfo info)
        {
            if (!Initialized || _IsBusy || info.Uris == null) return;

            IsBusy = true;
            SetCtlsState(false);
            _CancelSource = new CancellationTokenSource();
            RaiseLoadStart(this, EventArgs.Empty);

            ExecThread = new BackgroundWorker { WorkerSupportsCancellation = true };
            ExecThread.DoWork += ExecThread_DoWork;
            ExecThread.RunWorkerCompleted += ExecThread_RunWorkerCompleted;
            ExecThread.RunWorkerAsync(info);
        }

        private void ExecThread_DoWork(object sender, DoWorkEventArgs e)
        {
            var info = (ValidateUrisInfo)e.Argument;
            var uris = info.Uris;
            ValidateUris(ref uris);
            info.Uris = uris;
            e.Result = info;
        }

        /// <summary>
        /// Builds the rows from what the worker loaded, unless the load was stopped or failed.
        /// </summary>
        private void ExecThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var aborted = Aborted;
            var info = e.Error == null && !e.Cancelled ? e.Result as ValidateUrisInfo : null;

            SetCtlsState(true);
            CancelExecThread();

            if (e.Error != null) Logger.Add(e.Error, "DataSelectionView.ExecThread");
            if (aborted || info == null) return;

            if (info.Tag is PropertyItems items)
                PopulateItems(items, info.Uris);
            else
                PopulateItems(new PropertyItems(info.Uris.Select(uri => new PropertyItem(string.Empty, GetBaseType(new ModelUri(uri)), uri))), new StringCollection());
        }

        /// <summary>
        /// Removes every row; the loaded model data stays cached in _Models.
        /// </summary>
        public void Clear()
        {
            rptItems.Records.DeleteAll();
            _Uris.Clear();
            _Labels.Clear();
            UpdateCheckHeader();
            rptItems.Populate();

            RaiseItemsChanged(this, EventArgs.Empty);
            RaiseSelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Removes the selected rows (a selected model row takes its profile rows with it); the
        /// label and, for a model row, the address become free again.
        /// </summary>
        public void ClearSelection()
        {
            var records = rptItems.SelectedRows.Cast<ReportRow>().Select(rw => rw.Record).ToList();
            // A row whose parent is removed too goes with it.
            records = records.Where(rc => rc.ParentRecord == null || !records.Contains(rc.ParentRecord)).ToList();
            if (records.Count == 0) return;

            foreach (var record in records)
            {
                var parent = record.ParentRecord;
                var list = parent != null ? parent.Childs : rptItems.Records;

                _Labels.Remove(Convert.ToString(record[2].Value));
                foreach (ReportRecord child in record.Childs) _Labels.Remove(Convert.ToString(child[2].Value));
                if (parent == null) _Uris.Remove(Convert.ToString(record[3].Value));

                for (var i = list.Count - 1; i >= 0; i--)
                {
                    if (!ReferenceEquals(list[i], record) && !list[i].Equals(record)) continue;
                    list.RemoveAt(i);
                    break;
                }
                if (parent != null && parent.Childs.Count > 0) UpdateCheckParent(parent.Childs[0]);
            }

            UpdateCheckHeader();
            rptItems.Populate();
            rptItems_SelectionChanged(rptItems, EventArgs.Empty);
            RaiseItemsChanged(this, EventArgs.Empty);
            RaiseSelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The item's own name when it is free, else the prefix with the first free number (M1,
        /// M2 ... for models, F1 ... for formulas); the label is taken.
        /// </summary>
        private string GetNewLabel(string prefix, string name)
        {
            if (!string.IsNullOrEmpty(name) && _Labels.Add(name)) return name;

            var n = 1;
            while (!_Labels.Add(prefix + n)) n++;
            return prefix + n;
        }

        private string GetDefaultProfile(ModelUri uri)
        {
            return uri != null && _Models.TryGetValue(uri.GetModelUri(), out var model) ? model.DefaultProfile : null;
        }

        private string GetDefaultVersion(ModelUri uri)
        {
            var profile = GetProfileInfo(uri, uri?.Profile ?? GetDefaultProfile(uri));
            return profile?.DefaultVersion;
        }

        private ProfileItemInfo GetProfileInfo(ModelUri uri, string profileName)
        {
            if (uri == null || string.IsNullOrEmpty(profileName) || !_Models.TryGetValue(uri.GetModelUri(), out var model)) return null;
            return model.Profiles.TryGetValue(profileName, out var profile) ? profile : null;
        }

        /// <summary>
        /// The base type the server gave the address's profile (the default profile when the
        /// address names none); None when the model is not loaded.
        /// </summary>
        private BaseType GetBaseType(ModelUri uri)
        {
            return GetProfileInfo(uri, uri.HasProfile ? uri.Profile : GetDefaultProfile(uri))?.BaseType ?? BaseType.None;
        }

        /// <summary>
        /// Fills the profile cell's drop-down with the model's profiles and selects the address's
        /// profile, or the model's default one; a flat row's address takes it (an expandable row
        /// stands for the whole model, its address stays as requested).
        /// </summary>
        private void SelectProfiles(ReportRecordItem item, ModelUri uri)
        {
            item.EditOptions.Constraints.DeleteAll();
            if (!_Models.TryGetValue(uri.GetModelUri(), out var model)) return;

            foreach (var name in model.Profiles.Keys)
                item.EditOptions.Constraints.Add(name, 0);

            var profile = uri.HasProfile ? uri.Profile : model.DefaultProfile;
            if (string.IsNullOrEmpty(profile) && model.Profiles.Count > 0) profile = model.Profiles.Keys.First();
            if (string.IsNullOrEmpty(profile)) return;

            if (!AllowExpand) uri.Profile = profile;
            item.SelectItemByText(profile, true);
        }

        /// <summary>
        /// Fills the version cell's drop-down with the versions of the address's profile and
        /// selects the address's version, or the profile's default one.
        /// </summary>
        private void SelectVersions(ReportRecordItem item, ModelUri uri)
        {
            item.EditOptions.Constraints.DeleteAll();
            var profile = GetProfileInfo(uri, uri.HasProfile ? uri.Profile : GetDefaultProfile(uri));
            if (profile == null) return;

            var versions = profile.Uris.Select(vu => vu.Version).Where(v => !string.IsNullOrEmpty(v)).Distinct().ToList();
            versions.ForEach(v => item.EditOptions.Constraints.Add(v, 0));

            var version = uri.HasVersion ? uri.Version : profile.DefaultVersion;
            if (string.IsNullOrEmpty(version) && versions.Count > 0) version = versions[0];
            if (string.IsNullOrEmpty(version)) return;

            if (!AllowExpand) uri.Version = version;
            item.SelectItemByText(version, true);
        }

        private void SetTypeIcon(ReportRecord record, ModelUri uri)
        {
            SetTypeIcon(record, GetBaseType(uri));
        }

        /// <summary>
        /// Keeps the row's item type in step with its address and shows the type's icon: the
        /// curve icon for curves (as the models tree shows them), the model icon otherwise.
        /// </summary>
        private void SetTypeIcon(ReportRecord record, BaseType type)
        {
            if (record.Tag is PropertyItem item) item.Type = type;
            record[0].Icon = type.IsCurve() ? 1235 : 1204;
        }

        /// <summary>
        /// Adds one child row per profile of the model under its (expandable) model row.
        /// </summary>
        private void PopulateChildren(ReportRecord record, ModelUri uri)
        {
            if (!_Models.TryGetValue(uri.GetModelUri(), out var model)) return;

            foreach (var kv in model.Profiles)
            {
                var cu = new ModelUri(uri.GetModelUri()) { Profile = kv.Key };
                var child = record.Childs.Add();

                child.AddItem(string.Empty).Icon = 1204;
                child.AddItem(string.Empty).Icon = (int)ItemIcon.Folder;
                child.AddItem(GetNewLabel("M", Strings.Trim(kv.Key)));
                child.AddItem(cu.GetUri(false));
                child.AddItem(kv.Key).Editable = false;
                SelectVersions(child.AddItem(string.Empty), cu);
                if (!string.IsNullOrEmpty(kv.Value.DefaultVersion)) cu.Version = kv.Value.DefaultVersion;
                child.AddItem(string.Empty).Icon = -1;
                child.Tag = new PropertyItem(child[2].Value.ToString(), kv.Value.BaseType, cu.GetUri());
                SetTypeIcon(child, kv.Value.BaseType);
            }
        }

        /// <summary>
        /// In expandable mode a model already shown gets the item's label on the row of the
        /// item's profile.
        /// </summary>
        private void UpdateItem(PropertyItem pi, ModelUri uri)
        {
            var name = Strings.Trim(pi.Name);
            if (string.IsNullOrEmpty(name)) return;

            var key = uri.GetUri(false);
            foreach (ReportRecord record in rptItems.Records)
            {
                foreach (ReportRecord child in record.Childs)
                {
                    if (string.Compare(Convert.ToString(child[3].Value), key, StringComparison.OrdinalIgnoreCase) != 0) continue;
                    if (string.Compare(Convert.ToString(child[2].Value), name, StringComparison.OrdinalIgnoreCase) == 0 || !_Labels.Add(name)) return;

                    _Labels.Remove(Convert.ToString(child[2].Value));
                    child[2].Value = name;
                    ((PropertyItem)child.Tag).Name = name;
                    return;
                }
            }
        }
    }
}
