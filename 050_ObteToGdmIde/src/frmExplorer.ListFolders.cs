/*
 * Fills the explorer's report list (rptModels) with rows for the node selected in the Folders
 * tree: shared I/O groups, saved data charts and workspaces, their folders, the simple-store and
 * I/O-spec folders, and plugins. Each List method follows the same order: set _ViewMode, show the
 * report columns, add one record per entry (icon item, name, description, and a Tag that
 * identifies the entry), call rptModels.Populate, then raise the browser's populate event.
 * GetSavedFolderUris reads the rows selected in that list and turns their string tags into URIs.
 * SelectSharedGroup drives the tree instead, selecting a group node by its key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxXtremeTaskPanel;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using XtremeCommandBars;
using XtremeDockingPane;
using XtremeReportControl;

namespace ObteTo.Gdm.Ide
{
    internal partial class frmExplorer:IdeFormExt, IBrowserCtlExt,
        IWorkspaceCtlExt, IPersistenceStore, IPersistence, IDataChartCtlExt
    {
        //----------------------------------------------------------------
        private void SelectSharedGroup(GroupInfo group)
        {
            // Notify that the group has been loaded
            if (group == null)
                return;

            // Nothing happens if the shared groups node is missing, and a null group was already
            // rejected above.
            TreeNode GroupNode;

            GroupNode = Folders.FindNode(KeyInfo.GetKey(KeyRefType.Groups), true);      // The I/O Groups in the shared area of the tree
            if (GroupNode == null)
                return;

            // A partial node is expanded before its children are searched, so the group's child
            // node can be looked up under it.
            if (GroupNode.IsPartialNode())
                GroupNode.Expand();

            // Raise the event to be triggered by the TreeNode being selected
            Folders.RaiseOnAfterSelect(GroupNode.FindNode(KeyInfo.GetKey(KeyRefType.Group, group.Id, group.Code), false));
        }

        /// <summary>
        /// Lists every shared group as a row, with the I/O group icon, the trimmed name and the
        /// trimmed description.
        /// </summary>
        private void ListSharedGroups()
        {
            Group drGroup;
            ReportRecord RecordAdded;

            _ViewMode = IdeViewMode.XtremeListBox;
            _IdeBrowser.ShowColumns(IdeViewMode.XtremeReport);

            foreach (var drGroup2 in Data.SharedGroups)
            {
                drGroup = drGroup2;
                RecordAdded = rptModels.Records.Add();
                RecordAdded.AddItem(string.Empty).Icon = (int)Forms.GdmImage.IoGroup;
                RecordAdded.AddItem(Strings.Trim(drGroup.Name));
                RecordAdded.AddItem(Strings.Trim(drGroup.Description));
                // Unlike the other lists, the tag holds the Group object itself, not a key string.
                RecordAdded.Tag = drGroup;
            }

            // The records added above appear only once Populate has run. The populate event comes
            // after it, so handlers see the finished rows.
            rptModels.Populate();
            _IdeBrowser.RaiseOnPopulate();
        }

        //----------------------------------------------------------------
        private void ListSavedFolders()
        {
            KeyInfo SelKey;
            IEnumerable<StoreData> Stores;

            SelKey = Folders.SelNodeInfo;

            _ViewMode = IdeViewMode.XtremeListBox;
            _IdeBrowser.ShowColumns(IdeViewMode.XtremeReport);
            // The selected node's key decides the rows. Any ref type other than the two handled
            // adds no rows, but the list is still populated and the event is still raised.
            switch ((KeyRefType)SelKey.RefType)
            {
                case KeyRefType.SavedStores:
                    // Inside the saved stores, the key code picks the server directory: "528"
                    // lists DataCharts and "527" lists Workspaces. Any other code adds nothing.
                    switch (SelKey.Code)
                    {
                        case "528":
                            Stores = ServerStore.GetDirectory("DataCharts").GetStoreInfos();
                            foreach (StoreData Lp in Stores)
                            {
                                ReportRecord reportRecord = rptModels.Records.Add();
                                reportRecord.AddItem(string.Empty).Icon = (int)Forms.GdmImage.DataChart;
                                reportRecord.AddItem(Strings.Trim(Lp.Name));
                                reportRecord.AddItem(Strings.Trim(Lp.Description));
                                // The tag is the store name as a string, which is what
                                // GetSavedFolderUris selects on.
                                reportRecord.Tag = Lp.Name;
                            }
                            break;
                        case "527":
                            Stores = ServerStore.GetDirectory("Workspaces").GetStoreInfos();
                            foreach (StoreData Lp in Stores)
                            {
                                ReportRecord reportRecord1 = rptModels.Records.Add();
                                reportRecord1.AddItem(string.Empty).Icon = (int)Forms.GdmImage.Workspace;
                                reportRecord1.AddItem(Strings.Trim(Lp.Name));
                                reportRecord1.AddItem(Strings.Trim(Lp.Description));
                                reportRecord1.Tag = Lp.Name;
                            }
                            break;
                    }
                    break;
                // The saved store folders level shows two fixed rows, one per directory. Each is
                // tagged with the SavedStores key whose code the case above switches on, so each
                // row leads to that directory's listing.
                case KeyRefType.SavedStoreFolders:
                    string description;
                    description = ResModule.LoadResString(442);
                    ReportRecord reportRecord3 = rptModels.Records.Add();
                    reportRecord3.AddItem(string.Empty).Icon = (int)Forms.GdmImage.DataChartFolderSaved;
                    reportRecord3.AddItem("DataCharts");
                    reportRecord3.AddItem(description);
                    reportRecord3.Tag = KeyInfo.GetKey(KeyRefType.SavedStores, "528");
                    description = ResModule.LoadResString(443);
                    ReportRecord reportRecord2 = rptModels.Records.Add();
                    reportRecord2.AddItem(string.Empty).Icon = (int)Forms.GdmImage.WorkspaceFolderSaved;
                    reportRecord2.AddItem("Workspaces");
                    reportRecord2.AddItem(description);
                    reportRecord2.Tag = KeyInfo.GetKey(KeyRefType.SavedStores, "527");
                    break;
            }
            rptModels.Populate();
            _IdeBrowser.RaiseOnPopulate();
        }

        //----------------------------------------------------------------
        private StringCollection GetSavedFolderUris()
        {
            KeyInfo  sKeyInfo;
            StringCollection sList;
            sKeyInfo = Folders.SelNodeInfo;
            // Capacity is the number of selected rows, an upper bound, because group rows and
            // non-string tags are filtered out below.
            sList = new StringCollection { Capacity = rptModels.SelectedRows.Count };
            // The selected tree node's code must match the one used by ListSavedFolders. "528"
            // yields datachart URIs, "527" yields workspace URIs, and any other code returns an
            // empty collection.
            switch (sKeyInfo.Code)
            {
                case "528":
                    // Only non-group rows whose record tag is a string are kept, for example the
                    // store-name rows added by ListSavedFolders. Each name becomes a URI under the
                    // "datachart" scheme name.
                    foreach (var sFilter in rptModels.SelectedRows.Cast<ReportRow>().Where(rw => ((!rw.GroupRow) && (rw.Record.Tag is string))).Select(rw => (string)rw.Record.Tag))
                    sList.Add(UriBase.GetUri("datachart", sFilter));
                    break;
                case "527":
                    // The same filter is used here, with each selected workspace name turned into
                    // a "workspace" URI.
                    foreach (var sRule in rptModels.SelectedRows.Cast<ReportRow>()
                        .Where(rw => ((!rw.GroupRow) && (rw.Record.Tag is string))).Select(rw => (string)rw.Record.Tag))
                        sList.Add(UriBase.GetUri("workspace", sRule));
                    break;
            }
            return sList;
        }

        //----------------------------------------------------------------
        private void ListFolders()
        {
            KeyInfo SelKey;
            ReportRecord ReportRecordAdded;
            SelKey = Folders.SelNodeInfo;

            _ViewMode = IdeViewMode.XtremeListBox;
            _IdeBrowser.ShowColumns(IdeViewMode.XtremeReport);
            switch ((KeyRefType)SelKey.RefType)
            {
                // The top-level tree nodes are scanned. The node whose own key type is
                // SimpleStores is replaced in the list by its children, and every other top-level
                // node is listed as itself.
                case KeyRefType.SimpleStores:
                    foreach (TreeNode Lf in Folders.Nodes)
                    {
                        if ((KeyRefType)KeyInfo.GetRefType(Lf.Name) == KeyRefType.SimpleStores)
                        {
                            foreach (TreeNode Ld in Lf.Nodes)
                            {
                                ReportRecordAdded = rptModels.Records.Add();
                                // The icon index comes from the id part of the node's key name,
                                // not from a fixed image.
                                ReportRecordAdded.AddItem(string.Empty).Icon = KeyInfo.GetId(Ld.Name);
                                ReportRecordAdded.AddItem(Ld.Text);
                                // The description column shows the trimmed node Tag, or an empty
                                // string when the Tag is null.
                                ReportRecordAdded.AddItem(Ld.Tag != null ? Strings.Trim(Ld.Tag.ToString()) : string.Empty);
                                // The tag keeps the node's key name, so a row can be matched back
                                // to its tree node.
                                ReportRecordAdded.Tag = Ld.Name;
                            }
                        }
                        else
                        {
                            ReportRecordAdded = rptModels.Records.Add();
                            ReportRecordAdded.AddItem(string.Empty).Icon = KeyInfo.GetId(Lf.Name);
                            ReportRecordAdded.AddItem(Lf.Text);
                            ReportRecordAdded.AddItem(Lf.Tag != null ? Strings.Trim(Lf.Tag.ToString()) : string.Empty);
                            ReportRecordAdded.Tag = Lf.Name;
                        }
                    }
                    // This case populates here, and again after the switch.
                    rptModels.Populate();
                    break;
                // The I/O specs level shows one "Models" row, tagged with a Model key of id 0 and
                // an empty code.
                case KeyRefType.IoSpecs:
                    ReportRecordAdded = rptModels.Records.Add();
                    ReportRecordAdded.AddItem(string.Empty).Icon = (int)Forms.GdmImage.ModelDetails;
                    ReportRecordAdded.AddItem("Models");
                    ReportRecordAdded.AddItem(ResModule.LoadResString(402));
                    ReportRecordAdded.Tag = KeyInfo.GetKey(KeyRefType.Model, 0, string.Empty);
                    break;
                // The spec folders level shows five fixed grouping rows: category, supplier,
                // package, template and view. Each is tagged with a key of its own ref type, id 0
                // and an empty code, with its description loaded from the resource module.
                case KeyRefType.IoSpecFolders:
                    ReportRecordAdded = rptModels.Records.Add();
                    ReportRecordAdded.AddItem(string.Empty).Icon = (int)Forms.GdmImage.ModelCategories;
                    ReportRecordAdded.AddItem("By Category");
                    ReportRecordAdded.AddItem(ResModule.LoadResString(207));
                    ReportRecordAdded.Tag = KeyInfo.GetKey(KeyRefType.Category, 0, string.Empty);

                    ReportRecordAdded = rptModels.Records.Add();
                    ReportRecordAdded.AddItem(string.Empty).Icon = (int)Forms.GdmImage.ModelSuppliers;
                    ReportRecordAdded.AddItem("By Supplier");
                    ReportRecordAdded.AddItem(ResModule.LoadResString(208));
                    ReportRecordAdded.Tag = KeyInfo.GetKey(KeyRefType.Supplier, 0, string.Empty);

                    ReportRecordAdded = rptModels.Records.Add();
                    ReportRecordAdded.AddItem(string.Empty).Icon = (int)Forms.GdmImage.ModelPackages;
                    ReportRecordAdded.AddItem("By Package");
                    ReportRecordAdded.AddItem(ResModule.LoadResString(460));
                    ReportRecordAdded.Tag = KeyInfo.GetKey(KeyRefType.Package, 0, string.Empty);

                    ReportRecordAdded = rptModels.Records.Add();
                    ReportRecordAdded.AddItem(string.Empty).Icon = (int)Forms.GdmImage.ModelTemplates;
                    ReportRecordAdded.AddItem("By Template");
                    ReportRecordAdded.AddItem(ResModule.LoadResString(209));
                    ReportRecordAdded.Tag = KeyInfo.GetKey(KeyRefType.Template, 0, string.Empty);

                    ReportRecordAdded = rptModels.Records.Add();
                    ReportRecordAdded.AddItem(string.Empty).Icon = (int)Forms.GdmImage.ModelViews;
                    ReportRecordAdded.AddItem("By View");
                    ReportRecordAdded.AddItem(ResModule.LoadResString(224));
                    ReportRecordAdded.Tag = KeyInfo.GetKey(KeyRefType.View, 0, string.Empty);
                    break;
            }
            rptModels.Populate();
            _IdeBrowser.RaiseOnPopulate();
        }

        //----------------------------------------------------------------
        private void ListPlugins()
        {
            // Rows are built from the children of the plugins tree node.
            _ViewMode = IdeViewMode.XtremeListBox;
            _IdeBrowser.ShowColumns(IdeViewMode.XtremeReport);
            foreach (TreeNode tn in Folders.PluginsNode.Nodes)
            {
                ReportRecord Re = rptModels.Records.Add();
                // The first item gets no icon, unlike the other lists.
                Re.AddItem(string.Empty);
                Re.AddItem(tn.Text);
                Re.AddItem(tn.Tag != null ? Strings.Trim(tn.Tag.ToString()) : string.Empty);
                // The tag holds the plugin node's name, and the description is the trimmed node
                // Tag, or empty when the Tag is null.
                Re.Tag = tn.Name;
            }
            rptModels.Populate();
            _IdeBrowser.RaiseOnPopulate();
        }
    }
}
