/*
 * Fills and refreshes the form's folder tree lazily: a node marked partial is populated only when
 * it is about to expand. Its children come from groups, data suppliers, packages, templates, views
 * or formulas, depending on the kind encoded in the node's Name. Each Name is a key built by
 * KeyInfo.GetKey and parsed back by KeyInfo, so the key type given to a child decides which branch
 * handles that child's own expansion. Selecting a node runs a search, and before selection changes
 * any running filter or browser work is aborted. RefreshQuickSearch, guarded by _RefreshByF5
 * against re-entry, either reloads the root the selection belongs to or reruns the search through
 * the selection handler.
 */
using ObteTo.Gdm.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace ObteTo.Gdm.Extensibility
{
    partial class frmSearch
    {
        /// <summary>
        /// Only nodes still flagged partial are filled, so a node that was already populated keeps
        /// its children and later expansions do no work. Children are gathered into a list and
        /// added in one AddRange between BeginUpdate and EndUpdate, so the tree repaints once.
        /// </summary>
        private void tvFolders_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (!e.Node.IsPartialNode()) return;

            var children = new List<TreeNode>(100);
            var key = new KeyInfo(e.Node.Name);

            tvFolders.BeginUpdate();

            // Existing children are cleared first, so whatever stood under the node before
            // expansion is replaced by the loaded list rather than kept beside it.
            e.Node.Nodes.Clear();

            // Key types are read per search mode: OneClickSearch only fills the shared groups
            // root, and any other combination leaves the node with no children.
            switch (_SearchFor)
            {
                case ObteTo.Gdm.API.SearchKind.QuickSearch:
                    switch (key.RefType)
                    {
                        // Top-level private groups get Group keys, so expanding one of them comes
                        // back through the Group case, which finds it by id in Data.LocalGroups. A
                        // child is marked partial only when it has child groups, so leaf groups
                        // show no expander. IsDynamic picks the image key.
                        case KeyRefType.LocalGroups:
                            foreach (var p in Data.LocalGroups)
                            {
                                var node = p.IsDynamic
                                    ? tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.Group, p.Id, p.Code), p.Name, "714", "714")
                                    : tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.Group, p.Id, p.Code), p.Name, "702", "702");
                                if (p.ChildGroups.Count > 0) node.AddPartialNode();
                                children.Add(node);
                            }
                            break;
                        case KeyRefType.Group:
                            foreach (var p in Data.LocalGroups.FindChild(key.Id).ChildGroups)
                            {
                                var node = p.IsDynamic
                                    ? tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.Group, p.Id, p.Code), p.Name, "714", "714")
                                    : tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.Group, p.Id, p.Code), p.Name, "702", "702");
                                if (p.ChildGroups.Count > 0) node.AddPartialNode();
                                children.Add(node);
                            }
                            break;
                        // Shared groups are keyed as DynamicGroups, so their subgroups are
                        // expanded by the DynamicGroups case below. At this top level every shared
                        // group gets image "710" whatever IsDynamic says, while deeper levels pick
                        // the image by IsDynamic.
                        case KeyRefType.SharedGroups:
                            foreach (var p in Data.SharedGroups)
                            {
                                var node = tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.DynamicGroups, p.Id, p.Code), p.Name, "710", "710");
                                if (p.ChildGroups.Count > 0) node.AddPartialNode();
                                children.Add(node);
                            }
                            break;
                        case KeyRefType.DynamicGroups:
                            foreach (var p in Data.SharedGroups.FindChild(key.Id).ChildGroups)
                            {
                                var node = p.IsDynamic
                                    ? tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.DynamicGroups, p.Id, p.Code), p.Name, "714", "714")
                                    : tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.DynamicGroups, p.Id, p.Code), p.Name, "702", "702");
                                if (p.ChildGroups.Count > 0) node.AddPartialNode();
                                children.Add(node);
                            }
                            break;
                        // Global groups follow the local pattern, using GlobalGroup keys at the
                        // top level and below.
                        case KeyRefType.GlobalGroups:
                            foreach (var p in Data.GlobalGroups)
                            {
                                var node = p.IsDynamic
                                    ? tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.GlobalGroup, p.Id, p.Code), p.Name, "714", "714")
                                    : tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.GlobalGroup, p.Id, p.Code), p.Name, "702", "702");
                                if (p.ChildGroups.Count > 0) node.AddPartialNode();
                                children.Add(node);
                            }
                            break;
                        case KeyRefType.GlobalGroup:
                            foreach (var p in Data.GlobalGroups.FindChild(key.Id).ChildGroups)
                            {
                                var node = p.IsDynamic
                                    ? tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.GlobalGroup, p.Id, p.Code), p.Name, "714", "714")
                                    : tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.GlobalGroup, p.Id, p.Code), p.Name, "702", "702");
                                if (p.ChildGroups.Count > 0) node.AddPartialNode();
                                children.Add(node);
                            }
                            break;
                        // Id > 0 means a supplier content node created by the DataSupplier case,
                        // and its sets are listed. Otherwise this is the categories root, which
                        // lists Data.Categories keyed by code alone. Set nodes get no partial
                        // marker, so they are leaves.
                        case KeyRefType.Category:
                            if (key.Id > 0) children.AddRange(Types.DataSuppliers.FindContent(key.Id).Sets.Select(cs => tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.SetNode, cs.Id, cs.Code), cs.Name, "1120")));
                            else children.AddRange(Data.Categories.Select(info => tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.SetNode, info.Code), info.DisplayName, "1120")));
                            break;
                        // Chain: supplier root, then suppliers with sets (DataSupplier keys), then
                        // their contents with sets (Category keys with a positive id), then sets.
                        // Suppliers and contents are marked partial without a count check, because
                        // the HasSets filters already keep only entries that have sets below them.
                        case KeyRefType.DataSupplierNode:
                            foreach (var p in Types.DataSuppliers.Where(p => p.HasSets()))
                            {
                                var node = tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.DataSupplier, p.Id, p.Code), p.Name, "1146");
                                node.AddPartialNode();
                                children.Add(node);
                            }
                            break;
                        case KeyRefType.DataSupplier:
                            foreach (var p in Types.DataSuppliers.Find(key.Id).Contents.Where(p => p.HasSets))
                            {
                                var node = tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.Category, p.Id, p.Code), p.Name, "1119");
                                node.AddPartialNode();
                                children.Add(node);
                            }
                            break;
                        // Commodity nodes are keyed by Id and Name but display Value. Only
                        // commodities with children are listed.
                        case KeyRefType.DataPackageNode:
                            foreach (var p in Types.DataPackages.ToCommodities().Where(p => p.HasChildren))
                            {
                                var node = tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.DataPackageCommodityNode, p.Id, p.Name), p.Value, "1149");
                                node.AddPartialNode();
                                children.Add(node);
                            }
                            break;
                        case KeyRefType.DataPackageCommodityNode:
                            {
                                // The commodity is looked up again by id. If it is missing or has
                                // no children, nothing is added, and the node stays empty after
                                // the clear above.
                                var commodityNode = Types.DataPackages.ToCommodities().Find(key.Id, ObteTo.Gdm.Base.FindByMethod.Id);
                                if (commodityNode != null && commodityNode.HasChildren)
                                {
                                    foreach (var p in commodityNode.ChildItems.Where(p => p.HasChildren))
                                    {
                                        var node = tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.DataFrequencyNode, p.Id, p.Name), p.Value, "920");
                                        node.AddPartialNode();
                                        children.Add(node);
                                    }
                                }
                                break;
                            }
                        case KeyRefType.DataFrequencyNode:
                            {
                                // A frequency key holds only the frequency id, so the commodity id
                                // is read from the parent node's Name. This relies on frequency
                                // nodes sitting directly under a commodity node, which is where
                                // the case above creates them. Example: expanding frequency 7
                                // under commodity 3 finds commodity 3, then its child 7, and lists
                                // that child's items as DataPackage leaves.
                                var commodityNode = Types.DataPackages.ToCommodities().Find(KeyInfo.GetId(e.Node.Parent.Name), ObteTo.Gdm.Base.FindByMethod.Id);
                                if (commodityNode == null) break;

                                // If the frequency is missing or childless, the node is left
                                // empty.
                                var freqency = commodityNode.ChildItems.Find(key.Id, ObteTo.Gdm.Base.FindByMethod.Id);
                                if (freqency != null && freqency.HasChildren)
                                {
                                    children.AddRange(freqency.ChildItems.Select(ch => tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.DataPackage, ch.Id, ch.Name), ch.Value, "1120")));
                                }
                                break;
                            }
                        case KeyRefType.P_Templates:
                            foreach (var template in Data.Templates)
                            {
                                // HasFlag is true whenever the Write bit is set, so a permission
                                // that combines Write with other bits also gets "1202"; any
                                // permission without Write gets "1221".
                                var templateNode = template.Permission.HasFlag(ObteTo.Gdm.Base.Permission.Write) ?
                                    tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.Template, template.Id, template.Code), template.Name, "1202") :
                                    tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.Template, template.Id, template.Code), template.Name, "1221");
                                if (template.ChildTemplates.Count > 0) templateNode.AddPartialNode();
                                children.Add(templateNode);
                            }
                            break;
                        case KeyRefType.Template:
                            // Nested templates are resolved by id through FindChild and use the
                            // same image rule as the root list.
                            foreach (var template in Data.Templates.FindChild(key.Id).ChildTemplates)
                            {
                                var templateNode = template.Permission.HasFlag(ObteTo.Gdm.Base.Permission.Write) ?
                                    tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.Template, template.Id, template.Code), template.Name, "1202") :
                                    tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.Template, template.Id, template.Code), template.Name, "1221");
                                if (template.ChildTemplates.Count > 0) templateNode.AddPartialNode();
                                children.Add(templateNode);
                            }
                            break;
                        // Template views and formulas are flat lists of leaves. Formulas use their
                        // Name in the key where other items use a code.
                        case KeyRefType.TemplateView:
                            children.AddRange(Data.TemplateViews.Select(view => tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.SetView, view.Id, view.Code), view.Name, "1228")));
                            break;
                        case KeyRefType.P_Formulas:
                            children.AddRange(Types.Formulas.Select(info => tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.Formula, info.Id, info.Name), info.Name, "1511")));
                            break;
                    }
                    break;
                case ObteTo.Gdm.API.SearchKind.OneClickSearch:
                    switch (key.RefType)
                    {
                        case KeyRefType.SharedGroups:
                            children.AddRange(Data.SharedGroups.Select(gp => tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.DynamicGroups, gp.Id, gp.Code), gp.Name, "710", "710")));
                            break;
                    }
                    break;
            }

            // All children are attached at once, including an empty array when no branch matched.
            e.Node.Nodes.AddRange(children.ToArray());

            tvFolders.EndUpdate();
        }
        /// <summary>
        /// If either the filters view or the browser is busy, both are aborted and a busy status is
        /// shown, so the previous node's work is stopped before AfterSelect starts a new search.
        /// The selection itself is never cancelled, and when neither is busy nothing happens.
        /// </summary>
        private void tvFolders_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (!FiltersView1.IsBusy && !_IdeBrowser.IsBusy) return;

            SetStatusText(ResModule.LoadResString(299), StatusStyle.Busy);

            FiltersView1.Abort();
            _IdeBrowser.Abort();
        }
        /// <summary>
        /// A node chosen in the quick-pick tree runs a new search for it (the quick path of
        /// ExecSearch); RaiseOnAfterSelect calls it again to refresh the same node.
        /// </summary>
        private void tvFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null) return;
            ExecSearch(true);
        }
        /// <summary>
        /// Refreshes the selected node. While _RefreshByF5 is set, a nested call returns at once.
        /// Root keys reload their data and rebuild or collapse the tree; item keys rerun the search
        /// through RaiseOnAfterSelect.
        /// </summary>
        private void RefreshQuickSearch()
        {
            if (_RefreshByF5)
                return;

            _RefreshByF5 = true;
            tvFolders.BeginUpdate();


            using (new WaitCursor())
            {
                // SelectedNode.Name is read without a null check, so a node must be selected
                // before this runs.
                var key = new KeyInfo(tvFolders.SelectedNode.Name);

                switch (key.RefType)
                {
                    case KeyRefType.LocalGroups:
                        RefreshLocalGroups();
                        break;
                    case KeyRefType.SharedGroups:
                        RefreshSharedGroups();
                        break;
                    case KeyRefType.GlobalGroups:
                        RefreshGlobalGroups();
                        break;
                    case KeyRefType.Category:
                        // A positive id is a supplier content node and only reruns the search; an
                        // id of zero or less is the categories root and reloads the categories.
                        if (key.Id > 0)
                        {
                            RaiseOnAfterSelect();
                        }
                        else
                        {
                            RefreshCategories();
                        }
                        break;
                    case KeyRefType.DataSupplierNode:
                        RefreshSuppliers();
                        break;
                    case KeyRefType.DataPackageNode:
                        RefreshPackages();
                        break;
                    // Both template roots are handled by the same reload.
                    case KeyRefType.P_Templates:
                    case KeyRefType.TemplateView:
                        RefreshTemplates();
                        break;
                    case KeyRefType.P_Formulas:
                        RefreshFormulas();
                        break;
                    case KeyRefType.SetView:
                    case KeyRefType.GlobalGroup:
                    case KeyRefType.Group:
                    case KeyRefType.DataSupplier:
                    case KeyRefType.Template:
                    case KeyRefType.SetNode:
                        RaiseOnAfterSelect();
                        break;
                    case KeyRefType.DynamicGroups:
                        // A negative id first reloads the whole shared group tree; the search is
                        // rerun in either case.
                        if (key.Id < 0)
                        {
                            RefreshSharedGroups();
                        }
                        RaiseOnAfterSelect();
                        break;
                }
            }

            // The update and the flag are released only after the wait cursor is disposed, which
            // allows a later refresh to run.
            tvFolders.EndUpdate();
            _RefreshByF5 = false;
        }
        /// <summary>
        /// Calls the AfterSelect handler directly with the current selection, so the search runs
        /// again without changing the selection; with no node selected it does nothing.
        /// </summary>
        private void RaiseOnAfterSelect()
        {
            if (tvFolders.SelectedNode != null) tvFolders_AfterSelect(this, new TreeViewEventArgs(tvFolders.SelectedNode));
        }

        /// <summary>
        /// Resets private groups and brings the local root in line with them. If the root node is
        /// not in the tree, the data is not reset either.
        /// </summary>
        private void RefreshLocalGroups()
        {
            var rootNode = tvFolders.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.LocalGroups));
            if (rootNode == null) return;

            Data.ResetGroups(ObteTo.Gdm.API.GroupKind.Private);

            var lst = Data.LocalGroups;

            if (lst.Count > 0)
            {
                // A root still flagged partial will load fresh data when it is next expanded, so
                // it needs no rebuild.
                if (rootNode.IsPartialNode()) return;

                // 최상위 그룹인 경우, 전체를 새로 고칠 것인지 PartialNode로 확장 가능하도록 할 것인지 판단할 기준 확장(Expend) 여부가 필요 함.
                if (rootNode.IsExpanded)
                {
                    // An expanded root is synced in place with Group keys, the same key type
                    // BeforeExpand gives these nodes.
                    RefreshGroups(lst, rootNode, KeyRefType.Group);
                }
                else
                {
                    // A collapsed but populated root drops its children and gets the partial
                    // marker back, so the next expansion reloads from the reset data.
                    rootNode.Nodes.Clear();
                    rootNode.AddPartialNode();
                }
            }
            else
            {
                // With no groups left, the root keeps no children.
                rootNode.Nodes.Clear();
            }
        }
        /// <summary>
        /// Shared groups are synced inline at the top level, using DynamicGroups keys and image
        /// "710" as BeforeExpand does, and delegate only deeper levels to RefreshGroups.
        /// </summary>
        private void RefreshSharedGroups()
        {
            var rootNode = tvFolders.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.SharedGroups));
            if (rootNode == null) return;

            Data.ResetGroups(ObteTo.Gdm.API.GroupKind.Shared);

            var lst = Data.SharedGroups;

            if (lst.Count > 0)
            {
                if (rootNode.IsPartialNode()) return;

                // 최상위 그룹인 경우, 전체를 새로 고칠 것인지 PartialNode로 확장 가능하도록 할 것인지 판단할 기준 확장(Expend) 여부가 필요 함.
                if (rootNode.IsExpanded)
                {


                    foreach (var p in lst)
                    {
                        var nodeKey = KeyInfo.GetKey(KeyRefType.DynamicGroups, p.Id, p.Code);

                        // An existing node is matched by its full key, so a group whose Code
                        // changed is treated as new and its old node is left for the pruning pass
                        // below.
                        var node = rootNode.FindNode(nodeKey);
                        if (node != null)
                        {
                            node.Text = p.Name;
                            if (p.ChildGroups.Count > 0)
                            {
                                // A child still flagged partial will load fresh data when
                                // expanded; only populated children are synced, if expanded, or
                                // collapsed back to partial.
                                if (!node.IsPartialNode())
                                {

                                    if (node.IsExpanded)
                                    {
                                        
                                        RefreshGroups(p.ChildGroups, node, KeyRefType.DynamicGroups);
                                    }
                                    else
                                    {
                                        node.Nodes.Clear();
                                        node.AddPartialNode();
                                    }
                                }
                            }
                            else
                            {
                                // A group that lost all its subgroups keeps no child nodes.
                                node.Nodes.Clear();
                                // NOTE : PartialNode를 없애고 확장버튼 숨기기
                            }
                        }
                        else
                        {
                            // The key becomes the node's Name, so KeyInfo can parse it back when
                            // the node is expanded or selected.
                            var addedNode = rootNode.Nodes.Add(nodeKey, p.Name, "710", "710");
                            if (p.ChildGroups.Count > 0)
                                addedNode.AddPartialNode();

                        }
                    }



                    // After updates and additions, the root holds one node per current group plus
                    // any nodes whose group is gone. Example: 4 nodes for 3 groups, so the first
                    // node whose id is not in lst is removed, the count becomes 3, and the loop
                    // returns. If the counts already match, nothing is scanned.
                    if (rootNode.Nodes.Count == lst.Count) return;
                    foreach (var node in rootNode.FindNodes(KeyRefType.DynamicGroups).Where(tn => !lst.Contains(KeyInfo.GetId(tn.Name))))
                    {
                        node.Remove();
                        if (rootNode.Nodes.Count == lst.Count) return;
                    }
                }
                else
                {
                    // A collapsed root is reset to a single partial marker, so the next expansion
                    // rebuilds it.
                    rootNode.Nodes.Clear();
                    rootNode.AddPartialNode();
                    return;
                }
            }
            else
            {
                // With no shared groups left, the root keeps no children.
                rootNode.Nodes.Clear();
            }
        }
        /// <summary>
        /// Same flow as the local refresh, using the Global group kind and GlobalGroup keys.
        /// </summary>
        private void RefreshGlobalGroups()
        {
            var rootNode = tvFolders.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.GlobalGroups));
            if (rootNode == null) return;

            Data.ResetGroups(ObteTo.Gdm.API.GroupKind.Global);

            var lst = Data.GlobalGroups;

            if (lst.Count > 0)
            {
                if (rootNode.IsPartialNode()) return;

                // 최상위 그룹인 경우, 전체를 새로 고칠 것인지 PartialNode로 확장 가능하도록 할 것인지 판단할 기준 확장(Expend) 여부가 필요 함.
                if (rootNode.IsExpanded)
                {
                    // GlobalGroup keys match the ones BeforeExpand gives global groups at every
                    // level.
                    RefreshGroups(lst, rootNode, KeyRefType.GlobalGroup);
                }
                else
                {
                    rootNode.Nodes.Clear();
                    rootNode.AddPartialNode();
                }
            }
            else
            {
                rootNode.Nodes.Clear();
            }
        }
    }
}
