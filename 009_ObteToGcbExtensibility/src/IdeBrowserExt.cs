/*
 * Fills a report-grid browser with rows for one kind of item at a time: curve definitions (flat or
 * as a tree), shape definitions, rule packages, scripts, curve folders, curve groups or products.
 * It also exposes the host application's services through interface members. Every Add or Show
 * method first switches the column layout through ShowColumns(IdeViewMode), then adds records
 * whose item order matches the layout's column ids and tags each record with its source object.
 * The Update, Select and GetSel methods find rows through that tag and do nothing when the browser
 * is in another view mode. Product searches keep their criteria and fetch either one page at a
 * time or a range of pages, one page per background-worker run. Initialize must run before any
 * service property is read, because every one of them reads through the stored host application.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Ixbetia.WinACL;
using AxXtremeReportControl;
using XtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gcb.API;
using ObteTo.Gcb.Extensibility;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gcb.Extensibility
{
	/// <summary>
	/// Keeps the view mode, the custom state key, the last product criteria and the paging counters
	/// as instance state. Every public method here assumes it is called on the thread that owns the
	/// grid control, apart from the background-worker DoWork handler.
	/// </summary>
	[CLSCompliant(false)]
	public class IdeBrowserExt : IdeBrowser, IAppExt
	{
		/// <summary>
		/// Background worker for a page-range product fetch. ShowResults creates it and
		/// CancelExecThread unhooks, disposes and nulls it, so it is null whenever no range fetch
		/// is running. Both worker handlers test it for null before doing any work.
		/// </summary>
		private System.ComponentModel.BackgroundWorker ExecThread = null;
		/// <summary>
		/// Host application, set only by Initialize and only once. Every service property below
		/// reads through it, so reading those properties before Initialize dereferences null.
		/// </summary>
		private IdeAppExt					_IdeApp = null;
		private IdeCom						_IdeCom = null;
		/// <summary>
		/// Set to true only by Initialize. It is reported as Connected, and ShowSelectSortOrder
		/// refuses to run while it is false.
		/// </summary>
		private bool						_Initialized = false;
		/// <summary>
		/// Current column layout. The constructor and ShowColumns(IdeViewMode) set it, and every
		/// Add, Update, Select and GetSel method compares against it.
		/// </summary>
		private IdeViewMode					_ViewMode;
		/// <summary>
		/// Key for saving and restoring the grid state when the view mode is Custom or not a
		/// defined IdeViewMode value. While it is null, that state is neither saved nor restored.
		/// </summary>
		private string						_CustomKey = null;
		/// <summary>
		/// Last criteria given to ShowProducts(ProductSearchCriteria). ShowResults and the worker
		/// read it, Reset clears it, and ShowResults does nothing while it is null.
		/// </summary>
		private Gcb.API.ProductSearchCriteria _Criteria = null;
		/// <summary>
		/// Page the worker fetches next. ShowResults sets it to FromPage - 1 because
		/// ExecCriteriaRange increments it before every fetch. With FromPage 3 and ToPage 5 it
		/// starts at 2, and pages 3, 4 and 5 are then fetched in turn.
		/// </summary>
		private int							_Page = 0;
		/// <summary>
		/// Last page the worker finished fetching. CancelExecThread lowers ToPage to it, so a range
		/// that stops early ends at the last page that was loaded. It is not reset when a new range
		/// starts.
		/// </summary>
		private int							_ExecPage = 0;

		/// <summary>
		/// Shows curve definitions as a tree under the curve path that the tree node stands for. It
		/// collects the chain of curve-definition URIs from the node up through its parents, builds
		/// the full hierarchy XML and its URI-to-info dictionary, then picks the subtree to show.
		/// There are three cases: a nested path shows the selected node's subtree, a single URI
		/// shows that top-level curve, and no curve URI shows every top-level curve. The Shield
		/// column is shown only when some added definition lacks full control.
		/// </summary>
		internal void ShowCurveHierarchy(CurveDefinitionInfos infos, TreeNode node)
		{
			// The layout is switched before column 3 is made the tree column, because switching
			// view modes rebuilds every column.
			if(_ViewMode != IdeViewMode.CurveDefinitions) 
				ShowColumns(IdeViewMode.CurveDefinitions);
			(base.Columns.Find(3) as XtremeReportControl.ReportColumn).TreeColumn = true;

			// Build Curve Hierarchy
			var uris = new List<string>();
			// Walks from the node up to the root and inserts at index 0, so the list ends up
			// root-first. It stops at the first ancestor whose code is not a curve-definition URI.
			// For nodes Category > A > B > C, where only A, B and C are curve URIs, uris becomes
			// [A, B, C].
			for(var n = node; n != null; n = n.Parent)
			{
				var ki = new KeyInfo(n.Name);
				if(!UriBase.IsCurveDefinitionUri(ki.Code)) break;
				uris.Insert(0, ki.Code);
			}

			var isTopParent = false;
			// dictNodes is the URI-to-info dictionary that AddCurveDefinitions uses to find the
			// CurveDefinitionInfo for each curve element. hierNode is the root whose children are
			// the top-level curves.
			var hierNode = GcbManager.BuildCurveHierarchy(infos, null, out var dictNodes);

			// A path with more than one curve means the node sits inside the hierarchy, so the
			// code descends the XML to find the node's own element.
			if(uris.Count > 1)
			{
				// This is the code of the clicked node itself, which is also the last entry in
				// uris.
				var uri = KeyInfo.GetCode(node.Name);
				var hierNodes = new List<XmlNode>();
				XmlNode hierNodeSelected = null;
				// Descends one XML level per URI. Elements are collected only from the first step
				// whose part equals the node's own URI, case-insensitively. For [A, B, C] with uri
				// C, only C's element is collected. If any step finds no matching child, the loop
				// stops and whatever was collected is kept, possibly nothing.
				foreach(var part in uris)
				{
					// The first step searches the hierarchy root and later steps search the
					// element found in the step before. The uri attribute must match the part
					// exactly.
					hierNodeSelected = (hierNodeSelected ?? hierNode).SelectSingleNode($"curve[@uri='{part}']");
					if(hierNodeSelected == null) break;
					if(string.Compare(part, uri, StringComparison.OrdinalIgnoreCase) == 0 ||
						hierNodes.Count > 0)
					{
						hierNodes.Add(hierNodeSelected);
					}
				}
				// The deepest collected element becomes the starting point for pruning, or null
				// when the descent collected nothing, which skips the pruning loop.
				hierNodeSelected = hierNodes.LastOrDefault();

				// Remove never matched siblings
				for(; hierNodeSelected?.ParentNode != null; hierNodeSelected = hierNodeSelected.ParentNode)
				{
					// n is stepped back after each removal because RemoveChild shifts later
					// children down one index. For children [X, S, Y] with S kept: X is removed, S
					// is reached at index 0 and kept, then Y is removed at index 1.
					for(var n = 0; n < hierNodeSelected.ParentNode.ChildNodes.Count; n++)
					{
						if(!hierNodeSelected.ParentNode.ChildNodes[n].Equals(hierNodeSelected))
						{
							hierNodeSelected.ParentNode.RemoveChild(hierNodeSelected.ParentNode.ChildNodes[n]);
							n--;
						}
					}
				}

				// Take(1) passes only the selected element as a top-level record, together with
				// its own child curves. When the descent found nothing, nothing is added.
				isTopParent = AddCurveDefinitions(dictNodes, hierNodes.Take(1), base.Records);
			}
			else if(uris.Count == 1)
			{
				// With one curve in the path, that curve is looked up directly among the root's
				// children. If it is absent, hierNode becomes null and no rows are added.
				hierNode = hierNode.SelectSingleNode($"curve[@uri='{uris[0]}']");
				if(hierNode != null)
				{
					isTopParent = AddCurveDefinitions(dictNodes, new[] { hierNode }, base.Records);
				}
			}
			else
			{
				// Enumerating an XmlNode yields its child nodes, so every top-level curve of the
				// hierarchy is added.
				isTopParent = AddCurveDefinitions(dictNodes, hierNode.Cast<XmlNode>(), base.Records);
			}

			(base.Columns.Find(1)).Visible = isTopParent;
			// Populate runs only after all records exist, so the grid builds its rows once, and
			// then listeners are told the grid was refilled.
			base.Control.Populate();
			base.RaiseOnPopulate();
		}

		/// <summary>
		/// Recursively adds one record per curve element whose uri attribute resolves to a known
		/// definition. Forward-contract product rows are added under each record, then the
		/// element's child curves are added under the record's Childs. Elements with no matching
		/// info are skipped together with their whole subtree. Returns true if any definition added
		/// at this level or below lacks FullControl, and each level ORs in its children's result.
		/// </summary>
		private bool AddCurveDefinitions(Dictionary<string, CurveDefinitionInfo> infos, IEnumerable<XmlNode> nodes, ReportRecords parent)
		{
			var isTopParent = false;

			// Only elements named "curve" are taken, so text or other nodes under an element are
			// ignored.
			foreach(var node in nodes.Where(xn => xn.Name.Equals("curve")))
			{
				if(infos.TryGetValue(UriBase.GetUri(node.GetAttributeValue("uri")), out var info))
				{
					// Product rows are added before the recursion, so they appear above child
					// curve rows under the same parent.
					var rc = SetCurveDefinition(parent.Add(), info);
					AddProducts(info, rc);

					// This is a bitmask test. A definition missing any bit of FullControl sets the
					// flag that keeps the Shield column visible.
					if((info.Permission & Permission.FullControl) != Permission.FullControl)
						isTopParent = true;

					// A cyclic node is labelled as an error and is not expanded.
					if(node.GetAttributeValueAsBoolean("cyclic"))
					{
						((ReportRecordItem)rc[3]).Icon = 1762;
						((ReportRecordItem)rc[3]).Value = info.Name + " (Cyclic Error)";
						// A cyclic element has already been counted for permissions, but its
						// children are never visited and its record is not expanded. Skipping them
						// stops the recursion from looping forever.
						continue;
					}
					// The recursion depth equals the hierarchy depth, and cyclic elements stop it.
					// The child records are attached to rc.Childs rather than to the top-level
					// records.
					if(AddCurveDefinitions(infos, node.ChildNodes.Cast<XmlNode>(), rc.Childs))
						isTopParent = true;

					// The record is expanded only after its children are added, so the tree opens
					// showing the full subtree.
					rc.Expanded = true;
				}
			}

			return isTopParent;
		}

		/// <summary>
		/// Delegates with KeyInfo.Empty as the filter key. Which definitions pass then depends on
		/// that key's RefType and Code in the filter below.
		/// </summary>
		public void ShowCurveDefinitions(CurveDefinitionInfos infos)
		{
			ShowCurveDefinitions(infos, KeyInfo.Empty);
		}

		/// <summary>
		/// Clears existing rows first, so this replaces the grid's contents instead of appending to
		/// them.
		/// </summary>
		public void ShowCurveDefinitions(CurveDefinitionInfos infos, KeyInfo ki)
		{
			base.Clear();
			AddCurveDefinitions(infos, ki);
		}

		public void AddCurveDefinitions(CurveDefinitionInfos infos)
		{
			AddCurveDefinitions(infos, KeyInfo.Empty);
		}

		/// <summary>
		/// Adds a flat list of definitions that are visible under the key. A definition is shown if
		/// "Category/Code" is in the content of the curve group, local folder or shared folder the
		/// key names (ignoring case), or if the key is a curve category with an empty code or the
		/// definition's category. For example, a CurveGroup key whose content holds "Power/BASE"
		/// admits the definition with Category "Power" and Code "BASE". Product child rows are not
		/// added here.
		/// </summary>
		public void AddCurveDefinitions(CurveDefinitionInfos infos, KeyInfo ki)
		{
			if(_ViewMode != IdeViewMode.CurveDefinitions) 
				ShowColumns(IdeViewMode.CurveDefinitions);
			(base.Columns.Find(3) as XtremeReportControl.ReportColumn).TreeColumn = false;

			// A null list returns after the layout switch, so the grid keeps its new columns but
			// is neither populated nor announced.
			if(infos == null) 
				return;

			// The two folder kinds are searched with FindChild here, while a curve group uses
			// Find. When the key is another type or the lookup finds nothing, this is null.
			var viewableUris = ki.RefType == KeyRefType.CurveGroup ? Manager.CurveGroups.Find(ki.Code)?.Content :
							   ki.RefType == KeyRefType.LocalCurveFolder ? Manager.LocalCurveFolders.FindChild(ki.Code)?.Content :
							   ki.RefType == KeyRefType.SharedCurveFolder ? Manager.SharedCurveFolders.FindChild(ki.Code)?.Content :
							   null;
			// A case-insensitive set makes each membership test a hash lookup. It stays null when
			// there is no content to match.
			var viewableUriSet = viewableUris != null ? new HashSet<string>(viewableUris, StringComparer.OrdinalIgnoreCase) : null;
			var isTopParent = false;

			// The query runs lazily during the foreach, once per definition in infos.
			var defs = from c in infos
					   where (viewableUriSet != null && viewableUriSet.Contains($"{c.Category}/{c.Code}")) ||
							(ki.RefType == KeyRefType.CurveCategory && (string.IsNullOrEmpty(ki.Code) || string.Compare(ki.Code, c.Category, StringComparison.OrdinalIgnoreCase) == 0))
					   select c;
			// Each matching definition gets one top-level record, and any definition that lacks
			// full control makes the Shield column visible.
			foreach(var info in defs)
			{
				var rc = base.Records.Add();
				SetCurveDefinition(rc, info);
				if((info.Permission & Permission.FullControl) != Permission.FullControl)
					isTopParent = true;
			}

			((ReportColumn)Columns.Find(1)).Visible = isTopParent;
			// Populate builds the rows from the records, then listeners are told the grid was
			// refilled.
			Control.Populate();
			RaiseOnPopulate();
		}

		/// <summary>
		/// Adds one definition without selecting it, using the same empty-key filter rule as the
		/// overloads that take no key.
		/// </summary>
		public void AddCurveDefinition(CurveDefinitionInfo info)
		{
			AddCurveDefinition(info, false);
		}

		public void AddCurveDefinition(CurveDefinitionInfo info, KeyInfo ki)
		{
			AddCurveDefinition(info, ki, false);
		}

		public void AddCurveDefinition(CurveDefinitionInfo info, bool selected)
		{
			AddCurveDefinition(info, KeyInfo.Empty, selected);
		}

		/// <summary>
		/// Appends one definition only if it is visible under the key. The five accepted cases are:
		/// a category key with an empty code, a category key equal to the definition's category, or
		/// "Category/Code" found in the content of the named curve group, local folder or shared
		/// folder. In this method all three containers are looked up with Find. A failed lookup
		/// counts as not visible because of the ?? false.
		/// </summary>
		public void AddCurveDefinition(CurveDefinitionInfo info, KeyInfo ki, bool selected)
		{
			if(_ViewMode != IdeViewMode.CurveDefinitions) 
				ShowColumns(IdeViewMode.CurveDefinitions);

			// A null definition returns after the layout switch, without populating the grid.
			if(info == null) 
				return;

			// The whole condition is true only when every case fails. For example, a
			// LocalCurveFolder key whose folder is not found fails its own case and every other
			// case, so the method returns without adding a row.
			if(!(ki.RefType == KeyRefType.CurveCategory && string.IsNullOrEmpty(ki.Code)) &&
				!(ki.RefType == KeyRefType.CurveCategory && string.Compare(ki.Code, info.Category, StringComparison.OrdinalIgnoreCase) == 0) &&
				!(ki.RefType == KeyRefType.CurveGroup && (Manager.CurveGroups.Find(ki.Code)?.Content.Contains($"{info.Category}/{info.Code}") ?? false)) &&
				!(ki.RefType == KeyRefType.LocalCurveFolder && (Manager.LocalCurveFolders.Find(ki.Code)?.Content.Contains($"{info.Category}/{info.Code}") ?? false)) &&
				!(ki.RefType == KeyRefType.SharedCurveFolder && (Manager.SharedCurveFolders.Find(ki.Code)?.Content.Contains($"{info.Category}/{info.Code}") ?? false)))
			{
				return;
			}

			// The definition is added at the top level even when ShowCurveHierarchy built a tree.
			var rc = SetCurveDefinition(base.Records.Add(), info);
			// Populate runs before SelectRow so the new record has a row in the grid to select.
			Control.Populate();
			if(selected) SelectRow(rc);
			RaiseOnPopulate();
		}

		/// <summary>
		/// Adds one grayed child row under a curve record for each forward-contract input. Its 18
		/// items follow the curve-definition column ids: the input's product, source, role and
		/// profile go under Name, Category, Role and Profile. The product's supplier, commodity,
		/// product and market basis go in columns 9 to 12, and the product's URI goes in column 17.
		/// The ProductInfo is stored as the tag, so these rows are tagged differently from the
		/// curve rows.
		/// </summary>
		private void AddProducts(CurveDefinitionInfo info, ReportRecord parent)
		{
			foreach(var input in info.Inputs.Where(input => input.Type == CurveInputType.ForwardContract))
			{
				// The product info comes from the input itself, and its fields fill the
				// supplier-to-market-basis columns below.
				var product = input.GetProduct<ProductInfo>();
				var rc = parent.Childs.Add();

				((ReportRecordItem)rc.AddItem(string.Empty)).Icon = 1124;
				rc.AddItem(string.Empty);
				rc.AddItem(string.Empty);
				((ReportRecordItem)rc.AddItem(Strings.Trim(input.Product))).Icon = 1730;
				rc.AddItem(Strings.Trim(input.Source));
				rc.AddItem(Strings.Trim(input.Role));
				rc.AddItem(Strings.Trim(input.Profile));
				rc.AddItem(string.Empty);
				rc.AddItem(string.Empty);
				rc.AddItem(Strings.Trim(product.Supplier));
				rc.AddItem(Strings.Trim(product.Commodity));
				rc.AddItem(Strings.Trim(product.Product));
				rc.AddItem(Strings.Trim(product.MarketBasis));
				rc.AddItem(string.Empty);
				rc.AddItem(string.Empty);
				rc.AddItem(string.Empty);
				rc.AddItem(string.Empty);
				rc.AddItem(product.Uri);

				// Graying sets these product rows apart from the curve-definition rows around
				// them.
				rc.SetGrayed(true);
				rc.Tag = product;
			}
		}

		/// <summary>
		/// Writes a curve definition into the 18 items of a record, in the order of
		/// curve-definition column ids 0 to 17, and tags it with the info. The version state comes
		/// from BestVersion when present, otherwise from Version. Rule package names are turned
		/// into display names through the manager's package lists. Returns the same record so
		/// callers can add it and fill it in one expression.
		/// </summary>
		private ReportRecord SetCurveDefinition(ReportRecord rc, CurveDefinitionInfo info)
		{
			((ReportRecordItem)rc.AddItem(string.Empty)).Icon = 112003;
			// This item is the Shield column, drawn from the definition's permission.
			rc.AddItem(string.Empty).SetColumnShield(info.Permission);
			rc.AddItem(string.Empty).SetVersionState((info.BestVersion ?? info.Version).VersionState);
			rc.AddItem(Strings.Trim(info.Name));
			rc.AddItem(Strings.Trim(info.Category));
			// Columns 5 and 6 (Role and Profile) are left empty for curve rows. Only product child
			// rows fill them.
			rc.AddItem(string.Empty);
			rc.AddItem(string.Empty);
			rc.AddItem(Strings.Trim(Manager.GetBuildType(info)));
			rc.AddItem(info.RunType.ToString());
			// Column 9 (Supplier) is also left empty for curve rows.
			rc.AddItem(string.Empty);
			rc.AddItem(Strings.Trim(info.Commodity));
			rc.AddItem(Strings.Trim(info.Product));
			rc.AddItem(Strings.Trim(info.MarketBasis));
			rc.AddItem(Strings.Trim(Manager.RulePackages.GetDisplayName(info.PreRulePackage)));
			rc.AddItem(Strings.Trim(Manager.RulePackages.GetDisplayName(info.PostRulePackage)));
			rc.AddItem(Strings.Trim(Manager.ValidationRulePackages.GetDisplayName(info.ValidationConfiguration?.RulePackage)));
			rc.AddItem(Strings.Trim(info.Description));
			rc.AddItem(Strings.Trim(info.Uri));
				
			// The tag is what every Update, Select and GetSel method matches on, by Id or by Uri.
			rc.Tag = info;
			return rc;
		}

		public void UpdateCurveDefinition(CurveDefinitionInfo info)
		{
			UpdateCurveDefinition(info, KeyInfo.Empty);
		}

		/// <summary>
		/// Refreshes the rows of a definition after it changes. With a CurveRevision key, every row
		/// whose tagged info has the same Id is updated, since one definition can appear more than
		/// once in a tree. With any other key, it first checks whether the definition is still
		/// visible under the key. If it is not, its row is removed. If it is, the first row with
		/// the same Id is refreshed. The icon and Shield items and any product child rows are left
		/// unchanged.
		/// </summary>
		public void UpdateCurveDefinition(CurveDefinitionInfo info, KeyInfo ki)
		{
			// Updates are ignored outside the curve-definitions layout and for a null info.
			if(_ViewMode != IdeViewMode.CurveDefinitions || info == null)
				return;

			if(ki.RefType == KeyRefType.CurveRevision)
			{
				// Group rows are excluded first, so the tag test never reads a group row's record.
				// ToArray takes a snapshot before any items are changed.
				var recs = (from rw in Rows.Cast<ReportRow>()
							where !rw.GroupRow && rw.Record.Tag is CurveDefinitionInfo && ((CurveDefinitionInfo)rw.Record.Tag).Id == info.Id
				           	select rw.Record).ToArray();
				if(recs.Length > 0)
				{
					recs.ForEach(rx =>
								{
									// The null test is a guard that keeps the update from reading
									// a missing record.
									if(rx == null) return;
									// Item indexes 2 to 17 must stay in step with
									// SetCurveDefinition and the curve-definition columns.
									rx[2].SetVersionState((info.BestVersion ?? info.Version).VersionState);
									((ReportRecordItem)rx[3]).Value = Strings.Trim(info.Name);
									((ReportRecordItem)rx[4]).Value = Strings.Trim(info.Category);
									((ReportRecordItem)rx[7]).Value = Strings.Trim(Manager.GetBuildType(info));
									((ReportRecordItem)rx[8]).Value = info.RunType.ToString();
									((ReportRecordItem)rx[10]).Value = Strings.Trim(info.Commodity);
									((ReportRecordItem)rx[11]).Value = Strings.Trim(info.Product);
									((ReportRecordItem)rx[12]).Value = Strings.Trim(info.MarketBasis);
									((ReportRecordItem)rx[13]).Value = Strings.Trim(Manager.RulePackages.GetDisplayName(info.PreRulePackage));
									((ReportRecordItem)rx[14]).Value = Strings.Trim(Manager.RulePackages.GetDisplayName(info.PostRulePackage));
									((ReportRecordItem)rx[15]).Value = Strings.Trim(Strings.Trim(Manager.ValidationRulePackages.GetDisplayName(info.ValidationConfiguration?.RulePackage)));
									((ReportRecordItem)rx[16]).Value = Strings.Trim(info.Description);
									((ReportRecordItem)rx[17]).Value = Strings.Trim(info.Uri);
								});
					// Populate runs once after all the matching records are changed, rather than
					// once per record.
					Populate();
				}
			}
			else
			{
				// Unlike the flat add, all three containers are looked up with Find here, and the
				// content is tested with Contains directly.
				var viewableIds = ki.RefType == KeyRefType.CurveGroup ? Manager.CurveGroups.Find(ki.Code)?.Content :
								  ki.RefType == KeyRefType.LocalCurveFolder ? Manager.LocalCurveFolders.Find(ki.Code)?.Content :
								  ki.RefType == KeyRefType.SharedCurveFolder ? Manager.SharedCurveFolders.Find(ki.Code)?.Content :
								  null;

				// For example, with a category key "Gas", a definition whose category changed to
				// "Power" is no longer visible, so its row is removed below.
				var viewable = (ki.RefType == KeyRefType.CurveCategory && (string.IsNullOrEmpty(ki.Code) || string.Compare(ki.Code, info.Category, StringComparison.OrdinalIgnoreCase) == 0)) ||
							   (viewableIds != null && viewableIds.Contains($"{info.Category}/{info.Code}"));

				if(!viewable)
				{
					var rw = Rows.Cast<ReportRow>().FirstOrDefault(row => !row.GroupRow && row.Record.Tag is CurveDefinitionInfo && ((CurveDefinitionInfo)row.Record.Tag).Id == info.Id);
					// With an empty key code the row is kept even when the definition is not
					// visible, so an unfiltered list never loses rows here.
					if(rw != null && !string.IsNullOrEmpty(ki.Code))
					{
						Control.RemoveRowEx(rw);
						Populate();
					}
					return;
				}

				// Only the first row with this Id is refreshed, and the Id is compared through the
				// record's tag.
				var rx = Rows.Cast<ReportRow>().FirstOrDefault(rw => !rw.GroupRow && rw.Record.Tag is CurveDefinitionInfo && ((CurveDefinitionInfo)rw.Record.Tag).Id == info.Id)?.Record;
				if(rx != null)
				{
					rx[2].SetVersionState((info.BestVersion ?? info.Version).VersionState);
					((ReportRecordItem)rx[3]).Value = Strings.Trim(info.Name);
					((ReportRecordItem)rx[4]).Value = Strings.Trim(info.Category);
					((ReportRecordItem)rx[7]).Value = Strings.Trim(Manager.GetBuildType(info));
					((ReportRecordItem)rx[8]).Value = info.RunType.ToString();
					((ReportRecordItem)rx[10]).Value = Strings.Trim(info.Commodity);
					((ReportRecordItem)rx[11]).Value = Strings.Trim(info.Product);
					((ReportRecordItem)rx[12]).Value = Strings.Trim(info.MarketBasis);
					((ReportRecordItem)rx[13]).Value = Strings.Trim(Manager.RulePackages.GetDisplayName(info.PreRulePackage));
					((ReportRecordItem)rx[14]).Value = Strings.Trim(Manager.RulePackages.GetDisplayName(info.PostRulePackage));
					((ReportRecordItem)rx[15]).Value = Strings.Trim(Strings.Trim(Manager.ValidationRulePackages.GetDisplayName(info.ValidationConfiguration?.RulePackage)));
					((ReportRecordItem)rx[16]).Value = Strings.Trim(info.Description);
					((ReportRecordItem)rx[17]).Value = Strings.Trim(info.Uri);
					// Populate redraws the grid after the item values change.
					Populate();
				}
				else if(!string.IsNullOrEmpty(ki.Code))
				{
					var rw = Rows.Cast<ReportRow>().FirstOrDefault(row => !row.GroupRow && row.Record.Tag is CurveDefinitionInfo && ((CurveDefinitionInfo)row.Record.Tag).Id == info.Id);
					if(rw != null)
					{
						Control.RemoveRowEx(rw);
						Populate();
					}
				}
			}
		}

		/// <summary>
		/// Selects the row whose tagged definition has this Id, and only while curve definitions
		/// are shown.
		/// </summary>
		public void SelectCurveDefinition(int id)
		{
			if(_ViewMode != IdeViewMode.CurveDefinitions)
				return;

			SelectRow(p => !p.GroupRow && p.Record.Tag is CurveDefinitionInfo && ((CurveDefinitionInfo)p.Record.Tag).Id == id);
		}

		public void SelectCurveDefinition(string uri)
		{
			if(_ViewMode != IdeViewMode.CurveDefinitions)
				return;

			SelectRow(p => !p.GroupRow && p.Record.Tag is CurveDefinitionInfo && string.Compare(((CurveDefinitionInfo)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
		}

		/// <summary>
		/// A null info is ignored, otherwise the row is selected by Id.
		/// </summary>
		public void SelectCurveDefinition(CurveDefinitionInfo info)
		{
			if(info != null) SelectCurveDefinition(info.Id);
		}

		/// <summary>
		/// Projects the selected definitions to their Ids. The tri-state argument is passed through
		/// unchanged to GetSelItems.
		/// </summary>
		public IEnumerable<int> GetSelCurveDefinitionIds(TriState selected = TriState.Default)
		{
			return GetSelCurveDefinitions(selected).GetIds();
		}

		/// <summary>
		/// Projects the selected definitions to their URIs through the same selection as the Ids.
		/// </summary>
		public IEnumerable<string> GetSelCurveDefinitionUris(TriState selected = TriState.Default)
		{
			return GetSelCurveDefinitions(selected).GetUris();
		}

		/// <summary>
		/// Returns an empty array in any other mode, so callers never receive records tagged with
		/// another item type.
		/// </summary>
		public IEnumerable<CurveDefinitionInfo> GetSelCurveDefinitions(TriState selected = TriState.Default)
		{
			if(_ViewMode != IdeViewMode.CurveDefinitions)
				return new CurveDefinitionInfo[0];
			return base.GetSelItems<CurveDefinitionInfo>(selected);
		}

		#region Shape Definitions

		/// <summary>
		/// Shows shape definitions with KeyInfo.Empty as the key. Its code decides whether the
		/// category filter admits every definition.
		/// </summary>
		public void ShowShapeDefinitions(ShapeDefinitions infos)
		{
			ShowShapeDefinitions(infos, KeyInfo.Empty);
		}

		/// <summary>
		/// Clears the grid before adding, so the result replaces what was shown.
		/// </summary>
		public void ShowShapeDefinitions(ShapeDefinitions infos, KeyInfo ki)
		{
			base.Clear();
			AddShapeDefinitions(infos, ki);
		}

		public void AddShapeDefinitions(ShapeDefinitions infos)
		{
			AddShapeDefinitions(infos, KeyInfo.Empty);
		}

		/// <summary>
		/// Adds shape definitions whose category matches the key's code, ignoring case, or every
		/// definition when the code is empty. The eight items follow the shape layout: Icon,
		/// Shield, Name, Category, Build Type, Run Type, Uri and Description. Shape rows have no
		/// version column.
		/// </summary>
		public void AddShapeDefinitions(ShapeDefinitions infos, KeyInfo ki)
		{
			if(_ViewMode != IdeViewMode.ShapeDefinitions) 
				ShowColumns(IdeViewMode.ShapeDefinitions);
			if(infos == null) 
				return;

			var isTopParent = false;
			var defs = from c in infos
						where string.IsNullOrEmpty(ki.Code) || string.Compare(ki.Code, c.Category, StringComparison.OrdinalIgnoreCase) == 0
						select c;
			foreach(var info in defs)
			{
				var rc = base.Records.Add();
				((ReportRecordItem) rc.AddItem(string.Empty)).Icon = 112008;
				// Here the Shield column's visibility follows the bool that SetColumnShield
				// returns, not a permission read from the definition.
				if(rc.AddItem(string.Empty).SetColumnShield(Permission.FullControl)) isTopParent = true;
				rc.AddItem(Strings.Trim(info.Name));
				rc.AddItem(Strings.Trim(info.Category));
				// The build-type text comes from the local GetBuildType overload, which resolves
				// script names.
				rc.AddItem(Strings.Trim(GetBuildType(info)));
				rc.AddItem(info.RunType.ToString());
				rc.AddItem(info.Uri);
				rc.AddItem(Strings.Trim(info.Description));
				// The tag is what UpdateShapeDefinition and the shape Select methods match on.
				rc.Tag = info;
			}

			((ReportColumn)Columns.Find(1)).Visible = isTopParent;
			Control.Populate();
			RaiseOnPopulate();
		}

		public void AddShapeDefinition(ShapeDefinition info)
		{
			AddShapeDefinition(info, false);
		}

		public void AddShapeDefinition(ShapeDefinition info, KeyInfo ki)
		{
			AddShapeDefinition(info, ki, false);
		}

		public void AddShapeDefinition(ShapeDefinition info, bool selected)
		{
			AddShapeDefinition(info, KeyInfo.Empty, selected);
		}

		/// <summary>
		/// Appends one shape definition when it is not null and the key's code is empty or equals
		/// its category, ignoring case. The Shield item's return value is not used here, so the
		/// Shield column's visibility stays as it was.
		/// </summary>
		public void AddShapeDefinition(ShapeDefinition info, KeyInfo ki, bool selected)
		{
			if(_ViewMode != IdeViewMode.ShapeDefinitions) 
				ShowColumns(IdeViewMode.ShapeDefinitions);

			if(info == null || (!string.IsNullOrEmpty(ki.Code) && string.Compare(ki.Code, info.Category, StringComparison.OrdinalIgnoreCase) != 0)) 
				return;

			var rc = base.Records.Add();
			((ReportRecordItem) rc.AddItem(string.Empty)).Icon = 112008;
			rc.AddItem(string.Empty).SetColumnShield(Permission.FullControl);
			rc.AddItem(Strings.Trim(info.Name));
			rc.AddItem(Strings.Trim(info.Category));
			rc.AddItem(Strings.Trim(GetBuildType(info)));
			rc.AddItem(info.RunType.ToString());
			rc.AddItem(Strings.Trim(info.Uri));
			rc.AddItem(Strings.Trim(info.Description));
			rc.Tag = info;

			// Populate runs before SelectRow so the new record has a row to select.
			Control.Populate();
			if(selected) SelectRow(rc);
			RaiseOnPopulate();
		}

		public void UpdateShapeDefinition(ShapeDefinition info)
		{
			UpdateShapeDefinition(info, KeyInfo.Empty);
		}

		/// <summary>
		/// When the key's code is empty or matches the definition's category, the first row with
		/// its Id gets items 2 to 7 refreshed. Otherwise that row is removed, because the
		/// definition no longer belongs to the category being shown. For example, with key code
		/// "Gas", a definition recategorized to "Power" loses its row.
		/// </summary>
		public void UpdateShapeDefinition(ShapeDefinition info, KeyInfo ki)
		{
			if(_ViewMode != IdeViewMode.ShapeDefinitions || info == null)
				return;

			if(string.IsNullOrEmpty(ki.Code) || string.Compare(ki.Code, info.Category, StringComparison.OrdinalIgnoreCase) == 0)
			{
				// Group rows are skipped before the tag is read, and only the first record with a
				// matching Id is used.
				var rx = Rows.Cast<ReportRow>().FirstOrDefault(rw => !rw.GroupRow && rw.Record.Tag is ShapeDefinition && ((ShapeDefinition)rw.Record.Tag).Id == info.Id)?.Record;
				if(rx == null)
					return;
				((ReportRecordItem)rx[2]).Value = Strings.Trim(info.Name);
				((ReportRecordItem)rx[3]).Value = Strings.Trim(info.Category);
				((ReportRecordItem)rx[4]).Value = Strings.Trim(GetBuildType(info));
				((ReportRecordItem)rx[5]).Value = info.RunType.ToString();
				((ReportRecordItem)rx[6]).Value = Strings.Trim(info.Uri);
				((ReportRecordItem)rx[7]).Value = Strings.Trim(info.Description);
				Populate();
			}
			else if(!string.IsNullOrEmpty(ki.Code))
			{
				var rx = Rows.Cast<ReportRow>().FirstOrDefault(rw => !rw.GroupRow && rw.Record.Tag is ShapeDefinition && ((ShapeDefinition)rw.Record.Tag).Id == info.Id);
				if(rx == null)
					return;
				Control.RemoveRowEx(rx);
				Populate();
			}
		}

		/// <summary>
		/// For script-built shapes it prefers the description of the named script from the manager.
		/// If the script is not found or has no description it falls back to the script name, and
		/// then to the enum name "Script". Every other build type shows its enum name.
		/// </summary>
		private string GetBuildType(ShapeDefinition info)
		{
			if(info.BuildType == ShapeBuildType.Script)
			{
				return Manager.Scripts.Find(info.ScriptName)?.Description ?? info.ScriptName ?? ShapeBuildType.Script.ToString();
			}
			return info.BuildType.ToString();
		}

		/// <summary>
		/// Selects the row whose tagged shape has this Id, and only in the shape-definitions
		/// layout.
		/// </summary>
		public void SelectShapeDefinition(int id)
		{
			if(_ViewMode != IdeViewMode.ShapeDefinitions)
				return;
			SelectRow(p => !p.GroupRow && p.Record.Tag is ShapeDefinition && ((ShapeDefinition)p.Record.Tag).Id == id);
		}

		public void SelectShapeDefinition(string uri)
		{
			if(_ViewMode != IdeViewMode.ShapeDefinitions)
				return;
			// The URI is compared ignoring case.
			SelectRow(p => !p.GroupRow && p.Record.Tag is ShapeDefinition && string.Compare(((ShapeDefinition)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
		}

		public void SelectShapeDefinition(ShapeDefinition info)
		{
			if(info != null) SelectShapeDefinition(info.Id);
		}

		public IEnumerable<int> GetSelShapeDefinitionIds(TriState selected = TriState.Default)
		{
			return GetSelShapeDefinitions(selected).GetIds();
		}

		public IEnumerable<string> GetSelShapeDefinitionUris(TriState selected = TriState.Default)
		{
			return GetSelShapeDefinitions(selected).GetUris();
		}

		/// <summary>
		/// An empty array in any other layout keeps callers from reading records of another item
		/// type.
		/// </summary>
		public IEnumerable<ShapeDefinition> GetSelShapeDefinitions(TriState selected = TriState.Default)
		{
			if(_ViewMode != IdeViewMode.ShapeDefinitions)
				return new ShapeDefinition[0];
			return base.GetSelItems<ShapeDefinition>(selected);
		}

		#endregion

		#region Rule Packages

		/// <summary>
		/// Shows rule packages with KeyInfo.Empty as the category filter key.
		/// </summary>
		public void ShowRulePackages(RulePackageInfos infos)
		{
			ShowRulePackages(infos, KeyInfo.Empty);
		}

		public void ShowRulePackages(RulePackageInfos infos, KeyInfo ki)
		{
			base.Clear();
			AddRulePackages(infos, ki);
		}

		public void AddRulePackages(RulePackageInfos infos)
		{
			AddRulePackages(infos, KeyInfo.Empty);
		}

		/// <summary>
		/// Adds rule packages filtered by the key's category, or all of them when the code is
		/// empty. The ten items follow the rule layout, ending with Modified Date and Modified By.
		/// The version-status item reads Version, while the modified date and user come from
		/// BestVersion when present. Records of system packages are grayed.
		/// </summary>
		public void AddRulePackages(RulePackageInfos infos, KeyInfo ki)
		{
			if(_ViewMode != IdeViewMode.CurveRules) 
				ShowColumns(IdeViewMode.CurveRules);
			if(infos == null) 
				return;

			var isTopParent = false;
			var defs = from c in infos
						where string.IsNullOrEmpty(ki.Code) || string.Compare(ki.Code, c.Category, StringComparison.OrdinalIgnoreCase) == 0
						select c;
			foreach(var info in defs)
			{
				var rc = base.Records.Add();
				((ReportRecordItem)rc.AddItem(string.Empty)).Icon = 1265;
				// The Shield column is shown when SetColumnShield reports true for any row.
				if(rc.AddItem(string.Empty).SetColumnShield(Permission.FullControl)) isTopParent = true;
				rc.AddItem(string.Empty).SetVersionState(info.Version.VersionState);
				rc.AddItem(Strings.Trim(info.Name));
				rc.AddItem(Strings.Trim(info.Category));
				rc.AddItem(info.Type.ToString());
				rc.AddItem(Strings.Trim(info.Description));
				rc.AddItem(Strings.Trim(info.Uri));
				// The date item is formatted with the global short date-time format and gets a
				// group caption for grouping by that column.
				rc.AddItem((info.BestVersion ?? info.Version).ModifiedDate, GlobalSettings.ShortDateTimeFormat, groupCaption: "Modified Date");
				rc.AddItem(Strings.Trim((info.BestVersion ?? info.Version).ModifiedBy));
				rc.Tag = info;
				rc.SetGrayed(info.IsSystem);
			}

			((ReportColumn)Columns.Find(1)).Visible = isTopParent;
			Control.Populate();
			RaiseOnPopulate();
		}

		public void AddRulePackage(RulePackageInfo info)
		{
			AddRulePackage(info, false);
		}

		public void AddRulePackage(RulePackageInfo info, KeyInfo ki)
		{
			AddRulePackage(info, ki, false);
		}

		public void AddRulePackage(RulePackageInfo info, bool selected)
		{
			AddRulePackage(info, KeyInfo.Empty, selected);
		}

		/// <summary>
		/// Appends one rule package that passes the same category test as the bulk add. Unlike the
		/// bulk add, its Shield item is left blank, its version status uses BestVersion when
		/// present, and the record is not grayed.
		/// </summary>
		public void AddRulePackage(RulePackageInfo info, KeyInfo ki, bool selected)
		{
			if(_ViewMode != IdeViewMode.CurveRules) 
				ShowColumns(IdeViewMode.CurveRules);

			if(info == null || (!string.IsNullOrEmpty(ki.Code) && string.Compare(ki.Code, info.Category, StringComparison.OrdinalIgnoreCase) != 0)) 
				return;

			var rc = base.Records.Add();
			((ReportRecordItem)rc.AddItem(string.Empty)).Icon = 1265;
			rc.AddItem(string.Empty);
			rc.AddItem(string.Empty).SetVersionState((info.BestVersion ?? info.Version).VersionState);
			rc.AddItem(Strings.Trim(info.Name));
			rc.AddItem(Strings.Trim(info.Category));
			rc.AddItem(info.Type.ToString());
			rc.AddItem(Strings.Trim(info.Description));
			rc.AddItem(Strings.Trim(info.Uri));
			rc.AddItem((info.BestVersion ?? info.Version).ModifiedDate, GlobalSettings.ShortDateTimeFormat, groupCaption: "Modified Date");
			rc.AddItem(Strings.Trim((info.BestVersion ?? info.Version).ModifiedBy));
			rc.Tag = info;

			// Populate runs before SelectRow so the record has a row to select.
			Control.Populate();
			if(selected) SelectRow(rc);
			RaiseOnPopulate();
		}

		public void UpdateRulePackage(RulePackageInfo info)
		{
			UpdateRulePackage(info, KeyInfo.Empty);
		}

		/// <summary>
		/// When the category still matches the key, the first row with this Id gets items 2 to 9
		/// refreshed, including the formatted date. Otherwise that row is removed from the grid.
		/// </summary>
		public void UpdateRulePackage(RulePackageInfo info, KeyInfo ki)
		{
			if(_ViewMode != IdeViewMode.CurveRules || info == null)
				return;
			if(string.IsNullOrEmpty(ki.Code) || string.Compare(ki.Code, info.Category, StringComparison.OrdinalIgnoreCase) == 0)
			{
				var rx = Rows.Cast<ReportRow>().FirstOrDefault(rw => !rw.GroupRow && rw.Record.Tag is RulePackageInfo && ((RulePackageInfo)rw.Record.Tag).Id == info.Id)?.Record;
				if(rx == null)
					return;
				rx[2].SetVersionState((info.BestVersion ?? info.Version).VersionState);
				((ReportRecordItem)rx[3]).Value = Strings.Trim(info.Name);
				((ReportRecordItem)rx[4]).Value = Strings.Trim(info.Category);
				((ReportRecordItem)rx[5]).Value = info.Type.ToString();
				((ReportRecordItem)rx[6]).Value = Strings.Trim(info.Description);
				((ReportRecordItem)rx[7]).Value = Strings.Trim(info.Uri);
				// SetValue applies the same date format and group caption that the add methods
				// used.
				rx[8].SetValue((info.BestVersion ?? info.Version).ModifiedDate, GlobalSettings.ShortDateTimeFormat, groupCaption: "Modified Date");
				((ReportRecordItem)rx[9]).Value = Strings.Trim((info.BestVersion ?? info.Version).ModifiedBy);
				// Populate redraws the grid after the item changes.
				Populate();
			}
			else if(!string.IsNullOrEmpty(ki.Code))
			{
				var rx = Rows.Cast<ReportRow>().FirstOrDefault(rw => !rw.GroupRow && rw.Record.Tag is RulePackageInfo && ((RulePackageInfo)rw.Record.Tag).Id == info.Id);
				if(rx == null)
					return;
				Control.RemoveRowEx(rx);
				Populate();
			}
		}

		/// <summary>
		/// Selects the rule package row with this Id, and only in the rule-packages layout.
		/// </summary>
		public void SelectRulePackage(int id)
		{
			if(_ViewMode != IdeViewMode.CurveRules)
				return;
			SelectRow(p => !p.GroupRow && p.Record.Tag is RulePackageInfo && ((RulePackageInfo)p.Record.Tag).Id == id);
		}

		public void SelectRulePackage(string uri)
		{
			if(_ViewMode != IdeViewMode.CurveRules)
				return;
			// The URI is compared ignoring case.
			SelectRow(p => !p.GroupRow && p.Record.Tag is RulePackageInfo && String.Compare(((RulePackageInfo)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
		}

		public void SelectRulePackage(RulePackageInfo info)
		{
			if(info != null) SelectRulePackage(info.Id);
		}

		public IEnumerable<int> GetSelRulePackageIds(TriState selected = TriState.Default)
		{
			return GetSelRulePackages(selected).GetIds();
		}

		public IEnumerable<string> GetSelRulePackageUris(TriState selected = TriState.Default)
		{
			return GetSelRulePackages(selected).GetUris();
		}

		/// <summary>
		/// An empty array in any other layout keeps callers from reading records of another type.
		/// </summary>
		public IEnumerable<RulePackageInfo> GetSelRulePackages(TriState selected = TriState.Default)
		{
			if(_ViewMode != IdeViewMode.CurveRules)
				return new RulePackageInfo[0];
			return base.GetSelItems<RulePackageInfo>(selected);
		}

		#endregion

		#region Scripts

		/// <summary>
		/// Shows scripts with KeyInfo.Empty as the category filter key.
		/// </summary>
		public void ShowRuleScripts(ScriptInfos infos)
		{
			ShowRuleScripts(infos, KeyInfo.Empty);
		}

		public void ShowRuleScripts(ScriptInfos infos, KeyInfo ki)
		{
			base.Clear();
			AddRuleScripts(infos, ki);
		}

		public void AddRuleScripts(ScriptInfos infos)
		{
			AddRuleScripts(infos, KeyInfo.Empty);
		}

		/// <summary>
		/// Adds scripts filtered by the key's category, or all of them when the code is empty. They
		/// use the same ten-column shape as rule packages, but every version field (status,
		/// modified date and modified by) comes from Version only. No record is grayed.
		/// </summary>
		public void AddRuleScripts(ScriptInfos infos, KeyInfo ki)
		{
			if(_ViewMode != IdeViewMode.CurveScripts) 
				ShowColumns(IdeViewMode.CurveScripts);
			if(infos == null) 
				return;

			var isTopParent = false;
			var defs = from c in infos
						where string.IsNullOrEmpty(ki.Code) || string.Compare(ki.Code, c.Category, StringComparison.OrdinalIgnoreCase) == 0
						select c;
			foreach(var info in defs)
			{
				var rc = base.Records.Add();
				((ReportRecordItem)rc.AddItem(string.Empty)).Icon = 1178;
				// As in the other bulk adds, the Shield column's visibility follows
				// SetColumnShield's return value.
				if(rc.AddItem(string.Empty).SetColumnShield(Permission.FullControl)) isTopParent = true;
				rc.AddItem(string.Empty).SetVersionState(info.Version.VersionState);
				rc.AddItem(Strings.Trim(info.Name));
				rc.AddItem(Strings.Trim(info.Category));
				rc.AddItem(info.Type.ToString());
				rc.AddItem(Strings.Trim(info.Description));
				rc.AddItem(Strings.Trim(info.Uri));
				rc.AddItem(info.Version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, groupCaption: "Modified Date");
				rc.AddItem(Strings.Trim(info.Version.ModifiedBy));
				rc.Tag = info;
			}

			((ReportColumn)Columns.Find(1)).Visible = isTopParent;
			Control.Populate();
			RaiseOnPopulate();
		}

		public void AddRuleScript(ScriptInfo info)
		{
			AddRuleScript(info, false);
		}

		public void AddRuleScript(ScriptInfo info, KeyInfo ki)
		{
			AddRuleScript(info, ki, false);
		}

		public void AddRuleScript(ScriptInfo info, bool selected)
		{
			AddRuleScript(info, KeyInfo.Empty, selected);
		}

		/// <summary>
		/// Appends one script when it is not null and its category passes the key's code. Its
		/// Shield item is left blank.
		/// </summary>
		public void AddRuleScript(ScriptInfo info, KeyInfo ki, bool selected)
		{
			if(_ViewMode != IdeViewMode.CurveScripts) 
				ShowColumns(IdeViewMode.CurveScripts);

			if(info == null || (!string.IsNullOrEmpty(ki.Code) && String.Compare(ki.Code, info.Category, StringComparison.OrdinalIgnoreCase) != 0)) 
				return;

			var rc = base.Records.Add();
			((ReportRecordItem)rc.AddItem(string.Empty)).Icon = 1178;
			rc.AddItem(string.Empty);
			rc.AddItem(string.Empty).SetVersionState(info.Version.VersionState);
			rc.AddItem(Strings.Trim(info.Name));
			rc.AddItem(Strings.Trim(info.Category));
			rc.AddItem(info.Type.ToString());
			rc.AddItem(Strings.Trim(info.Description));
			rc.AddItem(Strings.Trim(info.Uri));
			rc.AddItem(info.Version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, groupCaption: "Modified Date");
			rc.AddItem(Strings.Trim(info.Version.ModifiedBy));
			rc.Tag = info;

			// Populate runs before SelectRow so the record has a row to select.
			Control.Populate();
			if(selected) SelectRow(rc);
			RaiseOnPopulate();
		}

		public void UpdateRuleScript(ScriptInfo info)
		{
			UpdateRuleScript(info, KeyInfo.Empty);
		}

		/// <summary>
		/// Refreshes items 2 to 9 of the first row with this Id while the category matches the key.
		/// Otherwise it removes that row, following the same pattern as the rule-package update.
		/// </summary>
		public void UpdateRuleScript(ScriptInfo info, KeyInfo ki)
		{
			if(_ViewMode != IdeViewMode.CurveScripts || info == null)
				return;
			if(string.IsNullOrEmpty(ki.Code) || string.Compare(ki.Code, info.Category, StringComparison.OrdinalIgnoreCase) == 0)
			{
				var rx = Rows.Cast<ReportRow>().FirstOrDefault(rw => !rw.GroupRow && rw.Record.Tag is ScriptInfo && ((ScriptInfo)rw.Record.Tag).Id == info.Id)?.Record;
				if(rx == null)
					return;
				rx[2].SetVersionState(info.Version.VersionState);
				((ReportRecordItem)rx[3]).Value = Strings.Trim(info.Name);
				((ReportRecordItem)rx[4]).Value = Strings.Trim(info.Category);
				((ReportRecordItem)rx[5]).Value = info.Type.ToString();
				((ReportRecordItem)rx[6]).Value = Strings.Trim(info.Description);
				((ReportRecordItem)rx[7]).Value = Strings.Trim(info.Uri);
				rx[8].SetValue(info.Version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, groupCaption: "Modified Date");
				((ReportRecordItem)rx[9]).Value = Strings.Trim(info.Version.ModifiedBy);
				Populate();
			}
			else if(!string.IsNullOrEmpty(ki.Code))
			{
				var rx = Rows.Cast<ReportRow>().FirstOrDefault(rw => !rw.GroupRow && rw.Record.Tag is ScriptInfo && ((ScriptInfo)rw.Record.Tag).Id == info.Id);
				if(rx == null)
					return;
				Control.RemoveRowEx(rx);
				Populate();
			}
		}

		/// <summary>
		/// Selects the script row with this Id, and only in the scripts layout.
		/// </summary>
		public void SelectRuleScript(int id)
		{
			if(_ViewMode != IdeViewMode.CurveScripts)
				return;
			SelectRow(p => !p.GroupRow && p.Record.Tag is ScriptInfo && ((ScriptInfo)p.Record.Tag).Id == id);
		}

		public void SelectRuleScript(string uri)
		{
			if(_ViewMode != IdeViewMode.CurveScripts)
				return;
			// The URI is compared ignoring case.
			SelectRow(p => !p.GroupRow && p.Record.Tag is ScriptInfo && string.Compare(((ScriptInfo)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
		}

		public void SelectRuleScript(ScriptInfo info)
		{
			if(info != null) SelectRuleScript(info.Id);
		}

		public IEnumerable<int> GetSelRuleScriptIds(TriState selected = TriState.Default)
		{
			return GetSelRuleScripts(selected).GetIds();
		}

		public IEnumerable<string> GetSelRuleScriptUris(TriState selected = TriState.Default)
		{
			return GetSelRuleScripts(selected).GetUris();
		}

		/// <summary>
		/// An empty array in any other layout keeps callers from reading records of another type.
		/// </summary>
		public IEnumerable<ScriptInfo> GetSelRuleScripts(TriState selected = TriState.Default)
		{
			if(_ViewMode != IdeViewMode.CurveScripts)
				return new ScriptInfo[0];
			return base.GetSelItems<ScriptInfo>(selected);
		}

		#endregion

		/// <summary>
		/// Replaces the grid's contents with the given folders.
		/// </summary>
		public void ShowCurveFolders(CurveFolders folders)
		{
			base.Clear();
			AddCurveFolders(folders);
		}

		/// <summary>
		/// Adds every folder without filtering. The five items (Icon, Code, Name, Description and
		/// Uri) follow the folder layout's column ids.
		/// </summary>
		public void AddCurveFolders(CurveFolders folders)
		{
			if(_ViewMode != IdeViewMode.CurveFolders) ShowColumns(IdeViewMode.CurveFolders);
			if(folders == null) return;

			foreach(var folder in folders)
			{
				var rc = base.Control.Records.Add();
				((ReportRecordItem)rc.AddItem(string.Empty)).Icon = 702;
				rc.AddItem(Strings.Trim(folder.Code));
				rc.AddItem(Strings.Trim(folder.Name));
				rc.AddItem(Strings.Trim(folder.Description));
				rc.AddItem(Strings.Trim(folder.Uri));
				rc.Tag = folder;
			}

			// Populate builds the rows once after all records are added.
			base.Control.Populate();
			base.RaiseOnPopulate();
		}

		public void AddCurveFolder(CurveFolder folder)
		{
			AddCurveFolder(folder, false);
		}

		/// <summary>
		/// Appends one folder and, if asked, selects its row after Populate has created it.
		/// </summary>
		public void AddCurveFolder(CurveFolder folder, bool selected)
		{
			if(_ViewMode != IdeViewMode.CurveFolders) ShowColumns(IdeViewMode.CurveFolders);
			if(folder == null) return;

			var rc = base.Control.Records.Add();
			((ReportRecordItem)rc.AddItem(string.Empty)).Icon = 702;
			rc.AddItem(Strings.Trim(folder.Code));
			rc.AddItem(Strings.Trim(folder.Name));
			rc.AddItem(Strings.Trim(folder.Description));
			rc.AddItem(Strings.Trim(folder.Uri));
			rc.Tag = folder;

			base.Control.Populate();
			if(selected) base.SelectRow(rc);
			base.RaiseOnPopulate();
		}

		/// <summary>
		/// Updates the currently selected record, not a row found by Id, so the folder being
		/// updated must be the selected row. Only the Name and Description items are refreshed, and
		/// the tag is replaced with the new object. Nothing happens if the selected record is not
		/// tagged as a folder.
		/// </summary>
		public void UpdateCurveFolder(CurveFolder folder)
		{
			if(_ViewMode != IdeViewMode.CurveFolders || folder == null)
				return;
			var rc = base.GetSelRecord();
			if(!(rc?.Tag is Gcb.API.CurveFolder)) return;
			((ReportRecordItem)rc[2]).Value = Strings.Trim(folder.Name);
			((ReportRecordItem)rc[3]).Value = Strings.Trim(folder.Description);
			rc.Tag = folder;
			base.Populate();
		}

		public void SelectCurveFolder(int id)
		{
			if(_ViewMode != IdeViewMode.CurveFolders)
				return;
			// Selects the folder row with this Id, and only in the folders layout.
			base.SelectRow(p => !p.GroupRow && p.Record.Tag is CurveFolder && ((CurveFolder)p.Record.Tag).Id == id);
		}

		public void SelectCurveFolder(string uri)
		{
			if(_ViewMode != IdeViewMode.CurveFolders)
				return;
			// The URI is compared ignoring case.
			base.SelectRow(p => !p.GroupRow && p.Record.Tag is CurveFolder && String.Compare(((CurveFolder)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
		}

		public void SelectCurveFolder(CurveFolder folder)
		{
			if(folder != null) 
				SelectCurveFolder(folder.Id);
		}

		public IEnumerable<int> GetSelCurveFolderIds(TriState selected = TriState.Default)
		{
			return GetSelCurveFolders(selected).GetIds();
		}

		public IEnumerable<string> GetSelCurveFolderUris(TriState selected = TriState.Default)
		{
			return GetSelCurveFolders(selected).GetUris();
		}

		/// <summary>
		/// An empty array in any other layout keeps callers from reading records of another type.
		/// </summary>
		public IEnumerable<CurveFolder> GetSelCurveFolders(TriState selected = TriState.Default)
		{
			if(_ViewMode != IdeViewMode.CurveFolders)
				return new CurveFolder[0];
			return base.GetSelItems<CurveFolder>(selected);
		}

		#region Curve Groups

		/// <summary>
		/// Replaces the grid's contents with the given curve groups.
		/// </summary>
		public void ShowCurveGroups(CurveGroups groups)
		{
			base.Clear();
			AddCurveGroups(groups);
		}

		/// <summary>
		/// Adds every group without filtering. The seven items follow the group layout: Icon, Code,
		/// Name, Description, Finalizer Profile, Cut-off Time and Uri.
		/// </summary>
		public void AddCurveGroups(CurveGroups groups)
		{
			if(_ViewMode != IdeViewMode.CurveGroups) ShowColumns(IdeViewMode.CurveGroups);
			if(groups == null) return;

			foreach(var group in groups)
			{
				var rc = base.Control.Records.Add();
				((ReportRecordItem)rc.AddItem(string.Empty)).Icon = 702;
				rc.AddItem(Strings.Trim(group.Code));
				rc.AddItem(Strings.Trim(group.Name));
				rc.AddItem(Strings.Trim(group.Description));
				rc.AddItem(Strings.Trim(group.FinaliserProfileName));
				// The cut-off time is shown through its ToString, and a missing value passes null
				// to Strings.Trim.
				rc.AddItem(Strings.Trim(group.CutOffTime?.ToString()));
				rc.AddItem(Strings.Trim(group.Uri));
				rc.Tag = group;
			}

			base.Control.Populate();
			base.RaiseOnPopulate();
		}

		public void AddCurveGroup(CurveGroup group)
		{
			AddCurveGroup(group, false);
		}

		/// <summary>
		/// Appends one group and, if asked, selects its row after Populate.
		/// </summary>
		public void AddCurveGroup(CurveGroup group, bool selected)
		{
			if(_ViewMode != IdeViewMode.CurveGroups) ShowColumns(IdeViewMode.CurveGroups);
			if(group == null) return;

			var rc = base.Control.Records.Add();
			((ReportRecordItem)rc.AddItem(string.Empty)).Icon = 702;
			rc.AddItem(Strings.Trim(group.Code));
			rc.AddItem(Strings.Trim(group.Name));
			rc.AddItem(Strings.Trim(group.Description));
			rc.AddItem(Strings.Trim(group.FinaliserProfileName));
			rc.AddItem(Strings.Trim(group.CutOffTime?.ToString()));
			rc.AddItem(Strings.Trim(group.Uri));
			rc.Tag = group;

			base.Control.Populate();
			if(selected) base.SelectRow(rc);
			base.RaiseOnPopulate();
		}

		/// <summary>
		/// Like the folder update, this changes the selected record rather than a row found by Id.
		/// It refreshes items 2 to 5 and replaces the tag, and does nothing if the selection is not
		/// a curve group.
		/// </summary>
		public void UpdateCurveGroup(CurveGroup group)
		{
			if(_ViewMode != IdeViewMode.CurveGroups || group == null)
				return;
			var rc = base.GetSelRecord();
			if(!(rc?.Tag is Gcb.API.CurveGroup)) return;
			((ReportRecordItem)rc[2]).Value = Strings.Trim(group.Name);
			((ReportRecordItem)rc[3]).Value = Strings.Trim(group.Description);
			((ReportRecordItem)rc[4]).Value = Strings.Trim(group.FinaliserProfileName);
			((ReportRecordItem)rc[5]).Value = Strings.Trim(group.CutOffTime?.ToString());
			rc.Tag = group;
			base.Populate();
		}

		public void SelectCurveGroup(int id)
		{
			if(_ViewMode != IdeViewMode.CurveGroups)
				return;
			// Selects the group row with this Id, and only in the groups layout.
			base.SelectRow(p => !p.GroupRow && p.Record.Tag is CurveGroup && ((CurveGroup)p.Record.Tag).Id == id);
		}

		public void SelectCurveGroup(string uri)
		{
			if(_ViewMode != IdeViewMode.CurveGroups)
				return;
			// The URI is compared ignoring case.
			base.SelectRow(p => !p.GroupRow && p.Record.Tag is CurveGroup && String.Compare(((CurveGroup)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
		}

		public void SelectCurveGroup(CurveGroup group)
		{
			if(group != null) SelectCurveGroup(group.Id);
		}

		public IEnumerable<int> GetSelCurveGroupIds(TriState selected = TriState.Default)
		{
			return GetSelCurveGroups(selected).GetIds();
		}

		public IEnumerable<string> GetSelCurveGroupUris(TriState selected = TriState.Default)
		{
			return GetSelCurveGroups(selected).GetUris();
		}

		/// <summary>
		/// An empty array in any other layout keeps callers from reading records of another type.
		/// </summary>
		public IEnumerable<CurveGroup> GetSelCurveGroups(TriState selected = TriState.Default)
		{
			if(_ViewMode != IdeViewMode.CurveGroups)
				return new CurveGroup[0];
			return base.GetSelItems<CurveGroup>(selected);
		}

		#endregion

		#region Products

		/// <summary>
		/// Starts a new criteria-based product search. It clears the rows and paging, switches to
		/// the products layout, stores the criteria and runs ShowResults. A null criteria returns
		/// after clearing, which leaves the previously stored criteria in place.
		/// </summary>
		public void ShowProducts(ProductSearchCriteria criteria)
		{
			// DoEvents processes pending window messages before the grid is cleared.
			Application.DoEvents();
			base.Clear();
			base.ResetPageInfo();
			if(_ViewMode != IdeViewMode.CurveProducts) ShowColumns(IdeViewMode.CurveProducts);
			if(criteria == null) return;
			_Criteria = criteria;
			ShowResults();
		}

		/// <summary>
		/// Shows a product list directly, with no criteria or paging involved.
		/// </summary>
		public void ShowProducts(ProductInfos products)
		{
			base.Clear();
			AddProducts(products);
		}

		/// <summary>
		/// Shows a product list narrowed by filter sets, with two matching rules. In Filter mode,
		/// all filter values are merged into one case-insensitive set, and a product passes if any
		/// of its five fields appears in it. In the other mode, each key present must contain the
		/// matching field, while absent keys do not restrict. For filters {Supplier: {"S1"},
		/// Commodity: {"Gas"}}, a product with Supplier "S1" and Commodity "Power" passes in Filter
		/// mode but fails in the other mode. A null list or null filters skips filtering.
		/// </summary>
		public void ShowProducts(ProductInfos products, Dictionary<string, HashSet<string>> filters, Gdm.Dialogs.FiltersViewMode mode)
		{
			base.Clear();

			if(products != null && filters != null)
			{
				// Capacity is preset to the full count, since at most every product survives the
				// filter.
				var filtered = new ProductInfos { Capacity = products.Count };

				if(mode == Gdm.Dialogs.FiltersViewMode.Filter)
				{
					var searchable = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
					foreach(var filter in filters)
						searchable.AddRange(filter.Value.ToArray());
				
					filtered.AddRange(
						from info in products
						where searchable.Contains(info.Supplier) || searchable.Contains(info.Product) || searchable.Contains(info.MarketBasis)
							|| searchable.Contains(info.Commodity) || searchable.Contains(info.Source)
						select info);
				}
				else
				{
					// Membership here uses each filter set's own comparer, unlike the
					// case-insensitive merged set above.
					filtered.AddRange(
						from info in products
						where (!filters.ContainsKey("Supplier") || filters["Supplier"].Contains(info.Supplier)) &&
								(!filters.ContainsKey("Product") || filters["Product"].Contains(info.Product)) &&
								(!filters.ContainsKey("MarketBasis") || filters["MarketBasis"].Contains(info.MarketBasis)) &&
								(!filters.ContainsKey("Commodity") || filters["Commodity"].Contains(info.Commodity)) &&
								(!filters.ContainsKey("Source") || filters["Source"].Contains(info.Source))
						select info);
				}

				// The filtered copy replaces the argument, so AddProducts sees only products that
				// passed.
				products = filtered;
			}

			AddProducts(products);
		}

		/// <summary>
		/// Adds one 13-item record per product, in the product layout's column-id order, then syncs
		/// the manager's product lists with this batch. It returns early on a null list or after
		/// the fetch was aborted, which also stops late pages from a range fetch being added.
		/// </summary>
		public void AddProducts(ProductInfos products)
		{
			if(_ViewMode != IdeViewMode.CurveProducts) ShowColumns(IdeViewMode.CurveProducts);
			if(products == null || Aborted) return;

			foreach(var product in products)
			{
				var rc = base.Control.Records.Add();
				((ReportRecordItem)rc.AddItem(string.Empty)).Icon = 1124;
				rc.AddItem(Strings.Trim(product.Category));
				rc.AddItem(Strings.Trim(product.Code));
				rc.AddItem(Strings.Trim(product.Name));
				rc.AddItem(Strings.Trim(product.Source));
				rc.AddItem(Strings.Trim(product.Supplier));
				rc.AddItem(Strings.Trim(product.Commodity));
				rc.AddItem(Strings.Trim(product.Product));
				rc.AddItem(Strings.Trim(product.MarketBasis));
				rc.AddItem(Strings.Trim(product.DefaultProfile));
				rc.AddItem(Strings.Trim(product.RolloverCalendar));
				rc.AddItem(Strings.Trim(product.Currency));
				rc.AddItem(Strings.Trim(product.Units));
				rc.Tag = product;
			}

			// The sync runs once per call, so a range fetch syncs once for each page it adds.
			Manager.SyncProductLists(products);
			base.Control.Populate();
			base.RaiseOnPopulate();
		}

		public void AddProduct(ProductInfo product)
		{
			AddProduct(product, false);
		}

		/// <summary>
		/// Appends one product. Unlike AddProducts, it does not sync the manager's product lists.
		/// </summary>
		public void AddProduct(ProductInfo product, bool selected)
		{
			if(_ViewMode != IdeViewMode.CurveProducts) ShowColumns(IdeViewMode.CurveProducts);
			if(product == null) return;

			var rc = base.Control.Records.Add();
			((ReportRecordItem)rc.AddItem(string.Empty)).Icon = 1124;
			rc.AddItem(Strings.Trim(product.Category));
			rc.AddItem(Strings.Trim(product.Code));
			rc.AddItem(Strings.Trim(product.Name));
			rc.AddItem(Strings.Trim(product.Source));
			rc.AddItem(Strings.Trim(product.Supplier));
			rc.AddItem(Strings.Trim(product.Commodity));
			rc.AddItem(Strings.Trim(product.Product));
			rc.AddItem(Strings.Trim(product.MarketBasis));
			rc.AddItem(Strings.Trim(product.DefaultProfile));
			rc.AddItem(Strings.Trim(product.RolloverCalendar));
			rc.AddItem(Strings.Trim(product.Currency));
			rc.AddItem(Strings.Trim(product.Units));
			rc.Tag = product;

			base.Control.Populate();
			if(selected) base.SelectRow(rc);
			base.RaiseOnPopulate();
		}

		/// <summary>
		/// Refreshes items 1 to 12 of the selected record when it is tagged as a product, then
		/// replaces its tag. The row is chosen by selection, not by matching the product.
		/// </summary>
		public void UpdateProduct(ProductInfo product)
		{
			if(_ViewMode != IdeViewMode.CurveProducts || product == null)
				return;
			var rc = base.GetSelRecord();
			if(!(rc?.Tag is ProductInfo)) return;
			((ReportRecordItem)rc[1]).Value = Strings.Trim(product.Category);
			((ReportRecordItem)rc[2]).Value = Strings.Trim(product.Code);
			((ReportRecordItem)rc[3]).Value = Strings.Trim(product.Name);
			((ReportRecordItem)rc[4]).Value = Strings.Trim(product.Source);
			((ReportRecordItem)rc[5]).Value = Strings.Trim(product.Supplier);
			((ReportRecordItem)rc[6]).Value = Strings.Trim(product.Commodity);
			((ReportRecordItem)rc[7]).Value = Strings.Trim(product.Product);
			((ReportRecordItem)rc[8]).Value = Strings.Trim(product.MarketBasis);
			((ReportRecordItem)rc[9]).Value = Strings.Trim(product.DefaultProfile);
			((ReportRecordItem)rc[10]).Value = Strings.Trim(product.RolloverCalendar);
			((ReportRecordItem)rc[11]).Value = Strings.Trim(product.Currency);
			((ReportRecordItem)rc[12]).Value = Strings.Trim(product.Units);
			rc.Tag = product;
			base.Populate();
		}

		/// <summary>
		/// Fetches and shows products for the stored criteria in one of three ways. When no total
		/// size is known yet, it fetches page 1 and records the total for paging. When a page range
		/// is requested, it starts the background chain and returns. Otherwise it fetches the
		/// current page. The BeginUpdate here is ended by the EndUpdate below, or, on the range
		/// path, by CancelExecThread when the chain finishes.
		/// </summary>
		public void ShowResults()
		{
			if(_Criteria == null) 
				return;
			base.BeginUpdate();
			base.Clear();
			ShowColumns(IdeViewMode.CurveProducts);

			Gcb.API.ProductSearchResults result;
			// A zero total size means this is the first fetch for these criteria.
			if(TotalSize == 0)
			{
				// The exception state is cleared first, so the HasException check below reflects
				// only this fetch.
				GcbAPI.ClearException();
				ApplySortOrder();
				base.StartTimer();
				// Page 1 is fetched with the current page size, and ExecAndWait wraps the call
				// while the timer is running.
				result = ExecAndWait(() => GcbAPI.GetProducts(_Criteria.Source, _Criteria, 1, PageSize));
				base.StopTimer();
				if(GcbAPI.HasException)
					TaskDialog.Show("Search Execution", ResModule.LoadResString(705), GcbAPI.Exception);
				if(result != null)
				{
					// Paging is sized from the total count returned by the server. The extra true
					// marks this event as coming from the first fetch.
					SetPageInfo(PageSize, result.TotalProducts);
					RaiseOnSearchResult(this, new SearchResultEventArgs(Navigator, result, true));
				}
			}
			else if(IsRange)
			{
				// A new worker is created for each range fetch, and CancelExecThread disposes it
				// when the range ends or is aborted.
				ExecThread = new System.ComponentModel.BackgroundWorker { WorkerSupportsCancellation = true };
				ExecThread.DoWork += new System.ComponentModel.DoWorkEventHandler(ExecThread_DoWork);
				ExecThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(ExecThread_RunWorkerCompleted);
				// Starting one below FromPage is needed because ExecCriteriaRange increments the
				// page before each fetch.
				_Page = FromPage - 1;
				ResetTimer();
				ExecCriteriaRange();
				// The early return skips EndUpdate and the fetch-complete event here, because
				// CancelExecThread raises them when the chain ends.
				return;
			}
			else
			{
				base.StartTimer();
				// This fetches the page the navigator is on, using the current page size.
				result = base.ExecAndWait(() => GcbAPI.GetProducts(_Criteria.Source, _Criteria,
										  base.CurrentPage, base.PageSize));
				base.StopTimer();

				if(result != null) RaiseOnSearchResult(this, new SearchResultEventArgs(Navigator, result));
			}

			// On the first-fetch and single-page paths, the returned products are converted and
			// added. A null result adds nothing, but the update still ends and the fetch-complete
			// event is still raised.
			if(result != null) AddProducts(result.Products.ToProductInfos());
			base.EndUpdate();
			base.RaiseOnFetchComplete(this, EventArgs.Empty);
		}

		/// <summary>
		/// Returns the result of Clone, not the stored criteria object, or null when no search has
		/// been started.
		/// </summary>
		public ProductSearchCriteria GetCriteria()
		{
			return _Criteria != null ? _Criteria.Clone() : null;
		}

		public bool HasCriteria
		{
			get
			{
				return _Criteria != null;
			}
		}

		/// <summary>
		/// Runs on the worker thread and fetches the page in _Page. It does nothing once the fetch
		/// is aborted, the worker is gone or cancellation is pending. _ExecPage is set only after
		/// GetProducts returns, so it always names a page whose fetch finished.
		/// </summary>
		private void ExecThread_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			if(Aborted || ExecThread == null || ExecThread.CancellationPending)
				return;

			base.ResumeTimer();
			e.Result = GcbAPI.GetProducts(_Criteria.Source, _Criteria, _Page, PageSize);
			base.StopTimer();
			_ExecPage = _Page;
		}

		/// <summary>
		/// Runs when a page fetch finishes. If the chain was aborted or cancelled, it tears down
		/// the worker. Otherwise it adds that page's products, raises the result and fetch-complete
		/// events, and moves on to the next page.
		/// </summary>
		private void ExecThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if(Aborted || ExecThread == null || ExecThread.CancellationPending)
			{
				CancelExecThread();
				return;
			}
			// A cancelled or empty DoWork leaves Result null. That skips adding rows but still
			// moves on to the next page.
			if(e.Result is Gcb.API.ProductSearchResults)
			{
				var products = ((Gcb.API.ProductSearchResults)e.Result).Products.ToProductInfos();
				RaiseOnSearchResult(this, new SearchResultEventArgs(Navigator, products));
				AddProducts(products);
				RaiseOnFetchComplete(this, EventArgs.Empty);
			}
			ExecCriteriaRange();
		}

		/// <summary>
		/// Advances to the next page and starts the worker, or ends the chain once the page passes
		/// ToPage or a stop was requested. With FromPage 2 and ToPage 4, it fetches pages 2, 3 and
		/// 4, then moves to 5, which ends the chain. ExecThread is not null here, because
		/// ShowResults creates it before the first call and the completed handler has checked it.
		/// </summary>
		private void ExecCriteriaRange()
		{
			if(!ExecThread.CancellationPending && !Aborted)
			{
				_Page++;
				if(_Page <= ToPage)
				{
					ExecThread.RunWorkerAsync();
					return;
				}
			}
			CancelExecThread();
		}

		/// <summary>
		/// Stops and tears down the range fetch. If IsBusy is true, it marks the fetch aborted and
		/// asks the worker to cancel. It then unhooks both handlers, disposes the worker and sets
		/// the field to null, so the handlers' null test stops any later work. It trims ToPage to
		/// the last page fetched; for example, a range up to 10 that stopped after page 6 ends with
		/// ToPage 6. Finally it ends the grid update and raises fetch complete.
		/// </summary>
		private void CancelExecThread()
		{
			if(IsBusy)
			{
				Aborted = true;
				if(ExecThread != null) ExecThread.CancelAsync();
			}
			if(ExecThread != null)
			{
				ExecThread.DoWork -= new System.ComponentModel.DoWorkEventHandler(ExecThread_DoWork);
				ExecThread.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(ExecThread_RunWorkerCompleted);
				ExecThread.Dispose();
				ExecThread = null;
			}
			// ToPage only shrinks, so a completed range leaves it unchanged.
			if(_ExecPage < ToPage)
				ToPage = _ExecPage;
			base.StopTimer();
			base.EndUpdate();
			base.RaiseOnFetchComplete(this, EventArgs.Empty);
		}

		#endregion

		/// <summary>
		/// Clears the criteria before the base reset, so HasCriteria turns false and ShowResults
		/// becomes a no-op until a new search.
		/// </summary>
		public override void Reset()
		{
			_Criteria = null;
			base.Reset();
		}

		/// <summary>
		/// Lets the user pick a sort order for the current layout. If the browser is not
		/// initialized or the layout has no sort key, it returns Cancel without showing the dialog.
		/// An empty current order is replaced by the default order, so the dialog opens with
		/// something selected. The chosen order is applied under the same key, and the result of
		/// SetSortOrder is returned.
		/// </summary>
		public DialogResult ShowSelectSortOrder()
		{
			if(!_Initialized) 
				return DialogResult.Cancel;

			var key = GetSortOrderKey();
			if(key == null) 
				return DialogResult.Cancel;

			var selOrder = new SortColumns(GetSortOrder());
			var defOrder = new SortColumns(GetDefaultSortOrder());
			if(selOrder.Count == 0)
				selOrder = defOrder;

			if(Dialogs.ShowSelectSortOrder(selOrder, defOrder) != DialogResult.OK) 
				return DialogResult.Cancel;

			return SetSortOrder(key, Dialogs.SelSortOrder);
		}

		/// <summary>
		/// The base abort runs first, then the range fetch is torn down. CancelExecThread also ends
		/// the grid update and raises fetch complete, whether or not a range fetch was running.
		/// </summary>
		public override void Abort()
		{
			base.Abort();
			CancelExecThread();
		}

		public IdeViewMode ViewMode
		{
			get
			{
				return _ViewMode;
			}
		}

		/// <summary>
		/// Rebuilds the columns for the current view mode, but only when Control.Tag, which holds
		/// the mode the columns were last built for, names a different mode. Repeated calls for the
		/// same mode therefore keep the columns and their user state. Every Add method depends on
		/// these column ids matching the positions of its record items. In every case the control
		/// is reset first and populated at the end.
		/// </summary>
		public void ShowColumns()
		{
			base.ResetControl();
			switch(_ViewMode)
			{
				case IdeViewMode.Folders:
					// Tag is read back as a number and compared with the mode's integer value.
					if(Convert.ToInt32(Conversion.Val(Control.Tag)) != (int)IdeViewMode.Folders)
					{
						base.GroupsOrder.DeleteAll();
						base.Control.Tag = IdeViewMode.Folders;
						base.Columns.DeleteAll();
						base.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.HeaderImageLimited);
						base.Columns.Add(1, "Name", 100, ReportColumnOption.Text);
						base.Columns.Add(2, "Description", 100, ReportColumnOption.TextLocked);
						// State is restored after the columns exist, so saved widths, order and
						// visibility apply to the new columns.
						RestoreState();
					}
					break;
				case IdeViewMode.CurveProducts:
					if(Convert.ToInt32(Conversion.Val(Control.Tag)) != (int)IdeViewMode.CurveProducts)
					{
						base.GroupsOrder.DeleteAll();
						base.Control.Tag = IdeViewMode.CurveProducts;
						base.Columns.DeleteAll();
						base.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.HeaderImageLimited);
						base.Columns.Add(1, "Category", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(2, "Code", 100, ReportColumnOption.TextLockedHidden);
						base.Columns.Add(3, "Name", 100, ReportColumnOption.Text);
						base.Columns.Add(4, "Source", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(5, "Supplier", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(6, "Commodity", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(7, "Product", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(8, "Market Basis", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(9, "Default Profile", 100, ReportColumnOption.TextLocked);
						base.Columns.Add(10, "Rollover Calendar", 100, ReportColumnOption.TextLockedNameHidden);
						base.Columns.Add(11, "Currency", 100, ReportColumnOption.TextLockedNameHidden);
						base.Columns.Add(12, "Unit", 100, ReportColumnOption.TextLockedNameHidden);
						RestoreState();
					}
					break;
				case IdeViewMode.CurveGroups:
					if(Convert.ToInt32(Conversion.Val(Control.Tag)) != (int)IdeViewMode.CurveGroups)
					{
						base.GroupsOrder.DeleteAll();
						base.Control.Tag = IdeViewMode.CurveGroups;
						base.Columns.DeleteAll();
						base.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.HeaderImageLimited);
						base.Columns.Add(1, "Code", 100, ReportColumnOption.TextLockedHidden);
						base.Columns.Add(2, "Name", 100, ReportColumnOption.Text);
						base.Columns.Add(3, "Description", 100, ReportColumnOption.TextLocked);
						base.Columns.Add(4, "Finalizer Profile", 100, ReportColumnOption.TextLocked);
						base.Columns.Add(5, "Cut-off Time", 100, ReportColumnOption.TextLocked);
						base.Columns.Add(6, "Uri", 100, ReportColumnOption.TextLockedHidden);
						RestoreState();
					}
					break;
				case IdeViewMode.CurveFolders:
					if(Convert.ToInt32(Conversion.Val(Control.Tag)) != (int)IdeViewMode.CurveFolders)
					{
						base.GroupsOrder.DeleteAll();
						base.Control.Tag = IdeViewMode.CurveFolders;
						base.Columns.DeleteAll();
						base.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.HeaderImageLimited);
						base.Columns.Add(1, "Code", 100, ReportColumnOption.TextLockedHidden);
						base.Columns.Add(2, "Name", 100, ReportColumnOption.Text);
						base.Columns.Add(3, "Description", 100, ReportColumnOption.TextLocked);
						base.Columns.Add(4, "Uri", 100, ReportColumnOption.TextLockedHidden);
						RestoreState();
					}
					break;
				case IdeViewMode.CurveDefinitions:
					if(Convert.ToInt32(Conversion.Val(Control.Tag)) != (int)IdeViewMode.CurveDefinitions)
					{
						base.GroupsOrder.DeleteAll();
						base.Control.Tag = IdeViewMode.CurveDefinitions;
						base.Columns.DeleteAll();
						base.Columns.Add(0, "Icon", 1700, "Icon", ReportColumnOption.HeaderImageLimited);
						base.Columns.Add(1, "Shield", 1620, "Shield", ReportColumnOption.xtpColumnDropDown);
						base.Columns.Add(2, "Version Status", 1781, string.Empty, ReportColumnOption.Ordinal);
						base.Columns.Add(3, "Name", 100, ReportColumnOption.Text);
						base.Columns.Add(4, "Category", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(5, "Role", 75, ReportColumnOption.TextLockedHidden);
						base.Columns.Add(6, "Profile", 75, ReportColumnOption.TextLockedHidden);
						base.Columns.Add(7, "Build Type", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(8, "Run Type", 75, ReportColumnOption.TextLockedName);
						base.Columns.Add(9, "Supplier", 100, ReportColumnOption.TextLockedNameHidden);
						base.Columns.Add(10, "Commodity", 100, ReportColumnOption.TextLockedNameHidden);
						base.Columns.Add(11, "Product", 100, ReportColumnOption.TextLockedNameHidden);
						base.Columns.Add(12, "Market Basis", 100, ReportColumnOption.TextLockedNameHidden);
						base.Columns.Add(13, "Pre-Rule", 100, ReportColumnOption.TextLockedNameHidden);
						base.Columns.Add(14, "Post-Rule", 100, ReportColumnOption.TextLockedNameHidden);
						base.Columns.Add(15, "Validation", 100, ReportColumnOption.TextLockedNameHidden);
						base.Columns.Add(16, "Description", 100, ReportColumnOption.TextLocked);
						base.Columns.Add(17, "Uri", 100, ReportColumnOption.TextLockedHidden);
						// Curve definitions start grouped by Category (column 4) before the saved
						// state is restored.
						base.GroupsOrder.Add(base.Columns.get_Column(4));
						RestoreState();
					}
					break;
				case IdeViewMode.ShapeDefinitions:
					if(Convert.ToInt32(Conversion.Val(Control.Tag)) != (int)IdeViewMode.ShapeDefinitions)
					{
						base.GroupsOrder.DeleteAll();
						base.Control.Tag = IdeViewMode.ShapeDefinitions;
						base.Columns.DeleteAll();
						base.Columns.Add(0, "Icon", 1700, "Icon", ReportColumnOption.HeaderImageLimited);
						base.Columns.Add(1, "Shield", 1620, "Shield", ReportColumnOption.xtpColumnDropDown);
						base.Columns.Add(2, "Name", 100, ReportColumnOption.Text);
						base.Columns.Add(3, "Category", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(4, "Build Type", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(5, "Run Type", 75, ReportColumnOption.TextLockedName);
						base.Columns.Add(6, "Uri", 100, ReportColumnOption.TextLockedHidden);
						base.Columns.Add(7, "Description", 100, ReportColumnOption.TextLocked);
						// Shape definitions start grouped by Category, which is column 3 in their
						// layout.
						base.GroupsOrder.Add(base.Columns.get_Column(3));
						RestoreState();
					}
					break;
				case IdeViewMode.CurveRules:
					if(Convert.ToInt32(Conversion.Val(Control.Tag)) != (int)IdeViewMode.CurveRules)
					{
						base.GroupsOrder.DeleteAll();
						base.Control.Tag = IdeViewMode.CurveRules;
						base.Columns.DeleteAll();
						base.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.HeaderImageLimited);
						base.Columns.Add(1, "Shield", 1620, string.Empty, ReportColumnOption.xtpColumnDropDown);
						base.Columns.Add(2, "Version Status", 1781, string.Empty, ReportColumnOption.Ordinal);
						base.Columns.Add(3, "Name", 100, ReportColumnOption.Text);
						base.Columns.Add(4, "Category", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(5, "Type", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(6, "Description", 100, ReportColumnOption.TextLocked);
						base.Columns.Add(7, "Uri", 100, ReportColumnOption.TextLockedHidden);
						base.Columns.Add(8, "Modified Date", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(9, "Modified By", 100, ReportColumnOption.TextLockedName);
						RestoreState();
					}
					break;
				case IdeViewMode.CurveScripts:
					if(Convert.ToInt32(Conversion.Val(Control.Tag)) != (int)IdeViewMode.CurveScripts)
					{
						base.GroupsOrder.DeleteAll();
						base.Control.Tag = IdeViewMode.CurveScripts;
						base.Columns.DeleteAll();
						base.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.HeaderImageLimited);
						base.Columns.Add(1, "Shield", 1620, string.Empty, ReportColumnOption.xtpColumnDropDown);
						base.Columns.Add(2, "Version Status", 1781, string.Empty, ReportColumnOption.OrdinalLocked);
						base.Columns.Add(3, "Name", 100, ReportColumnOption.Text);
						base.Columns.Add(4, "Category", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(5, "Type", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(6, "Description", 100, ReportColumnOption.TextLocked);
						base.Columns.Add(7, "Uri", 100, ReportColumnOption.TextLockedHidden);
						base.Columns.Add(8, "Modified Date", 100, ReportColumnOption.TextLockedName);
						base.Columns.Add(9, "Modified By", 100, ReportColumnOption.TextLockedName);
						RestoreState();
					}
					break;
				default:
					// Custom and any other unlisted mode leave the grid without columns. Setting
					// Tag to -1 makes the next listed mode rebuild its columns.
					base.Control.Tag = -1;
					base.GroupsOrder.DeleteAll();
					base.Columns.DeleteAll();
					break;
			}
			base.Control.Populate();
			base.RaiseOnPopulate();
		}

		/// <summary>
		/// Switches to a view mode and builds its columns. The outgoing layout's state is saved
		/// first, because SaveState reads _ViewMode and must run before it is reassigned. Custom
		/// mode is always saved, even when the mode does not change.
		/// </summary>
		public void ShowColumns(IdeViewMode viewMode)
		{
			if(_ViewMode == IdeViewMode.Custom || _ViewMode != viewMode) SaveState();
			_ViewMode = viewMode;
			ShowColumns();
		}

		/// <summary>
		/// Saves the grid state under the mode's integer value as text for a defined, non-Custom
		/// mode. Otherwise it uses the custom key, and saves nothing when that key is null.
		/// </summary>
		public void SaveState()
		{
			if(_ViewMode != IdeViewMode.Custom && Enum.IsDefined(typeof(IdeViewMode), _ViewMode))
				SaveState(((int)_ViewMode).ToString());
			else if(_CustomKey != null)
				SaveState(_CustomKey);
		}

		/// <summary>
		/// Restores the grid state under the same key that SaveState would use for the current
		/// mode.
		/// </summary>
		public void RestoreState()
		{
			if(_ViewMode != IdeViewMode.Custom && Enum.IsDefined(typeof(IdeViewMode), _ViewMode))
				RestoreState(((int)_ViewMode).ToString());
			else if(_CustomKey != null)
				RestoreState(_CustomKey);
		}

		/// <summary>
		/// Assigning the key does not itself save or restore any state.
		/// </summary>
		public string CustomKey
		{
			get
			{
				return _CustomKey;
			}
			set
			{
				_CustomKey = value;
			}
		}

		#region IGcbAPI Members

		/// <summary>
		/// The explicit interface members below forward to the protected properties, and each of
		/// those reads the matching member of the host application set by Initialize.
		/// </summary>
		ServerUri IGdmBaseAPI.ServerUri
		{
			get
			{
				return ServerUri;
			}
		}

		protected ServerUri ServerUri
		{
			get
			{
				return _IdeApp.ServerUri;
			}
		}

		System.Version IGdmBaseAPI.VersionInfo
		{
			get
			{
				return VersionInfo;
			}
		}

		protected System.Version VersionInfo
		{
			get
			{
				return _IdeApp.VersionInfo;
			}
		}

		bool IAppExt.Connected
		{
			get
			{
				return Connected;
			}
		}

		/// <summary>
		/// Reports whether Initialize has run. It does not test a live connection.
		/// </summary>
		protected bool Connected
		{
			get
			{
				return _Initialized;
			}
		}

		GdmBaseActions IGdmBaseAPI.API
		{
			get
			{
				return API;
			}
		}

		protected GdmBaseActions API
		{
			get
			{
				return _IdeApp.API;
			}
		}

		GcbActions IGcbAPI.API
		{
			get
			{
				return GcbAPI;
			}
		}

		protected GcbActions GcbAPI
		{
			get
			{
				return _IdeApp.GcbAPI;
			}
		}

		ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo
		{
			get
			{
				return ServerInfo;
			}
		}

		protected ReadOnlyPropertyItems ServerInfo
		{
			get
			{
				return _IdeApp.ServerInfo;
			}
		}

		LicenseControl IGdmBaseAPI.LicenseControl
		{
			get
			{
				return LicenseControl;
			}
		}

		protected LicenseControl LicenseControl
		{
			get
			{
				return _IdeApp.LicenseControl;
			}
		}

		FeatureControl IGdmBaseAPI.FeatureControl
		{
			get
			{
				return FeatureControl;
			}
		}

		protected FeatureControl FeatureControl
		{
			get
			{
				return _IdeApp.FeatureControl;
			}
		}

		PolicyControl IGdmBaseAPI.PolicyControl
		{
			get
			{
				return PolicyControl;
			}
		}

		protected PolicyControl PolicyControl
		{
			get
			{
				return _IdeApp.PolicyControl;
			}
		}

		GcbManager IAppExt.Manager
		{
			get
			{
				return Manager;
			}
		}

		protected GcbManager Manager
		{
			get
			{
				return _IdeApp.Manager;
			}
		}

		IManagedActions IAppExt.ManagedAPI
		{
			get
			{
				return ManagedAPI;
			}
		}

		protected IManagedActions ManagedAPI
		{
			get
			{
				return _IdeApp.ManagedAPI;
			}
		}

		TransformManager IAppExt.Transforms
		{
			get
			{
				return Transforms;
			}
		}

		protected TransformManager Transforms
		{
			get
			{
				return _IdeApp.Transforms;
			}
		}

		SecurityManager IAppExt.Security
		{
			get
			{
				return Security;
			}
		}

		protected SecurityManager Security
		{
			get
			{
				return _IdeApp.Security;
			}
		}

		/// <summary>
		/// Both dialog members return the same host dialogs object.
		/// </summary>
		Gdm.Dialogs.CommonDialogs IApp.Dialogs
		{
			get
			{
				return Dialogs;
			}
		}

		Gdm.Dialogs.DialogsManager IAppExt.Dialogs
		{
			get
			{
				return Dialogs;
			}
		}

		protected Gdm.Dialogs.DialogsManager Dialogs
		{
			get
			{
				return _IdeApp.Dialogs;
			}
		}

		public bool Initialized
		{
			get
			{
				return _Initialized;
			}
		}

		/// <summary>
		/// Passes the current _IdeCom, which is null before the first initialization, so this
		/// overload keeps whatever component was already set.
		/// </summary>
		public void Initialize(IdeAppExt ideApp)
		{
			Initialize(_IdeCom, ideApp);
		}

		/// <summary>
		/// Only the first call with a non-null application takes effect, and later calls return at
		/// once. The paging is then reset and sized to the default page size from global settings.
		/// </summary>
		public void Initialize(IdeCom ideCom, IdeAppExt ideApp)
		{
			if(ideApp == null || _IdeApp != null) return;
			_IdeCom = ideCom;
			_IdeApp = ideApp;
			_Initialized = true;
			base.ResetPageInfo();
			base.SetPageInfo(GlobalSettings.DefaultPageSize);
		}

		#endregion

		#region Public Constructors

		/// <summary>
		/// The view mode is set before ShowColumns so the initial layout is built for it. The
		/// parameterless overload is used, so no state is saved before the first layout exists.
		/// </summary>
		public IdeBrowserExt(AxReportControl control, IdeViewMode viewMode) : base(control)
		{
			_ViewMode = viewMode;
			ShowColumns();
		}

		#endregion
	}

}
