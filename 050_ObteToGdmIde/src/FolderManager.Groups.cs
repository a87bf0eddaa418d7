/*
 * Handles the group commands of the folder tree. Most methods resolve the right-clicked node
 * (Folders.HitNode and HitNodeInfo) to a group by looking its Id up in Data.LocalGroups,
 * SharedGroups or GlobalGroups, chosen by the key's RefType. They then run a Data dialog and, for
 * non-private groups, check PolicyControl before calling ManagedAPI or API. Results come back
 * through Data.SelGroup and Data.SelGroupKind, which are read only after a dialog returns OK. The
 * tree is then patched by building a TreeNode keyed with KeyInfo.GetKey, and that node is inserted
 * only under a parent that exists and is not a partial node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Ide
{
    partial class FolderManager : IdeHandlerExt
    {
        /// <summary>
        /// Adds a curve to the model behind the hit node, but only when the key is a curve key and
        /// Workspace.Models finds a model for its Id.
        /// </summary>
        private void CreateCurve()
        {
            TreeNode node = Folders.HitNode;
            KeyInfo key = Folders.HitNodeInfo;
            Model current = Workspace.Models.Find(key.Id);

            if (key.RefType != KeyRefType.Curve || current == null) return;

            // When the hit node is also the selected node, the explorer switches to
            // InspectionLight before the dialog opens.
            if (node.Equals(Folders.SelNode)) Explorer.SetViewMode(IdeViewMode.InspectionLight);

            if (Data.ShowAddCurve(current) != DialogResult.OK) return;
			// The workspaces are synced before the selection event is raised again, so the select
			// handlers run after the sync.
			MyApp.IdeManager.SyncWorkspaces(Parent, current);
			Folders.RaiseOnAfterSelect();
        }

        /// <summary>
        /// Any RefType other than the three group kinds leaves current null, so the properties
        /// dialog is not shown.
        /// </summary>
        private void ShowGroupProperties()
        {
            KeyInfo key = Folders.HitNodeInfo;
            Group current;

            switch (key.RefType)
            {
                case KeyRefType.LocalGroup: current = Data.LocalGroups.FindChild(key.Id); break;
                case KeyRefType.SharedGroup: current = Data.SharedGroups.FindChild(key.Id); break;
                case KeyRefType.GlobalGroup: current = Data.GlobalGroups.FindChild(key.Id); break;
                default: current = null; break;
            }

            if (current != null) Data.ShowGroupProperties(current);
        }

        /// <summary>
        /// Drag-and-drop variant: the group is moved or copied under dropGroup/dropKind, and then a
        /// node for the result is inserted into the tree.
        /// </summary>
        private void CopyOrMoveGroup(bool bMove, Group dragGroup, Group dropGroup, GroupKind dropKind, TreeNode dragNode, TreeNode dropNode)
        {
            // dropGroup is not null-checked here; it goes unchanged to MoveGroup or ShowCopyGroup
            // along with dropKind.
            if (dragGroup == null || dragNode == null || dropNode == null) return;
            DialogResult result = DialogResult.None;

            if (bMove)
            {
                // Private groups are moved with no policy check; any other kind needs CanUpdate on
                // the dragged group's Uri.
                if (Data.GetGroupKind(dragGroup) == GroupKind.Private || API.PolicyControl.CanUpdate(dragGroup.Uri))
                {
                    // If MoveGroup returns false, result stays None, so the tree is left as it
                    // was.
                    if (ManagedAPI.MoveGroup(dragGroup, dropGroup, dropKind)) result = DialogResult.OK;
                }
                else ErrorDialog.Show(GenericError.UpdateDenied, dragGroup.Uri);
            }
            else
            {
                // After a copy, dragGroup is replaced by Data.SelGroup, so the node built below is
                // for the new copy and not the source.
                result = Data.ShowCopyGroup(dragGroup, dropGroup, dropKind);
                if (result == DialogResult.OK) dragGroup = Data.SelGroup;
            }

            if (result != DialogResult.OK) return;

            // The node's text, image and key come from dragGroup, and its placement from dropKind
            // and dragGroup.ParentId.
            TreeNode node = new TreeNode();
            Group newGroup;
            node.Text = dragGroup.Name;

            // Dynamic groups get image key "714" and other groups "702", for both normal and
            // selected state.
            if (dragGroup.IsDynamic)
            {
                node.ImageKey = "714";
                node.SelectedImageKey = "714";
            }
            else
            {
                node.ImageKey = "702";
                node.SelectedImageKey = "702";
            }

            // A group with child groups gets a partial marker, the same marker that stops
            // insertions under a parent elsewhere in this code.
            if (dragGroup.ChildGroups.Count > 0) node.AddPartialNode();

            // A dropKind other than Private, Shared or Global inserts nothing, but a move still
            // removes dragNode at the end.
            switch (dropKind)
            {
                case GroupKind.Private:
                    node.Name = KeyInfo.GetKey(KeyRefType.LocalGroup, dragGroup.Id, dragGroup.Code);
                    // ParentId 0 means a top-level group, which goes directly under the LocalNode
                    // root unless that root is partial.
                    if (dragGroup.ParentId == 0)
                    {
                        if (!Folders.LocalNode.IsPartialNode()) Folders.LocalNode.Nodes.Add(node);
                    }
                    else
                    {
                        newGroup = Data.LocalGroups.FindChild(dragGroup.ParentId);
                        // The parent node is searched by its rebuilt key; if it is not in the
                        // tree, or is partial, the new node is not added.
                        TreeNode parentNode = Folders.LocalNode.FindNode(KeyInfo.GetKey(KeyRefType.LocalGroup, newGroup.Id, newGroup.Code), true);
                        if (parentNode != null && !parentNode.IsPartialNode()) parentNode.Nodes.Add(node);
                    }
                    break;

                case GroupKind.Shared:
                    node.Name = KeyInfo.GetKey(KeyRefType.SharedGroup, dragGroup.Id, dragGroup.Code);
                    // A top-level shared group has no root under SharedNode; its tree parent comes
                    // from FindSharedGroupParent, and a null result means no node is added.
                    newGroup = dragGroup.ParentId == 0 ? Data.FindSharedGroupParent(dragGroup.Id) : Data.SharedGroups.FindChild(dragGroup.ParentId);
                    if (newGroup != null)
                    {
                        TreeNode parentNode = Folders.SharedNode.FindNode(KeyInfo.GetKey(KeyRefType.SharedGroup, newGroup.Id, newGroup.Code), true);
                        if (parentNode != null && !parentNode.IsPartialNode()) parentNode.Nodes.Add(node);
                    }
                    break;

                case GroupKind.Global:
                    node.Name = KeyInfo.GetKey(KeyRefType.GlobalGroup, dragGroup.Id, dragGroup.Code);
                    // The global branch mirrors the private one, using GlobalNode and
                    // Data.GlobalGroups.
                    if (dragGroup.ParentId == 0)
                    {
                        if (!Folders.GlobalNode.IsPartialNode()) Folders.GlobalNode.Nodes.Add(node);
                    }
                    else
                    {
                        newGroup = Data.GlobalGroups.FindChild(dragGroup.ParentId);
                        TreeNode parentNode = Folders.GlobalNode.FindNode(KeyInfo.GetKey(KeyRefType.GlobalGroup, newGroup.Id, newGroup.Code), true);
                        if (parentNode != null && !parentNode.IsPartialNode()) parentNode.Nodes.Add(node);
                    }
                    break;
            }

            // The dragged node is removed after a successful move even when no new node was
            // inserted, for instance because the parent was partial.
            if (bMove) dragNode.Remove();
        }

        /// <summary>
        /// Menu variant: the source comes from the hit node, and the target is picked in the move
        /// or copy dialog rather than by a drop.
        /// </summary>
        private void CopyOrMoveGroup(bool bMove)
        {
            TreeNode node = Folders.HitNode;
            KeyInfo key = Folders.HitNodeInfo;
            Group source;

            switch (key.RefType)
            {
                case KeyRefType.LocalGroup: source = Data.LocalGroups.FindChild(key.Id); break;
                case KeyRefType.SharedGroup: source = Data.SharedGroups.FindChild(key.Id); break;
                case KeyRefType.GlobalGroup: source = Data.GlobalGroups.FindChild(key.Id); break;
                default: source = null; break;
            }

            if (node == null || source == null) return;

            // Continues only when the dialog returns OK and Data.SelGroup is set; that group is
            // the one placed in the tree.
            if ((bMove ? Data.ShowMoveGroup(source) : Data.ShowCopyGroup(source)) != DialogResult.OK || Data.SelGroup == null) return;

            TreeNode newNode = new TreeNode();
            Group group = Data.SelGroup;
            newNode.Text = group.Name;

            if (group.IsDynamic)
            {
                newNode.ImageKey = "714";
                newNode.SelectedImageKey = "714";
            }
            else
            {
                newNode.ImageKey = "702";
                newNode.SelectedImageKey = "702";
            }

            if (group.ChildGroups.Count > 0) newNode.AddPartialNode();

            // Placement follows Data.SelGroupKind from the dialog, which need not match the
            // collection the source was found in.
            switch (Data.SelGroupKind)
            {
                case GroupKind.Private:
                    newNode.Name = KeyInfo.GetKey(KeyRefType.LocalGroup, group.Id, group.Code);
                    if (group.ParentId == 0)
                    {
                        if (!Folders.LocalNode.IsPartialNode()) Folders.LocalNode.Nodes.Add(newNode);
                    }
                    else
                    {
                        Group parent = Data.LocalGroups.FindChild(group.ParentId);
                        TreeNode parentNode = Folders.LocalNode.FindNode(KeyInfo.GetKey(KeyRefType.LocalGroup, parent.Id, parent.Code), true);
                        if (parentNode != null && !parentNode.IsPartialNode()) parentNode.Nodes.Add(newNode);
                    }
                    break;

                case GroupKind.Shared:
                    newNode.Name = KeyInfo.GetKey(KeyRefType.SharedGroup, group.Id, group.Code);
                    // As in the drag variant, a top-level shared group is placed under the node of
                    // FindSharedGroupParent, and is skipped if that returns null.
                    Group parentSharedGroup = group.ParentId == 0 ? Data.FindSharedGroupParent(group.Id) : Data.SharedGroups.FindChild(group.ParentId);
                    if (parentSharedGroup != null)
                    {
                        TreeNode parentNode = Folders.SharedNode.FindNode(KeyInfo.GetKey(KeyRefType.SharedGroup, parentSharedGroup.Id, parentSharedGroup.Code), true);
                        if (parentNode != null && !parentNode.IsPartialNode()) parentNode.Nodes.Add(newNode);
                    }
                    break;

                case GroupKind.Global:
                    newNode.Name = KeyInfo.GetKey(KeyRefType.GlobalGroup, group.Id, group.Code);
                    if (group.ParentId == 0)
                    {
                        if (!Folders.GlobalNode.IsPartialNode()) Folders.GlobalNode.Nodes.Add(newNode);
                    }
                    else
                    {
                        Group parent = Data.GlobalGroups.FindChild(group.ParentId);
                        TreeNode parentNode = Folders.GlobalNode.FindNode(KeyInfo.GetKey(KeyRefType.GlobalGroup, parent.Id, parent.Code), true);
                        if (parentNode != null && !parentNode.IsPartialNode()) parentNode.Nodes.Add(newNode);
                    }
                    break;
            }

            // On a move, the original hit node is removed after the new node is inserted.
            if (bMove && group != null) node.Remove();
        }

        /// <summary>
        /// Deletes the hit group after a Yes/No confirmation.
        /// </summary>
        private void DeleteGroup()
        {
            TreeNode node = Folders.HitNode;
            KeyInfo key = Folders.HitNodeInfo;
            Group group;

            switch (key.RefType)
            {
                case KeyRefType.LocalGroup: group = Data.LocalGroups.FindChild(key.Id); break;
                case KeyRefType.SharedGroup: group = Data.SharedGroups.FindChild(key.Id); break;
                case KeyRefType.GlobalGroup: group = Data.GlobalGroups.FindChild(key.Id); break;
                default: group = null; break;
            }

            if (node == null || group == null) return;

            // The prompt resource differs with whether the group has child groups (204 without,
            // 205 with); only a No answer cancels.
            if (group.ChildGroups.Count == 0)
            {
                if (TaskDialog.Show(ResModule.LoadResString(204, group.Name), icon: TaskDialogIcon.Question, buttons: TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) return;
            }
            else if (TaskDialog.Show(ResModule.LoadResString(205, group.Name), icon: TaskDialogIcon.Question, buttons: TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No) return;

            // Private groups skip the policy check; other kinds need CanDelete on the group's Uri,
            // or else an error dialog is shown.
            if (Data.GetGroupKind(group) == GroupKind.Private || API.PolicyControl.CanDelete(group.Uri))
            {
                // The node is removed only when DeleteGroup returns true, using a key rebuilt from
                // the hit key's RefType and the group's Id and Code.
                if (ManagedAPI.DeleteGroup(group))
                    Folders.RemoveNode(KeyInfo.GetKey(key.RefType, group.Id, group.Code), true);
            }
            else ErrorDialog.Show(GenericError.DeleteDenied, group.Uri);
        }

        /// <summary>
        /// Edits the hit group and then updates its node and, in some cases, the views that depend
        /// on the selection.
        /// </summary>
        private void EditGroup()
        {
            TreeNode node = Folders.HitNode;
            KeyInfo key = Folders.HitNodeInfo;
            Group group;

            switch (key.RefType)
            {
                case KeyRefType.LocalGroup: group = Data.LocalGroups.FindChild(key.Id); break;
                case KeyRefType.SharedGroup: group = Data.SharedGroups.FindChild(key.Id); break;
                case KeyRefType.GlobalGroup: group = Data.GlobalGroups.FindChild(key.Id); break;
                default: group = null; break;
            }

            if (node == null || group == null) return;

            // The dynamic flag is captured before the dialog so the value after editing can be
            // compared with it.
            bool isDynamic = group.IsDynamic;

            if (Data.ShowEditGroup(group) != DialogResult.OK) return;

            // Text and image are refreshed from the edited group, because the dialog may change
            // its name and dynamic flag.
            node.Text = group.Name;

            if (group.IsDynamic)
            {
                node.ImageKey = "714";
                node.SelectedImageKey = "714";
            }
            else
            {
                node.ImageKey = "702";
                node.SelectedImageKey = "702";
            }

            // If the group is dynamic now, or its flag changed, the selection is re-raised only
            // when the selected node is this same group.
            if (group.IsDynamic || group.IsDynamic != isDynamic)
            {
                key = Folders.SelNodeInfo;

                if (key.IsGroup() && key.Id == group.Id)
                {
                    Folders.RaiseOnAfterSelect();
                }
            }
            else
            {
                // If the group is static and stayed static, the selection is re-raised for Curves
                // or Grains selections. For example, renaming while Curves is selected re-raises
                // it, but with another local group selected nothing happens.
                key = Folders.SelNodeInfo;

                switch (key.RefType)
                {
                    case KeyRefType.Curves:
                    case KeyRefType.Grains:
                        Folders.RaiseOnAfterSelect();
                        break;
                    case KeyRefType.SharedGroup:
                        // Only shared-group selections with a negative Id trigger a refresh here.
                        if (key.Id < 0) Folders.RaiseOnAfterSelect();
                        break;
                }
            }
        }

        #region Interface

        /// <summary>
        /// Add selected models to a selected group
        /// </summary>
        public void AddToGroup(IEnumerable<int> ids)
        {
            // AsArray materializes the ids once; an empty input returns before any dialog is
            // shown.
            var current = ids.AsArray();
            if (current.Length == 0) return;

            // Title and Description are set on Data before ShowSelectGroup, which offers all group
            // kinds and allows adding a new group.
            Data.Title = "Add to Group";
            Data.Description = ResModule.LoadResString(221);
            if (Data.ShowSelectGroup(GroupKind.All, SelectOption.AllowAdd) != DialogResult.OK) return;

            Group group = Data.SelGroup;
            GroupModelKind kind = Data.SelGroupModelKind;

            // Non-private target groups need CanUpdate on their Uri; otherwise an error is shown
            // and no models are added.
            if (Data.GetGroupKind(group) != GroupKind.Private && API.PolicyControl.CanUpdate(group.Uri) == false)
            {
                ErrorDialog.Show(GenericError.UpdateDenied, group.Uri);
                return;
            }

            // This overload adds by group Id, with the model kind chosen in the dialog.
            API.AddModelsToGroup(current, group.Id, kind);
        }

        /// <summary>
        /// Add the given models to the given group
        /// </summary>
        public void AddToGroup(IEnumerable<string> uris, int groupId, GroupModelKind kind)
        {
            // WaitCursor is disposed at the end of the using block, so the cursor is restored on
            // every early return as well.
            using (new WaitCursor())
            {
                var current = uris.AsArray();
                // listKind is Constituents in Grains view and GroupModels otherwise. Because &&
                // binds tighter than ||, the call returns when uris is empty, groupId < 1, or the
                // target is the selected group with kind equal to listKind. For example, in Grains
                // view with node 7 selected, adding to group 7 as Constituents returns, while
                // GroupModels proceeds.
                GroupModelKind listKind = ViewMode == IdeViewMode.Grains ? GroupModelKind.Constituents : GroupModelKind.GroupModels;
                if (current.Length < 1 || groupId < 1 || Folders.SelNodeInfo.Id == groupId && listKind == kind) return;

                Group group = Data.GetGroup(groupId);
                // Data.GetGroup returning null for an unknown Id ends the call silently.
                if (group == null) return;

                if (Data.GetGroupKind(group) != GroupKind.Private && API.PolicyControl.CanUpdate(group.Uri) == false)
                {
                    ErrorDialog.Show(GenericError.UpdateDenied, group.Uri);
                    return;
                }

                // Unlike the id-based overload, this one passes the group's Uri to
                // AddModelsToGroup.
                API.AddModelsToGroup(current, group.Uri, kind);
            }
        }

        /// <summary>
        /// Method to create a new group based on template
        /// </summary>
        /// <param name="template">The template from which the group will be created, cannot be null.</param>
        /// <param name="parent">The parent group under which the group will be created, can be null.</param>
        /// <param name="kind">The group kind, needed if parent is null.</param>
        private void CreateGroup(ObteTo.Gdm.API.Template template, ObteTo.Gdm.API.Group parent, ObteTo.Gdm.API.GroupKind kind)
        {
            // kind must be positive even when parent is given, otherwise nothing happens.
            if (template == null || kind <= 0) return;

            if (parent != null)
            {
                // The criteria are built from the template Code with flags (true, false); the view
                // overload below passes (true, true).
                CreateGroup(parent, new SearchCriteria(new PropertySearchCriteria(template.Code, true, false)));
            }
            else
            {
                CreateGroup(kind, new SearchCriteria(new PropertySearchCriteria(template.Code, true, false)));
            }
        }

        /// <summary>
        /// Method to create a new group based on view
        /// </summary>
        /// <param name="view">The view from which the group will be created, cannot be null.</param>
        /// <param name="parent">The parent group under which the group will be created, can be null.</param>
        /// <param name="kind">The group kind, needed if parent is null.</param>
        private void CreateGroup(ObteTo.Gdm.API.TemplateView view, ObteTo.Gdm.API.Group parent, ObteTo.Gdm.API.GroupKind kind)
        {
            if (view == null || kind <= 0) return;

            if (parent != null)
            {
                // With a parent the new group goes under it; without one, kind decides where the
                // group is created.
                CreateGroup(parent, new SearchCriteria(new PropertySearchCriteria(view.Code, true, true)));
            }
            else
            {
                CreateGroup(kind, new SearchCriteria(new PropertySearchCriteria(view.Code, true, true)));
            }
        }
		
        /// <summary>
        /// Method to create a new group based on a list of models
        /// </summary>
        /// <param name="modelIds">The model ids from which the group will be created, cannot be null.</param>
        public void CreateGroup(IEnumerable<int> modelIds)
        {
            // Each public CreateGroup overload follows the same pattern: on OK, AddGroupNode
            // places Data.SelGroup by Data.SelGroupKind, with no explicit parent and not selected.
            if (Data.ShowAddGroup(modelIds) == DialogResult.OK) AddGroupNode(Data.SelGroupKind, Data.SelGroup, null, false);
        }

        /// <summary>
        /// Method to create a new group based on a search criteria
        /// </summary>
        /// <param name="criteria">The search criteria from which the group will be created, cannot be null.</param>
        public void CreateGroup(SearchCriteria criteria)
        {
            if (Data.ShowAddGroup(criteria) == DialogResult.OK) AddGroupNode(Data.SelGroupKind, Data.SelGroup, null, false);
        }

        /// <summary>
        /// Method to create a new group based based on a search criteria, under the selected parent or kind
        /// </summary>
        /// <param name="criteria">Search criteria, cannot be null.</param>
        /// <param name="parent">The parent group under which the group will be created, can be null.</param>
        /// <param name="kind">The group kind, needed if parent is null.</param>
        private void CreateGroup(ObteTo.Gdm.API.SearchCriteria criteria, ObteTo.Gdm.API.Group parent, ObteTo.Gdm.API.GroupKind kind)
        {
            // Unlike the template and view variants, this one has no null or kind guard and passes
            // the criteria on as given.
            if (parent != null)
            {
                CreateGroup(parent, criteria);
            }
            else
            {
                CreateGroup(kind, criteria);
            }
        }

        /// <summary>
        /// Method to create a new group under the selected kind
        /// </summary>
        /// <param name="kind">Group kind, if parent is null, needed.</param>
        /// <param name="criteria">Search criteria, the group will be created based on a search criteria, can be null.</param>
        public void CreateGroup(ObteTo.Gdm.API.GroupKind kind, ObteTo.Gdm.API.SearchCriteria criteria)
        {
            if (Data.ShowAddGroup(kind, criteria) == DialogResult.OK) AddGroupNode(Data.SelGroupKind, Data.SelGroup, null, false);
        }

        /// <summary>
        /// Method to create a new group under the selected parent
        /// </summary>
        /// <param name="parent">The parent group under which the group will be created, can be null, if kind is not empty.</param>
        /// <param name="criteria">Search criteria, the group will be created based on a search criteria, can be null.</param>
        public void CreateGroup(ObteTo.Gdm.API.Group parent, ObteTo.Gdm.API.SearchCriteria criteria)
        {
            if (Data.ShowAddGroup(parent, criteria) == DialogResult.OK) AddGroupNode(Data.SelGroupKind, Data.SelGroup, null, false);
        }

        /// <summary>
        /// Manually create a new group based on selected group
        /// </summary>
        public void CreateGroup()
        {
            // The hit node decides the new group's kind: Grains gives a private group, Curves a
            // global one, and a group node a child of that group. Any other RefType leaves group
            // null and returns.
            TreeNode node = Folders.HitNode;
            KeyInfo key = Folders.HitNodeInfo;
            KeyRefType refType = 0;
            ObteTo.Gdm.API.Group group = null;

            switch (key.RefType)
            {
                case KeyRefType.Grains:
                    refType = KeyRefType.LocalGroup;
                    // refType is set in each case to match the collection the new group belongs
                    // to, so the new node's key uses the same prefix as its siblings.
                    if (Data.ShowAddGroup(ObteTo.Gdm.API.GroupKind.Private) == DialogResult.OK) group = Data.SelGroup;
                    break;
                case KeyRefType.LocalGroup:
                    refType = KeyRefType.LocalGroup;
                    if (Data.ShowAddGroup(Data.LocalGroups.FindChild(key.Id)) == DialogResult.OK) group = Data.SelGroup;
                    break;
                case KeyRefType.SharedGroup:
                    refType = KeyRefType.SharedGroup;
                    if (Data.ShowAddGroup(Data.SharedGroups.FindChild(key.Id)) == DialogResult.OK) group = Data.SelGroup;
                    break;
                case KeyRefType.GlobalGroup:
                    refType = KeyRefType.GlobalGroup;
                    if (Data.ShowAddGroup(Data.GlobalGroups.FindChild(key.Id)) == DialogResult.OK) group = Data.SelGroup;
                    break;
                case KeyRefType.Curves:
                    refType = KeyRefType.GlobalGroup;
                    if (Data.ShowAddGroup(ObteTo.Gdm.API.GroupKind.Global) == DialogResult.OK) group = Data.SelGroup;
                    break;
            }

            if (group == null) return;

            TreeNode retNode = new TreeNode();
            retNode.Name = KeyInfo.GetKey(refType, group.Id, group.Code);
            retNode.Text = group.Name;

            if (group.IsDynamic)
            {
                retNode.ImageKey = "714";
                retNode.SelectedImageKey = "714";
            }
            else
            {
                retNode.ImageKey = "702";
                retNode.SelectedImageKey = "702";
            }

            // The new node is added under the hit node itself and is selected.
            Folders.AddNode(node, retNode, true);
        }

        /// <summary>
        /// Called back to add a new group to the group tree
        /// </summary>
        /// <param name="kind">New groups kind.</param>
        /// <param name="group">New group representation.</param>
        /// <param name="parent">Intended to be null, if not null the group will be added to the given node.</param>
        /// <param name="selected">Sets the selected state to true if the node is selected.</param>
        private void AddGroupNode(ObteTo.Gdm.API.GroupKind kind, ObteTo.Gdm.API.Group group, TreeNode parent, bool selected)
        {
            // Places a created group in the tree; when parent is null, the parent node is worked
            // out from the group's ParentId and kind.
            if (group == null) return;
            KeyRefType refType = 0;

            if (parent == null)
            {
                // Top-level private and global groups go under the LocalNode or GlobalNode root.
                // Top-level shared groups go under the node of FindSharedGroupParent, and stay
                // unplaced if it returns null.
                if (group.ParentId == 0)
                {
                    switch (kind)
                    {
                        case GroupKind.Private: refType = KeyRefType.LocalGroup; parent = Folders.LocalNode; break;
                        case GroupKind.Shared: { ObteTo.Gdm.API.Group sharedParent = Data.FindSharedGroupParent(group.Id); if (sharedParent != null) parent = Folders.SharedNode.FindNode(KeyInfo.GetKey(KeyRefType.SharedGroup, sharedParent.Id, sharedParent.Code), true); } refType = KeyRefType.SharedGroup; break;
                        case GroupKind.Global: refType = KeyRefType.GlobalGroup; parent = Folders.GlobalNode; break;
                    }
                }
                else
                {
                    // A nested group's parent is looked up in the collection for its kind and then
                    // found in the tree by key; if either lookup fails, parent stays null.
                    switch (kind)
                    {
                        case GroupKind.Private:
                            ObteTo.Gdm.API.Group parentGroup = Data.LocalGroups.FindChild(group.ParentId);
                            if (parentGroup != null) parent = Folders.LocalNode.FindNode(KeyInfo.GetKey(KeyRefType.LocalGroup, parentGroup.Id, parentGroup.Code), true);
                            refType = KeyRefType.LocalGroup; break;
                        case GroupKind.Shared:
                            parentGroup = Data.SharedGroups.FindChild(group.ParentId);
                            if (parentGroup != null) parent = Folders.SharedNode.FindNode(KeyInfo.GetKey(KeyRefType.SharedGroup, parentGroup.Id, parentGroup.Code), true);
                            refType = KeyRefType.SharedGroup; break;
                        case GroupKind.Global:
                            parentGroup = Data.GlobalGroups.FindChild(group.ParentId);
                            if (parentGroup != null) parent = Folders.GlobalNode.FindNode(KeyInfo.GetKey(KeyRefType.GlobalGroup, parentGroup.Id, parentGroup.Code), true);
                            refType = KeyRefType.GlobalGroup; break;
                    }
                }
            }

            // An unresolved parent, or a partial one, leaves the tree untouched.
            if (parent == null || parent.IsPartialNode()) return;

            TreeNode node = new TreeNode();
            node.Name = KeyInfo.GetKey(refType, group.Id, group.Code);
            node.Text = group.Name;
            if (group.IsDynamic)
            {
                node.ImageKey = "714";
                node.SelectedImageKey = "714";
            }
            else
            {
                node.ImageKey = "702";
                node.SelectedImageKey = "702";
            }

            // selected is passed to AddNode as given; every caller in this code passes false.
            Folders.AddNode(parent, node, selected);
        }

        /// <summary>
        /// Returns the uri of the currently selected group
        /// </summary>
        public string SelGroupUri
        {
            // Returns the Uri of the selected node's group, or string.Empty for a selection that
            // is not a group.
            get
            {
                KeyInfo key = Folders.SelNodeInfo;

                try
                {
                    // When FindChild returns null, reading .Uri throws; the empty catch turns that
                    // into string.Empty.
                    switch (key.RefType)
                    {
                        case KeyRefType.LocalGroup: return Data.LocalGroups.FindChild(key.Id).Uri;
                        case KeyRefType.SharedGroup: return Data.SharedGroups.FindChild(key.Id).Uri;
                        case KeyRefType.GlobalGroup: return Data.GlobalGroups.FindChild(key.Id).Uri;
                    }
                }
                catch { }

                return string.Empty;
            }
        }

        /// <summary>
        /// Refreshes the local, shared and global groups in that order, passing the same reset flag
        /// to each.
        /// </summary>
        private void RefreshGroups(bool reset)
        {
            RefreshLocalGroups(reset);
            RefreshSharedGroups(reset);
            RefreshGlobalGroups(reset);
        }

        #endregion
    }
}
