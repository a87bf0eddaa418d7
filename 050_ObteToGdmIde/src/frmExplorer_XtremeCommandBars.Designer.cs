using System;
using System.Linq;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.Ide {
    partial class frmExplorer
    {
	    private void frmExplorer_IdeFolderAfterSelect(object sender, ObteTo.Gdm.Extensibility.IdeFolderNodeEventArgs e)
        {
            KeyInfo info = e.NodeInfo;
            if (this._RestoreSel || !(base.IsKeyOwned(info) || this._Plugins.IsKeyOwned(info)))
                return;
            this.FiltersView1.Abort();
            this.HideFiltersPane(info);
            base.Menus.ClearFilter();
            this._IdeBrowser.Abort();
            this._IdeBrowser.ClearFilter();
            base.ClearStatusText();
            switch(info.RefType) {
            case KeyRefType.AnalyticalModelsNode:
            case KeyRefType.ModelsNode:
                this._AllowedViews = Extensibility.IdeViewMode.Models | Extensibility.IdeViewMode.Model | Extensibility.IdeViewMode.Profile | Extensibility.IdeViewMode.Version | Extensibility.IdeViewMode.Group;
                this._ViewMode = Extensibility.IdeViewMode.Models;
                this._IdeBrowser.Reset();
                this.cbModels.InfoText = null;
                this.SetCaption(info);
                this.ListFolders();
                e.Handled = true;
                break;
            case KeyRefType.PluginsNode:
                this._AllowedViews = Extensibility.IdeViewMode.Models;
                this._ViewMode = Extensibility.IdeViewMode.Models;
                this._IdeBrowser.Reset();
                this.cbModels.InfoText = (null);
                this.SetCaption(info);
                this.ListPlugins();
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelsFolder:
            case KeyRefType.ModelsFolder:
            case KeyRefType.FavoriteModelsFolder:
            case KeyRefType.RecentlyModelsFolder:
                this._AllowedViews = Extensibility.IdeViewMode.Models | Extensibility.IdeViewMode.Model;
                this._ViewMode = this._ViewInfo.Models;
                this.SetCaption(info);
                this.BrowseModels(true);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelKey:
            case KeyRefType.AnalyticalModelElementKey:
            case KeyRefType.ModelKey:
            case KeyRefType.SavedModel:
            case KeyRefType.CustomModel:
                this._AllowedViews = Extensibility.IdeViewMode.Model | Extensibility.IdeViewMode.Profile | Extensibility.IdeViewMode.Version | Extensibility.IdeViewMode.Group;
                this._ViewMode = this._ViewInfo.Model;
                this.SetCaption(info);
                this.BrowseModels(true);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsFolder:
            case KeyRefType.ModelProfilesFolder:
            case KeyRefType.FavoriteModelProfilesFolder:
                this._AllowedViews = Extensibility.IdeViewMode.Profile | Extensibility.IdeViewMode.Version;
                this._ViewMode = this._ViewInfo.Profile;
                this.SetCaption(info);
                this.BrowseModels(true);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelKeyElementsFolder:
            case KeyRefType.ModelKeyElementsFolder:
            case KeyRefType.RecentlyModelProfilesFolder:
                this._AllowedViews = Extensibility.IdeViewMode.Version;
                this._ViewMode = this._ViewInfo.Profile;
                this.SetCaption(info);
                this.BrowseModels(true);
                e.Handled = true;
                break;
            case KeyRefType.ModelProfileKey:
                this._AllowedViews = Extensibility.IdeViewMode.Version;
                if (!this._ViewMode.HasFlag(this._AllowedViews))
                    this._ViewMode = Extensibility.IdeViewMode.Version;
                this.SetCaption(info);
                this.BrowseModels(true);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionKey:
            case KeyRefType.ModelProfileElementKey:
                this._AllowedViews = Extensibility.IdeViewMode.Version;
                if (!this._ViewMode.HasFlag(this._AllowedViews))
                    this._ViewMode = Extensibility.IdeViewMode.Version;
                this.SetCaption(info);
                this.BrowseModels(true);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionDetailKey:
            case KeyRefType.VersionKey:
                this._AllowedViews = Extensibility.IdeViewMode.Version | Extensibility.IdeViewMode.Group;
                if (!this._ViewMode.HasFlag(this._AllowedViews))
                    this._ViewMode = Extensibility.IdeViewMode.Version;
                this.SetCaption(info);
                this.BrowseModels(true);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsNode:
            case KeyRefType.ModelVersionsNode:
            case KeyRefType.ModelVersionsFolder:
                this._AllowedViews = Extensibility.IdeViewMode.Group | Extensibility.IdeViewMode.Version;
                this._ViewMode = this._ViewInfo.Version;
                this.SetCaption(info);
                this.BrowseModels(true);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsGroupsNode:
            case KeyRefType.FavoriteModelVersionsFolder:
                this._AllowedViews = Extensibility.IdeViewMode.Group;
                this._ViewMode = Extensibility.IdeViewMode.Group;
                this._IdeBrowser.Reset();
                this.cbModels.InfoText = (null);
                this.SetCaption(info);
                this._IdeBrowser.ShowGroups(base.Data.LocalGroups);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsSharedGroupsNode:
            case KeyRefType.ModelVersionsSharedGroupsNode:
                this._AllowedViews = Extensibility.IdeViewMode.Group;
                this._ViewMode = Extensibility.IdeViewMode.Group;
                this._IdeBrowser.Reset();
                this.cbModels.InfoText = (null);
                this.SetCaption(info);
                this.ListSharedGroups();
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsGlobalGroupsNode:
            case KeyRefType.ModelVersionsGlobalGroupsNode:
                this._AllowedViews = Extensibility.IdeViewMode.Group;
                this._ViewMode = Extensibility.IdeViewMode.Group;
                this._IdeBrowser.Reset();
                this.cbModels.InfoText = (null);
                this.SetCaption(info);
                this._IdeBrowser.ShowGroups(base.Data.GlobalGroups);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsGroupsFolder:
            case KeyRefType.ModelVersionsGroupsFolder:
                this._AllowedViews = Extensibility.IdeViewMode.Group | Extensibility.IdeViewMode.Version;
                this._ViewMode = this._ViewInfo.Group;
                this.SetCaption(info);
                this.BrowseModels(true);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsSharedGroupsFolder:
            case KeyRefType.ModelVersionsSharedGroupsFolder:
                if (info.Id > 0) {
                    this._AllowedViews = Extensibility.IdeViewMode.Group | Extensibility.IdeViewMode.Version;
                    this._ViewMode = this._ViewInfo.Group;
                    this.SetCaption(info);
                    this.BrowseModels(true);
                } else {
                    this._AllowedViews = Extensibility.IdeViewMode.Group;
                    this._ViewMode = Extensibility.IdeViewMode.Group;
                    this._IdeBrowser.Reset();
                    this.cbModels.InfoText = (null);
                    this.SetCaption(info);
                    this._IdeBrowser.ShowGroups(base.Data.SharedGroups.FindChild(info.Id).ChildGroups);
                    e.Handled = true;
                }
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsTemplatesNode:
            case KeyRefType.FavoriteModelVersionTemplatesFolder:
                this._AllowedViews = Extensibility.IdeViewMode.None;
                this._ViewMode = Extensibility.IdeViewMode.None;
                this._IdeBrowser.Reset();
                this.cbModels.InfoText = (null);
                this.SetCaption(info);
                this._IdeBrowser.ShowTemplates(base.Data.Templates);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsTemplateViewsNode:
            case KeyRefType.ModelVersionsTemplateViewsNode:
                this._AllowedViews = Extensibility.IdeViewMode.None;
                this._ViewMode = Extensibility.IdeViewMode.None;
                this._IdeBrowser.Reset();
                this.cbModels.InfoText = (null);
                this.SetCaption(info);
                this._IdeBrowser.ShowTemplateViews(base.Data.TemplateViews);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsNewTemplateNode:
            case KeyRefType.AnalyticalModelVersionsNewTemplateViewNode:
                break;
            case KeyRefType.AnalyticalModelVersionsTemplatesFolder:
            case KeyRefType.FavoriteModelVersionTemplateFolder:
                this._AllowedViews = Extensibility.IdeViewMode.None;
                this._ViewMode = Extensibility.IdeViewMode.None;
                if (info.Id > 0) {
                    this.SetCaption(info);
                    this.BrowseModels(true);
                } else {
                    this._IdeBrowser.Reset();
                    this.cbModels.InfoText = (null);
                    this.SetCaption(info);
                    this.ListCategories();
                }
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsSuppliersNode:
                this._AllowedViews = Extensibility.IdeViewMode.None;
                this._ViewMode = Extensibility.IdeViewMode.None;
                this._IdeBrowser.Reset();
                this.cbModels.InfoText = (null);
                this.SetCaption(info);
                this.ListSuppliers();
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsPackagesNode:
            case KeyRefType.ModelVersionsPackagesNode:
                this._AllowedViews = Extensibility.IdeViewMode.None;
                this._ViewMode = Extensibility.IdeViewMode.None;
                this._IdeBrowser.Reset();
                this.cbModels.InfoText = (null);
                this.SetCaption(info);
                this.ListPackages();
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsNode_View:
            case KeyRefType.AnalyticalModelVersionsNode_View_ModelAttrs:
            case KeyRefType.AnalyticalModelVersionsNode_View_Series:
            case KeyRefType.AnalyticalModelVersionsNode_Forecast:
            case KeyRefType.AnalyticalModelVersionsTemplatesFolder_View:
            case KeyRefType.AnalyticalModelVersionTemplateView_View:
            case KeyRefType.ModelVersionsTemplatesFolder:
            case KeyRefType.ModelVersionsNode_View:
            case KeyRefType.ModelVersionsTemplatesFolder_View:
            case KeyRefType.ModelVersionsNode_View_ModelAttrs:
            case KeyRefType.ModelVersionsNode_View_Series:
            case KeyRefType.ModelVersionsNode_Forecast:
            case KeyRefType.ModelVersionTemplateView_View:
            case KeyRefType.AnalyticalModelTemplateView_View:
            case KeyRefType.FavoriteModelVersionTemplatesFolder_View:
            case KeyRefType.FavoriteModelVersionTemplateFolder_View:
            case KeyRefType.RecentlyModelVersionTemplatesFolder_View:
            case KeyRefType.RecentlyModelVersionTemplateFolder_View:
            case KeyRefType.ModelTemplateView_View:
                this._AllowedViews = Extensibility.IdeViewMode.None;
                this._ViewMode = Extensibility.IdeViewMode.None;
                this.SetCaption(info);
                this.BrowseModels(true);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionTemplateView:
            case KeyRefType.ModelVersionTemplateView:
            case KeyRefType.AnalyticalModelTemplateView:
            case KeyRefType.ModelTemplateView:
            case KeyRefType.RecentlyModelVersionTemplateFolder:
            case KeyRefType.RecentlyModelVersionTemplatesFolder:
                this._AllowedViews = Extensibility.IdeViewMode.None;
                this._ViewMode = Extensibility.IdeViewMode.None;
                this.SetCaption(info);
                this.BrowseModels(true);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsFormulaViewsNode:
            case KeyRefType.ModelVersionsFormulasNode:
                this._AllowedViews = Extensibility.IdeViewMode.None;
                this._ViewMode = Extensibility.IdeViewMode.None;
                this._IdeBrowser.Reset();
                this.cbModels.InfoText = (null);
                this.SetCaption(info);
                this._IdeBrowser.ShowFormulas(base.Types.Formulas);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsFormulasFolder_View:
                this._AllowedViews = Extensibility.IdeViewMode.None;
                this._ViewMode = Extensibility.IdeViewMode.None;
                this.SetCaption(info);
                this.BrowseModels(true);
                e.Handled = true;
                break;
            case KeyRefType.AnalyticalModelVersionsModelAttrsNode:
            case KeyRefType.ModelVersionsModelAttrsNode:
            case KeyRefType.ModelVersionSavedFoldersNode:
                this._AllowedViews = Extensibility.IdeViewMode.None;
                this._ViewMode = Extensibility.IdeViewMode.None;
                this._IdeBrowser.Reset();
                this.cbModels.InfoText = (null);
                this.SetCaption(info);
                this.ListSavedFolders();
                e.Handled = true;
                break;
            default:
                if (this._Plugins.IsKeyOwned(info)) {
                    this._AllowedViews = Extensibility.IdeViewMode.None;
                    this._ViewMode = Extensibility.IdeViewMode.None;
                    base.Menus.PopulateAvailableCommands(info, this);
                    this._SelNode = info;
                    this.cbModels.Reset();
                    this._IdeBrowser.Reset();
                    this.FiltersView1.ClearFilters();
                    this._IdeBrowser.ShowColumns(Extensibility.IdeViewMode.None);
                }
                break;
            }
            if (e.Handled)
                this._SelNode = info;
        }

        /// <summary>Selects a group's node under the tree of its own kind (private, shared or global).</summary>
        private void SelectGroup(API.GroupInfo group) => SelectGroup(group, group == null ? ObteTo.Gdm.API.GroupKind.None : Data.GetGroupKind(group));

        private void SelectGroup(API.GroupInfo group, ObteTo.Gdm.API.GroupKind kind)
        {
            if (group == null)
                return;
            API.Groups groups = null;
            System.Windows.Forms.TreeNode parent = null;
            KeyRefType kr = 0;
            switch (kind) {
            case ObteTo.Gdm.API.GroupKind.Private:
                kr = KeyRefType.ModelVersionsGroupsFolder;
                parent = base.Folders.FindNode(KeyInfo.GetKey(KeyRefType.AnalyticalModelVersionsGroupsNode), true);
                groups = base.Data.LocalGroups;
                break;
            case ObteTo.Gdm.API.GroupKind.Shared:
                kr = KeyRefType.ModelVersionsSharedGroupsFolder;
                parent = base.Folders.FindNode(KeyInfo.GetKey(KeyRefType.ModelVersionsSharedGroupsNode), true);
                groups = base.Data.SharedGroups;
                break;
            case ObteTo.Gdm.API.GroupKind.Global:
                kr = KeyRefType.AnalyticalModelVersionsGroupsFolder;
                parent = base.Folders.FindNode(KeyInfo.GetKey(KeyRefType.ModelVersionsGlobalGroupsNode), true);
                groups = base.Data.GlobalGroups;
                break;
            }
            if ((null == groups) || (null == parent))
                return;
            string key = KeyInfo.GetKey(kr, group.Id, group.Code);
            StringCollection keys = new StringCollection() { key };
            if (group.ParentId > 0)
                while (null != group && group.ParentId != 0)
                {
                    group = groups.FindChild(group.ParentId);
                    if (group != null)
                        keys.Add(KeyInfo.GetKey(kr, group.Id, group.Code));
                }
            if (kind == ObteTo.Gdm.API.GroupKind.Shared && null != group) {
                var shared = base.Data.FindSharedGroupParent(group.Id);
                if (shared != null)
                    keys.Add(KeyInfo.GetKey(kr, shared.Id, shared.Code));
            }
            keys.Reverse();
            if (parent.IsPartialNode())
                parent.Expand();
            foreach (string s in keys)
            {
                parent = parent.FindNode(s, false);
                if (parent == null)
                    break;
                if (parent != null)
                {
                    if (String.CompareOrdinal(parent.Name, key) == 0)
                        break;
                    if (parent.IsPartialNode())
                        parent.Expand();
                }
            }
            if (parent != null)
                base.Folders.RaiseOnAfterSelect(parent);
        }

        private void SelectTemplate(API.TemplateInfo info)
        {
            if (info == null)
                return;
            System.Windows.Forms.TreeNode parent = base.Folders.FindNode(KeyInfo.GetKey(KeyRefType.AnalyticalModelVersionsTemplatesNode), true);
            if (parent == null)
                return;
            string key = KeyInfo.GetKey(KeyRefType.AnalyticalModelVersionsTemplatesFolder, info.Id, info.Code);
            StringCollection keys = new StringCollection() { key };
            if (info.ParentId > 0)
                while (null != info && info.ParentId != 0)
                {
                    info = base.Data.Templates.FindChild(info.ParentId);
                    if (null != info)
                        keys.Add(KeyInfo.GetKey(KeyRefType.AnalyticalModelVersionsTemplatesFolder, info.Id, info.Code));
                }
            keys.Reverse();
            if (parent.IsPartialNode())
                parent.Expand();
            foreach (string s in keys)
            {
                parent = parent.FindNode(s, false);
                if (parent != null)
                {
                    if (String.CompareOrdinal(parent.Name, key) == 0)
                        break;
                    if (parent.IsPartialNode())
                        parent.Expand();
                }
            }
            if (parent != null)
                base.Folders.RaiseOnAfterSelect(parent);
        }

        private void SelectTemplateView(API.TemplateInfo info)
        {
            if (info == null)
                return;
            System.Windows.Forms.TreeNode parent = base.Folders.FindNode(KeyInfo.GetKey(KeyRefType.AnalyticalModelVersionsTemplateViewsNode), true);
            if (parent == null)
                return;
            if (parent.IsPartialNode())
                parent.Expand();
            base.Folders.RaiseOnAfterSelect(parent.FindNode(KeyInfo.GetKey(KeyRefType.ModelTemplateView, info.Id, info.Code), false));
        }

        private void SelectFormula(API.FormulaInfo info)
        {
            if (info == null || base.Folders.FormulasNode == null)
                return;
            if (base.Folders.FormulasNode.IsPartialNode())
                base.Folders.FormulasNode.Expand();
            base.Folders.RaiseOnAfterSelect(base.Folders.FormulasNode.FindNode(KeyInfo.GetKey(KeyRefType.Formula, info.Id, info.Name), false));
        }

        private void SelectPackage(string key)
        {
            if (key == null)
                return;
            System.Windows.Forms.TreeNode parent = base.Folders.FindNode(KeyInfo.GetKey(KeyRefType.ModelVersionsPackagesNode), true);
            if (parent == null)
                return;
            if (parent.IsPartialNode())
                parent.Expand();
            base.Folders.RaiseOnAfterSelect(parent.FindNode(key, false));
        }

        private void ListPackages()
        {
            this._ViewMode = Extensibility.IdeViewMode.Models;
            this._IdeBrowser.ShowColumns(Extensibility.IdeViewMode.None);
            this.rptModels.Columns.DeleteAll();
            this.rptModels.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Visible);
            this.rptModels.Columns.Add(1, "Name", 100, ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.AllowDrag | ReportColumnOption.Visible);
            foreach (NodeItem info in base.Types.DataPackages.ToCommodities()) {
                var record = this.rptModels.Records.Add();
                record.AddItem(string.Empty).Icon = 1149;
                record.AddItem(Core.Strings.Trim(info.Value));
                record.Tag = KeyInfo.GetKey(KeyRefType.DataPackageKey, info.Id, info.Name);
            }
            this.rptModels.Populate();
            this._IdeBrowser.RaiseOnPopulate();
        }

        private void SelectSupplier(API.DataSupplier supplier)
        {
            if (supplier == null)
                return;
            System.Windows.Forms.TreeNode parent = base.Folders.FindNode(KeyInfo.GetKey(KeyRefType.AnalyticalModelVersionsSuppliersNode), true);
            if (parent == null)
                return;
            if (parent.IsPartialNode())
                parent.Expand();
            base.Folders.RaiseOnAfterSelect(parent.FindNode(KeyInfo.GetKey(KeyRefType.DataSupplierKey, supplier.Id, supplier.Code), false));
        }

        private void ListSuppliers()
        {
            this._ViewMode = Extensibility.IdeViewMode.Models;
            this._IdeBrowser.ShowColumns(Extensibility.IdeViewMode.All);
            this._IdeBrowser.CustomKey = KeyRefType.AnalyticalModelVersionsSuppliersNode.ToString();
            this.rptModels.Columns.DeleteAll();
            this.rptModels.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Visible);
            this.rptModels.Columns.Add(1, "Name", 100, ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.AllowDrag | ReportColumnOption.Visible);
            this.rptModels.Columns.Add(2, "Code", 75, ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.AllowRemove | ReportColumnOption.Groupable | ReportColumnOption.AllowDrag | ReportColumnOption.Visible);
            this.rptModels.Columns.Add(3, "Description", 200, ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.AllowRemove | ReportColumnOption.Groupable | ReportColumnOption.AllowDrag | ReportColumnOption.Visible);
            this.rptModels.Columns.Add(4, "Uri", 100, ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.AllowRemove | ReportColumnOption.Groupable | ReportColumnOption.AllowDrag);
            this._IdeBrowser.RestoreState(KeyRefType.AnalyticalModelVersionsSuppliersNode.ToString());
            foreach (API.DataSupplier info in base.Types.DataSuppliers.Where(p => p.HasSets())) {
                var record = this.rptModels.Records.Add();
                record.AddItem(string.Empty).Icon = 1146;
                record.AddItem(Core.Strings.Trim(info.Name));
                record.AddItem(Core.Strings.Trim(info.Code));
                record.AddItem(Core.Strings.Trim(info.Details));
                record.AddItem(Core.Strings.Trim(info.Uri));
                record.Tag = info;
            }
            this.rptModels.Populate();
            this._IdeBrowser.RaiseOnPopulate();
        }

        private void SelectCategory(string code)
        {
            if (code == null)
                return;
            System.Windows.Forms.TreeNode parent = base.Folders.FindNode(KeyInfo.GetKey(KeyRefType.AnalyticalModelVersionsCategoriesNode), true);
            if (parent == null)
                return;
            if (parent.IsPartialNode())
                parent.Expand();
            base.Folders.RaiseOnAfterSelect(parent.FindNode(KeyInfo.GetKey(KeyRefType.CategoryKey, Core.Strings.Trim(code.GetFragment(0))), false));
        }

        private void ListCategories()
        {
            this._ViewMode = Extensibility.IdeViewMode.Models;
            this._IdeBrowser.ShowColumns(Extensibility.IdeViewMode.All);
            this._IdeBrowser.CustomKey = KeyRefType.AnalyticalModelVersionsCategoriesNode.ToString();
            this.rptModels.Columns.DeleteAll();
            this.rptModels.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Visible);
            this.rptModels.Columns.Add(1, "Code", 100, ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.AllowRemove | ReportColumnOption.Groupable | ReportColumnOption.AllowDrag);
            this.rptModels.Columns.Add(2, "Name", 100, ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.Groupable | ReportColumnOption.AllowDrag | ReportColumnOption.Visible);
            this.rptModels.Columns.Add(3, "Uri", 100, ReportColumnOption.Resizable | ReportColumnOption.Sortable | ReportColumnOption.AllowRemove | ReportColumnOption.Groupable | ReportColumnOption.AllowDrag);
            this._IdeBrowser.RestoreState(KeyRefType.AnalyticalModelVersionsCategoriesNode.ToString());
            foreach (API.CategoryInfo info in base.Types.Categories) {
                var record = this.rptModels.Records.Add();
                record.AddItem(string.Empty).Icon = 1120;
                record.AddItem(Core.Strings.Trim(info.Code));
                record.AddItem(Core.Strings.Trim(info.DisplayName));
                record.AddItem(info.Uri);
                record.Tag = info.Uri;
            }
            this.rptModels.Populate();
            this._IdeBrowser.RaiseOnPopulate();
        }
    }
}
