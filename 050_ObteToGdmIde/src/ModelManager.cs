/*
 * Turns IDE commands on the folder tree and the browser grid into dialogs, server calls and
 * browser updates for models, their data items, dates, tenors, versions, identities, events, links
 * and property grids. Most commands follow one path: read the selected folder node from
 * Folders.SelNodeInfo, collect the selected rows from the browser, confirm with a one-item or
 * counted warning, check PolicyControl, call ManagedAPI or API, then sync the workspaces and
 * remove, update or add browser rows. The property grid keeps shared state:
 * ShowModelProperties(KeyInfo) loads values or a table, the grid event handlers edit them and set
 * _Changed, and SaveModelProperties sends the changes, while Reset clears all of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Ide
{
	/// <summary>
	/// Command handler bound to one IDE form and its browser; the commands read Folders, Workspace
	/// and Data rather than fields of this class, so each result depends on the tree and workspace
	/// selection at the moment the command runs.
	/// </summary>
	class ModelManager : IdeHandlerExt
	{
		/// <summary>
		/// Browser grid whose selection drives nearly every command; it is set once in the
		/// constructor and never replaced, unlike the parent form.
		/// </summary>
		private readonly IdeBrowserExt _IdeBrowser;

		private IdeForm _Parent;
		/// <summary>
		/// Same object as _Parent, seen through IBrowserCtlExt; the Parent setter keeps the two in
		/// step, so this is null exactly when _Parent is null.
		/// </summary>
		private IBrowserCtlExt _BrowserCtl;
		/// <summary>
		/// Events, links and identities of the current view; the identity, event and link commands
		/// pass these lists to the add, edit and delete calls alongside the selected ids, and Reset
		/// drops them.
		/// </summary>
		private Events _SelEvents;
		private ModelLinks _SelLinks;
		private Identities _SelIdentities;
		/// <summary>
		/// At most one of this field and _SelPropertyTable is set after
		/// ShowModelProperties(KeyInfo), depending on the node type; the grid handlers test which
		/// one is non-null to tell the plain properties grid from the table grid.
		/// </summary>
		private ModelPropertyValues _SelProperties;
		private ModelPropertyTable _SelPropertyTable;
		/// <summary>
		/// Stored rows (Id above zero) that the user deleted from the table grid; they wait here
		/// with DropRow set until the next save appends them to the changed table, and are cleared
		/// once that save succeeds or a new table is assigned.
		/// </summary>
		private ModelPropertyRows _DeletedTableRows;
		/// <summary>
		/// Set by any grid edit, row add or row delete; cleared by Reset or through the Changed
		/// setter.
		/// </summary>
		private bool _Changed;

		/// <summary>
		/// Shows the properties of the browser's current identity; with no identity selected the
		/// command does nothing.
		/// </summary>
		public void ShowIdentityProperties()
		{
			var identity = _IdeBrowser.SelIdentity;
			if (identity != null) {
				Data.ShowIdentityProperties(identity);
			}
		}

		/// <summary>
		/// Deletes the selected identities of the current group or model-side node after a
		/// confirmation. Group nodes delete with OriginKind.Group and need group update rights on
		/// that group; the date, tenor, model and profile nodes use the node's own origin and need
		/// update rights on the workspace's selected model. Browser rows are removed only when
		/// ManagedAPI reports success.
		/// </summary>
		public void DeleteIdentity()
		{
			var arrIds = _IdeBrowser.GetSelIdentityIds(TriState.Default).ToArray();
			var key = Folders.SelNodeInfo;
			// An Id below 1 means the node is not a stored group or model, so the command stops
			// before asking anything; an empty selection stops too.
			if (key.Id < 1 || arrIds.Length == 0) { return; }
			// One identity gets the plain warning, several get the counted one formatted with
			// their number, so three selected rows pass 3. Answering No ends the command with
			// nothing changed; the other delete commands repeat this pattern.
			if (arrIds.Length == 1) {
				if (TaskDialog.Show(ResModule.LoadResString(215), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) {
					return;
				}
			} else {
				if (TaskDialog.Show(ResModule.LoadResString(216, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) {
					return;
				}
			}
			switch (key.RefType) {
				case KeyRefType.LocalGroups:
				case KeyRefType.GlobalGroups:
				case KeyRefType.SharedGroups:
					// A group id that no longer resolves ends the command silently, after the user
					// has already confirmed.
					var group = Data.GetGroup(key.Id);
					if (group == null) { break; }
					// allow manual delete groups
					// allow script delete static groups
					// and need update privilege on group otherwise
					if (PolicyControl.CanUpdateGroups() && PolicyControl.CanUpdate(group.Uri))
					{
						// delete identities
						if (!ManagedAPI.DeleteIdentities(arrIds, _SelIdentities, OriginKind.Group)) { break; }
						// remove identities from browser
						_IdeBrowser.RemoveSelected();
					}
					else
					{
						// unauthorized
						ErrorDialog.Show(GenericError.AccessDenied);
					}
					break;
				case KeyRefType.CurveDates:
				case KeyRefType.MatrixDates:
				case KeyRefType.MatrixTenors:
				case KeyRefType.Models:
				case KeyRefType.OptionDates:
				case KeyRefType.Profiles:
				case KeyRefType.Tenors:
					// Permission is checked against the workspace's selected model rather than
					// against the node id passed in key.Id.
					var model = Workspace.Models.SelModel;
					if (model != null)
					{
						// need update privilege on model
						if (PolicyControl.CanUpdateModels() && PolicyControl.CanUpdate(model.Uri))
						{
							// delete identities
							if (ManagedAPI.DeleteIdentities(arrIds, _SelIdentities, key.Origin))
							{
								// remove identities from browser
								_IdeBrowser.RemoveSelected();
							}
						}
						else
						{
							// unauthorized
							ErrorDialog.Show(GenericError.AccessDenied);
						}
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Opens the edit dialog for the current identity under a group or model-side node; on OK
		/// the dialog leaves the edited identity in Data.SelIdentity, which then replaces the
		/// browser row.
		/// </summary>
		public void UpdateIdentity()
		{
			var key = Folders.SelNodeInfo;
			var selIdentity = _IdeBrowser.SelIdentity;
			// Needs both a stored node (Id of 1 or more) and a current identity row.
			if (key.Id < 1 || selIdentity == null) { return; }
			switch (key.RefType){
				case KeyRefType.LocalGroups:
				case KeyRefType.GlobalGroups:
				case KeyRefType.SharedGroups:
					// ShowEditIdentity includes write-permission check
					var group = Data.GetGroup(key.Id);
					// Group nodes pass OriginKind.Group while the model-side nodes below pass
					// key.Origin, so one dialog serves both owners.
					if (group == null || Data.ShowEditIdentity(group.Uri, key.Id, _SelIdentities, selIdentity, OriginKind.Group) != DialogResult.OK) {
						return;
					}
					break;
				case KeyRefType.CurveDates:
				case KeyRefType.MatrixDates:
				case KeyRefType.MatrixTenors:
				case KeyRefType.Models:
				case KeyRefType.OptionDates:
				case KeyRefType.Profiles:
				case KeyRefType.Tenors:
					// ShowEditIdentity includes write-permission check
					var model = Workspace.Models.SelModel;
					if (model == null || Data.ShowEditIdentity(model.Uri, key.Id, _SelIdentities, selIdentity, key.Origin) != DialogResult.OK) {
						return;
					}
					break;
				default:
					// unsupported node
					break;
			}
			// update identity
			_IdeBrowser.UpdateIdentity(Data.SelIdentity);
		}

		/// <summary>
		/// Adds an identity to the current group or model-side node through the add dialog, then
		/// inserts the result from Data.SelIdentity into the browser; cancelling or a missing group
		/// or model ends without touching the browser.
		/// </summary>
		public void CreateIdentity()
		{
			var key = Folders.SelNodeInfo;
			if (key.Id < 1) { return; }
			switch (key.RefType)
			{
				case KeyRefType.LocalGroups:
				case KeyRefType.GlobalGroups:
				case KeyRefType.SharedGroups:
					// ShowAddIdentity includes write-permission check
					var group = Data.GetGroup(key.Id);
					if (group == null || Data.ShowAddIdentity(group.Uri, key.Id, _SelIdentities, OriginKind.Group) != DialogResult.OK) {
						return;
					}
					break;
				case KeyRefType.CurveDates:
				case KeyRefType.MatrixDates:
				case KeyRefType.MatrixTenors:
				case KeyRefType.Models:
				case KeyRefType.OptionDates:
				case KeyRefType.Profiles:
				case KeyRefType.Tenors:
					// ShowAddIdentity includes write-permission check
					var model = Workspace.Models.SelModel;
					if (model == null || Data.ShowAddIdentity(model.Uri, key.Id, _SelIdentities, key.Origin) != DialogResult.OK) {
						return;
					}
					break;
				default:
					// unsupported node
					break;
			}
			// add identity manually
			_IdeBrowser.AddIdentity(Data.SelIdentity, true);
		}

		public void ShowEventProperties()
		{
			var sel = _IdeBrowser.SelEvent;
			if (sel != null){
				Data.ShowEventProperties(sel);
			}
		}

		/// <summary>
		/// Mirrors DeleteIdentity for events, with the same confirmation, permission and removal
		/// steps; the accepted model-side node types differ, since Variables is accepted here while
		/// Tenors and MatrixTenors are not.
		/// </summary>
		public void DeleteEvent()
		{
			var arrIds = _IdeBrowser.GetSelEventIds(TriState.Default).ToArray();
			var key = Folders.SelNodeInfo;
			if (key.Id < 1 || arrIds.Length == 0) { return; }
			if (arrIds.Length == 1)
			{
				if (TaskDialog.Show(ResModule.LoadResString(213), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
				{
					return;
				}
			} else {
				if (TaskDialog.Show(ResModule.LoadResString(214, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
				{
					return;
				}
			}
			switch (key.RefType)
			{
				case KeyRefType.LocalGroups:
				case KeyRefType.GlobalGroups:
				case KeyRefType.SharedGroups:
					var group = Data.GetGroup(key.Id);
					if (group == null) { break; }
					// allow manual delete groups
					// allow script delete static groups
					// and need update privilege on group otherwise
					if (PolicyControl.CanUpdateGroups() && PolicyControl.CanUpdate(group.Uri))
					{
						// delete events
						if (!ManagedAPI.DeleteEvents(arrIds, _SelEvents, OriginKind.Group)) { break; }
						// remove events from browser
						_IdeBrowser.RemoveSelected();
					}
					else
					{
						// unauthorized
						ErrorDialog.Show(GenericError.AccessDenied);
					}
					break;
				case KeyRefType.CurveDates:
				case KeyRefType.MatrixDates:
				case KeyRefType.Models:
				case KeyRefType.OptionDates:
				case KeyRefType.Profiles:
				case KeyRefType.Variables:
					var model = Workspace.Models.SelModel;
					if (model != null)
					{
						// need update privilege on model
						if (PolicyControl.CanUpdateModels() && PolicyControl.CanUpdate(model.Uri))
						{
							// delete events
							if (ManagedAPI.DeleteEvents(arrIds, _SelEvents, key.Origin))
							{
								// remove events from browser
								_IdeBrowser.RemoveSelected();
							}
						}
						else
						{
							// unauthorized
							ErrorDialog.Show(GenericError.AccessDenied);
						}
					}
					break;
				default:
					// unsupported node
					break;
			}
		}

		/// <summary>
		/// Edits the current event under a group or model-side node and, after OK, replaces the
		/// browser row with Data.SelEvent; it accepts the same node types as DeleteEvent.
		/// </summary>
		public void UpdateEvent()
		{
			var key = Folders.SelNodeInfo;
			var selEvent = _IdeBrowser.SelEvent;
			if (key.Id < 1 || selEvent == null) { return; }
			switch (key.RefType)
			{
				case KeyRefType.LocalGroups:
				case KeyRefType.GlobalGroups:
				case KeyRefType.SharedGroups:
					// ShowEditEvent includes write-permission check
					var group = Data.GetGroup(key.Id);
					if (group == null || Data.ShowEditEvent(group.Uri, key.Id, _SelEvents, selEvent, OriginKind.Group) != DialogResult.OK) {
						return;
					}
					break;
				case KeyRefType.CurveDates:
				case KeyRefType.MatrixDates:
				case KeyRefType.Models:
				case KeyRefType.OptionDates:
				case KeyRefType.Profiles:
				case KeyRefType.Variables:
					// ShowEditEvent includes write-permission check
					var model = Workspace.Models.SelModel;
					if (model == null || Data.ShowEditEvent(model.Uri, key.Id, _SelEvents, selEvent, key.Origin) != DialogResult.OK) {
						return;
					}
					break;
				default:
					// unsupported node
					break;
			}
			// update event
			_IdeBrowser.UpdateEvent(Data.SelEvent);
		}

		/// <summary>
		/// Adds an event through the add dialog and inserts Data.SelEvent into the browser only
		/// when the dialog left one there.
		/// </summary>
		public void CreateEvent()
		{
			var key = Folders.SelNodeInfo;
			if (key.Id < 1) { return; }
			switch (key.RefType)
			{
				case KeyRefType.LocalGroups:
				case KeyRefType.GlobalGroups:
				case KeyRefType.SharedGroups:
					// ShowAddEvent includes write-permission check
					var group = Data.GetGroup(key.Id);
					if (group == null || Data.ShowAddEvent(group.Uri, key.Id, _SelEvents, OriginKind.Group) != DialogResult.OK) {
						return;
					}
					break;
				case KeyRefType.CurveDates:
				case KeyRefType.MatrixDates:
				case KeyRefType.Models:
				case KeyRefType.OptionDates:
				case KeyRefType.Profiles:
				case KeyRefType.Variables:
					// ShowAddEvent includes write-permission check
					var model = Workspace.Models.SelModel;
					if (model == null || Data.ShowAddEvent(model.Uri, key.Id, _SelEvents, key.Origin) != DialogResult.OK) {
						return;
					}
					break;
				default:
					// unsupported node
					break;
			}
			// add event manually
			if (Data.SelEvent != null) {
				_IdeBrowser.AddEvent(Data.SelEvent, true);
			}
		}

		/// <summary>
		/// With exactly one row selected, shows the property dialog for the first matching record
		/// type, tested in the order profile, curve, matrix, option, structure, each looked up in
		/// the workspace by the row id; a row of any other type shows nothing. Any other selection
		/// size, zero included, passes all selected URIs to the multi-item profile dialog.
		/// </summary>
		public void ShowProfileProperties()
		{
			if (_IdeBrowser.SelRowsSize == 1){
				if (_IdeBrowser.IsSelRecord(typeof(Profile))){
					Data.ShowProfileProperties(Workspace.Models.FindProfile(_IdeBrowser.GetSelId()));
					return;
				}
				if (_IdeBrowser.IsSelRecord(typeof(Curve))){
					Data.ShowCurveProperties(Workspace.Models.FindCurve(_IdeBrowser.GetSelId()));
					return;
				}
				if (_IdeBrowser.IsSelRecord(typeof(Matrix))){
					Data.ShowMatrixProperties(Workspace.Models.FindMatrix(_IdeBrowser.GetSelId()));
					return;
				}
				if (_IdeBrowser.IsSelRecord(typeof(Option))){
					Data.ShowOptionProperties(Workspace.Models.FindOption(_IdeBrowser.GetSelId()));
					return;
				}
				if (_IdeBrowser.IsSelRecord(typeof(Structure))){
					Data.ShowStructureProperties(Workspace.Models.FindStructure(_IdeBrowser.GetSelId()));
					return;
				}
			} else {
					Data.ShowProfileProperties(_IdeBrowser.GetSelUris(TriState.Default));
			}
		}

		/// <summary>
		/// Shows the dialog matching the selected row's date type, found in the workspace by the
		/// row id; unlike ShowProfileProperties it makes no check on how many rows are selected.
		/// </summary>
		public void ShowOnDateProperties()
		{
			if (_IdeBrowser.IsSelRecord(typeof(CurveDate))){
				Data.ShowCurveDateProperties(Workspace.Models.FindCurveDate(_IdeBrowser.GetSelId()));
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(MatrixDate))){
				Data.ShowMatrixDateProperties(Workspace.Models.FindMatrixDate(_IdeBrowser.GetSelId()));
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(OptionDate))){
				Data.ShowOptionDateProperties(Workspace.Models.FindOptionDate(_IdeBrowser.GetSelId()));
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(StructureDate))){
				Data.ShowStructureDateProperties(Workspace.Models.FindStructureDate(_IdeBrowser.GetSelId()));
				return;
			}
		}

		/// <summary>
		/// All three tenor kinds go to Data.ShowTenorProperties, each after a lookup by the
		/// selected row id in its own workspace collection.
		/// </summary>
		public void ShowTenorProperties()
		{
			if (_IdeBrowser.IsSelRecord(typeof(Tenor))){
				Data.ShowTenorProperties(Workspace.Models.FindTenor(_IdeBrowser.GetSelId()));
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(MatrixTenor))){
				Data.ShowTenorProperties(Workspace.Models.FindMatrixTenor(_IdeBrowser.GetSelId()));
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(OptionTenor))){
				Data.ShowTenorProperties(Workspace.Models.FindOptionTenor(_IdeBrowser.GetSelId()));
				return;
			}
		}

		/// <summary>
		/// Checks the selected row against eight version record types in order and shows the
		/// properties of the first match, looked up in the workspace by row id.
		/// </summary>
		public void ShowVersionProperties()
		{
			// Fully qualified because the using of System also brings System.Version into scope,
			// which would make the bare name ambiguous.
			if (_IdeBrowser.IsSelRecord(typeof(ObteTo.Gdm.API.Version))){
				Data.ShowVersionProperties(Workspace.Models.FindVersion(_IdeBrowser.GetSelId()));
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(CurveVersion))){
				Data.ShowVersionProperties(Workspace.Models.FindCurveVersion(_IdeBrowser.GetSelId()));
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(TenorVersion))){
				Data.ShowVersionProperties(Workspace.Models.FindTenorVersion(_IdeBrowser.GetSelId()));
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(MatrixVersion))){
				Data.ShowVersionProperties(Workspace.Models.FindMatrixVersion(_IdeBrowser.GetSelId()));
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(MatrixTenorVersion))){
				Data.ShowVersionProperties(Workspace.Models.FindMatrixTenorVersion(_IdeBrowser.GetSelId()));
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(OptionVersion))){
				Data.ShowVersionProperties(Workspace.Models.FindOptionVersion(_IdeBrowser.GetSelId()));
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(OptionTenorVersion))){
				Data.ShowVersionProperties(Workspace.Models.FindOptionTenorVersion(_IdeBrowser.GetSelId()));
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(StructureVersion))){
				Data.ShowVersionProperties(Workspace.Models.FindStructureVersion(_IdeBrowser.GetSelId()));
				return;
			}
		}

        /// <summary>
        /// Deletes versions for the selected model rows on a models or models-view node, asking
        /// once for all of them. One policy check covers the model info URIs derived from every
        /// selected URI; the server call returns the models it changed, each of which is synced
        /// into the workspaces before the rows leave the browser. A null or empty result leaves the
        /// browser as it was.
        /// </summary>
        public void DeleteConsolidatedVersion()
        {
            if (PolicyControl.CanUpdateModels())
            {
                KeyInfo key = Folders.SelNodeInfo;
                switch (key.RefType)
                {
                    case KeyRefType.ModelsView:
                    case KeyRefType.Models:
                        StringCollection uris = new StringCollection(_IdeBrowser.GetSelUris(TriState.Default));
                        // An empty selection ends the command before any dialog.
                        if (uris.Count == 0) { break; }
                        if (uris.Count == 1)
                        {
                            if (TaskDialog.Show(ResModule.LoadResString(227), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
                        }
                        else
                        {
                            if (TaskDialog.Show(ResModule.LoadResString(228, uris.Count), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
                        }
                        // check permission, model type and model status
                        if (PolicyControl.CanUpdate(ModelUri.GetModelInfoUris(uris)))
                        {
                            using (new WaitCursor())
                            {
                                Models delModels = Workspace.Models.DeleteVersions(uris);
                                if (delModels != null && delModels.Count > 0)
                                {
                                    foreach (var model in delModels)
                                    {
                                        // update browser dates
                                        MyApp.IdeManager.SyncWorkspaces(Parent, model);
                                    }
                                    // Rows are removed only after every returned model has been
                                    // synced, all under the wait cursor.
                                    _IdeBrowser.RemoveSelected();
                                }
                            }
                        }
                        else
                        {
                            // not enough privilege
                            ErrorDialog.Show(GenericError.UpdateDenied);
                        }
                        break;
                    default:
                        // unsupported node
                        break;
                }
            }
            else
            {
                // not enough privilege
                ErrorDialog.Show(GenericError.AccessDenied);
            }
        }

		/// <summary>
		/// Deletes the selected profiles, curves, matrices, options and structures of the model on
		/// the current Models node. delCount counts kinds, not rows: two profiles and one curve
		/// give delCount 2, which picks the combined warning with a total of 3, while three curves
		/// alone give delCount 1 and the curve warning with 3. delProps switches each warning to
		/// its other text when any selected item matches, by name and data type, a property defined
		/// by the model's template.
		/// </summary>
		public void DeleteModelData()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				switch (key.RefType)
				{
					case KeyRefType.Models:
						// The model comes from the node id, and its template's distinct properties
						// are gathered once so every selected item can be matched against them
						// below.
						var delModel = Workspace.Models.Find(key.Id); var delModelProperties = new TemplateProperties(Types.Templates.GetDistinctProperties(delModel.TemplateId));
						Int32Collection delProfiles = new Int32Collection(_IdeBrowser.GetSelProfileIds(TriState.Default));
						Int32Collection delCurves = new Int32Collection(_IdeBrowser.GetSelCurveIds(TriState.Default));
						Int32Collection delMatrices = new Int32Collection(_IdeBrowser.GetSelMatrixIds(TriState.Default));
						Int32Collection delOptions = new Int32Collection(_IdeBrowser.GetSelOptionIds(TriState.Default));
						Int32Collection delStructures = new Int32Collection(_IdeBrowser.GetSelStructureIds(TriState.Default));
						int delCount = 0;
						if (delProfiles.Count > 0) { delCount += 1; }
						if (delCurves.Count > 0) { delCount += 1; }
						if (delMatrices.Count > 0) { delCount += 1; }
						if (delOptions.Count > 0) { delCount += 1; }
						if (delStructures.Count > 0) { delCount += 1; }
						// Each later kind is scanned only while no match has been found, so the
						// scan stops at the first item that matches a template property.
						var delProps = _IdeBrowser.GetSelProfiles(TriState.Default).Any(pf => delModelProperties.IsDefined(pf.Name, pf.DataTypeId, false));
						if (!delProps && _IdeBrowser.GetSelCurves(TriState.Default).Any(cv => delModelProperties.IsDefined(cv.Name, cv.DataTypeId, false))) { delProps = true; }
						if (!delProps && _IdeBrowser.GetSelMatrices(TriState.Default).Any(mx => delModelProperties.IsDefined(mx.Name, mx.DataTypeId, false))) { delProps = true; }
						if (!delProps && _IdeBrowser.GetSelOptions(TriState.Default).Any(op => delModelProperties.IsDefined(op.Name, op.DataTypeId, false))) { delProps = true; }
						if (!delProps && _IdeBrowser.GetSelStructures(TriState.Default).Any(op => delModelProperties.IsDefined(op.Name, op.DataTypeId, false))) { delProps = true; }
						// Several kinds at once share a single warning; with only one kind the
						// matching one-or-many branch below is used instead.
						if (delCount > 1)
						{
							if (TaskDialog.Show(delProps ? ResModule.LoadResString(469) : ResModule.LoadResString(409, delProfiles.Count + delCurves.Count + delMatrices.Count + delOptions.Count + delStructures.Count), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
						}
						else if (delProfiles.Count > 0)
						{
							if (delProfiles.Count == 1)
							{
								if (TaskDialog.Show(ResModule.LoadResString(delProps ? 470 : 225), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
							}
							else
							{
								if (TaskDialog.Show(delProps ? ResModule.LoadResString(471) : ResModule.LoadResString(226, delProfiles.Count), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
							}
						}
						else if (delCurves.Count > 0)
						{
							if (delCurves.Count == 1)
							{
								if (TaskDialog.Show(ResModule.LoadResString(delProps ? 472 : 407), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
							}
							else
							{
								if (TaskDialog.Show(delProps ? ResModule.LoadResString(473) : ResModule.LoadResString(408, delCurves.Count), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
							}
						}
						else if (delMatrices.Count > 0)
						{
							if (delMatrices.Count == 1)
							{
								if (TaskDialog.Show(ResModule.LoadResString(delProps ? 474 : 439), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
							}
							else
							{
								if (TaskDialog.Show(delProps ? ResModule.LoadResString(475) : ResModule.LoadResString(440, delMatrices.Count), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
							}
						}
						else if (delOptions.Count > 0)
						{
							if (delOptions.Count == 1)
							{
								if (TaskDialog.Show(ResModule.LoadResString(delProps ? 476 : 467), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
							}
							else
							{
								if (TaskDialog.Show(delProps ? ResModule.LoadResString(477) : ResModule.LoadResString(468, delOptions.Count), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
							}
						}
						else if (delStructures.Count > 0)
						{
                            if (delStructures.Count == 1)
                            {
								if (TaskDialog.Show(ResModule.LoadResString(delProps ? 511 : 510), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
							}
							else
							{
								if (TaskDialog.Show(delProps ? ResModule.LoadResString(512) : ResModule.LoadResString(513, delStructures.Count), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
							}
						}
						// Reached also when nothing was selected, since no branch above then shows
						// a dialog; a No answer has already broken out of the switch and never
						// gets here.
						if (delCount < 1) { break; } // nothing to delete
						// check permissions, model status and model type
						if (PolicyControl.CanUpdate(delModel.Uri))
						{
							using (new WaitCursor())
							{
								// Each kind is deleted by its own call and counted only if that
								// call succeeds, so deleted ends between 0 and delCount; for
								// example profiles succeeding and curves failing give 1 of 2.
								int deleted = 0;
								if (delProfiles.Count > 0 && ManagedAPI.DeleteProfiles(delModel, delProfiles))
								{
									deleted += 1;
								}
								if (delCurves.Count > 0 && ManagedAPI.DeleteCurves(delModel, delCurves))
								{
									deleted += 1;
								}
								if (delMatrices.Count > 0 && ManagedAPI.DeleteMatrices(delModel, delMatrices))
								{
									deleted += 1;
								}
								if (delOptions.Count > 0 && ManagedAPI.DeleteOptions(delModel, delOptions))
								{
									deleted += 1;
								}
                                if (delStructures.Count > 0 && ManagedAPI.DeleteStructures(delModel, delStructures))
                                {
                                    deleted += 1;
                                }
                                // When no call succeeded, nothing is refreshed or synced.
                                if (deleted <= 0) { break; }
								// Full success removes the selected rows directly; partial success
								// re-raises the folder selection so the browser reloads and shows
								// what is left.
								if (deleted == delCount)
								{
									_IdeBrowser.RemoveSelected();
								}
								else
								{
									Folders.RaiseOnAfterSelect();
								}
								MyApp.IdeManager.SyncWorkspaces(Parent, delModel);
							}
						}
						else
						{
							// unauthorized
							ErrorDialog.Show(GenericError.AccessDenied);
						}
						break;
					default:
						// unsupported node
						break;
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Edits the single selected data item of the model on a Models node, choosing the edit
		/// dialog by record type. Each branch needs the row object and the model found by node id,
		/// syncs the workspaces after OK and then replaces the browser row with the edited item
		/// left in Data; every break leaves the whole switch, so at most one branch runs.
		/// </summary>
		public void UpdateModelData()
		{
			var key = Folders.SelNodeInfo;
			switch (key.RefType)
			{
				case KeyRefType.Models:
					if (_IdeBrowser.IsSelRecord(typeof(Profile))){
						var profile = _IdeBrowser.SelProfile;
						if (profile == null) { break; }
						var model = Workspace.Models.Find(key.Id);
						if (model == null) { break; }
						// ShowEditProfile includes write-permission check
						if (Data.ShowEditProfile(model, profile) != DialogResult.OK) { break; }
						MyApp.IdeManager.SyncWorkspaces(Parent, model); // update browser dates
						_IdeBrowser.UpdateProfile(Data.SelProfile);
						break;
					}
					if (_IdeBrowser.IsSelRecord(typeof(Curve))){
						var curve = _IdeBrowser.SelCurve;
						if (curve == null) { break; }
						var model = Workspace.Models.Find(key.Id);
						if (model == null) { break; }
						// ShowEditCurve includes write-permission check
						if (Data.ShowEditCurve(model, curve) != DialogResult.OK) { break; }
						MyApp.IdeManager.SyncWorkspaces(Parent, model); // update browser dates
						_IdeBrowser.UpdateCurve(Data.SelCurve);
						break;
					}
					if (_IdeBrowser.IsSelRecord(typeof(Matrix))){
						var matrix = _IdeBrowser.SelMatrix;
						if (matrix == null) { break; }
						var model = Workspace.Models.Find(key.Id);
						if (model == null) { break; }
						// ShowEditMatrix includes write-permission check
						if (Data.ShowEditMatrix(model, matrix) != DialogResult.OK) { break; }
						MyApp.IdeManager.SyncWorkspaces(Parent, model); // update browser dates
						_IdeBrowser.UpdateMatrix(Data.SelMatrix);
						break;
					}
					if (_IdeBrowser.IsSelRecord(typeof(Option))){
						var option = _IdeBrowser.SelOption;
						if (option == null) { break; }
						var model = Workspace.Models.Find(key.Id);
						if (model == null) { break; }
						// ShowEditOption includes write-permission check
						if (Data.ShowEditOption(model, option) != DialogResult.OK) { break; }
						MyApp.IdeManager.SyncWorkspaces(Parent, model); // update browser dates
						_IdeBrowser.UpdateOption(Data.SelOption);
						break;
					}
					if (_IdeBrowser.IsSelRecord(typeof(Structure))){
						var structure = _IdeBrowser.SelStructure;
						if (structure == null) { break; }
						var model = Workspace.Models.Find(key.Id);
						if (model == null) { break; }
						// ShowEditStructure includes write-permission check
						if (Data.ShowEditStructure(model, structure) != DialogResult.OK) { break; }
						MyApp.IdeManager.SyncWorkspaces(Parent, model); // update browser dates
						_IdeBrowser.UpdateStructure(Data.SelStructure);
						break;
					}
					break;
				default:
					// unsupported node
					break;
			}
		}

		/// <summary>
		/// Copies or moves the selected data item to a target chosen in the folder manager's
		/// dialog, which returns the new item through the ref argument. A move removes the row from
		/// this browser; a copy adds a row only in DataView and only when the dialog returned an
		/// item. Only the first matching record type is handled.
		/// </summary>
		public void CopyOrMoveModelData(bool bMove)
		{
			if (_IdeBrowser.IsSelRecord(typeof(Profile))){
				Profile profile = null;
				if (IdeFolders.CopyOrMoveProfile(_IdeBrowser.SelProfile, bMove, ref profile) != DialogResult.OK) { return; }
				if (bMove)
				{
					// remove from current browser
					_IdeBrowser.RemoveSelected();
				}
				else if (profile != null && ViewMode == IdeViewMode.DataView)
				{
					// add copy to browser
					_IdeBrowser.AddProfile(profile);
				}
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(Curve))){
				Curve curve = null;
				if (IdeFolders.CopyOrMoveCurve(_IdeBrowser.SelCurve, bMove, ref curve) != System.Windows.Forms.DialogResult.OK) { return; }
				if (bMove)
				{
					// remove from current browser
					_IdeBrowser.RemoveSelected();
				}
				else if (curve != null && ViewMode == IdeViewMode.DataView)
				{
					// add copy to browser
					_IdeBrowser.AddCurve(curve);
				}
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(Matrix))){
				Matrix matrix = null;
				if (IdeFolders.CopyOrMoveMatrix(_IdeBrowser.SelMatrix, bMove, ref matrix) != System.Windows.Forms.DialogResult.OK) { return; }
				if (bMove)
				{
					// remove from current browser
					_IdeBrowser.RemoveSelected();
				}
				else if (matrix != null && ViewMode == IdeViewMode.DataView)
				{
					// add copy to browser
					_IdeBrowser.AddMatrix(matrix);
				}
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(Option))){
				Option option = null;
				if (IdeFolders.CopyOrMoveOption(_IdeBrowser.SelOption, bMove, ref option) != System.Windows.Forms.DialogResult.OK) { return; }
				if (bMove)
				{
					// remove from current browser
					_IdeBrowser.RemoveSelected();
				}
				else if (option != null && ViewMode == IdeViewMode.DataView)
				{
					// add copy to browser
					_IdeBrowser.AddOption(option);
				}
				return;
			}
			if (_IdeBrowser.IsSelRecord(typeof(Structure))){
				Structure structure = null;
				if (IdeFolders.CopyOrMoveStructure(_IdeBrowser.SelStructure, bMove, ref structure) != System.Windows.Forms.DialogResult.OK) { return; }
				if (bMove)
				{
					// remove from current browser
					_IdeBrowser.RemoveSelected();
				}
				else if (structure != null && ViewMode == IdeViewMode.DataView)
				{
					// add copy to browser
					_IdeBrowser.AddStructure(structure);
				}
				return;
			}
		}

		/// <summary>
		/// Drops every cached list and grid, the pending deleted rows and the change flag; the
		/// form, the browser control and _IdeBrowser stay as they are.
		/// </summary>
		public void Reset()
		{
			_Changed = false;
			_SelEvents = null;
			_SelLinks = null;
			_SelIdentities = null;
			_SelProperties = null;
			_SelPropertyTable = null;
			_DeletedTableRows = null;
		}

		public bool HasSelPropertyTable{
			get {
				return _SelPropertyTable != null;
			}
		}

		public ModelPropertyTable SelPropertyTable{
			get { return _SelPropertyTable; }
			// Assigning a table also forgets queued deleted rows, so deletions made in a previous
			// table are never sent along with the new one on save.
			protected internal set {
				_SelPropertyTable = value;
				_DeletedTableRows = null;
			}
		}

		public bool HasSelProperties{
			get {
				return _SelProperties != null;
			}
		}

		public ModelPropertyValues SelProperties{
			get { return _SelProperties; }
			protected internal set { _SelProperties = value; }
		}

		public bool HasSelIdentities{
			get {
				return _SelIdentities != null;
			}
		}

		public Identities SelIdentities{
			get { return _SelIdentities; }
			protected internal set { _SelIdentities = value; }
		}

		public bool HasSelLinks{
			get {
				return _SelLinks != null;
			}
		}

		public ModelLinks SelLinks{
			get { return _SelLinks; }
			protected internal set { _SelLinks = value; }
		}

		public bool HasSelEvents{
			get {
				return _SelEvents != null;
			}
		}

		public Events SelEvents{
			get { return _SelEvents; }
			protected internal set { _SelEvents = value; }
		}

		/// <summary>
		/// Reads the column straight from the browser control, so it relies on Parent having been
		/// set to a form.
		/// </summary>
		public bool HasSelColumn{
			get {
				return _BrowserCtl.SelColumn != null;
			}
		}

		public XtremeReportControl.ReportColumn SelColumn{
			get { return _BrowserCtl.SelColumn; }
		}

		public bool Changed{
			get { return _Changed; }
			protected internal set { _Changed = value; }
		}

		public IdeViewMode HandledViews{
			// Reports IdeViewMode.Unknown while no form is attached.
			get { return _BrowserCtl == null ? IdeViewMode.Unknown : _BrowserCtl.HandledViews; }
		}

		public IdeViewMode ViewMode{
			get { return _BrowserCtl == null ? IdeViewMode.Unknown : _BrowserCtl.ViewMode; }
			// Setting the mode while no form is attached is ignored rather than stored.
			set { if (_BrowserCtl != null) { _BrowserCtl.ViewMode = value; } }
		}

		/// <summary>
		/// Folder manager of the attached form; the copy, move, clone and create commands go
		/// through it, so they also rely on Parent being set.
		/// </summary>
		public FolderManager IdeFolders{
			get { return _BrowserCtl.IdeFolders; }
		}

		public bool HasParent{
			get {
				return _Parent != null;
			}
		}

		public IdeForm Parent{
			get { return _Parent; }
			// The explicit cast throws InvalidCastException if the form does not implement
			// IBrowserCtlExt; clearing Parent clears the control as well.
			set {
				_Parent = value;
				if (_Parent != null)
				{
					_BrowserCtl = (IBrowserCtlExt)_Parent;
				}
				else
				{
					_BrowserCtl = null;
				}
			}
		}
		/// <summary>
		/// Assigns through the Parent setter so _BrowserCtl is derived at once; the browser is
		/// stored as given.
		/// </summary>
		public ModelManager(IdeForm parent, IdeBrowserExt browser) : base(IdeComMsg.None)
		{
			Parent = parent;
			_IdeBrowser = browser; // must be non-NULL
		}

		/// <summary>
		/// Deletes the selected versions of the tenor on a Tenors node, where key.Id is the tenor
		/// id. Both the tenor and its curve must be found in the workspace before anything is
		/// deleted, and rights are checked on the model URI derived from the tenor URI. After a
		/// successful delete the workspaces are synced for the selected model and the rows leave
		/// the browser.
		/// </summary>
		public void DeleteTenorVersion()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				switch (key.RefType)
				{
					case KeyRefType.Tenors:
						Int32[] arrIds = _IdeBrowser.GetSelTenorVersionIds(TriState.Default).ToArray();
						if (arrIds.Length == 0) { break; }
						if (arrIds.Length == 1)
						{
							if (TaskDialog.Show(ResModule.LoadResString(227), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
						}
						else
						{
							if (TaskDialog.Show(ResModule.LoadResString(228, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
						}
						var tenor = Workspace.Models.FindTenor(key.Id);
						if (tenor == null) { break; }
						var curve = Workspace.Models.FindCurve(tenor.CurveId);
						if (curve == null) { break; }
						// check permission and model type
						if (PolicyControl.CanUpdate(ModelUri.GetModelUri(tenor.Uri)))
						{
							if (!ManagedAPI.DeleteTenorVersions(tenor, arrIds)) { break; }
							// update browser dates
							MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
							// delete from browser
							_IdeBrowser.RemoveSelected();
						}
						else
						{
							// unauthorized
							ErrorDialog.Show(GenericError.AccessDenied);
						}
						break;
					default:
						// unsupported node
						break;
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Deletes the selected tenors of the curve on a TenorGroups node, where key.Id is the
		/// curve id; the flow matches DeleteTenorVersion with its own tenor warnings.
		/// </summary>
		public void DeleteTenor()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				switch (key.RefType)
				{
					case KeyRefType.TenorGroups:
						Int32[] arrIds = _IdeBrowser.GetSelTenorIds(TriState.Default).ToArray();
						if (arrIds.Length == 0) { break; }
						if (arrIds.Length == 1)
						{
							if (TaskDialog.Show(ResModule.LoadResString(501), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
							{
								break;
							}
						}
						else
						{
							if (TaskDialog.Show(ResModule.LoadResString(502, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
							{
								break;
							}
						}
						var curve = Workspace.Models.FindCurve(key.Id);
						if (curve == null) { break; }
						// check permission and model type
						if (PolicyControl.CanUpdate(ModelUri.GetModelUri(curve.Uri)))
						{
							if (!ManagedAPI.DeleteTenors(curve, arrIds)) { break; }
							// update browser dates
							MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
							// delete from browser
							_IdeBrowser.RemoveSelected();
						}
						else
						{
							// unauthorized
							ErrorDialog.Show(GenericError.AccessDenied);
						}
						break;
					default:
						// unsupported node
						break;
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Edits the selected tenor of the curve named by the node id; after OK the workspaces are
		/// synced for the selected model and the browser row is replaced with Data.SelTenor.
		/// </summary>
		public void UpdateTenor()
		{
			var key = Folders.SelNodeInfo;
			switch (key.RefType)
			{
				case KeyRefType.TenorGroups:
					var tenor = _IdeBrowser.SelTenor;
					if (tenor == null) { break; }
					var curve = Workspace.Models.FindCurve(key.Id);
					if (curve == null) { break; }
					// ShowEditTenor includes write-permission check
					if (Data.ShowEditTenor(curve, tenor) != DialogResult.OK) { break; }
					// update browser dates
					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
					// update on browser
					_IdeBrowser.UpdateTenor(Data.SelTenor);
					break;
				default:
					// unsupported node
					break;
			}
		}

		/// <summary>
		/// Toggles the Approved flag of the selected curve version. An approved version needs the
		/// right to delete the Unchecked data status and is set back to None; any other version
		/// needs the right to update that status and is set to Approved. Both paths ask for a
		/// reason, attach it to the selected URI as the ModifiedReason parameter, and after a
		/// successful server call reload the versions of the selected curve date and re-raise the
		/// folder selection.
		/// </summary>
		public void ApproveCurveVersion()
		{
			var key = Folders.SelNodeInfo;
			if (key.RefType != KeyRefType.CurveVersions) { return; }
			// The date whose versions are reloaded is the workspace's selected curve date, not one
			// looked up from the row.
			var dataDate = Workspace.Models.SelCurveDate;
			// HasFlag tests only the Approved bit, so a status that combines Approved with other
			// flags still counts as approved and is replaced by None as a whole.
			if (_IdeBrowser.GetSelItem<CurveVersion>().Status.HasFlag(VersionStatus.Approved)){
				if (PolicyControl.CanDeleteDataStatus(DataStatus.Unchecked)){
					// The message is formatted with the date URI, and the dialog offers Save and
					// Cancel, with Save relabelled below for the action.
					var info = new ReasonDialogInfo(ResModule.LoadResString(465, dataDate.Uri), TaskDialogButton.Save | TaskDialogButton.Cancel);
					info.WindowTitle = "Change Status";
					info.InstructionText = "Confirm Change Status";
					info.ButtonLabels.Add(TaskDialogButton.Save, "&Unapprove");
					// Only the relabelled Save button carries on; any other button ends the
					// command with nothing sent.
					var dialog = Types.ShowSaveDialog(info, ReasonCategory.Data, MyApp.IdeMain);
					if (dialog.Button != TaskDialogButton.Save) { return; }
					using 	(var wc = new WaitCursor())
					{
						// A failed status change returns before the cached versions are touched,
						// so the browser keeps showing the previous state.
						if (!API.SetCurveVersionStatus(_IdeBrowser.GetSelUri().SetParameter("ModifiedReason", dialog.Reason), VersionStatus.None)) { return; }
						// status changed 
						dataDate.Versions = API.GetCurveVersions(dataDate.Uri);
						// update browser - 'Locked' display in browser title-bar
						dataDate.EnforceRelations();
						Folders.RaiseOnAfterSelect();
					}
				}
				else{
					ErrorDialog.Show(GenericError.AccessApproveDenied);
					return;
				}
			}
			else{
				if (PolicyControl.CanUpdateDataStatus(DataStatus.Unchecked)){
					var info = new ReasonDialogInfo(ResModule.LoadResString(465, dataDate.Uri), TaskDialogButton.Save | TaskDialogButton.Cancel);
					info.WindowTitle = "Change Status";
					info.InstructionText = "Confirm Change Status";
					info.ButtonLabels.Add(TaskDialogButton.Save, "&Approve");
					var dialog = Types.ShowSaveDialog(info, ReasonCategory.Data, MyApp.IdeMain);
					if (dialog.Button != TaskDialogButton.Save) { return; }
					using 	(var wc = new WaitCursor())
					{
						if (!API.SetCurveVersionStatus(_IdeBrowser.GetSelUri().SetParameter("ModifiedReason", dialog.Reason), VersionStatus.Approved)) { return; }
						// status changed
						dataDate.Versions = API.GetCurveVersions(dataDate.Uri);
						// update browser - 'Locked' display in browser title-bar
						dataDate.EnforceRelations();
						Folders.RaiseOnAfterSelect();
					}
				}
				else{
					ErrorDialog.Show(GenericError.AccessApproveDenied);
					return;
				}
			}
		}

		/// <summary>
		/// Deletes the selected versions of the curve date on a CurveVersions node, where key.Id is
		/// the curve date id; the date and its curve must both be found, and rights are checked on
		/// the model URI derived from the date URI.
		/// </summary>
		public void DeleteCurveVersion()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				if (key.RefType != KeyRefType.CurveVersions) { return; }
				int[] arrIds = _IdeBrowser.GetSelCurveVersionIds(TriState.Default).ToArray();
				if (arrIds.Length == 0) { return; }
				if (arrIds.Length == 1) {
					if (TaskDialog.Show(ResModule.LoadResString(227), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				else {
					if (TaskDialog.Show(ResModule.LoadResString(228, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				var dataDate = Workspace.Models.FindCurveDate(key.Id);
				if (dataDate == null) { return; }
				var curve = Workspace.Models.FindCurve(dataDate.CurveId);
				if (curve == null) { return; }
				// check permission and model type
				if (PolicyControl.CanUpdate(ModelUri.GetModelUri(dataDate.Uri)))
				{
					if (!ManagedAPI.DeleteCurveVersions(dataDate, arrIds)) { return; }
					// update browser dates
					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
					// delete from browser
					_IdeBrowser.RemoveSelected();
				}
				else
				{
					// unauthorized
					ErrorDialog.Show(GenericError.AccessDenied);
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Toggles the lock on the selected curve date from a CurveDates or CompareDates node.
		/// Unlocking needs CanDeleteDataStatuses and sends VersionStatus.None; locking needs
		/// CanUpdateDataStatuses and sends VersionStatus.Locked. On success the cached date flips
		/// IsLocked itself instead of being refetched, its versions are reloaded, and the browser
		/// updates that date's row in place rather than reloading the folder.
		/// </summary>
		public void LockCurveDate()
		{
			var key = Folders.SelNodeInfo;
			if (key.RefType != KeyRefType.CurveDates && key.RefType != KeyRefType.CompareDates) { return; }
			var dataDate = _IdeBrowser.GetSelItem<CurveDate>();
			if (dataDate.IsLocked){
				if (PolicyControl.CanDeleteDataStatuses()){
					var info = new ReasonDialogInfo(ResModule.LoadResString(465, dataDate.Uri), TaskDialogButton.Save | TaskDialogButton.Cancel);
					info.WindowTitle = "Change Status";
					info.InstructionText = "Confirm Change Status";
					info.ButtonLabels.Add(TaskDialogButton.Save, "&Unlock");
					var dialog = Types.ShowSaveDialog(info, ReasonCategory.Data, MyApp.IdeMain);
					if (dialog.Button != TaskDialogButton.Save) { return; }
					using 	(var wc = new WaitCursor())
					{
						if (!API.SetCurveDateStatus(_IdeBrowser.GetSelUri().SetParameter("ModifiedReason", dialog.Reason), VersionStatus.None)) { return; }
						// status changed 
						dataDate.IsLocked = !dataDate.IsLocked;
						dataDate.Versions = API.GetCurveVersions(dataDate.Uri);
						// update browser - 'Locked' display in browser title-bar
						dataDate.EnforceRelations(); 
						_IdeBrowser.UpdateCurveDate(dataDate);
					}
				}
				else{
					ErrorDialog.Show(GenericError.AccessLockDenied);
					return;
				}
			}
			else
			{
				if (PolicyControl.CanUpdateDataStatuses()){
					var info = new ReasonDialogInfo(ResModule.LoadResString(465, dataDate.Uri), TaskDialogButton.Save | TaskDialogButton.Cancel);
					info.WindowTitle = "Change Status";
					info.InstructionText = "Confirm Change Status";
					info.ButtonLabels.Add(TaskDialogButton.Save, "&Lock");
					var dialog = Types.ShowSaveDialog(info, ReasonCategory.Data, MyApp.IdeMain);
					if (dialog.Button != TaskDialogButton.Save) { return; }
					using 	(var wc = new WaitCursor())
					{
						if (!API.SetCurveDateStatus(_IdeBrowser.GetSelUri().SetParameter("ModifiedReason", dialog.Reason), VersionStatus.Locked)) { return; }
						// status changed 
						dataDate.IsLocked = !dataDate.IsLocked;
						dataDate.Versions = API.GetCurveVersions(dataDate.Uri);
						// update browser - 'Locked' display in browser title-bar
						dataDate.EnforceRelations(); 
						_IdeBrowser.UpdateCurveDate(dataDate);
					}
				}
				else{
					ErrorDialog.Show(GenericError.AccessLockDenied);
					return;
				}
			}
		}

		/// <summary>
		/// Deletes the selected dates of the curve on a CurveDates or CompareDates node, where
		/// key.Id is the curve id; the flow matches the version deletes.
		/// </summary>
		public void DeleteCurveDate()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				if (key.RefType != KeyRefType.CurveDates && key.RefType != KeyRefType.CompareDates) { return; }
				int[] arrIds = _IdeBrowser.GetSelCurveDateIds(TriState.Default).ToArray();
				if (arrIds.Length == 0) { return; }
				if (arrIds.Length == 1)
				{
					if (TaskDialog.Show(ResModule.LoadResString(437), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				else
				{
					if (TaskDialog.Show(ResModule.LoadResString(438, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				var curve = Workspace.Models.FindCurve(key.Id);
				if (curve == null) { return; }
				// check permission and model type
				if (PolicyControl.CanUpdate(ModelUri.GetModelUri(curve.Uri)))
				{
					if (!ManagedAPI.DeleteCurveDates(curve, arrIds)) { return; }
					// update browser dates
					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
					// delete from browser
					_IdeBrowser.RemoveSelected();
				}
				else
				{
					// unauthorized
					ErrorDialog.Show(GenericError.AccessDenied);
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Adds a curve to the model on a Models node, syncs the workspaces, then inserts
		/// Data.SelCurve into the browser.
		/// </summary>
		public void CreateCurve()
		{
			var key = Folders.SelNodeInfo;
			if (key.RefType != KeyRefType.Models) { return; }
			var model = Workspace.Models.Find(key.Id);
			if (model == null) { return; }
			// ShowAddCurve includes write-permission check
			if (Data.ShowAddCurve(model) != DialogResult.OK) { return; }
			MyApp.IdeManager.SyncWorkspaces(Parent, model); // update browser dates
			_IdeBrowser.AddCurve(Data.SelCurve, true);
		}

		/// <summary>
		/// Deletes the selected versions of the profile on a Profiles node, where key.Id is the
		/// profile id.
		/// </summary>
		public void DeleteVersion()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				switch (key.RefType)
				{
					case KeyRefType.Profiles:
						Int32[] arrIds = _IdeBrowser.GetSelVersionIds(TriState.Default).ToArray();
						if (arrIds.Length == 0) { break; }
						if (arrIds.Length == 1)
						{
							if (TaskDialog.Show(ResModule.LoadResString(227), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
						}
						else
						{
							if (TaskDialog.Show(ResModule.LoadResString(228, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
						}
						Profile profile = Workspace.Models.FindProfile(key.Id);
						if (profile == null) { break; }
						// check model status - Active/Export
						if (PolicyControl.CanUpdate(ModelUri.GetModelUri(profile.Uri)))
						{
							if (!ManagedAPI.DeleteVersions(profile, arrIds)) { break; }
							// update browser dates
							MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
							// delete from browser
							_IdeBrowser.RemoveSelected();
						}
						else
						{
							// unauthorized
							ErrorDialog.Show(GenericError.AccessDenied);
						}
						break;
					default:
						// unsupported node
						break;
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// The edit dialog gets the profile's owning model, found by profile.ModelId, while the
		/// sync afterwards uses the workspace's selected model.
		/// </summary>
		public void UpdateVersion()
		{
			var key = Folders.SelNodeInfo;
			switch (key.RefType)
			{
				case KeyRefType.Profiles:
					var selVersion = _IdeBrowser.SelVersion;
					if (selVersion == null) { break; }
					var profile = Workspace.Models.FindProfile(key.Id);
					if (profile == null) { break; }
					// ShowEditVersion includes write-permission check
					if (Data.ShowEditVersion(Workspace.Models.Find(profile.ModelId), profile, selVersion) != DialogResult.OK) { break; }
					// update browser dates
					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
					// update version
					_IdeBrowser.UpdateVersion(Data.SelVersion);
					break;
				default:
					// unsupported node
					break;
			}
		}

		/// <summary>
		/// Copies the current version through the folder manager; the copy is shown only in
		/// DataView and only when the dialog returned one, and no folder node check is made.
		/// </summary>
		public void CopyVersion()
		{
			ObteTo.Gdm.API.Version version = null;
			if (IdeFolders.CopyVersion(_IdeBrowser.SelVersion, ref version) != DialogResult.OK) { return; }
			if (version != null && ViewMode == IdeViewMode.DataView)
			{
				// add copy to browser
				_IdeBrowser.AddVersion(version);
			}
			return;
		}

		/// <summary>
		/// Adds a version to the profile on a Profiles node; the dialog gets the profile's owning
		/// model found by profile.ModelId.
		/// </summary>
		public void CreateVersion()
		{
			var key = Folders.SelNodeInfo;
			switch (key.RefType)
			{
				case KeyRefType.Profiles:
					var profile = Workspace.Models.FindProfile(key.Id);
					if (profile == null) { break; }
					// ShowAddVersion includes write-permission check
					if (Data.ShowAddVersion(Workspace.Models.Find(profile.ModelId), profile) != DialogResult.OK) { break; }
					// update browser dates
					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
					// add version manually
					_IdeBrowser.AddVersion(Data.SelVersion, true);
					break;
				default:
					// unsupported node
					break;
			}
		}

		/// <summary>
		/// Same path as CreateCurve, for a profile.
		/// </summary>
		public void CreateProfile()
		{
			var key = Folders.SelNodeInfo;
            if (key.RefType != KeyRefType.Models) { return; }
            var model = Workspace.Models.Find(key.Id);
            if (model == null) { return; }
            // ShowAddProfile includes write-permission check
            if (Data.ShowAddProfile(model) != DialogResult.OK) { return; }
            MyApp.IdeManager.SyncWorkspaces(Parent, model); // update browser dates
            _IdeBrowser.AddProfile(Data.SelProfile, true);
		}

		/// <summary>
		/// Deletes the selected versions of the matrix tenor on a MatrixTenors node, where key.Id
		/// is the matrix tenor id; unlike DeleteTenorVersion no parent lookup is made.
		/// </summary>
		public void DeleteMatrixTenorVersion()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				switch (key.RefType)
				{
					case KeyRefType.MatrixTenors:
						Int32[] arrIds = _IdeBrowser.GetSelMatrixTenorVersionIds(TriState.Default).ToArray();
						if (arrIds.Length == 0) { break; }
						if (arrIds.Length == 1)
						{
							if (TaskDialog.Show(ResModule.LoadResString(227), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
						}
						else
						{
							if (TaskDialog.Show(ResModule.LoadResString(228, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
						}
						var matrixTenor = Workspace.Models.FindMatrixTenor(key.Id);
						if (matrixTenor == null) { break; }
						// check model status - Active/Export
						if (PolicyControl.CanUpdate(ModelUri.GetModelUri(matrixTenor.Uri)))
						{
							if (!ManagedAPI.DeleteMatrixTenorVersions(matrixTenor, arrIds)) { break; }
							// update browser dates
							MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
							// delete from browser
							_IdeBrowser.RemoveSelected();
						}
						else
						{
							// unauthorized
							ErrorDialog.Show(GenericError.AccessDenied);
						}
						break;
					default:
						// unsupported node
						break;
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Deletes the selected tenors of the matrix on a MatrixTenorGroups node, where key.Id is
		/// the matrix id, with the same warnings as DeleteTenor.
		/// </summary>
		public void DeleteMatrixTenor()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				switch (key.RefType)
				{
					case KeyRefType.MatrixTenorGroups:
						Int32[] arrIds = _IdeBrowser.GetSelMatrixTenorIds(TriState.Default).ToArray();
						if (arrIds.Length == 0) { break; }
						if (arrIds.Length == 1)
						{
							if (TaskDialog.Show(ResModule.LoadResString(501), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
							{
								break;
							}
						}
						else
						{
							if (TaskDialog.Show(ResModule.LoadResString(502, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
							{
								break;
							}
						}
						var matrix = Workspace.Models.FindMatrix(key.Id);
						if (matrix == null) { break; }
						// check model status - Active/Export
						if (PolicyControl.CanUpdate(ModelUri.GetModelUri(matrix.Uri)))
						{
							if (!ManagedAPI.DeleteMatrixTenors(matrix, arrIds)) { break; }
							// update browser dates
							MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
							// delete from browser
							_IdeBrowser.RemoveSelected();
						}
						else
						{
							// unauthorized
							ErrorDialog.Show(GenericError.AccessDenied);
						}
						break;
					default:
						// unsupported node
						break;
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Edits the selected matrix tenor of the matrix named by the node id, then syncs and
		/// replaces the row with Data.SelMatrixTenor.
		/// </summary>
		public void UpdateMatrixTenor()
		{
			var key = Folders.SelNodeInfo;
			switch (key.RefType)
			{
				case KeyRefType.MatrixTenorGroups:
					var matrixTenor = _IdeBrowser.SelMatrixTenor;
					if (matrixTenor == null) { break; }
					var matrix = Workspace.Models.FindMatrix(key.Id);
					if (matrix == null) { break; }
					// ShowEditMatrixTenor includes write-permission check
					if (Data.ShowEditMatrixTenor(matrix, matrixTenor) != DialogResult.OK) { break; }
					// update browser dates
					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
					// update on browser
					_IdeBrowser.UpdateMatrixTenor(Data.SelMatrixTenor);
					break;
				default:
					// unsupported node
					break;
			}
		}

		/// <summary>
		/// Same approve toggle as ApproveCurveVersion for the selected matrix version, reloading
		/// the versions of the workspace's selected matrix date.
		/// </summary>
		public void ApproveMatrixVersion()
		{
			var key = Folders.SelNodeInfo;
			if (key.RefType != KeyRefType.MatrixVersions) { return; }
			var dataDate = Workspace.Models.SelMatrixDate;
			if (_IdeBrowser.GetSelItem<MatrixVersion>().Status.HasFlag(VersionStatus.Approved)){
				if (PolicyControl.CanDeleteDataStatus(DataStatus.Unchecked)){
					var info = new ReasonDialogInfo(ResModule.LoadResString(504, dataDate.Uri), TaskDialogButton.Save | TaskDialogButton.Cancel);
					info.WindowTitle = "Change Status";
					info.InstructionText = "Confirm Change Status";
					info.ButtonLabels.Add(TaskDialogButton.Save, "&Unapprove");
					var dialog = Types.ShowSaveDialog(info, ReasonCategory.Data, MyApp.IdeMain);
					if (dialog.Button != TaskDialogButton.Save) { return; }
					using 	(var wc = new WaitCursor())
					{
						if (!API.SetMatrixVersionStatus(_IdeBrowser.GetSelUri().SetParameter("ModifiedReason", dialog.Reason), VersionStatus.None)) { return; }
						dataDate.Versions = API.GetMatrixVersions(dataDate.Uri);
						dataDate.EnforceRelations();
						Folders.RaiseOnAfterSelect();
					}
				}
				else{
					ErrorDialog.Show(GenericError.AccessApproveDenied);
					return;
				}
			}
			else{
				if (PolicyControl.CanUpdateDataStatus(DataStatus.Unchecked)){
					var info = new ReasonDialogInfo(ResModule.LoadResString(504, dataDate.Uri), TaskDialogButton.Save | TaskDialogButton.Cancel);
					info.WindowTitle = "Change Status";
					info.InstructionText = "Confirm Change Status";
					info.ButtonLabels.Add(TaskDialogButton.Save, "&Approve");
					var dialog = Types.ShowSaveDialog(info, ReasonCategory.Data, MyApp.IdeMain);
					if (dialog.Button != TaskDialogButton.Save) { return; }
					using 	(var wc = new WaitCursor())
					{
						if (!API.SetMatrixVersionStatus(_IdeBrowser.GetSelUri().SetParameter("ModifiedReason", dialog.Reason), VersionStatus.Approved)) { return; }
						dataDate.Versions = API.GetMatrixVersions(dataDate.Uri);
						dataDate.EnforceRelations();
						Folders.RaiseOnAfterSelect();
					}
				}
				else{
					ErrorDialog.Show(GenericError.AccessApproveDenied);
					return;
				}
			}
		}

		/// <summary>
		/// Deletes the selected versions of the matrix date on a MatrixVersions node, where key.Id
		/// is the matrix date id; only the date must be found.
		/// </summary>
		public void DeleteMatrixVersion()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				if (key.RefType != KeyRefType.MatrixVersions) { return; }
				int[] arrIds = _IdeBrowser.GetSelMatrixVersionIds(TriState.Default).ToArray();
				if (arrIds.Length == 0) { return; }
				if (arrIds.Length == 1)
				{
					if (TaskDialog.Show(ResModule.LoadResString(227), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				else
				{
					if (TaskDialog.Show(ResModule.LoadResString(228, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				var dataDate = Workspace.Models.FindMatrixDate(key.Id);
				if (dataDate == null) { return; }
				// check model status - Active/Export
				if (PolicyControl.CanUpdate(ModelUri.GetModelUri(dataDate.Uri)))
				{
					if (!ManagedAPI.DeleteMatrixVersions(dataDate, arrIds)) { return; }
					// update browser dates
					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
					// delete from browser
					_IdeBrowser.RemoveSelected();
				}
				else
				{
					// unauthorized
					ErrorDialog.Show(GenericError.AccessDenied);
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Same lock toggle as LockCurveDate for matrix dates, on MatrixDates or CompareMatrixDates
		/// nodes.
		/// </summary>
		public void LockMatrixDate()
		{
			KeyInfo key = Folders.SelNodeInfo;
			if (key.RefType != KeyRefType.MatrixDates && key.RefType != KeyRefType.CompareMatrixDates) { return; }
			var dataDate = _IdeBrowser.GetSelItem<MatrixDate>();
			if (dataDate.IsLocked){
				if (PolicyControl.CanDeleteDataStatuses()){
					var info = new ReasonDialogInfo(ResModule.LoadResString(504, dataDate.Uri), TaskDialogButton.Save | TaskDialogButton.Cancel);
					info.WindowTitle = "Change Status";
					info.InstructionText = "Confirm Change Status";
					info.ButtonLabels.Add(TaskDialogButton.Save, "&Unlock");
					var dialog = Types.ShowSaveDialog(info, ReasonCategory.Data, MyApp.IdeMain);
					if (dialog.Button != TaskDialogButton.Save) { return; }
					using 	(var wc = new WaitCursor())
					{
						if (!API.SetMatrixDateStatus(_IdeBrowser.GetSelUri().SetParameter("ModifiedReason", dialog.Reason), VersionStatus.None)) { return; }
						// status changed 
						dataDate.IsLocked = !dataDate.IsLocked;
						dataDate.Versions = API.GetMatrixVersions(dataDate.Uri);
						// update browser - 'Locked' display in browser title-bar
						dataDate.EnforceRelations(); 
						_IdeBrowser.UpdateMatrixDate(dataDate);
					}
				}
				else{
					ErrorDialog.Show(GenericError.AccessLockDenied);
					return;
				}
			}
			else
			{
				if (PolicyControl.CanUpdateDataStatuses()){
					var info = new ReasonDialogInfo(ResModule.LoadResString(504, dataDate.Uri), TaskDialogButton.Save | TaskDialogButton.Cancel);
					info.WindowTitle = "Change Status";
					info.InstructionText = "Confirm Change Status";
					info.ButtonLabels.Add(TaskDialogButton.Save, "&Lock");
					var dialog = Types.ShowSaveDialog(info, ReasonCategory.Data, MyApp.IdeMain);
					if (dialog.Button != TaskDialogButton.Save) { return; }
					using 	(var wc = new WaitCursor())
					{
						if (!API.SetMatrixDateStatus(_IdeBrowser.GetSelUri().SetParameter("ModifiedReason", dialog.Reason), VersionStatus.Locked)) { return; }
						// status changed 
						dataDate.IsLocked = !dataDate.IsLocked;
						dataDate.Versions = API.GetMatrixVersions(dataDate.Uri);
						// update browser - 'Locked' display in browser title-bar
						dataDate.EnforceRelations(); 
						_IdeBrowser.UpdateMatrixDate(dataDate);
					}
				}
				else{
					ErrorDialog.Show(GenericError.AccessLockDenied);
					return;
				}
			}
		}

		/// <summary>
		/// Deletes the selected dates of the matrix named by the node id, on a MatrixDates or
		/// CompareMatrixDates node.
		/// </summary>
		public void DeleteMatrixDate()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				if (key.RefType != KeyRefType.MatrixDates && key.RefType != KeyRefType.CompareMatrixDates) { return; }
				int[] arrIds = _IdeBrowser.GetSelMatrixDateIds(TriState.Default).ToArray();
				if (arrIds.Length == 0) { return; }
				if (arrIds.Length == 1)
				{
					if (TaskDialog.Show(ResModule.LoadResString(437), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				else
				{
					if (TaskDialog.Show(ResModule.LoadResString(438, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				var matrix = Workspace.Models.FindMatrix(key.Id);
				if (matrix == null) { return; }
				// check permission and model type
				if (PolicyControl.CanUpdate(ModelUri.GetModelUri(matrix.Uri)))
				{
					if (!ManagedAPI.DeleteMatrixDates(matrix, arrIds)) { return; }
					// update browser dates
					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
					// delete from browser
					_IdeBrowser.RemoveSelected();
				}
				else
				{
					// unauthorized
					ErrorDialog.Show(GenericError.AccessDenied);
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Adds a matrix to the model on a Models node along the same path as CreateCurve.
		/// </summary>
		public void CreateMatrix()
		{
			var key = Folders.SelNodeInfo;
			if (key.RefType != KeyRefType.Models) { return; }
			var model = Workspace.Models.Find(key.Id);
			if (model == null) { return; }
			// ShowAddMatrix includes write-permission check
			if (Data.ShowAddMatrix(model) != DialogResult.OK) { return; }
			// update browser dates
			MyApp.IdeManager.SyncWorkspaces(Parent, model);
			// add matrix manually
			_IdeBrowser.AddMatrix(Data.SelMatrix, true);
		}

		/// <summary>
		/// Deletes the links between the workspace's selected model and the selected model rows.
		/// The selected model ids are mapped to link ids through the cached _SelLinks, and the same
		/// list goes to the delete call. Rights are needed both on the ModelLink type and on the
		/// selected model's URI with its prefix replaced by modellink.
		/// </summary>
		public void DeleteModelLinks()
		{
			var arrIds = _IdeBrowser.GetSelModelIds(TriState.Default).ToArray();
			// Needs _SelLinks to have been loaded for the current view before the command runs.
			var linkIds = _SelLinks.GetLinksToModels(arrIds).GetIds().ToArray();
			var selModel = Workspace.Models.SelModel;
			if (arrIds.Length == 1)
			{
				if (TaskDialog.Show(ResModule.LoadResString(463), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
				{
					return;
				}
			}
			else
			{
				if (TaskDialog.Show(ResModule.LoadResString(464, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
				{
					return;
				}
			}
			if (selModel == null) { return; }
			// check permission and model status
			if (PolicyControl.CanUpdate(typeof(ModelLink)) && PolicyControl.CanUpdate(ModelUri.ReplacePrefix(selModel.Uri, "modellink")))
			{
				if (ManagedAPI.DeleteModelLinks(linkIds, _SelLinks))
				{
					_IdeBrowser.RemoveSelected();
				}
			}
			else
			{
				// unauthorized
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Edits the links from the selected model to the selected model rows on a Models node,
		/// then copies each edited link into the cached entry with the same id so _SelLinks matches
		/// before the browser redraws; edited links missing from the cache are skipped by the
		/// null-conditional call.
		/// </summary>
		public void UpdateModelLinks()
		{
			KeyInfo key = Folders.SelNodeInfo;
			if (key.RefType != KeyRefType.Models) { return; }
			WaitCursor.Show();
			var selModel = Workspace.Models.SelModel;
			var selModels = new ModelInfos(_IdeBrowser.GetSelModels(TriState.Default));
			// ShowModelLinks includes permission check
			if (selModel == null || selModels.Count == 0 || Data.ShowModelLinks(selModel, selModels) != DialogResult.OK) {return ;}
			// database row updated by ShowModelLinks
			foreach (var link in Data.SelModelLinks) {
				_SelLinks.Find(link.Id)?.CopyFrom(link);
			}
			_IdeBrowser.UpdateModelLinks(selModel, _SelLinks);
		}

		/// <summary>
		/// Links the workspace's selected model to models given by URI, which are fetched from the
		/// server first; only a Models node is accepted.
		/// </summary>
		public void CreateModelLinks(IEnumerable<string> toModels)
		{
			using (new WaitCursor())
			{
				KeyInfo key = Folders.SelNodeInfo;
				// table model links
				if (key.RefType != KeyRefType.Models) { return; }
				var selModel = Workspace.Models.SelModel;
				// retrieved from server
				var selModels = API.GetModelInfos(toModels);
				if (selModel == null || selModels.Count <= 0) { return; }
				CreateModelLinks(selModel, selModels);
			}
		}

		/// <summary>
		/// Links one model, given by URI, to others. The list is cloned before the source is added
		/// so the caller's collection stays unchanged, and one server call fetches source and
		/// targets together. Example: targets A and B with source F request A, B and F; if only F
		/// comes back the count is 1 and the command ends, otherwise F is removed and linked to the
		/// rest.
		/// </summary>
		public void CreateModelLinks(string fromModel, StringCollection toModels)
		{
			using (new WaitCursor())
			{
				var arrModels = toModels.Clone();
				arrModels.Add(fromModel);
				// first model status cannot influence link status
				var models = API.GetModelInfos(arrModels);
				var selModel = models.Find(fromModel, FindByMethod.Uri);
				// link to 'this' model not allowed
				if (selModel == null || models.Count <= 1) { return; }
				// remove fromModel to prevent link to 'this' model
				models.Remove(selModel);
				CreateModelLinks(selModel, models);
			}
		}

		/// <summary>
		/// Same as the URI overload, keyed by model id.
		/// </summary>
		public void CreateModelLinks(int fromModel, Int32Collection toModels)
		{
			using (new WaitCursor())
			{
				var arrIds = toModels.Clone();
				arrIds.Add(fromModel);
				// first model status cannot influence link status
				var models = API.GetModelInfos(arrIds);
				var selModel = models.Find(fromModel);
				// link to 'this' model not allowed
				if (selModel == null || models.Count <= 1) { return; }
				// remove fromModel to prevent link to 'this' model
				models.Remove(selModel);
				CreateModelLinks(selModel, models);
			}
		}

		/// <summary>
		/// Common end of the link creation overloads: the dialog creates the links, and the view
		/// reloads only when the source model is the selected node and the browser shows linked
		/// models.
		/// </summary>
		public void CreateModelLinks(ModelInfo fromModel, ModelInfos toModels)
		{
			// ShowModelLinks includes permission check
			if (Data.ShowModelLinks(fromModel, toModels) != DialogResult.OK) { return; }
			// if adding link from currently selected model, must refresh the model links
			if (Folders.SelNodeInfo.Id == fromModel.Id && _IdeBrowser.ViewMode == IdeViewMode.LinkedModels)
			{
				// also refresh the 'this' model link folder
				Folders.RaiseOnAfterSelect();
			}
		}

		/// <summary>
		/// Adds an empty row to the loaded table grid, marking the row changed and the grid changed
		/// before the row is shown; without a loaded table nothing happens.
		/// </summary>
		public void AddModelPropertyRow()
		{
			if (_SelPropertyTable == null) { return; }
			// add new row
			var newRow = _SelPropertyTable.AddRow();
			newRow.SetChanged(true);
			// add row manually
			_IdeBrowser.AddModelProperty(newRow, true);
			// data changed
			_Changed = true;
		}

		/// <summary>
		/// Removes the selected rows from the loaded table grid after a confirmation. Every row
		/// leaves the in-memory table, but only rows with an Id above zero are flagged DropRow and
		/// queued in _DeletedTableRows for the save; a new row with Id 0 simply disappears.
		/// Example: deleting stored row 12 and a new row queues only row 12.
		/// </summary>
		public void DeleteModelPropertyRow()
		{
			if (_SelPropertyTable == null) { return; }
			// row to deleted
			var delRows = _IdeBrowser.GetSelModelPropertyRows(TriState.Default).ToArray();
			if (delRows.Length == 0) { return; }
			if (delRows.Length == 1)
			{
				if (TaskDialog.Show(ResModule.LoadResString(230), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
			}
			else
			{
				if (TaskDialog.Show(ResModule.LoadResString(231, delRows.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
			}
			// The queue is created on first use and cleared by Reset, by assigning a table, by
			// ShowModelProperties(KeyInfo) and by a successful table save.
			if (_DeletedTableRows == null) { _DeletedTableRows = new ModelPropertyRows(); }
			// delete rows
			foreach (var delRow in delRows)
			{
				// remove from export
				_SelPropertyTable.RemoveRow(delRow);
				// remove from database
				if (delRow.Id > 0)
				{
					delRow.DropRow = true;
					_DeletedTableRows.Add(delRow);
				}
			}
			// update browser
			_IdeBrowser.RemoveSelected();
			// mark as changed
			_Changed = true;
		}

		/// <summary>
		/// Opens the editor for the current record: in the properties grid always column 3, in the
		/// table grid the selected column provided its ItemIndex is above zero; with neither grid
		/// loaded nothing happens.
		/// </summary>
		public void EditModelProperty()
		{
			XtremeReportControl.ReportRecord selRecord = _IdeBrowser.GetSelRecord();
			if (selRecord == null) { return; }
			// Properties Grid
			if (_SelProperties != null)
			{
				// property definition editor
				_IdeBrowser.EditColumn(selRecord, 3);
				return;
			}
			// Property Table Grid
			if (_SelPropertyTable != null && HasSelColumn && SelColumn.ItemIndex > 0)
			{
				// table column definition editor
				_IdeBrowser.EditColumn(selRecord, SelColumn.Index);
				return;
			}
		}

		/// <summary>
		/// Only the model properties node reacts: expanding a row shows earlier versions of the
		/// property value held in the record's Tag, for the workspace's selected model.
		/// </summary>
		public void ProcessRowExpanded(AxXtremeReportControl._DReportControlEvents_RowExpandedEvent e)
		{
			KeyInfo key = Folders.SelNodeInfo;
			switch (key.RefType)
			{
				case KeyRefType.ModelProperties :
					// configure previous versions display
					_IdeBrowser.ShowModelPropertyVersions(e.row.Record, e.row.Record.Tag as ModelPropertyValue, Workspace.Models.SelModel.Id);
					break;
			}
		}

		/// <summary>
		/// Turns the text just committed in a grid cell into the typed property value held in the
		/// cell's Tag, and writes the formatted value back into the cell. Text that does not parse
		/// as the expected type resets the value and shows the trimmed stored value instead. Every
		/// handled change marks both the value and the grid as changed; cells without a property
		/// value are ignored.
		/// </summary>
		public void ProcessValueChanged(AxXtremeReportControl._DReportControlEvents_ValueChangedEvent e)
		{
			KeyInfo key = Folders.SelNodeInfo;
			XtremeReportControl.ReportRecordItem item = e.item;
			switch (key.RefType)
			{
				case KeyRefType.ModelProperties:
				case KeyRefType.ModelPropertyTable :
					ModelPropertyValue pv = item.Tag as ModelPropertyValue;
					if (pv == null) { return; }
					// In the plain properties grid the versioning dialog is shown before the value
					// is stored; the table grid skips it.
					if (_SelProperties != null)
					{
						// user dims and versioning data ignored on grid
						Data.ShowPropertyVersioning(Workspace.Models.SelModel.TemplateId, pv, MyApp.IdeMain);
					}
					switch (pv.Type)
					{
						case BaseType.DateTime:
							if (Information.IsDate(item.Value)){
								pv.ValueAsDateTime = Convert.ToDateTime(item.Value);
								item.Value = pv.FormatDateTime(GlobalSettings.ShortDateTimeFormat);
							}
							else{
								// Example: typing text that is not a date resets the value, and
								// the cell then shows the trimmed stored value rather than the
								// typed text.
								pv.Reset();
								item.Value = Strings.Trim(pv.Value);
							}
							break;
						case BaseType.Numeric:
							if (Information.IsNumeric(item.Value)){
								pv.ValueAsDouble = Convert.ToDouble(item.Value);
								item.Value = pv.FormatDouble();
							}
							else{
								pv.Reset();
								item.Value = Strings.Trim(pv.Value);
							}
							break;
						case BaseType.Boolean:
                            // The text is looked up in the cell's own edit options when it has
                            // some, otherwise in the column's; -1 means no match and clears the
                            // value.
                            int itemData = (item.EditOptions == null) ? 
                                                e.column.GetItemData(Convert.ToString(item.Value), true) : 
                                                item.GetItemData(Convert.ToString(item.Value), true);
                            if (itemData > -1)
                            {
								pv.ValueAsInteger = (int)itemData;
							}
							else{
								pv.Value = String.Empty;
							}
							item.Value = pv.FormatBoolean();
							break;
						case BaseType.ModelRef:
							pv.ValueAsModelUri = Convert.ToString(item.Value);
							item.Value = pv.Value;
							break;
						case BaseType.Enumeration:
							// The cell holds an item index as text; it is parsed to an integer,
							// and the property stores the matching item text from the cell's or
							// the column's options.
							pv.Value = item.EditOptions == null ? e.column.GetItemText(CoreGlobals.ParseInteger(Convert.ToString(item.Value))) : item.EditOptions.GetItemText(CoreGlobals.ParseInteger(Convert.ToString(item.Value)));
							break;
						default:
							pv.Value = Convert.ToString(item.Value);
							item.Value = pv.Value; // reset to formatted (None)
							break;
					}
					pv.Changed = true;
					_Changed = true;
					break;
			}
		}

		/// <summary>
		/// Validates a cell edit before it is committed, trimming the new value first. Clearing a
		/// model reference or a document that is set goes through the same delete command as the
		/// popup, so the user is asked and a No cancels the edit. Non-empty numeric or date text
		/// must parse or the edit is cancelled; empty text is let through.
		/// </summary>
		public void ProcessValueChanging(AxXtremeReportControl._DReportControlEvents_ValueChangingEvent e)
		{
			KeyInfo key = Folders.SelNodeInfo;
			XtremeReportControl.ReportRecordItem item = e.item;
			switch (key.RefType)
			{
				case KeyRefType.ModelProperties:
				case KeyRefType.ModelPropertyTable :
					ModelPropertyValue pv = item.Tag as ModelPropertyValue;
					if (pv == null) { return; }
					e.newValue = Strings.Trim(Convert.ToString(e.newValue));
					switch (pv.Type)
					{
						case BaseType.ModelRef:
							if ((string.IsNullOrEmpty(Convert.ToString(e.newValue))) && pv.HasModel)
							{
								e.cancel = !ExecModelRefCmd(CommandIdType.GridDelete, ref pv);
							}
							break;
						case BaseType.Document:
							if ((string.IsNullOrEmpty(Convert.ToString(e.newValue))) && pv.HasDocument)
							{
								e.cancel = !ExecDocumentCmd(CommandIdType.GridDelete, ref pv);
							}
							break;
						case BaseType.Numeric:
							if (!string.IsNullOrEmpty(Convert.ToString(e.newValue)))
							{
								e.cancel = !Information.IsNumeric((object)e.newValue);
							}
							break;
						case BaseType.DateTime:
							if (!string.IsNullOrEmpty(Convert.ToString(e.newValue)))
							{
								e.cancel = !Information.IsDate((object)e.newValue);
							}
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Handles the button inside a property cell. Dates open a picker seeded from the cell
		/// value; model references and documents open a popup menu on the shared Dialogs.CmdPopup,
		/// where every item but the first is enabled only when a reference is set. The chosen
		/// command id runs through ExecModelRefCmd or ExecDocumentCmd, and the grid is repopulated
		/// only when that reports a change.
		/// </summary>
		public void ProcessInplaceButtonDown(AxXtremeReportControl._DReportControlEvents_InplaceButtonDownEvent e)
		{
			KeyInfo key = Folders.SelNodeInfo;
			XtremeReportControl.ReportRecordItem item = e.button.Item;
			switch (key.RefType)
			{
				case KeyRefType.ModelProperties:
				case KeyRefType.ModelPropertyTable :
					ModelPropertyValue pv = item.Tag as ModelPropertyValue;
					if (pv == null) { return; }
					switch (pv.Type)
					{
						case BaseType.DateTime:
							if (Dialogs.ShowPickDateTime(new DateTimeCriteria(item.Value)) != DialogResult.OK) { return; }
							DateTime dt = Dialogs.SelStartDate;
							// user dims entry and versioning required?
							if (_SelProperties != null)
							{
								Data.ShowPropertyVersioning(Workspace.Models.SelModel.TemplateId, pv, MyApp.IdeMain);
							}
							pv.ValueAsDateTime = dt;
							pv.Changed = true;
							item.Value = pv.FormatDateTime(GlobalSettings.ShortDateTimeFormat);
							// repopulate refreshes browser
							_IdeBrowser.Populate();
							// mark grid data as changed
							_Changed = true;
							break;
						case BaseType.ModelRef:
							XtremeCommandBars.CommandBar cmdModelRef = Dialogs.CmdPopup;
							bool bHasModel = pv.HasModel;
							// The popup is shared, so earlier items are cleared before this menu
							// is built.
							cmdModelRef.Clear();
							cmdModelRef.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CommandIdType.GridAdd, "&Search...");
							cmdModelRef.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CommandIdType.AddToGroup, "Add to &Group", CommandBarControlOption.BeginGroup).Enabled = bHasModel;
							cmdModelRef.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CommandIdType.AddToWorkspace, "Add to &Workspace").Enabled = bHasModel;
							cmdModelRef.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CommandIdType.GridDelete, "&Remove", CommandBarControlOption.BeginGroup).Enabled = bHasModel;
							// .Populate() refresh ReportInplaceList on all .RecordItem containing a .Item
							int modelCmd = cmdModelRef.ShowPopup(XtremeCommandBars.XTPTrackPopupFlags.xtpFlagReturnTrackEvent);
							if (!ExecModelRefCmd(modelCmd, ref pv)) { return; };
							// update grid display
							item.Value = pv.Value;
							_IdeBrowser.Populate();
							break;
						case BaseType.Document:
							XtremeCommandBars.CommandBar cmdDocRef = Dialogs.CmdPopup;
							bool bHasDoc = pv.HasDocument;
							cmdDocRef.Clear();
							cmdDocRef.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CommandIdType.GridAdd, "&Browse...");
							cmdDocRef.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CommandIdType.GridOpen, "&Open", CommandBarControlOption.BeginGroup).Enabled = bHasDoc;
							cmdDocRef.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CommandIdType.ObjectPrint, "Print").Enabled = bHasDoc;
							cmdDocRef.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CommandIdType.ObjectSaveAs, "Save As...").Enabled = bHasDoc;
							cmdDocRef.AddEx(XtremeCommandBars.XTPControlType.xtpControlButton, CommandIdType.GridDelete, "&Remove", CommandBarControlOption.BeginGroup).Enabled = bHasDoc;
							int docCmd = cmdDocRef.ShowPopup(XtremeCommandBars.XTPTrackPopupFlags.xtpFlagReturnTrackEvent);
							if (ExecDocumentCmd(docCmd, ref pv))
							{
								item.Value = pv.Value;
								_IdeBrowser.Populate();
							}
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Runs a model reference command on a property value and returns true only when the value
		/// changed: Search stores the first model chosen, Remove clears the value after a
		/// confirmation. Add to group and Add to workspace act on the referenced model, only when
		/// its Id is above zero, and return false because the value itself is unchanged. Any other
		/// id, or a cancelled dialog, returns false.
		/// </summary>
		public bool ExecModelRefCmd(int cmdId, ref ModelPropertyValue value)
		{
			switch (cmdId)
			{
				case CommandIdType.GridAdd:
					if (Tools.ShowSearchModels(SearchOption.All, Parent, false) == DialogResult.OK)
					{
						if (Tools.SelModels != null && Tools.SelModels.Count > 0)
						{
							value.Model = Tools.SelModels[0];
							value.Value = value.Model.Uri;
							// mark cell as changed for publishing
							value.Changed = true;
							// mark grid data as changed
							_Changed = true;
							return true;
						}
					}
					break;
				case CommandIdType.AddToWorkspace:
				case CommandIdType.AddToGroup:
					if (value.HasModel)
					{
						ModelInfo model = value.Model;
						if (model.Id > 0)
						{
							if (cmdId == CommandIdType.AddToGroup)
							{
								AddToGroup(new Int32Collection(new int[] { model.Id }));
							}
							else
							{
								Workspace.AddModel(model.Uri);
							}
						}
					}
					break;
				case CommandIdType.GridDelete:
					if (value.HasModel)
					{
						if (TaskDialog.Show(ResModule.LoadResString(232), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return false; }
						// update drop
						value.Reset();
						value.Changed = true;
						// mark grid data as changed
						_Changed = true;
						return true;
					}
					break;
			}
			return false;
		}

		/// <summary>
		/// Document counterpart of ExecModelRefCmd: Browse picks a file and stores its file name as
		/// the value, Remove clears after a confirmation, and Open, Print and Save As hand the
		/// document and command id to Data.ShowDocument without changing the value, so they return
		/// false.
		/// </summary>
		public bool ExecDocumentCmd(int cmdId, ref ModelPropertyValue value)
		{
			switch (cmdId)
			{
				case CommandIdType.GridAdd:
					// Dialogs is shared, so title, filter and filter index are set on every call
					// before the open dialog is shown.
					Dialogs.Title = "Select";
					Dialogs.Filter = ResModule.LoadResString(229);
					Dialogs.FilterIndex = 5;
					if (Dialogs.ShowOpenFile() == DialogResult.OK)
					{
						value.Document = new DocumentInfo(Dialogs.Filename, true);
						value.Value = value.Document.Filename;
						value.Changed = true;
						_Changed = true;
						return true;
					}
					break;
				case CommandIdType.GridOpen:
				case CommandIdType.ObjectSaveAs:
				case CommandIdType.ObjectPrint:
					if (value.HasDocument)
					{
						Data.ShowDocument(value.Document, cmdId);
					}
					break;
				case CommandIdType.GridDelete:
					if (value.HasDocument)
					{
						if (TaskDialog.Show(ResModule.LoadResString(232), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return false; }
						// update drop
						value.Reset();
						value.Changed = true;
						// mark grid data as changed
						_Changed = true;
						return true;
					}
					break;
			}
			return false;
		}

		/// <summary>
		/// Sends pending grid changes for the workspace's selected model. For the properties grid
		/// the changed values are sent; for the table grid the changed rows go together with the
		/// queued deleted rows. On success the folder selection is re-raised so the grid reloads,
		/// and a successful table save empties the deletion queue. Both the general model update
		/// right and update rights on this model are required.
		/// </summary>
		public void SaveModelProperties()
		{
			// end any pending editing
			_IdeBrowser.Commit();
			// script activated rules
			if (PolicyControl.CanUpdateModels())
			{
				ModelInfo model = Workspace.Models.SelModel;
				KeyInfo key = Folders.SelNodeInfo;
				// check permission and model status - Active/Export
				if (PolicyControl.CanUpdate(model.Uri))
				{
					ModelPropertyValues changesProps;
					switch (key.RefType)
					{
						case KeyRefType.ModelProperties:
							// _SelProperties is null when no property values are loaded, and the
							// save is then skipped.
							if (_SelProperties == null) { break; }
							changesProps = new ModelPropertyValues(_SelProperties.GetChangedValues());
							if (_SelProperties != null && ManagedAPI.UpdateModelProperties(model.Id, ref changesProps))
							{
								Folders.RaiseOnAfterSelect();
							}
							break;
						case KeyRefType.ModelPropertyTable :
							if (_SelPropertyTable != null)
							{
								var changesTable = _SelPropertyTable.GetChangedTable();
								// Deleted stored rows already left the table, so they are added
								// back here, flagged DropRow, for the server to remove.
								if (_DeletedTableRows != null)
								{
									changesTable.Rows.AddRange(_DeletedTableRows);
								}
								if (ManagedAPI.UpdateModelPropertyTable(model.Id, ref changesTable))
								{
									// Clearing the queue only after success keeps the deletions
									// pending when the save fails.
									_DeletedTableRows = null;
									Folders.RaiseOnAfterSelect();
								}
							}
							break;
					}
				}
				else
				{
					// unauthorized
					ErrorDialog.Show(GenericError.AccessDenied, model.Uri);
				}
			}
			else
			{
				// unauthorized
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Loads the grid for a model properties or property table node of the workspace's selected
		/// model. All cached grid state is cleared first, so at most one grid is loaded afterwards,
		/// and a node of another type or no selected model leaves both empty. The table is chosen
		/// by the code of the selected folder node.
		/// </summary>
		public void ShowModelProperties(KeyInfo keyInfo)
		{
			using (new WaitCursor())
			{
				_SelProperties = null;
				_SelPropertyTable = null;
				_DeletedTableRows = null;
				ModelInfo model = Workspace.Models.SelModel;
				if (model == null) { return; }
				switch (keyInfo.RefType)
				{
					case KeyRefType.ModelProperties :
						_SelProperties = ManagedAPI.GetModelProperties(model.Id);
						_IdeBrowser.ShowModelProperties(_SelProperties, model.TemplateId);
						break;
					case KeyRefType.ModelPropertyTable :
						_SelPropertyTable = ManagedAPI.GetModelPropertyTable(model.Id, Folders.SelNodeInfo.Code);
						_IdeBrowser.ShowModelProperties(_SelPropertyTable, model.TemplateId);
						break;
				}
			}
		}

		/// <summary>
		/// With one row selected, a models-view node shows the workspace's copy of the model found
		/// by id while other nodes show the browser's model as it is; any other selection size
		/// shows all selected URIs.
		/// </summary>
		public void ShowModelProperties()
		{
			if (_IdeBrowser.SelRowsSize == 1)
			{
				// need latest definition
				if (Folders.SelNodeInfo.RefType == KeyRefType.ModelsView)
				{
					Data.ShowModelProperties(Workspace.Models.Find(_IdeBrowser.SelModel.Id));
				}
				else
				{
					Data.ShowModelProperties(_IdeBrowser.SelModel);
				}
			}
			else
			{
				Data.ShowModelProperties(_IdeBrowser.GetSelUris(TriState.Default));
			}
		}

		/// <summary>
		/// Adds models by id to a group the user picks, as group models or as constituents
		/// depending on the kind chosen in the dialog. Picking the group already shown with the
		/// kind the current view lists is refused: group models in DataView, constituents in
		/// ModelLinks. Example: viewing group 7 in DataView, choosing group 7 as constituents is
		/// allowed, as group models it is not.
		/// </summary>
		public void AddToGroup(IEnumerable<int> ids)
		{
			var key = Folders.SelNodeInfo;
			var arrIds = ids.AsArray();
			if (arrIds.Length == 0) { return; } // Nothing to do
			Data.Title = "Add to Group";
			Data.Description = ResModule.LoadResString(221);
			if (Data.ShowSelectGroup(GroupKind.All, SelectOption.GlobalGroups | SelectOption.LocalGroups | SelectOption.SharedGroups) != DialogResult.OK) { return ;}
			var selGroup = Data.SelGroup;
			var groupModelKind = Data.SelGroupModelKind;
			if (selGroup.Id == key.Id)
			{
				// Same group checks
				if ((ViewMode == IdeViewMode.DataView && groupModelKind == GroupModelKind.GroupModels) || (ViewMode == IdeViewMode.ModelLinks && groupModelKind == GroupModelKind.Constituents))
				{
					TaskDialog.Show(ResModule.LoadResString(222), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
					return;
				}
			}
			if (API.PolicyControl.CanUpdate(selGroup.Uri))
			{
				// add link records to database
				API.AddModelsToGroup(arrIds, selGroup.Id, groupModelKind);
			}
			else
			{
				// unauthorized
				ErrorDialog.Show(GenericError.DeleteDenied, selGroup.Uri);
			}
		}

		/// <summary>
		/// Adds models by URI to the group shown on the current node; only local, shared or global
		/// group nodes qualify, and dynamic groups are skipped. The membership kind follows the
		/// view, constituents in ModelLinks and group models otherwise, and the browser reloads
		/// after a successful add.
		/// </summary>
		public void AddToGroup(IEnumerable<string> uris)
		{
			var arrUris = uris.AsArray();
			if (arrUris.Length == 0) { return; }
			var key = Folders.SelNodeInfo;
			Group targetGroup;
			GroupModelKind groupModelKind;
			switch (key.RefType)
			{
				case KeyRefType.LocalGroups :
					targetGroup = Data.LocalGroups.FindChild(key.Id);
					break;
				case KeyRefType.SharedGroups :
					targetGroup = Data.SharedGroups.FindChild(key.Id);
					break;
				case KeyRefType.GlobalGroups :
					targetGroup = Data.GlobalGroups.FindChild(key.Id);
					break;
				default:
					targetGroup = null;
					break;
			}
			if (targetGroup == null || targetGroup.IsDynamic) { return; }
			groupModelKind = ViewMode == IdeViewMode.ModelLinks ? GroupModelKind.Constituents : GroupModelKind.GroupModels;
			if (API.PolicyControl.CanUpdate(targetGroup.Uri))
			{
				if (API.AddModelsToGroup(arrUris, targetGroup.Uri, groupModelKind))
				{
					Folders.RaiseOnAfterSelect();
				}
			}
			else
			{
				// unauthorized
				ErrorDialog.Show(GenericError.DeleteDenied, targetGroup.Uri);
			}
		}

		/// <summary>
		/// Removes the selected ids from the workspace's model list and then their rows from the
		/// browser, on a models-view node only and without any confirmation.
		/// </summary>
		public void RemoveModel()
		{
			var key = Folders.SelNodeInfo;
			if (key.RefType != KeyRefType.ModelsView) { return; }
			var arrIds = _IdeBrowser.GetSelModelIds(TriState.Default).ToArray();
			if (arrIds.Length == 0) { return; }
			// no script rules, no UI popups, no special privilege required
			Workspace.Models.Remove(arrIds);
			_IdeBrowser.RemoveSelected();
		}

		/// <summary>
		/// Edits the selected model through the workspace's loaded copy when there is one and by
		/// URI otherwise; after OK the workspaces are synced with Data.SelModel and the row is
		/// replaced with it.
		/// </summary>
		public void UpdateModel()
		{
			var selModel = _IdeBrowser.SelModel;
			if (selModel == null) { return; }
			var fullModel = Workspace.Models.Find(selModel.Id) ;
			if (fullModel != null)
			{
				if (Data.ShowEditModel(Workspace.Models, fullModel) != System.Windows.Forms.DialogResult.OK) { return; }
			}
			else
			{
				if (Data.ShowEditModel(selModel.Uri) != System.Windows.Forms.DialogResult.OK) { return; }
			}
			// update browser dates
			MyApp.IdeManager.SyncWorkspaces(Parent, Data.SelModel);
			// update browser
			_IdeBrowser.UpdateModel(Data.SelModel);
		}

		/// <summary>
		/// Works from Folders.HitNodeInfo rather than SelNodeInfo. On a Models node the folder
		/// manager does the cloning itself; elsewhere the browser's selected model is cloned
		/// through its workspace copy when loaded, or by URI otherwise. A clone made from a
		/// models-view node is also added to the workspace, and one made from a Formulas node is
		/// shown wrapped in a FormulaModel whose URI joins formula with the node code.
		/// </summary>
		public void CloneModel()
		{
			var hitKey = Folders.HitNodeInfo;
			switch (hitKey.RefType)
			{
				case KeyRefType.Models :
					// clone normal 'Data View' model
					IdeFolders.CloneModel();
					break;
				default:
					var clonedModel = _IdeBrowser.SelModel;
					if (clonedModel == null) { return; }
					var fullModel = Workspace.Models.Find(clonedModel.Id);
					if (fullModel != null)
					{
						if (IdeFolders.CloneModel(fullModel) != System.Windows.Forms.DialogResult.OK) { return; }
						if (hitKey.RefType == KeyRefType.ModelsView) { Workspace.Models.Add(Data.SelModel); }
						if (hitKey.RefType == KeyRefType.Formulas)
						{
							_IdeBrowser.AddModel(new FormulaModel(Data.SelModel, ModelUri.GetUri("formula", hitKey.Code)), true);
						}
						else
						{
							_IdeBrowser.AddModel(Data.SelModel, true);
						}
					}
					else
					{
						if (Data.ShowCloneModel(clonedModel.Uri) != System.Windows.Forms.DialogResult.OK) { return; }
						if (hitKey.RefType == KeyRefType.ModelsView) { Workspace.Models.Add(Data.SelModel); }
						if (hitKey.RefType == KeyRefType.Formulas)
						{
							_IdeBrowser.AddModel(new FormulaModel(Data.SelModel, ModelUri.GetUri("formula", hitKey.Code)), true);
						}
						else
						{
							_IdeBrowser.AddModel(Data.SelModel, true);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Creates a model through the folder manager for the hit node, optionally with the wizard;
		/// the new model is added to the browser only in DataView or ModelLinks and only when the
		/// hit node applies to models.
		/// </summary>
		public void CreateModel(bool useWizard = false)
		{
			var hitKey = Folders.HitNodeInfo;
			if (IdeFolders.CreateModel(hitKey, useWizard) != System.Windows.Forms.DialogResult.OK) { return; }
			if (ViewMode == IdeViewMode.DataView || ViewMode == IdeViewMode.ModelLinks)
			{
				if (hitKey.IsApplicable(KeyRefType.Models)){
					_IdeBrowser.AddModel(Data.SelModel, true);
				}
			}
		}

		/// <summary>
		/// On a group node it removes the selected models from the group, in the list the current
		/// view shows, and refuses dynamic groups; on any other node it deletes the models
		/// themselves. Deletion needs the general delete right and then a delete right on the one
		/// model or on all selected URIs, and runs in a progress dialog, so the browser is not
		/// touched here.
		/// </summary>
		public void DeleteModel()
		{
			var selModels = new ModelInfos(_IdeBrowser.GetSelModels(TriState.Default));
			// index distinguishes rules/formulas where the code cannot
			var index = Folders.SelNodeInfo.Id;
			if (selModels.Count == 0) { return; }
			switch (Folders.SelNodeInfo.RefType)
			{
				case KeyRefType.LocalGroups :
				case KeyRefType.SharedGroups :
				case KeyRefType.GlobalGroups :
					var delGroup = Data.GetGroup(index);
					if (delGroup.IsDynamic)
					{
						// manual query cannot be emptied
						TaskDialog.Show(ResModule.LoadResString(458), TaskDialogIcon.Error, TaskDialogButton.OK);
						break;
					}
					if (selModels.Count == 1)
					{
						if (TaskDialog.Show(ResModule.LoadResString(219), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No){
							break;
						}
					}
					else
					{
						if (TaskDialog.Show(ResModule.LoadResString(220, selModels.Count), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No){
							break;
						}
					}
					// DataView lists group models; any other view is taken to list constituents.
					var listMode = ViewMode == IdeViewMode.DataView ? GroupModelKind.GroupModels : GroupModelKind.Constituents;
					// check permission and group type (adhoc/rules) and remove models from group
					if (API.PolicyControl.CanUpdate(delGroup.Uri))
					{
						if (!API.RemoveModelsFromGroup(selModels.GetIds(), index, listMode)) { break; }
						// remove selected item(s) from browser
						_IdeBrowser.RemoveSelected();
					}
					else
					{
						// unauthorized
						ErrorDialog.Show(GenericError.DeleteDenied, delGroup.Uri);
					}
					break;
				default:
					// check permission and delete model, then old model server side
					if (PolicyControl.CanDeleteModels())
					{
						if (selModels.Count == 1)
						{
							if (TaskDialog.Show(ResModule.LoadResString(217), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
							if (!PolicyControl.CanDelete(selModels[0].Uri))
							{
								ErrorDialog.Show(GenericError.AccessDenied, selModels[0].Uri);
								return;
							}
						}
						else
						{
							if (TaskDialog.Show(ResModule.LoadResString(218, selModels.Count), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
							if (!PolicyControl.CanDelete(selModels.GetUris())) {
								ErrorDialog.Show(GenericError.UpdateDenied);
								return;
							}
						}
						// The ids are handed to the progress dialog, which deletes them on a
						// worker and announces each deleted batch to the IDE.
						ModelDeleteProgressDialog.DeleteModels(selModels.GetIds().ToArray()).Show(MyApp.IdeMain);
					}
					else
					{
						// unauthorized
						ErrorDialog.Show(GenericError.AccessDenied);
					}
					break;
			}
		}

		/// <summary>
		/// Deletes the selected versions of the option tenor on an OptionTenors node, where key.Id
		/// is the option tenor id.
		/// </summary>
		public void DeleteOptionTenorVersion()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				switch (key.RefType)
				{
					case KeyRefType.OptionTenors:
						Int32[] arrIds = _IdeBrowser.GetSelOptionTenorVersionIds(TriState.Default).ToArray();
						if (arrIds.Length == 0) { break; }
						if (arrIds.Length == 1)
						{
							if (TaskDialog.Show(ResModule.LoadResString(227), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
						}
						else
						{
							if (TaskDialog.Show(ResModule.LoadResString(228, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { break; }
						}
						var optionTenor = Workspace.Models.FindOptionTenor(key.Id);
						if (optionTenor == null) { break; }
						// check model status - Active/Export
						if (PolicyControl.CanUpdate(ModelUri.GetModelUri(optionTenor.Uri)))
						{
							if (!ManagedAPI.DeleteOptionTenorVersions(optionTenor, arrIds)) { break; }
							// update browser dates
							MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
							// delete from browser
							_IdeBrowser.RemoveSelected();
						}
						else
						{
							// unauthorized
							ErrorDialog.Show(GenericError.AccessDenied);
						}
						break;
					default:
						// unsupported node
						break;
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Deletes the selected tenors of the option on an OptionTenorGroups node, where key.Id is
		/// the option id.
		/// </summary>
		public void DeleteOptionTenor()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				switch (key.RefType)
				{
					case KeyRefType.OptionTenorGroups :
						Int32[] arrIds = _IdeBrowser.GetSelOptionTenorIds(TriState.Default).ToArray();
						if (arrIds.Length == 0) { break; }
						if (arrIds.Length == 1)
						{
							if (TaskDialog.Show(ResModule.LoadResString(501), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
							{
								break;
							}
						}
						else
						{
							if (TaskDialog.Show(ResModule.LoadResString(502, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
							{
								break;
							}
						}
						var option = Workspace.Models.FindOption(key.Id);
						if (option == null) { break; }
						// check model status - Active/Export
						if (PolicyControl.CanUpdate(ModelUri.GetModelUri(option.Uri)))
						{
							if (!ManagedAPI.DeleteOptionTenors(option, arrIds)) { break; }
							// update browser dates
							MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
							// delete from browser
							_IdeBrowser.RemoveSelected();
						}
						else
						{
							// unauthorized
							ErrorDialog.Show(GenericError.AccessDenied);
						}
						break;
					default:
						// unsupported node
						break;
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Deletes the selected versions of the option date on an OptionVersions node, where key.Id
		/// is the option date id.
		/// </summary>
		public void DeleteOptionVersion()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				if (key.RefType != KeyRefType.OptionVersions) { return; }
				int[] arrIds = _IdeBrowser.GetSelOptionVersionIds(TriState.Default).ToArray();
				if (arrIds.Length == 0) { return; }
				if (arrIds.Length == 1)
				{
					if (TaskDialog.Show(ResModule.LoadResString(227), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				else
				{
					if (TaskDialog.Show(ResModule.LoadResString(228, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				var dataDate = Workspace.Models.FindOptionDate(key.Id);
				if (dataDate == null) { return; }
				// check model status - Active/Export
				if (PolicyControl.CanUpdate(ModelUri.GetModelUri(dataDate.Uri)))
				{
					if (!ManagedAPI.DeleteOptionVersions(dataDate, arrIds)) { return; }
					// update browser dates
					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
					// delete from browser
					_IdeBrowser.RemoveSelected();
				}
				else
				{
					// unauthorized
					ErrorDialog.Show(GenericError.AccessDenied);
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Deletes the selected dates of the option named by the node id, on an OptionDates or
		/// CompareOptionDates node.
		/// </summary>
		public void DeleteOptionDate()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				if (key.RefType != KeyRefType.OptionDates && key.RefType != KeyRefType.CompareOptionDates) { return; }
				int[] arrIds = _IdeBrowser.GetSelOptionDateIds(TriState.Default).ToArray();
				if (arrIds.Length == 0) { return; }
				if (arrIds.Length == 1)
				{
					if (TaskDialog.Show(ResModule.LoadResString(437), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				else
				{
					if (TaskDialog.Show(ResModule.LoadResString(438, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				var option = Workspace.Models.FindOption(key.Id);
				if (option == null) { return; }
				// check permission and model type
				if (PolicyControl.CanUpdate(ModelUri.GetModelUri(option.Uri)))
				{
					if (!ManagedAPI.DeleteOptionDates(option, arrIds)) { return; }
					// update browser dates
					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
					// delete from browser
					_IdeBrowser.RemoveSelected();
				}
				else
				{
					// unauthorized
					ErrorDialog.Show(GenericError.AccessDenied);
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Deletes the selected versions of the structure date on a StructureVersions node, where
		/// key.Id is the structure date id.
		/// </summary>
		public void DeleteStructureVersion()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				if (key.RefType != KeyRefType.StructureVersions) { return; }
				int[] arrIds = _IdeBrowser.GetSelStructureVersionIds(TriState.Default).ToArray();
				if (arrIds.Length == 0) { return; }
				if (arrIds.Length == 1)
				{
					if (TaskDialog.Show(ResModule.LoadResString(227), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				else
				{
					if (TaskDialog.Show(ResModule.LoadResString(228, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				var dataDate = Workspace.Models.FindStructureDate(key.Id);
				if (dataDate == null) { return; }
				// check model status - Active/Export
				if (PolicyControl.CanUpdate(ModelUri.GetModelUri(dataDate.Uri)))
				{
					if (!ManagedAPI.DeleteStructureVersions(dataDate, arrIds)) { return; }
					// update browser dates
					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
					// delete from browser
					_IdeBrowser.RemoveSelected();
				}
				else
				{
					// unauthorized
					ErrorDialog.Show(GenericError.AccessDenied);
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Deletes the selected dates of the structure named by the node id, on a StructureDates or
		/// CompareStructureDates node.
		/// </summary>
		public void DeleteStructureDate()
		{
			if (PolicyControl.CanUpdateModels())
			{
				KeyInfo key = Folders.SelNodeInfo;
				if (key.RefType != KeyRefType.StructureDates && key.RefType != KeyRefType.CompareStructureDates) { return; }
				int[] arrIds = _IdeBrowser.GetSelStructureDateIds(TriState.Default).ToArray();
				if (arrIds.Length == 0) { return; }
				if (arrIds.Length == 1)
				{
					if (TaskDialog.Show(ResModule.LoadResString(437), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				else
				{
					if (TaskDialog.Show(ResModule.LoadResString(438, arrIds.Length), TaskDialogIcon.WarningShield, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) { return; }
				}
				var structure = Workspace.Models.FindStructure(key.Id);
				if (structure == null) { return; }
				// check permission and model type
				if (PolicyControl.CanUpdate(ModelUri.GetModelUri(structure.Uri)))
				{
					if (!ManagedAPI.DeleteStructureDates(structure, arrIds)) { return; }
					// update browser dates
					MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.SelModel);
					// delete from browser
					_IdeBrowser.RemoveSelected();
				}
				else
				{
					// unauthorized
					ErrorDialog.Show(GenericError.AccessDenied);
				}
			}
			else
			{
				// not enough privilege
				ErrorDialog.Show(GenericError.AccessDenied);
			}
		}

		/// <summary>
		/// Runs model deletion on a background worker through ServerProgressDialog, with
		/// ModelActions doing the server work; the base class passes the ids to OnDoWork and
		/// OnRunWorkerCompleted as arrays.
		/// </summary>
		private class ModelDeleteProgressDialog : ServerProgressDialog<ModelActions, int>
		{
			/// <summary>
			/// Builds the dialog around a new ModelActions instance whose timeout comes from the
			/// long-process timeout in global settings.
			/// </summary>
			public static ModelDeleteProgressDialog DeleteModels(int[] ids){
				return new ModelDeleteProgressDialog(MyApp.API.ModelActions.NewInstance(ObteTo.Gdm.API.ServerUri.GetTimeout(ObteTo.Gdm.Settings.GlobalSettings.LongProcessTimeout)), ids);
			}

			/// <summary>
			/// On success the result is the batch itself; on failure it is the actions' exception,
			/// so the completion handler can tell the two apart by type.
			/// </summary>
			protected override void OnDoWork(object sender, System.ComponentModel.DoWorkEventArgs e, int[] batch){
				if (this.Actions.DeleteModels(batch)){
					e.Result = batch;
					return;
				}
				e.Result = this.Actions.Exception;
			}

			protected override void OnRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e, int[] batch){
				// Only an int array result, a batch that was deleted, is announced to the IDE as a
				// model delete for those ids; an exception result sends nothing here.
				if (e.Result is int[]){
					MyApp.IdeMain.SendIdeMessage(this, new IdeMsgEventArgs(IdeMsg.Model, IdeMsgOption.Delete, new ExecutionEventArgs(batch, typeof(ModelInfo), ExecutionMethod.Deleted)));
				}
			}

			public ModelDeleteProgressDialog(ModelActions actions, int[] ids) : base(actions, ids){
				this.TitleText = "Deleting...";
				this.MainText = "Deleting Models...";
			}
		}
	}
}
