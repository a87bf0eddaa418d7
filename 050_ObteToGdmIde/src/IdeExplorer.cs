/*
 * Gives the explorer window to the extensibility layer and builds and dispatches context-menu
 * actions that plugins register. Most members read the explorer form from `MyApp.IdeMain` each
 * time and forward only when it exists. When it doesn't, they do nothing, or they return false,
 * null or `IdeViewMode.None`. Context actions are added to a command bar according to the
 * selection count. A clicked command id is then resolved to its action, given event args built
 * from the browser selection or the folder node, and reported as handled or not. Send-to,
 * workspace-add and group-create calls go to the IDE manager, main workspace or folders whether or
 * not the explorer is shown.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Extensibility;
using System;
using System.Collections.Generic;
using System.Linq;
using XtremeCommandBars;

namespace ObteTo.Gdm.Ide
{
    /// <summary>
    /// Holds one view mode per kind of explorer content. A new instance has the enum's default
    /// value in every field until `Initialize` sets the working defaults.
    /// </summary>
    internal struct ViewModeInfo
    {
        public IdeViewMode Models;
        public IdeViewMode Model;
        public IdeViewMode Profile;
        public IdeViewMode Version;
        public IdeViewMode Group;

        public void Initialize()
        {
            Models = IdeViewMode.Columns;
            Model = IdeViewMode.Columns;
            Profile = IdeViewMode.Columns;
            // `Version` alone defaults to record view; the other kinds start in column view.
            Version = IdeViewMode.Records;
            Group = IdeViewMode.Columns;
        }
    }

    internal class IdeExplorerImpl : IdeExplorerExt
    {
        public void AddContextActionCmds(CommandBar cmdBar, KeyRefType refType)
        {
            // With a count of one, every matching action is added as enabled.
            AddContextActionCmds(cmdBar, refType, 1);
        }
        public void AddContextActionCmds(CommandBar cmdBar, KeyRefType refType, int selCount)
        {
            // An empty action list or a null bar leaves the bar unchanged.
            if (ContextMenuActions.Count == 0 || cmdBar == null)
            {
                return;
            }

            bool beginGroup = true;
            // Only actions for the requested reference type that report themselves valid are
            // added, and the first one added opens a new group.
            foreach (var action in ContextMenuActions.Where(p => p.Type == refType && p.IsValid))
            {
                var ctrl = cmdBar.AddEx(XTPControlType.xtpControlButton, action.Id, action.Text);
                ctrl.BeginGroup = beginGroup;
                ctrl.DescriptionText = action.Description;
                // Multi-item actions need at least one selected item, and single-item actions need
                // exactly one. For example, with 3 selected a multi-item action is enabled and a
                // single-item action is disabled; with 0 selected both are disabled.
                ctrl.Enabled = action.Multiple ? selCount > 0 : selCount == 1;
                beginGroup = false;
            }
        }
        public bool ProcessContextMenu(int cmdId, IdeBrowserExt browser)
        {
            try
            {
                // A command id with no registered action returns false without touching the
                // browser.
                IdeContextMenuAction action = ContextMenuActions.Find(cmdId);
                if (action != null)
                {
                    IdeContextMenuActionEventArgs args;
                    // The URI list depends on the action type: string selections for data
                    // suppliers, URIs taken from selected `DataSupplier` objects for supplier
                    // info, and selected URIs otherwise. The payload is every selected object for
                    // multi-item actions, or the single selection otherwise.
                    switch (action.Type)
                    {
                        case KeyRefType.DataSupplier:
                            args = new IdeContextMenuActionEventArgs(
                                action, browser.GetSelItems<string>(), 
                                action.Multiple ? browser.GetSelItems<object>() : browser.GetSelItem<object>());
                            break;

                        case KeyRefType.DataSupplierInfo:
                            args = new IdeContextMenuActionEventArgs(
                                action, browser.GetSelItems<DataSupplier>().GetUris(), 
                                action.Multiple ? browser.GetSelItems<object>() : browser.GetSelItem<object>());
                            break;

                        default:
                            args = new IdeContextMenuActionEventArgs(
                                action, browser.GetSelUris(), action.Multiple ? browser.GetSelItems<object>() : browser.GetSelItem<object>());
                            break;
                    }

                    // Invoke context menu action
                    action.OnContextMenuAction(args);
                    // The result is whatever the action's handler left in `Handled`.
                    return args.Handled;
                }
            }
            catch
            {
            }
            return false;
        }
        public bool ProcessContextMenu(int cmdId, IdeFoldersExt folders, IdeWorkspace workspace)
        {
            try
            {
                IdeContextMenuAction action = ContextMenuActions.Find(cmdId);
                // The hit node info is read before the action check, so a null `folders` throws
                // here and the method returns false through the catch.
                var info = folders.HitNodeInfo;
                if (action != null)
                {
                    IdeContextMenuActionEventArgs args = null;
                    // This switch uses the reference type of the folder node, not the action's
                    // type. Each case looks the node id up in its own store and builds args with
                    // that object's URI and the object itself.
                    switch (info.RefType)
                    {
                        case KeyRefType.Model:
                            Model model = workspace.Models.Find(info.Id);
                            if (model != null)
                            {
                                args = new IdeContextMenuActionEventArgs(action, model.Uri, model);
                            }
                            break;

                        case KeyRefType.Profile:
                            Profile profile = workspace.Models.FindProfile(info.Id);
                            if (profile != null)
                            {
                                args = new IdeContextMenuActionEventArgs(action, profile.Uri, profile);
                            }
                            break;

                        case KeyRefType.Curve:
                            Curve curve = workspace.Models.FindCurve(info.Id);
                            if (curve != null)
                            {
                                args = new IdeContextMenuActionEventArgs(action, curve.Uri, curve);
                            }
                            break;

                        case KeyRefType.CurveDate:
                            CurveDate curveDate = workspace.Models.FindCurveDate(info.Id);
                            if (curveDate != null)
                            {
                                args = new IdeContextMenuActionEventArgs(action, curveDate.Uri, curveDate);

                            }
                            break;

                        case KeyRefType.Variant:
                            ObteTo.Gdm.API.Version version = workspace.Models.FindVersion(info.Id);
                            if (version != null)
                            {
                                args = new IdeContextMenuActionEventArgs(action, version.Uri, version);
                            }
                            break;

                        case KeyRefType.LocalGroup:
                            Group group = MyApp.Data.LocalGroups.FindChild(info.Id);
                            if (group != null)
                            {
                                args = new IdeContextMenuActionEventArgs(action, group.Uri, group);
                            }
                            break;

                        case KeyRefType.SharedGroup:
                            // A shared group is looked up only for a positive id, so a node with
                            // id zero or less gives no args.
                            if (info.Id > 0)
                            {
                                group = MyApp.Data.SharedGroups.FindChild(info.Id);
                                if (group != null)
                                {
                                    args = new IdeContextMenuActionEventArgs(action, group.Uri, group);
                                }
                            }
                            break;

                        case KeyRefType.GlobalGroup:
                            group = MyApp.Data.GlobalGroups.FindChild(info.Id);
                            if (group != null)
                            {
                                args = new IdeContextMenuActionEventArgs(action, group.Uri, group);
                            }
                            break;

                        case KeyRefType.DataSupplier:
                            // Here the URI is built from the node's code, not its id, and it is
                            // passed as both the URI and the payload.
                            var uri = ModelUri.GetUri(info.Code);
                            if (uri != null)
                            {
                                args = new IdeContextMenuActionEventArgs(action, uri, uri);
                            }
                            break;

                        case KeyRefType.DataSupplierInfo:
                            var supplier = MyApp.Types.DataSuppliers.Find(info.Id);
                            if (supplier != null)
                            {
                                args = new IdeContextMenuActionEventArgs(action, supplier.Uri, supplier);
                            }
                            break;

                        case KeyRefType.TemplateInfo:
                            var template = MyApp.Types.Templates.FindChild(info.Id);
                            if (template != null)
                            {
                                args = new IdeContextMenuActionEventArgs(action, template.Uri, template);
                            }
                            break;

                        case KeyRefType.TemplateViewInfo:
                            var view = MyApp.Types.TemplateViews.Find(info.Id);
                            if (view != null)
                            {
                                args = new IdeContextMenuActionEventArgs(action, view.Uri, view);
                            }
                            break;

                        case KeyRefType.FormulaInfo:
                            var formula = MyApp.Types.Formulas.Find(info.Id);
                            if (formula != null)
                            {
                                args = new IdeContextMenuActionEventArgs(action, formula.Uri, formula);
                            }
                            break;
                    }

                    // Reference types with no case here, and ids that resolve to nothing, leave
                    // `args` null. The action is then not run and the result is false.
                    if (args != null)
                    {
                        action.OnContextMenuAction(args);
                        return args.Handled;
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        public override bool AddToChart(IEnumerable<string> uris)
        {
            // The `&&` short-circuits, so with no explorer form these overloads return false
            // without forwarding.
            return Shown && IdeExplorer.AddToChart(uris);
        }
        public override bool AddToChart(IEnumerable<string> uris, bool validate, bool activate)
        {
            return Shown && IdeExplorer.AddToChart(uris, validate, activate);
        }
        public override bool AddToChart(IEnumerable<string> uris, BaseType baseType)
        {
            return Shown && IdeExplorer.AddToChart(uris, baseType);
        }
        public override bool AddToChart(IEnumerable<string> uris, BaseTypeAttribute attributes)
        {
            return Shown && IdeExplorer.AddToChart(uris, attributes);
        }

        public override bool AddToChart(string uri)
        {
            return Shown && IdeExplorer.AddToChart(uri);
        }
        public override void SendToChart(int cmdId, string name, IEnumerable<string> uris)
        {
            // Send-to calls go to the IDE manager and are made even when the explorer is not
            // shown.
            MyApp.IdeManager.SendToChart(cmdId, name, uris);
        }
        public override void SendToChart(string uri)
        {
            MyApp.IdeManager.SendToChart(uri);
        }
        public override void AddSendToChartCmds(CommandBar cmdBar)
        {
            IdeMenusImpl.AddSendToChartCmds(cmdBar, false);
        }
        public override void AddSendToChartCmds(CommandBar cmdBar, bool beginGroup)
        {
            IdeMenusImpl.AddSendToChartCmds(cmdBar, beginGroup);
        }

        public override void AddToWorkspace(string uri)
        {
            // The model is added to the main workspace whether or not the explorer is shown.
            // Re-raising the after-select event makes a selected workspace node show the new
            // content.
            MyApp.IdeMain.Workspace.AddModel(uri);
            // Refresh the current content if it is a workspace
            if (Folders.SelNodeRefType == KeyRefType.Workspace)
            {
                Folders.RaiseOnAfterSelect();
            }
        }
        public override void AddToWorkspace(IEnumerable<string> uris)
        {
            MyApp.IdeMain.Workspace.AddModels(uris);
            // Refresh the current content if it is a workspace
            if (Folders.SelNodeRefType == KeyRefType.Workspace)
            {
                Folders.RaiseOnAfterSelect();
            }
        }

        public override void SyncWorkspaces(Model model)
        {
            // Workspace sync is skipped completely when no explorer form exists.
            if (Shown)
            {
                MyApp.IdeManager.SyncWorkspaces(IdeExplorer, model);
            }
        }
        public override void SyncWorkspaces(Model model, bool children)
        {
            if (Shown)
            {
                MyApp.IdeManager.SyncWorkspaces(IdeExplorer, model, children);
            }
        }
        public override void SyncWorkspaces(IEnumerable<Model> models)
        {
            if (Shown)
            {
                MyApp.IdeManager.SyncWorkspaces(IdeExplorer, models);
            }
        }
        public override void SyncWorkspaces(IEnumerable<Model> models, bool children)
        {
            if (Shown)
            {
                MyApp.IdeManager.SyncWorkspaces(IdeExplorer, models, children);
            }
        }
        public override void SendToWorkspace(int cmdId, string name, IEnumerable<string> uris)
        {
            MyApp.IdeManager.SendToWorkspace(cmdId, name, uris);
        }
        public override void SendToWorkspace(string uri)
        {
            MyApp.IdeManager.SendToWorkspace(uri);
        }
        public override void AddSendToWorkspaceCmds(CommandBar cmdBar)
        {
            IdeMenusImpl.AddSendToWorkspaceCmds(cmdBar, false);
        }
        public override void AddSendToWorkspaceCmds(CommandBar cmdBar, bool beginGroup)
        {
            IdeMenusImpl.AddSendToWorkspaceCmds(cmdBar, beginGroup);
        }

        public override void AddToGroup(IEnumerable<int> ids)
        {
            // Adding to a group needs the explorer's model manager, so it happens only when the
            // explorer is shown. Creating a group goes through `MyApp.IdeFolders` with no such
            // check.
            if (Shown)
            {
                IdeExplorer.Manager.AddToGroup(ids);
            }
        }
        public override void AddToGroup(IEnumerable<string> uris)
        {
            if (Shown)
            {
                IdeExplorer.Manager.AddToGroup(uris);
            }
        }
        public override void CreateGroup(IEnumerable<int> modelIds)
        {
            MyApp.IdeFolders.CreateGroup(modelIds);
        }
        public override void CreateGroup(SearchCriteria criteria)
        {
            MyApp.IdeFolders.CreateGroup(criteria);
        }
        public override void AddInsertToGroupCmds(CommandBar cmdBar)
        {
            IdeMenusImpl.AddInsertToGroupCmds(cmdBar, false);
        }
        public override void AddInsertToGroupCmds(CommandBar cmdBar, bool beginGroup)
        {
            IdeMenusImpl.AddInsertToGroupCmds(cmdBar, beginGroup);
        }

        public override void Activate()
        {
            // Activation is skipped when the explorer is already the active tab.
            if (Shown && !IdeExplorer.IsActiveTab())
            {
                IdeExplorer.Activate() ;
            }
        }
        public override bool IsActiveTab()
        {
            return Shown && IdeExplorer.IsActiveTab();
        }
        public void SetViewMode(IdeViewMode mode)
        {
            if (Shown)
            {
                IdeExplorer.ViewMode = mode;
            }
        }

        public override IdeViewMode ViewMode
        {
            get
            {
                // With no form, this falls back to `IdeViewMode.None` rather than the form's mode.
                return Shown ? IdeExplorer.ViewMode : IdeViewMode.None;
            }
        }
        public override CaptionBar CaptionBar
        {
            get
            {
                return Shown ? IdeExplorer.CaptionBar : null;
            }
        }
        public override IdeBrowserExt Browser
        {
            get
            {
                return Shown ? IdeExplorer.Browser : null;
            }
        }
        public ModelManager Manager
        {
            get
            {
                return Shown ? IdeExplorer.Manager : null;
            }
        }
        public override FiltersViewExt Filters
        {
            get
            {
                return Shown ? IdeExplorer.FiltersView1 : null;
            }
        }
        public override AxXtremeReportControl.AxReportControl Control
        {
            get
            {
                // Reads the report control through the form's browser, and is null when the
                // explorer is not shown.
                return Shown ? IdeExplorer.Browser.Control : null;
            }
        }

        public override void Abort()
        {
            if (Shown)
            {
                IdeExplorer.Abort();
            }
        }
        public override void Reset()
        {
            if (Shown == false)
            {
                return;
            }

            // Uses this class's own `CaptionBar` and `Browser` properties, which check `Shown`
            // again. The browser's columns are then reset with `IdeViewMode.None`.
            CaptionBar.Reset();
            Browser.Reset();
            Browser.ShowColumns(IdeViewMode.None);
        }
        public void ResetCache()
        {
            if (Shown)
            {
                // Every `ResetCache` overload passes to the filters view only while the form
                // exists.
                Filters.ResetCache();
            }
        }
        public void ResetCache(KeyRefType type)
        {
            if (Shown)
            {
                Filters.ResetCache(type);
            }
        }
        public void ResetCache(int id, KeyRefType type)
        {
            if (Shown)
            {
                Filters.ResetCache(id, type);
            }
        }
        public void ResetCache(KeyInfo info)
        {
            if (Shown)
            {
                Filters.ResetCache(info);
            }
        }
        public override void SelectBrowser()
        {
            if (Shown)
            {
                IdeExplorer.SelectBrowser();
            }
        }
        public override void ShowFiltersPane()
        {
            if (Shown)
            {
                IdeExplorer.ShowFiltersPane();
            }
        }
        public override void HideFiltersPane()
        {
            if (Shown)
            {
                IdeExplorer.HideFiltersPane();
            }
        }
        public override bool IsFiltersPaneShown
        {
            get
            {
                return Shown && IdeExplorer.IsFiltersPaneShown();
            }
        }
        public override bool Shown
        {
            get
            {
                // Shown means only that the main window currently holds an explorer form. Each
                // access reads that again, so the result follows the form's lifetime.
                return IdeExplorer != null;
            }
        }
        private frmExplorer IdeExplorer
        {
            get
            {
                return MyApp.IdeMain.IdeExplorer;
            }
        }

        public void Initialize(IdeComExt ideCom, IdeAppExt ideApp)
        {
            Logger.Add("Initializing Explorer...");
            // Logs before the base initialization, which receives the shared IDE object and the
            // application object.
            base.Initialize(ideCom, ideApp);
        }
    }
}
