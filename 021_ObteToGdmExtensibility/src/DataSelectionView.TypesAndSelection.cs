/*
 * Reads the check state of the report control's rows to work out which models, profiles, versions
 * and templates the user picked, and switches the template or view chosen in the template combo.
 * Queries start from rptItems. GetSelRecords picks top-level rows and their direct children by the
 * icon in the check cell. GetAllSelProfiles maps those rows onto the profile data cached in
 * _Models. The public GetSel methods build on GetSelItems or GetSelRecords and skip source-formula
 * values. SelectTemplate and SelectView share _SelTemplateId, and on a change they clear the
 * control and raise the template-changed event before the combo is updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using XtremeReportControl;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Extensibility
{
    public partial class DataSelectionView : UserControl
    {
        #region Private Types
        // Cell indexes of a row, in the order InitializeComponent adds the columns.
        private enum ReportRecordColumn { Icon, CheckBox, Label, Description, Model, Version, Validation }

        // The check cell's icons the selection reads: a wholly checked row (a whole model) and an
        // unchecked one (left out); a partly checked row shows neither (UpdateCheckParent).
        private enum ItemIcon { Folder = CmdIds.Checked, Ok = CmdIds.Unchecked }

        // Path fragments of a profile address (GetAllSelFragments' indexes 0 and 1).
        private static class FragmentIndex { public const int Company = 0, Database = 1; }

        /// <summary>
        /// Cached per model in _Models, which the lookups below key by the model part of a URI;
        /// TemplateId stays 0 or less when the model has no template, and such models add nothing
        /// to GetSelTemplateIds.
        /// </summary>
        private class ModelItemInfo
        {
            public ModelUri Uri;
            public int TemplateId;
            public string DefaultProfile;
            /// <summary>
            /// Keyed by profile name with OrdinalIgnoreCase, so "Base" and "base" share one entry;
            /// the capacity of 20 only presizes the table.
            /// </summary>
            public readonly Dictionary<string, ProfileItemInfo> Profiles = new Dictionary<string, ProfileItemInfo>(20,StringComparer.OrdinalIgnoreCase);
        }
        /// <summary>
        /// One profile of a model: Uris lists the version URIs under it, which the GetAllSel
        /// methods flatten, and BaseType is what their attribute filter tests.
        /// </summary>
        private class ProfileItemInfo
        {
            public ModelUri Uri;
            public BaseType BaseType;
            public string DefaultVersion;
            public readonly List<ModelUri> Uris = new List<ModelUri>(100);
        }
        /// <summary>
        /// Bundles a collection of URIs with an action string and an arbitrary tag object for one
        /// validation request.
        /// </summary>
        private class ValidateUrisInfo
        {
            public StringCollection Uris;
            public string Action;
            public object Tag;
        }
        #endregion

        #region Public Methods

        #region GetAllSel
        /// <summary>
        /// Takes the selected profiles whose base type has all the given attributes, flattens their
        /// version URIs and keeps only the curve versions; a profile with versions v1 and v1 plus
        /// curve c1 contributes c1 once after Distinct(true).
        /// </summary>
        public IEnumerable<string> GetAllSelCurveVersionNames(BaseTypeAttribute attributes)
        {
            return GetAllSelProfiles().Where(kv => kv.Value.BaseType.HasAttributes(attributes))
                               .SelectMany(kv => kv.Value.Uris)
                               .Where(uri => uri.HasCurveVersion)
                               .Select(uri => uri.CurveVersion)
                               .Distinct(true);
        }
        /// <summary>
        /// Same profile filter as above, but every version URI is reduced to its version URI form
        /// before duplicates are removed.
        /// </summary>
        public IEnumerable<string> GetAllSelVersionUris(BaseTypeAttribute attributes)
        {
            return GetAllSelProfiles().Where(kv => kv.Value.BaseType.HasAttributes(attributes))
                .SelectMany(kv => kv.Value.Uris)
                .Select(uri => uri.GetVersionUri())
                .Distinct(true);
        }
        #endregion

        #region GetSel ProfileNames
        /// <summary>
        /// Parses each selected URI and keeps the profile part; two selected versions of one
        /// profile give one name, and URIs without a profile part give none.
        /// </summary>
        public IEnumerable<string> GetSelProfileNames()
        {
            return GetSelUris().Select(sv => new ModelUri(sv))
                                   .Where(mu => mu.HasProfile)
                                   .Select(mu => mu.Profile)
                                   .Distinct(true);
        }
        /// <summary>
        /// The single-type overloads in this file wrap the type in a one-element array and defer to
        /// the array overload.
        /// </summary>
        public IEnumerable<string> GetSelProfileNames(BaseType type)
        {
            return GetSelProfileNames(new[] { type });
        }
        public IEnumerable<string> GetSelProfileNames(BaseType[] types)
        {
            return GetSelUris(types).Select(sv => new ModelUri(sv))
                                   .Where(mu => mu.HasProfile)
                                   .Select(mu => mu.Profile)
                                   .Distinct(true);
        }
        public IEnumerable<string> GetSelProfileNames(BaseTypeAttribute attributes)
        {
            return GetSelUris(attributes).Select(sv => new ModelUri(sv))
                                   .Where(mu => mu.HasProfile)
                                   .Select(mu => mu.Profile)
                                   .Distinct(true);
        }
        #endregion

        #region GetSel VersionNames
        /// <summary>
        /// Same as the profile-name queries, projecting the version part instead; URIs without a
        /// version part are dropped.
        /// </summary>
        public IEnumerable<string> GetSelVersionNames()
        {
            return GetSelUris().Select(sv => new ModelUri(sv))
                               .Where(mu => mu.HasVersion)
                               .Select(mu => mu.Version)
                               .Distinct(true);
        }
        public IEnumerable<string> GetSelVersionNames(BaseType type)
        {
            return GetSelVersionNames(new[] { type });
        }
        public IEnumerable<string> GetSelVersionNames(BaseType[] types)
        {
            return GetSelUris(types).Select(sv => new ModelUri(sv))
                                   .Where(mu => mu.HasVersion)
                                   .Select(mu => mu.Version)
                                   .Distinct(true);
        }
        public IEnumerable<string> GetSelVersionNames(BaseTypeAttribute attributes)
        {
            return GetSelUris(attributes).Select(sv => new ModelUri(sv))
                                   .Where(mu => mu.HasVersion)
                                   .Select(mu => mu.Version)
                                   .Distinct(true);
        }
        #endregion

        #region GetSel Uris
        /// <summary>
        /// Values that VersionBase classes as source formulas are dropped, so only plain URIs come
        /// back.
        /// </summary>
        public IEnumerable<string> GetSelUris()
        {
            return GetSelItems().Where(item => !VersionBase.IsSourceFormula(item.Value))
                                 .Select(item => item.Value)
                                 .Distinct(true);
        }
        public IEnumerable<string> GetSelUris(BaseType type)
        {
            return GetSelUris(new[] { type });
        }
        public IEnumerable<string> GetSelUris(BaseType[] types)
        {
            return GetSelItems(types).Where(item => !VersionBase.IsSourceFormula(item.Value))
                                 .Select(item => item.Value)
                                 .Distinct(true);
        }
        public IEnumerable<string> GetSelUris(BaseTypeAttribute attributes)
        {
            return GetSelItems(attributes).Where(item => !VersionBase.IsSourceFormula(item.Value))
                                 .Select(item => item.Value)
                                 .Distinct(true);
        }
        #endregion

        #region GetSel TemplateIds
        /// <summary>
        /// Only top-level leaf rows that are not unchecked count here; each value is cut down to
        /// its model URI, and the model must be cached with a positive TemplateId. Plain Distinct
        /// is used because the ids are ints.
        /// </summary>
        public IEnumerable<int> GetSelTemplateIds()
        {
            return GetSelRecords(RelationshipAxes.Horizontal)
                        .Select(rc => (PropertyItem)rc.Tag)
                        .Where(item => !VersionBase.IsSourceFormula(item.Value))
                        .Select(item => ModelUri.GetModelUri(item.Value))
                        .Where(sv => _Models.ContainsKey(sv) && _Models[sv].TemplateId > 0)
                        .Select(sv => _Models[sv].TemplateId)
                        .Distinct();
        }
        public IEnumerable<int> GetSelTemplateIds(BaseType type)
        {
            return GetSelTemplateIds(new[] { type });
        }
        public IEnumerable<int> GetSelTemplateIds(BaseType[] types)
        {
            // Adds a type filter: the row's item type must equal one of the given types.
            return GetSelRecords(RelationshipAxes.Horizontal)
                        .Select(rc => (PropertyItem)rc.Tag)
                        .Where(item => !VersionBase.IsSourceFormula(item.Value) && item.Type.EqualsAny(types))
                        .Select(item => ModelUri.GetModelUri(item.Value))
                        .Where(sv => _Models.ContainsKey(sv) && _Models[sv].TemplateId > 0)
                        .Select(sv => _Models[sv].TemplateId)
                        .Distinct();
        }
        public IEnumerable<int> GetSelTemplateIds(BaseTypeAttribute attributes)
        {
            // Adds an attribute filter on the row's item type.
            return GetSelRecords(RelationshipAxes.Horizontal)
                        .Select(rc => (PropertyItem)rc.Tag)
                        .Where(item => !VersionBase.IsSourceFormula(item.Value) && item.Type.HasAttributes(attributes))
                        .Select(item => ModelUri.GetModelUri(item.Value))
                        .Where(sv => _Models.ContainsKey(sv) && _Models[sv].TemplateId > 0)
                        .Select(sv => _Models[sv].TemplateId)
                        .Distinct();
        }
        #endregion

        #region Select
        /// <summary>
        /// A template URI is looked up by Uri, anything else by the default lookup. The view is
        /// tried only when SelectTemplate returns false, which also happens when the found template
        /// is already selected.
        /// </summary>
        public bool SelectTemplate(string uriOrCode)
        {
            if (UriBase.IsTemplateUri(uriOrCode))
                return SelectTemplate(_IdeApp.Types.Templates.FindChild(uriOrCode, FindByMethod.Uri)) || SelectView(_IdeApp.Types.TemplateViews.Find(uriOrCode, FindByMethod.Uri));
            return SelectTemplate(_IdeApp.Types.Templates.FindChild(uriOrCode)) || SelectView(_IdeApp.Types.TemplateViews.Find(uriOrCode));
        }
        public bool SelectTemplate(int id)
        {
            return SelectTemplate(_IdeApp.Types.Templates.FindChild(id));
        }
        public bool SelectView(int id)
        {
            return SelectView(_IdeApp.Types.TemplateViews.Find(id));
        }

        /// <summary>
        /// Returns true only when the selection actually changed; null or the current id gives
        /// false.
        /// </summary>
        public bool SelectTemplate(Template template)
        {
            if (template == null) return false;
            // Adds a combo entry for a template the combo lacks, inserting it before the last item
            // so that item stays last; the combo must hold at least one item or the index is -1.
            if (cmbTemplate.IndexOfData(template.Id) == -1)
            {
                string text = "Template: " + _IdeApp.Types.Templates.GetFullPath(template);
                cmbTemplate.Items.Insert(cmbTemplate.Items.Count - 1, new ItemData(WinGlobals.GetTextToFit(cmbTemplate, text, TextFormatFlags.PathEllipsis), template.Id, typeof(Template)));
            }
            // An entry may already have been added above even when this returns false.
            if (_SelTemplateId == template.Id) return false;
            _SelTemplateId = template.Id;
            // Clear runs before the event so handlers see an emptied control, and the combo is
            // selected only afterwards.
            Clear(); RaiseTemplateChanged(this, EventArgs.Empty);
            cmbTemplate.SelectByData(_SelTemplateId);
            return true;
        }

        /// <summary>
        /// Mirrors SelectTemplate for views; both store their id in _SelTemplateId and are found in
        /// the combo by that id alone.
        /// </summary>
        public bool SelectView(TemplateView view)
        {
            if (view == null) return false;
            if (cmbTemplate.IndexOfData(view.Id) == -1)
            {
                string text = "View: " + _IdeApp.Types.TemplateViews.GetName(view.Id);
                cmbTemplate.Items.Insert(cmbTemplate.Items.Count - 1, new ItemData(WinGlobals.GetTextToFit(cmbTemplate, text, TextFormatFlags.PathEllipsis), view.Id, typeof(TemplateView)));
            }
            if (_SelTemplateId == view.Id) return false;
            _SelTemplateId = view.Id;
            Clear(); RaiseTemplateChanged(this, EventArgs.Empty);
            cmbTemplate.SelectByData(_SelTemplateId);
            return true;
        }
        #endregion
        #endregion

        #region Public Properties
        /// <summary>
        /// Hidden from the designer's property grid; read-only, set only through SelectTemplate or
        /// SelectView.
        /// </summary>
        [Browsable(false)]
        public int SelTemplateId { get { return _SelTemplateId; } }


        #endregion

        #region Private Helpers
        /// <summary>
        /// Every version URI of every selected profile, with no filter and duplicates kept.
        /// </summary>
        private IEnumerable<ModelUri> GetAllSelVersions()
        {
            return GetAllSelProfiles().SelectMany(kv => kv.Value.Uris);
        }
        /// <summary>
        /// A wholly checked top-level row yields every cached profile of its model; a child row
        /// yields just its own profile. Example: model M with profiles A and B, M checked gives A
        /// and B; M partly checked with only A checked gives A. Rows whose model is not cached are
        /// skipped.
        /// </summary>
        private IEnumerable<KeyValuePair<string, ProfileItemInfo>> GetAllSelProfiles()
        {
            foreach (var rc in GetSelRecords(RelationshipAxes.Hierarchy | RelationshipAxes.Vertical))
            {
                PropertyItem pi = (PropertyItem)rc.Tag;
                ModelUri mu;

                if (VersionBase.IsSourceFormula(pi.Value)) continue;
                mu = new ModelUri(pi.Value);
                if (!_Models.ContainsKey(mu.GetModelUri())) continue;
                // A null ParentRecord marks a top-level row, which here can only be a wholly
                // checked one.
                if (rc.ParentRecord == null)
                {
                    foreach (var rv in _Models[mu.GetModelUri()].Profiles)
                        yield return rv;
                    continue;
                }
                // A profile missing from the cache is skipped silently.
                if (_Models[mu.GetModelUri()].Profiles.ContainsKey(mu.Profile))
                    yield return new KeyValuePair<string, ProfileItemInfo>(mu.Profile, _Models[mu.GetModelUri()].Profiles[mu.Profile]);
            }
        }
        /// <summary>
        /// rc[1] is the CheckBox cell. Each branch starts from the top-level rows that are not
        /// unchecked, and expansion goes one level down only. A value not matched exactly falls to
        /// the default branch.
        /// </summary>
        private IEnumerable<ReportRecord> GetSelRecords(RelationshipAxes axes = RelationshipAxes.Descendants)
        {
            switch (axes)
            {
                // Top-level rows without children, such as models that have no profiles.
                case RelationshipAxes.Horizontal:
                    return rptItems.Records.Cast<ReportRecord>()
                                           .Where(rc => rc[1].Icon != (int)ItemIcon.Ok && rc.Childs.Count == 0);
                // Parent rows only, replaced by their wholly checked children; the method group
                // binds to the static overload.
                case (RelationshipAxes.Vertical):
                    return rptItems.Records.Cast<ReportRecord>()
                                           .Where(rc => rc.Childs.Count > 0 && rc[1].Icon != (int)ItemIcon.Ok)
                                           .SelectMany(GetSelRecords);
                // A wholly checked parent stays as one row, and a partly checked parent is
                // replaced by its wholly checked children.
                case (RelationshipAxes.Hierarchy | RelationshipAxes.Vertical):
                    return rptItems.Records.Cast<ReportRecord>()
                                           .Where(rc => rc[1].Icon != (int)ItemIcon.Ok)
                                           .SelectMany(rc => rc[1].Icon == (int)ItemIcon.Folder ? new[] { rc } : GetSelRecords(rc));
                // Leaves stay as they are, while every parent, even a wholly checked one, is
                // replaced by its wholly checked children.
                case (RelationshipAxes.Descendants):
                default:
                    return rptItems.Records.Cast<ReportRecord>()
                                           .Where(rc => rc[1].Icon != (int)ItemIcon.Ok)
                                           .SelectMany(rc => rc.Childs.Count == 0 ? new[] { rc } : GetSelRecords(rc));

            }
        }
        /// <summary>
        /// Direct children with the checked icon only; partly checked or unchecked children are
        /// left out, and grandchildren are not visited.
        /// </summary>
        private static IEnumerable<ReportRecord> GetSelRecords(ReportRecord parent)
        {
            return parent.Childs.Cast<ReportRecord>().Where(rc => rc[1].Icon == (int)ItemIcon.Folder);
        }
        #endregion
    }
}
