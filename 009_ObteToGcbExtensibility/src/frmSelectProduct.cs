/*
 * Runs a modal WinForms dialog where the user picks one or several products from a lazily loaded
 * folder tree and a paged result report, then hands the choice back through the GcbManager. Load
 * builds the command bar (ribbon or toolbar), the docking panes and the root tree nodes. Shown
 * then walks the tree to match any criteria passed in. Selecting or expanding a node queries the
 * manager and fills the tree or the report through an IdeBrowserExt, whose search and fetch events
 * drive the page navigator. Commands are routed by id through CmdBar1_Execute, and GetSelection
 * offers the result to the manager's callback before storing it and closing with OK.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using XtremeCommandBars;

namespace ObteTo.Gcb.Extensibility {
	/// <summary>
	/// Dialog whose behaviour switches on SelectOption.MultiSelect: with it, the report allows
	/// several rows and the bar offers Get Selected and Get Criteria; without it, a single row is
	/// confirmed by OK or a double click.
	/// </summary>
	internal class frmSelectProduct : Form {
		/// <summary>
		/// Notification codes compared against e.code in CmdBar1_ControlNotify: one for a change of
		/// edit text, one for a click on an edit's buddy button.
		/// </summary>
		const int NotifyEditChanged      = 768;
		const int NotifyBuddyButtonClick = 4106;

		readonly GcbManager           _Manager;
		/// <summary>
		/// Taken from the manager once per dialog; when null, GetSelection skips the Retrieve round
		/// trip and stores the selection directly.
		/// </summary>
		readonly DialogActionEventHandler _Callback;
		readonly ProductSearchCriteria  _Criteria;
		readonly IdeBrowserExt        _IdeBrowser;
		readonly SelectOption         _Options;
		/// <summary>
		/// Manager's SelProduct as it stood after the curve viewer closed with OK; only its
		/// DefaultProfile is used, by GetSelection.
		/// </summary>
		ProductInfo                   _SelDataInfo;
		/// <summary>
		/// Exact row object passed to the curve viewer; GetSelection compares by reference, so a
		/// repopulated report with new row objects no longer matches.
		/// </summary>
		ProductInfo                   _ViewedInfo;

		/// <summary>
		/// The four command-bar controls below are created in Load, in either the ribbon or the
		/// toolbar branch, and stay null until then.
		/// </summary>
		CommandBarComboBox            _CmdSearchExp;
		CommandBarEdit                _CmdFilterExp;
		CommandBarEdit                _CmdFetchPtr;
		CommandBarControl             _CmdFetchLbl;

		System.ComponentModel.IContainer         components;
		internal AxXtremeReportControl.AxReportControl rptProducts;
		TreeView                                 tvFolders;
		AxXtremeCommandBars.AxCommandBars        CmdBar1;
		internal AxXtremeDockingPane.AxDockingPane DkPane1;
		Panel                                    pnlClient;
		internal CaptionBar                      cbProducts;

		// frmSelectProduct

		public frmSelectProduct(GcbManager manager, ProductSearchCriteria criteria, SelectOption options) {
			// Runs first so that rptProducts exists before IdeBrowserExt is built around it.
			InitializeComponent();
			this._Manager  = manager;
			this._Callback = manager.AcquireCallback();
			// Cloned so later edits by the caller do not reach the dialog; a null criteria stays
			// null and Shown then skips SetCriteria.
			this._Criteria = criteria?.Clone();
			this._Options  = options;
			_IdeBrowser    = new IdeBrowserExt(rptProducts, IdeViewMode.CurveProducts);
			_IdeBrowser.Initialize(this._Manager.IdeApp);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Core

		void GetSelection(bool selected) {
			// In multi-select mode the callback and the manager get a ProductInfos collection of
			// every selected row, or, for Get Criteria, the search criteria built from the tree
			// instead of the rows.
			if (_Options.HasFlag(SelectOption.MultiSelect)) {
				ProductInfos prodInfos = new ProductInfos(rptProducts.GetSelItems<ProductInfo>(TriState.Default));
				if (_Callback != null) {
					DialogActionEventArgs ea = new DialogActionEventArgs(DialogAction.Retrieve, prodInfos);
					_Callback(this, ea);
					// Cancel leaves the dialog open with the selection unchanged; Handled closes
					// it with DialogResult.None and stores nothing in the manager.
					if (ea.Cancel) {
						return;
					}
					else if (ea.Handled) {
						DialogResult = DialogResult.None;
						Close();
						return;
					}
				}
				if (selected) {
					_Manager.SelProducts = prodInfos;
				}
				else {
					_Manager.SelCriteria = GetCriteria();
				}
			}
			else {
				ProductInfo prodInfo = rptProducts.GetSelItem<ProductInfo>();
				// A default profile picked in the curve viewer (see ViewCurveData) is copied onto
				// the selected row only when it is the row that was viewed.
				if (prodInfo != null && ReferenceEquals(prodInfo, _ViewedInfo) && !string.IsNullOrWhiteSpace(_SelDataInfo?.DefaultProfile)) {
					prodInfo.DefaultProfile = _SelDataInfo.DefaultProfile;
				}
				if (_Callback != null) {
					DialogActionEventArgs ea = new DialogActionEventArgs(DialogAction.Retrieve, prodInfo);
					_Callback(this, ea);
					if (ea.Cancel) {
						return;
					}
					else if (ea.Handled) {
						DialogResult = DialogResult.None;
						Close();
						return;
					}
				}
				_Manager.SelProduct = prodInfo;
			}
			// Reached only when the callback is absent or neither cancelled nor handled the
			// result.
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Builds criteria from the selected tree node, which must not be null. Load always selects
		/// the root node. Source, Supplier and Commodity come from the node keys, as in
		/// tvFolders_AfterSelect. A Folder node
		/// carries only Source and its key code, with no Supplier or Commodity. Unknown key types
		/// give empty criteria.
		/// </summary>
		ProductSearchCriteria GetCriteria() {
			// KeyInfo splits the node name into a RefType and a Code; parent codes are found by
			// walking up with FindParent to the nearest node of the wanted type.
			TreeNode tn = tvFolders.SelectedNode;
			KeyInfo   k = new KeyInfo(tn.Name);
			switch (k.RefType) {
				case KeyRefType.Root:
					return new ProductSearchCriteria {
						Expression        = _CmdSearchExp.Text,
						ExcludeProperties = true
					};
				case KeyRefType.Source:
					return new ProductSearchCriteria {
						Source            = k.Code,
						Expression        = _CmdSearchExp.Text,
						ExcludeProperties = true
					};
				case KeyRefType.Supplier:
					return new ProductSearchCriteria {
						Source            = KeyInfo.GetCode(tn.FindParent(KeyRefType.Source).Name),
						Supplier          = k.Code,
						Expression        = _CmdSearchExp.Text,
						ExcludeProperties = true
					};
				case KeyRefType.Commodity:
					return new ProductSearchCriteria {
						Source            = KeyInfo.GetCode(tn.FindParent(KeyRefType.Source).Name),
						Supplier          = KeyInfo.GetCode(tn.FindParent(KeyRefType.Supplier).Name),
						Commodity         = k.Code.Substring(k.Code.LastIndexOf('|') + 1),
						Expression        = _CmdSearchExp.Text,
						ExcludeProperties = true
					};
				case KeyRefType.Folder:
					return new ProductSearchCriteria {
						Source            = KeyInfo.GetCode(tn.FindParent(KeyRefType.Source).Name),
						Expression        = _CmdSearchExp.Text,
						Folder            = k.Code,
						ExcludeProperties = true
					};
				default:
					return new ProductSearchCriteria();

			}
		}

		/// <summary>
		/// Walks down the tree one level per filled criteria field, Source, then Supplier, then
		/// Commodity, then Product, expanding each match so BeforeExpand loads its children before
		/// the next lookup. It stops quietly at the first empty field or missing node, leaving the
		/// deepest match selected.
		/// </summary>
		void SetCriteria(ProductSearchCriteria criteria) {
			using (WaitCursor wc = new WaitCursor()) {
				// An empty Expression keeps whatever text the search box already holds.
				if (!string.IsNullOrEmpty(criteria.Expression)) {
					_CmdSearchExp.Text = criteria.Expression;
				}
				if (string.IsNullOrEmpty(criteria.Source)) {
					return;
				}
				TreeNode tn = tvFolders.FindNode(KeyInfo.GetKey(KeyRefType.Source, criteria.Source));
				if (tn == null) {
					return;
				}
				tn.Expand();
				tvFolders.SelectedNode = tn;
				if (string.IsNullOrEmpty(criteria.Supplier)) {
					return;
				}
				tn = tn.FindNode(KeyInfo.GetKey(KeyRefType.Supplier, criteria.Supplier));
				if (tn == null) {
					return;
				}
				tn.Expand();
				tvFolders.SelectedNode = tn;
				if (string.IsNullOrEmpty(criteria.Commodity)) {
					return;
				}
				// Commodity and folder keys embed the supplier code and parent codes joined by
				// '|', so the lookup rebuilds the same composite string.
				tn = tn.FindNode(KeyInfo.GetKey(KeyRefType.Commodity, criteria.Supplier + "|" + criteria.Commodity));
				if (tn == null) {
					return;
				}
				tn.Expand();
				tvFolders.SelectedNode = tn;
				if (string.IsNullOrEmpty(criteria.Product)) {
					return;
				}
				tn = tn.FindNode(KeyInfo.GetKey(KeyRefType.Folder, criteria.Supplier + "|" + criteria.Commodity + "|" + criteria.Product));
				if (tn == null) {
					return;
				}
				tn.Expand();
				tvFolders.SelectedNode = tn;
			}
		}

		/// <summary>
		/// A new search also clears the result filter; the page navigator is reset either way
		/// before the browser runs the query for the current node.
		/// </summary>
		void ExecSearch(bool isNew) {
			if (isNew) {
				ResetFilter();
			}
			ResetSearchNavigator();
			_IdeBrowser.ShowProducts(GetCriteria());
		}

		void ClearSearch() {
			_IdeBrowser.Clear();
			ResetSearchNavigator();
			ResetFilter();
		}

		/// <summary>
		/// Buddy button id 0 removes the clear button from the filter edit.
		/// </summary>
		void ResetFilter() {
			_CmdFilterExp.Text        = string.Empty;
			_CmdFilterExp.BuddyButtonId = 0;
			_IdeBrowser.ClearFilter();
		}

		/// <summary>
		/// Unlike SetSearchNavigator this does not check the fetch controls for null, so it must
		/// not run before Load has created them.
		/// </summary>
		void ResetSearchNavigator() {
			_IdeBrowser.ResetPageInfo();
			_CmdFetchLbl.Caption      = " of 0";
			_CmdFetchPtr.Text         = "0";
			_CmdFetchPtr.BuddyButtonId = 0;
			cbProducts.InfoText       = null;
		}

		void SetSearchNavigator(SearchResultNavigator navigator) {
			// Guards against fetch events arriving while the command-bar controls do not yet
			// exist.
			if (_CmdFetchLbl == null || _CmdFetchPtr == null) {
				return;
			}
			_CmdFetchLbl.Caption = " of " + navigator.TotalPages;
			_CmdFetchPtr.Text    = _IdeBrowser.PageText;
		}

		// IdeBrowserExt events

		void IdeBrowser_OnFetchComplete(object sender, EventArgs e) {
			cbProducts.InfoText = _IdeBrowser.ResultsText;
			SetSearchNavigator(_IdeBrowser.Navigator);
		}

		void IdeBrowser_OnSearchResult(object sender, SearchResultEventArgs e) {
			// A new result set resets the page total; a later page of the same set only moves the
			// current page number.
			if (e.IsNew) {
				SetSearchNavigator(e.Navigator);
			}
			else {
				_CmdFetchPtr.Text = Convert.ToString(e.Navigator.CurrentPage);
			}
		}

		// frmSelectProduct events

		void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e) {
			switch (e.control.Id) {
				case ControlId.SearchExecute:
				case ControlId.SearchEdit:
					ExecSearch(true);
					break;
				case ControlId.SearchClear:
					ClearSearch();
					break;
				case ControlId.FetchGetSet:
					// SetPage parses the typed text; when it is accepted, a range of pages shows
					// the Remove buddy button, and when it is rejected the edit reverts to the
					// browser's current page text.
					if (_IdeBrowser.SetPage(_CmdFetchPtr.Text)) {
						_CmdFetchPtr.BuddyButtonId = _IdeBrowser.IsRange ? FrameResId.Remove : 0;
						_IdeBrowser.ShowResults();
					}
					else {
						_CmdFetchPtr.Text = _IdeBrowser.PageText;
					}
					break;
				case ControlId.FetchFirst:
					_IdeBrowser.MoveFirst();
					_IdeBrowser.ShowResults();
					break;
				case ControlId.FetchPrevious:
					_IdeBrowser.MovePrevious();
					_IdeBrowser.ShowResults();
					break;
				case ControlId.FetchNext:
					_IdeBrowser.MoveNext();
					_IdeBrowser.ShowResults();
					break;
				case ControlId.FetchLast:
					_IdeBrowser.MoveLast();
					_IdeBrowser.ShowResults();
					break;
				case ControlId.FetchStop:
					_IdeBrowser.Abort();
					// After aborting the fetch, passes a fixed edit command number to the shared
					// GdmGlobals handler.
					ObteTo.Gdm.GdmGlobals.ProcessEditCmd(953);
					break;
				case ControlId.FetchShowAll:
					if (_IdeBrowser.SetAllPages()) {
						_CmdFetchPtr.BuddyButtonId = _IdeBrowser.IsRange ? FrameResId.Remove : 0;
						_IdeBrowser.ShowResults();
					}
					else {
						_CmdFetchPtr.Text = _IdeBrowser.PageText;
					}
					break;
				case ControlId.Refresh:
					// Replays the tree selection, which clears the report and reloads the current
					// node's products.
					tvFolders_AfterSelect(tvFolders, new TreeViewEventArgs(tvFolders.SelectedNode));
					break;
				case ControlId.Copy:
					// The selected URIs go both to ClipboardManager and through the browser's own
					// copy call.
					ClipboardManager.SetUris(_IdeBrowser.GetSelUris(TriState.Default));
					_IdeBrowser.CopySelUris(TriState.Default);
					break;
				case ControlId.Paste:
					_IdeBrowser.SelectUris();
					break;
				case ControlId.SelAll:
					rptProducts.ExecSelCmd(ListSelectMethod.SelectAll);
					break;
				// Proceed and Get Selected both store the selected rows; Get Criteria stores the
				// tree-based criteria instead.
				case ControlId.Proceed:
				case ControlId.GetSelected:
					GetSelection(true);
					break;
				case ControlId.GetCriteria:
					GetSelection(false);
					break;
				case ControlId.Cancel:
					Close();
					break;
				case ControlId.ViewCurveData:
					ProductInfo viewed = rptProducts.GetSelItem<ProductInfo>();
					// Opens the viewer for the one selected row; only an OK result records the
					// viewed row and the manager's resulting product, so GetSelection can carry
					// its default profile over.
					if (_Manager.ShowCurveViewer(viewed, DateTime.MinValue, DataChartOption.ViewDataSet, this, false) == DialogResult.OK) {
						_SelDataInfo = _Manager.SelProduct;
						_ViewedInfo  = viewed;
					}
					break;
			}
		}

		void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e) {
			// Built once per update call from the selected node so the search commands can be
			// disabled at the root.
			KeyInfo k = new KeyInfo(tvFolders.SelectedNode?.Name);
			switch (e.control.Id) {
				case ControlId.Copy:
					e.control.Enabled = _IdeBrowser.SelRowsSize > 0;
					break;
				case ControlId.SearchExecute:
				case ControlId.SearchEdit:
				case ControlId.SearchClear:
					e.control.Enabled = k.RefType != KeyRefType.Root;
					break;
				case ControlId.FetchShowAll:
					// Show All is offered only when paging applies, nothing is being fetched and
					// not all pages are already shown.
					e.control.Enabled = !_IdeBrowser.IsBusy && _IdeBrowser.HasPages && !_IdeBrowser.IsAll;
					break;
				case ControlId.FetchGetSet:
				case ControlId.FetchPage:
					e.control.Enabled = !_IdeBrowser.IsBusy && _IdeBrowser.HasPages;
					break;
				case ControlId.FetchFirst:
				case ControlId.FetchPrevious:
					// Stepping is disabled while a page range is shown and at the matching end of
					// the page list.
					e.control.Enabled = !_IdeBrowser.IsRange && !_IdeBrowser.IsFirst;
					break;
				case ControlId.FetchNext:
				case ControlId.FetchLast:
					e.control.Enabled = !_IdeBrowser.IsRange && !_IdeBrowser.IsLast;
					break;
				case ControlId.Proceed:
				case ControlId.GetSelected:
				case ControlId.GetCriteria:
					e.control.Enabled = rptProducts.GetSelRowsSize() > 0;
					break;
				case ControlId.ViewCurveData:
					// The curve viewer works on exactly one row.
					e.control.Enabled = rptProducts.GetSelRowsSize() == 1;
					break;
			}
		}

		void CmdBar1_ControlNotify(object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent e) {
			switch (e.control.Id) {
				case ControlId.FilterGetSet:
					if (e.code == NotifyEditChanged) {
						// Each text change shows a Remove buddy button while text is present,
						// applies the text as the report filter and repopulates, so matches are
						// highlighted by rptProducts_DrawItem.
						_CmdFilterExp.BuddyButtonId = !string.IsNullOrEmpty(_CmdFilterExp.Text)
							                              ? FrameResId.Remove
							                              : 0;
						rptProducts.FilterText = _CmdFilterExp.Text;
						rptProducts.Populate();
					}
					else if (e.code == NotifyBuddyButtonClick) {
						_CmdFilterExp.Text = string.Empty;
						_CmdFilterExp.BuddyButtonId = 0;
						// Clearing through the buddy button re-enters this handler as an edit
						// change so the report is repopulated with an empty filter.
						CmdBar1_ControlNotify(sender, new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent(e.control, NotifyEditChanged, null, null));
					}
					break;
				case ControlId.FetchGetSet:
					if (e.code == NotifyBuddyButtonClick) {
						// The buddy button puts the first page of the current range (FromPage)
						// into the edit and replays the FetchGetSet command, so it goes through
						// SetPage as if typed.
						_CmdFetchPtr.Text = _IdeBrowser.FromPage.ToString();
						CmdBar1_Execute(sender, new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent(e.control));
					}
					break;
			}
		}

		void CmdBar1_ControlSelected(object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlSelectedEvent e) {
			if (e.control == null || e.control.Id != ControlId.FetchGetSet || _CmdFetchPtr == null) {
				return;
			}
			// The page edit's character filter is attached once per edit handle, on first
			// selection of that control; it limits input to digits, '-' and the letters A and L in
			// either case.
			if (!GdmGlobals.EditFilter.IsHooked(_CmdFetchPtr.EditHandle)) {
				GdmGlobals.EditFilter.Attach(_CmdFetchPtr.EditHandle, EditFilterType.Numbers, "0123456789-AaLl", CharacterCasing.Normal, null, EditFilterOption.None);
			}
		}

		void tvFolders_AfterSelect(object sender, TreeViewEventArgs e) {
			// The caption shows the node path and icon, and any previous results and page info are
			// cleared before a new query.
			cbProducts.Text = e.Node.FullPath;
			cbProducts.Image = GlobalResources.LoadGlbResImage(e.Node.ImageKey, ImageSize.Small);
			ResetSearchNavigator();
			_IdeBrowser.Clear();
			KeyInfo k = new KeyInfo(e.Node.Name);
			switch (k.RefType) {
				case KeyRefType.Commodity:
				case KeyRefType.Supplier:
					// Supplier and Commodity nodes show their own products only while they are
					// still unexpanded placeholders or have no children; an expanded node with
					// children shows an empty report. Their code goes into the Folder field, not
					// Supplier or Commodity.
					if (e.Node.IsPartialNode() || e.Node.Nodes.Count == 0) {
						_IdeBrowser.ShowProducts(new ProductSearchCriteria {
							Source = KeyInfo.GetCode(e.Node.FindParent(KeyRefType.Source).Name),
							Folder = k.Code
						});
					}
					break;
				case KeyRefType.Folder:
					_IdeBrowser.ShowProducts(new ProductSearchCriteria {
							Source = KeyInfo.GetCode(e.Node.FindParent(KeyRefType.Source).Name),
							Folder = k.Code
						});
					break;
			}
		}

		void tvFolders_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
			// Children load on first expansion only: a partial node holds a placeholder child that
			// is cleared here and replaced by real nodes.
			if (!e.Node.IsPartialNode()) {
				return;
			}
			e.Node.Nodes.Clear();
			KeyInfo k = new KeyInfo(e.Node.Name);
			switch (k.RefType) {
				case KeyRefType.Source:
					// Each level asks the manager for the next kind of folder under the Source
					// code found by walking up the tree.
					Collection<ProductFolder> suppliers = _Manager.GetProductFolders(k.Code, null, QuickType.Suppliers);
					foreach (ProductFolder supplier in suppliers) {
						// Every added child gets its own placeholder through AddPartialNode, so it
						// can be expanded and loaded later.
						e.Node.Nodes.Add(KeyInfo.GetKey(KeyRefType.Supplier, supplier.Id), supplier.Description, "1146", "1146").AddPartialNode();
					}
					break;
				case KeyRefType.Supplier:
					Collection<ProductFolder> commodities = _Manager.GetProductFolders(KeyInfo.GetCode(e.Node.FindParent(KeyRefType.Source).Name), k.Code, GcbQuickType.Folders);
					foreach (ProductFolder commodity in commodities) {
						e.Node.Nodes.Add(KeyInfo.GetKey(KeyRefType.Commodity, commodity.Id), commodity.Description, "1101", "1101").AddPartialNode();
					}
					break;
				case KeyRefType.Commodity:
				// Folder nodes load the same kind of product folders as Commodity nodes, so
				// folders nest to whatever depth the manager returns.
				case KeyRefType.Folder:
					Collection<ProductFolder> products = _Manager.GetProductFolders(KeyInfo.GetCode(e.Node.FindParent(KeyRefType.Source).Name), k.Code, QuickType.Products);
					foreach (ProductFolder product in products) {
						e.Node.Nodes.Add(KeyInfo.GetKey(KeyRefType.Folder, product.Id), product.Description, "1119", "1119").AddPartialNode();
					}
					break;
			}
		}

		void rptProducts_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e) {
			// Key-up is passed to the mouse-up handler, so the same header check runs from the
			// keyboard.
			rptProducts.SimulateMenuEvent(e, rptProducts_MouseUpEvent);
		}

		void rptProducts_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e) {
			// Group rows are deselected first so only product rows count as the selection; in
			// multi-select mode a double click does not close the dialog.
			rptProducts_SelectionChanged(rptProducts, EventArgs.Empty);
			if (!_Options.HasFlag(SelectOption.MultiSelect)) {
				GetSelection(true);
			}
		}

		void rptProducts_SelectionChanged(object sender, EventArgs e) {
			rptProducts.DeselectGroupRows();
		}

		void rptProducts_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e) {
			if (e.GetMouseButtons() != MouseButtons.Right) {
				return;
			}
			// A right click on the column header opens the column chooser; right clicks elsewhere
			// do nothing here.
			if (rptProducts.HitTest(e.x, e.y).GetLocation() == XtremeReportControl.XTPReportHitTestInfoCode.xtpHitTestHeader) {
				((CommonDialogs) _Manager.Dialogs).ShowSelectColumns(rptProducts);
			}
		}

		void rptProducts_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e) {
			rptProducts.SelectRow(e.GetKeyData());
		}

		void rptProducts_DrawItem(object sender, AxXtremeReportControl._DReportControlEvents_DrawItemEvent e) {
			rptProducts.HighlightFilter(e);
		}

		/// <summary>
		/// Builds all command-bar actions first, because the ribbon and toolbar controls that
		/// follow look them up by id. Both layout branches assign _CmdSearchExp, _CmdFilterExp,
		/// _CmdFetchPtr and _CmdFetchLbl, which the rest of the form relies on.
		/// </summary>
		void frmSelectProducts_Load(object sender, EventArgs e) {
			SuspendLayout();
			SettingsManager.RestoreState(this);
			SettingsManager.ApplyTheme(this);
			// menu
			CmdBar1.Icons = ResourceManager.MenuIcons;
			CmdBar1.EnableActions();
			CmdBar1.AddAction(ControlId.Copy,          "&Copy",         string.Empty, ResModule.LoadResMenuString(ControlId.Copy),        true, false, true);
			CmdBar1.AddAction(ControlId.Paste,         "&Paste",        string.Empty, ResModule.LoadResMenuString(ControlId.Paste),       true, false, true);
			CmdBar1.AddAction(ControlId.SelAll,       "Select &All",   string.Empty, ResModule.LoadResMenuString(ControlId.SelAll),      true, false, true);
			CmdBar1.AddAction(ControlId.Refresh,       "Refresh",       string.Empty, ResModule.LoadResMenuString(ControlId.Refresh),     true, false, true);
			CmdBar1.AddAction(ControlId.Proceed,       "OK",            string.Empty, ResModule.LoadResMenuString("SelectProduct", 1731),      true, false, true);
			CmdBar1.AddAction(ControlId.Cancel,        "Cancel",        string.Empty, ResModule.LoadResMenuString("SelectProduct", 1732),      true, false, true);
			CmdBar1.AddAction(ControlId.GetSelected,   "Get Selected",  string.Empty, ResModule.LoadResMenuString(ControlId.GetSelected), true, false, true);
			CmdBar1.AddAction(ControlId.GetCriteria,   "Get Criteria",  string.Empty, ResModule.LoadResMenuString("SelectProduct", 979),       true, false, true);
			CmdBar1.AddAction(ControlId.ViewCurveData, "View Data",     string.Empty, ResModule.LoadResMenuString(ControlId.Proceed),     true, false, true);
			CmdBar1.AddAction(ControlId.SearchEdit,    "Look for:",     "Look for",   ResModule.LoadResMenuString(ControlId.SearchEdit),  true, false, true);
			CmdBar1.AddAction(ControlId.SearchExecute, "Find",          "Find now",   ResModule.LoadResMenuString(ControlId.SearchExecute),true,false, true);
			CmdBar1.AddAction(ControlId.SearchClear,   "Clear Results", "Clear search results", ResModule.LoadResMenuString(ControlId.SearchClear), true, false, true);
			CmdBar1.AddAction(ControlId.FilterGetSet,  "Filter",        "Results Filter",        ResModule.LoadResMenuString(ControlId.FilterGetSet),  true, false, true);
			CmdBar1.AddAction(ControlId.FetchFirst,    "First",         string.Empty, ResModule.LoadResMenuString(ControlId.FetchFirst),     true, false, true);
			CmdBar1.AddAction(ControlId.FetchPrevious, "Previous",      string.Empty, ResModule.LoadResMenuString(ControlId.FetchPrevious),  true, false, true);
			CmdBar1.AddAction(ControlId.FetchGetSet,   "Page:",         "Current Page",       ResModule.LoadResMenuString(ControlId.FetchGetSet),  true, false, true);
			CmdBar1.AddAction(ControlId.FetchPage,     " of 0",         "Available Pages",    ResModule.LoadResMenuString(ControlId.FetchPage),    true, false, true);
			CmdBar1.AddAction(ControlId.FetchNext,     "Next",          string.Empty, ResModule.LoadResMenuString(ControlId.FetchNext),      true, false, true);
			CmdBar1.AddAction(ControlId.FetchLast,     "Last",          string.Empty, ResModule.LoadResMenuString(ControlId.FetchLast),      true, false, true);
			CmdBar1.AddAction(ControlId.FetchShowAll,  "Show All",      string.Empty, ResModule.LoadResMenuString(ControlId.FetchShowAll),   true, false, true);
			CmdBar1.AddAction(ControlId.FetchStop,     "Stop",          string.Empty, ResModule.LoadResMenuString(ControlId.FetchStop),      true, false, true);
			// The ribbon layout adds buttons by id into Products, Search and Results groups; the
			// plain toolbar holds the same commands on one bar. In both, MultiSelect chooses
			// between Get Selected plus Get Criteria and a single OK.
			if (GlobalSettings.RibbonUI) {
				XtremeCommandBars.RibbonBar ribbonBar = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.Contextual | RibbonBarOption.StretchButtons | RibbonBarOption.Animation);
				SettingsManager.ApplyTheme(CmdBar1);
				XtremeCommandBars.RibbonTab       ribHome = ribbonBar.AddTab(StdResId.FileMenu,      "&Home");
				XtremeCommandBars.RibbonGroup     ribProducts = ribHome.AddGroup("Products",        FrameResId.TracksMenu, RibbonGroupOption.CenterControls);
				if (_Options.HasFlag(SelectOption.MultiSelect)) {
					ribProducts.AddEx(XTPControlType.xtpControlButton, ControlId.GetSelected);
					ribProducts.AddEx(XTPControlType.xtpControlButton, ControlId.GetCriteria);
				}
				else {
					ribProducts.AddEx(XTPControlType.xtpControlButton, ControlId.Proceed);
				}
				ribProducts.AddEx(XTPControlType.xtpControlButton, ControlId.Cancel);
				ribProducts.AddEx(XTPControlType.xtpControlButton, ControlId.Copy,  CommandBarControlOption.None);
				if (_Options.HasFlag(SelectOption.MultiSelect)) {
					ribProducts.AddEx(XTPControlType.xtpControlButton, ControlId.SelAll, CommandBarControlOption.ListSelectAll);
				}
				ribProducts.AddEx(XTPControlType.xtpControlButton, ControlId.ViewCurveData,    CommandBarControlOption.None);
				ribProducts.AddEx(XTPControlType.xtpControlButton, ControlId.Refresh,       CommandBarControlOption.None);
				XtremeCommandBars.RibbonGroup     ribSearch   = ribHome.AddGroup("Search", MainResId.Search, RibbonGroupOption.ControlsGrouping | RibbonGroupOption.List);
				_CmdSearchExp = ribSearch.AddEx(XTPControlType.xtpControlComboBox, ControlId.SearchExecute, "Look for").AsType<CommandBarComboBox>();
				ribSearch.AddEx(XTPControlType.xtpControlButton,   ControlId.SearchExecute,                  CommandBarControlOption.Icon).Height = (int)GdmGlobals.SetDpiY(23f);
				ribSearch.AddEx(XTPControlType.xtpControlButton,   ControlId.SearchClear,    CommandBarControlOption.Caption).Height = (int)GdmGlobals.SetDpiY(23f);
				XtremeCommandBars.RibbonGroup     ribResults  = ribHome.AddGroup("Results", MainResId.ReportView, RibbonGroupOption.List);
				_CmdFilterExp                                = ribResults.AddEx(XTPControlType.xtpControlEdit, ControlId.FilterGetSet, CommandBarControlOption.None).AsType<CommandBarEdit>();
				ribResults.AddEx(XTPControlType.xtpControlButton,   ControlId.FetchFirst,      CommandBarControlOption.None);
				ribResults.AddEx(XTPControlType.xtpControlButton,   ControlId.FetchPrevious);
				_CmdFetchPtr                                = (CommandBarEdit) ribResults.AddEx(XTPControlType.xtpControlEdit, ControlId.FetchGetSet);
				_CmdFetchLbl                                = ribResults.AddEx(XTPControlType.xtpControlLabel, ControlId.FetchPage, " of 0");
				ribResults.AddEx(XTPControlType.xtpControlButton,   ControlId.FetchNext);
				ribResults.AddEx(XTPControlType.xtpControlButton,   ControlId.FetchLast);
				ribResults.AddEx(XTPControlType.xtpControlButton,   ControlId.FetchShowAll);
				ribResults.AddEx(XTPControlType.xtpControlButton,   ControlId.FetchStop);
			}
			else {
				XtremeCommandBars.CommandBar      barStandard = CmdBar1.Add("Standard", CommandBarOption.RotateFloating | CommandBarOption.Tearable | CommandBarOption.Resizable);
				if (_Options.HasFlag(SelectOption.MultiSelect)) {
					barStandard.AddEx(XTPControlType.xtpControlButton, ControlId.GetSelected, CommandBarControlOption.Icon);
					barStandard.AddEx(XTPControlType.xtpControlButton, ControlId.GetCriteria, CommandBarControlOption.Icon);
				}
				else {
					barStandard.AddEx(XTPControlType.xtpControlButton, ControlId.Proceed,       CommandBarControlOption.Icon);
				}
				barStandard.AddEx(XTPControlType.xtpControlButton, ControlId.Cancel,        CommandBarControlOption.Icon);
				barStandard.AddEx(XTPControlType.xtpControlButton, ControlId.ViewCurveData, CommandBarControlOption.Caption);
				barStandard.AddEx(XTPControlType.xtpControlButton, ControlId.Refresh,       CommandBarControlOption.Caption);
				_CmdSearchExp     = barStandard.AddEx(XTPControlType.xtpControlComboBox, ControlId.SearchEdit, "Look for", CommandBarControlOption.None).AsType<CommandBarComboBox>();
				barStandard.AddEx(XTPControlType.xtpControlLabel,     0).Width     = 3;
				barStandard.AddEx(XTPControlType.xtpControlButton,    ControlId.SearchExecute, CommandBarControlOption.Caption);
				barStandard.AddEx(XTPControlType.xtpControlButton,    ControlId.SearchClear,        CommandBarControlOption.None);
				_CmdFilterExp     = barStandard.AddEx(XTPControlType.xtpControlEdit, ControlId.FilterGetSet, CommandBarControlOption.Left | CommandBarControlOption.DynamicToolbarSizing).AsType<CommandBarEdit>();
				barStandard.AddEx(XTPControlType.xtpControlButton,    ControlId.FetchFirst,      CommandBarControlOption.None);
				barStandard.AddEx(XTPControlType.xtpControlButton,    ControlId.FetchPrevious);
				_CmdFetchPtr = barStandard.AddEx(XTPControlType.xtpControlEdit, ControlId.FetchGetSet, CommandBarControlOption.None).AsType<CommandBarEdit>();
				_CmdFetchLbl    = barStandard.AddEx(XTPControlType.xtpControlLabel, ControlId.FetchPage, " of 0");
				barStandard.AddEx(XTPControlType.xtpControlButton,    ControlId.FetchNext,   CommandBarControlOption.None);
				barStandard.AddEx(XTPControlType.xtpControlButton,    ControlId.FetchLast);
				barStandard.AddEx(XTPControlType.xtpControlButton,    ControlId.FetchShowAll, CommandBarControlOption.None);
				barStandard.AddEx(XTPControlType.xtpControlButton,    ControlId.FetchStop,    CommandBarControlOption.None);
			}
			CmdBar1.AddShortcut(Keys.Control, Keys.C, ControlId.Copy);
			CmdBar1.AddShortcut(Keys.Control, Keys.V, ControlId.Paste);
			CmdBar1.AddShortcut(Keys.Control, Keys.A, ControlId.SelAll);
			CmdBar1.AddShortcut(Keys.Alt, Keys.Return, ControlId.Proceed);
			CmdBar1.AddShortcut(Keys.Alt, Keys.Home, ControlId.FetchFirst);
			CmdBar1.AddShortcut(Keys.Alt, Keys.End, ControlId.FetchLast);
			CmdBar1.AddShortcut(Keys.Alt, Keys.PageUp, ControlId.FetchPrevious);
			CmdBar1.AddShortcut(Keys.Alt, Keys.PageDown, ControlId.FetchNext);
			CmdBar1.AddShortcut(Keys.F5, ControlId.Refresh);
			CmdBar1.AddShortcut(Keys.Escape, ControlId.FetchStop);
			// toolbar
			_CmdSearchExp.EditHint        = "Type an expression to search";
			_CmdSearchExp.EditIconId      = ControlId.SearchEdit;
			_CmdSearchExp.AutoComplete    = true;
			_CmdSearchExp.DropDownListStyle = true;
			_CmdSearchExp.Width           = 300;
			_CmdFilterExp.EditIconId      = FrameResId.Filter2;
			_CmdFilterExp.EditHint        = "Type expression to filter results";
			_CmdFilterExp.TooltipText     = "Filter";
			_CmdFilterExp.Width           = 278;
			_CmdFetchPtr.Text             = "0";
			_CmdFetchPtr.EditStyle        = XTPCommandBarEditStyle.xtpEditStyleRight;
			_CmdFetchPtr.Width            = 75;
			_CmdFetchLbl.DescriptionText  = ResModule.LoadResMenuString(ControlId.FetchPage);
			_CmdFetchLbl.Width            = 65;
			CmdBar1.AddShortcut(Keys.Control, Keys.C, ControlId.Copy);
			CmdBar1.AddShortcut(Keys.Control, Keys.V, ControlId.Paste);
			CmdBar1.AddShortcut(Keys.F5, ControlId.Refresh);

			// status bar
			CmdBar1.StatusBar.AddPane(0, StatusPaneOption.Default);
			CmdBar1.StatusBar.AddPane(1, 120, StatusPaneOption.Stretch);
			CmdBar1.StatusBar.Visible = true;
			// dock
			DkPane1.SetCommandBars(CmdBar1.GetDispatch());
			DkPane1.Options.DefaultPaneOptions = XtremeDockingPane.PaneOptions.PaneNoCloseable | XtremeDockingPane.PaneOptions.PaneNoFloatable;
			DkPane1.Options.HideClient         = true;
			XtremeDockingPane.Pane paneFolders = DkPane1.CreatePane(ObjectResId.Folder, 210, 210, XtremeDockingPane.DockingDirection.DockLeftOf, null);
			paneFolders.Title                  = "Folders";
			paneFolders.SetMinSize(100, 100);
			paneFolders.Select();
			XtremeDockingPane.Pane paneProducts = DkPane1.CreatePane(MainResId.CurveProduct, 500, 500, XtremeDockingPane.DockingDirection.DockRightOf, null);
			paneProducts.Options                = XtremeDockingPane.PaneOptions.PaneNoCaption;
			paneProducts.Title                  = "Browse";
			paneProducts.SetMinSize(200, 200);
			paneProducts.Select();
			// report
			rptProducts.Icons           = ResourceManager.ReportIcons;
			// Row multi-selection follows the dialog option, matching the single or collection
			// result built in GetSelection.
			rptProducts.MultipleSelection = _Options.HasFlag(SelectOption.MultiSelect);
			rptProducts.SetCustomDraw(XtremeReportControl.XTPReportCustomDraw.xtpCustomDrawItem);
			SettingsManager.RestoreState(DkPane1);
			SettingsManager.RestoreState(this, 55, 65);
			ResumeLayout();
			// Browser events are wired before the tree is filled; they are removed again in
			// FormClosing.
			_IdeBrowser.OnSearchResult   += IdeBrowser_OnSearchResult;
			_IdeBrowser.OnFetchComplete  += IdeBrowser_OnFetchComplete;
			// root nodes
			tvFolders.ImageList = ResourceManager.SmallImageList;
			// The root node is added directly; only its Source children are loaded from the
			// manager, each as a partial node.
			tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.Root, 714), "Products", "713", "713");
			
			Collection<ProductFolder> sources = _Manager.GetProductFolders(null, null, QuickType.None);
			foreach (ProductFolder src in sources) {
				tvFolders.Nodes[0].Nodes.Add(KeyInfo.GetKey(KeyRefType.Source, src.Id), src.Description, "1148", "1148").AddPartialNode();
			}
			tvFolders.Nodes[0].Expand();
			// Selecting the root raises tvFolders_AfterSelect, which uses the fetch controls, so
			// this must stay after the command bar is built.
			tvFolders.SelectedNode = tvFolders.Nodes[0];
			tvFolders.Select();
		}

		void frmSelectProduct_Shown(object sender, EventArgs e) {
			// Processes pending messages so the form is drawn before SetCriteria expands and loads
			// tree nodes.
			Application.DoEvents();
			if (_Criteria != null) {
				SetCriteria(_Criteria);
			}
		}

		void DkPane1_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e) {
			XtremeDockingPane.Pane item = e.item;
			// Docks the existing tree view and client panel into the panes created in Load; any
			// other pane keeps its own handle.
			switch (e.item.Id) {
				case ObjectResId.Folder:
					item.Handle    = tvFolders.Handle.ToInt32();
					break;
				case MainResId.CurveProduct:
					item.Handle    = pnlClient.Handle.ToInt32();
					break;
				default:
					item.Handle    = e.item.Handle;
					break;
			}
		}

		void frmSelectProducts_FormClosing(object sender, FormClosingEventArgs e) {
			// Unhooks the browser events before saving report, pane and form layout so no fetch
			// callback reaches the closing form.
			_IdeBrowser.OnSearchResult  -= IdeBrowser_OnSearchResult;
			_IdeBrowser.OnFetchComplete -= IdeBrowser_OnFetchComplete;
			SettingsManager.SaveState(rptProducts);
			SettingsManager.SaveState(DkPane1);
			SettingsManager.SaveState(this);
			SettingsManager.SaveState(this);
		}

		void frmSelectProducts_FormClosed(object sender, FormClosedEventArgs e) {
			// Returns activation to the owning window, if there is one.
			Owner?.Activate();
		}

		// Designer

		void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectProduct));
			this.rptProducts = new AxXtremeReportControl.AxReportControl();
			this.tvFolders = new TreeView();
			this.CmdBar1 = new AxXtremeCommandBars.AxCommandBars();
			this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
			this.pnlClient = new Panel();
			this.cbProducts = new CaptionBar();
			((System.ComponentModel.ISupportInitialize)(this.rptProducts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
			this.pnlClient.SuspendLayout();
			this.SuspendLayout();
			//
			// rptProducts
			//
			this.rptProducts.Dock = DockStyle.Fill;
			this.rptProducts.Location = new System.Drawing.Point(0, 24);
			this.rptProducts.MinimumSize = new System.Drawing.Size(150, 50);
			this.rptProducts.Name = "rptProducts";
			this.rptProducts.OcxState = ((AxHost.State)(resources.GetObject("rptProducts.OcxState")));
			this.rptProducts.Size = new System.Drawing.Size(504, 285);
			this.rptProducts.TabIndex = 0;
			this.rptProducts.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rptProducts_RowDblClick);
			this.rptProducts.SelectionChanged += new EventHandler(this.rptProducts_SelectionChanged);
			this.rptProducts.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptProducts_KeyDownEvent);
			this.rptProducts.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptProducts_KeyUpEvent);
			this.rptProducts.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptProducts_MouseUpEvent);
			this.rptProducts.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptProducts_DrawItem);
			//
			// tvFolders
			//
			this.tvFolders.Indent = 16;
			this.tvFolders.Location = new System.Drawing.Point(8, 54);
			this.tvFolders.Name = "tvFolders";
			this.tvFolders.ShowLines = false;
			this.tvFolders.Size = new System.Drawing.Size(254, 309);
			this.tvFolders.TabIndex = 0;
			this.tvFolders.BeforeExpand += new TreeViewCancelEventHandler(this.tvFolders_BeforeExpand);
			this.tvFolders.AfterSelect += new TreeViewEventHandler(this.tvFolders_AfterSelect);
			//
			// CmdBar1
			//
			this.CmdBar1.Enabled = true;
			this.CmdBar1.Location = new System.Drawing.Point(8, 7);
			this.CmdBar1.Name = "CmdBar1";
			this.CmdBar1.OcxState = ((AxHost.State)(resources.GetObject("CmdBar1.OcxState")));
			this.CmdBar1.Size = new System.Drawing.Size(24, 24);
			this.CmdBar1.TabIndex = 1;
			this.CmdBar1.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CmdBar1_Execute);
			this.CmdBar1.UpdateEvent += new AxXtremeCommandBars._DCommandBarsEvents_UpdateEventHandler(this.CmdBar1_UpdateEvent);
			this.CmdBar1.ControlSelected += new AxXtremeCommandBars._DCommandBarsEvents_ControlSelectedEventHandler(this.CmdBar1_ControlSelected);
			this.CmdBar1.ControlNotify += new AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEventHandler(this.CmdBar1_ControlNotify);
			//
			// DkPane1
			//
			this.DkPane1.Enabled = true;
			this.DkPane1.Location = new System.Drawing.Point(38, 7);
			this.DkPane1.Name = "DkPane1";
			this.DkPane1.OcxState = ((AxHost.State)(resources.GetObject("DkPane1.OcxState")));
			this.DkPane1.Size = new System.Drawing.Size(24, 24);
			this.DkPane1.TabIndex = 0;
			this.DkPane1.AttachPaneEvent += new AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEventHandler(this.DkPane1_AttachPaneEvent);
			//
			// pnlClient
			//
			this.pnlClient.Controls.Add(this.rptProducts);
			this.pnlClient.Controls.Add(this.cbProducts);
			this.pnlClient.Location = new System.Drawing.Point(268, 54);
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Size = new System.Drawing.Size(504, 309);
			this.pnlClient.TabIndex = 9;
			//
			// cbProducts
			//
			this.cbProducts.BottomBorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.cbProducts.Dock = DockStyle.Top;
			this.cbProducts.EndColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.cbProducts.Image = null;
			this.cbProducts.InfoText = null;
			this.cbProducts.InfoTextVisible = true;
			this.cbProducts.Location = new System.Drawing.Point(0, 0);
			this.cbProducts.Name = "cbProducts";
			this.cbProducts.Size = new System.Drawing.Size(504, 24);
			this.cbProducts.StartColor = System.Drawing.Color.White;
			this.cbProducts.TabIndex = 1;
			this.cbProducts.TopBorderColor = System.Drawing.Color.White;
			//
			// frmSelectProduct
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(790, 386);
			this.Controls.Add(this.CmdBar1);
			this.Controls.Add(this.DkPane1);
			this.Controls.Add(this.pnlClient);
			this.Controls.Add(this.tvFolders);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(500, 300);
			this.Name = "frmSelectProduct";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Select Product";
			this.FormClosing += new FormClosingEventHandler(this.frmSelectProducts_FormClosing);
			this.FormClosed += new FormClosedEventHandler(this.frmSelectProducts_FormClosed);
			this.Load += new EventHandler(this.frmSelectProducts_Load);
			this.Shown += new EventHandler(this.frmSelectProduct_Shown);
			((System.ComponentModel.ISupportInitialize)(this.rptProducts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CmdBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
			this.pnlClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
