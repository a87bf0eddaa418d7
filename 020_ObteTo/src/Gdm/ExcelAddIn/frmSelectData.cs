/*
 * Turns what the user picks in a DataSelectionView into URI lists and SelectDataOptions stored on
 * the OfficeManager. In view mode 0 a data kind and Default/All/Custom methods for profiles,
 * versions and dated copies steer how btnOk_Click expands the selection into URIs; in view mode 1
 * a property kind and checked properties are chosen instead. ShowProperties builds the pgCtl
 * option grid from a SelectDataOptions, and GetSelProperties reads it back by caption. View events
 * set _SyncPending and call SyncModelData to refresh the check lists and range, with flags
 * guarding against handlers feeding back into each other. Load fills the combos; Shown then
 * preloads URIs, builds the grid and sets _Initialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Types;
using Ixbetia.WinACL;
using XtremePropertyGrid;

namespace ObteTo.Gdm.ExcelAddIn
{
    partial class frmSelectData : Form
    {
        #region Private Fields

        /// <summary>
        /// Supplies the API, type catalogue, dialogs and callback. When OK is accepted it also
        /// receives the results through SelUris, ValidatedUris, SelDataOptions, SelProperties,
        /// SelProfileProperties, SelAttributes and SelSearchCriteria.
        /// </summary>
        private readonly OfficeManager _Manager;
        /// <summary>
        /// Copy of the caller's URIs, set only when at least one was passed. Shown loads them into
        /// the view, and SelectSelItems uses them to pre-check profiles, versions and dated copies.
        /// </summary>
        private readonly StringCollection _Uris;
        /// <summary>
        /// Sets the dialog's shape. 0 shows the data panel and builds data URIs in btnOk_Click; 1
        /// shows the properties panel and builds property selections. ShowDatedCopies also tests
        /// for 2, for which it keeps the dated-copy controls disabled.
        /// </summary>
        private readonly int _ViewMode;
        /// <summary>
        /// Stays false until Shown has built the option grid, so cmbDataKind and cmbPropKind
        /// changes made during setup do not rebuild pgCtl early.
        /// </summary>
        private bool _Initialized;
        /// <summary>
        /// Whether the lower panels and the option grid are shown. Load reads it from the user's
        /// settings, btnViewMode flips it, and FormClosing saves it. SyncModelData fills the check
        /// lists only while it is true.
        /// </summary>
        private bool _AdvancedView;
        /// <summary>
        /// Working options, cloned from the caller's options or created new. SyncRange,
        /// cmbDataKind, cmbPropKind and the tenor filter button write into it while the dialog is
        /// open.
        /// </summary>
        private readonly SelectDataOptions _SelOptions;
        /// <summary>
        /// Property names to pre-check in lvProperties. When it is null or empty, every listed
        /// property starts checked.
        /// </summary>
        private readonly StringCollection _SelPropertyNames;
        /// <summary>
        /// Obtained from the manager in the constructor, and raised with DialogAction.Apply just
        /// before OK closes the dialog.
        /// </summary>
        private readonly Ixbetia.WinACL.DialogActionEventHandler _Callback;
        /// <summary>
        /// True when the current kind or the view's URIs allow dated copies. ShowDatedCopies
        /// enables the dated-copy controls only while it is set.
        /// </summary>
        private bool _ShowDatedCopies;
        /// <summary>
        /// Data kind the dialog works with. It is set by cmbDataKind or inferred from the selection
        /// in SyncModelData, and it decides which URIs btnOk_Click collects.
        /// </summary>
        private BaseTypeAttribute _BaseType = BaseTypeAttribute.Vector;
        /// <summary>
        /// Re-entrancy guard for lvProperties_ItemCheck: while it is false, check changes made by
        /// the handler itself do not cascade again.
        /// </summary>
        private bool _User = true;
        /// <summary>
        /// Id of the template or template view selected in the view. SyncProperties and ShowFilters
        /// look up properties through it.
        /// </summary>
        private int _TemplateId;
        /// <summary>
        /// The eight caption constants are both the display text and the data of the fixed
        /// cmbPropKind items. cmbPropKind_SelectedIndexChanged matches on them to set _PropKind,
        /// and any other data, such as a parenthesised collection entry, falls through to
        /// ModelCollection.
        /// </summary>
        const string SCALAR_PROPERTIES = "Model Properties";
        const string PROFILE_PROPERTIES = "Profile Properties";
        const string MODEL_EVENTS = "Model Events";
        const string MODEL_IDENTITIES = "Model Identities";
        const string PROFILE_EVENTS = "Profile Events";
        const string PROFILE_IDENTITIES = "Profile Identities";
        const string MODEL_ATTRIBUTES = "Model Attributes";
        const string PROFILE_ATTRIBUTES = "Profile Attributes";
        /// <summary>
        /// Property kind chosen in cmbPropKind. It decides the panel layout, which lists are filled
        /// and what btnOk_Click stores in view mode 1.
        /// </summary>
        private PropertyKind _PropKind;
        /// <summary>
        /// While true, SyncRange leaves the range untouched. It is set by caller URIs, by editing
        /// Range in the grid or by picking a range through the range dialog. It is cleared when
        /// curve indexes switch to the AllTenors entry.
        /// </summary>
        private bool _IsUserRange;
        /// <summary>
        /// Set once the user picks a data kind by hand. After that, SyncModelData stops deriving
        /// the kind from the selection.
        /// </summary>
        private bool _IsUserType;
        /// <summary>
        /// Code of the selected template or view. It is copied into the options on OK for model
        /// scalar and collection kinds.
        /// </summary>
        private string _TemplateCode = string.Empty;
        /// <summary>
        /// Name of the collection property picked in cmbPropKind. The filter dialog and the search
        /// criteria built on OK use it.
        /// </summary>
        private string _CollPropertyName = string.Empty;
        /// <summary>
        /// True when the selected id belongs to a template and false for a template view.
        /// SyncProperties reads properties from the matching source.
        /// </summary>
        private bool _IsTemplate = true;
        /// <summary>
        /// Set by view events and by the view-mode button. SyncModelData does nothing unless it is
        /// set, and clears it when done.
        /// </summary>
        private bool _SyncPending;
        /// <summary>
        /// True while ChangeDataKind sets cmbDataKind, so that change is not taken as a user
        /// choice. It starts true, so the selection made in Load is not taken as one either.
        /// </summary>
        private bool _ByCode = true;
        /// <summary>
        /// Set by ItemsChanged so that the next SelectionChanged skips its own sync, since
        /// ItemsChanged has already run one.
        /// </summary>
        private bool _SuppressSelectionChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Base constructor: builds the controls, stores the manager and view mode, and acquires
        /// the callback. _Uris, _SelOptions and _SelPropertyNames stay unset here; the other
        /// overloads fill them.
        /// </summary>
        public frmSelectData(OfficeManager manager, int viewMode)
        {
            InitializeComponent();
            this._Manager = manager;
            this._ViewMode = viewMode;
            this._Callback = this._Manager.AcquireCallback();
        }

        /// <summary>
        /// Adds the caller's URIs and options. A non-empty URI list is cloned and marks the range
        /// as user-given, so SyncRange will not replace it with one derived from the selection.
        /// </summary>
        public frmSelectData(OfficeManager manager, StringCollection uris, SelectDataOptions options, int viewMode)
            : this(manager, viewMode)
        {
            if ((uris != null) && (uris.Count > 0))
            {
                this._Uris = uris.Clone();
                this._IsUserRange = true;
            }

            // A null options argument gives default options, so _SelOptions is always set when
            // this overload is used.
            this._SelOptions = (options != null) ? options.Clone() : new SelectDataOptions();
        }

        /// <summary>
        /// Adds the property names to pre-check. The collection is kept as passed, not cloned.
        /// </summary>
        public frmSelectData(OfficeManager manager, StringCollection uris, SelectDataOptions options, int viewMode, StringCollection propertyNames)
            : this(manager, uris, options, viewMode)
        {
            this._SelPropertyNames = propertyNames;
        }

        #endregion

        #region Form Methods

        /// <summary>
        /// Validates the grid options and turns the view selection into URIs or property selections
        /// for the current view mode. It stores them on the manager, lets the callback cancel, then
        /// closes with OK. Each validation failure shows a message, moves focus and returns with
        /// the dialog still open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Options are read fresh from the grid, not taken from _SelOptions, so what is stored
            // matches the grid as shown.
            SelectDataOptions options = this.GetSelProperties();
            // A name is required. Without one, focus moves to the Name item in the grid.
            if (string.IsNullOrEmpty(options.Name))
            {
                Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(226),
                    Ixbetia.WinACL.TaskDialogIcon.Information,
                    Ixbetia.WinACL.TaskDialogButton.OK);
                this.SelectProperty("Name");
                return;
            }

            var tempUris = new StringCollection();
            // ValidatedUris is reset before any branch runs, so it is left empty when a check
            // below rejects the input.
            _Manager.ValidatedUris = new StringCollection();
            switch (_ViewMode)
            {
                // View mode 0 builds data URIs.
                case 0:
                    // Curves with the AllTenors index choice are flattened into one vector URI per
                    // tenor, and the option type becomes Vector.
                    if ((_BaseType == BaseTypeAttribute.Curve)
                        && (options.CurveIndexes == CurveIndexesOption.AllTenors))
                    {
                        options.Type = BaseTypeAttribute.Vector;

                        // Curves and model infos are each fetched in one call for all selected
                        // curve URIs. The model info gives each curve its URI prefix.
                        tempUris = new StringCollection(dataSelectionView1.GetSelUris(_BaseType));
                        var curves = _Manager.API.GetCurves(tempUris);
                        var modelInfos = _Manager.API.GetModelInfos(tempUris);

                        tempUris = new StringCollection();
                        var ondates = new StringCollection();
                        foreach (var curve in curves)
                        {
                            var modelInfo = modelInfos.Find(curve.ModelId);
                            foreach (var tenor in curve.Tenors)
                            {
                                // Each tenor becomes model URI, curve name and tenor name joined
                                // by slashes, and its FINAL version's range URI is kept for the
                                // date span. Example: model URI M with curve C and tenors 1M and
                                // 3M gives M/C/1M and M/C/3M.
                                tempUris.Add(modelInfo.Uri + "/" + curve.Name + "/" + tenor.Name);
                                ondates.Add(tenor.FindVersion("FINAL").RangeUri);
                            }
                        }

                        var ondateUri = new RangeUri(RangeKind.Vector);
                        // With OfficeSettings.DataRange set, the range covers the widest span over
                        // all tenors: fragment 2 is read as the start date and fragment 3 as the
                        // end. Example: spans from day 10 to 20 and from day 15 to 30 give day 10
                        // to 30.
                        if (OfficeSettings.DataRange)
                        {
                            var minDate = DateTime.MaxValue;
                            var maxDate = DateTime.MinValue;
                            foreach (var ondate in ondates)
                            {
                                // Null range URIs are skipped. If all are null, the bounds stay at
                                // DateTime.MaxValue and DateTime.MinValue.
                                if (ondate == null) { continue; }

                                var fromDate = UriBase.GetFragmentAsDateTime(ondate, 2);
                                var toDate = UriBase.GetFragmentAsDateTime(ondate, 3);

                                if (fromDate < minDate)
                                {
                                    minDate = fromDate;
                                }
                                if (toDate > maxDate)
                                {
                                    maxDate = toDate;
                                }
                            }
                            ondateUri.FromDate = minDate;
                            ondateUri.ToDate = maxDate;
                        }
                        else if (ondates.Count > 0)
                        {
                            // Otherwise the first tenor's range is used as it is. With no tenors,
                            // the empty vector range is kept.
                            ondateUri.SetUri(ondates[0]);
                        }

                        // Range and OriginalRange both take the combined range, overriding the
                        // grid's Range in this case.
                        options.Range = options.OriginalRange = ondateUri.GetUri();
                    }
                    else
                    {
                        // Every URI the view knows. It is used below to test whether a built URI
                        // points at existing data.
                        var uris = new StringCollection(this.dataSelectionView1.GetAllUris());
                        // Both profile and version methods are All or Custom, so the checked names
                        // go to the view. Method indexes follow the combo items: 0 Default, 1 All,
                        // 2 Custom.
                        if ((this.cmbProfileMethod.SelectedIndex > 0) && (this.cmbVersionMethod.SelectedIndex > 0))
                        {
                            // Item names equal their text because SyncCheckList sets Name to the
                            // text.
                            var profiles = new string[this.chkProfiles.CheckedItems.Count];
                            for (int i = 0; i < this.chkProfiles.CheckedItems.Count; i++)
                            {
                                var item = this.chkProfiles.CheckedItems[i];
                                profiles.SetValue(item.Name, i);
                            }
                            var versions = new string[this.chkVersions.CheckedItems.Count];
                            for (int i = 0; i < this.chkVersions.CheckedItems.Count; i++)
                            {
                                var item = this.chkVersions.CheckedItems[i];
                                versions.SetValue(item.Name, i);
                            }
                            tempUris = new StringCollection(this.dataSelectionView1.GetAllSelUris(profiles, versions, _BaseType));
                            // With dated copies on Default, each URI is reduced by UriBase.GetUris
                            // with bounds 4 and 4, and duplicates are dropped.
                            if (this.chkDatedCpsMethod.SelectedIndex == 0)
                            {
                                tempUris = new StringCollection(UriBase.GetUris(tempUris, 4, 4));
                                tempUris.RemoveDuplicates();
                            }
                            // Vectors also take aggregated curves converted to time series (only
                            // while dated copies are on Default), plus the selected matrices and
                            // structured series.
                            if (_BaseType == BaseTypeAttribute.Vector)
                            {
                                if (this.chkDatedCpsMethod.SelectedIndex == 0)
                                {
                                    tempUris.AddRange(GetCurveToSeriesUris(this.dataSelectionView1.GetSelUris(BaseType.AggregatedCurve)));
                                }
                                tempUris.AddRange(this.dataSelectionView1.GetSelUris(BaseType.Matrix));
                                tempUris.AddRange(this.dataSelectionView1.GetSelUris(BaseType.StructuredSeries));
                            }
                        }
                        else if ((this.cmbProfileMethod.SelectedIndex == 0) && (this.cmbVersionMethod.SelectedIndex == 0))
                        {
                            // Both methods on Default: the view's selected URIs of the current
                            // kind are taken, plus the same extras for vectors.
                            tempUris = new StringCollection(this.dataSelectionView1.GetSelUris(_BaseType));
                            if (_BaseType == BaseTypeAttribute.Vector)
                            {
                                if (this.chkDatedCpsMethod.SelectedIndex == 0)
                                {
                                    tempUris.AddRange(GetCurveToSeriesUris(this.dataSelectionView1.GetSelUris(BaseType.AggregatedCurve)));
                                }
                                tempUris.AddRange(this.dataSelectionView1.GetSelUris(BaseType.Matrix));
                                tempUris.AddRange(this.dataSelectionView1.GetSelUris(BaseType.StructuredSeries));
                            }
                        }
                        else if (this.cmbProfileMethod.SelectedIndex == 0)
                        {
                            // Only the profile method on Default: vector extras are reduced to
                            // their profile URIs, and each selected profile is combined with every
                            // checked version.
                            if (_BaseType == BaseTypeAttribute.Vector)
                            {
                                if (this.chkDatedCpsMethod.SelectedIndex == 0)
                                {
                                    tempUris.AddRange(GetCurveToSeriesUris(this.dataSelectionView1.GetSelUris(BaseType.AggregatedCurve)));
                                }
                                tempUris.AddRange(GetProfileUris(this.dataSelectionView1.GetSelUris(BaseType.Matrix)));
                                tempUris.AddRange(GetProfileUris(this.dataSelectionView1.GetSelUris(BaseType.StructuredSeries)));
                            }

                            var profiles = GetProfileUris(new StringCollection(this.dataSelectionView1.GetSelUris(_BaseType)));
                            foreach (var profile in profiles)
                            {
                                for (int i = 0; i < this.chkVersions.CheckedItems.Count; i++)
                                {
                                    var versions = this.chkVersions.CheckedItems[i];
                                    // A profile/version pair is kept only when some view URI
                                    // starts with it, ignoring case, so pairs that do not exist
                                    // are dropped. Example: profile P with checked versions V1 and
                                    // V2 yields only P/V1 when the view has URIs under P/V1 but
                                    // none under P/V2.
                                    if (this.dataSelectionView1.GetAllUris().ContainsStartingWith(profile + "/" + versions.Name, true))
                                    {
                                        tempUris.Add(profile + "/" + versions.Name);
                                    }
                                }
                            }
                        }
                        else if (this.cmbVersionMethod.SelectedIndex == 0)
                        {
                            // Only the version method on Default: the checked profile names are
                            // collected, and the version placeholder depends on the kind.
                            string[] profiles = new string[this.chkProfiles.CheckedItems.Count];
                            for (int i = 0; i < this.chkProfiles.CheckedItems.Count; i++)
                            {
                                var item = this.chkProfiles.CheckedItems[i];
                                profiles.SetValue(item.Name, i);
                            }

                            if ((_BaseType == BaseTypeAttribute.Vector) || (_BaseType == BaseTypeAttribute.Series))
                            {
                                // Version Default: "$" is passed as the version for vectors and
                                // series, and "#" for the other kinds.
                                tempUris = new StringCollection(this.dataSelectionView1.GetAllSelUris(profiles, "$", _BaseType));
                                if (_BaseType == BaseTypeAttribute.Vector)
                                {
                                    if (this.chkDatedCpsMethod.SelectedIndex == 0)
                                    {
                                        tempUris.AddRange(GetCurveToSeriesUris(this.dataSelectionView1.GetSelUris(BaseType.AggregatedCurve)));
                                    }
                                    tempUris.AddRange(this.dataSelectionView1.GetAllSelUris(profiles, "$", BaseType.Matrix));
                                    tempUris.AddRange(this.dataSelectionView1.GetAllSelUris(profiles, "$", BaseType.StructuredSeries));
                                }

                                // If no profile URIs came back, one URI per selected model and
                                // checked profile is built instead, with the profile set on the
                                // model URI.
                                if (tempUris.Count == 0)
                                {
                                    var modelUris = ModelUri.GetModelInfoUris(this.dataSelectionView1.GetSelUris()).ToArray();
                                    foreach (var modelInfoUri in modelUris)
                                    {
                                        for (int i = 0; i < this.chkProfiles.CheckedItems.Count; i++)
                                        {
                                            var modelUri = new ModelUri(modelInfoUri);
                                            var profile = this.chkProfiles.CheckedItems[i];
                                            modelUri.Profile = profile.Name;
                                            tempUris.Add(modelUri.GetUri());
                                        }
                                    }
                                }
                            }
                            else if (_BaseType == BaseTypeAttribute.Structure)
                            {
                                // Structures keep only URIs that carry a structure date without a
                                // structure version, or an option date without an option version.
                                var strUris = new StringCollection(this.dataSelectionView1.GetAllSelUris(profiles, "#", _BaseType));
                                foreach (var uri in strUris)
                                {
                                    var profomaUri = new ModelUri(uri);
                                    if ((profomaUri.HasStructureDate && !profomaUri.HasStructureVersion)
                                        || (profomaUri.HasOptionDate && !profomaUri.HasOptionVersion))
                                    {
                                        var updUri = profomaUri.GetUri();
                                        tempUris.Add(updUri);
                                    }
                                }
                            }
                            else
                            {
                                // Other kinds take the view's URIs for the checked profiles, using
                                // "#" as the version.
                                tempUris = new StringCollection(this.dataSelectionView1.GetAllSelUris(profiles, "#", _BaseType));
                            }
                        }

                        // Dated copies are applied only when the dated-copy list has entries.
                        if (this.chkDatedCopies.Items.Count > 0)
                        {
                            // All or Custom: each base URI is paired with every checked dated
                            // copy, and for vectors the base is the aggregated curves as time
                            // series rather than the list built above. A pair is kept when a view
                            // URI starts with its short form and it is not already present.
                            if (this.chkDatedCpsMethod.SelectedIndex != 0)
                            {
                                var cpsUris = (_BaseType == BaseTypeAttribute.Vector) 
                                    ? new StringCollection(GetCurveToSeriesUris(this.dataSelectionView1.GetSelUris(BaseType.AggregatedCurve))) 
                                    : tempUris.Clone();
                                // The list is cleared so only matched pairs survive. If no dated
                                // copy is checked, the list ends empty.
                                tempUris.Clear();
                                foreach (var uri in cpsUris)
                                {
                                    var modelUri = new ModelUri(uri);
                                    foreach (ListViewItem version in this.chkDatedCopies.CheckedItems)
                                    {
                                        modelUri.CurveVersion = version.Name;

                                        if (uris.ContainsStartingWith(modelUri.GetUri(false), true))
                                        {
                                            if (!tempUris.Contains(modelUri.GetUri()))
                                            {
                                                tempUris.Add(modelUri.GetUri());
                                            }
                                        }
                                    }
                                }
                            }
                            else if (this.chkDatedCpsMethod.Enabled && (this.chkDatedCpsMethod.SelectedIndex == 0))
                            {
                                // Default with the combo enabled: each URI is re-parsed, and its
                                // normalised form is kept only if a view URI starts with its short
                                // form, without duplicates.
                                var cpsUris = tempUris.Clone();
                                tempUris.Clear();
                                foreach (var uri in cpsUris)
                                {
                                    var modelUri = new ModelUri(uri);

                                    if (uris.ContainsStartingWith(modelUri.GetUri(false), true))
                                    {
                                        if (!tempUris.Contains(modelUri.GetUri()))
                                        {
                                            tempUris.Add(modelUri.GetUri());
                                        }
                                    }
                                }
                            }
                        }

                        // Formulas chosen in the view are added for vectors and series.
                        if ((_BaseType == BaseTypeAttribute.Vector) || (_BaseType == BaseTypeAttribute.Series))
                        {
                            tempUris.AddRange(this.dataSelectionView1.GetSelFormulas());
                        }

                        // Curves without a curve version get the default one, and the index choice
                        // becomes URI parameters: AbsTenors, RelTenors, and AllTenors for unseen
                        // tenors. The HashSet drops duplicates made by the rewrite, and tempUris
                        // is replaced only when at least one URI came out.
                        if (_BaseType == BaseTypeAttribute.Curve)
                        {
                            var format = new HashSet<string>();
                            foreach (var uri in tempUris)
                            {
                                var modelUri = new ModelUri(uri);
                                if (!modelUri.HasCurveVersion)
                                {
                                    modelUri.CurveVersion = TypesManager.DefaultCurveVersionName;
                                }

                                if (options.CurveIndexes == CurveIndexesOption.AbsoluteTenors)
                                {
                                    modelUri.SetParameter("AbsTenors", "true");
                                }
                                if (options.CurveIndexes == CurveIndexesOption.RelativeTenors)
                                {
                                    modelUri.SetParameter("RelTenors", "true");
                                }
                                if (options.UnseenTenors)
                                {
                                    modelUri.SetParameter("AllTenors", "true");
                                }

                                format.Add(modelUri.GetUri());
                            }

                            if (format.Count > 0)
                            {
                                tempUris = new StringCollection(format);
                            }
                        }
                    }

                    // Nothing is stored unless at least one URI was built. Otherwise a message is
                    // shown and focus returns to the view.
                    if (tempUris.Count > 0)
                    {
                        _Manager.SelUris = tempUris;
                        // After SelUris is set, OriginalRange is replaced by the result of
                        // ExcelHandler.AddFormula, built from the range and the grid's preference
                        // string.
                        options.OriginalRange = ExcelHandler.AddFormula("TelvinoDataOptions",
                            options.Range, _Manager.GetPreferenceString(this.pgCtl));
                        _Manager.SelDataOptions = options;

                        // For kinds other than curves, ValidatedUris gets every view URI that
                        // starts with a selected URI and carries a RangeURI parameter.
                        if (options.Type != BaseTypeAttribute.Curve)
                        {
                            var allUris = new StringCollection(this.dataSelectionView1.GetAllUris());
                            foreach (var uri in tempUris)
                            {
                                var sUri = new StringCollection(allUris.StartingWith(uri, true));
                                foreach (var s in sUri)
                                {
                                    var model = new ModelUri(s);
                                    if (model.HasParameter("RangeURI"))
                                    {
                                        _Manager.ValidatedUris.Add(s);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(164),
                            Ixbetia.WinACL.TaskDialogIcon.Information,
                            Ixbetia.WinACL.TaskDialogButton.OK);
                        this.dataSelectionView1.Select();
                        return;
                    }
                    break;
                // View mode 1 stores property selections, and it needs something selected in the
                // view.
                case 1:
                    if (dataSelectionView1.GetSelUris().Any())
                    {
                        // A property must be checked, except for event and identity kinds, which
                        // need none.
                        if ((this.lvProperties.CheckedItems.Count > 0) || (_PropKind == PropertyKind.ModelEvents)
                            || (_PropKind == PropertyKind.ModelIdentities) || (_PropKind == PropertyKind.ProfileEvents)
                            || (_PropKind == PropertyKind.ProfileIdentities))
                        {
                            // For model scalar and collection kinds, the checked template
                            // properties go into SelProperties, skipping index 0, which is the All
                            // item. Template code, collection name and template flag go into the
                            // options.
                            if ((_PropKind == PropertyKind.ModelCollection) || (_PropKind == PropertyKind.ModelScalar))
                            {
                                var properties = new TemplateProperties();
                                foreach (ListViewItem item in this.lvProperties.CheckedItems)
                                {
                                    if (item.Index != 0)
                                    {
                                        properties.Add((TemplateProperty)item.Tag);
                                    }
                                }

                                options.TemplateCode = this._TemplateCode;
                                options.CollPropertyName = this._CollPropertyName;
                                options.IsTemplate = this._IsTemplate;

                                // A collection kind with no search criteria yet gets new criteria:
                                // the selected models' info URIs, the collection property and the
                                // template code, returning models only. Criteria already set
                                // through the filter dialog are kept.
                                if ((this._PropKind == PropertyKind.ModelCollection) && (_Manager.SelSearchCriteria == null))
                                {
                                    var searchCriteria = new SearchCriteria(new PropertySearchCriteria
                                    {
                                        ModelUris = new StringCollection(ModelUri.GetModelInfoUris(dataSelectionView1.GetSelUris())),
                                        CollectionProperty = options.CollPropertyName,
                                        TemplateCode = options.TemplateCode,
                                        OnlyModels = true
                                    });
                                    searchCriteria.Kind = SearchKind.Models;
                                    _Manager.SelSearchCriteria = searchCriteria;
                                }

                                // SelUris holds model info URIs here, not data URIs.
                                _Manager.SelUris = new StringCollection(ModelUri.GetModelInfoUris(this.dataSelectionView1.GetSelUris()));
                                _Manager.SelProperties = properties;
                            }
                            else if ((_PropKind == PropertyKind.ProfileProperties)
                                || (_PropKind == PropertyKind.ProfileEvents)
                                || (_PropKind == PropertyKind.ProfileIdentities) ||
                                (_PropKind == PropertyKind.ProfileAttributes))
                            {
                                switch (cmbProfileProp.SelectedIndex)
                                {
                                    case 0:
                                        tempUris = new StringCollection(this.dataSelectionView1.GetAllSelProfileUris(BaseTypeAttribute.Profile));
                                        break;
                                    case 1:
                                        var uris = this.dataSelectionView1.GetAllSelProfileUris().Select(p => p).ToArray();
                                        foreach (ListViewItem property in this.chkProperties.CheckedItems)
                                        {
                                            tempUris.AddRange(uris.Like(string.Format("model://*/*/{0}", property.Name), true).EndingWith(u => u, property.Name, true));
                                        }
                                        break;
                                }

                                // URIs are reduced to distinct profile URIs, ignoring case. An
                                // empty result shows a message and keeps the dialog open.
                                _Manager.SelUris = new StringCollection(GetProfileUris(tempUris));
                                if (_Manager.SelUris.Count == 0)
                                {
                                 Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(166),
                                 Ixbetia.WinACL.TaskDialogIcon.Information,
                                 Ixbetia.WinACL.TaskDialogButton.OK);
                                    this.dataSelectionView1.Select();
                                    return;
                                }

                                // For profile properties and attributes, the checked items without
                                // All are stored both as profile properties and as attributes.
                                if ((this._PropKind == PropertyKind.ProfileProperties)
                                    || (this._PropKind == PropertyKind.ProfileAttributes))
                                {
                                    var properties = new PropertyItems();
                                    foreach (ListViewItem item in this.lvProperties.CheckedItems)
                                    {
                                        if (item.Index != 0)
                                        {
                                            properties.Add((PropertyItem)item.Tag);
                                        }
                                    }
                                    _Manager.SelProfileProperties = properties;
                                    _Manager.SelAttributes = properties;
                                }
                            }
                            else if ((this._PropKind == PropertyKind.ModelEvents) || (this._PropKind == PropertyKind.ModelIdentities))
                            {
                                // Model events and identities need only the model info URIs.
                                _Manager.SelUris = new StringCollection(ModelUri.GetModelInfoUris(this.dataSelectionView1.GetSelUris()));
                            }
                            else if (this._PropKind == PropertyKind.ModelAttributes)
                            {
                                // Model attributes need at least one model. The checked attribute
                                // items, without All, are stored.
                                _Manager.SelUris = new StringCollection(ModelUri.GetModelInfoUris(this.dataSelectionView1.GetSelUris()));
                                if (_Manager.SelUris.Count == 0)
                                {
                                    Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(166),
                                        Ixbetia.WinACL.TaskDialogIcon.Information,
                                        Ixbetia.WinACL.TaskDialogButton.OK);
                                    this.dataSelectionView1.Select();
                                    return;
                                }

                                var properties = new PropertyItems();
                                foreach (ListViewItem item in this.lvProperties.CheckedItems)
                                {
                                    if (item.Index != 0)
                                    {
                                        properties.Add((PropertyItem)item.Tag);
                                    }
                                }
                                _Manager.SelAttributes = properties;
                            }
                            // PropKind is saved in the options so ShowProperties can reselect the
                            // same kind later.
                            options.PropKind = _PropKind;
                            _Manager.SelDataOptions = options;

                            // In this mode ValidatedUris is every URI the view knows.
                            _Manager.ValidatedUris = new StringCollection(this.dataSelectionView1.GetAllUris());
                        }
                        else
                        {
                            Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(227),
                                Ixbetia.WinACL.TaskDialogIcon.Information,
                                Ixbetia.WinACL.TaskDialogButton.OK);
                            this.lvProperties.Select();
                            return;
                        }
                    }
                    else
                    {
                        Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(228),
                            Ixbetia.WinACL.TaskDialogIcon.Information,
                            Ixbetia.WinACL.TaskDialogButton.OK);
                        this.dataSelectionView1.Select();
                        return;
                    }
                    break;
            }

            // A callback is told Apply first, and setting Cancel keeps the dialog open. Exceptions
            // thrown by the callback are swallowed, and the dialog closes as if it had succeeded.
            if (this._Callback != null)
            {
                try
                {
                    var args = new Ixbetia.WinACL.DialogActionEventArgs(Ixbetia.WinACL.DialogAction.Apply);
                    this._Callback(this, args);

                    if (args.Cancel)
                    {
                        return;
                    }
                }
                catch
                {
                    /* callback errors ignored */
                }
            }

            // DialogResult is set before Close, so a ShowDialog caller sees OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Refreshes the data kind, the range and the check lists from the view's selection, once
        /// per pending request. changeKind false stops it from deriving the kind; cmbDataKind
        /// relies on this when it calls through ItemsChanged, so the kind it just set is kept.
        /// </summary>
        private void SyncModelData(bool changeKind = true)
        {
            if (!_SyncPending) { return; }

            Cursor.Current = Cursors.WaitCursor;
            if (dataSelectionView1.HasSelItems())
            {
                switch (_ViewMode)
                {
                    case 0:
                        // Unless the user chose a kind, the kind follows the selection.
                        // DataHandler maps the selected type, and ChangeDataKind moves cmbDataKind
                        // with _ByCode set, so the move is not taken as user input.
                        if (!_IsUserType && changeKind)
                        {
                            this._BaseType = DataHandler.GetDataKind(dataSelectionView1.GetSelType());
                            this._SelOptions.Type = this._BaseType;
                            ChangeDataKind(this._SelOptions);
                        }

                        BaseType type = dataSelectionView1.GetSelType();
                        // For structures the label follows the selected type: "Version:" for
                        // options, "Ondate:" for structures, unchanged for anything else.
                        this.lblVersion.Text = (this._BaseType == BaseTypeAttribute.Structure) ?
                            ((type == BaseType.Option) ? "Version:" :
                            (type == BaseType.Structure)
                            ? "Ondate:" : this.lblVersion.Text) : this.lblVersion.Text;
                        // The range is refreshed before the advanced-view check, so it stays
                        // current in the compact view too.
                        this.SyncRange();

                        // The check lists below are filled only in the advanced view.
                        if (!this._AdvancedView) { break; }
                        // Profile names of the current kind. Vectors add matrix and
                        // structured-series profiles, and curves add curve profiles.
                        StringCollection profileNames = new StringCollection(this.dataSelectionView1.GetAllSelProfileNames(this._BaseType));
                        if (this._BaseType == BaseTypeAttribute.Vector)
                        {
                            profileNames.AddRange(this.dataSelectionView1.GetAllSelProfileNames(new BaseType[] {
                                BaseType.Matrix, BaseType.StructuredSeries 
                            }));
                        }
                        else if (this._BaseType == BaseTypeAttribute.Curve)
                        {
                            profileNames.AddRange(this.dataSelectionView1.GetAllSelProfileNames(new BaseType[] {
                                BaseType.Curve
                            }));
                        }
                        // All (1) checks every new profile. Otherwise earlier checks are kept by
                        // name.
                        SyncCheckList(this.chkProfiles, profileNames, (this.cmbProfileMethod.SelectedIndex == 1));

                        // With Custom profiles and at least one checked, versions are limited to
                        // those found under the checked profiles. URIs come from UriBase.GetUris
                        // with bounds 4 and 5, profiles are matched ignoring case, and the names
                        // are sorted.
                        if ((this.cmbProfileMethod.SelectedIndex == 2) && (this.chkProfiles.CheckedItems.Count > 0))
                        {
                            var uris = UriBase.GetUris(this.dataSelectionView1.GetAllUris(), 4, 5).ToArray();
                            var versionNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                            foreach (ListViewItem item in this.chkProfiles.CheckedItems)
                            {
                                versionNames.AddRange(uris.Select(p => new ModelUri(p)).Where(uri => String.Compare(uri.Profile, item.Name, StringComparison.OrdinalIgnoreCase) == 0).Select(uri => uri.Version));
                            }
                            SyncCheckList(this.chkVersions, versionNames.OrderBy(s => s), false);
                        }
                        else
                        {
                            // Otherwise every selected version name of the kind is listed, plus
                            // matrix and structured-series versions for vectors, sorted; All (1)
                            // checks them all.
                            StringCollection versionNames = new StringCollection(dataSelectionView1.GetAllSelVersionNames(this._BaseType));
                            if (this._BaseType == BaseTypeAttribute.Vector)
                            {
                                versionNames.AddRange(dataSelectionView1.GetAllSelVersionNames(new BaseType[] {
                                    BaseType.Matrix, BaseType.StructuredSeries
                                }));
                            }
                            versionNames.Sort();

                            SyncCheckList(this.chkVersions, versionNames, (this.cmbVersionMethod.SelectedIndex == 1));
                        }

                        // Dated copies apply only when UriBase.GetUris with bounds 5 and 5 returns
                        // anything for the view's URIs, and the kind is curve, matrix, aggregated
                        // curve or structure.
                        _ShowDatedCopies = UriBase.GetUris(dataSelectionView1.GetAllUris(), 5, 5).Any();
                        if (_ShowDatedCopies && ((_BaseType == BaseTypeAttribute.Curve)
                            || (_BaseType == BaseTypeAttribute.Matrix)
                            || (_BaseType == BaseTypeAttribute.AggregatedCurve)
                            || (_BaseType == BaseTypeAttribute.Structure)))
                        {
                            ShowDatedCopies();

                            var datedCopies = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                            // With Custom versions and some checked, dated copies are the curve
                            // versions of URIs whose curve date equals a checked version name,
                            // ignoring case.
                            if ((this.cmbVersionMethod.SelectedIndex == 2) && (this.chkVersions.CheckedItems.Count > 0))
                            {
                                var uris = UriBase.GetUris(dataSelectionView1.GetAllUris(), 5, 5).ToArray();
                                foreach (ListViewItem item in this.chkVersions.CheckedItems)
                                {
                                    datedCopies.AddRange(uris.Select(p => new ModelUri(p)).Where(uri => String.Compare(uri.CurveDate, item.Name, StringComparison.OrdinalIgnoreCase) == 0).Select(uri => uri.CurveVersion));
                                }
                            }
                            else
                            {
                                // Otherwise they are fragment 4 of the selected URIs of the kind.
                                datedCopies.AddRange(dataSelectionView1.GetAllSelFragments(4, this._BaseType));
                            }

                            // Items are cleared before the sync, so earlier dated-copy checks are
                            // not carried over. Only All (1) checks the new entries.
                            this.chkDatedCopies.Items.Clear();
                            SyncCheckList(this.chkDatedCopies, new StringCollection(datedCopies), (this.chkDatedCpsMethod.SelectedIndex == 1));

                            // The caller's URIs are then applied again as checks.
                            SelectSelItems();
                        }
                        break;
                    // In view mode 1, only the profile kinds refresh their profile list, and only
                    // in the advanced view. cmbProfileProp All (0) checks every profile.
                    case 1:
                        if (!this._AdvancedView) { break; }

                        switch (_PropKind)
                        {
                            case PropertyKind.ProfileProperties:
                            case PropertyKind.ProfileEvents:
                            case PropertyKind.ProfileIdentities:
                            case PropertyKind.ProfileAttributes:
                                SyncCheckList(this.chkProperties, this.dataSelectionView1.GetAllSelProfileNames(BaseTypeAttribute.Profile), (cmbProfileProp.SelectedIndex == 0));
                                break;
                        }
                        break;
                }
            }
            else if (this._AdvancedView)
            {
                // With nothing selected, the advanced lists are emptied, and view mode 0 also
                // recomputes the range.
                switch (_ViewMode)
                {
                    case 0:
                        SyncCheckList(this.chkProfiles, new string[0], (this.cmbProfileMethod.SelectedIndex == 1));
                        SyncCheckList(this.chkVersions, new string[0], (this.cmbVersionMethod.SelectedIndex == 1));
                        SyncCheckList(this.chkDatedCopies, new string[0], (this.chkDatedCpsMethod.SelectedIndex == 1));
                        SyncRange();
                        break;
                    case 1:
                        switch (_PropKind)
                        {
                            case PropertyKind.ProfileProperties:
                            case PropertyKind.ProfileEvents:
                            case PropertyKind.ProfileIdentities:
                            case PropertyKind.ProfileAttributes:
                                SyncCheckList(this.chkProperties, new StringCollection(), (this.cmbProfileProp.SelectedIndex == 0));
                                break;
                        }
                        break;
                }
            }

            // Cleared at the end, so a later event triggers a new sync.
            this._SyncPending = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Writes a range derived from the selection into _SelOptions and into the grid's Range
        /// item, unless the range came from the caller or the user.
        /// </summary>
        private void SyncRange()
        {
            if (this._IsUserRange) { return; }

            string range;
            // Non-curve kinds, and curves set to the AllTenors entry (4) of the curve index item,
            // take the view's selected range.
            if ((this._BaseType != BaseTypeAttribute.Curve)
                || ((this.pgCtl.FindItem("Indexes for curve data") != null) && ((int)this.pgCtl.FindItem("Indexes for curve data").Value == 4)))
            {
                this._SelOptions.Range = this._SelOptions.OriginalRange = range = dataSelectionView1.GetSelRange();
            }
            else
            {
                // Other curve cases use the default range. The "/L/L" suffix is added only when
                // the profile, version and dated-copy methods are all Default (0).
                if ((this.cmbProfileMethod.SelectedIndex != 0) || (this.cmbVersionMethod.SelectedIndex != 0) || (this.chkDatedCpsMethod.SelectedIndex != 0))
                {
                    this._SelOptions.Range = this._SelOptions.OriginalRange = range = RangeUri.GetDefault();
                }
                else
                {
                    this._SelOptions.Range = this._SelOptions.OriginalRange = range = RangeUri.GetDefault() + "/L/L";
                }
            }
            // Setting the grid item keeps the shown Range in step with _SelOptions.
            this.pgCtl.SetItemValue("Range", range);
        }

        /// <summary>
        /// Turns curve URIs into time-series conversion URIs: a missing curve version becomes the
        /// default one, and CONVERSION=TIMESERIES is set. Results are yielded lazily, and repeats
        /// are skipped using the default case-sensitive string comparison.
        /// </summary>
        private static IEnumerable<string> GetCurveToSeriesUris(IEnumerable<string> uris)
        {
            var format = new HashSet<string>();
            foreach (var uri in uris)
            {
                var modelUri = new ModelUri(uri);
                if (!modelUri.HasCurveVersion)
                {
                    modelUri.CurveVersion = TypesManager.DefaultCurveVersionName;
                }

                modelUri.SetParameter("CONVERSION", "TIMESERIES");

                var formatUri = modelUri.GetUri();
                if (format.Add(formatUri))
                {
                    yield return formatUri;
                }
            }
        }

        /// <summary>
        /// Fills lvProperties with the template's scalar properties: accessor, collection and
        /// reference types are skipped, and repeated names are kept once. Each property is checked
        /// when no names were preselected or its display name is in the list. The All item ends
        /// checked only if every property was. Example: preselected {A} with properties A and B
        /// checks A and leaves B and All unchecked.
        /// </summary>
        private void SyncProperties()
        {
            bool setState = true;

            TemplateProperties properties = new TemplateProperties();
            if (_IsTemplate)
            {
                foreach (TemplateProperty property in _Manager.Types.Templates.GetDistinctProperties(this._TemplateId))
                {
                    if (!property.BaseType.IsAccessor() && !property.BaseType.IsCollection() && !property.BaseType.IsReference() && !properties.Contains(property.Name))
                    {
                        properties.Add(property.Clone());
                    }
                }
            }
            else
            {
                // For a template view, the view's own property list is used.
                TemplateView view = _Manager.Types.TemplateViews.Find(this._TemplateId);
                foreach(TemplateProperty property in view.Properties)
                {
                    if (!property.BaseType.IsAccessor() && !property.BaseType.IsCollection() && !property.BaseType.IsReference() && !properties.Contains(property.Name))
                    {
                        properties.Add(property.Clone());
                    }
                }
            }

            // The All item is added before the properties when there are any and it is not already
            // listed. Callers clear the list first, so All ends up at index 0.
            if (properties.Count > 0 && !this.lvProperties.Items.ContainsKey("All"))
            {
                ListViewItem lvi = new ListViewItem("All") { Name = "All", Tag = "All" };
                this.lvProperties.Items.Add(lvi);
            }

            foreach (var property in properties)
            {
                // Properties go to the Main or Others group according to ShowInList. The Tag keeps
                // the property for btnOk_Click.
                ListViewItem item = new ListViewItem(property.DisplayName, 0)
                {
                    Group = this.lvProperties.Groups[property.ShowInList ? "lvgMain" : "lvgOthers"]
                };

                if ((_SelPropertyNames == null) || (_SelPropertyNames.Count == 0) || _SelPropertyNames.Contains(property.DisplayName))
                {
                    item.Checked = true;
                }
                else
                {
                    item.Checked = false;
                    setState = false;
                }
                item.Tag = property;

                lvProperties.Items.Add(item);
            }

            if (lvProperties.Items.Count > 0)
            {
                // Index 0 is the All item. Setting its check fires lvProperties_ItemCheck, which
                // can change the other items to match.
                this.lvProperties.Items[0].Checked = setState;
            }
        }

        /// <summary>
        /// Fills lvProperties like SyncProperties, but from the child properties of the collection
        /// property in the selected cmbPropKind item's Tag; collection-typed children are not
        /// excluded. It stores the collection's name in _CollPropertyName, and returns without
        /// changes when the Tag holds no template property.
        /// </summary>
        private void SyncCollectionProperties()
        {
            bool setState = true;

            var item = cmbPropKind.SelectedItem as ItemData;
            var prop = item.Tag as TemplateProperty;

            TemplateProperties properties = new TemplateProperties();

            if (prop == null) { return; }
            this._CollPropertyName = prop.Name;
            foreach (TemplateProperty childProperty in prop.ChildProperties)
            {
                if (!childProperty.BaseType.IsAccessor() && !childProperty.BaseType.IsReference() && !properties.Contains(childProperty.Name))
                {
                    properties.Add(childProperty.Clone());
                }
            }

            if (properties.Count > 0 && !this.lvProperties.Items.ContainsKey("All"))
            {
                ListViewItem lvi = new ListViewItem("All") { Name = "All", Tag = "All" };
                this.lvProperties.Items.Add(lvi);
            }

            foreach (var property in properties)
            {
                ListViewItem vitem = new ListViewItem(property.DisplayName, 0)
                {
                    Group = this.lvProperties.Groups[property.ShowInList ? "lvgMain" : "lvgOthers"]
                };

                if ((_SelPropertyNames == null) || (_SelPropertyNames.Count == 0) || _SelPropertyNames.Contains(property.DisplayName))
                {
                    vitem.Checked = true;
                }
                else
                {
                    vitem.Checked = false;
                    setState = false;
                }
                vitem.Tag = property;

                lvProperties.Items.Add(vitem);
            }

            if (lvProperties.Items.Count > 0)
            {
                this.lvProperties.Items[0].Checked = setState;
            }
        }

        /// <summary>
        /// Rebuilds a check list from names while keeping earlier checks by text. Names are
        /// deduplicated with a case-sensitive HashSet, and each item's Name equals its text, so
        /// lookups by key work. With state true every item is checked; otherwise an item is checked
        /// only if an item with the same text was checked before. Example: checked {A} with new
        /// names A, B, A gives two items, A checked and B unchecked.
        /// </summary>
        private static void SyncCheckList(ListView control, IEnumerable<string> names, bool state = false)
        {
            control.BeginUpdate();

            HashSet<string> items = new HashSet<string>(names);
            List<ListViewItem> lvitems = new List<ListViewItem>(items.Count);

            // Earlier checks are captured before the list is cleared below.
            List<string> checkedItems = (from ListViewItem item in control.CheckedItems select item.Text).ToList();

            foreach (string item in items)
            {
                ListViewItem lvitem = new ListViewItem(item, 0) { Name = item, Checked = state };
                if (!state && checkedItems.Contains(item))
                {
                    lvitem.Checked = true;
                }
                lvitems.Add(lvitem);
            }

            // Items are built first and swapped in at once inside BeginUpdate/EndUpdate, so the
            // list repaints once.
            control.Items.Clear();
            control.Items.AddRange(lvitems.ToArray());

            control.EndUpdate();
        }

        /// <summary>
        /// Adds profile stock properties (for ProfileProperties) or the attributes of the given
        /// kind to lvProperties, skipping names already listed. An All item is inserted at index 0
        /// when any were fetched. Checks follow _SelPropertyNames as in SyncProperties, and All
        /// ends checked only when every added item was.
        /// </summary>
        private void SyncProfileProperties(PropertyKind propKind)
        {
            bool setState = true;

            IEnumerable<PropertyItem> fetchedProperties;
            fetchedProperties = propKind == PropertyKind.ProfileProperties
                ? Globals.GetStockProperties(OriginKind.Profile, null)
                : PropertyHandler.GetAttributes(propKind);
            var attrProperties = fetchedProperties.ToArray();

            if ((attrProperties.Length != 0) && !this.lvProperties.Items.ContainsKey("All"))
            {
                this.lvProperties.Items.Insert(0, new ListViewItem("All") { Name = "All", Tag = "All" });
            }

            foreach (var attrProperty in attrProperties)
            {
                if (!this.lvProperties.Items.ContainsKey(attrProperty.Name))
                {
                    ListViewItem item = new ListViewItem(attrProperty.Name, 0);
                    if ((_SelPropertyNames == null) || (_SelPropertyNames.Count == 0) ||
                        _SelPropertyNames.Contains(attrProperty.Name))
                    {
                        item.Checked = true;
                    }
                    else
                    {
                        item.Checked = false;
                        setState = false;
                    }
                    item.Tag = attrProperty;

                    this.lvProperties.Items.Add(item);
                }
            }
            if (this.lvProperties.Items.Count > 0)
            {
                this.lvProperties.Items[0].Checked = setState;
            }
        }

        /// <summary>
        /// Shows, hides, moves and resizes the properties panel's controls for _PropKind. Model
        /// kinds use one tall property list from the Profile row down, collections also show the
        /// Filter button, profile properties and attributes show the profile chooser above a
        /// shorter list, and profile events and identities show only the profile chooser with a
        /// taller profile list.
        /// </summary>
        private void ChangeLayout()
        {
            this.SuspendLayout();
            switch (this._PropKind)
            {
                case PropertyKind.ModelScalar:
                case PropertyKind.ModelEvents:
                case PropertyKind.ModelIdentities:
                case PropertyKind.ModelAttributes:
                    this.lvProperties.Visible = true;
                    this.lvProperties.Location = new Point(73, 78);
                    this.lvProperties.Size = new Size(240, 229);
                    // The property list is shown but locked for model events and identities.
                    this.lvProperties.Enabled = ((this._PropKind == PropertyKind.ModelScalar) || (this._PropKind == PropertyKind.ModelAttributes));
                    this.lblProps.Location = new Point(6, 81);
                    this.cmbProfileProp.Visible = false;
                    this.chkProperties.Visible = false;
                    this.lblProfile.Visible = false;
                    this.lblProps.Visible = true;
                    this.btnFilters.Visible = false;
                    break;
                case PropertyKind.ModelCollection:
                    this.lvProperties.Visible = true;
                    this.lvProperties.Location = new Point(73, 78);
                    this.lvProperties.Size = new Size(240, 229);
                    this.lvProperties.Enabled = true;
                    this.btnFilters.Visible = true;
                    // The trailing spaces leave room for the image on the right, which
                    // btnFilters_MouseUp treats as a separate click area.
                    this.btnFilters.Text = "Filter" + Strings.Space(5);
                    this.btnFilters.Image = Resources.GlobalResources.LoadGlbResImage(1746, ImageSize.Small);
                    this.btnFilters.ImageAlign = ContentAlignment.MiddleRight;
                    this.lblProps.Visible = true;
                    this.lblProps.Location = new Point(6, 81);
                    this.cmbProfileProp.Visible = false;
                    this.chkProperties.Visible = false;
                    this.lblProfile.Visible = false;
                    break;
                case PropertyKind.ProfileProperties:
                case PropertyKind.ProfileAttributes:
                    this.lvProperties.Visible = true;
                    this.lvProperties.Location = new Point(73, 168);
                    this.lvProperties.Size = new Size(240, 145);
                    this.lvProperties.Enabled = true;
                    this.lblProps.Location = new System.Drawing.Point(6, 168);
                    this.lblProps.Visible = true;
                    this.cmbProfileProp.Visible = true;
                    this.chkProperties.Visible = true;
                    this.chkProperties.Location = new Point(73, 104);
                    this.chkProperties.Size = new Size(240, 49);
                    this.lblProfile.Visible = true;
                    this.btnFilters.Visible = false;
                    break;
                case PropertyKind.ProfileEvents:
                case PropertyKind.ProfileIdentities:
                    this.chkProperties.Visible = true;
                    this.chkProperties.Location = new Point(73, 104);
                    this.chkProperties.Size = new Size(240, 209);
                    this.cmbProfileProp.Visible = true;
                    this.lvProperties.Visible = false;
                    this.lblProfile.Visible = true;
                    this.lblProps.Visible = false;
                    this.btnFilters.Visible = false;
                    break;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Maps URIs to their profile URIs and lazily yields each distinct one once, comparing
        /// without regard to case. Example: two version URIs under the same profile give a single
        /// profile URI.
        /// </summary>
        private static IEnumerable<string> GetProfileUris(IEnumerable<string> uris)
        {
            var format = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var uri in uris)
            {
                string profileUri = new ModelUri(uri).GetProfileUri();
                if (format.Add(profileUri))
                {
                    yield return profileUri;
                }
            }
        }

        /// <summary>
        /// Opens the manager's filter dialog for the collection property when it has filterable
        /// child properties and the view has a selection. Existing criteria are passed in so they
        /// can be edited. On OK the button shows the criterion count, such as Filter(3); otherwise
        /// one of three messages is shown.
        /// </summary>
        private void ShowFilters()
        {
            var prop = this._Manager.Types.Templates.GetDistinctProperties(this._TemplateId).Find(this._CollPropertyName);

            if (prop != null && prop.HasChildren && prop.ChildProperties.GetFilterableProperties().Any() && dataSelectionView1.GetSelUris().Any())
            {
                PropertyItems properties = null;
                StringCollection uris = new StringCollection(ModelUri.GetModelInfoUris(dataSelectionView1.GetSelUris()));
                if (_Manager.SelSearchCriteria != null)
                {
                    properties = _Manager.SelSearchCriteria.PropertyCriteria.Properties;
                }
                if (_Manager.ShowFilters(uris, this._CollPropertyName, this._TemplateId, properties, true) ==
                    DialogResult.OK)
                {
                    btnFilters.Text = String.Format("Filter({0})", _Manager.SelSearchCriteria.PropertyCriteria.Properties.Count);
                }
            }
            else
            {
                if (dataSelectionView1.GetSelUris().Any())
                {
                    Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(229),
                    Ixbetia.WinACL.TaskDialogIcon.Information,
                    Ixbetia.WinACL.TaskDialogButton.OK);
                }
                else if (!prop.HasChildren)
                {
                    Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(230),
                    Ixbetia.WinACL.TaskDialogIcon.Information,
                    Ixbetia.WinACL.TaskDialogButton.OK);
                }
                else
                {
                    Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(231),
                    Ixbetia.WinACL.TaskDialogIcon.Information,
                    Ixbetia.WinACL.TaskDialogButton.OK);
                }
            }
        }

        /// <summary>
        /// Sets the status strip's image and text. Passing null for both clears it, which is all
        /// ClearStatusText does.
        /// </summary>
        private void ShowStatusText(string text, Image image)
        {
            lblStatus.Image = image;
            lblStatus.Text = text;
        }

        private void ClearStatusText()
        {
            ShowStatusText(null, null);
        }

        /// <summary>
        /// Applies the caller's URIs as checks. When the view holds fewer selected items than there
        /// are caller URIs, each URI's profile, version and curve version is checked where listed,
        /// and the first match switches that method to Custom (2). Otherwise, for curve selections,
        /// only the first URI's curve version is checked, unless it is the default curve version.
        /// </summary>
        private void SelectSelItems()
        {
            bool firstSelProfile = true;
            bool firstSelVersion = true;
            if ((_Uris != null) && (dataSelectionView1.GetSelItems().Count() < _Uris.Count))
            {
                foreach (var uri in _Uris)
                {
                    var model = new ModelUri(uri);
                    string profile = model.Profile;
                    string version = model.Version;
                    string cpsVersion = model.CurveVersion;
                    if (chkProfiles.Items.Count > 0 && chkProfiles.Items[profile] != null)
                    {
                        if (firstSelProfile)
                        {
                            // Switching to Custom runs ReadMethod_SelectedValueChanged, which
                            // unchecks every item, so the check below must come after it.
                            this.cmbProfileMethod.SelectedIndex = 2;
                            firstSelProfile = false;
                        }
                        chkProfiles.Items[profile].Checked = true;
                    }
                    if (chkVersions.Items.Count > 0 && chkVersions.Items[version] != null)
                    {
                        if (firstSelVersion)
                        {
                            this.cmbVersionMethod.SelectedIndex = 2;
                            firstSelVersion = false;
                        }
                        chkVersions.Items[version].Checked = true;
                    }
                    if (chkDatedCopies.Items.Count > 0 && chkDatedCopies.Items[cpsVersion] != null)
                    {
                        chkDatedCopies.Items[cpsVersion].Checked = true;
                    }
                }
            }
            else
            {
                if ((_Uris == null) || !dataSelectionView1.GetSelItems(BaseTypeAttribute.Curve).Any())
                {
                    return;
                }
                string cpsVersions = new ModelUri(_Uris[0]).CurveVersion;
                if ((cpsVersions != TypesManager.DefaultCurveVersionName) && chkDatedCopies.Items.Count > 0 && chkDatedCopies.Items[cpsVersions] != null)
                {
                    chkDatedCopies.Items[cpsVersions].Checked = true;
                }
            }
        }

        /// <summary>
        /// Enables the dated-copy method combo for vectors, curves, matrices, aggregated curves and
        /// structures when dated copies apply and the view mode is not 2. The list itself can be
        /// edited only while the method is Custom (2).
        /// </summary>
        private void ShowDatedCopies()
        {
            if ((_ViewMode != 2) && _ShowDatedCopies && ((_BaseType == BaseTypeAttribute.Vector)
                || (_BaseType == BaseTypeAttribute.Curve)
                || (_BaseType == BaseTypeAttribute.Matrix)
                || (_BaseType == BaseTypeAttribute.AggregatedCurve)
                || (_BaseType == BaseTypeAttribute.Structure)))
            {
                this.chkDatedCopies.Enabled = (this.chkDatedCpsMethod.SelectedIndex == 2);
                this.chkDatedCpsMethod.Enabled = true;
            }
            else
            {
                chkDatedCopies.Enabled = false;
                chkDatedCpsMethod.Enabled = false;
            }
        }

        /// <summary>
        /// Switches between the compact and advanced layouts. Advanced shows the data or the
        /// properties panel (by view mode) with the option grid, shrinks the view to 208 and sets
        /// the form height to 652. Compact hides them, grows the view to 302 and shrinks the form
        /// to 386. The button text names the layout a click will switch to.
        /// </summary>
        private void ToggleViewMode()
        {
            this.SuspendLayout();
            if (this._AdvancedView)
            {
                this.btnViewMode.Text = "<<  &Options";
                if (this._ViewMode != 0)
                {
                    this.pnlProperties.Visible = true;
                }
                else
                {
                    this.pnlData.Visible = true;
                }
                this.gbOptions.Visible = true; 
                this.dataSelectionView1.Height = 208;
                this.Height = 652;
            }
            else
            {
                this.btnViewMode.Text = "&Options  >>";
                this.pnlData.Visible = false;
                this.pnlProperties.Visible = false; 
                this.gbOptions.Visible = false; 
                this.dataSelectionView1.Height = 302;
                this.Height = 386;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Runs a sync unless ItemsChanged asked to skip this one. The skip flag is reset either
        /// way, so it lasts for a single event.
        /// </summary>
        private void dataSelectionView1_SelectionChanged(object sender, EventArgs e)
        {
            if (!this._SuppressSelectionChanged)
            {
                this._SyncPending = true;
                SyncModelData();
            }
            this._SuppressSelectionChanged = false;
        }

        /// <summary>
        /// Left clicks on the last 18 pixels of the button open a popup with Filters and Reset;
        /// clicks elsewhere open the filter dialog directly. Menu ids are added as -1 and -2, so
        /// Math.Abs of the returned id maps to 1 and 2; any other result does nothing.
        /// </summary>
        private void btnFilters_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) { return; }
            if (e.Location.X > (btnFilters.Width - 18))
            {
                _Manager.Dialogs.CmdPopup.Controls.DeleteAll();
                _Manager.Dialogs.CmdPopup.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, -1,
                    "Filters", System.Type.Missing, System.Type.Missing);
                _Manager.Dialogs.CmdPopup.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, -2,
                    "Reset", System.Type.Missing, System.Type.Missing);
                // The popup opens under the button's bottom-left corner, converted to screen
                // coordinates.
                Point point = pnlProperties.PointToScreen(new Point(btnFilters.Left, btnFilters.Bottom));
                switch (Math.Abs(_Manager.Dialogs.CmdPopup.ShowPopup(
                    XtremeCommandBars.XTPTrackPopupFlags.xtpTrackPopupReturnSelected | XtremeCommandBars.XTPTrackPopupFlags.xtpTrackPopupRight,
                    point.X, point.Y)))
                {
                    case 1:
                        ShowFilters();
                        break;
                    case 2:
                        // Reset empties the criteria's property list but keeps the criteria
                        // object.
                        if (_Manager.SelSearchCriteria != null)
                        {
                            _Manager.SelSearchCriteria.PropertyCriteria.Properties.Clear();
                        }
                        this.btnFilters.Text = "Filter";
                        break;
                }
            }
            else
            {
                ShowFilters();
            }

        }

        /// <summary>
        /// All (0) checks every profile and locks the list. Custom (1) unchecks all and unlocks the
        /// list for picking. Calls whose sender is not cmbProfileProp are ignored.
        /// </summary>
        private void cmbProfileProp_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!sender.Equals(cmbProfileProp)) { return; }

            switch (cmbProfileProp.SelectedIndex)
            {
                case 0:
                    this.chkProperties.Enabled = false;
                    for (int i = 0; i < this.chkProperties.Items.Count; i++)
                    {
                        this.chkProperties.Items[i].Checked = true;
                    }
                    break;
                case 1:
                    this.chkProperties.Enabled = true;
                    for (int i = 0; i < this.chkProperties.Items.Count; i++)
                    {
                        this.chkProperties.Items[i].Checked = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Rebuilds cmbPropKind for a new template: the eight fixed kinds, then one parenthesised
        /// entry per collection property. Property lists are cleared. An id found among templates
        /// supplies the code and the collection properties; otherwise the code comes from template
        /// views, which add no collection entries. The previous collection property is reselected
        /// when present, else Model Properties.
        /// </summary>
        private void dataSelectionView1_TemplateChanged(object sender, EventArgs e)
        {
            this._TemplateId = dataSelectionView1.SelTemplateId;
            this.lvProperties.Items.Clear();
            this.cmbPropKind.Items.Clear();
            this.cmbPropKind.Items.Add(new ItemData(SCALAR_PROPERTIES, SCALAR_PROPERTIES, SCALAR_PROPERTIES));
            this.cmbPropKind.Items.Add(new ItemData(MODEL_EVENTS, MODEL_EVENTS, MODEL_EVENTS));
            this.cmbPropKind.Items.Add(new ItemData(MODEL_IDENTITIES, MODEL_IDENTITIES, MODEL_IDENTITIES));
            this.cmbPropKind.Items.Add(new ItemData(PROFILE_PROPERTIES, PROFILE_PROPERTIES, PROFILE_PROPERTIES));
            this.cmbPropKind.Items.Add(new ItemData(PROFILE_EVENTS, PROFILE_EVENTS, PROFILE_EVENTS));
            this.cmbPropKind.Items.Add(new ItemData(PROFILE_IDENTITIES, PROFILE_IDENTITIES, PROFILE_IDENTITIES));
            this.cmbPropKind.Items.Add(new ItemData(MODEL_ATTRIBUTES, MODEL_ATTRIBUTES, MODEL_ATTRIBUTES));
            this.cmbPropKind.Items.Add(new ItemData(PROFILE_ATTRIBUTES, PROFILE_ATTRIBUTES, PROFILE_ATTRIBUTES));
            TemplateProperties collProps = new TemplateProperties();

            Template template = _Manager.Types.Templates.FindChild(this._TemplateId);
            if (template != null)
            {
                this._TemplateCode = template.Code;
                this._IsTemplate = true;
                collProps = _Manager.Types.Templates.GetProperties(template.Id, BaseType.Collection);
            }
            else
            {
                this._IsTemplate = false;
                TemplateView view = _Manager.Types.TemplateViews.Find(this._TemplateId);
                this._TemplateCode = view.Code;
            }

            foreach (var collProp in collProps)
            {
                // The shown text is shortened with a path ellipsis to fit. The data keeps the full
                // "(name)" used for matching, and the tag carries the property for
                // SyncCollectionProperties.
                this.cmbPropKind.Items.Add(new ItemData(Ixbetia.WinAGL.WinGlobals.GetTextToFit(cmbPropKind, "(" + collProp.Name + ")",
                    TextFormatFlags.PathEllipsis), "(" + collProp.Name + ")", collProp));
            }

            if (this._SelOptions.CollPropertyName != string.Empty)
            {
                ItemData.SelectByData(cmbPropKind, "(" + this._SelOptions.CollPropertyName + ")", true, -1);
            }
            if (this.cmbPropKind.SelectedItem == null)
            {
                ItemData.SelectByData(cmbPropKind, SCALAR_PROPERTIES, true, -1);
            }
        }

        /// <summary>
        /// Sets _PropKind from the chosen entry, then updates the layout, the view's search
        /// settings and the lists. lvProperties is cleared first, even when nothing is selected.
        /// </summary>
        private void cmbPropKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous kind, kept for the confirmation and rollback below.
            PropertyKind propKind = _PropKind;
            this.lvProperties.Items.Clear();

            if (this.cmbPropKind.SelectedItem == null) { return; }

            Ixbetia.WinACL.TaskDialogButton rslt;
            switch (this.cmbPropKind.GetSelData<string>(String.Empty))
            {
                case SCALAR_PROPERTIES:
                    _PropKind = PropertyKind.ModelScalar;
                    break;
                case PROFILE_PROPERTIES:
                    _PropKind = PropertyKind.ProfileProperties;
                    break;
                case MODEL_EVENTS:
                    _PropKind = PropertyKind.ModelEvents;
                    break;
                case MODEL_IDENTITIES:
                    _PropKind = PropertyKind.ModelIdentities;
                    break;
                case PROFILE_EVENTS:
                    _PropKind = PropertyKind.ProfileEvents;
                    break;
                case PROFILE_IDENTITIES:
                    _PropKind = PropertyKind.ProfileIdentities;
                    break;
                case MODEL_ATTRIBUTES:
                    _PropKind = PropertyKind.ModelAttributes;
                    break;
                case PROFILE_ATTRIBUTES:
                    _PropKind = PropertyKind.ProfileAttributes;
                    break;
                default:
                    _PropKind = PropertyKind.ModelCollection;
                    break;
            }

            rslt = Ixbetia.WinACL.TaskDialogButton.None;
            // Moving to a model scalar or collection kind from any other kind while something is
            // selected asks for confirmation. Yes clears the view. No reselects the previous kind,
            // which re-enters this handler and updates the layout for it; this outer call then
            // leaves the layout alone.
            if ((_PropKind != propKind) && dataSelectionView1.GetSelUris().Any()
                && (propKind != PropertyKind.ModelCollection) && (propKind != PropertyKind.ModelScalar))
            {
                if ((this._PropKind == PropertyKind.ModelCollection)
                    || (this._PropKind == PropertyKind.ModelScalar))
                {
                    rslt = Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(167),
                        Ixbetia.WinACL.TaskDialogIcon.Warning,
                        Ixbetia.WinACL.TaskDialogButton.Yes | Ixbetia.WinACL.TaskDialogButton.No);
                    if (rslt == Ixbetia.WinACL.TaskDialogButton.Yes)
                    {
                        dataSelectionView1.Clear();
                    }
                    else if (rslt == Ixbetia.WinACL.TaskDialogButton.No)
                    {
                        string prop;
                        switch (propKind)
                        {
                            case PropertyKind.ModelEvents:
                                prop = MODEL_EVENTS;
                                break;
                            case PropertyKind.ModelIdentities:
                                prop = MODEL_IDENTITIES;
                                break;
                            case PropertyKind.ProfileEvents:
                                prop = PROFILE_EVENTS;
                                break;
                            case PropertyKind.ProfileIdentities:
                                prop = PROFILE_IDENTITIES;
                                break;
                            // Kinds not listed here, such as the attribute kinds, are restored as
                            // Profile Properties.
                            default:
                                prop = PROFILE_PROPERTIES;
                                break;
                        }
                        ItemData.SelectByData(cmbPropKind, prop, true, -1);
                    }
                }
            }
            // When no prompt was shown, the change goes ahead as if Yes had been chosen.
            if (rslt == Ixbetia.WinACL.TaskDialogButton.None)
            {
                rslt = Ixbetia.WinACL.TaskDialogButton.Yes;
            }

            if (rslt == Ixbetia.WinACL.TaskDialogButton.Yes)
            {
                ChangeLayout();
                switch (_PropKind)
                {
                    case PropertyKind.ModelScalar:
                    case PropertyKind.ModelCollection:
                        this.dataSelectionView1.AllowSelectTemplates = true;
                        this.dataSelectionView1.SearchOptions = OfficeSettings.SearchOptions;
                        this.dataSelectionView1.SearchBy = SearchKind.All;

                        if (this._PropKind == PropertyKind.ModelScalar)
                        {
                            SyncProperties();
                        }
                        else
                        {
                            SyncCollectionProperties();
                        }
                        break;
                    case PropertyKind.ProfileProperties:
                    case PropertyKind.ProfileEvents:
                    case PropertyKind.ProfileIdentities:
                    case PropertyKind.ProfileAttributes:
                        this.dataSelectionView1.AllowSelectTemplates = false;
                        this.dataSelectionView1.SearchOptions = OfficeSettings.SearchOptions;
                        this.dataSelectionView1.SearchBy = SearchKind.All;

                        // The profile list is synced before cmbProfileProp is forced to All. When
                        // that moves the index, cmbProfileProp_SelectedValueChanged checks every
                        // profile.
                        var profileNames = new StringCollection(this.dataSelectionView1.GetAllSelProfileNames(BaseTypeAttribute.Profile));
                        SyncCheckList(this.chkProperties, profileNames, this.cmbProfileProp.SelectedIndex == 0);

                        cmbProfileProp.SelectedIndex = 0;
                        chkProperties.Enabled = (cmbProfileProp.SelectedIndex != 0);

                        if ((this._PropKind == PropertyKind.ProfileProperties) || (this._PropKind == PropertyKind.ProfileAttributes))
                        {
                            SyncProfileProperties(this._PropKind);
                        }
                        break;
                    // Model events switch the view to event search and leave its search options as
                    // they were.
                    case PropertyKind.ModelEvents:
                        this.dataSelectionView1.AllowSelectTemplates = false;
                        this.dataSelectionView1.SearchBy = SearchKind.Events;
                        break;
                    case PropertyKind.ModelIdentities:
                    case PropertyKind.ModelAttributes:
                        this.dataSelectionView1.AllowSelectTemplates = false;
                        this.dataSelectionView1.SearchOptions = OfficeSettings.SearchOptions;
                        this.dataSelectionView1.SearchBy = SearchKind.All;
                        if (this._PropKind == PropertyKind.ModelAttributes)
                        {
                            SyncProfileProperties(this._PropKind);
                        }
                        break;
                }
            }

            // Before Shown has finished, the grid is left alone; afterwards it is rebuilt for the
            // new kind.
            if (!this._Initialized) { return; }

            this._SelOptions.PropKind = this._PropKind;
            ShowProperties(this._SelOptions);
        }

        /// <summary>
        /// Keeps the All item (index 0) and the other items consistent. Checking or unchecking All
        /// sets every other item to match, and unchecking any other item unchecks All. _User is
        /// cleared while the handler itself changes checks, so the ItemCheck events those changes
        /// raise do nothing.
        /// </summary>
        private void lvProperties_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.Index == 0)
            {
                if (_User)
                {
                    _User = false;
                    if (e.NewValue == CheckState.Checked)
                    {
                        for (int i = 1; i < this.lvProperties.Items.Count; i++)
                        {
                            this.lvProperties.Items[i].Checked = true;
                        }
                    }
                    else
                    {
                        for (int i = 1; i < this.lvProperties.Items.Count; i++)
                        {
                            this.lvProperties.Items[i].Checked = false;
                        }
                    }
                    _User = true;
                }
            }
            else
            {
                if (_User)
                {
                    _User = false;
                    if (e.NewValue == CheckState.Unchecked)
                    {
                        this.lvProperties.Items[0].Checked = false;
                    }
                }
                _User = true;
            }
        }

        /// <summary>
        /// Marks a sync and runs it at once, and asks the following SelectionChanged to skip its
        /// own. When called from cmbDataKind_SelectedIndexChanged, the sender is cmbDataKind and
        /// the kind is not derived again, which would otherwise loop back into that handler.
        /// </summary>
        private void dataSelectionView1_ItemsChanged(object sender, EventArgs e)
        {
            this._SuppressSelectionChanged = true;
            this._SyncPending = true;
            this.SyncModelData(!sender.Equals(this.cmbDataKind));
        }

        /// <summary>
        /// Keeps dependent grid items in step with an edited item, matched by caption, and enables
        /// OK again after any change.
        /// </summary>
        private void pgCtl_ValueChanged(object sender, AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent e)
        {
            switch (e.item.Caption)
            {
                case "Decimal precision":
                    {
                        // The precision child opens only for Custom (2). Default (1) resets the
                        // Precision child to -1.
                        e.item.Expanded = ((int)e.item.Value == 2);
                        if ((int)e.item.Value == 1)
                        {
                            e.item.Childs[1].Value = -1;
                        }
                        break;
                    }
                case "Indexes for curve data":
                    {
                        // Children are numbered from 1 in the order ShowProperties adds them: 1
                        // unseen tenors, 2 sort order, 3 tenor filter. Sort order and filter are
                        // hidden for DeliveryDates (3) and AllTenors (4), and the item stays
                        // collapsed for AllTenors.
                        e.item.Expanded = ((int)e.item.Value != 4);

                        var tenorOrderItem = e.item.Childs[2];
                        var tenorFilterItem = e.item.Childs[3];
                        bool tenorHidden = ((int)e.item.Value == 3) || ((int)e.item.Value == 4);
                        tenorFilterItem.Hidden = tenorHidden;
                        tenorOrderItem.Hidden = tenorHidden;
                        // Choosing AllTenors gives up a user range, so SyncRange can set the
                        // selection's range.
                        if ((int)e.item.Value == 4)
                        {
                            _IsUserRange = false;
                        }
                        SyncRange();
                        break;
                    }
                case "Range":
                    {
                        // Any edit to Range marks it as user-set, so later syncs leave it.
                        if (!this._IsUserRange)
                        {
                            this._IsUserRange = true;
                        }
                        break;
                    }
                case "Header format":
                    {
                        var headerRowsColumnsItem = e.item.Parent.Childs[1];
                        // A Header format of -2 sets the first Header child, Show Header, to No
                        // (0); any other format sets it to Yes (1).
                        headerRowsColumnsItem.Value = ((int)e.item.Value == -2) ? 0 : 1;
                        break;
                    }
            }
            this.btnOK.Enabled = true;
        }

        /// <summary>
        /// Handles the grid's inline buttons by id.
        /// </summary>
        private void pgCtl_InplaceButtonDown(object sender, AxXtremePropertyGrid._DPropertyGridEvents_InplaceButtonDownEvent e)
        {
            switch (e.button.Id)
            {
                // 1404 is the button ShowProperties puts on the Range item. The combo index picks
                // the range kind: 0 vectors, 1 series, 2 curves, 5 structures.
                // Matrices and aggregated curves open no dialog.
                case 1404:
                {
                    var range = e.button.Item.Value.ToString();
                    RangeUri rUri;
                    switch (cmbDataKind.SelectedIndex)
                    {
                        case 0:
                            rUri = new RangeUri(range, RangeKind.Vector);
                            break;
                        case 1:
                            rUri = new RangeUri(range, RangeKind.Series);
                            break;
                        case 2:
                            rUri = new RangeUri(range);
                            break;
                        case 5:
                            rUri = new RangeUri(range, RangeUri.GetKind(range));
                            break;
                        default:
                            rUri = null;
                            break;
                    }

                    if (rUri == null) { break; }
                    // When the range dialog returns OK, the range is marked user-set and written
                    // to the item, then passed through pgCtl_ValueChanged so the Range case and
                    // the OK button update as for a typed edit.
                    if (_Manager.Dialogs.ShowSelectRange(rUri) == DialogResult.OK)
                    {
                        _IsUserRange = true;
                        e.button.Item.Value = _Manager.Dialogs.SelRangeUri.GetOriginalUri();
                        pgCtl_ValueChanged(pgCtl, new AxXtremePropertyGrid._DPropertyGridEvents_ValueChangedEvent(e.button.Item));
                    }

                    break;
                }
                // 1780 is the Filter Tenors button. The configure dialog edits _SelOptions' tenor
                // filter categories in place, and the item then shows their new text.
                case 1780:
                {
                    _Manager.Dialogs.ShowConfigure(_SelOptions.TenorFilterCategories);
                    e.button.Item.Value = _SelOptions.TenorFilterCategories.Categories.ToString();
                }
                break;
            }

        }

        /// <summary>
        /// Applies the data kind chosen in cmbDataKind. The item data (1 to 6) picks the icon, info
        /// text, labels, status hint and _BaseType, and sets which formulas and conversions the
        /// view allows. Curves, matrices, aggregated curves and structures turn dated copies on.
        /// </summary>
        private void cmbDataKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();
            _ShowDatedCopies = false;
            // The switch is on item data, not index. Load adds data 1 to 6 at indexes 0 to 5, the
            // same indexes ChangeDataKind sets.
            switch (this.cmbDataKind.GetSelData<int>(0))
            {
                case 1:
                {
                    this.pbData.Image = global::ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(1205, ImageSize.Size48);
                    this._BaseType = BaseTypeAttribute.Vector;
                    lblDataInfo.Text = ResModule.LoadResString(117);
                    lblProfile1.Text = "Profile:";
                    lblVersion.Text = "Version:";
                    ClearStatusText();
                    this.dataSelectionView1.AllowFormulas = true;
                    this.dataSelectionView1.AllowConversions = true;
                    this.dataSelectionView1.FormulaType = BaseType.NumericVector;
                    break;
                }
                case 2:
                {
                    this.pbData.Image = global::ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(1205, ImageSize.Size48);
                    this._BaseType = BaseTypeAttribute.Series;
                    lblDataInfo.Text = ResModule.LoadResString(117);
                    lblProfile1.Text = "Profile:";
                    lblVersion.Text = "Version:";
                    ClearStatusText();
                    this.dataSelectionView1.AllowFormulas = true;
                    this.dataSelectionView1.AllowConversions = false;
                    this.dataSelectionView1.FormulaType = BaseType.Numeric;
                    break;
                }
                case 3:
                {
                    this.pbData.Image = global::ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(1234, ImageSize.Size48);
                    this._BaseType = BaseTypeAttribute.Curve;
                    lblDataInfo.Text = ResModule.LoadResString(119);
                    this.lblProfile1.Text = "Curve:";
                    this.lblVersion.Text = "Ondate:";
                    this._ShowDatedCopies = true;
                    ShowStatusText(ResModule.LoadResString(163, "curve"), Resources.GlobalResources.LoadGlbResImage(1760, ImageSize.Small));
                    this.dataSelectionView1.AllowConversions = true;
                    this.dataSelectionView1.AllowFormulas = false;
                    break;
                }
                case 4:
                {
                    this.pbData.Image = global::ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(1250, ImageSize.Size48);
                    this._BaseType = BaseTypeAttribute.Matrix;
                    lblDataInfo.Text = ResModule.LoadResString(120);
                    this.lblProfile1.Text = "Matrix:";
                    this.lblVersion.Text = "Ondate:";
                    this._ShowDatedCopies = true;
                    ShowStatusText(ResModule.LoadResString(163, "matrix"), Resources.GlobalResources.LoadGlbResImage(1760, ImageSize.Small));
                    this.dataSelectionView1.AllowConversions = false;
                    this.dataSelectionView1.AllowFormulas = false;
                    break;
                }
                case 5:
                {
                    this.pbData.Image = global::ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(1205, ImageSize.Size48);
                    this._BaseType = BaseTypeAttribute.AggregatedCurve;
                    lblDataInfo.Text = ResModule.LoadResString(126);
                    this.lblProfile1.Text = "Profile:";
                    this.lblVersion.Text = "Version:";
                    this._ShowDatedCopies = true;
                    ShowStatusText(ResModule.LoadResString(163, "aggregated curve"), Resources.GlobalResources.LoadGlbResImage(1760, ImageSize.Small));
                    this.dataSelectionView1.AllowConversions = false;
                    this.dataSelectionView1.AllowFormulas = false;
                    break;
                }
                case 6:
                {
                    this.pbData.Image = global::ObteTo.Gdm.Resources.GlobalResources.LoadGlbResImage(1205, ImageSize.Size48);
                    this._BaseType = BaseTypeAttribute.Structure;
                    lblDataInfo.Text = ResModule.LoadResString(117);
                    lblProfile1.Text = "Profile:";
                    lblVersion.Text = "Version:";
                    this._ShowDatedCopies = true;
                    ShowStatusText(ResModule.LoadResString(163, "structured series"), Resources.GlobalResources.LoadGlbResImage(1760, ImageSize.Small));
                    this.dataSelectionView1.AllowFormulas = false;
                    this.dataSelectionView1.AllowConversions = false;
                    break;
                }
            }
            // Vectors and curves allow conversions only while the profile and version methods are
            // both Default; otherwise a status hint is shown.
            if ((this._BaseType == BaseTypeAttribute.Vector) || (this._BaseType == BaseTypeAttribute.Curve))
            {
                if ((this.cmbProfileMethod.SelectedIndex == 0) &&
                    (this.cmbVersionMethod.SelectedIndex == 0))
                {
                    this.dataSelectionView1.AllowConversions = true;
                }
                else
                {
                    ShowStatusText(ResModule.LoadResString(168), Resources.GlobalResources.LoadGlbResImage(1760, ImageSize.Small));
                    this.dataSelectionView1.AllowConversions = false;
                }
            }

            // A change not made through ChangeDataKind is a user choice, after which SyncModelData
            // no longer changes the kind.
            if (!_ByCode) { this._IsUserType = true; }

            _SelOptions.Type = this._BaseType;
            // Dated-copy controls are re-enabled or disabled for the new kind before the sync.
            ShowDatedCopies();
            if (this._Initialized)
            {
                // After setup, the option grid is rebuilt from its current values for the new
                // kind.
                ShowProperties();
            }

            // Runs a sync with cmbDataKind as sender, so the kind just chosen is kept and the next
            // SelectionChanged is skipped.
            dataSelectionView1_ItemsChanged(this.cmbDataKind, EventArgs.Empty);
            this.ResumeLayout();
        }

        /// <summary>
        /// Shared handler of the profile, version and dated-copy method combos. Default (0)
        /// disables and unchecks the list, All (1) disables it and checks everything, and Custom
        /// (2) enables it with nothing checked.
        /// </summary>
        private void ReadMethod_SelectedValueChanged(object sender, EventArgs e)
        {
            if (sender.Equals(cmbProfileMethod))
            {
                switch (cmbProfileMethod.SelectedIndex)
                {
                    case 0:
                        chkProfiles.Enabled = false;
                        for (int i = 0; i < this.chkProfiles.Items.Count; i++)
                        {
                            this.chkProfiles.Items[i].Checked = false;
                        }
                        break;
                    case 1:
                        chkProfiles.Enabled = false;
                        for (int i = 0; i < this.chkProfiles.Items.Count; i++)
                        {
                            this.chkProfiles.Items[i].Checked = true;
                        }
                        break;
                    case 2:
                        chkProfiles.Enabled = true;
                        for (int i = 0; i < this.chkProfiles.Items.Count; i++)
                        {
                            this.chkProfiles.Items[i].Checked = false;
                        }
                        break;
                }
            }
            else if (sender.Equals(cmbVersionMethod))
            {
                switch (cmbVersionMethod.SelectedIndex)
                {
                    case 0:
                        chkVersions.Enabled = false;
                        for (int i = 0; i < this.chkVersions.Items.Count; i++)
                        {
                            this.chkVersions.Items[i].Checked = false;
                        }
                        break;
                    case 1:
                        chkVersions.Enabled = false;
                        for (int i = 0; i < this.chkVersions.Items.Count; i++)
                        {
                            this.chkVersions.Items[i].Checked = true;
                        }
                        break;
                    case 2:
                        chkVersions.Enabled = true;
                        for (int i = 0; i < this.chkVersions.Items.Count; i++)
                        {
                            this.chkVersions.Items[i].Checked = false;
                        }
                        break;
                }
            }
            else if (sender.Equals(this.chkDatedCpsMethod))
            {
                switch (this.chkDatedCpsMethod.SelectedIndex)
                {
                    case 0:
                        this.chkDatedCopies.Enabled = false;
                        for (int i = 0; i < this.chkDatedCopies.Items.Count; i++)
                        {
                            this.chkDatedCopies.Items[i].Checked = false;
                        }
                        break;
                    case 1:
                        this.chkDatedCopies.Enabled = false;
                        for (int i = 0; i < this.chkDatedCopies.Items.Count; i++)
                        {
                            this.chkDatedCopies.Items[i].Checked = true;
                        }
                        break;
                    case 2:
                        this.chkDatedCopies.Enabled = true;
                        for (int i = 0; i < this.chkDatedCopies.Items.Count; i++)
                        {
                            this.chkDatedCopies.Items[i].Checked = false;
                        }
                        break;
                }
            }

            // Same conversion rule as in cmbDataKind_SelectedIndexChanged. The status hint is
            // cleared once both methods are back to Default.
            if ((this._BaseType == BaseTypeAttribute.Vector) || (this._BaseType == BaseTypeAttribute.Curve))
            {
                if ((this.cmbProfileMethod.SelectedIndex == 0) &&
                    (this.cmbVersionMethod.SelectedIndex == 0))
                {
                    this.dataSelectionView1.AllowConversions = true;
                }
                else
                {
                    ShowStatusText(ResModule.LoadResString(168), Resources.GlobalResources.LoadGlbResImage(1760, ImageSize.Small));
                    this.dataSelectionView1.AllowConversions = false;
                }
            }

            if ((this.cmbProfileMethod.SelectedIndex == 0) &&
                (this.cmbVersionMethod.SelectedIndex == 0))
            {
                ClearStatusText();
            }

            // Curve ranges depend on the methods, so they are recomputed.
            if (this._BaseType == BaseTypeAttribute.Curve)
            {
                this.SyncRange();
            }
        }

        /// <summary>
        /// Rebuilds the version list from the profiles that will be checked after this change.
        /// ItemCheck fires before the state changes, so Checked still holds the old value, and
        /// CheckedItems does not yet include a profile being checked. It acts only on clicks made
        /// while the list has focus, and only when there is more than one profile.
        /// </summary>
        private void chkProfiles_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if ((this.chkProfiles.Focused == false) || (this.chkProfiles.Items.Count <= 1)) { return; }

            for (int i = 0; i < this.chkProfiles.Items.Count; i++)
            {
                if (this.chkProfiles.Items[i] == null) { continue; }
                if (this.chkProfiles.Items[i].Index == e.Index)
                {
                    ListViewItem item = this.chkProfiles.Items[i];
                    // Being checked: versions are fragment 3 of the view's URIs for this profile
                    // plus those of the profiles already checked, merged ignoring case and sorted.
                    if (item.Checked == false)
                    {
                        var versions = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        versions.AddRange(dataSelectionView1.GetAllSelUris(item.Name, "*", this._BaseType).Select(uri => UriBase.GetFragment(uri, 3)).Distinct().ToArray());

                        if (this.chkProfiles.CheckedItems.Count > 0)
                        {
                            foreach (ListViewItem vitem in this.chkProfiles.CheckedItems)
                            {
                                versions.AddRange(dataSelectionView1.GetAllSelUris(vitem.Name, "*", this._BaseType).Select(uri => UriBase.GetFragment(uri, 3)).Distinct().ToArray());
                            }
                        }

                        SyncCheckList(chkVersions, versions.OrderBy(s => s), false);
                    }
                    else if (this.chkProfiles.CheckedItems.Count > 1)
                    {
                        var uris = dataSelectionView1.GetAllSelUris(item.Name, "*", this._BaseType).Select(uri => UriBase.GetFragment(uri, 3)).Distinct().ToArray();
                        var versions = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        foreach (var uri in uris)
                        {
                            bool remove = true;
                            foreach (ListViewItem vitem in this.chkProfiles.CheckedItems)
                            {
                                if (vitem.Name == item.Name) { continue; }
                                versions.AddRange(dataSelectionView1.GetAllSelUris(vitem.Name, "*", this._BaseType).Select(cpsUri => UriBase.GetFragment(cpsUri, 3)).Distinct().ToArray());
                                if (dataSelectionView1.GetAllSelUris(vitem.Name, uri, this._BaseType).Any())
                                {
                                    remove = false;
                                    break;
                                }
                            }
                            if (!remove && !versions.Contains(uri))
                            {
                                versions.Add(uri);
                            }
                            else if (remove)
                            {
                                versions.Remove(uri);
                            }
                        }

                        SyncCheckList(chkVersions, versions.OrderBy(s => s), false);
                    }
                    else
                    {
                        // The only checked profile is being unchecked, so every version of the
                        // current kind is listed.
                        var uris = dataSelectionView1.GetAllSelFragments(3, this._BaseType);
                        SyncCheckList(chkVersions, uris.OrderBy(s => s), false);
                    }
                }
            }
        }

        /// <summary>
        /// While the view loads, the panels, options, OK and the view toggle are disabled, so
        /// nothing is read or submitted from a partial load. LoadEnd enables them again.
        /// </summary>
        private void dataSelectionView1_LoadStart(object sender, EventArgs e)
        {
            this.pnlData.Enabled = false;
            this.gbOptions.Enabled = false; 
            this.pnlProperties.Enabled = false;
            this.btnOK.Enabled = false;
            this.btnViewMode.Enabled = false;
        }

        private void dataSelectionView1_LoadEnd(object sender, EventArgs e)
        {
            this.pnlData.Enabled = true;
            this.gbOptions.Enabled = true;
            this.pnlProperties.Enabled = true;
            this.btnOK.Enabled = true;
            this.btnViewMode.Enabled = true;
        }

        private void chkDatedCopies_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if ((this.chkDatedCpsMethod.SelectedIndex == 0) && this.chkDatedCopies.CheckedItems.Count > 0)
            {
                this.chkDatedCpsMethod.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// DoEvents lets the new layout paint before the sync. Only switching to the advanced view
        /// syncs, since the lists are hidden otherwise.
        /// </summary>
        private void btnViewMode_Click(object sender, EventArgs e)
        {
            this._AdvancedView = !this._AdvancedView;
            this.ToggleViewMode();
            Application.DoEvents();
            if (this._AdvancedView)
            {
                this._SyncPending = true;
                SyncModelData();
            }
        }

        /// <summary>
        /// While the URI picker has focus, Enter belongs to it rather than OK. Leaving the picker
        /// restores OK as the accept button.
        /// </summary>
        private void dataSelectionView1_UriPickerGotFocus(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        private void dataSelectionView1_UriPickerLostFocus(object sender, EventArgs e)
        {
            AcceptButton = btnOK;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Selects a grid item by caption when it exists; unknown captions are ignored.
        /// </summary>
        private void SelectProperty(string name)
        {
            PropertyGridItem item = this.pgCtl.FindItem(name);
            if (item != null)
            {
                item.Selected = true;
            }
        }

        /// <summary>
        /// Reads a new SelectDataOptions from the grid by caption, with Type taken from _BaseType.
        /// An empty grid gives options with only Type set. Captions not in the grid leave their
        /// defaults, so the same reader serves both view modes.
        /// </summary>
        private SelectDataOptions GetSelProperties()
        {
            SelectDataOptions options = new SelectDataOptions { Type = _BaseType };
            if (this.pgCtl.Categories.Count < 1) { return options; }

            PropertyGridItem item = this.pgCtl.FindItem("Name");
            if (item != null)
            {
                options.Name = item.Value.ToString().Trim();
            }
            item = this.pgCtl.FindItem("Range");
            if (item != null)
            {
                options.Range = options.OriginalRange = item.Value.ToString().Trim();
            }
            item = this.pgCtl.FindItem("Indexes for curve data");
            if (item != null)
            {
                var tenorsOption = (CurveIndexesOption)item.Value;
                options.CurveIndexes = tenorsOption;

                // Unseen tenors come from child 1 of the curve index item and are forced off for
                // AllTenors.
                options.UnseenTenors = (tenorsOption != CurveIndexesOption.AllTenors) 
                    && Convert.ToBoolean(item.Childs[1].Value);
            }
            item = this.pgCtl.FindItem("Tenor sort order");
            if (item != null)
            {
                options.TenorOrder = (TenorSortOrder)item.Value;
            }
            // Tenor filter categories are not read from the grid; they come from _SelOptions,
            // where the Filter Tenors button edits them.
            options.TenorFilterCategories = _SelOptions.TenorFilterCategories;

            item = this.pgCtl.FindItem("Decimal precision");
            // Precision is read only for Custom (2); every other case gives -1.
            if (item != null && (int)item.Value == 2)
            {
                options.Precision = (int)item.Childs[1].Value;

            }
            else
            {
                options.Precision = -1;
            }
            item = this.pgCtl.FindItem("Display mode");
            if (item != null)
            {
                options.DisplayMode = (DisplayType)item.Value;
                // Intraday display with several selected URIs only shows a warning; the options
                // are still returned.
                if (options.DisplayMode == DisplayType.IntradayHalfHourly || options.DisplayMode == DisplayType.IntradayHourly)
                {
                    if (dataSelectionView1.GetSelUris().Count() > 1)
                    {
                        Ixbetia.WinACL.TaskDialog.Show(ResModule.LoadResString(169),
                            Ixbetia.WinACL.TaskDialogIcon.Warning,
                            Ixbetia.WinACL.TaskDialogButton.OK);
                    }
                }
            }

            // View mode 1 uses one of three captions for the retrieve flag, depending on the kind;
            // the first one found is used.
            item = this.pgCtl.FindItem("Retrieve property values") ??
                   this.pgCtl.FindItem("Retrieve event properties") ??
                   this.pgCtl.FindItem("Retrieve identity properties");

            if (item != null)
            {
                options.ExistingValues = Convert.ToBoolean(item.Value);
            }
            item = this.pgCtl.FindItem("Header format");
            if (item != null)
            {
                // The header format value is mapped to a format through the manager.
                options.SelHeader = _Manager.GetHeaderFormat((int)item.Value);
            }
            item = this.pgCtl.FindItem("Show Header");
            if (item != null)
            {
                options.ShowHeader = Convert.ToBoolean(item.Value);
            }
            item = this.pgCtl.FindItem("Replace missing value");
            if (item != null)
            {
                options.ReplaceValue = item.Value.ToString().Trim();
            }
            item = this.pgCtl.FindItem("Display in reverse order");
            if (item != null)
            {
                options.ReverseOrder = Convert.ToBoolean(item.Value);
            }
            item = this.pgCtl.FindItem("Clear unrelated data");
            if (item != null)
            {
                options.ClearContents = Convert.ToBoolean(item.Value);
            }

            item = this.pgCtl.FindItem("Skip");
            if (item != null)
            {
                options.Skip = (SkipOption)item.Value;
            }

            return options;
        }

        /// <summary>
        /// Moves cmbDataKind to the index for options.Type, which runs
        /// cmbDataKind_SelectedIndexChanged while _ByCode marks the change as code-driven. Indexes
        /// 0 to 5 follow the order in which Load adds the kinds. The last two are set only when the
        /// combo has more than four items.
        /// </summary>
        private void ChangeDataKind(SelectDataOptions options)
        {
            _ByCode = true;
            switch (options.Type)
            {
                case BaseTypeAttribute.Vector:
                    this.cmbDataKind.SelectedIndex = 0;
                    break;
                case BaseTypeAttribute.Series:
                    this.cmbDataKind.SelectedIndex = 1;
                    break;
                case BaseTypeAttribute.Curve:
                    this.cmbDataKind.SelectedIndex = 2;
                    break;
                case BaseTypeAttribute.Matrix:
                    this.cmbDataKind.SelectedIndex = 3;
                    break;
                case BaseTypeAttribute.AggregatedCurve:
                    if (this.cmbDataKind.Items.Count > 4)
                    {
                        this.cmbDataKind.SelectedIndex = 4;
                    }
                    break;
                case BaseTypeAttribute.Structure:
                    if (this.cmbDataKind.Items.Count > 4)
                    {
                        this.cmbDataKind.SelectedIndex = 5;
                    }
                    break;
            }
            _ByCode = false;
        }

        /// <summary>
        /// Rebuilds pgCtl from the options, or from the grid's current values when none are given.
        /// The General category always has Name. View 0 adds Range where it applies, then Settings
        /// and Header. View 1 selects the matching cmbPropKind entry and adds a retrieve flag for
        /// kinds other than attributes.
        /// </summary>
        private void ShowProperties(SelectDataOptions options = null)
        {
            // Values are read before the grid is cleared, so a call without options keeps what the
            // user entered.
            if (options == null) { options = GetSelProperties(); }

            this.pgCtl.Categories.Clear();
            // The data kind combo is aligned with options.Type first, so _BaseType below matches
            // it.
            ChangeDataKind(options);

            PropertyGridItem category = this.pgCtl.AddCategory("General");
            category.Expanded = true;
            PropertyGridItem child = category.AddChildItem(PropertyItemType.PropertyItemString, "Name", options.Name);
            child.Tag = "regionname";
            switch (_ViewMode)
            {
                case 0:
                    // Range is added only for vectors, series, structures and curves, and defaults
                    // to RangeUri.GetDefault when empty. Its inline button 1404 opens the range
                    // dialog.
                    if (_BaseType == BaseTypeAttribute.Vector || _BaseType == BaseTypeAttribute.Series || _BaseType == BaseTypeAttribute.Structure || _BaseType == BaseTypeAttribute.Curve)
                    {
                        child = category.AddChildItem(PropertyItemType.PropertyItemString, "Range",
                            (string.IsNullOrEmpty(options.Range) 
                                ? RangeUri.GetDefault() : options.Range));
                        PropertyGridInplaceButton btn = child.AddInplaceButton(1404);
                        btn.IconIndex = 1779;
                        child.Flags = PropertyItemFlags.PropertyItemHasEdit;
                        child.Tag = "rangeuri";
                    }
                    category = this.pgCtl.AddCategory("Settings");
                    category.Expanded = true;

                    // Curves get the index choice with three children in this order: unseen
                    // tenors, sort order, tenor filter. pgCtl_ValueChanged and GetSelProperties
                    // find them by positions 1 to 3, so adding or reordering children here needs
                    // matching changes there.
                    if (_BaseType == BaseTypeAttribute.Curve)
                    {
                        child = category.AddChildItem(PropertyItemType.PropertyItemEnum, "Indexes for curve data", (int)options.CurveIndexes);
                            child.Constraints.Add("Tenors", 0);
                            child.Constraints.Add("AbsoluteTenors", 1);
                            child.Constraints.Add("RelativeTenors", 2);
                            child.Constraints.Add("DeliveryDates", 3);
                            child.Constraints.Add("AllTenors", 4);

                        child.Expandable = false;
                        child.Expanded = ((int)child.Value != 4);
                        child.Tag = "curveindexeskind";

                        PropertyGridItem item = child.AddChildItem(PropertyItemType.PropertyItemEnum, "Include unseen tenors");
                        item.Constraints.Add("No", 0);
                        item.Constraints.Add("Yes", 1);
                        item.SelectItemByData((options.UnseenTenors) ? 1 : 0);
                        item.Tag = "includeunseen";

                        PropertyGridItem item2 = child.AddChildItem(PropertyItemType.PropertyItemEnum, "Tenor sort order", (int)options.TenorOrder);
                            item2.Constraints.Add(TenorSortOrder.Chronological.ToString(), (int)TenorSortOrder.Chronological);
                            item2.Constraints.Add(TenorSortOrder.ReverseChronological.ToString(), (int)TenorSortOrder.ReverseChronological);
                            item2.Constraints.Add(TenorSortOrder.AbsoluteChronological.ToString(), (int)TenorSortOrder.AbsoluteChronological);
                            item2.Constraints.Add(TenorSortOrder.ReverseAbsoluteChronological.ToString(), (int)TenorSortOrder.ReverseAbsoluteChronological);
                            item2.Constraints.Add(TenorSortOrder.None.ToString(), (int)TenorSortOrder.None);

                        PropertyGridItem item3 = child.AddChildItem(PropertyItemType.PropertyItemString, "Filter Tenors", options.TenorFilterCategories.Categories.ToString());
                            var button = item3.AddInplaceButton(1780);
                            button.IconIndex = 1779;
                            item3.ConstraintEdit = true;
                            item3.Hidden = ((int)child.Value == 4 || (int)child.Value == 3);
                            item3.Value = options.TenorFilterCategories.Categories.ToString();
                            item3.Tag = "tenorfilter";

                        item2.Hidden = ((int)child.Value == 3 || (int)child.Value == 4);
                        item2.Tag = "tenororder";
                    }
                    // Decimal precision starts at Default (1) and becomes Custom (2) when the
                    // options carry a precision of 0 or more. The Precision spin allows -1 to 30.
                    child = category.AddChildItem(PropertyItemType.PropertyItemEnum, "Decimal precision", "1");
                    child.Constraints.Add("Default", 1);
                    child.Constraints.Add("Custom", 2);
                    child.Expandable = false;
                    child.Expanded = (options.Precision > -1);
                    if (options.Precision > -1)
                    {
                        child.Value = 2;
                    }
                    child = child.AddChildItem(PropertyItemType.PropertyItemNumber, "Precision", options.Precision.ToString());
                    PropertyGridInplaceSpinButton spin = child.AddSpinButton();
                    spin.Max = 30;
                    spin.Min = -1;
                    child.Tag = "precision";

                    // Display mode is added for the listed kinds, so matrices get none. Only
                    // vectors offer the intraday modes 2 and 3.
                    if (_BaseType == BaseTypeAttribute.Vector || _BaseType == BaseTypeAttribute.Series || _BaseType == BaseTypeAttribute.Curve || _BaseType == BaseTypeAttribute.AggregatedCurve || _BaseType == BaseTypeAttribute.Structure)
                    {
                        child = category.AddChildItem(PropertyItemType.PropertyItemEnum, "Display mode", (int)options.DisplayMode);
                            child.Constraints.Add("Vertical", 0);
                            child.Constraints.Add("Horizontal", 1);
                        child.Tag = "displaymode";
                        if (_BaseType == BaseTypeAttribute.Vector)
                        {
                            child.Constraints.Add("Intraday Hourly", 2);
                            child.Constraints.Add("Intraday Half Hourly", 3);
                        }
                    }

                    child = category.AddChildItem(PropertyItemType.PropertyItemString, "Replace missing value", options.ReplaceValue);
                    child.Tag = "replace";
                    child = category.AddChildItem(PropertyItemType.PropertyItemEnum, "Display in reverse order");
                    child.Constraints.Add("No", 0);
                    child.Constraints.Add("Yes", 1);
                    child.SelectItemByData((options.ReverseOrder) ? 1 : 0);
                    child.Tag = "reverse";

                    child = category.AddChildItem(PropertyItemType.PropertyItemEnum, "Skip", options.Skip);
                    child.Constraints.Add("None", (int)SkipOption.NoSkip);
                    child.Constraints.Add("All", (int)SkipOption.SkipAll);
                    child.Constraints.Add("First Series", (int)SkipOption.SkipFirst);
                    child.Constraints.Add("Empty Row", (int)SkipOption.SkipEmptyRow);
                    child.SelectItemByData((int)options.Skip);
                    child.Tag = "skip";

                    child = category.AddChildItem(PropertyItemType.PropertyItemEnum, "Clear unrelated data");
                    child.Constraints.Add("No", 0);
                    child.Constraints.Add("Yes", 1);
                    child.SelectItemByData((options.ClearContents) ? 1 : 0);
                    child.Tag = "clearcontents";

                    category = this.pgCtl.AddCategory("Header");
                    category.Expanded = true;
                    child = category.AddChildItem(PropertyItemType.PropertyItemEnum, "Show Header");
                        child.Constraints.Add("No", 0);
                        child.Constraints.Add("Yes", 1);
                    child.SelectItemByData((options.ShowHeader) ? 1 : 0);
                    child.Tag = "showheader";
                    child = category.AddChildItem(PropertyItemType.PropertyItemEnum, "Header format");
                    // The manager supplies the header format choices.
                    _Manager.PopulateHeaderFormats(child);
                    child.Tag = "headerformat";
                    break;
                case 1:
                    // View mode 1 reselects the property kind saved in the options. A collection
                    // kind is reselected only if the saved template still has that collection
                    // property; when it does not, or for scalar, Model Properties is chosen.
                    Template template = null;
                    if (options.TemplateCode != string.Empty)
                    {
                        template = _Manager.Types.Templates.FindChild(options.TemplateCode);
                    }

                    if ((template != null) && (template.Properties.FindChild(options.CollPropertyName) != null))
                    {
                        if (options.PropKind == PropertyKind.ModelCollection)
                        {
                            ItemData.SelectByData(cmbPropKind, "(" + options.CollPropertyName + ")", true, -1);
                        }
                        if ((options.PropKind == PropertyKind.ModelScalar) || (this.cmbPropKind.SelectedItem == null))
                        {
                            ItemData.SelectByData(cmbPropKind, SCALAR_PROPERTIES, true, -1);
                        }
                    }
                    else if (options.PropKind == PropertyKind.ProfileProperties)
                    {
                        ItemData.SelectByData(cmbPropKind, PROFILE_PROPERTIES, true, -1);
                    }
                    else if (options.PropKind == PropertyKind.ModelEvents)
                    {
                        ItemData.SelectByData(cmbPropKind, MODEL_EVENTS, true, -1);
                    }
                    else if (options.PropKind == PropertyKind.ModelIdentities)
                    {
                        ItemData.SelectByData(cmbPropKind, MODEL_IDENTITIES, true, -1);
                    }
                    else if (options.PropKind == PropertyKind.ProfileEvents)
                    {
                        ItemData.SelectByData(cmbPropKind, PROFILE_EVENTS, true, -1);
                    }
                    else if (options.PropKind == PropertyKind.ProfileIdentities)
                    {
                        ItemData.SelectByData(cmbPropKind, PROFILE_IDENTITIES, true, -1);
                    }
                    else if (options.PropKind == PropertyKind.ModelAttributes)
                    {
                        ItemData.SelectByData(cmbPropKind, MODEL_ATTRIBUTES, true, -1);
                    }
                    else if (options.PropKind == PropertyKind.ProfileAttributes)
                    {
                        ItemData.SelectByData(cmbPropKind, PROFILE_ATTRIBUTES, true, -1);
                    }

                    // Attribute kinds get no Settings category. Event and identity kinds get a
                    // caption naming event or identity; the others get Retrieve property values.
                    if ((options.PropKind != PropertyKind.ProfileAttributes) && (options.PropKind != PropertyKind.ModelAttributes))
                    {
                        category = this.pgCtl.AddCategory("Settings");
                        category.Expanded = true;

                        if ((options.PropKind != PropertyKind.ModelEvents) && (options.PropKind != PropertyKind.ModelIdentities) && (options.PropKind != PropertyKind.ProfileEvents) && (options.PropKind != PropertyKind.ProfileIdentities))
                        {
                            child = category.AddChildItem(PropertyItemType.PropertyItemEnum, "Retrieve property values");
                            child.Description = "Retrieve existing property values for the selected models";
                            child.Constraints.Add("No", 0);
                            child.Constraints.Add("Yes", 1);
                            child.SelectItemByData((options.ExistingValues) ? 1 : 0);
                        }
                        else
                        {
                            string ext = (options.PropKind == PropertyKind.ModelEvents || options.PropKind == PropertyKind.ProfileEvents) ? "event" : "identity";
                            child = category.AddChildItem(PropertyItemType.PropertyItemEnum, "Retrieve " + ext + " properties");
                            child.Description = "Retrieve " + ext + " properties for the selected models";
                            child.Constraints.Add("No", 0);
                            child.Constraints.Add("Yes", 1);
                            child.SelectItemByData((options.ExistingValues) ? 1 : 0);
                        }
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Finishes setup once the form is visible. DoEvents lets it paint, then the caller's URIs
        /// are split into source formulas and data URIs and added to the view. The grid is built
        /// only after that, and _Initialized is set last, so later kind changes rebuild the grid.
        /// </summary>
        private void frmSelectData_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            if ((_Uris != null) && (_Uris.Count > 0))
            {
                StringCollection formulas = new StringCollection();
                StringCollection uris = new StringCollection();
                foreach (var uri in _Uris)
                {
                    if (VersionBase.IsSourceFormula(uri))
                    {
                        formulas.Add(uri);
                    }
                    else
                    {
                        uris.Add(uri);
                    }
                }
                dataSelectionView1.AddUris(uris);
                dataSelectionView1.AddFormulas(formulas);
                // A range still at the default is replaced by the view's range for the loaded URIs
                // and counts as user-set from then on.
                if (RangeUri.GetDefault().Equals(this._SelOptions.Range))
                {
                    _SelOptions.Range = this._SelOptions.OriginalRange = dataSelectionView1.GetSelRange();
                    this._IsUserRange = true;
                }
            }

            this.ShowProperties(this._SelOptions);
            this._Initialized = true;
        }

        /// <summary>
        /// Prepares the form before it shows: theme, view initialisation, grid icons and splitter,
        /// then the controls for the view mode. View 1 adds the fixed property kinds only when no
        /// template code was given, then selects the given template. The advanced-view flag is read
        /// per view mode from the user's settings and applied.
        /// </summary>
        private void frmSelectData_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();
            Settings.SettingsManager.ApplyTheme(this);
            dataSelectionView1.Initialize(_Manager.IdeApp);

            dataSelectionView1.SearchOptions = OfficeSettings.SearchOptions;
            GlobalResources.AddGlbResImages(pgCtl.Icons, new [] { 1778, 1779 });
            pgCtl.NavigateItems = true;
            pgCtl.SplitterPos = 0.45d;
            switch (this._ViewMode)
            {
                case 0:
                    dataSelectionView1.AllowSelectionRules = true;
                    this.dataSelectionView1.AllowFormulas = true;
                    this.dataSelectionView1.ShowDatedVersions = OfficeSettings.ShowDatedVersions;
                    cmbDataKind.Items.Add(new ItemData("Profiles", 1));
                    cmbDataKind.Items.Add(new ItemData("Vectors", 2));
                    cmbDataKind.Items.Add(new ItemData("Curves", 3));
                    cmbDataKind.Items.Add(new ItemData("Matrices", 4));
                    // Selecting index 0 runs cmbDataKind_SelectedIndexChanged while _ByCode is
                    // still true from its initialiser, so it does not count as a user choice. All
                    // three methods start at Default (0).
                    this.cmbDataKind.SelectedIndex = 0;
                    this.cmbProfileMethod.SelectedIndex = 0;
                    this.cmbVersionMethod.SelectedIndex = 0;
                    this.chkDatedCpsMethod.SelectedIndex = 0;

                    cmbDataKind.Items.Add(new ItemData("Aggregated Curves", 5));
                    cmbDataKind.Items.Add(new ItemData("Structure", 6));
                    this.pbOptions.Image = Resources.GlobalResources.LoadGlbResImage(903, ImageSize.Size48);
                    this.lblOptions.Text = ResModule.LoadResString(122);
                    dataSelectionView1.AllowLabels = false;
                    pnlData.Visible = true;
                    break;
                case 1:
                    this.pbProperties.Image = Resources.GlobalResources.LoadGlbResImage(1225, ImageSize.Size48);
                    lvProperties.SmallImageList = Resources.GlobalResources.GetGlbResImageList(new [] { "1226" }, ImageSize.Small);
                    this.pbOptions.Image = Resources.GlobalResources.LoadGlbResImage(903, ImageSize.Size48);
                    this.lblOptions.Text = ResModule.LoadResString(124);
                    this.lblPropertiesInfo.Text = ResModule.LoadResString(121);
                    dataSelectionView1.AllowFormulas = false;
                    dataSelectionView1.AllowConversions = false;
                    dataSelectionView1.AllowLabels = false;
                    dataSelectionView1.AllowSelectData = false;
                    dataSelectionView1.AllowSelectTemplates = true;
                    if (this._SelOptions.TemplateCode == string.Empty)
                    {
                        this.cmbPropKind.Items.Add(new ItemData(SCALAR_PROPERTIES, SCALAR_PROPERTIES, SCALAR_PROPERTIES));
                        this.cmbPropKind.Items.Add(new ItemData(MODEL_EVENTS, MODEL_EVENTS, MODEL_EVENTS));
                        this.cmbPropKind.Items.Add(new ItemData(MODEL_IDENTITIES, MODEL_IDENTITIES, MODEL_IDENTITIES));
                        this.cmbPropKind.Items.Add(new ItemData(MODEL_ATTRIBUTES, MODEL_ATTRIBUTES, MODEL_ATTRIBUTES));
                        this.cmbPropKind.Items.Add(new ItemData(PROFILE_PROPERTIES, PROFILE_PROPERTIES, PROFILE_PROPERTIES));
                        this.cmbPropKind.Items.Add(new ItemData(PROFILE_EVENTS, PROFILE_EVENTS, PROFILE_EVENTS));
                        this.cmbPropKind.Items.Add(new ItemData(PROFILE_IDENTITIES, PROFILE_IDENTITIES, PROFILE_IDENTITIES));
                        this.cmbPropKind.Items.Add(new ItemData(PROFILE_ATTRIBUTES, PROFILE_ATTRIBUTES, PROFILE_ATTRIBUTES));
                        ItemData.SelectByData(cmbPropKind, SCALAR_PROPERTIES, true, -1);
                    }
                    this.ChangeLayout();
                    this.dataSelectionView1.SelectTemplate(this._SelOptions.TemplateCode);
                    this.pnlProperties.Visible = true;
                    this.pnlData.Visible = false;
                    break;
            }
            // A stored value of 1 gives the advanced view; any other value gives the compact one,
            // with 0 used when nothing is stored.
            this._AdvancedView = Settings.SettingsManager.GetRegValueAsInteger(Settings.SettingsManager.UserSettingsPath, "Xlaadvancedview." + this._ViewMode, 0) == 1;
            this.ToggleViewMode();
            this.ResumeLayout();
        }

        /// <summary>
        /// Saves the view choice under a key per view mode, then calls Abort on the view before the
        /// form closes.
        /// </summary>
        private void frmSelectData_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.SettingsManager.SetRegValue(Settings.SettingsManager.UserSettingsPath,
                "Xlaadvancedview." + this._ViewMode, (_AdvancedView) ? 1 : 0, false);
            this.dataSelectionView1.Abort();
        }
    }
}
