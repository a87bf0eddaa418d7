/*
 * Fills and draws the explorer's browser grid for the selected folder node, and shows or hides the
 * filters docking pane. Draw events from rptModels go to the built-in browser when this form owns
 * the selected key, and to the plugins otherwise. BrowseModels first clears shared state through
 * ResetBrowseInfo, then picks content from the node's RefType and the current _ViewMode. Imports
 * and folder clicks feed back in by re-raising the folder selection or by activating the form.
 * Most methods read IdeFolders.SelNodeInfo, and they share the _IdeBrowser, _ModelMngr,
 * FiltersView1 and DkPane2 objects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxXtremeDockingPane;
using AxXtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using Version = ObteTo.Gdm.API.Version;

namespace ObteTo.Gdm.Ide
{
	internal partial class frmExplorer : IdeFormExt, IBrowserCtlExt, IWorkspaceCtlExt , IPersistenceStore , IPersistence, IDataChartCtlExt
	{
		/// <summary>
		/// The filter highlight runs before the active-tab check, so it applies even when the tab
		/// is inactive. For an owned PluginFolder node only column 0 gets custom drawing. Other
		/// owned nodes go to the browser, and nodes this form does not own go to the plugins along
		/// with the node info.
		/// </summary>
		private void rptModels_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
		{
			GdmExtensions.HighlightFilter(rptModels, e);

			if (!IsActiveTab())
				return;

			try
			{
				var ni = IdeFolders.SelNodeInfo;
				var ide = new IdeBrowserDrawItemEventArgs(e);
				if (IsKeyOwned(ni))
				{
					if (ni.RefType == KeyRefType.PluginFolder)
					{
						if (ide.ColumnIndex == 0)
						{
							// The record's Tag is cast to string and used as the key into
							// PluginsNode.Nodes, so it must hold the plugin node's key or the
							// lookup fails inside the try.
							var im = IdeFolders.GetImage(IdeFolders.PluginsNode.Nodes[(string)ide.Record.Tag].ImageKey);
							// The icon is drawn 2 pixels right of and 1 pixel below the cell's
							// top-left corner.
							ide.Graphics.DrawImage(im,new Point(ide.CellBounds.Left + 2, ide.CellBounds.Top + 1));
							ide.Handled = true;
						}
					}
					else
						_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDrawItem, ide));
				}
				else
					_Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserDrawItem, ide), ni);

				// Default drawing is suppressed only when a handler set Handled. For example, if
				// nothing handled the item, doDefault becomes true and the grid draws the cell
				// itself.
				e.doDefault = !ide.Handled;
				ide.Dispose();
			}
			catch { }
		}

		/// <summary>
		/// Uses the same ownership routing as rptModels_DrawItem for preview rows, but applies no
		/// filter highlight and has no plugin-folder special case.
		/// </summary>
		private void rptModels_DrawPreviewItem(object sender, _DReportControlEvents_DrawPreviewItemEvent e)
		{
			if (!IsActiveTab())
				return;

			try
			{
				var ni = IdeFolders.SelNodeInfo;
				var ide = new IdeBrowserDrawItemEventArgs(e);
				if (IsKeyOwned(ni))
					_IdeBrowser.ProcessEvents(new IdeMsgEventArgs(IdeMsg.BrowserDrawPreviewItem, ide));
				else
					_Plugins.SendIdeMessage(sender, new IdeMsgEventArgs(IdeMsg.BrowserDrawPreviewItem, ide), ni);

				e.doDefault = !ide.Handled;
				ide.Dispose();
			}
			catch { }
		}

		private void frmExplorer_IdeImported(object sender, ExecutionEventArgs e)
		{
			// Ignores every execution event except completed imports.
			if (e.Method != ExecutionMethod.Imported)
				return;

			WaitCursor.Show();
			// e.Item is cast directly to TransformFormat, while e.Data uses "as" and becomes null
			// if it is not a StringCollection.
			var tf = (TransformFormat)e.Item;
			var sc = e.Data as StringCollection;
			// reload after changing chart
			var ni = IdeFolders.SelNodeInfo;
			// Only GDMXGDAPP imports are handled, and only while a plugin group node is selected.
			// In that case the imported strings decide whether the current node is reloaded.
			if (tf == TransformFormat.GDMXGDAPP && ni.RefType == KeyRefType.PluginsGroup)
			{
				switch(ni.Code)
				{
					case "528":
						if (sc.ContainsStartingWith("datachart://", true))
						{
							IdeFolders.RaiseOnAfterSelect();
							return;
						}

						break;
					case "527":
						if (sc.ContainsStartingWith("workspace://", true))
							IdeFolders.RaiseOnAfterSelect();

						break;
				}
			}
		}

		private void frmExplorer_IdeFolderClick(object sender, IdeFolderNodeEventArgs e)
		{
			// && binds tighter than ||, so this reads: owned by this form, or owned by a plugin
			// that is also an explorer. Clicks on any other plugin node do not activate this form.
			if (IsKeyOwned(e.NodeInfo) || _Plugins.IsKeyOwned(e.NodeInfo) && _Plugins.IsKeyExplorer(e.NodeInfo))
			{
				// avoid plugin focus, but keep filtered explorer focus
				if (!IsActiveTab())
					Activate();
			}
		}

		private void FiltersView1_TogglePane(object sender, EventArgs e)
		{
			// The pane's visibility follows FiltersView1.HasColumns: it is shown when there are
			// columns and hidden when there are none.
			if (FiltersView1.HasColumns)
				ShowFiltersPane();
			else
				HideFiltersPane();
		}

		private void FiltersView1_ViewChanging(object sender, EventArgs e)
		{
			// Does nothing when the docking manager or its panes are absent, or when ViewMode is
			// already Filter.
			if (DkPane2 == null || DkPane2.PanesCount == 0 || FiltersView1.ViewMode == FiltersViewMode.Filter)
				return;

			// Pins the filters pane to FiltersView1's minimum height, then recalculates and
			// normalizes the dock layout so the pane takes that height.
			DkPane2.FindPane(PaneId.ViewFilters).SetHeightLimit(FiltersView1.MinimumSize.Height);
			DkPane2.RecalcLayout();
			DkPane2.NormalizeSplitters();
		}

		private void FiltersView1_ViewChanged(object sender, EventArgs e)
		{
			// Acts only once the view is in Filter mode and the docking panes exist.
			if (DkPane2 == null || DkPane2.PanesCount == 0 || FiltersView1.ViewMode != FiltersViewMode.Filter)
				return;

			var dp = DkPane2.FindPane(PaneId.ViewFilters);
			// The height is first fixed at 76 and the layout is settled at that size. Only then is
			// the limit set again with 76 and 180, so the new limit applies to an already-resized
			// pane.
			dp.SetHeightLimit(76);
			DkPane2.RecalcLayout();
			DkPane2.NormalizeSplitters();
			dp.SetHeightLimit(76, 180);
		}

		private void BrowseModels(bool isNew)
		{
			// The node info is read before ResetBrowseInfo, which clears the browser, _ModelMngr,
			// _RaisedFiltersChanged and _SelCol. Both branches below start from that cleared
			// state.
			var ki = IdeFolders.SelNodeInfo;
			ResetBrowseInfo();

			// A new browse clears the menu filter and the info text, resets the browser, and loads
			// content for the node. A non-new browse only re-runs ShowResults for certain node
			// types.
			if (isNew)
			{

				Menus.ClearFilter();
				_IdeBrowser.Reset();

				cbModels.InfoText = null;

				KeyRefType karrayGdm = ki.RefType;

				switch (karrayGdm)
				{
					case KeyRefType.SuppliersFolder:
						// A non-positive Id leaves the browser empty for a suppliers folder.
						if (ki.Id > 0)
							_IdeBrowser.ShowModels(Types.DataSuppliers.FindContent(ki.Id));
						break;
					case KeyRefType.DataSupplierCode:
						_IdeBrowser.ShowModels(ki.Code);
						break;
					case KeyRefType.DataSupplier:
						_IdeBrowser.ShowModels(Types.DataSuppliers.Find(ki.Id));
						break;
					case KeyRefType.DataPackage:
					case KeyRefType.DataPackagesFolder:
						// DataPackage and DataPackagesFolder both look up a package by Id. The
						// node's RefType is passed along with true, so the browser receives which
						// of the two was selected.
						_IdeBrowser.ShowModels(((TypesManager)Data).DataPackages.Find(ki.Id), ki.RefType, true);
						break;
					case KeyRefType.DataSetPackage:
						_IdeBrowser.ShowModels(((TypesManager)Data).DataPackages.FindDatasetPackage(ki.Id));
						break;
					case KeyRefType.ImportFormula:
						_IdeBrowser.ShowModels(Types.Formulas.Find(ki.Id));
						break;
					case KeyRefType.ModelsFolder:
						// A view mode with no case here leaves the browser in the cleared state
						// from ResetBrowseInfo. The same holds for every nested _ViewMode switch
						// below.
						switch (_ViewMode)
						{
							case IdeViewMode.Properties:
								_IdeBrowser.ShowModels(Workspace.Models.ToModelInfos());
								break;
							case IdeViewMode.VersionBrowser:
								_IdeBrowser.ShowVersions(Workspace.Models);
								break;
						}
						break;
					case KeyRefType.Model:
						switch (_ViewMode)
						{
							case IdeViewMode.Properties:
								_IdeBrowser.ShowModelData(Workspace.Models.Find(ki.Id));
								break;
							case IdeViewMode.VersionBrowser:
								_IdeBrowser.ShowVersions(Workspace.Models.Find(ki.Id));
								break;
							case IdeViewMode.ViewLinks:
								// The links are kept in _ModelMngr.SelLinks and then shown against
								// Workspace.Models.SelModel rather than a lookup by ki.Id.
								_ModelMngr.SelLinks = API.GetLinksFromModel(ki.Id);
								_IdeBrowser.ShowModelLinks(Workspace.Models.SelModel, _ModelMngr.SelLinks);
								break;
							case IdeViewMode.ViewEvents:
								// Events, and identities below, are kept in _ModelMngr so they
								// outlive this call until the next ResetBrowseInfo. They are
								// fetched by the node Id and an OriginKind that matches the node
								// type.
								_ModelMngr.SelEvents = API.GetEvents(ki.Id, OriginKind.Model);
								_IdeBrowser.ShowEvents(_ModelMngr.SelEvents);
								break;
							case IdeViewMode.ViewIdentities:
								_ModelMngr.SelIdentities = API.GetIdentities(ki.Id, OriginKind.Model);
								_IdeBrowser.ShowIdentities(_ModelMngr.SelIdentities);
								break;
							case IdeViewMode.ViewAudit:
								_IdeBrowser.ShowAuditInfos(Workspace.Models.SelModelUri);
								break;
						}
						break;
					case KeyRefType.ModelProperties:
						_ModelMngr.ShowModelProperties(ki);
						break;
					case KeyRefType.ModelFilters:
						// The filters view is built from the selected model and the node Code
						// before GetCriteria is read. Results therefore reflect the filters just
						// loaded.
						FiltersView1.ShowFilters(Workspace.Models.SelModel, ki.Code);
						_IdeBrowser.ShowResults(FiltersView1.GetCriteria());
						break;
					case KeyRefType.Profile:
						switch (_ViewMode)
						{
							case IdeViewMode.Properties:
								_IdeBrowser.ShowVersions(Workspace.Models.FindProfile(ki.Id));
								break;
							case IdeViewMode.ViewEvents:
								_ModelMngr.SelEvents = API.GetEvents(ki.Id, OriginKind.Profile);
								_IdeBrowser.ShowEvents(_ModelMngr.SelEvents);
								break;
							case IdeViewMode.ViewIdentities:
								_ModelMngr.SelIdentities = API.GetIdentities(ki.Id, OriginKind.Profile);
								_IdeBrowser.ShowIdentities(_ModelMngr.SelIdentities);
								break;
							case IdeViewMode.ViewAudit:
								_IdeBrowser.ShowAuditInfos(Workspace.Models.SelProfileUri);
								break;
						}
						break;
					case KeyRefType.Version:
						switch (_ViewMode)
						{
							case IdeViewMode.ViewEvents:
								_ModelMngr.SelEvents = API.GetEvents(ki.Id, OriginKind.Version);
								_IdeBrowser.ShowEvents(_ModelMngr.SelEvents);
								break;
							case IdeViewMode.ViewAudit:
								_IdeBrowser.ShowAuditInfos(Workspace.Models.SelVersionUri);
								break;
						}
						break;
					case KeyRefType.CurveDate:
					case KeyRefType.CurveMonthDate:
						switch (_ViewMode)
						{
							case IdeViewMode.Properties:
								// CurveDate and CurveMonthDate share this path. The node's "Month"
								// and "Year" parameters are passed through as integers to narrow
								// the dates shown. Matrix, option and structure dates below use
								// the same scheme.
								_IdeBrowser.ShowCurveDates(Workspace.Models.FindCurve(ki.Id), ki.GetParameterAsInteger("Month"), ki.GetParameterAsInteger("Year"));
								break;
							case IdeViewMode.ViewEvents:
								_ModelMngr.SelEvents = API.GetEvents(ki.Id, OriginKind.CurveDate);
								_IdeBrowser.ShowEvents(_ModelMngr.SelEvents);
								break;
							case IdeViewMode.ViewIdentities:
								_ModelMngr.SelIdentities = API.GetIdentities(ki.Id, OriginKind.CurveDate);
								_IdeBrowser.ShowIdentities(_ModelMngr.SelIdentities);
								break;
							case IdeViewMode.ViewAudit:
								_IdeBrowser.ShowAuditInfos(Workspace.Models.SelCurveUri);
								break;
						}
						break;
					case KeyRefType.CurveVersion:
						_IdeBrowser.ShowCurveVersions(Workspace.Models.FindCurveDate(ki.Id));
						break;
					case KeyRefType.MatrixDate:
					case KeyRefType.MatrixMonthDate:
						switch (_ViewMode)
						{
							case IdeViewMode.Properties:
								_IdeBrowser.ShowMatrixDates(Workspace.Models.FindMatrix(ki.Id), ki.GetParameterAsInteger("Month"), ki.GetParameterAsInteger("Year"));
								break;
							case IdeViewMode.ViewEvents:
								_ModelMngr.SelEvents = API.GetEvents(ki.Id, OriginKind.MatrixDate);
								_IdeBrowser.ShowEvents(_ModelMngr.SelEvents);
								break;
							case IdeViewMode.ViewIdentities:
								_ModelMngr.SelIdentities = API.GetIdentities(ki.Id, OriginKind.MatrixDate);
								_IdeBrowser.ShowIdentities(_ModelMngr.SelIdentities);
								break;
							case IdeViewMode.ViewAudit:
								_IdeBrowser.ShowAuditInfos(Workspace.Models.SelMatrixUri);
								break;
						}
						break;
					case KeyRefType.MatrixVersion:
						_IdeBrowser.ShowMatrixVersions(Workspace.Models.FindMatrixDate(ki.Id));
						break;
					case KeyRefType.MatrixTenorsFolder:
						_IdeBrowser.ShowMatrixTenors(Workspace.Models.FindMatrix(ki.Id));
						break;
					case KeyRefType.MatrixTenorVersionsFolder:
						switch (_ViewMode)
						{
							case IdeViewMode.Properties:
								_IdeBrowser.ShowMatrixTenorVersions(Workspace.Models.FindMatrixTenor(ki.Id));
								break;
							case IdeViewMode.ViewIdentities:
								_ModelMngr.SelIdentities = API.GetIdentities(ki.Id, OriginKind.MatrixTenorVersion);
								_IdeBrowser.ShowIdentities(_ModelMngr.SelIdentities);
								break;
						}
						break;
					case KeyRefType.GlobalDataGroup:
						switch (_ViewMode)
						{
							case IdeViewMode.Properties:
								// For groups, Properties shows the group's models and
								// VersionBrowser shows its constituents. Global, local and shared
								// groups differ only in which collection FindChild searches.
								_IdeBrowser.ShowModels(Data.GlobalGroups.FindChild(ki.Id), GroupModelKind.GroupModels);
								break;
							case IdeViewMode.VersionBrowser:
								_IdeBrowser.ShowModels(Data.GlobalGroups.FindChild(ki.Id), GroupModelKind.Constituents);
								break;
							case IdeViewMode.ViewEvents:
								_ModelMngr.SelEvents = API.GetEvents(ki.Id, OriginKind.Group);
								_IdeBrowser.ShowEvents(_ModelMngr.SelEvents);
								break;
							case IdeViewMode.ViewIdentities:
								_ModelMngr.SelIdentities = API.GetIdentities(ki.Id, OriginKind.Group);
								_IdeBrowser.ShowIdentities(_ModelMngr.SelIdentities);
								break;
							case IdeViewMode.ViewAudit:
								_IdeBrowser.ShowAuditInfos(IdeFolders.SelGroupUri);
								break;
						}
						break;
					case KeyRefType.LocalDataGroup:
						switch (_ViewMode)
						{
							case IdeViewMode.Properties:
								_IdeBrowser.ShowModels(Data.LocalGroups.FindChild(ki.Id), GroupModelKind.GroupModels);
								break;
							case IdeViewMode.VersionBrowser:
								_IdeBrowser.ShowModels(Data.LocalGroups.FindChild(ki.Id), GroupModelKind.Constituents);
								break;
							case IdeViewMode.ViewEvents:
								_ModelMngr.SelEvents = API.GetEvents(ki.Id, OriginKind.Group);
								_IdeBrowser.ShowEvents(_ModelMngr.SelEvents);
								break;
							case IdeViewMode.ViewIdentities:
								_ModelMngr.SelIdentities = API.GetIdentities(ki.Id, OriginKind.Group);
								_IdeBrowser.ShowIdentities(_ModelMngr.SelIdentities);
								break;
							case IdeViewMode.ViewAudit:
								_IdeBrowser.ShowAuditInfos(IdeFolders.SelGroupUri);
								break;
						}
						break;
					case KeyRefType.SharedDataGroup:
						switch (_ViewMode)
						{
							case IdeViewMode.Properties:
								_IdeBrowser.ShowModels(Data.SharedGroups.FindChild(ki.Id), GroupModelKind.GroupModels);
								break;
							case IdeViewMode.VersionBrowser:
								_IdeBrowser.ShowModels(Data.SharedGroups.FindChild(ki.Id), GroupModelKind.Constituents);
								break;
							case IdeViewMode.ViewEvents:
								_ModelMngr.SelEvents = API.GetEvents(ki.Id, OriginKind.Group);
								_IdeBrowser.ShowEvents(_ModelMngr.SelEvents);
								break;
							case IdeViewMode.ViewIdentities:
								_ModelMngr.SelIdentities = API.GetIdentities(ki.Id, OriginKind.Group);
								_IdeBrowser.ShowIdentities(_ModelMngr.SelIdentities);
								break;
							case IdeViewMode.ViewAudit:
								_IdeBrowser.ShowAuditInfos(IdeFolders.SelGroupUri);
								break;
						}
						break;
					case KeyRefType.Template:
					{
						// ShowFilters runs first. _RaisedFiltersChanged was cleared by
						// ResetBrowseInfo above, so it is true here only if the calls made since
						// then set it. In that case the browser is not filled here.
						var t = ((TypesManager)Data).Templates.FindChild(ki.Id);
						FiltersView1.ShowFilters(t);
						if (!_RaisedFiltersChanged)
						{
							// With active filters the browser shows the criteria results,
							// otherwise all models of the template.
							if (FiltersView1.IsFiltered)
								_IdeBrowser.ShowResults(FiltersView1.GetCriteria());
							else
								_IdeBrowser.ShowModels(t, true);
						}

						break;
					}
					case KeyRefType.TemplateView:
					{
						// Works the same as the Template case, but the lookup is in TemplateViews.
						ObteTo.Gdm.API.TemplateView t = ((TypesManager)Data).TemplateViews.Find(ki.Id);
						FiltersView1.ShowFilters(t);
						if (!_RaisedFiltersChanged)
						{
							if (FiltersView1.IsFiltered)
								_IdeBrowser.ShowResults(FiltersView1.GetCriteria());
							else
								_IdeBrowser.ShowModels(t, true);
						}

						break;
					}
					case KeyRefType.OptionDate:
					case KeyRefType.OptionMonthDate:
						switch (_ViewMode)
						{
							case IdeViewMode.Properties:
								_IdeBrowser.ShowOptionDates(Workspace.Models.FindOption(ki.Id), ki.GetParameterAsInteger("Month"), ki.GetParameterAsInteger("Year"));
								break;
							case IdeViewMode.ViewEvents:
								_ModelMngr.SelEvents = API.GetEvents(ki.Id, OriginKind.OptionDate);
								_IdeBrowser.ShowEvents(_ModelMngr.SelEvents);
								break;
							case IdeViewMode.ViewIdentities:
								_ModelMngr.SelIdentities = API.GetIdentities(ki.Id, OriginKind.OptionDate);
								_IdeBrowser.ShowIdentities(_ModelMngr.SelIdentities);
								break;
							case IdeViewMode.ViewAudit:
								_IdeBrowser.ShowAuditInfos(Workspace.Models.SelOptionUri);
								break;
						}
						break;
					case KeyRefType.OptionVersion:
						_IdeBrowser.ShowOptionVersions(Workspace.Models.FindOptionDate(ki.Id));
						break;
					case KeyRefType.OptionTenorsFolder:
						_IdeBrowser.ShowOptionTenors(Workspace.Models.FindOption(ki.Id));
						break;
					case KeyRefType.OptionTenorVersionsFolder:
						_IdeBrowser.ShowOptionTenorVersions(Workspace.Models.FindOptionTenor(ki.Id));
						break;
					case KeyRefType.StructureDate:
					case KeyRefType.StructureMonthDate:
						switch (_ViewMode)
						{
							case IdeViewMode.Properties:
								_IdeBrowser.ShowStructureDates(Workspace.Models.FindStructure(ki.Id), ki.GetParameterAsInteger("Month"), ki.GetParameterAsInteger("Year"));
								break;
							case IdeViewMode.ViewAudit:
								_IdeBrowser.ShowAuditInfos(Workspace.Models.SelStructureUri);
								break;
						}
						break;
					case KeyRefType.StructureVersion:
						_IdeBrowser.ShowStructureVersions(Workspace.Models.FindStructureDate(ki.Id));
						break;
					case KeyRefType.TenorsFolder:
						_IdeBrowser.ShowTenors(Workspace.Models.FindCurve(ki.Id));
						break;
					case KeyRefType.TenorVersionsFolder:
						switch (_ViewMode)
						{
							case IdeViewMode.Properties:
								_IdeBrowser.ShowTenorVersions(Workspace.Models.FindTenor(ki.Id));
								break;
							case IdeViewMode.ViewIdentities:
								_ModelMngr.SelIdentities = API.GetIdentities(ki.Id, OriginKind.TenorVersion);
								_IdeBrowser.ShowIdentities(_ModelMngr.SelIdentities);
								break;
						}
						break;
					case KeyRefType.SearchInfo:
						// Saved search results are shown only while _SearchInfo.Status is true.
						if (_SearchInfo.Status)
							_IdeBrowser.ShowResults(_SearchInfo.Criteria);
						break;
				}
			}
			else
			{
				// The non-new path never reloads content. It calls ShowResults with no arguments
				// for the listed node types, and for dated, model, profile and version nodes only
				// in the audit view. Any other type stays cleared.
				KeyRefType karrayGdm = ki.RefType;
				switch (karrayGdm)
				{
						case KeyRefType.SuppliersFolder:
						case KeyRefType.GlobalDataGroup:
						case KeyRefType.LocalDataGroup:
						case KeyRefType.SharedDataGroup:
							_IdeBrowser.ShowResults();
							break;
						case KeyRefType.DataSupplierCode:
						case KeyRefType.DataSupplier:
						case KeyRefType.ImportFormula:
						case KeyRefType.Template:
						case KeyRefType.TemplateView:
							_IdeBrowser.ShowResults();
							break;
						case KeyRefType.DataPackage:
						case KeyRefType.DataSetPackage:
						case KeyRefType.DataPackagesFolder:
							_IdeBrowser.ShowResults();
							break;
						case KeyRefType.ModelFilters:
						case KeyRefType.SelectionCriteria:
						case KeyRefType.SearchInfo:
							_IdeBrowser.ShowResults();
							break;
						case KeyRefType.CurveDate:
						case KeyRefType.MatrixDate:
						case KeyRefType.Model:
						case KeyRefType.OptionDate:
						case KeyRefType.Profile:
						case KeyRefType.StructureDate:
						case KeyRefType.Version:
							if (_ViewMode == IdeViewMode.ViewAudit)
								_IdeBrowser.ShowResults();
							break;
				}
			}
		}

		private void SelectConsolidatedVersion()
		{
			// Returns when nothing is selected. Selected items of any other type are ignored.
			var oo = _IdeBrowser.GetSelItem<object>();
			if (oo == null) return;
			if (oo is Version ver)
			{
				var verOld = ver;
				// align model to version!
				Workspace.Models.SelectProfile(verOld.ProfileId);
				_IdeBrowser.SelectVersion(verOld.Id);
			}
			else if (oo is CurveVersion)
			{
				var verOld = (CurveVersion)oo;
				// align curve to version!
				Workspace.Models.SelectCurveDate(verOld.CurveDateId);
				_IdeBrowser.SelectCurveVersion(verOld.Id);
			}
			else if (oo is MatrixVersion)
			{
				var verOld = (MatrixVersion)oo;
				// align matrix to version!
				Workspace.Models.SelectMatrixDate(verOld.MatrixDateId);
				_IdeBrowser.SelectMatrixVersion(verOld.Id);
			}
			else if (oo is OptionVersion)
			{
				var verOld = (OptionVersion)oo;
				// align option to version!
				Workspace.Models.SelectOptionDate(verOld.OptionDateId);
				_IdeBrowser.SelectOptionVersion(verOld.Id);
			}
			else if (oo is StructureVersion)
			{
				var verOld = (StructureVersion)oo;
				// align structure to version!
				Workspace.Models.SelectStructureDate(verOld.StructureDateId);
				_IdeBrowser.SelectStructureVersion(verOld.Id);
			}
		}

		private void ResetBrowseInfo()
		{
			// Clears the browser and model manager state and drops the filters-changed flag and
			// _SelCol. BrowseModels relies on this before every browse.
			_IdeBrowser.Clear();
			_ModelMngr.Reset();
			_RaisedFiltersChanged = false;
			_SelCol = null;
		}

		#region IBrowserCtlExt
		public bool IsFiltersPaneShown()
		{
			// The pane counts as shown only if it exists and is not closed.
			var dp = DkPane2.FindPane(PaneId.ViewFilters);
			return dp != null && !dp.Closed;
		}

		public void ShowFiltersPane()
		{
			var dp = DkPane2.FindPane(PaneId.ViewFilters);
			// Only a closed, existing pane is reopened. After ShowPane, the filters layout is
			// recalculated and DoEvents processes pending messages so the pane updates before
			// returning.
			if (dp == null || !dp.Closed) return;
			DkPane2.ShowPane(dp.Id);
			FiltersView1.RecalcLayout();
			Application.DoEvents();

		}

		public void HideFiltersPane()
		{
			// Passes a default KeyInfo to the private overload, which decides on its RefType.
			HideFiltersPane(default);
		}

		private void HideFiltersPane(KeyInfo ki)
		{
			// ModelFilters, Template and TemplateView keep the pane open because those nodes
			// display their filters in it.
			switch (ki.RefType)
			{
				case KeyRefType.ModelFilters:
				case KeyRefType.Template:
				case KeyRefType.TemplateView:
					break;
				default:
					var dp = DkPane2.FindPane(PaneId.ViewFilters);
					if (dp != null && !dp.Closed)
					{
						// Closing comes first; then the filters are cleared and the layout is
						// recalculated, and DoEvents processes pending messages so the change is
						// applied right away.
						dp.Close();
						FiltersView1.ClearFilters();
						FiltersView1.RecalcLayout(); 
						Application.DoEvents();
					}

					break;
			}
		}
		#endregion
	}
}
