/*
 * Fills a report grid with structure versions and structure dates, switching the column layout to
 * the matching view mode before any rows are added. Each row keeps its domain object in
 * record.Tag, and the select, update and lookup members read that Tag back, but only while the
 * grid is in the expected view mode. Grid state is saved and restored under a key taken from the
 * view mode's numeric value, or from CustomKey in Custom mode. The interface and protected members
 * forward to the application object set by Initialize, so they cannot be used before Initialize
 * has run with a non-null application.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AxXtremeReportControl;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using XtremeReportControl;
using Version = System.Version;

namespace ObteTo.Gdm.Extensibility
{
    public partial class IdeBrowserExt : IdeBrowser, IAppExt
    {
        #region " constructor "

        /// <summary>
        /// The mode is assigned before ShowColumns() runs, so any read of _ViewMode inside that
        /// call sees the mode passed in here.
        /// </summary>
        public IdeBrowserExt(AxXtremeReportControl.AxReportControl control, IdeViewMode viewMode) : 
                base(control)
        {
            _ViewMode = viewMode;
            ShowColumns();
        }

        #endregion
        #region " methods "

        /// <summary>
        /// State is saved for the outgoing layout only when it is Custom or differs from the
        /// requested mode. For example, History to History skips the save, while Custom to Custom
        /// still saves under the custom key. The new mode is stored before the columns are rebuilt.
        /// </summary>
        public void ShowColumns(IdeViewMode viewMode)
        {
            if ((_ViewMode == IdeViewMode.Custom) || (_ViewMode != viewMode))
                this.SaveState();
            this._ViewMode = viewMode;
            ShowColumns();
        }
        /// <summary>
        /// With no selected model this returns an empty TemplateProperties instead of null, so
        /// callers can always enumerate the result.
        /// </summary>
        TemplateProperties GetContextTemplateProperties()
        {
            Model model = this.GetContextModel();
            if (model == null)
                return new TemplateProperties();
            return Types.Templates.GetDistinctProperties(model.TemplateId);
        }
        /// <summary>
        /// HasWorkspace is tested first because Workspace dereferences _IdeCom. The &amp;&amp;
        /// chain stops before that dereference when no com object was given.
        /// </summary>
        Profile GetContextProfile(Profile @default = null)
        {
            if (HasWorkspace && Workspace != null && Workspace.Models.SelProfile != null)
                return Workspace.Models.SelProfile;
            return @default;
        }
        /// <summary>
        /// Follows the same guard order as GetContextProfile, and returns the caller's default when
        /// there is no workspace or no selected model.
        /// </summary>
        Model GetContextModel(Model @default = null)
        {
            if (HasWorkspace && Workspace != null && Workspace.Models.SelModel != null)
                return Workspace.Models.SelModel;
            return @default;
        }
        /// <summary>
        /// Only History mode supplies its own tooltip, built from the row's AuditInfo tag. In every
        /// other mode the event args are left unchanged and not marked handled.
        /// </summary>
        protected override void OnRequestToolTip(IdeBrowserToolTipEventArgs e)
        {
            if (_ViewMode == IdeViewMode.History)
            {
                e.ToolTipText = Strings.Trim(Transforms.Formatter.GetHtmlTip(e.Row.Record.Tag as AuditInfo));
                e.Handled = true;
            }
        }
        /// <summary>
        /// The key is the enum's numeric value as text, so a mode whose value is 5 saves under "5".
        /// Custom mode, or a value outside the enum, uses _CustomKey instead. If _CustomKey is
        /// null, nothing is saved.
        /// </summary>
        public void SaveState()
        {
            if ((this._ViewMode != IdeViewMode.Custom) && Enum.IsDefined(typeof(IdeViewMode), this._ViewMode))
                SaveState(((long) _ViewMode).ToString());
            else if (this._CustomKey != null)
                SaveState(this._CustomKey);
        }
        /// <summary>
        /// Builds its key exactly as SaveState does, so a layout restored in a mode is the one
        /// saved in that same mode.
        /// </summary>
        public void RestoreState()
        {
            if ((this._ViewMode != IdeViewMode.Custom) && Enum.IsDefined(typeof(IdeViewMode), this._ViewMode))
                RestoreState(((long) _ViewMode).ToString());
            else if (this._CustomKey != null)
                RestoreState(this._CustomKey);
        }
        /// <summary>
        /// Storage key used for Custom mode by SaveState and RestoreState. It must be set before
        /// those calls, or Custom state is neither saved nor restored.
        /// </summary>
        public string CustomKey { get { return _CustomKey; } set { _CustomKey = value; } }
        #endregion
        #region " IGdmAPI "

        /// <summary>
        /// Each interface member below has a protected twin that reads the same _IdeApp member.
        /// Both throw if Initialize has not yet stored an application.
        /// </summary>
        ServerUri IGdmBaseAPI.ServerUri { get { return _IdeApp.ServerUri; } }

        protected ServerUri ServerUri { get { return _IdeApp.ServerUri; } }

        Version IGdmBaseAPI.VersionInfo { get { return _IdeApp.VersionInfo; } }

        protected Version VersionInfo { get { return _IdeApp.VersionInfo; } }

        GdmActions IGdmAPI.API { get { return _IdeApp.API; } }

        GdmBaseActions IGdmBaseAPI.API { get { return _IdeApp.API; } }

        protected GdmActions API { get { return _IdeApp.API; } }

        ToolsManager IAppExt.Tools { get { return _IdeApp.Tools; } }

        protected ToolsManager Tools { get { return _IdeApp.Tools; } }

        TransformManager IAppExt.Transforms { get { return _IdeApp.Transforms; } }

        protected TransformManager Transforms { get { return _IdeApp.Transforms; } }

        SecurityManager IAppExt.Security { get { return _IdeApp.Security; } }

        protected SecurityManager Security { get { return _IdeApp.Security; } }

        /// <summary>
        /// The server, license, feature and policy members go through the API property, so they
        /// also depend on _IdeApp.
        /// </summary>
        ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo { get { return API.ServerInfo; } }

        protected ReadOnlyPropertyItems ServerInfo { get { return API.ServerInfo; } }

        LicenseControl IGdmBaseAPI.LicenseControl { get { return API.LicenseControl; } }

        protected LicenseControl LicenseControl { get { return API.LicenseControl; } }

        FeatureControl IGdmBaseAPI.FeatureControl { get { return API.FeatureControl; } }

        protected FeatureControl FeatureControl { get { return API.FeatureControl; } }

        PolicyControl IGdmBaseAPI.PolicyControl { get { return API.PolicyControl; } }

        protected PolicyControl PolicyControl { get { return API.PolicyControl; } }

        bool IAppExt.Connected { get { return Connected; } }

        /// <summary>
        /// Reports only whether Initialize has completed; no server state is checked here.
        /// </summary>
        protected bool Connected { get { return _Initialized; } }

        IManagedDataActions IAppExt.ManagedAPI { get { return _IdeApp.ManagedAPI; } }

        protected IManagedDataActions ManagedAPI { get { return _IdeApp.ManagedAPI; } }

        DataManager IAppExt.Data { get { return _IdeApp.Data; } }

        protected DataManager Data { get { return _IdeApp.Data; } }

        TypesManager IAppExt.Types { get { return _IdeApp.Types; } }

        protected TypesManager Types { get { return _IdeApp.Types; } }

        CommonDialogs IApp.Dialogs { get { return _IdeApp.Dialogs; } }

        DialogsManager IAppExt.Dialogs { get { return _IdeApp.Dialogs; } }

        protected DialogsManager Dialogs { get { return _IdeApp.Dialogs; } }

        #endregion
        #region " IAppExt "

        /// <summary>
        /// Dereferences _IdeCom directly, so callers check HasWorkspace first.
        /// </summary>
        protected IdeWorkspace Workspace { get { return _IdeCom.Workspace; } }

        protected bool HasWorkspace { get { return _IdeCom != null; } }

        public bool Initialized { get { return _Initialized; } }

        /// <summary>
        /// Passes the current _IdeCom back in, so an already supplied com object is kept and a
        /// missing one stays null.
        /// </summary>
        public void Initialize(IdeAppExt ideApp)
        {
            this.Initialize(_IdeCom, ideApp);
        }
        /// <summary>
        /// Initialization happens once: a null application is ignored, and so is any later call
        /// after _IdeApp is set, including one that brings a different com object. Paging is reset
        /// and then set to the global default page size.
        /// </summary>
        public void Initialize(IdeComExt ideCom, IdeAppExt ideApp)
        {
            if ((ideApp == null) || (this._IdeApp != null))
                return;
            _IdeCom = ideCom;
            _IdeApp = ideApp;
            _Initialized = true;
            ResetPageInfo();
            SetPageInfo(GlobalSettings.DefaultPageSize);
        }
        #endregion
        #region " StructureVersion methods "

        /// <summary>
        /// The grid is cleared first, so this replaces all rows, whereas AddStructureVersions
        /// appends to them.
        /// </summary>
        public void ShowStructureVersions(StructureVersions versions)
        {
            Clear();
            AddStructureVersions(versions);
        }
        public void ShowStructureVersions(StructureDate structureDate)
        {
            if (structureDate != null)
                ShowStructureVersions(structureDate.Versions);
        }
        /// <summary>
        /// The column switch happens before the null check, so a null list still leaves an empty
        /// grid with the version layout. Cells are added in a fixed order: status icon, Id, Name,
        /// Source, Resource, RangeUri, reason, modified date, modifier, Uri, status text.
        /// UpdateStructureVersion writes cells 0 to 10 by index, so both methods must keep this
        /// order.
        /// </summary>
        public void AddStructureVersions(StructureVersions versions)
        {
            if (_ViewMode != IdeViewMode.StructureVersions)
                ShowColumns(IdeViewMode.StructureVersions);
            if (versions == null) return;
            // The user list is read once, outside the loop, and used to turn each ModifiedBy into
            // a display name.
            Users users = Security.Users;
            foreach (StructureVersion version in versions)
            {
                ReportRecord record = Control.Records.Add();
                SetVersionStatus(record.AddItem(String.Empty), version, false);
                record.AddItem(version.Id);
                record.AddItem(Strings.Trim(version.Name));
                record.AddItem(Strings.Trim(version.Source));
                record.AddItem(Strings.Trim(version.Resource));
                record.AddItem(Strings.Trim(version.RangeUri));
                record.AddItem(Strings.Trim(version.ModifiedReason));
                record.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat,
                    null, "Modified Date");
                record.AddItem(Strings.Trim(users.GetDisplayName(version.ModifiedBy)));
                record.AddItem(Strings.Trim(version.Uri));
                record.AddItem(Strings.Trim(version.StatusText));
                record.Tag = version;
                // Aborted is checked after the row is added, so the current version is kept.
                // Populate still runs on the rows added so far.
                if (Aborted) break;
            }
            Control.Populate();
            RaiseOnPopulate();
        }
        public void AddStructureVersion(StructureVersion version)
        {
            this.AddStructureVersion(version, false);
        }
        /// <summary>
        /// The record is added with the same cell order as AddStructureVersions. SelectRow is
        /// called after Populate, because the report control builds its rows from records only when
        /// Populate runs.
        /// </summary>
        public void AddStructureVersion(StructureVersion version, bool selected)
        {
            if (_ViewMode != IdeViewMode.StructureVersions)
                ShowColumns(IdeViewMode.StructureVersions);
            if (version == null) return;
            ReportRecord record = Control.Records.Add();
            SetVersionStatus(record.AddItem(String.Empty), version, false);
            record.AddItem(version.Id);
            record.AddItem(Strings.Trim(version.Name));
            record.AddItem(Strings.Trim(version.Source));
            record.AddItem(Strings.Trim(version.Resource));
            record.AddItem(Strings.Trim(version.RangeUri));
            record.AddItem(Strings.Trim(version.ModifiedReason));
            record.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat,
                null, "Modified Date");
            record.AddItem(Strings.Trim(Security.Users.GetDisplayName(version.ModifiedBy)));
            record.AddItem(Strings.Trim(version.Uri));
            record.AddItem(Strings.Trim(version.StatusText));
            record.Tag = version;

            Control.Populate();
            if (selected) base.SelectRow(record);
            RaiseOnPopulate();
        }
        /// <summary>
        /// Rewrites the currently selected record, not a record found by version Id. Nothing
        /// changes if that record's Tag is not a StructureVersion.
        /// </summary>
        public void UpdateStructureVersion(StructureVersion version)
        {
            if (_ViewMode != IdeViewMode.StructureVersions || version == null) return;
            ReportRecord record = GetSelRecord();
            if (record == null || !(record.Tag is StructureVersion)) return;
            SetVersionStatus(record[0], version, false);
            record[1].Value = version.Id;
            record[2].Value = Strings.Trim(version.Name);
            record[3].Value = Strings.Trim(version.Source);
            record[4].Value = Strings.Trim(version.Resource);
            record[5].Value = Strings.Trim(version.RangeUri);
            record[6].Value = Strings.Trim(version.ModifiedReason);
            record[7].SetValue(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, 
                "Modified Date");
            record[8].Value = Strings.Trim(Security.Users.GetDisplayName(version.ModifiedBy));
            record[9].Value = Strings.Trim(version.Uri);
            record[10].Value = version.StatusText;
            record.Tag = version;
            Populate();
        }
        public IEnumerable<int> GetSelStructureVersionIds(TriState selected = TriState.Default)
        {
            return GetSelStructureVersions(selected).GetIds();
        }
        public IEnumerable<string> GetSelStructureVersionUris(TriState selected = TriState.Default)
        {
            return GetSelStructureVersions(selected).GetUris();
        }
        /// <summary>
        /// Outside the StructureVersions and ModelVersions modes this returns an empty array, never
        /// null, so the Id and Uri helpers above can chain on it safely.
        /// </summary>
        public IEnumerable<StructureVersion> GetSelStructureVersions(
            TriState selected = TriState.Default)
        {
            if ((_ViewMode != IdeViewMode.StructureVersions) && (_ViewMode != IdeViewMode.ModelVersions))
                return new StructureVersion[0];
            return base.GetSelItems<StructureVersion>(selected);
        }
        /// <summary>
        /// Group rows are skipped because they carry no version record. The match is on the Id
        /// stored in the row's Tag.
        /// </summary>
        public void SelectStructureVersion(int id)
        {
            if (_ViewMode != IdeViewMode.StructureVersions) return;
            SelectRow(p => !p.GroupRow 
                && p.Record.Tag is StructureVersion && ((StructureVersion) p.Record.Tag).Id == id);
        }
        /// <summary>
        /// Uris are compared ordinal and case-insensitive, so the same uri in a different letter
        /// case selects the row.
        /// </summary>
        public void SelectStructureVersion(string uri)
        {
            if (_ViewMode != IdeViewMode.StructureVersions) return;
            SelectRow(p => !p.GroupRow 
                && p.Record.Tag is StructureVersion
                && String.Compare(((StructureVersion) p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
        }
        /// <summary>
        /// Selects by the version's Id only, and does nothing for a null version.
        /// </summary>
        public void SelectMatrixVersion(StructureVersion version)
        {
            if (version != null) SelectStructureVersion(version.Id);
        }
        /// <summary>
        /// Returns null outside StructureVersions mode, when no record is selected, or when the
        /// selected record's Tag is not a StructureVersion.
        /// </summary>
        public StructureVersion SelStructureVersion
        {
            get
            {
                if (_ViewMode != IdeViewMode.StructureVersions) return null;
                ReportRecord record = GetSelRecord();
                return (record == null) ? null : record.Tag as StructureVersion;
            }
        }
        #endregion
        #region " StructureDate methods "

        /// <summary>
        /// These Show overloads clear the grid and then delegate to the matching Add method. The
        /// Structure overloads do nothing when the structure is null.
        /// </summary>
        public void ShowStructureDates(StructureDates structureDates)
        {
            Clear();
            AddStructureDates(structureDates);
        }
        public void ShowStructureDates(Structure structure)
        {
            if (structure != null)
                ShowStructureDates(structure.StructureDates);
        }
        public void ShowStructureDates(StructureDates structureDates, int month, int year)
        {
            Clear();
            AddStructureDates(structureDates, month, year);
        }
        public void ShowStructureDates(Structure structure, int month, int year)
        {
            if (structure != null)
                ShowStructureDates(structure.StructureDates, month, year);
        }

        /// <summary>
        /// Cells follow a fixed order: fixed icon index, Id, OnDate, Uri, DefaultVersion.
        /// UpdateStructureDate writes cells 0 to 4 by index in that same order.
        /// </summary>
        public void AddStructureDates(StructureDates structureDates)
        {
            if (_ViewMode != IdeViewMode.StructureDates)
                ShowColumns(IdeViewMode.StructureDates);
            if (structureDates == null) return;
            foreach (StructureDate structureDate in structureDates)
            {
                ReportRecord record = Control.Records.Add();
                record.AddItem(String.Empty).Icon = 1308;
                record.AddItem(structureDate.Id);
                record.AddItem(structureDate.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
                record.AddItem(Strings.Trim(structureDate.Uri));
                record.AddItem(Strings.Trim(structureDate.DefaultVersion));
                record.Tag = structureDate;
                if (Aborted) break;
            }
            Control.Populate();
            RaiseOnPopulate();
        }
        /// <summary>
        /// A year outside DateTime's range of 1 to 9999, or a null list, falls back to the
        /// unfiltered overload, which returns early on null. Otherwise only dates in that year are
        /// kept, and a month outside 1 to 12 keeps the whole year. For example, month 0 with year Y
        /// adds every date in Y, while month 3 adds only March of Y.
        /// </summary>
        public void AddStructureDates(StructureDates structureDates, int month, int year)
        {
            if (_ViewMode != IdeViewMode.StructureDates)
                ShowColumns(IdeViewMode.StructureDates);
            if ((structureDates != null) && year.IsBetween(DateTime.MinValue.Year, DateTime.MaxValue.Year))
            {
                foreach (StructureDate structureDate in structureDates)
                {
                    if (structureDate.OnDate.Year.Equals(year))
                    {
                        if ((!month.IsBetween(1, 12)) || structureDate.OnDate.Month.Equals(month))
                        {
                            ReportRecord record = Control.Records.Add();
                            record.AddItem(String.Empty).Icon = 1308;
                            record.AddItem(structureDate.Id);
                            record.AddItem(structureDate.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
                            record.AddItem(Strings.Trim(structureDate.Uri));
                            record.AddItem(Strings.Trim(structureDate.DefaultVersion));
                            record.Tag = structureDate;
                        }
                    }
                    // Aborted is checked after every item, including items the filter skipped, so
                    // a long list can be stopped before any match is found.
                    if (Aborted) break;
                }
                Control.Populate();
                RaiseOnPopulate();
            }
            else
            {
                AddStructureDates(structureDates);
            }
        }

        public void AddStructureDate(StructureDate structureDate)
        {
            this.AddStructureDate(structureDate, false);
        }
        /// <summary>
        /// Switches to the date layout even when the date is null. The row is selected only after
        /// Populate has built it.
        /// </summary>
        public void AddStructureDate(StructureDate structureDate, bool selected)
        {
            if (_ViewMode != IdeViewMode.StructureDates)
                ShowColumns(IdeViewMode.StructureDates);
            if (structureDate == null) return;
            ReportRecord record = Control.Records.Add();
            record.AddItem(String.Empty).Icon = 1308;
            record.AddItem(structureDate.Id);
            record.AddItem(structureDate.OnDate,
                GlobalSettings.OnDateFormat, null, "On Date");
            record.AddItem(Strings.Trim(structureDate.Uri));
            record.AddItem(Strings.Trim(structureDate.DefaultVersion));
            record.Tag = structureDate;

            Control.Populate();
            if (selected) base.SelectRow(record);
            RaiseOnPopulate();
        }
        /// <summary>
        /// Rewrites the selected record in place and resets its icon. It returns early outside
        /// StructureDates mode, on null input, or when the selected Tag is not a StructureDate.
        /// </summary>
        public void UpdateStructureDate(StructureDate structureDate)
        {
            if (_ViewMode != IdeViewMode.StructureDates || structureDate == null) return;
            ReportRecord record = GetSelRecord();
            if (record == null || !(record.Tag is StructureDate)) return;
            record[0].Icon = 1308;
            record[1].Value = structureDate.Id;
            record[2].SetValue(structureDate.OnDate, GlobalSettings.OnDateFormat,
                null, "On Date");
            record[3].Value = Strings.Trim(structureDate.Uri);
            record[4].Value = Strings.Trim(structureDate.DefaultVersion);
            record.Tag = structureDate;
            Populate();
        }
        /// <summary>
        /// Skips group rows and matches on the StructureDate Id stored in the row's Tag.
        /// </summary>
        public void SelectStructureDate(int id)
        {
            if (_ViewMode != IdeViewMode.StructureDates) return;
            SelectRow(p => !p.GroupRow 
                && p.Record.Tag is StructureDate 
                && ((StructureDate) p.Record.Tag).Id == id);
        }
        /// <summary>
        /// Matches the stored date's Uri ordinal and case-insensitive.
        /// </summary>
        public void SelectStructureDate(string uri)
        {
            if (_ViewMode != IdeViewMode.StructureDates) return;
            SelectRow(p => !p.GroupRow 
                && p.Record.Tag is StructureDate
                && String.Compare(((StructureDate) p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
        }
        /// <summary>
        /// Does nothing for a null date and otherwise selects by its Id.
        /// </summary>
        public void SelectStructureDate(StructureDate structureDate)
        {
            if (structureDate != null) SelectStructureDate(structureDate.Id);
        }
        /// <summary>
        /// Returns null outside StructureDates mode or when the selected record does not hold a
        /// StructureDate.
        /// </summary>
        public StructureDate SelStructureDate
        {
            get
            {
                if (_ViewMode != IdeViewMode.StructureDates) return null;
                ReportRecord record = GetSelRecord();
                return (record == null) ? null : record.Tag as StructureDate;
            }
        }
        /// <summary>
        /// Builds on GetSelStructureDates, so it yields nothing outside StructureDates mode.
        /// </summary>
        public IEnumerable<int> GetSelStructureDateIds(TriState selected = TriState.Default)
        {
            return GetSelStructureDates(selected).GetIds();
        }
        public IEnumerable<string> GetSelStructureDateUris(TriState selected = TriState.Default)
        {
            return GetSelStructureDates(selected).GetUris();
        }
        /// <summary>
        /// Unlike the version lookup, only StructureDates mode is accepted, and an empty array is
        /// returned in every other mode.
        /// </summary>
        public IEnumerable<StructureDate> GetSelStructureDates(
            TriState selected = TriState.Default)
        {
            if (_ViewMode != IdeViewMode.StructureDates)
                return new StructureDate[0];
            return base.GetSelItems<StructureDate>(selected);
        }
        #endregion
        #region " Structure methods "

        /// <summary>
        /// Clears the grid first and then appends the given structures, so this replaces all rows.
        /// </summary>
        public void ShowStructures(Structures structures)
        {
            Clear();
            AddStructures(structures);
        }
        /// <summary>
        /// Does nothing for a null model; otherwise shows that model's structures.
        /// </summary>
        public void ShowStructures(Model model)
        {
            if (model != null)
                ShowStructures(model.Structures);
        }
        #endregion
    }
}
