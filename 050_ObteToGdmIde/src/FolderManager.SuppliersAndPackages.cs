/*
 * Keeps the auto-group branches of the folder tree (categories, data suppliers and data packages)
 * in step with the loaded data, and opens the matrix add and edit dialogs for the hit node. Each
 * Refresh method reconciles one group. Without the LoadAll option, a collapsed level holds only a
 * placeholder child; an expanded level gets missing nodes added, existing nodes renamed and stale
 * nodes pruned. The Folders_On handlers apply a single created, updated or deleted item to the
 * tree, and a change can cascade up or down between the supplier, content and set levels. The
 * handlers skip their refresh while _RefreshByF5 is set, and re-raise after-select when the
 * selected node's type matches the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Ide
{
    internal partial class FolderManager : IdeHandlerExt
    {
        /// <summary>
        /// Opens the matrix editor for the matrix under the hit node. Only an OK result syncs the
        /// owning model across workspaces and re-raises after-select so the current view shows the
        /// edit; cancel, a missing matrix or a missing model changes nothing.
        /// </summary>
        private void UpdateMatrix()
        {
            KeyInfo info = Folders.HitNodeInfo;
            // The lookup runs before the ref-type check, so a matrix found through the id of a
            // node of another type is still rejected by that check.
            Matrix matrix = Workspace.Models.FindMatrix(info.Id);
            if (info.RefType != KeyRefType.Matrices || matrix == null)
                return;
            // The model is resolved from the matrix's ModelId, not from the node, so a matrix
            // whose model cannot be found is ignored.
            Model model = Workspace.Models.Find(matrix.ModelId);
            if (model == null)
                return;
            if (Data.ShowEditMatrix(model, matrix) != DialogResult.OK)
                return;
            MyApp.IdeManager.SyncWorkspaces(Parent, model);
            Folders.RaiseOnAfterSelect();
        }

        /// <summary>
        /// Adds a matrix to the model behind a Diagrams node; the node's Id must resolve to a model
        /// or nothing happens.
        /// </summary>
        private void CreateMatrix()
        {
            TreeNode node = Folders.HitNode;
            KeyInfo info = Folders.HitNodeInfo;
            Model model = Workspace.Models.Find(info.Id);
            if (info.RefType != KeyRefType.Diagrams || model == null)
                return;
            // When the hit node is also the selected node, the explorer switches to the Tables
            // view before the dialog opens. This happens even if the dialog is later cancelled,
            // and the view mode of other nodes is left as it is.
            if (node.Equals(Folders.SelNode))
                Explorer.SetViewMode(IdeViewMode.Tables);
            if (Data.ShowAddMatrix(model) != DialogResult.OK)
                return;
            MyApp.IdeManager.SyncWorkspaces(Parent, model);
            Folders.RaiseOnAfterSelect();
        }

        /// <summary>
        /// Runs each group refresh with the same reset flag; each refresh returns on its own when
        /// its group node is absent from AutoNode.
        /// </summary>
        private void RefreshAutoGroups(bool reset)
        {
            RefreshCategories(reset);
            RefreshSuppliers(reset);
            RefreshPackages(reset);
            RefreshTemplates(reset);
        }

        /// <summary>
        /// Reconciles the flat list of category nodes, keyed by category code, under the Categories
        /// group.
        /// </summary>
        private void RefreshCategories(bool reset)
        {
            // The key indexer of a TreeNodeCollection returns null when no child has that key, so
            // a tree without a Categories group makes this a no-op.
            TreeNode node = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.Categories)];
            if (node == null)
                return;
            // With reset, the Column quick lists are reset before Data.Categories is read below.
            if (reset)
                Data.ResetQuickLists(QuickType.Column);
            // Lazy-load rule: without LoadAll, a collapsed group keeps only a placeholder child,
            // which gives it an expand glyph, and no real category nodes are built here.
            if (!((IdeAppOption)MyApp.IdeApp.Options).HasFlag(IdeAppOption.LoadAll) && !node.IsExpanded)
            {
                node.Nodes.Clear();
                node.AddPartialNode();
                return;
            }
            CategoryInfos collection = Data.Categories;
            // An empty collection leaves the group with no children at all, not even a
            // placeholder.
            if (collection.Count <= 0)
            {
                node.Nodes.Clear();
                return;
            }
            // A group that still reports as partial is left untouched; only a group already
            // holding real children is reconciled.
            if (node.IsPartialNode())
                return;
            if (node.IsExpanded)
            {
                foreach (CategoryInfo info in collection)
                {
                    string key = KeyInfo.GetKey(KeyRefType.Category, info.Code);
                    if (node.FindNode(key) == null)
                        node.Nodes.Add(key, info.DisplayName, "1120", "1120");
                }
                // After the additions every category has a node, so equal counts mean there is
                // nothing stale. For example, 4 categories and 4 nodes skips pruning.
                if (node.Nodes.Count == collection.Count)
                    return;
                // Removes nodes whose code is no longer in the collection. For example, with 5
                // nodes and 4 categories, the one stale node is removed and the loop stops once
                // the count is back to 4.
                foreach (TreeNode treeNode in node.FindNodes(KeyRefType.Category).Where(tn => !collection.Contains(KeyInfo.GetCode(tn.Name))))
                {
                    treeNode.Remove();
                    if (node.Nodes.Count == collection.Count)
                        break;
                }
            }
            else
            {
                // LoadAll is set but the group is collapsed: its children are dropped and replaced
                // by a placeholder.
                node.Nodes.Clear();
                node.AddPartialNode();
            }
        }

        /// <summary>
        /// Applies one category change without a full rebuild. If the group is missing or still
        /// partial, it has no real children to update, so the event is ignored.
        /// </summary>
        private void Folders_OnCategory(object sender, ExecutionEventArgs e)
        {
            TreeNode node = Folders.AutoNode.FindNode(KeyInfo.GetKey(KeyRefType.Categories), true);
            var category = e.Item as CategoryInfo;
            if (node == null || node.IsPartialNode())
                return;
            switch (e.Method)
            {
                case ExecutionMethod.Deleted:
                    // Deleted and Updated read category.Code, so they expect e.Item to carry a
                    // CategoryInfo. The node is searched only among the group's direct children.
                    TreeNode treeNode = node.FindNode(KeyInfo.GetKey(KeyRefType.Category, category.Code));
                    if (treeNode == null)
                        break;
                    treeNode.Remove();
                    // After-select is re-raised only when the selected node is of the Categories
                    // type, so a listing of the group picks up the change.
                    if (Folders.SelNodeRefType != KeyRefType.Categories)
                        break;
                    Folders.RaiseOnAfterSelect();
                    break;
                case ExecutionMethod.Execute:
                    // Execute reconciles the whole group, except while _RefreshByF5 is set.
                    if (!_RefreshByF5)
                        RefreshCategories(false);
                    break;
                case ExecutionMethod.Created:
                    if (category == null)
                        break;
                    // The new node reuses the key and image scheme of RefreshCategories, so a
                    // later refresh finds it by code and does not add it twice.
                    node.Nodes.Add(KeyInfo.GetKey(KeyRefType.Category, category.Code), category.DisplayName, "1120", "1120");
                    if (Folders.SelNodeRefType != KeyRefType.Categories)
                        break;
                    Folders.RaiseOnAfterSelect();
                    break;
                case ExecutionMethod.Updated:
                    TreeNode node1 = node.FindNode(KeyInfo.GetKey(KeyRefType.Category, category.Code));
                    if (node1 == null)
                        break;
                    node1.Text = category.DisplayName;
                    if (Folders.SelNodeRefType != KeyRefType.Categories)
                        break;
                    Folders.RaiseOnAfterSelect();
                    break;
            }
        }

        /// <summary>
        /// Reconciles a three-level tree of suppliers, their contents and the contents' sets.
        /// Suppliers and contents appear only when they have sets, and every set of a shown content
        /// is listed. The placeholder rules of RefreshCategories apply at each level.
        /// </summary>
        private void RefreshSuppliers(bool reset)
        {
            TreeNode lvlNode = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.DataSuppliers)];
            if (lvlNode == null)
                return;
            // With reset, Data.ResetTypes runs for DataSuppliers before Types.DataSuppliers is
            // read below.
            if (reset)
                Data.ResetTypes(MetaType.DataSuppliers);
            if (!((IdeAppOption)MyApp.IdeApp.Options).HasFlag(IdeAppOption.LoadAll) && !lvlNode.IsExpanded)
            {
                lvlNode.Nodes.Clear();
                lvlNode.AddPartialNode();
            }
            else
            {
                DataSuppliers types = Types.DataSuppliers;
                if (types.Count <= 0)
                    lvlNode.Nodes.Clear();
                else if (!lvlNode.IsPartialNode())
                {
                    if (lvlNode.IsExpanded)
                    {
                        // Suppliers without sets get no node. A new supplier node starts with only
                        // a placeholder child, so its contents are not built in this pass.
                        foreach (DataSupplier supplier in types.Where(p => p.HasSets()))
                        {
                            // The key combines Id and Code; pruning below recovers the Id from the
                            // node name with KeyInfo.GetId.
                            string key1 = KeyInfo.GetKey(KeyRefType.DataSupplier, supplier.Id, supplier.Code);
                            TreeNode node1 = lvlNode.FindNode(key1);
                            if (node1 == null)
                            {
                                lvlNode.Nodes.Add(key1, supplier.Name, "1146", "1146").AddPartialNode();
                                continue;
                            }
                            // Existing nodes are renamed on every pass, so a changed name shows
                            // even when that node's children are collapsed.
                            node1.Text = supplier.Name;
                            // Descends only into a node that is not partial and is expanded. A
                            // collapsed content level is reset to a placeholder and its children
                            // are discarded.
                            if (!node1.IsPartialNode())
                            {
                                if (node1.IsExpanded)
                                {
                                    foreach (DataContent content in supplier.Contents.Where(p => p.HasSets))
                                    {
                                        string key2 = KeyInfo.GetKey(KeyRefType.DataContent, content.Id, content.Code);
                                        TreeNode node2 = node1.FindNode(key2);
                                        if (node2 == null)
                                        {
                                            node1.Nodes.Add(key2, content.Name, "1119", "1119").AddPartialNode();
                                            continue;
                                        }
                                        node2.Text = content.Name;
                                        if (!node2.IsPartialNode())
                                        {
                                            if (node2.IsExpanded)
                                            {
                                                foreach (DataContentSet set in content.Sets)
                                                {
                                                    string key3 = KeyInfo.GetKey(KeyRefType.DataContentSet, set.Id, set.Code);
                                                    TreeNode node3 = node2.FindNode(key3);
                                                    if (node3 == null)
                                                        node2.Nodes.Add(key3, set.Name, "1120", "1120");
                                                    else
                                                        node3.Text = set.Name;
                                                }
                                                // Sets are not filtered, so equal counts after the
                                                // additions mean there are no stale set nodes. For
                                                // example, 3 sets and 4 nodes removes the node whose
                                                // Id is not among Sets, then stops at 3.
                                                if (node2.Nodes.Count != content.Sets.Count)
                                                {
                                                    foreach (TreeNode treeNode in node2.FindNodes(KeyRefType.DataContentSet).Where(tn => !content.Sets.Contains(KeyInfo.GetId(tn.Name))))
                                                    {
                                                        treeNode.Remove();
                                                        if (node2.Nodes.Count == content.Sets.Count)
                                                            break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                node2.Nodes.Clear();
                                                node2.AddPartialNode();
                                            }
                                        }
                                    }
                                    // Removes content nodes whose content is gone or no longer has
                                    // sets. The count compared is the unfiltered Contents count.
                                    // For example, with 3 contents of which 2 have sets, the node
                                    // holds 2 children; the prune loop still runs, removes nothing
                                    // and ends after the last node.
                                    if (node1.Nodes.Count != supplier.Contents.Count)
                                    {
                                        foreach (TreeNode treeNode in node1.FindNodes(KeyRefType.DataContent))
                                        {
                                            DataContent dc = supplier.Contents.Find(KeyInfo.GetId(treeNode.Name));
                                            if (dc == null || !dc.HasSets)
                                            {
                                                treeNode.Remove();
                                                if (node1.Nodes.Count == supplier.Contents.Count)
                                                    break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    node1.Nodes.Clear();
                                    node1.AddPartialNode();
                                }
                            }
                        }
                        // The early return compares against the total supplier count, including
                        // suppliers without sets. Otherwise, suppliers that are missing or have
                        // lost their sets are removed one by one.
                        if (lvlNode.Nodes.Count == types.Count)
                            return;
                        foreach (TreeNode treeNode in lvlNode.FindNodes(KeyRefType.DataSupplier))
                        {
                            DataSupplier supplier = types.Find(KeyInfo.GetId(treeNode.Name));
                            if (supplier == null || !supplier.HasSets())
                            {
                                treeNode.Remove();
                                if (lvlNode.Nodes.Count == types.Count)
                                    break;
                            }
                        }
                    }
                    else
                    {
                        lvlNode.Nodes.Clear();
                        lvlNode.AddPartialNode();
                    }
                }
            }
        }

        /// <summary>
        /// Applies one supplier change to the direct children of the DataSuppliers group. It is
        /// also called by the content and set handlers to cascade a creation or deletion up to
        /// supplier level.
        /// </summary>
        private void Folders_OnDataSupplier(object sender, ExecutionEventArgs e)
        {
            TreeNode lvlNode = Folders.AutoNode.FindNode(KeyInfo.GetKey(KeyRefType.DataSuppliers), true);
            if (lvlNode == null || lvlNode.IsPartialNode())
                return;
            var supplier = e.Item as DataSupplier;
            switch (e.Method)
            {
                case ExecutionMethod.Deleted:
                    if (supplier == null)
                        break;
                    // Deleted searches the whole group for the supplier key; removing the supplier
                    // node also takes its content and set nodes with it.
                    TreeNode node1 = lvlNode.FindNode(KeyInfo.GetKey(KeyRefType.DataSupplier, supplier.Id, supplier.Code), true);
                    if (node1 == null)
                        break;
                    node1.Remove();
                    if (Folders.SelNodeRefType != KeyRefType.DataSuppliers)
                        break;
                    Folders.RaiseOnAfterSelect();
                    break;
                case ExecutionMethod.Execute:
                    if (!_RefreshByF5)
                        RefreshSuppliers(false);
                    break;
                case ExecutionMethod.Created:
                    // Created uses the same filter as RefreshSuppliers: a supplier without sets
                    // gets no node. A new node gets a placeholder, so its contents are not added
                    // here.
                    if (supplier == null || !supplier.HasSets())
                        break;
                    lvlNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.DataSupplier, supplier.Id, supplier.Code), supplier.Name, "1146", "1146").AddPartialNode();
                    if (Folders.SelNodeRefType != KeyRefType.DataSuppliers)
                        break;
                    Folders.RaiseOnAfterSelect();
                    break;
                case ExecutionMethod.Updated:
                    if (supplier == null)
                        break;
                    // Updated searches only the group's direct children, where supplier nodes
                    // live.
                    TreeNode node2 = lvlNode.FindNode(KeyInfo.GetKey(KeyRefType.DataSupplier, supplier.Id, supplier.Code));
                    if (node2 == null)
                        break;
                    node2.Text = supplier.Name;
                    if (Folders.SelNodeRefType != KeyRefType.DataSuppliers)
                        break;
                    Folders.RaiseOnAfterSelect();
                    break;
            }
        }

        /// <summary>
        /// Applies one content change under its supplier node. Creation and deletion can pass up to
        /// the supplier handler, so that no supplier node is left without content nodes.
        /// </summary>
        private void Folders_OnDataContent(object sender, ExecutionEventArgs e)
        {
            TreeNode lvlNode = Folders.AutoNode.FindNode(KeyInfo.GetKey(KeyRefType.DataSuppliers), true);
            var content = e.Item as DataContent;
            if (lvlNode == null || lvlNode.IsPartialNode() || content == null)
                return;
            switch (e.Method)
            {
                case ExecutionMethod.Deleted:
                    TreeNode node = lvlNode.FindNode(KeyInfo.GetKey(KeyRefType.DataContent, content.Id, content.Code), true);
                    if (node == null)
                        break;
                    // If this is the last content node under its supplier, the whole supplier is
                    // deleted instead. This matches the refresh rule that hides suppliers without
                    // sets. For example, a supplier node with 1 content is removed, while with 2
                    // contents only this node goes. If the supplier is not found in Types, nothing
                    // is removed.
                    if (node.Parent.Nodes.Count == 1)
                    {
                        DataSupplier supplier = Types.DataSuppliers.Find(content.SupplierId);
                        if (supplier == null)
                            break;
                        Folders_OnDataSupplier(sender, new ExecutionEventArgs(supplier, ExecutionMethod.Deleted));
                        break;
                    }
                    node.Remove();
                    break;
                case ExecutionMethod.Created:
                    // A content without sets is not shown, in line with RefreshSuppliers.
                    if (!content.HasSets)
                        break;
                    DataSupplier supplier1 = Types.DataSuppliers.Find(content.SupplierId);
                    if (supplier1 == null)
                        break;
                    var nodeByContentSupplier = lvlNode.FindNode(KeyInfo.GetKey(KeyRefType.DataSupplier, supplier1.Id, supplier1.Code));
                    // If the supplier has no node yet, the supplier Created handler adds it with a
                    // placeholder, and this content is not added directly.
                    if (nodeByContentSupplier != null)
                        nodeByContentSupplier.Nodes.Add(KeyInfo.GetKey(KeyRefType.DataContent, content.Id, content.Code), content.Name, "1119", "1119").AddPartialNode();
                    else
                        Folders_OnDataSupplier(sender, new ExecutionEventArgs(supplier1, ExecutionMethod.Created));
                    break;
                case ExecutionMethod.Updated:
                    TreeNode node2 = lvlNode.FindNode(KeyInfo.GetKey(KeyRefType.DataContent, content.Id, content.Code), true);
                    if (node2 == null)
                        break;
                    node2.Text = content.Name;
                    break;
            }
        }

        /// <summary>
        /// Applies one set change. Deletion can cascade up to the content and supplier handlers,
        /// and creation can cascade down through them when the parent nodes are missing.
        /// </summary>
        private void Folders_OnDataContentSet(object sender, ExecutionEventArgs e)
        {
            TreeNode lvlNode = Folders.AutoNode.FindNode(KeyInfo.GetKey(KeyRefType.DataSuppliers), true);
            var set = e.Item as DataContentSet;
            if (lvlNode == null || lvlNode.IsPartialNode() || set == null)
                return;
            switch (e.Method)
            {
                case ExecutionMethod.Deleted:
                    TreeNode node1 = lvlNode.FindNode(KeyInfo.GetKey(KeyRefType.DataContentSet, set.Id, set.Code), true);
                    if (node1 == null)
                        break;
                    // Deleting the last set escalates to a content deletion, which can escalate
                    // again to a supplier deletion. For example, a supplier with one content
                    // holding one set loses its whole node.
                    if (node1.Parent.Nodes.Count == 1)
                    {
                        DataContent content = Types.DataSuppliers.FindContent(set.ContentId);
                        if (content == null)
                            break;
                        Folders_OnDataContent(sender, new ExecutionEventArgs(content, ExecutionMethod.Deleted));
                        break;
                    }
                    node1.Remove();
                    break;
                case ExecutionMethod.Created:
                    DataContent content1 = Types.DataSuppliers.FindContent(set.ContentId);
                    // Both the content and its supplier must resolve from Types; otherwise the
                    // event is ignored.
                    DataSupplier supplier = content1 == null ? null : Types.DataSuppliers.Find(content1.SupplierId);
                    if (content1 == null || supplier == null)
                        break;
                    // There are three cases. If the supplier and content nodes both exist, the set
                    // node is added. If only the supplier node exists, the content handler creates
                    // the content node with a placeholder. If the supplier node is missing, the
                    // supplier handler creates it. In the last two cases the set itself is not
                    // added here.
                    if (lvlNode.FindNode(KeyInfo.GetKey(KeyRefType.DataSupplier, supplier.Id, supplier.Code), true) != null)
                    {
                        TreeNode node2 = lvlNode.FindNode(KeyInfo.GetKey(KeyRefType.DataContent, content1.Id, content1.Code), true);
                        if (node2 != null)
                            node2.Nodes.Add(KeyInfo.GetKey(KeyRefType.DataContentSet, set.Id, set.Code), set.Name, "1120", "1120");
                        else
                            Folders_OnDataContent(sender, new ExecutionEventArgs(content1, ExecutionMethod.Created));
                        break;
                    }
                    Folders_OnDataSupplier(sender, new ExecutionEventArgs(supplier, ExecutionMethod.Created));
                    break;
                case ExecutionMethod.Updated:
                    TreeNode node3 = lvlNode.FindNode(KeyInfo.GetKey(KeyRefType.DataContentSet, set.Id, set.Code), true);
                    if (node3 == null)
                        break;
                    node3.Text = set.Name;
                    break;
            }
        }

        /// <summary>
        /// Reconciles three levels of packages, built from Types.DataPackages via ToCommodities as
        /// NodeItems: top-level items with children, their child items, and those items' inputs.
        /// Keys use Id and Name, node text uses Value, and the placeholder rules of
        /// RefreshCategories apply at each level.
        /// </summary>
        private void RefreshPackages(bool reset)
        {
            TreeNode lvlNode = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.DataPackages)];
            if (lvlNode == null)
                return;
            // With reset, Data.ResetTypes runs for DataPackages before Types.DataPackages is read
            // below.
            if (reset)
                Data.ResetTypes(MetaType.DataPackages);
            if (!((IdeAppOption)MyApp.IdeApp.Options).HasFlag(IdeAppOption.LoadAll) && !lvlNode.IsExpanded)
            {
                lvlNode.Nodes.Clear();
                lvlNode.AddPartialNode();
                return;
            }
            NodeItems collection = Types.DataPackages.ToCommodities();
            if (collection.Count <= 0)
            {
                lvlNode.Nodes.Clear();
                return;
            }
            if (lvlNode.IsPartialNode())
                return;
            if (lvlNode.IsExpanded)
            {
                // Only top-level items with children get nodes, and a new one starts with a
                // placeholder child.
                foreach (NodeItem nodeItem1 in collection.Where(p => p.HasChildren))
                {
                    string key1 = KeyInfo.GetKey(KeyRefType.DataPackage, nodeItem1.Id, nodeItem1.Name);
                    TreeNode node = lvlNode.FindNode(key1);
                    if (node == null)
                    {
                        lvlNode.Nodes.Add(key1, nodeItem1.Value, "1149", "1149").AddPartialNode();
                        continue;
                    }
                    node.Text = nodeItem1.Value;
                    if (!node.IsPartialNode())
                    {
                        if (node.IsExpanded)
                        {
                            foreach (NodeItem nodeItem2 in nodeItem1.ChildItems)
                            {
                                string key2 = KeyInfo.GetKey(KeyRefType.DataDataPackage, nodeItem2.Id, nodeItem2.Name);
                                TreeNode treeNode1 = node.FindNode(key2);
                                if (treeNode1 == null)
                                {
                                    node.Nodes.Add(key2, nodeItem2.Value, "920", "920").AddPartialNode();
                                    continue;
                                }
                                treeNode1.Text = nodeItem2.Value;
                                if (!treeNode1.IsPartialNode())
                                {
                                    if (treeNode1.IsExpanded)
                                    {
                                        foreach (NodeItem nodeItem3 in nodeItem2.ChildItems)
                                        {
                                            string key3 = KeyInfo.GetKey(KeyRefType.DataDataPackageInput, nodeItem3.Id, nodeItem3.Name);
                                            TreeNode node3 = treeNode1.FindNode(key3);
                                            if (node3 == null)
                                                treeNode1.Nodes.Add(KeyInfo.GetKey(KeyRefType.DataDataPackageInput, nodeItem3.Id, nodeItem3.Name), nodeItem3.Value, "1120", "1120");
                                            else
                                                node3.Text = nodeItem3.Value;
                                        }
                                        // Removes input nodes whose Id is not found among the
                                        // second-level item's ChildItems, and stops as soon as the
                                        // counts match.
                                        if (treeNode1.Nodes.Count != nodeItem2.ChildItems.Count)
                                        {
                                            foreach (TreeNode treeNode2 in treeNode1.FindNodes(KeyRefType.DataDataPackageInput))
                                            {
                                                if (nodeItem2.ChildItems.Find(KeyInfo.GetId(treeNode2.Name)) == null)
                                                {
                                                    treeNode2.Remove();
                                                    if (treeNode1.Nodes.Count == nodeItem2.ChildItems.Count)
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        treeNode1.Nodes.Clear();
                                        treeNode1.AddPartialNode();
                                    }
                                }
                            }
                            // Second-level nodes are pruned the same way against the top-level
                            // item's ChildItems.
                            if (node.Nodes.Count != nodeItem1.ChildItems.Count)
                            {
                                foreach (TreeNode treeNode in node.FindNodes(KeyRefType.DataDataPackage))
                                {
                                    if (nodeItem1.ChildItems.Find(KeyInfo.GetId(treeNode.Name)) == null)
                                    {
                                        treeNode.Remove();
                                        if (node.Nodes.Count == nodeItem1.ChildItems.Count)
                                            break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            node.Nodes.Clear();
                            node.AddPartialNode();
                        }
                    }
                }
                // The early return compares against the whole collection, including items without
                // children. Otherwise, nodes whose Id is not found in the collection are removed.
                if (lvlNode.Nodes.Count == collection.Count)
                    return;
                foreach (TreeNode treeNode in lvlNode.FindNodes(KeyRefType.DataPackage))
                {
                    if (collection.Find(KeyInfo.GetId(treeNode.Name)) == null)
                    {
                        treeNode.Remove();
                        if (lvlNode.Nodes.Count == collection.Count)
                            break;
                    }
                }
            }
            else
            {
                lvlNode.Nodes.Clear();
                lvlNode.AddPartialNode();
            }
        }

        /// <summary>
        /// Any package event other than Reset rebuilds the whole packages group through
        /// RefreshPackages rather than editing single nodes. The rebuild is skipped when the group
        /// is absent, still partial, or _RefreshByF5 is set.
        /// </summary>
        private void Folders_OnDataPackage(object sender, ExecutionEventArgs e)
        {
            if (e.Method == ExecutionMethod.Reset)
                return;
            TreeNode node = Folders.AutoNode.FindNode(KeyInfo.GetKey(KeyRefType.DataPackages), true);
            if (node == null || node.IsPartialNode() || _RefreshByF5)
                return;
            RefreshPackages(false);
        }

        /// <summary>
        /// Dataset-package events use the same gating as package events and run the same full
        /// reconcile of the packages group.
        /// </summary>
        private void Folders_OnDatasetPackage(object sender, ExecutionEventArgs e)
        {
            if (e.Method == ExecutionMethod.Reset)
                return;
            TreeNode node = Folders.AutoNode.FindNode(KeyInfo.GetKey(KeyRefType.DataPackages), true);
            if (node == null || node.IsPartialNode() || _RefreshByF5)
                return;
            RefreshPackages(false);
        }
    }
}
