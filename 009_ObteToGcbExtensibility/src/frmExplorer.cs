/*
 * Handles the explorer form's product, curve folder and curve group commands. Each action reads
 * the current selection from the browser or folder tree, opens a Manager dialog or asks for
 * confirmation, calls the managed API, and then mirrors the change in the browser list and, where
 * the tree node is fully loaded, in the folder tree. Contract profiles and dates load on a
 * background worker whose completion fills the profile band list or the date picker.
 * ShowContractData then charts the selected product, switched to the one selected profile.
 * _ViewMode decides whether new folders and groups appear in the browser directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gcb.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.WebSockets;

using Ixbetia.WinACL;

using AxXtremeDockingPane;
using AxXtremeReportControl;
using XtremeReportControl;
using XtremeCommandBars;
using XtremeDockingPane;

using ObteTo.Gdm;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.Extensibility
{
	partial class frmExplorer : IdeFormExt
	{
		#region Form Members

		IdeBrowserExt _IdeBrowser;
		IdeViewMode _ViewMode;
		KeyInfo _SelNode;
		ReportColumn _SelCol;
		/// <summary>
		/// Product commands allowed for the selected source, set by ToggleProductCmds: Edit, Delete
		/// and Export for the two named sources, Export for any other source, and None when no
		/// source is given.
		/// </summary>
		MenuCmdFlag _ProductCmds;
		bool _Dragging;
		Rectangle _DragBox;
		bool _ByCode;
		Timer _DelayTimer;
		/// <summary>
		/// Worker that loads contract profiles or dates. ShowContractDates cancels it and replaces
		/// it, and its completion handler sets it back to null only while it is still the current
		/// worker.
		/// </summary>
		BackgroundWorker _CurveWorker;
		BackgroundWorker _DocWorker;
		DocViewContext _DocViewInfo;
		int _SelItemId;
		int _ActiveItemId;

		#endregion

		#region Designer Members

		private IContainer components;
		internal Panel pnlBase;
		internal Panel pnlBrowser;
		internal CaptionBar cbCurves;
		internal AxDockingPane DkPane1;
		internal AxReportControl rptCurves;
		internal Panel pnlVersions;
		internal AxReportControl rptVersions;
		internal OnDatePicker DatePkr;
		internal BandList blProfiles;
		private CurveDataChart CurveDataChart1;
		internal Panel pnlCurves;
		internal AxDockingPane DkPane2;
		private Panel pnlRptBase;
		internal Panel pnlFltBase;
		internal FiltersView FiltersView1;
		private Panel pnlProfiles;

		#endregion

		/// <summary>
		/// Refresh contract curve data
		/// </summary>
		private void ShowContractData()
		{
			// There is nothing to chart unless a product is selected.
			var info = _IdeBrowser.GetSelItem<ProductInfo>();

			if (info == null)
				return;

			// With exactly one profile selected, a clone of the product takes that profile's name
			// and type, so the browser's selected item is left unchanged. With no profile or
			// several profiles selected, the product's own default profile is charted.
			if (blProfiles.SelectedCount == 1)
			{
				var profile = blProfiles.SelectedItems[0].Tag as ProfileInfo;
				info = info.Clone();
				info.DefaultProfile = profile.Name;
				info.Type = profile.Type;
			}

			// The chart uses the date chosen in the date picker, whose range ShowContractDates
			// fills.
			CurveDataChart1.AddContractData(info, DatePkr.SelectedValue);
			WaitCursor.Reset();
		}

		/// <summary>
		/// Show available start dates or publish dates
		/// </summary>
		/// <param name="loadProfiles">Load profiles</param>
		private void ShowContractDates(bool loadProfiles)
		{
			var info = _IdeBrowser.GetSelItem<ProductInfo>();
			// When loading profiles, the product's default profile is kept. Otherwise the first
			// selected band key names the profile whose dates are wanted.
			var profile = loadProfiles ? info.DefaultProfile : blProfiles.SelectedKeys.FirstOrDefault();
			ProfileInfo[] pfs = null;
			DateTime[] dts = new DateTime[] { };
			
			// Any earlier worker is cancelled before the new one is stored in _CurveWorker.
			CancelCurveWorker();

			_CurveWorker = new BackgroundWorker() { WorkerSupportsCancellation = true };
			_CurveWorker.DoWork += (sender, e) =>
			{
				// This runs off the UI thread and writes only captured locals, never the controls.
				// The completion handler applies the results.
				if (loadProfiles)
					pfs = GcbAPI.GetProfiles(info.ToString()).ToArray();
				else if (!string.IsNullOrEmpty(profile))
				{
					// The profile is matched by name, ignoring case. If no profile matches, the
					// dates are requested for the selected key against the unchanged product.
					ProfileInfo pf = GcbAPI.GetProfiles(info.ToString()).FirstOrDefault(p => string.Equals(p.Name, profile, StringComparison.OrdinalIgnoreCase));

					if (pf != null)
					{
						info = info.Clone();
						info.DefaultProfile = pf.Name;
						info.Type = pf.Type;
					}

					var dates = GcbAPI.GetContractOnDates(info.ToString(), info.DefaultProfile);
					// A null date list becomes an empty array, so the picker always receives an
					// array.
					dts = dates?.ToArray() ?? new DateTime[] { };
				}

				// The triple holds loadProfiles, dates and profiles, in that order. It is wrapped
				// in a one-element array and unwrapped again at index 0 on completion.
				e.Result = new[] { new object[] { loadProfiles, dts, pfs } };
			};
			_CurveWorker.RunWorkerCompleted += (sender, e) =>
			{
				if (e.Error == null)
				{
					// Results are dropped when cancellation was requested and the same product is
					// still selected, comparing the product strings without regard to case. In
					// every other case they are applied.
					if (((BackgroundWorker)sender).CancellationPending && string.Equals(info.ToString(), _IdeBrowser.GetSelItem<ProductInfo>()?.ToString(), StringComparison.OrdinalIgnoreCase))
						return;

					if (e.Result != null)
					{
						DateTime[] dates;
						object[] result = (object[])(e.Result as object[])[0];

						// In profile mode the band list is rebuilt and the picker receives an
						// empty range. In date mode the picker receives the loaded dates.
						if ((bool)result[0])
						{
							// One band per profile, keyed by its name, the profile as its tag.
							blProfiles.Clear();
							// A null profile array is treated as empty, which leaves the band list
							// cleared.
							foreach (ProfileInfo pf in (ProfileInfo[])result[2] ?? new ProfileInfo[0])
								blProfiles.Add(pf.Name, pf.Name).Tag = pf;
							dates = new DateTime[] { };
						}
						else
						{
							dates = (DateTime[])result[1];
						}

						DatePkr.SetRange(dates);
					}
				}

				// Cleared when the current worker completes, including on errors, so
				// CancelCurveWorker sees no running worker afterwards; a replaced worker's
				// completion leaves the newer worker in place.
				if (sender == _CurveWorker) _CurveWorker = null;
			};
			_CurveWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Creates a new product.
		/// </summary>
		/// <param name="clone">true to copy settings; otherwise false</param>
		private void CreateProduct(bool clone = false)
		{
			Product product;

			// Cloning copies the selected product's settings but clears its name, code and market
			// basis, so those start empty in the dialog.
			if (clone)
			{
				product = new Product();
				product.CopyFrom(_IdeBrowser.GetSelItem<ProductInfo>());
				product.Name = product.Code = product.MarketBasis = null;
			}
			else
			{
				KeyInfo key = Folders.SelNodeInfo;

				product = new Product();

				// Otherwise the new product is pre-filled from the selected tree node. A source
				// node gives only the source. Commodity, supplier and data nodes take the source
				// from the nearest source ancestor and split the key code on '|' into supplier,
				// commodity and product: "S|C|P" fills all three, while "S" fills only the
				// supplier. Any other node leaves the product empty.
				switch (key.RefType)
				{
					case KeyRefType.SOURCE:
						product.Source = key.Code;
						break;
					case KeyRefType.COMMODITY:
					case KeyRefType.SUPPLIER:
					case KeyRefType.DATA:
						product.Source = KeyInfo.GetCode(Folders.SelNode.FindParent(KeyRefType.SOURCE).Name);
						var args = key.Code.Split('|');

						if (args.Length > 0)
							product.Supplier = args[0];

						if (args.Length > 1)
							product.Commodity = args[1];

						if (args.Length > 2)
							product.Product = args[2];

						break;
				}
			}

			// On cancel nothing changes. On OK the dialog's saved product is synced to the
			// plugin's product folder before it is added to the browser.
			if (Manager.ShowAddProduct(product) != DialogResult.OK)
				return;

			Plugin.SyncProductFolder(Manager.SelProduct);
			_IdeBrowser.AddProduct(Manager.SelProduct, true);
		}

		/// <summary>
		/// Modified a product.
		/// </summary>
		private void EditProduct()
		{
			ProductInfo product = _IdeBrowser.GetSelItem<ProductInfo>();

			if (Manager.ShowEditProduct(product) != DialogResult.OK)
				return;

			// Same order as in CreateProduct: the folder is synced first, then the row in the
			// browser is updated.
			Plugin.SyncProductFolder(Manager.SelProduct);
			_IdeBrowser.UpdateProduct(Manager.SelProduct);
		}

		/// <summary>
		/// Deletes a product.
		/// </summary>
		private void DeleteProduct()
		{
			// The single-product and multi-product branches differ in their prompts, in how curves
			// are matched and in their error messages.
			var products = _IdeBrowser.GetSelItems<ProductInfo>(TriState.True).ToArray();

			if (products.Length == 1)
			{
				ProductInfo product = products[0];
				// The "I" format of the product is matched against the curves' products to list
				// curves that still use it.
				string msg = product.ToString("I");
				var curveNames = Manager.CurveDefinitions.Where(c => string.Equals(c.Product, msg, StringComparison.OrdinalIgnoreCase)).Select(c => c.Name).ToArray();
				string reason = ResModule.LoadResString(303, product.Code);

				// When any curve definition refers to the product, the prompt lists those curves
				// with a copy link and a warning icon. Answering No in either prompt stops the
				// delete.
				if (curveNames.Length != 0)
				{
					reason = string.Concat(reason, ResModule.LoadResString(305, curveNames.Join("\r\n"), TaskDialog.CreateHyperlink("Copy", TaskDialogHyperlink.CopyContent)));

					if (TaskDialog.Show("Delete Product", reason, TaskDialogIcon.ShieldWarningBar, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
						return;
				}
				else
				{
					if (TaskDialog.Show(reason, TaskDialogIcon.Information, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
						return;
				}
				
				// Deleting needs both the general product-delete policy and permission on the
				// product's URI. Either denial shows an error and deletes nothing, and the browser
				// row is removed only when the API reports success.
				if (PolicyControl.CanDeleteProducts())
				{
					if (!PolicyControl.CanDelete(products[0].Uri))
						ErrorDialog.Show(GenericError.DeleteDenied, products[0].Uri);
					else
					{
						if (ManagedAPI.DeleteProduct(products[0]))
							_IdeBrowser.RemoveSelected();
					}
				}
				else
					ErrorDialog.Show(GenericError.DeleteDenied);
			}
			else
			{
				// Here curves are matched on the products' codes, ignoring case, not on the "I"
				// format used for one product. Curves with no product are skipped.
				var inputs = new HashSet<string>(products.Select(p => p.Code), StringComparer.OrdinalIgnoreCase);
				var curveNames = Manager.CurveDefinitions.Where(c => c.Product != null && inputs.Contains(c.Product)).Select(c => c.Name).ToArray();
				string msg = ResModule.LoadResString(304, products.Length);

				if (curveNames.Length != 0)
				{
					msg = string.Concat(msg, ResModule.LoadResString(305, curveNames.Join("\r\n"), TaskDialog.CreateHyperlink("Copy", TaskDialogHyperlink.CopyContent)));

					if (TaskDialog.Show("Delete Products", msg, TaskDialogIcon.ShieldWarningBar, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
						return;
				}
				else
				{
					if (TaskDialog.Show(msg, TaskDialogIcon.Information, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
						return;
				}

				if (PolicyControl.CanDeleteProducts())
				{
					// One permission check covers all the URIs. When it fails, no product is
					// deleted.
					if (!PolicyControl.CanDelete(products.GetUris()))
						ErrorDialog.Show(GenericError.DeleteRangeDenied);
					else
					{
						if (ManagedAPI.DeleteProducts(products))
							_IdeBrowser.RemoveSelected();
					}
				}
				else
					ErrorDialog.Show(GenericError.DeleteRangeDenied);
			}
		}

		#region Product Filters

		/// <summary>
		/// Updates product filters.
		/// </summary>
		private void UpdateProductFilters()
		{
			// This may be reached from the manager's event off the UI thread, so it re-invokes
			// itself on the UI thread before it touches the filters view.
			if (InvokeRequired)
			{
				Invoke(new Action(UpdateProductFilters));
				return;
			}

			// Filters are refreshed only while curve products are shown.
			if (_ViewMode == IdeViewMode.CurveProducts)
				FiltersView1.UpdateFilters();
		}

		/// <summary>
		/// Perform search
		/// </summary>
		/// <param name="isNew">Caused by a new search event</param>
		private void ExecSearch(bool isNew)
		{
			// A new search drops the previous filter and browser state. A repeated search keeps
			// them and reruns with the current criteria.
			if (isNew)
			{
				Menus.ClearFilter();
				_IdeBrowser.Reset();
			}

			_IdeBrowser.ShowProducts(GetCriteria());
		}

		/// <summary>
		/// Clear search
		/// </summary>
		private void ClearSearch()
		{
			ResetBrowseInfo();
			Menus.ClearFilter();
			Menus.ResetSearchNavigator();
			_IdeBrowser.ClearFilter();
			_IdeBrowser.Reset();
			// The caption is rebuilt from the selected tree node after the search state is
			// cleared.
			SetCaption(Folders.SelNodeInfo);
		}

		/// <summary>
		/// Returns the last used search criteria.
		/// </summary>
		/// <returns>Search criteria.</returns>
		private ProductSearchCriteria GetCriteria()
		{
			TreeNode node = Folders.SelNode;
			KeyInfo key = new KeyInfo(node.Name);
			ProductSearchCriteria criteria;

			// The search text is narrowed by where the selected node sits in the tree. A search
			// root searches everything and a source adds its own name. A supplier adds its source
			// ancestor, and a commodity adds both its supplier and source ancestors. A data node
			// adds its source and uses its key code as the folder. For example, commodity node C
			// under supplier X under source Y gives Source Y, Supplier X, Commodity C. Any other
			// node gives empty criteria, with no search text and no ExcludeProperties.
			switch (key.RefType)
			{
				case KeyRefType.SEARCH_ROOT:
					criteria = new ProductSearchCriteria
					{
						Expression = Menus.SearchFor.Text,
						ExcludeProperties = true
					};
					break;
				case KeyRefType.SOURCE:
					criteria = new ProductSearchCriteria
					{
						Source = node.Text,
						Expression = Menus.SearchFor.Text,
						ExcludeProperties = true
					};
					break;
				case KeyRefType.SUPPLIER:
					criteria = new ProductSearchCriteria
					{
						Source = node.FindParent(KeyRefType.SOURCE).Text,
						Supplier = node.Text,
						Expression = Menus.SearchFor.Text,
						ExcludeProperties = true
					};
					break;
				case KeyRefType.COMMODITY:
					criteria = new ProductSearchCriteria
					{
						Source = node.FindParent(KeyRefType.SOURCE).Text,
						Supplier = node.FindParent(KeyRefType.SUPPLIER).Text,
						Commodity = node.Text,
						Expression = Menus.SearchFor.Text,
						ExcludeProperties = true
					};
					break;
				case KeyRefType.DATA:
					criteria = new ProductSearchCriteria
					{
						Source = node.FindParent(KeyRefType.SOURCE).Text,
						Expression = Menus.SearchFor.Text,
						Folder = key.Code,
						ExcludeProperties = true
					};
					break;
				default:
					criteria = new ProductSearchCriteria();
					break;
			}

			return criteria;
		}

		#endregion

		#region Product Menu

		private void ToggleProductCmds(string source)
		{
			if (source != null)
			{
				// Only the two named sources, compared ignoring case, allow editing and deleting
				// products. Every other source allows export alone.
				if (string.Compare(source, "PERSONAL", StringComparison.OrdinalIgnoreCase) == 0 ||
					string.Compare(source, "DATAHUB", StringComparison.OrdinalIgnoreCase) == 0)
				{
					_ProductCmds = MenuCmdFlag.Edit | MenuCmdFlag.Delete | MenuCmdFlag.Export;
				}
				else
					_ProductCmds = MenuCmdFlag.Export;
			}
			else
				_ProductCmds = MenuCmdFlag.None;
		}

		private void Manager_OnProductFilters(object sender, ExecutionEventArgs e)
		{
			// Filters are refreshed only for the Cataloged method. Other executions are ignored.
			if (e.Method == ExecutionMethod.Cataloged)
				UpdateProductFilters();
		}

		#endregion

		#region Curve Folder Menu

		/// <summary>
		/// Create Curve Folder.
		/// </summary>
		private void CreateCurveFolder(IEnumerable<string> curves = null)
		{
			KeyInfo key = Folders.SelNodeInfo;
			// A folder's kind is only private or shared (007 CurveFolderKind), which the selected
			// root does not tell, so the choice is left to the dialog.
			CurveFolderKind kind = CurveFolderKind.None;
			CurveFolder folder;

			// The dialog receives no existing folder and the given curves, which may be null.
			if (Manager.ShowAddCurveFolder(null, curves, kind) != DialogResult.OK)
				return;

			folder = Manager.SelCurveFolder;

			// In the curve folders view the browser shows the new folder directly. In other views
			// the plugin adds it under the kind chosen in the dialog.
			if (_ViewMode == IdeViewMode.CurveFolders)
				_IdeBrowser.AddCurveFolder(folder);
			else
				Plugin.AddCurveFolder(folder.Kind, folder, null, false);
		}

		/// <summary>
		/// Add To Curve Folder.
		/// </summary>
		/// <param name="curves">List of curve names</param>
		private void AddToCurveFolder(IEnumerable<string> curves)
		{
			if (Manager.ShowSelectCurveFolder(CurveFolderKind.None, SelectOption.Ok | SelectOption.Cancel) != DialogResult.OK)
				return;

			// The chosen folder is cloned before the curves are added, and the clone is passed by
			// ref to UpdateCurveFolder.
			CurveFolder folder = Manager.SelCurveFolder.Clone();

			folder.AddCurves(curves);
			ManagedAPI.UpdateCurveFolder(ref folder);
		}

		/// <summary>
		/// Modify Curve Folder.
		/// </summary>
		private void EditCurveFolder()
		{
			CurveFolder folder = _IdeBrowser.GetSelItem<CurveFolder>();

			if (Manager.ShowEditCurveFolder(folder) != DialogResult.OK)
				return;

			folder = Manager.SelCurveFolder;
			_IdeBrowser.UpdateCurveFolder(folder);

			TreeNode parent = Folders.SelNode;

			// A partially loaded tree node is left alone. Otherwise the folder's node is looked up
			// under a permanent or a search key, chosen by whether the selected node lies under
			// the curve root, and renamed.
			if (parent.IsPartialNode())
				return;

			var keyType = IsUnderCurveRoot(parent) ? KeyRefType.PERMANENT_FOLDER : KeyRefType.SEARCH_FOLDER;
			TreeNode node = parent.FindNode(KeyInfo.GetKey(keyType, folder.Code), true);

			if (node != null)
				node.Text = folder.Name;
		}

		/// <summary>
		/// Delete Curve Folder.
		/// </summary>
		private void DeleteCurveFolder()
		{
			if (TaskDialog.Show(ResModule.LoadResString(550), TaskDialogIcon.Information, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes)
				return;

			// The tree node is read before the delete so that the matching child can be removed
			// from it afterwards. A failed API delete leaves the browser and the tree unchanged.
			TreeNode parent = Folders.SelNode;
			CurveFolder folder = _IdeBrowser.GetSelItem<CurveFolder>();

			if (!ManagedAPI.DeleteCurveFolder(folder))
				return;

			_IdeBrowser.RemoveSelected();

			var keyType = IsUnderCurveRoot(parent) ? KeyRefType.PERMANENT_FOLDER : KeyRefType.SEARCH_FOLDER;
			parent.RemoveNode(KeyInfo.GetKey(keyType, folder.Code), true);
		}

		/// <summary>
		/// Remove curves from Curve Folder.
		/// </summary>
		private void RemoveFolderCurves()
		{
			if (TaskDialog.Show(ResModule.LoadResString(551), TaskDialogIcon.Information, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes)
				return;

			KeyInfo key = Folders.SelNodeInfo;
			// The folder is looked up by the selected node's code and cloned, and nothing happens
			// if no folder is found. Rows leave the browser only when the update succeeds.
			CurveFolder folder = Manager.GetCurveFolder(key.Code)?.Clone();

			if (folder == null)
				return;

			folder.RemoveCurves(_IdeBrowser.GetSelUris(TriState.True));

			if (ManagedAPI.UpdateCurveFolder(ref folder))
				_IdeBrowser.RemoveSelected();
		}

		#endregion

		#region Curve Group Menu

		/// <summary>
		/// Run curves belonging to the selected Curve Groups.
		/// </summary>
		private void RunGroupCurves()
		{
			// Curves from all selected groups are merged into one case-insensitive set, so a curve
			// that belongs to several groups runs once. Each group's content has its prefix
			// replaced with "curvedefinition".
			var curves = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			foreach (CurveGroup info in _IdeBrowser.GetSelItems<CurveGroup>(TriState.True))
				curves.AddRange(UriBase.ReplacePrefix(info.Content, "curvedefinition"));

			Manager.RunCurves(curves, default(DateTime), false);
		}

		/// <summary>
		/// Run Finalizers belonging to a Curve Group.
		/// </summary>
		private void RunGroupFinalizers()
		{
			// The date dialog starts at today moved to a business day, and only the date part of
			// the chosen start date is sent.
			if (Dialogs.ShowSelectDate(new DateTimeCriteria { Value = DateTime.Today.ToBusinessDay(false) }) != DialogResult.OK)
				return;

			DateTime date = Dialogs.SelStartDate.Date;
			var uris = _IdeBrowser.GetSelUris(TriState.True);

			// On success nothing more is shown. On failure an error dialog appears only when the
			// API holds an exception.
			if (GcbAPI.TriggerFinalisers(uris, date))
				return;

			if (GcbAPI.HasException)
			{
				TaskDialog.Show("Group Finalizers", ResModule.LoadResString(530), GcbAPI.Exception, TaskDialogIcon.Error);
				return;
			}
		}

		/// <summary>
		/// Create Curve Group.
		/// </summary>
		private void CreateCurveGroup(IEnumerable<string> curves = null)
		{
			if (Manager.ShowAddCurveGroup(curves) != DialogResult.OK)
				return;

			CurveGroup group = Manager.SelCurveGroup;

			if (_ViewMode == IdeViewMode.CurveGroups)
				_IdeBrowser.AddCurveGroup(group);

			// The group is added under the group root only when that node is fully loaded. It is
			// keyed by the group code so that EditCurveGroup and DeleteCurveGroup can find it.
			TreeNode parent = Folders[KeyRefType.CURVE_GROUP_ROOT];

			if (!parent.IsPartialNode())
			{
				string lookup = KeyInfo.GetKey(KeyRefType.CURVE_GROUP, group.Code);
				parent.Nodes.Add(lookup, group.Name, "702", "702");
			}
		}

		/// <summary>
		/// Add To Curve Group.
		/// </summary>
		private void AddToCurveGroup(IEnumerable<string> curves)
		{
			if (Manager.ShowSelectCurveGroup(null) != DialogResult.OK)
				return;

			// As with folders, the chosen group is cloned and the clone is passed by ref to the
			// update call.
			CurveGroup group = Manager.SelCurveGroup.Clone();

			group.AddCurves(curves);
			ManagedAPI.UpdateCurveGroup(ref group);
		}

		/// <summary>
		/// Modify Curve Group.
		/// </summary>
		private void EditCurveGroup()
		{
			CurveGroup group = _IdeBrowser.GetSelItem<CurveGroup>();

			if (Manager.ShowEditCurveGroup(group) != DialogResult.OK)
				return;

			group = Manager.SelCurveGroup;
			_IdeBrowser.UpdateCurveGroup(group);

			TreeNode parent = Folders[KeyRefType.CURVE_GROUP_ROOT];

			if (parent.IsPartialNode())
				return;

			TreeNode node = parent.FindNode(KeyInfo.GetKey(KeyRefType.CURVE_GROUP, group.Code), true);

			if (node != null)
				node.Text = group.Name;
		}

		/// <summary>
		/// Delete Curve Group.
		/// </summary>
		private void DeleteCurveGroup()
		{
			if (TaskDialog.Show(ResModule.LoadResString(523), TaskDialogIcon.Information, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes)
				return;

			CurveGroup group = _IdeBrowser.GetSelItem<CurveGroup>();

			if (!ManagedAPI.DeleteCurveGroup(group))
				return;

			_IdeBrowser.RemoveSelected();
			// The tree node is removed by the same group-code key under the group root that
			// CreateCurveGroup uses.
			Folders[KeyRefType.CURVE_GROUP_ROOT].RemoveNode(KeyInfo.GetKey(KeyRefType.CURVE_GROUP, group.Code), true);
		}

		/// <summary>
		/// Remove curves from Curve Group.
		/// </summary>
		private void RemoveGroupCurves()
		{
			if (TaskDialog.Show(ResModule.LoadResString(524), TaskDialogIcon.Information, TaskDialogButton.Yes | TaskDialogButton.No) != TaskDialogButton.Yes)
				return;

			KeyInfo key = Folders.SelNodeInfo;
			// The group is found by the selected node's code. A missing group ends the call with
			// no change, and rows leave the browser only when the update succeeds.
			CurveGroup group = Manager.CurveGroups.Find(key.Code)?.Clone();

			if (group == null)
				return;

			group.RemoveCurves(_IdeBrowser.GetSelUris(TriState.True));

			if (ManagedAPI.UpdateCurveGroup(ref group))
				_IdeBrowser.RemoveSelected();
		}

		#endregion
	}
}
