/*
 * Keeps the folder tree's local, shared and global group branches in step with Data's group
 * collections, hooks tree-refresh handlers to data, type and dialog events when the IDE
 * initializes and unhooks them again in Uninitialize, and runs the matrix, matrix date and tenor
 * commands from the tree. A branch that is neither expanded nor covered by ExpandOnStartup gets
 * its children replaced by a partial node. An expanded branch is reconciled in place by node key:
 * matching nodes are renamed and re-imaged, unmatched groups are added, leftover nodes are
 * removed, and the children are sorted. Matrix commands read the hit node's key info, resolve the
 * object through Workspace.Models, confirm or open a dialog, then sync the owning model's
 * workspace and re-raise the after-select event.
 */
using ActiproSoftware.SyntaxEditor;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.WebSockets;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Web.Services3.Security;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AxXtremeDockingPane;
using AxXtremeCommandBars;
using XtremeCommandBars;
using XtremeDockingPane;

namespace ObteTo.Gdm.Ide
{
    internal partial class FolderManager : IdeHandlerExt
    {
        /// <summary>
        /// Rebuilds the private-group branch under the local node; reset drops Data's private
        /// groups first, so the LocalGroups read below reflects the reset.
        /// </summary>
        private void RefreshLocalGroups(bool reset)
        {
            var node = Folders.LocalNode;
            if (node == null) return;
            if (reset) Data.ResetGroups(GroupKind.Private);
            // The branch is only reconciled when ExpandOnStartup is set or the user has expanded
            // it; in every other case its children are replaced by a single partial node.
            if (MyApp.IdeApp.Options.HasFlag(IdeAppOption.ExpandOnStartup) || node.IsExpanded)
            {
                var groups = Data.LocalGroups;
                if (groups.Count > 0)
                {
                    // A branch that still holds its partial node is left as it is, so this refresh
                    // never builds children for a node that has not been filled yet.
                    if (node.IsPartialNode()) return;
                    if (node.IsExpanded) RefreshGroups(groups, node, KeyRefType.LocalGroup);
                    else
                    {
                        // Collapsed but non-empty: stale children are discarded and a partial node
                        // is put back, so the branch still shows it has content.
                        node.Nodes.Clear();
                        node.AddPartialNode();
                    }
                }
                else node.Nodes.Clear();
            }
            else
            {
                node.Nodes.Clear();
                node.AddPartialNode();
            }
        }

        /// <summary>
        /// Same shape as RefreshGroups for the top level of shared groups, with three differences:
        /// keys use KeyRefType.SharedGroup, every node gets image 710 and existing nodes keep their
        /// image, and leftover nodes are matched by KeyInfo.GetCode instead of GetId.
        /// </summary>
        private void RefreshSharedGroups(bool reset)
        {
            var node = Folders.SharedNode;
            if (node == null) return;
            if (reset) Data.ResetGroups(GroupKind.Shared);
            if (MyApp.IdeApp.Options.HasFlag(IdeAppOption.ExpandOnStartup) || node.IsExpanded)
            {
                var lst = Data.SharedGroups;
                if (lst.Count > 0)
                {
                    if (node.IsPartialNode()) return;
                    if (node.IsExpanded)
                    {
                        foreach (var group in lst)
                        {
                            var key = KeyInfo.GetKey(KeyRefType.SharedGroup, group.Id, group.Code);
                            var n = node.FindNode(key);
                            if (n != null)
                            {
                                n.Text = group.Name;
                                // Nested shared groups go through RefreshGroups, so below the top
                                // level they get the 702/714 images and id-based cleanup, while
                                // keeping the SharedGroup ref type in their keys.
                                if (group.ChildGroups.Count > 0)
                                {
                                    if (!n.IsPartialNode())
                                    {
                                        if (n.IsExpanded)
                                        {
                                            RefreshGroups(group.ChildGroups, n, KeyRefType.SharedGroup);
                                        }
                                        else
                                        {
                                            n.Nodes.Clear();
                                            n.AddPartialNode();
                                        }
                                    }
                                }
                                else n.Nodes.Clear();
                            }
                            else
                            {
                                // The node is added under the same key FindNode searched for, so
                                // the next refresh finds it and updates it in place instead of
                                // adding a duplicate.
                                var nn = node.Nodes.Add(key, group.Name, @"710", @"710");
                                if (group.ChildGroups.Count > 0) nn.AddPartialNode();
                            }
                        }

                        // Cleanup runs only when the child count differs from the group count. For
                        // example, 3 groups and 4 child nodes means one node has no group; it is
                        // removed and the loop stops as soon as the counts match again.
                        if (node.Nodes.Count != lst.Count)
                        {
                            //Cleanup..
                            foreach (var n in node.FindNodes(KeyRefType.SharedGroup).Where(tn => !lst.Contains(KeyInfo.GetCode(tn.Name))))
                            {
                                n.Remove();
                                if (node.Nodes.Count == lst.Count) break;
                            }
                        }

                        // Nodes added above go to the end of the collection, so the children are
                        // sorted after every reconcile.
                        Folders.Sort(node.Nodes);
                    }
                    else
                    {
                        node.Nodes.Clear();
                        node.AddPartialNode();
                    }
                }
                else node.Nodes.Clear();
            }
            else
            {
                node.Nodes.Clear();
                node.AddPartialNode();
            }
        }

        /// <summary>
        /// Global counterpart of RefreshLocalGroups; reset drops Data's global groups before
        /// GlobalGroups is read.
        /// </summary>
        private void RefreshGlobalGroups(bool reset)
        {
            var node = Folders.GlobalNode;
            if (node == null) return;
            if (reset) Data.ResetGroups(GroupKind.Global);
            if (MyApp.IdeApp.Options.HasFlag(IdeAppOption.ExpandOnStartup) || node.IsExpanded)
            {
                var groups = Data.GlobalGroups;
                if (groups.Count > 0)
                {
                    if (node.IsPartialNode()) return;
                    if (node.IsExpanded)
                    {
                        RefreshGroups(groups, node, KeyRefType.GlobalGroup);
                    }
                    else
                    {
                        node.Nodes.Clear();
                        node.AddPartialNode();
                    }
                }
                else node.Nodes.Clear();
            }
            else
            {
                node.Nodes.Clear();
                node.AddPartialNode();
            }
        }

        /// <summary>
        /// Recursively reconciles parentNode's children with groups, keyed by refType plus each
        /// group's id and code; it is also used for the child groups of local, shared and global
        /// branches.
        /// </summary>
        private void RefreshGroups(Groups groups, TreeNode parentNode, KeyRefType refType)
        {
            foreach (var group in groups)
            {
                var key = KeyInfo.GetKey(refType, group.Id, group.Code);
                var node = parentNode.FindNode(key);
                if (node != null)
                {
                    node.Text = group.Name;
                    // Dynamic groups use image 714 and all others 702; both keys are set so the
                    // icon stays the same when the node is selected.
                    if (group.IsDynamic)
                    {
                        node.ImageKey = @"714";
                        node.SelectedImageKey = @"714";
                    }
                    else
                    {
                        node.ImageKey = @"702";
                        node.SelectedImageKey = @"702";
                    }

                    // A group with children keeps a partial child node as long as it is unfilled;
                    // once filled it is recursed into while expanded, or reset to a partial node
                    // when collapsed. A group without children loses all its child nodes.
                    if (group.ChildGroups.Count > 0)
                    {
                        if (!node.IsPartialNode())
                        {
                            if (node.IsExpanded)
                            {
                                RefreshGroups(group.ChildGroups, node, refType);
                            }
                            else
                            {
                                node.Nodes.Clear();
                                node.AddPartialNode();
                            }
                        }
                    }
                    else node.Nodes.Clear();
                }
                else //new ...
                {
                    // New nodes get the same image choice as updated ones and a partial node when
                    // the group has children, so they can be expanded later.
                    var nn = group.IsDynamic ? parentNode.Nodes.Add(key, group.Name, @"714", @"714") : parentNode.Nodes.Add(key, group.Name, @"702", @"702");
                    if (group.ChildGroups.Count > 0) nn.AddPartialNode();
                }
            }

            // Leftover nodes of this refType whose id no longer appears in groups are removed. For
            // example, 2 groups and 3 child nodes removes the one unmatched node, and the break
            // ends the loop once the counts are equal.
            if (parentNode.Nodes.Count != groups.Count)
            {
                //Cleanup..
                foreach (var node in parentNode.FindNodes(refType).Where(tn => !groups.Contains(KeyInfo.GetId(tn.Name))))
                {
                    node.Remove();
                    if (parentNode.Nodes.Count == groups.Count) break;
                }
            }

            Folders.Sort(parentNode.Nodes);
        }

        /// <summary>
        /// Only Updated group events trigger a tree refresh, and none while _RefreshByF5 is set.
        /// The RefreshGroups overload is called with reset false, so Data's group cache is not
        /// cleared by this event.
        /// </summary>
        private void Folders_OnGroup(object sender, ExecutionEventArgs e)
        {
            if (e.Method == ExecutionMethod.Updated && !_RefreshByF5)
            {
                RefreshGroups(false);
            }
        }

        /// <summary>
        /// After a store dialog, the views of a selected saved-model node are reloaded by raising
        /// the after-select event again.
        /// </summary>
        private void Folders_OnStore(object sender, ExecutionEventArgs e)
        {
            if (Folders.SelNodeRefType == KeyRefType.SavedModel)
            {
                Folders.RaiseOnAfterSelect();
            }
        }

        /// <summary>
        /// Sets up the initial partial nodes and event hooks for each root node that exists;
        /// nothing is set up while disconnected.
        /// </summary>
        private void FoldersHandler_IdeInitialized(object sender, EventArgs e)
        {
            if (!Connected) return;
            var expand = MyApp.IdeApp.Options.HasFlag(IdeAppOption.ExpandOnStartup);
            // BeginUpdate holds off tree repainting while the nodes change; the matching EndUpdate
            // is the last call in this method.
            Folders.BeginUpdate();
            // The group event is hooked when any local, saved, shared or global node exists.
            if (Folders.HasLocalNode || Folders.HasSavedNode || Folders.HasSharedNode || Folders.HasGlobalNode)
            {
                if (Folders.HasLocalNode)
                {
                    // With ExpandOnStartup a partial node is added only if there are groups, so
                    // empty branches show no expander; without it the partial node is always
                    // added.
                    if (expand)
                    {
                        if (Data.LocalGroups.Count > 0)
                            Folders.LocalNode.AddPartialNode();
                    }
                    else Folders.LocalNode.AddPartialNode();
                }
                if (Folders.HasSharedNode)
                {
                    if (expand)
                    {
                        if (Data.SharedGroups.Count > 0)
                            Folders.SharedNode.AddPartialNode();
                    }
                    else Folders.SharedNode.AddPartialNode();
                }
                if (Folders.HasGlobalNode)
                {
                    if (expand)
                    {
                        if (Data.GlobalGroups.Count > 0)
                            Folders.GlobalNode.AddPartialNode();
                    }
                    else Folders.GlobalNode.AddPartialNode();
                }
                // Hooked once here, even though four root nodes can use it, so one group event
                // refreshes all of them.
                Data.OnGroup += Folders_OnGroup;
            }

            // The automatic node's children are looked up by key. The WinForms string indexer
            // returns null for a missing key, so a child that is absent is skipped together with
            // its event hooks.
            if (Folders.HasAutoNode)
            {
                TreeNode node;

                node = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.CategorySystem)];
                if (node != null)
                {
                    if (expand)
                    {
                        if (Data.Categories.Count > 0)
                            node.AddPartialNode();
                    }
                    else node.AddPartialNode();
                    Data.OnCategory += Folders_OnCategory;
                }

                node = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.DataSupplier)];
                if (node != null)
                {
                    if (expand)
                    {
                        // For data suppliers, the expand-on-startup check is HasSets rather than a
                        // count; the three Types events below keep this branch current.
                        if (Types.DataSuppliers.HasSets())
                        {
                            node.AddPartialNode();
                        }
                    }
                    else node.AddPartialNode();
                    Types.OnDataSupplier += Folders_OnDataSupplier;
                    Types.OnDataContent += Folders_OnDataContent;
                    Types.OnDataContentSet += Folders_OnDataContentSet;
                }


                node = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.DataPackageSystem)];
                if (node != null)
                {
                    if (expand)
                    {
                        // Packages use HasCommodities as their emptiness test; both the package
                        // and dataset-package events are hooked to this branch.
                        if (Types.DataPackages.HasCommodities())
                        {
                            node.AddPartialNode();
                        }
                    }
                    else node.AddPartialNode();
                    Types.OnDataPackage += Folders_OnDataPackage;
                    Types.OnDatasetPackage += Folders_OnDatasetPackage;
                }

                node = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.TemplateSystem)];
                if (node != null)
                {
                    if (expand)
                    {
                        if (Data.Templates.Count > 0)
                            node.AddPartialNode();
                    }
                    else node.AddPartialNode();
                    Data.OnTemplate += Folders_OnTemplate;
                }

                node = Folders.AutoNode.Nodes[KeyInfo.GetKey(KeyRefType.TemplateViewSystem)];
                if (node != null)
                {
                    if (expand)
                    {
                        if (Data.TemplateViews.Count > 0)
                            node.AddPartialNode();
                    }
                    else node.AddPartialNode();
                    Data.OnTemplateView += Folders_OnTemplateView;
                }
            }

            // The formulas node is checked against Types.Formulas, but its change event comes from
            // Data.OnFormula.
            if (Folders.HasFormulasNode)
            {
                if (expand)
                {
                    if (Types.Formulas.Count > 0)
                        Folders.FormulasNode.AddPartialNode();
                }
                else Folders.FormulasNode.AddPartialNode();
                Data.OnFormula += Folders_OnFormula;
            }

            // Only the saved node needs store notifications, which Folders_OnStore turns into a
            // reselect.
            if (Folders.HasSavedNode)
            {
                Dialogs.OnStore += Folders_OnStore;
            }

            Folders.EndUpdate();
        }

        /// <summary>
        /// Removes every handler that IdeInitialized may have added, in reverse order. Removing a
        /// handler that was never added is a no-op for C# events, so this works whichever root
        /// nodes existed. It then calls the explicit IHandler.Uninitialize.
        /// </summary>
        public void Uninitialize()
        {
            Logger.Add("Uninitializing Folder Manager...");
            Dialogs.OnStore -= Folders_OnStore;
            Data.OnFormula -= Folders_OnFormula;
            Data.OnTemplateView -= Folders_OnTemplateView;
            Data.OnTemplate -= Folders_OnTemplate;
            Types.OnDatasetPackage -= Folders_OnDatasetPackage;
            Types.OnDataPackage -= Folders_OnDataPackage;
            Types.OnDataContentSet -= Folders_OnDataContentSet;
            Types.OnDataContent -= Folders_OnDataContent;
            Types.OnDataSupplier -= Folders_OnDataSupplier;
            Data.OnCategory -= Folders_OnCategory;
            Data.OnGroup -= Folders_OnGroup;
            ((IHandler)this).Uninitialize();
        }

        /// <summary>
        /// Deletes the tenor under the hit node. Permission is checked twice: once for models in
        /// general before anything is looked up, and again for the owning model's URI after the
        /// user confirms.
        /// </summary>
        private void DeleteMatrixTenor()
        {
            if (PolicyControl.CanUpdateModels())
            {
                var ki = Folders.HitNodeInfo;
                // The tenor is looked up by id before the ref type is checked; the guard below
                // needs both, so a non-tenor node or an unknown id returns without a prompt.
                var tenor = Workspace.Models.FindMatrixTenor(ki.Id);
                if (ki.RefType != KeyRefType.MatrixTenor || tenor is null) return;
                var matrix = Workspace.Models.FindMatrix(tenor.MatrixId);
                if (matrix is null) return;
                var res = TaskDialog.Show(ResModule.LoadResString(501), TaskDialogIcon.Question, TaskDialogButton.YesNo, default, default);
                if (res == TaskDialogButton.No) return;
                if (PolicyControl.CanUpdate(ModelUri.GetModelUri(matrix.Uri)))
                {
                    // If the API delete fails, the method returns before any workspace sync or
                    // reselect, so the tree keeps showing the tenor.
                    if (!ManagedAPI.DeleteMatrixTenor(matrix, tenor))
                        return;
                    // The workspace is synced for the matrix's owning model, then the selection is
                    // re-raised so open views pick up the change.
                    MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.Find(matrix.ModelId));
                    Folders.RaiseOnAfterSelect();
                }
                else ErrorDialog.Show(GenericError.UpdateDenied, tenor.Uri);
            }
            else ErrorDialog.Show(GenericError.UpdateDenied);
        }

        /// <summary>
        /// Edits the hit tenor through Data's dialog. There is no policy check here, and nothing is
        /// synced unless the dialog returns OK.
        /// </summary>
        private void UpdateMatrixTenor()
        {
            var ki = Folders.HitNodeInfo;
            var tenor = Workspace.Models.FindMatrixTenor(ki.Id);
            if (ki.RefType != KeyRefType.MatrixTenor || tenor is null) return;
            var matrix = Workspace.Models.FindMatrix(tenor.MatrixId);
            if (matrix is null) return;
            var dr = Data.ShowEditMatrixTenor(matrix, tenor);
            if (dr != DialogResult.OK) return;
            MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.Find(matrix.ModelId));
            Folders.RaiseOnAfterSelect();
        }

        /// <summary>
        /// Mirror of DeleteMatrixTenor for matrix dates, with its own confirmation text and the
        /// same two-step permission check.
        /// </summary>
        private void DeleteMatrixDate()
        {
            if (PolicyControl.CanUpdateModels())
            {
                var ki = Folders.HitNodeInfo;
                var date = Workspace.Models.FindMatrixDate(ki.Id);
                if (ki.RefType != KeyRefType.MatrixDate || date is null) return;
                var matrix = Workspace.Models.FindMatrix(date.MatrixId);
                if (matrix is null) return;
                var res = TaskDialog.Show(ResModule.LoadResString(437), TaskDialogIcon.Question, TaskDialogButton.YesNo, default, default);
                if (res == TaskDialogButton.No) return;
                if (PolicyControl.CanUpdate(ModelUri.GetModelUri(matrix.Uri)))
                {
                    if (!ManagedAPI.DeleteMatrixDate(matrix, date))
                        return;
                    MyApp.IdeManager.SyncWorkspaces(Parent, Workspace.Models.Find(matrix.ModelId));
                    Folders.RaiseOnAfterSelect();
                }
                else ErrorDialog.Show(GenericError.UpdateDenied, date.Uri);
            }
            else ErrorDialog.Show(GenericError.UpdateDenied);
        }

        /// <summary>
        /// Opens the properties view that matches the hit node's ref type; any other ref type does
        /// nothing. The Find result is passed on as is, even when it is null.
        /// </summary>
        private void ShowMatrixProperties()
        {
            var ki = Folders.HitNodeInfo;
            switch (ki.RefType)
            {
                case KeyRefType.Matrix:
                    Data.ShowMatrixProperties(Workspace.Models.FindMatrix(ki.Id));
                    break;
                case KeyRefType.MatrixDate:
                    Data.ShowMatrixDateProperties(Workspace.Models.FindMatrixDate(ki.Id));
                    break;
                case KeyRefType.MatrixTenor:
                    Data.ShowTenorProperties(Workspace.Models.FindMatrixTenor(ki.Id));
                    break;
                case KeyRefType.MatrixVersion:
                    Data.ShowVersionProperties(Workspace.Models.FindMatrixVersion(ki.Id));
                    break;
                case KeyRefType.MatrixTenorVersion:
                    Data.ShowVersionProperties(Workspace.Models.FindMatrixTenorVersion(ki.Id));
                    break;
            }
        }

        /// <summary>
        /// Drag-and-drop variant: the target model comes from the drop, and the source model is
        /// found from the matrix's ModelId.
        /// </summary>
        private void CopyOrMoveMatrix(bool bMove, Matrix dragMatrix, Model dropModel)
        {
            if (dragMatrix is null) return;
            if (dropModel is null) return;
            var dr = bMove ? Data.ShowMoveMatrix(Workspace.Models.Find(dragMatrix.ModelId), dragMatrix, dropModel) : Data.ShowCopyMatrix(Workspace.Models.Find(dragMatrix.ModelId), dragMatrix, dropModel);
            if (dr != DialogResult.OK) return;
            var ki = Folders.SelNodeInfo;
            // The view is refreshed only when the selected node is the drop model itself, because
            // only that model's view shows the new matrix.
            if (ki.RefType == KeyRefType.Model && ki.Id == dropModel.Id)
                Folders.RaiseOnAfterSelect();
        }

        /// <summary>
        /// Move returns the dialog result directly and never sets newMatrix. Copy reports OK only
        /// when the selected node is a model whose id matches Data.SelModel, and then takes
        /// newMatrix from Data.SelMatrix; any other case returns Cancel, even after the dialog
        /// returned OK.
        /// </summary>
        public DialogResult CopyOrMoveMatrix(Matrix matrix, bool bMove, ref Matrix newMatrix)
        {
            if (matrix is null) return DialogResult.Cancel;
            if (bMove) return Data.ShowMoveMatrix(Workspace.Models, Workspace.Models.Find(matrix.ModelId), matrix);
            var dr = Data.ShowCopyMatrix(Workspace.Models, Workspace.Models.Find(matrix.ModelId), matrix);
            if (dr != DialogResult.OK) return DialogResult.Cancel;
            var ki = Folders.SelNodeInfo;
            if (ki.RefType != KeyRefType.Model) return DialogResult.Cancel;
            var model = Data.SelModel;
            if (model is null || model.Id != ki.Id) return DialogResult.Cancel;
            newMatrix = Data.SelMatrix;
            return DialogResult.OK;
        }

        /// <summary>
        /// Context-menu variant acting on the hit matrix node; once the dialog returns OK, it
        /// reselects when the selected model node matches Data.SelModel.
        /// </summary>
        private void CopyOrMoveMatrix(bool bMove)
        {
            var ki = Folders.HitNodeInfo;
            if (ki.RefType != KeyRefType.Matrix) return;
            var matrix = Workspace.Models.FindMatrix(ki.Id);
            if (matrix is null) return;
            var dr = bMove ? Data.ShowMoveMatrix(Workspace.Models, Workspace.Models.Find(matrix.ModelId), matrix) : Data.ShowCopyMatrix(Workspace.Models, Workspace.Models.Find(matrix.ModelId), matrix);
            if (dr != DialogResult.OK) return;
            var ki2 = Folders.SelNodeInfo;
            if (ki2.RefType != KeyRefType.Model) return;
            var model = Data.SelModel;
            if (model is not null && model.Id == ki2.Id)
                Folders.RaiseOnAfterSelect();
        }

        /// <summary>
        /// Deletes the hit matrix after the same two-step permission check as the tenor and date
        /// deletes, but the second check uses model.Uri directly.
        /// </summary>
        private void DeleteMatrix()
        {
            if (PolicyControl.CanUpdateModels())
            {
                var ki = Folders.HitNodeInfo;
                var matrix = Workspace.Models.FindMatrix(ki.Id);
                if (ki.RefType != KeyRefType.Matrix || matrix is null) return;
                var model = Workspace.Models.Find(matrix.ModelId);
                if (model is null) return;
                // The confirmation text depends on the model's template: resource 474 when the
                // template's distinct properties define this matrix name with its data type,
                // otherwise 439.
                var key = Types.Templates.GetDistinctProperties(model.TemplateId).IsDefined(matrix.Name, matrix.DataTypeId) ? 474 : 439;
                var res = TaskDialog.Show(ResModule.LoadResString(key), TaskDialogIcon.Question, TaskDialogButton.YesNo, default, default);
                if (res == TaskDialogButton.No) return;
                if (PolicyControl.CanUpdate(model.Uri))
                {
                    // A failed API delete returns without syncing, so the tree and workspace stay
                    // as they were.
                    if (!ManagedAPI.DeleteMatrix(model, matrix))
                        return;
                    MyApp.IdeManager.SyncWorkspaces(Parent, model);
                    Folders.RaiseOnAfterSelect();
                }
                else ErrorDialog.Show(GenericError.UpdateDenied, matrix.Uri);
            }
            else ErrorDialog.Show(GenericError.UpdateDenied);
        }
    }
}
