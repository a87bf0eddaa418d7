/*
 * Product handling for the GCB manager covers several pieces: a command popup for choosing or
 * inspecting the source of a curve input, dialogs for editing, adding and picking products, an
 * in-memory cache of product folders, and wrappers that send product changes to GcbAPI. The
 * selection dialog leaves its result in SelProduct, SelProducts and SelCriteria, and SelectSource
 * reads these right after the dialog returns OK. Every edit and add overload funnels into one
 * private ShowEditProduct, which checks the create permission only when no product is given. The
 * IManagedActions members forward to protected internal methods. Each of those shows a wait
 * cursor, calls GcbAPI, raises the product event on success, and shows an error dialog when the
 * API has recorded an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Net.Security;
using System.Security.Authentication;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSockets = System.Net.WebSockets;
using Ixbetia;
using Ixbetia.WinACL;
using ObteTo.Gdm.Core;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using CodeEditor = ActiproSoftware.SyntaxEditor.SyntaxEditor;
using XtremeCommandBars;
using XtremeReportControl;
using ObteTo.Gdm.OpenID;
using ObteTo.Gdm.WebSockets;
using AxXtremeTaskPanel;
using XtremeTaskPanel;
using AxXtremePropertyGrid;
using XtremePropertyGrid;
using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility {
	/// <summary> Class to handle Global Commodity Business (GCB) functionality. </summary>
	public partial class GcbManager : Ixbetia.WinACL.Dialogs, ObteTo.Gdm.IPopulateLists<QuickType>, ObteTo.Gdm.IPopulateLists<MetaType>, ObteTo.Gdm.IStoreBase, IAppExt, ObteTo.Gdm.Extensibility.IApp, IGcbAPI, IGdmBaseAPI, IManagedActions, IDisposable {

		#region Interface

		/// <summary> Method for showing the source selection popup. </summary>
		public bool SelectSource(CurveDefinition definition, CurveInputs inputs, IWin32Window owner) {
			// The shared popup is cleared before it is filled and again after it closes, so items
			// added by another caller never appear here. The numeric ids given to AddEx are what
			// ShowPopup returns and what the switch below matches.
			var popup = Dialogs.CmdPopup;
			popup.Clear();
			popup.AddEx(XTPControlType.xtpControlButton, 1825, "Products");
			popup.AddEx(XTPControlType.xtpControlButton, 1234, "Forward Curves");
			// Only inputs[0] is examined. The button is enabled only when a plugin host exists,
			// the first input is a valid forward curve, and the owner is a curve designer form.
			popup.AddEx(XTPControlType.xtpControlButton, 842, "Open Curve Designer", CommandBarControlOption.BeginGroup).Enabled = GdmPlugin.Current != null && inputs[0].Type == CurveInputType.ForwardCurve && inputs[0].IsValid && owner is frmCurveDesigner;
			popup.AddEx(XTPControlType.xtpControlButton, 1124, "View Product", CommandBarControlOption.BeginGroup).Enabled = inputs[0].Type == CurveInputType.ForwardContract && inputs[0].IsValid;
			popup.AddEx(XTPControlType.xtpControlButton, 1411, "View Contract Data").Enabled = inputs[0].Type == CurveInputType.ForwardContract && inputs[0].IsValid;
			popup.AddEx(XTPControlType.xtpControlButton, 921, "View Relationships", CommandBarControlOption.BeginGroup).Enabled = inputs[0].Type == CurveInputType.ForwardCurve && inputs[0].IsValid;
			popup.AddEx(XTPControlType.xtpControlButton, 1902, "View Hierarchy").Enabled = inputs[0].IsValid;
			// With TPM_RETURNCMD the popup returns the chosen id instead of sending a command.
			// Dismissing it yields an id that matches no case, so the method falls through to
			// return false.
			int idx = popup.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD);
			popup.Clear();
			switch (idx) {
				case 1825:
					// This overload of ShowSelectProduct uses MultiSelect and clears SelProduct
					// before the dialog opens. Reset runs before SetProduct so nothing from the
					// previous source survives, and DefaultProfile replaces the profile only when
					// it is not blank.
					if (ShowSelectProduct(owner) == System.Windows.Forms.DialogResult.OK) {
						var prd = SelProduct;
						inputs[0].Reset();
						inputs[0].SetProduct(prd);
						if (!string.IsNullOrWhiteSpace(prd.DefaultProfile)) {
							inputs[0].Profile = prd.DefaultProfile;
						}
						return true;
					}
					break;
				case 1234:
					if (ShowSelectCurve(owner) == System.Windows.Forms.DialogResult.OK) {
						var def = SelCurveDefinition;
						inputs[0].Reset();
						inputs[0].Source = "curves";
						// The curve is addressed as category and code joined by a slash. For
						// example, Category "Power" and Code "DE" give Product "Power/DE" under
						// Source "curves".
						inputs[0].Product = def.Category + '/' + def.Code;
						inputs[0].Profile = def.Profile;
						return true;
					}
					break;
				case 1124: {
					// The product key is the source and product joined by a pipe, for example
					// Source "ice" and Product "BRN" give "ice|BRN". The fetched Product goes to
					// the public ShowEditProduct(Product) overload.
					ShowEditProduct(GcbAPI.GetProduct($"{inputs[0].Source}|{inputs[0].Product}"), owner);
				} break;
				case 1411: {
					ShowCurveViewer(inputs[0], ObteTo.Gdm.Extensibility.DataChartOption.ContractData, owner, false);
				} break;
				case 921: {
					// When the owner is a curve designer, null is passed as the owner and the flag
					// is true. Any other owner is passed through with the flag false.
					ShowCurveRelationships(inputs[0].Uri, owner is frmCurveDesigner ? null : owner, (owner is frmCurveDesigner));
				} break;
				case 1902: {
					// Forward curves are looked up by Uri. Contracts use the curve definition
					// together with the input's product instead.
					if (inputs[0].Type == CurveInputType.ForwardCurve) {
						ShowCurveHierarchy(inputs[0].Uri, owner is frmCurveDesigner ? null : owner, (owner is frmCurveDesigner));
					} else {
						ShowCurveHierarchy(definition, inputs[0].GetProduct<ProductInfo>(), owner is frmCurveDesigner ? null : owner, (owner is frmCurveDesigner));
					}
				} break;
				case 842: {
					// No null check is needed on GdmPlugin.Current because this item is enabled
					// only when it is non-null.
					GdmPlugin.Current.ShowEditCurve(inputs[0].Uri);
				} break;
			}
			// True is returned only when a product or curve selection changed the input. The view
			// actions leave the input untouched and return false.
			return false;
		}

		/// <summary> Method for showing the source selection popup. </summary>
		public bool SelectSource(CurveDefinition definition, CurveInput input, IWin32Window owner) {
			// This mirrors the list overload step for step, but acts on the single input instead
			// of inputs[0].
			var popup = Dialogs.CmdPopup;
			popup.Clear();
			popup.AddEx(XTPControlType.xtpControlButton, 1825, "Products");
			popup.AddEx(XTPControlType.xtpControlButton, 1234, "Forward Curves");
			popup.AddEx(XTPControlType.xtpControlButton, 842, "Open Curve Designer", CommandBarControlOption.BeginGroup).Enabled = GdmPlugin.Current != null && input.Type == CurveInputType.ForwardCurve && input.IsValid && owner is frmCurveDesigner;
			popup.AddEx(XTPControlType.xtpControlButton, 1124, "View Product", CommandBarControlOption.BeginGroup).Enabled = input.Type == CurveInputType.ForwardContract && input.IsValid;
			popup.AddEx(XTPControlType.xtpControlButton, 1411, "View Contract Data").Enabled = input.Type == CurveInputType.ForwardContract && input.IsValid;
			popup.AddEx(XTPControlType.xtpControlButton, 921, "View Relationships", CommandBarControlOption.BeginGroup).Enabled = input.Type == CurveInputType.ForwardCurve && input.IsValid;
			popup.AddEx(XTPControlType.xtpControlButton, 1902, "View Hierarchy").Enabled = input.IsValid;
			int idx = popup.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD);
			popup.Clear();
			switch (idx) {
				case 1825:
					if (ShowSelectProduct(owner) == System.Windows.Forms.DialogResult.OK) {
						var prd = SelProduct;
						input.Reset();
						input.SetProduct(prd);
						if (!string.IsNullOrWhiteSpace(prd.DefaultProfile)) {
							input.Profile = prd.DefaultProfile;
						}
						return true;
					}
					break;
				case 1234:
					if (ShowSelectCurve(owner) == System.Windows.Forms.DialogResult.OK) {
						var def = SelCurveDefinition;
						input.Reset();
						input.Source = "curves";
						input.Product = def.Category + '/' + def.Code;
						input.Profile = def.Profile;
						return true;
					}
					break;
				case 1124: {
					ShowEditProduct(GcbAPI.GetProduct($"{input.Source}|{input.Product}"), owner);
				} break;
				case 1411: {
					ShowCurveViewer(input, ObteTo.Gdm.Extensibility.DataChartOption.ContractData, owner, false);
				} break;
				case 921: {
					ShowCurveRelationships(input.Uri, owner is frmCurveDesigner ? null : owner, (owner is frmCurveDesigner));
				} break;
				case 1902: {
					if (input.Type == CurveInputType.ForwardCurve) {
						ShowCurveHierarchy(input.Uri, owner is frmCurveDesigner ? null : owner, (owner is frmCurveDesigner));
					} else {
						ShowCurveHierarchy(definition, input.GetProduct<ProductInfo>(), owner is frmCurveDesigner ? null : owner, (owner is frmCurveDesigner));
					}
				} break;
				case 842: {
					GdmPlugin.Current.ShowEditCurve(input.Uri);
				} break;
			}
			return false;
		}

		/// <summary>
		/// The first item of the record gets an icon by input type: 1825 for contracts, 1234 for
		/// curves and 603 otherwise. The first two match the popup ids used for Products and
		/// Forward Curves.
		/// </summary>
		internal void UpdateSourceIcon(ReportRecord record, CurveInput input) {
			ReportRecordItem item = record[0];
			int icon;
			switch (input.Type) {
				case CurveInputType.ForwardContract: {
					icon = 1825;
				} break;
				case CurveInputType.ForwardCurve: {
					icon = 1234;
				} break;
				default: {
					icon = 603;
				} break;
			}
			item.Icon = icon;
		}

		#region Product

		/// <summary> Shows the <see cref="frmProduct"/> to edit a product. </summary>
		public DialogResult ShowEditProduct(ObteTo.Gcb.API.ProductInfo product, IWin32Window owner = null) {
			ObteTo.Gcb.API.Product result = null;
			// DialogResult is set to Cancel first, so both early exits (a null product or a failed
			// lookup) report Cancel.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			if (product == null) {
				return DialogResult;
			}
			WaitCursor.Show();
			// The summary ProductInfo is turned into a full Product by fetching it with its string
			// key before the form opens.
			result = GcbAPI.GetProduct(product.ToString());
			if (result == null) {
				return DialogResult;
			}
			return ShowEditProduct(result, owner);
		}

		/// <summary> Shows the <see cref="frmProduct"/> to add a new product. </summary>
		public DialogResult ShowAddProduct(IWin32Window owner = null) {
			// Passing both product and default as null opens the form for a blank new product.
			return ShowEditProduct(null, null, owner);
		}

		/// <summary> Shows the <see cref="frmProduct"/> to add a new product. </summary>
		public DialogResult ShowAddProduct(ObteTo.Gcb.API.Product defaultProduct, IWin32Window owner = null) {
			return ShowEditProduct(null, defaultProduct, owner);
		}

		/// <summary> Shows the <see cref="frmProduct"/> to edit a product. </summary>
		public DialogResult ShowEditProduct(ObteTo.Gcb.API.Product product, IWin32Window owner = null) {
			return ShowEditProduct(product, null, owner);
		}

		private DialogResult ShowEditProduct(ObteTo.Gcb.API.Product product, ObteTo.Gcb.API.Product defaultProduct, IWin32Window owner = null) {
			// Permission is checked only on the add path. A caller without the create right gets
			// AccessDenied and Abort, and no form is shown.
			if (product == null) {
				if (!PolicyControl.CanCreateProducts()) {
					ErrorDialog.Show(GenericError.AccessDenied);
					return DialogResult = DialogResult.Abort;
				}
			}
			WaitCursor.Show();
			// When no owner is given, the active form is used, and that may itself be null. The
			// using block disposes the form once the modal call returns.
			if (owner == null) owner = Form.ActiveForm;
			using (var frm = new frmProduct(this, product, defaultProduct)) {
				DialogResult = frm.ShowDialog(owner);
				return DialogResult;
			}
		}

		#endregion
		#region Select Product

		/// <summary> Shows the <see cref="frmSelectProduct"/> for picking a product. </summary>
		public DialogResult ShowSelectProduct(ObteTo.Gdm.SelectOption options, IWin32Window owner = null) {
			return ShowSelectProduct(null, options, owner);
		}

		/// <summary> Shows the <see cref="frmSelectProduct"/> for picking a product. </summary>
		public DialogResult ShowSelectProduct(IWin32Window owner = null) {
			// Without explicit options the picker opens in MultiSelect mode with no criteria.
			return ShowSelectProduct(ObteTo.Gdm.SelectOption.MultiSelect, owner);
		}

		/// <summary> Shows the <see cref="frmSelectProduct"/> for picking a product. </summary>
		/// <param name="criteria"></param>
		/// <param name="owner"></param>
		public DialogResult ShowSelectProduct(ProductSearchCriteria criteria, IWin32Window owner = null) {
			return ShowSelectProduct(criteria, ObteTo.Gdm.SelectOption.MultiSelect, owner);
		}

		/// <summary> Shows the <see cref="frmSelectProduct"/> for picking a product. </summary>
		/// <param name="criteria"></param>
		/// <param name="options"></param>
		/// <param name="owner"></param>
		public DialogResult ShowSelectProduct(ProductSearchCriteria criteria, ObteTo.Gdm.SelectOption options, IWin32Window owner = null) {
			WaitCursor.Show();
			// All three selection results are cleared before the dialog opens, so a cancelled
			// dialog leaves them null rather than holding an earlier pick.
			SelProduct = null;
			SelProducts = null;
			SelCriteria = null;
			if (owner == null) owner = Form.ActiveForm;
			using (var frm = new frmSelectProduct(this, criteria, options)) {
				DialogResult = frm.ShowDialog(owner);
				return DialogResult;
			}
		}

		#endregion

		/// <summary> Returns the list of folder information for the given parameters. The results are cached in memory. </summary>
		/// <param name="source">The product source.</param>
		/// <param name="id">Folder containing id to get product folders for, null or empty to get all root folders.</param>
		/// <param name="type">The quick type to add </param>
		public ProductFolders GetProductFolders(string source, string id, ObteTo.Gdm.Base.QuickType type = ObteTo.Gdm.Base.QuickType.None) {
			// The cache key is plain concatenation with no separator: source "ice" with id "12" is
			// stored as "ice12", and a null id adds nothing. A cache hit returns at once and does
			// not touch the quick lists, whatever type is passed.
			if (_ProductFolders.ContainsKey(source + id)) {
				return _ProductFolders[source + id];
			}
			ProductFolders folders;
			using (new WaitCursor()) {
				// With no source, the root level lists every product source, sorted, each as a
				// folder whose Id and Description are both the source name. This result is cached
				// under the empty key.
				if (string.IsNullOrEmpty(source)) {
					// Get all product sources
					var sources = GcbAPI.GetProductSources();
					sources.Sort();
					source = string.Empty;
					folders = new ProductFolders(sources.Count);
					foreach (var f in sources) {
						folders.Add(new ProductFolder { Id = f, Description = f });
					}
					_ProductFolders[source] = folders;
					return folders;
				} else {
					folders = GcbAPI.GetProductFolders(source, id);
					_ProductFolders[source + id] = folders;
					// Folder descriptions are appended to the quick list for the given type only
					// when a list exists for that type. Otherwise the folders are just cached and
					// returned.
					if (_ProductLists.ContainsKey(type)) {
						_ProductLists[type].AddRange(folders.Select(pf => pf.Description));
					}
				}
			}
			return folders;
		}

		/// <summary>
		/// Each non-blank category, supplier, commodity, product and market basis is added to its
		/// quick list. The indexer is used without a check, so all five list keys must already be
		/// present in _ProductLists.
		/// </summary>
		internal void SyncProductLists(ProductInfos products) {
			foreach (var p in products) {
				if (!string.IsNullOrWhiteSpace(p.Category)) {
					_ProductLists[QuickType.Categories].Add(p.Category);
				}
				if (!string.IsNullOrWhiteSpace(p.Supplier)) {
					_ProductLists[QuickType.Suppliers].Add(p.Supplier);
				}
				if (!string.IsNullOrWhiteSpace(p.Commodity)) {
					_ProductLists[QuickType.Commodities].Add(p.Commodity);
				}
				if (!string.IsNullOrWhiteSpace(p.Product)) {
					_ProductLists[QuickType.Products].Add(p.Product);
				}
				if (!string.IsNullOrWhiteSpace(p.MarketBasis)) {
					_ProductLists[QuickType.MarketBasis].Add(p.MarketBasis);
				}
			}
		}

		/// <summary> The last <see cref="frmSelectProduct"/> product selection. </summary>
		public ProductInfo SelProduct {
			// The setter is limited to this assembly and derived types. ShowSelectProduct resets
			// it to null before each dialog.
			get { return _SelProduct; }
			protected internal set { _SelProduct = value; }
		}

		/// <summary> The last <see cref="frmSelectProduct"/> multiple product selection. </summary>
		public ProductInfos SelProducts {
			get { return _SelProducts; }
			protected internal set { _SelProducts = value; }
		}

		/// <summary> The last <see cref="frmSelectProduct"/> criteria. </summary>
		public ProductSearchCriteria SelCriteria {
			get { return _SelCriteria; }
			protected internal set { _SelCriteria = value; }
		}

		#endregion
		#region IManagedActions

		/// <summary>
		/// The explicit interface member forwards to the protected internal method, so interface
		/// callers and internal callers share one path.
		/// </summary>
		bool IManagedActions.DeleteProducts(IEnumerable<ProductInfo> products) {
			return DeleteProducts(products);
		}

		/// <summary> Deletes the products. </summary>
		/// <param name="products">The products.</param>
		protected internal bool DeleteProducts(IEnumerable<ProductInfo> products) {
			using (new WaitCursor()) {
				// The products are materialized once and turned into a list of string keys for the
				// bulk delete. The event carries the original enumerable.
				var prds = products.AsArray();
				if (GcbAPI.DeleteProducts(prds.QuickList(p => p.ToString(), true))) {
					RaiseOnProduct(this, new ExecutionEventArgs(products, ExecutionMethod.Deleted));
					return true;
				}
			}
			// This check runs after the wait cursor is disposed. The switch has only a default
			// branch, so every API error is shown as Unknown with the exception attached, and
			// false is returned either way.
			if (GcbAPI.HasException) {
				switch (GcbAPI.Exception.GetAPIError()) {
					default:
						ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
						break;
				}
				return false;
			}
			return false;
		}

		bool IManagedActions.DeleteProduct(ProductInfo product) {
			return DeleteProduct(product);
		}

		/// <summary> Deletes the product. </summary>
		/// <param name="product">The product.</param>
		protected internal bool DeleteProduct(ProductInfo product) {
			using (new WaitCursor()) {
				// The product is addressed by its ToString key, the same key form that GetProduct
				// accepts.
				if (GcbAPI.DeleteProduct(product.ToString())) {
					RaiseOnProduct(this, new ExecutionEventArgs(product, ExecutionMethod.Deleted));
					return true;
				}
			}
			if (GcbAPI.HasException) {
				switch (GcbAPI.Exception.GetAPIError()) {
					default:
						ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
						break;
				}
				return false;
			}
			return false;
		}

		bool IManagedActions.UpdateProduct(ref Product product) {
			return UpdateProduct(ref product);
		}

		/// <summary> Updates the product. </summary>
		/// <param name="product">The product.</param>
		protected internal bool UpdateProduct(ref Product product) {
			using (new WaitCursor()) {
				// The product is passed by ref, so the API may replace it. The event is built from
				// the product as it stands after the call.
				if (GcbAPI.UpdateProduct(ref product)) {
					RaiseOnProduct(this, new ExecutionEventArgs(product, ExecutionMethod.Updated));
					return true;
				}
			}
			if (GcbAPI.HasException) {
				switch (GcbAPI.Exception.GetAPIError()) {
					default:
						ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
						break;
				}
				return false;
			}
			return false;
		}

		bool IManagedActions.CreateProduct(ref Product product) {
			return CreateProduct(ref product);
		}

		/// <summary> Creates the product. </summary>
		/// <param name="product">The product.</param>
		protected internal bool CreateProduct(ref Product product) {
			using (new WaitCursor()) {
				// Creation is sent through UpdateProducts with a one-element array, and the event
				// is tagged Created. The ref parameter is not reassigned by this path.
				if (GcbAPI.UpdateProducts(new Product[] { product })) {
					RaiseOnProduct(this, new ExecutionEventArgs(product, ExecutionMethod.Created));
					return true;
				}
			}
			if (GcbAPI.HasException) {
				switch (GcbAPI.Exception.GetAPIError()) {
					default:
						ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
						break;
				}
				return false;
			}
			return false;
		}

		bool IManagedActions.UpdateContractDatas(IEnumerable<ContractData> datas) {
			return UpdateContractDatas(datas);
		}

		/// <summary> Updates the contract data's. </summary>
		/// <param name="datas">The contract data's.</param>
		protected internal bool UpdateContractDatas(IEnumerable<ContractData> datas) {
			// Unlike the product operations, a contract data update raises no event. Any recorded
			// exception is shown as Unknown directly, without looking up the API error.
			using (new WaitCursor()) {
				if (GcbAPI.UpdateContractDatas(datas)) {
					return true;
				}
			}
			if (GcbAPI.HasException) {
				ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
				return false;
			}
			return false;
		}
		#endregion
	}
}
