using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Ixbetia.WinACL;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;

using ObteTo.Gcb.API;
using Curve = ObteTo.Gcb.API.Curve;
using Curves = ObteTo.Gcb.API.Curves;

namespace ObteTo.Gcb.Extensibility
{
    /// <summary>
    /// The GCB Manager
    /// </summary>
	public partial class GcbManager : Ixbetia.WinACL.Dialogs, IPopulateLists<QuickType>, IPopulateLists<MetaType>, IStoreBase, IAppExt, IGcbAPI, IManagedActions
	{
        #region IManagedActions Members
        /// <summary>
        /// Move a curve folder.
        /// </summary>
        /// <param name="source">source curve folder to move</param>
        /// <param name="parent">destination curve folder</param>
        /// <param name="kind">folder kind used when there is no destination folder</param>
        /// <returns></returns>
        bool IManagedActions.MoveCurveFolder(ref CurveFolder source, CurveFolder parent, CurveFolderKind kind)
        {
            return MoveCurveFolder(ref source, parent, kind);
        }

        /// <summary>
        /// Move a curve folder.
        /// </summary>
        /// <param name="source">source curve folder to move</param>
        /// <param name="parent">destination curve folder</param>
        /// <param name="kind">folder kind used when there is no destination folder</param>
        /// <returns>true if moved</returns>
        protected internal bool MoveCurveFolder(ref CurveFolder source, CurveFolder parent, CurveFolderKind kind)
        {
            using (new WaitCursor())
            {
                // The clone is what is sent to the server, so the caller's folder and the cached
                // trees stay untouched if the update fails.
                var folder = source.Clone();
                folder.Parent = parent?.Code;
                // With no destination the folder becomes a top-level folder of the given kind;
                // otherwise it takes the destination's kind, so a move can carry a folder between
                // the local and shared trees.
                folder.Kind = parent?.Kind ?? kind;
                if (GcbAPI.UpdateCurveFolder(ref folder))
                {
                    // The old location is read from source, not from folder, because folder
                    // already carries the new parent and kind; removing by folder would look in
                    // the wrong tree.
                    if (string.IsNullOrEmpty(source.Parent))
                        GetCurveFolders(source.Kind).Remove(source.Code);
                    else
                        GetCurveFolder(source.Parent)?.ChildFolders.Remove(source.Code);
                    // Listeners get the move as a Delete of the old object followed by a Create of
                    // the new one, not as an Update, so a view can drop the node from its old
                    // place and insert it under the new parent.
                    RaiseOnCurveFolder(this, new ExecutionEventArgs(source, ExecutionMethod.Deleted));
                    // If the new parent is not found in the cached tree, the folder is not added
                    // to the cache, yet the Create event is still raised.
                    if (string.IsNullOrEmpty(folder.Parent))
                        GetCurveFolders(folder.Kind).Add(folder);
                    else
                        GetCurveFolders(folder.Kind).FindChild(folder.Parent)?.ChildFolders.Add(folder);
                    RaiseOnCurveFolder(this, new ExecutionEventArgs(folder, ExecutionMethod.Created));
                    // The caller's reference is replaced only on success, so afterwards it points
                    // at the folder object that now sits in the cache.
                    source = folder;
                    return true;
                }
            }
            // A false result with no exception recorded is returned quietly, with no dialog shown.
            if (!GcbAPI.HasException)
                return false;
            switch (GcbAPI.Exception.GetAPIError())
            {
                // A missing object means the cached curve folders no longer match the server, so
                // they are dropped and reloaded on next use.
                case APIErrors.NOT_FOUND_ID:
                    ErrorDialog.Show(GenericError.CreateFailed, GcbAPI.Exception);
                    ResetCurveFolders();
                    break;
                case APIErrors.ACCESS_ERROR:
                    ErrorDialog.Show(GenericError.CreateDenied, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }
        #endregion

        #region OnCurveFolder ...
        /// <summary>
        /// OnCurveFolder event.
        /// </summary>
        /// <remarks></remarks>
        public event ExecutionEventHandler OnCurveFolder
        {
            // Handlers are kept in a list created on first subscription; adding the same handler
            // twice makes it run twice, and remove takes away only one copy.
            add { (e_OnCurveFolder ??= new List<ExecutionEventHandler>()).Add(value); }
            remove { e_OnCurveFolder?.Remove(value); }
        }

        /// <summary>
        /// Raise OnCurveFolder event.
        /// </summary>
        /// <remarks></remarks>
        protected internal void RaiseOnCurveFolder(object sender, ExecutionEventArgs e)
        {
            // ForEach walks the live list, so a handler that subscribes or unsubscribes while the
            // event is being raised makes List.ForEach throw InvalidOperationException.
            e_OnCurveFolder?.ForEach((ExecutionEventHandler h) => { if (h != null) { h(sender, e); } });
        }
        #endregion OnCurveFolder ...

        #region ShowSelectCurveGroup ...
        /// <summary>
        /// Show "Select Curve Group" form.
        /// </summary>
        /// <returns>returns OK or CANCEL if user made a selection</returns>
        /// <remarks></remarks>
        public DialogResult    ShowSelectCurveGroup(IWin32Window owner = null)
        {
            WaitCursor.Show();
            // The previous selection is cleared first, so SelCurveGroup stays null when the picker
            // is cancelled.
            _SelCurveGroup = null;
            // With no owner given, the active form is used so the dialog centres over it and stays
            // modal to it.
            if (owner == null) owner = Form.ActiveForm;
            using (var frm = new frmCurveGroupPkr(this))
                return DialogResult = frm.ShowDialog(owner);
        }
        #endregion ShowSelectCurveGroup ...

        #region ShowAddCurveGroup ...
        /// <summary>
        /// Show Add Curve Group.
        /// </summary>
        /// <returns>return result</returns>
        /// <remarks>Returns Abort if security policy restricts operation</remarks>
        public DialogResult ShowAddCurveGroup(IWin32Window owner = null)
        {
            // A null group means create, so this goes through the create-permission check.
            return ShowEditCurveGroup(null, owner);
        }

        /// <summary>
        /// Show add curve group based on list of curve code
        /// </summary>
        /// <param name="curves">list of curve codes</param>
        /// <param name="owner">owner dialog</param>
        /// <returns></returns>
        public DialogResult ShowAddCurveGroup(IEnumerable<string> curves, IWin32Window owner = null)
        {
            return ShowEditCurveGroup(null, curves, owner);
        }
        #endregion ShowAddCurveGroup ...

        #region ShowEditCurveGroup ...
        /// <summary>
        /// Show Edit Curve group.
        /// </summary>
        /// <param name="group">a curve group to edit</param>
        /// <returns>return result</returns>
        /// <remarks>Returns Abort if security policy restricts operation</remarks>
        public DialogResult ShowEditCurveGroup(CurveGroup group, IWin32Window owner = null)
        {
            return ShowEditCurveGroup(group, null, owner);
        }
        private DialogResult ShowEditCurveGroup(CurveGroup group, IEnumerable<string> curves, IWin32Window owner = null)
        {
            // The policy check applies only when creating; editing an existing group is left to
            // the form.
            if (group == null && ! PolicyControl.CanCreateCurveGroups())
            {
                ErrorDialog.Show(GenericError.CreateDenied);
                // Abort, not Cancel, tells the caller the operation was refused by policy rather
                // than dismissed by the user.
                return DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
            WaitCursor.Show();
            if (owner == null) owner = Form.ActiveForm;
            using (var frm = new frmCurveGroup(this, group, curves))
                return DialogResult = frm.ShowDialog(owner);
        }
        #endregion ShowEditCurveGroup ...

        #region CurveGroups ...
        /// <summary>
        /// Curve Groups.
        /// </summary>
		public CurveGroups         CurveGroups
		{ 
			get
            {
                // The groups are loaded lazily once and cached; ResetCurveGroups sets the field to
                // null so the next read reloads them.
                if (_CurveGroups != null) return _CurveGroups;
                using (new WaitCursor())
                {
                    _CurveGroups = GcbAPI.GetAllGroups();
                    // Sorted once at load time; groups added later with Add are not re-sorted
                    // here.
                    _CurveGroups.Sort();
                }
                return _CurveGroups;
            }
			protected set { _CurveGroups = value; }
		}

        /// <summary>
        /// Selected curve group
        /// </summary>
        /// <remarks>Returns null if nothing is selected.</remarks>
        public CurveGroup          SelCurveGroup
        {
            get { return _SelCurveGroup; }
            protected internal set { _SelCurveGroup = value; }
        }
        #endregion CurveGroups ...

        #region DeleteCurveGroup ...
        /// <summary>
        /// Delete a curve group.
        /// </summary>
        /// <param name="group">group to delete</param>
        /// <returns>true if deleted</returns>
        /// <remarks></remarks>
        bool IManagedActions.DeleteCurveGroup(CurveGroup group)
        {
            return DeleteCurveGroup(group);
        }

        /// <summary>
        /// Delete a curve group.
        /// </summary>
        /// <param name="group">group to delete</param>
        /// <returns>true if deleted</returns>
        protected internal bool DeleteCurveGroup(CurveGroup group)
        {
            using (new WaitCursor())
            {
                // An empty string is passed as the last argument to DeleteGroup.
                if (GcbAPI.DeleteGroup(group.Uri, string.Empty))
                {
                    // The cache entry is removed by Code, so the group passed in does not have to
                    // be the same instance as the cached one.
                    CurveGroups.Remove(group.Code);
                    // Reading CurveGroups here may load the list from the server if the cache was
                    // reset.
                    RaiseOnCurveGroup(this, new ExecutionEventArgs(group, ExecutionMethod.Deleted));
                    return true;
                }
            }
            if (!GcbAPI.HasException)
                return false;
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.NOT_FOUND_ID:
                    // Unlike create and update, a missing object on delete does not reset the
                    // cache.
                    ErrorDialog.Show(GenericError.DeleteFailed, group.Name, GcbAPI.Exception);
                    break;
                case APIErrors.ACCESS_ERROR:
                    ErrorDialog.Show(GenericError.DeleteDenied, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }
        #endregion DeleteCurveGroup ...

        #region UpdateCurveGroup ...
        /// <summary>
        /// Update a curve group.
        /// </summary>
        /// <param name="group">group to update</param>
        /// <returns>true if updated</returns>
        /// <remarks></remarks>
        bool IManagedActions.UpdateCurveGroup(ref CurveGroup group)
        {
            return UpdateCurveGroup(ref group);
        }

        /// <summary>
        /// Update a curve group.
        /// </summary>
        /// <param name="group">group to update</param>
        /// <returns>true if updated</returns>
        protected internal bool UpdateCurveGroup(ref CurveGroup group)
        {
            using (new WaitCursor())
            {
                // UpdateGroup takes the group by reference and may replace it with the server's
                // copy.
                if (GcbAPI.UpdateGroup(ref group))
                {
                    // A group not present in the cache is still reported as updated, but no event
                    // is raised for it.
                    var existing = CurveGroups.Find(group.Code);
                    if (existing == null)
                        return true;
                    // The cached instance is updated in place, so existing references held by
                    // views see the new values, and the event carries that cached instance.
                    existing.CopyFrom(group);
                    RaiseOnCurveGroup(this, new ExecutionEventArgs(existing, ExecutionMethod.Updated));
                    return true;
                }
            }
            if (!GcbAPI.HasException)
                return false;
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.NOT_FOUND_ID:
                    ErrorDialog.Show(GenericError.UpdateFailed, GcbAPI.Exception);
                    ResetCurveGroups();
                    break;
                case APIErrors.ACCESS_ERROR:
                    ErrorDialog.Show(GenericError.UpdateDenied, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }
        #endregion UpdateCurveGroup ...

        #region CreateCurveGroup ...
        /// <summary>
        /// Create a curve group.
        /// </summary>
        /// <param name="group">group to create</param>
        /// <returns>true if created</returns>
        /// <remarks></remarks>
        bool IManagedActions.CreateCurveGroup(ref CurveGroup group)
        {
            return CreateCurveGroup(ref group);
        }

        /// <summary>
        /// Create a curve group.
        /// </summary>
        /// <param name="group">group to create</param>
        /// <returns>true if created</returns>
        protected internal bool CreateCurveGroup(ref CurveGroup group)
        {
            using (new WaitCursor())
            {
                if (GcbAPI.CreateGroup(ref group))
                {
                    // Reading CurveGroups may trigger a full reload, and that reload can already
                    // contain the new group before it is added here.
                    CurveGroups.Add(group);
                    RaiseOnCurveGroup(this, new ExecutionEventArgs(group, ExecutionMethod.Created));
                    return true;
                }
            }
            if (!GcbAPI.HasException)
                return false;
            switch (GcbAPI.Exception.GetAPIError())
            {
                case APIErrors.NOT_FOUND_ID:
                    ErrorDialog.Show(GenericError.CreateFailed, GcbAPI.Exception);
                    ResetCurveGroups();
                    break;
                case APIErrors.ACCESS_ERROR:
                    ErrorDialog.Show(GenericError.CreateDenied, GcbAPI.Exception);
                    break;
                default:
                    ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
                    break;
            }
            return false;
        }
        #endregion CreateCurveGroup ...

        #region OnCurveGroup ... events
        /// <summary>
        /// Add an OnCurveGroup event handler.
        /// </summary>
        /// <remarks></remarks>
        public event ExecutionEventHandler OnCurveGroup 
        { 
            // Same list-based handler storage as OnCurveFolder: duplicates run twice and remove
            // takes one copy.
            add { (e_OnCurveGroup ??= new List<ExecutionEventHandler>()).Add(value); } 
            remove { e_OnCurveGroup?.Remove(value); }
        }

        /// <summary>
        /// Raise an execution event.
        /// </summary>
        /// <param name="sender">invoker</param>
        /// <param name="e">execution event args</param>
        /// <remarks></remarks>
        protected internal void RaiseOnCurveGroup(object sender, ExecutionEventArgs e)
        {
            e_OnCurveGroup?.ForEach((ExecutionEventHandler h) => { if (h != null) h(sender, e); });
        }
        #endregion OnCurveGroup ... events

        #region ResetCurveGroups ...
        /// <summary>
        /// Reset all groups.
        /// </summary>
        /// <remarks>
        /// Reloads all groups.
        /// </remarks>
        public void ResetCurveGroups()
        {
            // Clearing the cache makes the next CurveGroups read fetch from the server again.
            _CurveGroups = null;
            // The selection is cleared too, because it could refer to a group object that is no
            // longer in the reloaded list.
            _SelCurveGroup = null;
            // The Reset event carries no object; listeners have to rebuild from the collection.
            RaiseOnCurveGroup(this, new ExecutionEventArgs(ExecutionMethod.Reset));
       }
        #endregion ResetCurveGroups ...

        #region ResetCurveFolders ...
        /// <summary>
        /// Reset all curve folders.
        /// </summary>
        /// <remarks>
        /// Reloads all curve folders.
        /// </remarks>
        public void ResetCurveFolders()
        {
            _LocalCurveFolders = null;
            _SharedCurveFolders = null;
            _SelCurveFolder = null;
            // Zero stands for no selected kind.
            _SelCurveFolderKind = 0;
            RaiseOnCurveFolder(this, new ExecutionEventArgs(ExecutionMethod.Reset));
        }
        #endregion ResetCurveFolders ...

        #region Conversions ...
        /// <summary>
        /// Show Conversions form.
        /// </summary>
        /// <returns>returns OK or CANCEL if user made a selection</returns>
        /// <remarks>
        /// <para><see cref="SelConversionUri"/> returns the selection.</para>
        /// <para>Returns null if nothing is selected.</para>
        /// </remarks>
        public DialogResult    ShowConversions(Curve curve, IWin32Window owner = null)
        {
            WaitCursor.Show();
            // Cleared first so a cancelled dialog leaves no stale selection.
            _SelConversionUri = null;
            if (owner == null) owner = Form.ActiveForm;
            using (var frm = new frmConversion(this, curve))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Selected Conversion Uri.
        /// </summary>
        /// <remarks>Returns null if nothing is selected</remarks>
        public CurveUri        SelConversionUri
        {
            get { return _SelConversionUri; }
            protected internal set { _SelConversionUri = value; }
        }
        #endregion Conversions ...

        #region Snapshots ...
        /// <summary>
        /// Show Snapshots form.
        /// </summary>
        /// <param name="uri">uri string</param>
        /// <param name="owner">owner of from</param>
        /// <returns></returns>
        /// <remarks>
        /// Can ignore the method result sice the dialog may only be canceled.
        /// </remarks>
        public DialogResult ShowSnapshots(string uri, IWin32Window owner = null)
        {
            WaitCursor.Show();
            if (owner == null) owner = Form.ActiveForm;
            using (var frm = new frmSnapshots(this, uri))
                return DialogResult = frm.ShowDialog(owner);
        }
        #endregion Snapshots ...

        #region Validations ...
        /// <summary>
        /// Show Validation report as a modal form.
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        /// <remarks>
        /// Can ignore the method result sice the dialog may only be canceled.
        /// </remarks>
        public DialogResult    ShowValidationReport(ValidationResult result, IWin32Window owner = null, bool modeless = false)
        {
            WaitCursor.Show();
            // None is set first so DialogResult does not keep an earlier value while the report is
            // open.
            DialogResult = System.Windows.Forms.DialogResult.None;
            // A modeless report gets no owner, so it is not tied to the active form and can stay
            // open after that form closes.
            if (owner == null) owner = (modeless) ? null : Form.ActiveForm;
            if (modeless)
            {
                // The modeless form is not disposed here; it outlives this call and is released
                // when the user closes it.
                var frm = new frmValidationRpt(this, result);
                frm.SetShowOptions(FormShowOption.TopMost | FormShowOption.Modeless);
                frm.Show();
            }
            else
            {
                using (var frm = new frmValidationRpt(this, result))
                {
                    frm.SetShowOptions(FormShowOption.OwnerCenter | FormShowOption.None);
                    frm.ShowDialog(owner);
                }
            }
            // The result is always OK, whichever way the report was closed.
            return DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Show Analyze Curve sub-dialog.
        /// </summary>
        /// <param name="uri">uri string</param>
        /// <returns></returns>
        /// <remarks>
        /// Can ignore the method result sice the dialog may only be canceled.
        /// </remarks>
        public DialogResult    ShowAnalyzeCurve(string uri, IWin32Window owner = null)
        {
            // These dialogs use the owner as given, with no fallback to the active form.
            _SelCurveDefinition = null;
            WaitCursor.Show();
            using (var frm = new frmExecValidations(this, uri))
                return DialogResult = frm.ShowDialog(owner);
        }
        /// <summary>
        /// Show Test Validations sub-dialog.
        /// </summary>
        /// <param name="definitions">list of validations</param>
        /// <remarks>
        /// Can ignore the method result sice the dialog may only be canceled.
        /// </remarks>
        public DialogResult    ShowTestValidations(CurveDefinitions definitions, IWin32Window owner = null)
        {
            _SelCurveDefinition = null;
            WaitCursor.Show();
            using (var frm = new frmExecValidations(this, definitions))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Show Validations form for curve uris.
        /// </summary>
        /// <param name="uris">list of curve uri strings</param>
        /// <param name="owner">window owner</param>
        /// <returns>DialogResult</returns>
        /// <remarks>
        /// </remarks>
        public DialogResult    ShowValidations(IEnumerable<string> uris, IWin32Window owner = null)
        {
            _SelCurveDefinition = null;
            WaitCursor.Show();
            using (var frm = new frmValidations(this, new StringCollection(uris)))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Show a Validations form for a list of validations.
        /// </summary>
        /// <param name="definitions">list of validations</param>
        /// <returns>Dialog result</returns>
        /// <remarks>
        /// </remarks>
        public DialogResult    ShowValidations(CurveDefinitions definitions, IWin32Window owner = null)
        {
            _SelCurveDefinition = null;
            WaitCursor.Show();
            using (var frm = new frmValidations(this, definitions))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Show Edit Validtions.
        /// </summary>
        /// <param name="definition">validation to edit</param>
        /// <param name="readOnly">show as read only</param>
        /// <returns>Dialog result</returns>
        public DialogResult    ShowEditValidations(CurveDefinition definition, bool readOnly = false, IWin32Window owner = null)
        {
            _SelCurveDefinition = null;
            WaitCursor.Show();
            using (var frm = new frmValidations(this, definition, readOnly))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Export results to Excel.
        /// </summary>
        /// <param name="result"></param>
        /// <remarks></remarks>
        public void ExportToExcel(ValidationResult result)
        {
            // Columns are typed as object so each cell keeps the value's own type, whether string,
            // number or date.
            var table = new DataTable{ TableName = "FailedTenors" };
            table.Columns.AddRange(new DataColumn[]{
                new ("Uri", typeof(object)),
                new ("Tenor", typeof(object)),
                new ("Relative", typeof(object)),
                new ("Absolute", typeof(object)),
                new ("Expiry", typeof(object)),
                new ("Start", typeof(object)),
                new ("End", typeof(object)),
                new ("Value", typeof(object)),
                new ("Change", typeof(object)),
                new ("PriceType", typeof(object)),
                new ("Status", typeof(object)),
                new ("StatusInformation", typeof(object))
            });
            // One row is written per failed tenor; a result with no failed tenors adds no rows,
            // and an empty table is still handed to the export dialog.
            foreach (var item in result.Results)
            {
                // The Uri column is rebuilt from the profile and date of each result rather than
                // taken as is.
                var uri = new CurveUri(item.Uri) 
                { 
                    Curve = item.Profile, 
                    CurveDate = item.OnDate, 
                };
                foreach (var failed in item.FailedTenors)
                {
                    var row = table.NewRow();
                    row["Uri"] = uri.GetUri();
                    row["Tenor"] = failed.Tenor;
                    row["Relative"] = failed.Relative;
                    row["Absolute"] = failed.Absolute;
                    row["Expiry"] = failed.Expiry;
                    row["Start"] = failed.StartAsString;
                    row["End"] = failed.EndAsString;
                    row["Value"] = failed.Value;
                    row["Change"] = failed.Change;
                    row["PriceType"] = failed.PriceType;
                    row["Status"] = failed.Status;
                    row["StatusInformation"] = failed.StatusInformation;
                    table.Rows.Add(row);
                }
            }
            Dialogs.ShowExportToFile(table, true, false);
        }

        /// <summary>
        /// Export statistics to Excel.
        /// </summary>
        /// <param name="result"></param>
        /// <remarks></remarks>
        public void ExportToExcel(ValidationStatistics result)
        {
            // Only the statistics that are present become sheets, in a fixed order; the capacity
            // matches at most eight tables.
            var tables = new List<DataTable>(10);
            if (result.HasHistogram)
            {
                // Each sheet is named after its statistic so the exported workbook has one named
                // sheet per measure.
                var table = result.Histogram.Tenors.ToDataTable();
                table.TableName = "Histogram";
                tables.Add(table);
            }
            if (result.HasCount)
            {
                var table = result.Count.Tenors.ToDataTable();
                table.TableName = "Count";
                tables.Add(table);
            }
            if (result.HasMaximum)
            {
                var table = result.Maximum.Tenors.ToDataTable();
                table.TableName = "Maximum";
                tables.Add(table);
            }
            if (result.HasMean)
            {
                var table = result.Mean.Tenors.ToDataTable();
                table.TableName = "Mean";
                tables.Add(table);
            }
            if (result.HasMedian)
            {
                var table = result.Median.Tenors.ToDataTable();
                table.TableName = "Median";
                tables.Add(table);
            }
            if (result.HasMinimum)
            {
                var table = result.Minimum.Tenors.ToDataTable();
                table.TableName = "Minimum";
                tables.Add(table);
            }
            if (result.HasStddev)
            {
                var table = result.Stddev.Tenors.ToDataTable();
                table.TableName = "Stddev";
                tables.Add(table);
            }
            if (result.HasVariance)
            {
                var table = result.Variance.Tenors.ToDataTable();
                table.TableName = "Variance";
                tables.Add(table);
            }
            // One file per table (the statistics and the variance), until the user cancels.
            foreach (var table in tables)
                if (Dialogs.ShowExportToFile(table) != DialogResult.OK)
                    break;
        }
        #endregion Validations ...

        #region OnValidationConfiguration ... events
        /// <summary>
        /// ShowCurveDefinition configuration event.
        /// </summary>
        /// <remarks></remarks>
        public event ExecutionEventHandler OnValidationConfiguration 
        { 
            add { (e_OnValidationConfiguration ??= new List<ExecutionEventHandler>()).Add(value); } 
            remove { e_OnValidationConfiguration?.Remove(value); }
        }

        /// <summary>
        /// Raise OnValidationConfiguration configuration event.
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        /// <remarks>Not typically relevant to end users</remarks>
        protected internal void RaiseOnValidationConfiguration(object sender, ExecutionEventArgs e)
        {
            e_OnValidationConfiguration?.ForEach((ExecutionEventHandler h) => { if (h != null) h(sender, e); });
        }
        #endregion OnValidationConfiguration ... events

        #region RunShape ...
        /// <summary>
        /// Run a shape on server.
        /// </summary>
        /// <param name="uri">uri to run</param>
        /// <param name="silent">true to not ask for build date</param>
        public void    RunShape(string uri, DateTime @default = default, bool silent = false, IWin32Window owner = null)
        {
            // Pending window messages are processed first so the UI repaints before the possibly
            // blocking date dialog and server call.
            Application.DoEvents();
            // With no date given, today rolled to a business day is used and the prompt is always
            // shown, so silent is ignored without a date.
            if (@default.IsMissing())
            {
                silent = false;
                @default = DateTime.Today.ToBusinessDay(false);
            }
            DateTime date = @default;
            if (!silent)
            {
                // Cancelling the date dialog returns without building.
                if (Dialogs.ShowSelectDate(new DateTimeCriteria(@default), owner) == DialogResult.OK)
                    date = Dialogs.SelStartDate;
                else
                    return;
            }
            using (new WaitCursor())
                GcbAPI.BuildShape(uri, date, string.Empty);
            // Success or failure is shown in a task dialog instead of being returned, so the
            // caller cannot tell the outcome.
            if (GcbAPI.HasException)
                TaskDialog.Show("Build Shape", ResModule.LoadResString(268), GcbAPI.Exception, TaskDialogIcon.ShieldErrorRedBar, TaskDialogButton.OK);
            else
                TaskDialog.Show("Build Shape", ResModule.LoadResString(269), TaskDialogIcon.ShieldSuccessGreenBar, TaskDialogButton.OK);
        }
        #endregion RunShape ...

        #region ShowAddShapeDefinition ...
        /// <summary>
        /// Show frmShape form to add a new curve shape.
        /// </summary>
        public DialogResult ShowAddShapeDefinition(IWin32Window owner = null) { return ShowEditShapeDefinition(null, owner); }
        #endregion ShowAddShapeDefinition ...

        #region ShowEditShapeDefinition ...
        /// <summary>
        /// Show frmShape form to edit curve shape.
        /// </summary>
        public DialogResult    ShowEditShapeDefinition(ShapeDefinition definition, IWin32Window owner = null)
        {
            // A null definition means create, which needs create-shape permission; editing is not
            // checked here.
            if (definition == null && ! PolicyControl.CanCreateShapeDefinitions())
            {
                ErrorDialog.Show(GenericError.CreateDenied);
                return DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
            WaitCursor.Show();
            // Cleared so a cancelled dialog leaves no stale selected shape.
            _SelShapeDefinition = null;
            if (owner == null) owner = Form.ActiveForm;
            using (var frm = new frmShape(this, definition))
                return DialogResult = frm.ShowDialog(owner);
        }
        #endregion ShowEditShapeDefinition ...

        #region SelShapeDefinition ...
        /// <summary>
        /// Gets the selected shape definition.
        /// </summary>
        public ShapeDefinition  SelShapeDefinition
        {
            get { return _SelShapeDefinition; }
            internal set { _SelShapeDefinition = value; }
        }
        #endregion SelShapeDefinition ...

        #region SelShapeDefinitions ...
        /// <summary>
        /// Gets the selected shape definitions.
        /// </summary>
        public ShapeDefinitions   SelShapeDefinitions
        {
            get { return _SelShapeDefinitions; }
            internal set { _SelShapeDefinitions = value; }
        }
        #endregion SelShapeDefinitions ...

        #region ShapeDefinitions ...
        /// <summary>
        /// Get list of all shape definitions.
        /// </summary>
        public ShapeDefinitions    ShapeDefinitions
        {
            get
            {
                // Loaded lazily and cached until the field is cleared.
                if (_ShapeDefinitions != null)
                    return _ShapeDefinitions;
                using (new WaitCursor())
                {
                    _ShapeDefinitions = GcbAPI.GetAllShapeDefinitions();
                    // Permissions are applied before sorting and caching, so every later reader
                    // sees the list already filtered or flagged by policy.
                    PolicyControl.ApplyPermissions(_ShapeDefinitions);
                    _ShapeDefinitions.Sort();
                }
                // The List event is raised only on the first load; later reads return the cached
                // list silently.
                RaiseOnShapeDefinition(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
                return _ShapeDefinitions;
            }
        }
        #endregion ShapeDefinitions ...
	}
}
