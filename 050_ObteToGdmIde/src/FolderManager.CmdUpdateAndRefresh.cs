/*
 * Decides which folder-tree commands are enabled and rebuilds parts of the tree on request, for
 * the partial FolderManager class. The update handler picks a node key (the hit node for toolbar
 * requests, otherwise the selected node), checks that this handler owns it, and enables each
 * command by the key's RefType and sometimes its Id. RefreshFolders dispatches on the selected
 * node's RefType to the matching Refresh or re-select step, guarded by the _RefreshByF5 flag so a
 * second call during a refresh returns at once. The constructor stores the parent and its browser
 * extension before it wires the event handlers, and ViewMode and HandledViews read through that
 * extension.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Ide
{
    /// <summary>
    /// Handles actions on the folder tree
    /// </summary>
    internal partial class FolderManager: IdeHandlerExt
    {
        /// <summary>
        /// Answers a command-state query from the IDE by setting e.Enabled and e.Handled. Commands
        /// it does not list keep whatever state the event already carried, so another handler can
        /// still decide them.
        /// </summary>
        private void FoldersHandler_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            // Toolbar requests use the hit node's key and all other origins use the selected
            // node's key, so the two sources can name different nodes.
            KeyInfo selKey = e.Origin == IdeCmdOrigin.Toolbar ? Folders.HitNodeInfo : Folders.SelNodeInfo;
            int cmdId = e.CmdId;
            // The tree-specific rules apply only when this handler owns the key and either the
            // tree has focus or neither an explorer tab nor a formula tab is active. If the
            // formula tab is active and the tree is not focused, control goes to the else branch
            // even for an owned key.
            if (IsKeyOwned(selKey) && (Folders.Focused || !IsActiveTab(new Type[] { typeof(frmExplorer), typeof(frmFormulaTab) })))
            {
                // Each listed command sets Enabled from the key's RefType and then sets Handled to
                // true. The outer default leaves both flags unchanged.
                switch (cmdId)
                {
                    case CmdIds.Copy:
                        // Copy is enabled for items, item groups, links, formulas, package and
                        // path library roots, and path nodes. The category root and formula groups
                        // also need a positive Id.
                        switch (selKey.RefType)
                        {
                            case KeyRefType.Chart:
                            case KeyRefType.Alias:
                            case KeyRefType.Model:
                            case KeyRefType.Page:
                            case KeyRefType.Report:
                            case KeyRefType.XslFile:
                                e.Enabled = true;
                                break;
                            case KeyRefType.ChartGroup:
                            case KeyRefType.AliasGroup:
                            case KeyRefType.PageGroup:
                            case KeyRefType.XslFileGroup:
                                e.Enabled = true;
                                break;
                            case KeyRefType.AliasLink:
                            case KeyRefType.PageLink:
                            case KeyRefType.ChartLink:
                            case KeyRefType.ReportLink:
                                e.Enabled = true;
                                break;
                            case KeyRefType.CategoriesRoot:
                            case KeyRefType.GlobalFormaulaGroup:
                            case KeyRefType.LocalFormaulaGroup:
                            case KeyRefType.SharedFormulaGroup:
                                // A key with Id 0 or any negative Id, for example a formula group
                                // root with Id 0, leaves Copy disabled. Id 5 enables it.
                                e.Enabled = selKey.Id > 0;
                                break;
                            case KeyRefType.Formula:
                            case KeyRefType.PackagesRoot:
                            case KeyRefType.PathLibrary:
                                e.Enabled = true;
                                break;
                            case KeyRefType.Path:
                            case KeyRefType.UriMap:
                            case KeyRefType.RootPath:
                                e.Enabled = true;
                                break;
                            // Every RefType not listed above, shortcuts included, disables Copy.
                            default:
                                e.Enabled = false;
                                break;
                        }
                        e.Handled = true;
                        break;
                    // Paste is offered only on model nodes and formula groups, and only while the
                    // clipboard holds at least one URI that passes UriBase.IsModelOrAliasUri.
                    case CmdIds.Paste:
                        switch (selKey.RefType)
                        {
                            case KeyRefType.Model:
                            case KeyRefType.ModelsRoot:
                                e.Enabled = ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri);
                                break;
                            case KeyRefType.GlobalFormaulaGroup:
                            case KeyRefType.LocalFormaulaGroup:
                                e.Enabled = ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri);
                                break;
                            case KeyRefType.SharedFormulaGroup:
                                // A shared formula group needs a positive Id as well as a matching
                                // clipboard URI, so a shared group with Id 0 or below never
                                // accepts a paste.
                                e.Enabled = selKey.Id > 0 && ClipboardManager.ContainsUris(UriBase.IsModelOrAliasUri);
                                break;
                            default:
                                e.Enabled = false;
                                break;
                        }
                        e.Handled = true;
                        break;
                    case CmdIds.NewGroup:
                        switch (selKey.RefType)
                        {
                            case KeyRefType.GlobalGrpsRoot:
                            case KeyRefType.LocalGrpsRoot:
                                e.Enabled = true;
                                break;
                            case KeyRefType.SharedFormulaGroup:
                                // Id 0 and Id -1 disable New Group on a shared formula group,
                                // while Id 3 or Id -2 enable it. This is looser than the Id > 0
                                // rule the other commands use.
                                e.Enabled = selKey.Id > 0 || selKey.Id < -1;
                                break;
                            default:
                                // Every other type falls back to KeyInfo.IsGroup, so any
                                // group-like key can host a new group.
                                e.Enabled = selKey.IsGroup();
                                break;
                        }
                        e.Handled = true;
                        break;
                    case CmdIds.NewModel:
                    case CmdIds.ModelWizard:
                        // New Model and the model wizard depend on KeyInfo.IsApplicable, so the
                        // selected key does not have to be a model itself.
                        e.Enabled = selKey.IsApplicable(KeyRefType.Model);
                        e.Handled = true;
                        break;
                    case CmdIds.CloneModel:
                    case CmdIds.NewProfile:
                    case CmdIds.NewCurve:
                    case CmdIds.NewMatrix:
                        // Clone and the New Profile, Curve and Matrix commands work only on a
                        // model node, with no fallback to its parents or children.
                        e.Enabled = selKey.RefType == KeyRefType.Model;
                        e.Handled = true;
                        break;
                    case CmdIds.ViewCalendar:
                        switch (selKey.RefType)
                        {
                            case KeyRefType.Model:
                                e.Enabled = true;
                                break;
                            case KeyRefType.Chart:
                            case KeyRefType.Alias:
                            case KeyRefType.Page:
                            case KeyRefType.Report:
                            case KeyRefType.XslFile:
                                e.Enabled = true;
                                break;
                            default:
                                e.Enabled = false;
                                break;
                        }
                        e.Handled = true;
                        break;
                    case CmdIds.Relationships:
                        switch (selKey.RefType)
                        {
                            case KeyRefType.Model:
                                e.Enabled = true;
                                break;
                            case KeyRefType.PackagesRoot:
                            case KeyRefType.PathLibrary:
                                e.Enabled = true;
                                break;
                            default:
                                e.Enabled = false;
                                break;
                        }
                        e.Handled = true;
                        break;
                    case CmdIds.NewVersion:
                        e.Enabled = selKey.RefType == KeyRefType.Report;
                        e.Handled = true;
                        break;
                    case CmdIds.NewEvent:
                        // New Event also needs the explorer to be shown, in addition to the key
                        // being applicable to a data series.
                        e.Enabled = selKey.IsApplicable(KeyRefType.DataSeries) && Explorer.Shown;
                        e.Handled = true;
                        break;
                    case CmdIds.NewIdentity:
                        e.Enabled = selKey.IsApplicable(KeyRefType.Dataset) && Explorer.Shown;
                        e.Handled = true;
                        break;
                    case CmdIds.DeleteAll:
                        // Delete All applies only to the models root, and only while the workspace
                        // reports at least one model.
                        e.Enabled = selKey.RefType == KeyRefType.ModelsRoot && Workspace.HasModels;
                        e.Handled = true;
                        break;
                    case CmdIds.DeleteFromWorkspace:
                        e.Enabled = selKey.RefType == KeyRefType.Model;
                        e.Handled = true;
                        break;
                    // Open/Edit and Delete share one table. The cases below separate them by
                    // checking e.CmdId.
                    case CmdIds.OpenEdit:
                    case CmdIds.Delete:
                        switch (selKey.RefType)
                        {
                            case KeyRefType.Chart:
                            case KeyRefType.Alias:
                            case KeyRefType.Model:
                            case KeyRefType.Page:
                            case KeyRefType.Report:
                            case KeyRefType.XslFile:
                                e.Enabled = true;
                                break;
                            case KeyRefType.AliasLink:
                            case KeyRefType.ChartLink:
                            case KeyRefType.ReportLink:
                                e.Enabled = true;
                                break;
                            case KeyRefType.ChartGroup:
                            case KeyRefType.AliasGroup:
                            case KeyRefType.PageGroup:
                            case KeyRefType.PageLink:
                            case KeyRefType.XslFileGroup:
                                // Groups and page links can be deleted but not opened. For a
                                // ChartGroup, Delete is enabled and OpenEdit is disabled.
                                e.Enabled = e.CmdId == CmdIds.Delete;
                                break;
                            case KeyRefType.GlobalFormaulaGroup:
                            case KeyRefType.LocalFormaulaGroup:
                            case KeyRefType.SharedFormulaGroup:
                                // Formula groups need both IsGroup and a positive Id for either
                                // command, so a root formula group with Id 0 stays disabled.
                                e.Enabled = selKey.IsGroup() && selKey.Id > 0;
                                break;
                            default:
                                e.Enabled = false;
                                break;
                        }
                        e.Handled = true;
                        break;
                    // Properties covers more types than Copy, including shortcuts and link groups
                    // for charts, aliases, pages and XSL files.
                    case CmdIds.Properties:
                        switch (selKey.RefType)
                        {
                            case KeyRefType.Model:
                            case KeyRefType.Report:
                            case KeyRefType.ReportLink:
                                e.Enabled = true;
                                break;
                            case KeyRefType.Chart:
                            case KeyRefType.ChartGroup:
                            case KeyRefType.ChartShortcut:
                            case KeyRefType.ChartLink:
                            case KeyRefType.ChartLinkGroup:
                                e.Enabled = true;
                                break;
                            case KeyRefType.Alias:
                            case KeyRefType.AliasGroup:
                            case KeyRefType.AliasLink:
                            case KeyRefType.AliasLinkGroup:
                            case KeyRefType.AliasShortcut:
                                e.Enabled = true;
                                break;
                            case KeyRefType.Page:
                            case KeyRefType.PageGroup:
                            case KeyRefType.PageLink:
                            case KeyRefType.PageLinkGroup:
                            case KeyRefType.PageShortcut:
                                e.Enabled = true;
                                break;
                            case KeyRefType.XslFile:
                            case KeyRefType.XslFileGroup:
                            case KeyRefType.XslFileShortcut:
                                e.Enabled = true;
                                break;
                            case KeyRefType.GlobalFormaulaGroup:
                            case KeyRefType.LocalFormaulaGroup:
                            case KeyRefType.SharedFormulaGroup:
                                // This is the same Id > 0 group rule as Open/Edit and Delete, so a
                                // group's properties can only be shown when it can also be opened.
                                e.Enabled = selKey.IsGroup() && selKey.Id > 0;
                                break;
                            default:
                                e.Enabled = false;
                                break;
                        }
                        e.Handled = true;
                        break;
                    case CmdIds.GoTo:
                    case CmdIds.GoToTemplateView:
                    case CmdIds.GoToTemplate:
                    case CmdIds.GoToDataSupplier:
                    case CmdIds.GoToDataPackage:
                    case CmdIds.GoToCategory:
                        // Every GoTo variant is enabled for any owned key whatever its RefType, so
                        // any checks happen when the command is executed.
                        e.Enabled = true;
                        e.Handled = true;
                        break;
                    // Copy To accepts report links but not the other link types, unlike Move To
                    // below.
                    case CmdIds.CopyTo:
                        switch (selKey.RefType)
                        {
                            case KeyRefType.Chart:
                            case KeyRefType.Alias:
                            case KeyRefType.Page:
                            case KeyRefType.Report:
                            case KeyRefType.XslFile:
                            case KeyRefType.ReportLink:
                                e.Enabled = true;
                                break;
                            case KeyRefType.GlobalFormaulaGroup:
                            case KeyRefType.LocalFormaulaGroup:
                            case KeyRefType.SharedFormulaGroup:
                                e.Enabled = selKey.IsGroup() && selKey.Id > 0;
                                break;
                            default:
                                e.Enabled = false;
                                break;
                        }
                        e.Handled = true;
                        break;
                    // Move To excludes every link type, report links included.
                    case CmdIds.MoveTo:
                        switch (selKey.RefType)
                        {
                            case KeyRefType.Chart:
                            case KeyRefType.Alias:
                            case KeyRefType.Page:
                            case KeyRefType.Report:
                            case KeyRefType.XslFile:
                                e.Enabled = true;
                                break;
                            case KeyRefType.GlobalFormaulaGroup:
                            case KeyRefType.LocalFormaulaGroup:
                            case KeyRefType.SharedFormulaGroup:
                                e.Enabled = selKey.IsGroup() && selKey.Id > 0;
                                break;
                            default:
                                e.Enabled = false;
                                break;
                        }
                        e.Handled = true;
                        break;
                    case CmdIds.Undo:
                    case CmdIds.Redo:
                    case CmdIds.Cut:
                        // Undo, Redo and Cut are marked handled but disabled, so a focused tree
                        // never passes them on to another handler.
                        e.Enabled = false;
                        e.Handled = true;
                        break;
                    // An unlisted command leaves Handled false, so another handler still gets to
                    // decide it.
                    default:
                        break;
                }
            }
            else
            {
                // When the key is not owned, or another listed tab is active while the tree lacks
                // focus, the general edit commands are enabled and handled here. Every other
                // command is left unchanged.
                switch (cmdId)
                {
                    case CmdIds.Undo:
                    case CmdIds.Redo:
                    case CmdIds.Cut:
                    case CmdIds.Copy:
                    case CmdIds.Paste:
                    case CmdIds.SelectAll:
                        e.Enabled = true;
                        e.Handled = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true if the current GdmKey is owned by this handler
        /// </summary>
        private bool IsKeyOwned()
        {
            // Checks the selected node's key, not the toolbar hit node used by the update handler.
            return IsKeyOwned(Folders.SelNodeInfo);
        }
        /// <summary>
        /// Returns true if the specified node is owned by this handler
        /// </summary>
        private bool IsKeyOwned(TreeNode node)
        {
            // Builds the key from the node's Name, so a tree node's Name must hold text that
            // KeyInfo can parse.
            return IsKeyOwned(new KeyInfo(node.Name));
        }
        /// <summary>
        /// Returns true if the specified key is owned by this handler
        /// </summary>
        private bool IsKeyOwned(KeyInfo key)
        {
            // Every overload ends here, so who owns a key is decided only by IdeFoldersImpl.
            return IdeFoldersImpl.IsKeyOwned(key);
        }
        /// <summary>
        /// Refreshes the folder tab
        /// </summary>
        public bool RefreshFolders()
        {
            // A refresh is already running, so the call returns false at once. Callers cannot tell
            // this result from an unsupported node type.
            if (_RefreshByF5)
            {
                return false;
            }

            // The result stays true for every handled RefType, even when that branch does no work,
            // such as a shared formula group with Id 0.
            bool ret = true;

            // The flag is set before any refresh work starts. It is reset in the finally block
            // below, so an exception thrown during the refresh does not leave the flag set.
            _RefreshByF5 = true;

            try
            {
            // The wait cursor is disposed after EndUpdate has run, even when a refresh step
            // throws.
            using (new WaitCursor())
            {
                // BeginUpdate stops the tree from repainting during the rebuild. It is paired
                // with the EndUpdate in the finally block below.
                Folders.BeginUpdate();
                try
                {

                // The refresh always uses the selected node, unlike the command update, which may
                // use the toolbar hit node.
                KeyInfo key = Folders.SelNodeInfo;
                switch (key.RefType)
                {
                    case KeyRefType.Workspace:
                        {
                            // The application is reinitialized and the explorer cache is cleared
                            // before the group and formula branches are rebuilt, so the rebuilt
                            // branches do not show stale explorer results.
                            MyApp.IdeApp.Reinitialize();
                            MyApp.IdeCom.Explorer.ResetCache();        // clear any cached explorer resultsets
                            // Passing false to each RefreshX call here, while the single-branch
                            // cases below pass true, separates a full workspace refresh from a
                            // refresh of one branch.
                            RefreshGroups(false);
                            RefreshAutoGroups(false);
                            RefreshFormulas(false);
                            break;
                        }
                    case KeyRefType.Server:
                        {
                            // A server node refreshes the whole workspace and skips
                            // RaiseOnAfterSelect.
                            Workspace.Refresh();
                            break;
                        }
                    case KeyRefType.Model:
                    case KeyRefType.ModelsRoot:
                        {
                            // refresh the models (which include aliases)
                            Workspace.RefreshModels();
                            break;
                        }
                    // Item, group, link and shortcut nodes below share one rule. When the tree has
                    // focus or the view is Report or TreeView, all models reload. Otherwise only
                    // the node is selected again so its view refreshes.
                    case KeyRefType.Chart:
                    case KeyRefType.Alias:
                    case KeyRefType.Page:
                    case KeyRefType.Report:
                    case KeyRefType.XslFile:
                        {
                            // refresh the model's child nodes (if not tree view)
                            if (Folders.Focused || ViewMode == IdeViewMode.Report || ViewMode == IdeViewMode.TreeView)
                                Workspace.RefreshModels();
                            else
                                Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.ChartGroupsRoot:
                    case KeyRefType.AliasGroupsRoot:
                    case KeyRefType.PageGroupsRoot:
                    case KeyRefType.XslFileGroupsRoot:
                        {
                            // refresh the model's child nodes (if not tree view)
                            if (Folders.Focused || ViewMode == IdeViewMode.Report || ViewMode == IdeViewMode.TreeView)
                                Workspace.RefreshModels();
                            else
                                Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.AliasLinksRoot:
                    case KeyRefType.PageLinksRoot:
                    case KeyRefType.ChartLinksRoot:
                        {
                            // refresh the model's child nodes (if not tree view)
                            if (Folders.Focused || ViewMode == IdeViewMode.Report || ViewMode == IdeViewMode.TreeView)
                                Workspace.RefreshModels();
                            else
                                Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.ChartGroup:
                    case KeyRefType.AliasGroup:
                    case KeyRefType.PageGroup:
                    case KeyRefType.XslFileGroup:
                        {
                            // refresh the model's child nodes (if not tree view)
                            if (Folders.Focused || ViewMode == IdeViewMode.Report || ViewMode == IdeViewMode.TreeView)
                                Workspace.RefreshModels();
                            else
                                Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.AliasLink:
                    case KeyRefType.PageLink:
                    case KeyRefType.ChartLink:
                    case KeyRefType.ReportLink:
                        {
                            // refresh the model's child nodes (if not tree view)
                            if (Folders.Focused || ViewMode == IdeViewMode.Report || ViewMode == IdeViewMode.TreeView)
                                Workspace.RefreshModels();
                            else
                                Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.ChartShortcut:
                    case KeyRefType.AliasShortcut:
                    case KeyRefType.PageShortcut:
                        {
                            // refresh the model's child nodes (if not tree view)
                            if (Folders.Focused || ViewMode == IdeViewMode.Report || ViewMode == IdeViewMode.TreeView)
                                Workspace.RefreshModels();
                            else
                                Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.AliasLinkGroup:
                    case KeyRefType.PageLinkGroup:
                    case KeyRefType.ChartLinkGroup:
                        {
                            // refresh the model's child nodes (if not tree view)
                            if (Folders.Focused || ViewMode == IdeViewMode.Report || ViewMode == IdeViewMode.TreeView)
                                Workspace.RefreshModels();
                            else
                                Folders.RaiseOnAfterSelect();
                            break;
                        }
                    // Model files are never reloaded here. Selecting them again only refreshes the
                    // views that show them.
                    case KeyRefType.ModelFile:
                    case KeyRefType.ModelFilesRoot:
                        {
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.LocalGrpsRoot:
                        {
                            // The local groups branch is rebuilt first and the node is selected
                            // again afterwards, so the view shows the rebuilt children.
                            RefreshLocalGroups(true);
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.SharedGrpsRoot:
                        {
                            RefreshSharedGroups(true);
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.GlobalGrpsRoot:
                        {
                            RefreshGlobalGroups(true);
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.AutoCatRoot:
                        {
                            // The explorer cache is cleared before the auto-category groups
                            // rebuild, and no re-select follows, unlike the other roots.
                            MyApp.IdeCom.Explorer.ResetCache(); // clear any child resultsets
                            RefreshAutoGroups(true);
                            break;
                        }
                    case KeyRefType.CategoriesRoot:
                        {
                            // Only the category root with Id 0 rebuilds the categories. Any other
                            // category key is just selected again.
                            if (key.Id == 0)
                                RefreshCategories(true);
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.SuppliersRoot:
                        {
                            RefreshSuppliers(true);
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.Supplier:
                        {
                            // Refreshing a supplier reloads packages, not suppliers, and then
                            // selects the node again.
                            RefreshPackages(true);
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.TemplatesRoot:
                    case KeyRefType.TemplatesGroup:
                        {
                            // The explorer cache is cleared before the templates reload, so
                            // template results are fetched again.
                            MyApp.IdeCom.Explorer.ResetCache(); // clear any child resultsets
                            RefreshTemplates(true);
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.GlobalFormaulaGroup:
                    case KeyRefType.LocalFormaulaGroup:
                        {
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.SharedFormulaGroup:
                        {
                            // A shared formula group with a positive Id is only selected again. A
                            // negative Id rebuilds every shared group first. Id 0 does nothing at
                            // all.
                            if (key.Id > 0)
                            {
                                Folders.RaiseOnAfterSelect();
                            }
                            else if (key.Id < 0)
                            {
                                RefreshSharedGroups(true);
                                Folders.RaiseOnAfterSelect();
                            }
                            break;
                        }
                    case KeyRefType.PackagesRoot:
                    case KeyRefType.PathLibrary:
                        {
                            // Holding Ctrl while refreshing a package or path library root clears
                            // only that key's cached explorer resultset before the node is
                            // selected again.
                            if (GdmGlobals.IsCtrlPressed)
                                MyApp.IdeCom.Explorer.ResetCache(key);     // clear cached explorer resultset
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.Path:
                    case KeyRefType.RootPath:
                        {
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.ChangeLog:
                    case KeyRefType.UriMap:
                    case KeyRefType.SystemPath:
                        {
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.FormulasRoot:
                        {
                            RefreshFormulas(true);
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.Formula:
                        {
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.LicenceRoot:
                    case KeyRefType.LicenceNode:
                        {
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    case KeyRefType.MsgQueueRoot:
                    case KeyRefType.MsgQueueNode:
                        {
                            Folders.RaiseOnAfterSelect();
                            break;
                        }
                    // An unhandled RefType makes the method return false, but the flag is still
                    // reset and EndUpdate still runs.
                    default:
                        ret = false;
                        break;
                }

                }
                finally
                {
                    Folders.EndUpdate();
                }
            }
            }
            finally
            {
                // The flag is cleared whether the refresh finished or threw, so the next call is
                // not rejected.
                _RefreshByF5 = false;
            }

            return ret;
        }

        /// <summary>
        /// Returns a list of supported views
        /// </summary>
        public IdeViewMode HandledViews
        {
            get
            {
                // Returns None when there is no browser extension, for example after the
                // parameterless constructor.
                return _BrowserExt?.HandledViews ?? IdeViewMode.None;
            }
        }
        /// <summary>
        /// Returns the explorer
        /// </summary>
        public new IdeExplorerImpl Explorer
        {
            // The cast throws InvalidCastException if the base explorer is not an IdeExplorerImpl,
            // so every explorer use in this class assumes that type.
            get { return (IdeExplorerImpl)base.Explorer; }
        }
        /// <summary>
        /// Return/Set view mode
        /// </summary>
        public IdeViewMode ViewMode
        {
            get
            {
                // Without a browser extension the mode reads as None. In RefreshFolders that
                // counts as neither Report nor TreeView.
                return _BrowserExt?.ViewMode ?? IdeViewMode.None;
            }
            set
            {
                // Setting the mode without a browser extension is silently ignored.
                if (_BrowserExt != null)
                    _BrowserExt.ViewMode = value;
            }
        }
        /// <summary>
        /// Returns true if this tab has a parent, handling the tree
        /// </summary>
        public bool HasParent
        {
            get
            {
                return _Parent != null;
            }
        }
        /// <summary>
        /// Returns the tab's parent, or null if the tab has no parent
        /// </summary>
        public IdeForm Parent
        {
            get { return _Parent; }
            set
            {
                // The parent and its browser extension are always set together, so _BrowserExt
                // stays null whenever _Parent is null.
                _Parent = value;
                // The explicit cast throws InvalidCastException when a non-null parent does not
                // implement IBrowserCtlExt, so every parent passed here must implement it.
                _BrowserExt = (IBrowserCtlExt)_Parent;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The folder's parent</param>
        public FolderManager(IdeForm parent)
            : base(IdeComMsg.Folders)
        {
            Logger.Add("Initializing Folder Manager...");
            // The parent is set before any handler is wired, so ViewMode and HandledViews already
            // work when the first event arrives.
            Parent = parent;

            // Each IDE event is wired to its handler once, in the constructor. Constructing a
            // second manager wires a second, separate set.
            IdeCmdExecute += new IdeCmdExecuteEventHandler(FoldersHandler_IdeCmdExecute);
            IdeCmdUpdate += new IdeCmdUpdateEventHandler(FoldersHandler_IdeCmdUpdate);
            IdeFolderRightClick += new IdeFolderRightClickEventHandler(FoldersHandler_IdeFolderRightClick);
            IdeFolderBeforeExpand += new IdeFolderBeforeExpandEventHandler(FoldersHandler_IdeFolderBeforeExpand);
            IdeFolderAfterSelect += new IdeFolderAfterSelectEventHandler(FoldersHandler_IdeFolderAfterSelect);
            IdeFolderFocused += new IdeEventHandler(FoldersHandler_IdeFolderFocused);
            IdeFolderDragDrop += new IdeFolderDragNodeEventHandler(FoldersHandler_IdeFolderDragDrop);
            IdeFolderDragOver += new IdeFolderDragNodeEventHandler(FoldersHandler_IdeFolderDragOver);
            IdeFolderItemDrag += new IdeFolderDragNodeEventHandler(FoldersHandler_IdeFolderItemDrag);
            IdeFolderToolTip += new IdeFolderNodeToolTipEventHandler(FolderManager_IdeFolderToolTip);
            // The initialization handler is wired last, after all the other folder events are
            // hooked up.
            IdeInitialized += new EventHandler(FoldersHandler_IdeInitialized);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public FolderManager()
            : this(null)
        {
        }

        /// <summary>The key of the folder tree's selected node (the explorer and workspace reach the tree through the manager).</summary>
        public KeyInfo SelNodeInfo => Folders.SelNodeInfo;

        /// <summary>The folder tree's plug-ins node.</summary>
        public TreeNode PluginsNode => Folders.PluginsNode;

        /// <summary>An image of the folder tree's image list by its key.</summary>
        public System.Drawing.Image GetImage(string key) => Folders.GetImage(key);

        /// <summary>Selects the folder tree's selected node again, so its views refresh.</summary>
        public void RaiseOnAfterSelect() => Folders.RaiseOnAfterSelect();
    }
}
