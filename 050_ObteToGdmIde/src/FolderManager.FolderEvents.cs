/*
 * Builds the children of a folder-tree node when it is expanded, and refreshes task commands when
 * the selection or focus changes. The before-expand handler acts only on nodes that
 * GdmExtensions.IsPartialNode accepts. It switches on the node's key reference type to pick a data
 * source: local, shared or global groups, data suppliers and their contents, commodities,
 * templates, template views or formulas. It collects new nodes in a list and then replaces the
 * node's children with them. Selection and focus events both end in ShowTaskCmds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Types;

namespace ObteTo.Gdm.Ide
{
    #region FolderManager class

    partial class FolderManager : IdeHandlerExt
    {
        #region Event handlers

        /// <summary>
        /// Each case reads from Data or Types, creates nodes through Folders.CreateNode with keys
        /// from KeyInfo.GetKey, clears the expanded node's children and adds the new ones, then
        /// sets e.Handled. Child nodes that have children of their own get AddPartialNode(false),
        /// which makes them expandable in turn. Expanding one of them calls this method again under
        /// that child's own ref type.
        /// </summary>
        private void FoldersHandler_IdeFolderBeforeExpand(object sender, IdeFolderNodeEventArgs e)
        {
            // Returning here skips BeginUpdate, so BeginUpdate and EndUpdate stay balanced on this
            // path.
            if (!GdmExtensions.IsPartialNode(e.Node)) { return; }

            // The 100 is only the starting capacity; the list grows past it if a source has more
            // items.
            List<TreeNode> nodes = new List<TreeNode>(100);
            // All tree changes below happen between this call and the EndUpdate after the switch;
            // every case breaks out to that EndUpdate.
            Folders.BeginUpdate();

            TreeNode childnode;
            // A ref type with no case here leaves the node's children and e.Handled unchanged.
            switch (e.NodeInfo.RefType)
            {
                case KeyRefType.LocalGroupFolder:
                    foreach (var group in Data.LocalGroups)
                    {
                        // IsDynamic chooses between the "714" and "702" argument pairs. The key
                        // uses LocalGroupChild, so expanding this node later runs the next case
                        // with this group's Id.
                        childnode = group.IsDynamic ? Folders.CreateNode(KeyInfo.GetKey(KeyRefType.LocalGroupChild, group.Id, group.Code), group.Name, "714", "714") : Folders.CreateNode(KeyInfo.GetKey(KeyRefType.LocalGroupChild, group.Id, group.Code), group.Name, "702", "702");
                        if (group.ChildGroups.Count > 0)
                        {
                            // Only groups that have child groups are made expandable, so an empty
                            // group shows no expand marker.
                            childnode.AddPartialNode(false);
                        }
                        nodes.Add(childnode);
                    }
                    // Clear runs before AddRange, so whatever children the node held before,
                    // including the ones added through AddPartialNode, are replaced.
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.LocalGroupChild:
                    // The parent group is found by the Id stored in the expanded node's key, and
                    // only its direct ChildGroups are listed. Deeper levels are built when those
                    // children are expanded.
                    foreach (var group in Data.LocalGroups.FindChild(e.NodeInfo.Id).ChildGroups)
                    {
                        childnode = group.IsDynamic ? Folders.CreateNode(KeyInfo.GetKey(KeyRefType.LocalGroupChild, group.Id, group.Code), group.Name, "714", "714") : Folders.CreateNode(KeyInfo.GetKey(KeyRefType.LocalGroupChild, group.Id, group.Code), group.Name, "702", "702");
                        if (group.ChildGroups.Count > 0)
                        {
                            childnode.AddPartialNode(false);
                        }
                        nodes.Add(childnode);
                    }
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.SharedGroupFolder:
                    foreach (var group in Data.SharedGroups)
                    {
                        // Top-level shared groups always get "710" whatever their IsDynamic value,
                        // while nested shared groups at the next case choose by IsDynamic.
                        childnode = Folders.CreateNode(KeyInfo.GetKey(KeyRefType.SharedGroupChild, group.Id, group.Code), group.Name, "710", "710");
                        if (group.ChildGroups.Count > 0)
                        {
                            childnode.AddPartialNode(false);
                        }
                        nodes.Add(childnode);
                    }
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.SharedGroupChild:
                    foreach (var group in Data.SharedGroups.FindChild(e.NodeInfo.Id).ChildGroups)
                    {
                        childnode = group.IsDynamic ? Folders.CreateNode(KeyInfo.GetKey(KeyRefType.SharedGroupChild, group.Id, group.Code), group.Name, "714", "714") : Folders.CreateNode(KeyInfo.GetKey(KeyRefType.SharedGroupChild, group.Id, group.Code), group.Name, "702", "702");
                        if (group.ChildGroups.Count > 0)
                        {
                            childnode.AddPartialNode(false);
                        }
                        nodes.Add(childnode);
                    }
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.GlobalGroupFolder:
                    foreach (var group in Data.GlobalGroups)
                    {
                        childnode = group.IsDynamic ? Folders.CreateNode(KeyInfo.GetKey(KeyRefType.GlobalGroupChild, group.Id, group.Code), group.Name, "714", "714") : Folders.CreateNode(KeyInfo.GetKey(KeyRefType.GlobalGroupChild, group.Id, group.Code), group.Name, "702", "702");
                        if (group.ChildGroups.Count > 0)
                        {
                            childnode.AddPartialNode(false);
                        }
                        nodes.Add(childnode);
                    }
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.GlobalGroupChild:
                    foreach (var group in Data.GlobalGroups.FindChild(e.NodeInfo.Id).ChildGroups)
                    {
                        childnode = group.IsDynamic ? Folders.CreateNode(KeyInfo.GetKey(KeyRefType.GlobalGroupChild, group.Id, group.Code), group.Name, "714", "714") : Folders.CreateNode(KeyInfo.GetKey(KeyRefType.GlobalGroupChild, group.Id, group.Code), group.Name, "702", "702");
                        if (group.ChildGroups.Count > 0)
                        {
                            childnode.AddPartialNode(false);
                        }
                        nodes.Add(childnode);
                    }
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.DataType:
                    // With a positive Id, the node lists the sets of one supplier content. With an
                    // Id of 0 or less, it lists Data.Categories instead, and those keys are built
                    // from the Code alone.
                    if (e.NodeInfo.Id > 0)
                    {
                        // Set nodes get no AddPartialNode, so they are leaves of the tree.
                        nodes.AddRange(Types.DataSuppliers.FindContent(e.NodeInfo.Id).Sets.Select(cs => Folders.CreateNode(KeyInfo.GetKey(KeyRefType.DataSet, cs.Id, cs.Code), cs.Name, "1120")));
                    }
                    else
                    {
                        nodes.AddRange(Data.Categories.Select(info => Folders.CreateNode(KeyInfo.GetKey(KeyRefType.DataSet, info.Code), info.DisplayName, "1120")));
                    };
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.Source:
                    // Only suppliers whose HasSets() returns true are listed, and each one gets
                    // AddPartialNode without a further check.
                    foreach (var supplier in Types.DataSuppliers.Where(p => p.HasSets()))
                    {
                        childnode = Folders.CreateNode(KeyInfo.GetKey(KeyRefType.SourceContent, supplier.Id, supplier.Code), supplier.Name, "1146");
                        childnode.AddPartialNode(false);
                        nodes.Add(childnode);
                    }
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.SourceContent:
                    // The supplier is looked up by the expanded node's Id, and only its contents
                    // with HasSets are listed. Each becomes a DataType node, so expanding it
                    // reaches the DataType case with that content's Id.
                    foreach (var content in Types.DataSuppliers.Find(e.NodeInfo.Id).Contents.Where(p => p.HasSets))
                    {
                        childnode = Folders.CreateNode(KeyInfo.GetKey(KeyRefType.DataType, content.Id, content.Code), content.Name, "1119");
                        childnode.AddPartialNode(false);
                        nodes.Add(childnode);
                    }
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.Commodity:
                    foreach (var item in Types.DataPackages.ToCommodities().Where(p => p.HasChildren))
                    {
                        // The key is built from item.Id and item.Name, while the shown text is
                        // item.Value.
                        childnode = Folders.CreateNode(KeyInfo.GetKey(KeyRefType.CommodityList, item.Id, item.Name), item.Value, "1149");
                        childnode.AddPartialNode(false);
                        nodes.Add(childnode);
                    }
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.CommodityList:
                    // The list variable declared here is reused in the CommodityChild case, since
                    // both cases share the switch's scope. If the Id matches nothing, the node's
                    // children are still cleared and left empty.
                    var list = Types.DataPackages.ToCommodities().Find<NodeItem>(e.NodeInfo.Id);
                    if (list != null && list.HasChildren)
                    {
                        foreach (var listchild in list.ChildItems.Where(p => p.HasChildren))
                        {
                            childnode = Folders.CreateNode(KeyInfo.GetKey(KeyRefType.CommodityChild, listchild.Id, listchild.Name), listchild.Value, "920");
                            childnode.AddPartialNode(false);
                            nodes.Add(childnode);
                        }
                    }
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.CommodityChild:
                    // The child's key holds only its own Id, so its list is found through the
                    // parent node's Name. This expects the parent to be the CommodityList node
                    // that created this child.
                    list = Types.DataPackages.ToCommodities().Find<NodeItem>(KeyInfo.GetId(e.Node.Parent.Name));
                    if (list != null)
                    {
                        // The Id is searched only within that list's ChildItems, so equal Ids
                        // under other lists do not match.
                        var child = list.ChildItems.Find<NodeItem>(e.NodeInfo.Id);
                        if (child != null && child.HasChildren)
                        {
                            // Product nodes get no AddPartialNode and cannot be expanded further.
                            nodes.AddRange(child.ChildItems.Select(ch => Folders.CreateNode(KeyInfo.GetKey(KeyRefType.CommodityProduct, ch.Id, ch.Name), ch.Value, "1120")));
                        }
                    }
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.TemplateFolder:
                    foreach (var template in Data.Templates)
                    {
                        // Templates follow the same pattern as groups: only templates with
                        // ChildTemplates get AddPartialNode, and all levels use the TemplateChild
                        // key type.
                        childnode = Folders.CreateNode(KeyInfo.GetKey(KeyRefType.TemplateChild, template.Id, template.Code), template.Name, "1202");
                        if (template.ChildTemplates.Count > 0)
                        {
                            childnode.AddPartialNode(false);
                        }
                        nodes.Add(childnode);
                    }
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.TemplateChild:
                    // The parent template is looked up by Id, and its direct ChildTemplates become
                    // the new children.
                    foreach (var template in Data.Templates.FindChild(e.NodeInfo.Id).ChildTemplates)
                    {
                        childnode = Folders.CreateNode(KeyInfo.GetKey(KeyRefType.TemplateChild, template.Id, template.Code), template.Name, "1202");
                        if (template.ChildTemplates.Count > 0)
                        {
                            childnode.AddPartialNode(false);
                        }
                        nodes.Add(childnode);
                    }
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.TemplateViewType:
                    // Template views form one flat level of leaf nodes keyed by TemplateView.
                    nodes.AddRange(Data.TemplateViews.Select(view => Folders.CreateNode(KeyInfo.GetKey(KeyRefType.TemplateView, view.Id, view.Code), view.Name, "1228")));
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
                case KeyRefType.FormulaType:
                    // Formula keys use info.Name where other cases use a Code value.
                    nodes.AddRange(Data.Formulas.Select(info => Folders.CreateNode(KeyInfo.GetKey(KeyRefType.Formula, info.Id, info.Name), info.Name, "1511")));
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(nodes.ToArray());
                    e.Handled = true;
                    break;
            }
            // Runs after every case, including a ref type that matched no case.
            Folders.EndUpdate();
        }

        /// <summary>
        /// The selection event already carries the node, so its arguments go straight to
        /// ShowTaskCmds.
        /// </summary>
        private void FoldersHandler_IdeFolderAfterSelect(object sender, IdeFolderNodeEventArgs e)
        {
            ShowTaskCmds(e);
        }

        private void FoldersHandler_IdeFolderFocused(object sender, HandleableEventArgs e)
        {
            // The focus event carries no node, so the current Folders.SelNode is wrapped in new
            // IdeFolderNodeEventArgs. This lets ShowTaskCmds run the same way for both events.
            ShowTaskCmds(new IdeFolderNodeEventArgs(Folders.SelNode));
        }

        #endregion
    }

    #endregion
}
