/*
 * Runs a resource manager window: a tree lists access types and their resources, and the report
 * list beside it shows folders, resources or sources depending on the kind of key on the selected
 * node. tvResources_AfterSelect parses the node name into _SelKeyInfo, looks up _SelType and sets
 * _CmdFlags. Every command handler reads this shared selection state, and Load ends by selecting
 * the root node so that the state is set before any command can run. Create, delete, copy and
 * paste all work on the rows of rptSources, and the tree is updated to match. Permission checks go
 * through PolicyControl, using URIs built from the type name, the resource and the source. Load
 * builds the command bars, docking panes and tree, and FormClosing saves their layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using XtremeReportControl;
using XtremeCommandBars;
using XtremeDockingPane;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Types
{
    internal partial class frmResources : Form
    {
        /// <summary>
        /// View identifiers passed to ShowColumns. The one in use is kept both in rptSources.Tag
        /// and in _SelView, so a column set is rebuilt only when the view actually changes.
        /// </summary>
        private const int FOLDER_COLUMNS = 1;
        private const int RESOURCE_COLUMNS = 2;
        private const int SOURCE_COLUMNS = 3;

        /// <summary>
        /// Notification codes compared with e.code in CmdBar1_ControlNotify. The first means the
        /// filter edit text changed; the second means its buddy button was clicked.
        /// </summary>
        private const int NotifyEditChanged = 768;
        private const int NotifyBuddyButtonClicked = 4106;

        /// <summary>
        /// Manager that every data operation goes through: access types, resources, sources, add
        /// dialogs, the API and policy control.
        /// </summary>
        private readonly TypesManager _MngRef;
        /// <summary>
        /// When true, the details pane can be shown and double-clicking a source loads its preview.
        /// When false, the details pane is only ever closed.
        /// </summary>
        private readonly bool _Extended;
        /// <summary>
        /// Column view currently in rptSources. It starts at FOLDER_COLUMNS, so the first
        /// ShowColumns call saves folder layout only if columns already exist.
        /// </summary>
        private int _SelView = 1;
        /// <summary>
        /// Created in Load in both the ribbon and the toolbar branch. ShowFolders, ShowDBResources
        /// and ShowDBSources write to it, so it must exist before any tree node is selected.
        /// </summary>
        private CommandBarEdit _CmdUri;
        /// <summary>
        /// Filter edit whose text drives rptSources.FilterText. ClearDataList resets it together
        /// with its buddy button.
        /// </summary>
        private CommandBarEdit _CmdFilter;
        /// <summary>
        /// Popup bar reused for every right-click menu. It is cleared both before building and
        /// after showing, so it never keeps controls from an earlier menu.
        /// </summary>
        private CommandBar _CmdPopup;
        /// <summary>
        /// Set on each tree selection and read by CmdBar1_UpdateEvent to enable or disable
        /// commands.
        /// </summary>
        private MenuCmdFlag _CmdFlags;
        /// <summary>
        /// Access type found from the id of the selected node's key. Its Name is the first fragment
        /// of every URI built here.
        /// </summary>
        private AccessType _SelType;
        private KeyInfo _SelKeyInfo;
        private TreeNode _SelNode;
        /// <summary>
        /// Resource and source pair of the preview in the details pane, or null after
        /// ClearDataGrid. DeleteSource compares it with the deleted names to decide whether to
        /// clear the preview.
        /// </summary>
        private ModelUri _Uri;
        /// <summary>
        /// Re-entrancy guard for RefreshResources. It is cleared in a finally block.
        /// </summary>
        private bool _IsBusy;

        /// <summary>
        /// Only stores the manager and the mode. The tree and all lists are built later, in the
        /// Load handler.
        /// </summary>
        public frmResources(TypesManager manager, bool extended)
        {
            InitializeComponent();
            _MngRef = manager;
            _Extended = extended;
        }

        //////////////////////////////////////////////////////////////////////////

        #region Create

        private void CreateResource()
        {
            // Any dialog result other than OK leaves both the tree and the list untouched.
            if (_MngRef.ShowAddResource(_SelKeyInfo.Id, null) != DialogResult.OK)
            {
                return;
            }

            // After the dialog, the manager exposes the created item through SelResource.
            NodeItem item = _MngRef.SelResource;
            // The tree node name and the record tag use the same Resource key built from the type
            // id and the name. This lets a double-click in Type view find the child node by the
            // row's tag.
            _SelNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.Resource, _SelKeyInfo.Id, item.Name), item.Name, "1123", "1123");

            // The three cells follow the RESOURCE_COLUMNS layout: icon, shield (left empty here)
            // and the name in cell 2, which DeleteResource and PasteFromClipboard read.
            ReportRecord record = rptSources.Records.Add();
            record.AddItem(String.Empty).Icon = 1123;
            record.AddItem(String.Empty);
            record.AddItem(Strings.Trim(item.Name));
            record.Tag = KeyInfo.GetKey(KeyRefType.Resource, _SelKeyInfo.Id, item.Name);

            // The list is repopulated before SelectRow so that the new record has a row to select.
            rptSources.Populate();
            rptSources.SelectRow(record);
        }

        private void CreateSource()
        {
            // Passes the id and the code of the selected resource, so the new source is added
            // under that resource.
            if (_MngRef.ShowAddSource(_SelKeyInfo.Id, _SelKeyInfo.Code, null) != DialogResult.OK)
            {
                return;
            }

            // The manager exposes the created source through SelSource. Its Value, not its Name,
            // becomes the displayed text.
            NodeItem item = _MngRef.SelSource;

            ReportRecord record = rptSources.Records.Add();
            record.AddItem(String.Empty).Icon = 1124;
            record.AddItem(String.Empty);
            record.AddItem(ObteTo.Gdm.Core.Strings.Trim(Convert.ToString(item.Value)));
            // Every source record carries the same tag, the Source key of its parent resource. The
            // source's own name therefore lives only in cell 2.
            record.Tag = KeyInfo.GetKey(KeyRefType.Source, _SelKeyInfo.Id, _SelKeyInfo.Code);

            rptSources.Populate();
            rptSources.SelectRow(record);
        }

        #endregion

        //////////////////////////////////////////////////////////////////////////

        #region Delete

        private void DeleteSource()
        {
            // Checks a general delete right on access types first. Checks on the individual URIs
            // follow after the user confirms.
            if (PolicyControl.CanDelete(MetaType.AccessTypes))
            {
                StringCollection uris = new StringCollection();
                StringCollection names = new StringCollection();

                // Source names are read from cell 2 of each selected row. names and uris are
                // filled in the same order, so index i refers to the same source in both.
                IEnumerable<string> items = from rw in rptSources.SelectedRows.Cast<ReportRow>()
                                            select Convert.ToString(rw.Record[2].Value);

                foreach (string item in items)
                {
                    names.Add(item);
                    uris.Add(UriBase.GetUri(MetaType.AccessTypes, _SelType.Name, _SelKeyInfo.Code, item));
                }

                // With one source, the prompt shows its name and a denial reports its URI. With
                // several, the prompt shows the count and all URIs are checked in one call; a
                // denial then names no URI.
                if (uris.Count == 1)
                {
                    if (TaskDialog.Show(ResModule.LoadResString(167, names[0]),
                        TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.No)
                    {
                        return;
                    }

                    if (!PolicyControl.CanDelete(uris[0]))
                    {
                        ErrorDialog.Show(GenericError.AccessDenied, uris[0], TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
                        return;
                    }
                }
                else
                {
                    if (TaskDialog.Show(ResModule.LoadResString(209, uris.Count),
                        TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) == TaskDialogButton.No)
                    {
                        return;
                    }

                    if (!PolicyControl.CanDelete(uris))
                    {
                        ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
                        return;
                    }
                }

                // If the manager reports failure, the method stops before touching the selection
                // or the preview.
                if (!_MngRef.DeleteSources(_SelKeyInfo.Id, _SelKeyInfo.Code, names))
                {
                    return;
                }

                // Moves the list selection to its first row.
                rptSources.ExecSelCmd(ListSelectMethod.First);
                
                // The preview is cleared only if it shows a deleted source: its category must
                // equal this resource code and its code must equal one of the deleted names,
                // ignoring case. Example: a preview of ("Sales", "Q1") with "q1" deleted is
                // cleared.
                if (_Uri != null && names.Any(sp => String.Compare(_Uri.Category, _SelKeyInfo.Code, StringComparison.OrdinalIgnoreCase) == 0
                        && String.Compare(_Uri.Code, sp, StringComparison.OrdinalIgnoreCase) == 0))
                {
                    ClearDataGrid();
                }

                // Gives focus back to the report list.
                rptSources.Select();
            }
            else
            {
                ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
            }
        }

        private void DeleteResource()
        {
            // Same two-stage check as DeleteSource: the general delete right here, the resource
            // URI after confirmation.
            if (PolicyControl.CanDelete(MetaType.AccessTypes))
            {
                // Reads only the first selected row. CmdBar1_UpdateEvent enables Delete in Type
                // view only when exactly one row is selected.
                string code = (rptSources.SelectedRows.get_Row(0).Record[2].Value).ToString();

                // Only an explicit Yes continues; closing the prompt any other way cancels.
                if (TaskDialog.Show(ResModule.LoadResString(347, code),
                    TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) != TaskDialogButton.Yes)
                {
                    return;
                }

                // The URI has no source fragment, only the type name and the resource code.
                string uri = ObteTo.Gdm.Base.UriBase.GetUri(MetaType.AccessTypes, _SelType.Name, code);
                if (!PolicyControl.CanDelete(uri))
                {
                    ErrorDialog.Show(GenericError.AccessDenied, uri, TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
                    return;
                }

                // A failed delete returns before the tree is touched.
                if (!_MngRef.DeleteResource(_SelKeyInfo.Id, code))
                {
                    return;
                }

                // Removes from the selected type node the child whose name is the Resource key for
                // this code, the same key that CreateResource and LoadDBResources assign.
                tvResources.SelectedNode.Nodes.Remove(tvResources.SelectedNode.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.Resource, _SelKeyInfo.Id, code), false));
                rptSources.ExecSelCmd(ListSelectMethod.First);
                rptSources.Select();
            }
            else
            {
                ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
            }
        }

        #endregion

        //////////////////////////////////////////////////////////////////////////

        #region Clipboard

        private void CopyToClipboard()
        {
            // One URI per selected row. In Type view the resource code comes from the row tag's
            // key. In Resource view the selected resource is the middle fragment and the source
            // name comes from cell 2. Any other view produces an empty list, which is still handed
            // to SetUris.
            List<string> values = new List<string>();

            if (_SelKeyInfo.RefType == KeyRefType.Type)
            {
                values.AddRange(from ReportRow rw in rptSources.SelectedRows.Cast<ReportRow>()
                                select UriBase.GetUri(MetaType.AccessTypes, _SelType.Name, KeyInfo.GetCode(rw.Record.Tag as string)));
            }
            else if (_SelKeyInfo.RefType == KeyRefType.Resource)
            {
                values.AddRange(from ReportRow rw in rptSources.SelectedRows.Cast<ReportRow>()
                                select UriBase.GetUri(MetaType.AccessTypes, _SelType.Name, _SelKeyInfo.Code, 
                                    rw.Record[2].Value.ToString()));
            }

            ClipboardManager.SetUris(values);
        }

        private void PasteFromClipboard()
        {
            // Nothing happens unless the clipboard holds URIs; the current selection is then left
            // as it is.
            if (!ClipboardManager.ContainsUris())
            {
                return;
            }

            // The set ignores case, so rows match clipboard URIs regardless of how either side is
            // cased.
            HashSet<string> uris = new HashSet<string>(ClipboardManager.GetUris(), StringComparer.OrdinalIgnoreCase);
            // Clears the current selection. Each row is then selected exactly when its URI, built
            // the same way as in CopyToClipboard, is in the set. Paste therefore selects matching
            // rows and creates nothing.
            rptSources.SelectedRows.DeleteAll();

            if (_SelKeyInfo.RefType == KeyRefType.Type)
            {
                foreach (ReportRow rw in rptSources.Rows)
                {
                    rw.Selected = uris.Contains(UriBase.GetUri(MetaType.AccessTypes, _SelType.Name, KeyInfo.GetCode(rw.Record.Tag as string)));
                }
            }
            else if (_SelKeyInfo.RefType == KeyRefType.Resource)
            {
                foreach (ReportRow rw in rptSources.Rows)
                {
                    rw.Selected = uris.Contains(UriBase.GetUri(MetaType.AccessTypes, _SelType.Name, _SelKeyInfo.Code, 
                        rw.Record[2].Value.ToString()));
                }
            }
        }

        #endregion

        //////////////////////////////////////////////////////////////////////////

        #region ShowDataList

        private void LoadSourceData(int accessTypeId, string resource, string source)
        {
            // ClearDataGrid sets _Uri to null. The next steps set it to the new pair even when
            // access is then refused.
            ClearDataGrid();

            string uri = UriBase.GetUri(MetaType.AccessTypes, _SelType.Name, resource, source);
            _Uri = new ModelUri(resource, source);

            // The general read right on access types is checked before the permission for this
            // specific source URI.
            if (PolicyControl.CanRead(MetaType.AccessTypes))
            {
                Permission permission = PolicyControl.GetPermission(uri);
                
                // The preview only reads, so it needs Retrieve and Execute, as the tree does to
                // show a resource as accessible; a source that lacks either is refused.
                if (permission.HasFlag(Permission.Read | Permission.Execute))
                {
                    using (new WaitCursor())
                    {
                        switch (_SelType.AccessorType)
                        {
                        }
                    }
                }
                else
                {
                    // The error names the source URI; the general denial below names none.
                    ErrorDialog.Show(GenericError.AccessDenied, uri, TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
                }
            }
            else
            {
                ErrorDialog.Show(GenericError.AccessDenied, TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
            }

            // The pane title shows the source URI whether or not access was granted.
            SetDataGridTitle(uri);
        }

        private void ShowDBSources()
        {
            // The sources view asks for the details pane; ShowDataGrid decides from _Extended
            // whether it really opens.
            ShowDataGrid = true;
            ClearDataList();
            // Clears the rows and switches to the three-column icon, shield and name layout before
            // new records are added.
            ShowColumns(SOURCE_COLUMNS);

            // The URI box shows type and resource, the parent of every listed source.
            _CmdUri.Text = UriBase.GetUri(MetaType.AccessTypes, _SelType.Name, _SelKeyInfo.Code);

            using (new WaitCursor())
            {
                // The empty pattern lists all sources.
                StringCollection sources = _MngRef.API.GetSources(_SelKeyInfo.Id, _SelKeyInfo.Code, String.Empty);

                // An API error is shown, but the loop below still runs over whatever list was
                // returned.
                if (_MngRef.API.HasException)
                {
                    TaskDialog.Show(ResModule.LoadResString(177, _SelKeyInfo.Code),
                        _MngRef.API.Exception, TaskDialogIcon.Stop, TaskDialogButton.OK, null, null);
                }

                // Resets the report filter text.
                rptSources.FilterText = String.Empty;
                bool hasPermission = false;

                foreach (string source in sources)
                {
                    ReportRecord record = rptSources.Records.Add();
                    record.AddItem(String.Empty).Icon = 1124;

                    // The shield column is made visible only if at least one SetColumnShield call
                    // returned true. If none did, column 1 stays hidden.
                    if (record.AddItem(String.Empty).SetColumnShield(GetPermission(_SelType.Name, _SelKeyInfo.Code, source)))
                    {
                        hasPermission = true;
                    }

                    record.AddItem(Strings.Trim(source));
                    // Same shared parent tag as in CreateSource; the source name is cell 2.
                    record.Tag = KeyInfo.GetKey(KeyRefType.Source, _SelKeyInfo.Id, _SelKeyInfo.Code);
                }

                rptSources.Columns.Find(1).Visible = hasPermission;
                rptSources.Populate();
            }
        }

        private void ShowDBResources()
        {
            // A null result from the manager becomes an empty list, so a type without resources
            // shows an empty view.
            NodeItems resources = _MngRef.GetResources(_SelType.Id) ?? new NodeItems();

            // Resource lists never use the details pane.
            ShowDataGrid = false;
            ClearDataList();
            ShowColumns(RESOURCE_COLUMNS);

            // The URI box shows only the type, the parent of every listed resource.
            _CmdUri.Text = UriBase.GetUri(MetaType.AccessTypes, _SelType.Name);

            using (new WaitCursor())
            {
                bool hasPermission = false;

                foreach (NodeItem item in resources)
                {
                    ReportRecord record = rptSources.Records.Add();
                    record.AddItem(String.Empty).Icon = 1123;

                    if (record.AddItem(String.Empty).SetColumnShield(GetPermission(_SelType.Name, item.Name)))
                    {
                        hasPermission = true;
                    }

                    record.AddItem(Strings.Trim(item.Name));
                    // _SelType.Id equals _SelKeyInfo.Id here, because _SelType was looked up by
                    // that id. The tag therefore matches the child node names in the tree.
                    record.Tag = KeyInfo.GetKey(KeyRefType.Resource, _SelType.Id, item.Name);
                }

                rptSources.Columns.Find(1).Visible = hasPermission;
                rptSources.Populate();
            }
        }

        /// <summary>
        /// Lists one row per child of the root node whose id maps to an access type. Nodes with no
        /// matching type are skipped.
        /// </summary>
        private void ShowFolders()
        {
            ShowDataGrid = false;
            ClearDataList();
            ShowColumns(FOLDER_COLUMNS);

            // Literal URI shown for the root folder view.
            _CmdUri.Text = @"accessor://";

            using (new WaitCursor())
            {
                foreach (TreeNode node in tvResources.Nodes[0].Nodes)
                {
                    AccessType item = _MngRef.AccessTypes.Find(KeyInfo.GetId(node.Name));

                    if (item != null)
                    {
                        ReportRecord record = rptSources.Records.Add();
                        // Folder rows have four cells, matching the icon, name, accessor and
                        // description columns of FOLDER_COLUMNS.
                        record.AddItem(String.Empty).Icon = 1122;
                        record.AddItem(Strings.Trim(item.Name));
                        record.AddItem(Strings.Trim(item.Accessor));
                        record.AddItem(Strings.Trim(item.Description));
                        // The tag is the tree node's name, so a double-click finds that type node
                        // among the root's children.
                        record.Tag = node.Name;
                    }
                }

                rptSources.Populate();
            }
        }

        /// <summary>
        /// Builds an access-type URI from the given fragments. Example: (type, resource) gives a
        /// resource URI; (type, resource, source) gives a source URI.
        /// </summary>
        private Permission GetPermission(params string[] fragments)
        {
            return PolicyControl.GetPermission(UriBase.GetUri(MetaType.AccessTypes, fragments));
        }

        #endregion

        //////////////////////////////////////////////////////////////////////////

        #region Other Methods

        private void ClearDataList()
        {
            // Empties the filter and hides its buddy button. CmdBar1_ControlNotify shows the
            // button again once text is typed.
            _CmdFilter.Text = String.Empty;
            _CmdFilter.BuddyButtonId = 0;

            // Deletes the records and repopulates so the list shows empty at once; the report
            // filter text is then reset.
            rptSources.Records.DeleteAll();
            rptSources.Populate();
            rptSources.FilterText = String.Empty;

            // Clearing the list always clears the preview as well.
            ClearDataGrid();
        }

        private void ClearDataGrid()
        {
            // Dropping _Uri tells DeleteSource that no preview is shown any more.
            _Uri = null;

            SetDataGridTitle(String.Empty);
            // Binds the grid to a table produced by a new object, replacing the previous preview
            // data.
            dgData.DataSource = new ObteTo.DataLibrary.NormeZa().ToDataTable();
            // Removes the property entries of the previous preview.
            lvProps.Items.Clear();
        }

        private void SetDataGridTitle(string source)
        {
            // Trimming makes a whitespace-only source count as empty, so the bare title is shown.
            if (!String.IsNullOrEmpty(Strings.Trim(source)))
            {
                DkPane2.FindPane(2).Title = @"Details: " + source;
            }
            else
            {
                DkPane2.FindPane(2).Title = @"Details";
            }
        }

        /// <summary>
        /// The getter returns whether pane 2 of DkPane2 is closed. In extended mode the setter
        /// opens or closes that pane according to value. Otherwise the setter ignores value and
        /// calls ClosePane only when the getter returns true.
        /// </summary>
        private bool ShowDataGrid
        {
            get { return DkPane2.IsPaneClosed(2); }
            set
            {
                if (_Extended)
                {
                    if (value)
                    {
                        DkPane2.ShowPane(2);
                    }
                    else
                    {
                        DkPane2.ClosePane(2);
                    }
                }
                else
                {
                    if (ShowDataGrid)
                    {
                        DkPane2.ClosePane(2);
                    }
                }
            }
        }

        /// <summary>
        /// Folder layout is saved only when leaving or re-entering the folder view with columns
        /// present. Resource and source layouts are never saved or restored.
        /// </summary>
        private void ShowColumns(int type)
        {
            if (_SelView == FOLDER_COLUMNS && rptSources.Columns.Count > 0)
            {
                SettingsManager.SaveState(rptSources.GetStateKey(_SelView), rptSources);
            }

            // Rows are always cleared, even when the column set is kept.
            rptSources.Records.DeleteAll();
            rptSources.Populate();

            switch (type)
            {
                case FOLDER_COLUMNS:
                    // rptSources.Tag holds the view whose columns are built. Columns are rebuilt
                    // only when it differs from the requested view. Example: Type view to Resource
                    // view changes Tag from 2 to 3 and rebuilds, even though both layouts have the
                    // same three columns.
                    if (Convert.ToInt32(Conversion.Val(rptSources.Tag)) != FOLDER_COLUMNS)
                    {
                        rptSources.Tag = FOLDER_COLUMNS;
                        rptSources.Columns.DeleteAll();
                        rptSources.Columns.Add(0, "Icon", 1700, String.Empty, ReportColumnOption.Autosize);
                        rptSources.Columns.Add(1, "Name", 75, ReportColumnOption.Autosize | ReportColumnOption.Draggable | ReportColumnOption.Groupable | ReportColumnOption.Reorderable | ReportColumnOption.Sortable | ReportColumnOption.Resizable);
                        rptSources.Columns.Add(2, "Accessor", 125, ReportColumnOption.Draggable | ReportColumnOption.Groupable | ReportColumnOption.Removable | ReportColumnOption.Reorderable | ReportColumnOption.Sortable | ReportColumnOption.Resizable);
                        rptSources.Columns.Add(3, "Description", 100, ReportColumnOption.Autosize | ReportColumnOption.Draggable | ReportColumnOption.Groupable | ReportColumnOption.Removable | ReportColumnOption.Reorderable | ReportColumnOption.Sortable | ReportColumnOption.Resizable);
                        // The only restore of a saved column layout. It pairs with the saves in
                        // this method and in FormClosing.
                        SettingsManager.RestoreState(rptSources.GetStateKey(type), rptSources);
                    }
                    break;
                case RESOURCE_COLUMNS:
                    if (Convert.ToInt32(Conversion.Val(rptSources.Tag)) != RESOURCE_COLUMNS)
                    {
                        rptSources.Tag = RESOURCE_COLUMNS;
                        rptSources.Columns.DeleteAll();
                        rptSources.Columns.Add(0, "Icon", 1700, String.Empty, ReportColumnOption.Autosize);
                        rptSources.Columns.Add(1, "Shield", 1620, String.Empty, ReportColumnOption.Autosize);
                        rptSources.Columns.Add(2, "Name", 100, ReportColumnOption.Autosize | ReportColumnOption.Draggable | ReportColumnOption.Groupable | ReportColumnOption.Sortable | ReportColumnOption.Resizable);
                    }
                    break;
                case SOURCE_COLUMNS:
                    if (Convert.ToInt32(Conversion.Val(rptSources.Tag)) != SOURCE_COLUMNS)
                    {
                        rptSources.Tag = SOURCE_COLUMNS;
                        rptSources.Columns.DeleteAll();
                        rptSources.Columns.Add(0, "Icon", 1700, String.Empty, ReportColumnOption.Autosize);
                        rptSources.Columns.Add(1, "Shield", 1620, String.Empty, ReportColumnOption.Autosize);
                        rptSources.Columns.Add(2, "Name", 100, ReportColumnOption.Autosize | ReportColumnOption.Draggable | ReportColumnOption.Groupable | ReportColumnOption.Sortable | ReportColumnOption.Resizable);
                    }
                    break;
            }

            // Recorded after switching, so the next call knows which layout it is leaving.
            _SelView = type;
        }

        #endregion

        //////////////////////////////////////////////////////////////////////////

        #region Events

        #region rptSources

        private void rptSources_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            // Passes the key release and the mouse-up handler to SimulateMenuEvent, which keeps
            // the context-menu logic in that one handler.
            rptSources.SimulateMenuEvent(e, rptSources_MouseUpEvent);
        }

        private void rptSources_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
        {
            // Only a right-button release opens a menu; other buttons are ignored.
            if (e.GetMouseButtons() != MouseButtons.Right)
            {
                return;
            }

            ReportHitTestInfo hitTest = rptSources.HitTest(e.x, e.y);

            if (hitTest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea)
            {
                // A right-click on empty space clears the selection, so the menu's Delete and Copy
                // commands are disabled through CmdBar1_UpdateEvent.
                if (hitTest.Row == null)
                {
                    rptSources.SelectedRows.DeleteAll();
                }

                // Builds the menu from command ids; the enabled state of each item comes from
                // CmdBar1_UpdateEvent. Clearing after ShowPopup leaves the bar empty for the next
                // click.
                _CmdPopup.Clear();
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.NewDataResource);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete, CommandBarControlOption.BeginGroup);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Copy, CommandBarControlOption.BeginGroup);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Paste);
                _CmdPopup.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.BeginGroup);
                _CmdPopup.ShowPopup();
                _CmdPopup.Clear();
            }
            else if (hitTest.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
            {
                // A right-click on the header opens the column chooser instead.
                _MngRef.ShowSelectColumns(rptSources);
            }
        }

        private void rptSources_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e)
        {
            // Group header rows have no record to act on and are ignored.
            if (e.IsGroupRow())
            {
                return;
            }

            switch (_SelKeyInfo.RefType)
            {
                // In Resource view the rows are sources. The tag key's Code is the resource and
                // cell 2 is the source name. A preview loads only in extended mode.
                case KeyRefType.Resource:
                    if (_Extended)
                    {
                        KeyInfo key = new KeyInfo(Convert.ToString(e.row.Record.Tag));
                        LoadSourceData(key.Id, key.Code, Convert.ToString(e.row.Record[2].Value));
                    }
                    break;
                default:
                    // In the other views each row tag equals the name of a child of the selected
                    // node, so a double-click moves the tree selection down one level. That raises
                    // AfterSelect again, which reloads the list.
                    tvResources.SelectedNode = tvResources.SelectedNode.Nodes[Convert.ToString(e.row.Record.Tag)];
                    tvResources.SelectedNode.EnsureVisible();
                    break;
            }
        }

        private void rptSources_DrawItem(object sender, AxXtremeReportControl._DReportControlEvents_DrawItemEvent e)
        {
            // Every item draw goes through HighlightFilter, which receives the draw event.
            rptSources.HighlightFilter(e);
        }

        #endregion

        #region tvResources

        private void tvResources_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // All selection state comes from the node name: the parsed key and the access type
            // found by its id.
            _SelNode = e.Node;
            _SelKeyInfo = new KeyInfo(e.Node.Name);
            _SelType = _MngRef.AccessTypes.Find(_SelKeyInfo.Id);

            // Resource and Type views get the same flags and differ only in the list shown. Any
            // other node gets None, which disables every command that checks a flag.
            switch (_SelKeyInfo.RefType)
            {
                case KeyRefType.Resource:
                    ShowDBSources();
                    _CmdFlags = MenuCmdFlag.NotNullNode | MenuCmdFlag.SourceSelect |
                        MenuCmdFlag.SourceCopy | MenuCmdFlag.SourcePaste;
                    break;
                case KeyRefType.Type:
                    ShowDBResources();
                    _CmdFlags = MenuCmdFlag.NotNullNode | MenuCmdFlag.SourceSelect |
                        MenuCmdFlag.SourceCopy | MenuCmdFlag.SourcePaste;
                    break;
                default:
                    ShowFolders();
                    _CmdFlags = MenuCmdFlag.None;
                    break;
            }
        }

        #endregion

        #region CmdBar1

        private void CmdBar1_ControlNotify(object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent e)
        {
            // Only the filter edit's notifications are handled.
            switch (e.control.Id)
            {
                case CmdIds.Filter:
                    if (e.code == NotifyEditChanged)
                    {
                        // The buddy button is shown only while the filter has text, and each
                        // change refilters the list at once.
                        _CmdFilter.BuddyButtonId = !String.IsNullOrEmpty(_CmdFilter.Text)
                            ? CmdIds.FilterResults : 0;
                        rptSources.FilterText = _CmdFilter.Text;
                        rptSources.Populate();
                    }
                    else if (e.code == NotifyBuddyButtonClicked)
                    {
                        // Clicking the buddy button clears the filter and shows every row again.
                        _CmdFilter.Text = String.Empty;
                        _CmdFilter.BuddyButtonId = 0;
                        rptSources.FilterText = _CmdFilter.Text;
                        rptSources.Populate();
                    }
                    break;
            }
        }

        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                // New acts according to the view. In the folder view it does nothing.
                case CmdIds.New:
                    if (_SelKeyInfo.RefType == KeyRefType.Type)
                    {
                        CreateResource();
                    }
                    else if (_SelKeyInfo.RefType == KeyRefType.Resource)
                    {
                        CreateSource();
                    }
                    break;
                // Calls CreateResource without checking the view; CmdBar1_UpdateEvent enables this
                // command only in Type view.
                case CmdIds.NewDataResource:
                    CreateResource();
                    break;
                case CmdIds.NewDataSource:
                    CreateSource();
                    break;
                // Delete removes a resource in Type view and sources in Resource view; in other
                // views it does nothing.
                case CmdIds.Delete:
                    if (_SelKeyInfo.RefType == KeyRefType.Type)
                    {
                        DeleteResource();
                    }
                    else if (_SelKeyInfo.RefType == KeyRefType.Resource)
                    {
                        DeleteSource();
                    }
                    break;
                case CmdIds.History:
                    // Audit report for the selected access type's URI.
                    _MngRef.Security.ShowAuditReport(_SelType.Uri, null, true);
                    break;
                case CmdIds.Copy:
                    CopyToClipboard();
                    break;
                case CmdIds.Paste:
                    PasteFromClipboard();
                    break;
                case CmdIds.Refresh:
                    RefreshResources();
                    break;
            }
        }

        /// <summary>
        /// Called for each control to refresh its enabled state from _CmdFlags, the kind of view
        /// and the current selection.
        /// </summary>
        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            CommandBarControl item = e.control;

            switch (e.control.Id)
            {
                case CmdIds.New:
                    item.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.NotNullNode);
                    break;
                case CmdIds.NewDataResource:
                    item.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.NotNullNode) && _SelKeyInfo.RefType == KeyRefType.Type;
                    break;
                case CmdIds.NewDataSource:
                    item.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.NotNullNode) && _SelKeyInfo.RefType == KeyRefType.Resource;
                    break;
                case CmdIds.Delete:
                    // Example: Resource view with three rows selected is enabled; Type view with
                    // two rows selected is disabled; any other view is disabled.
                    item.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.SourceSelect) && (_SelKeyInfo.RefType == KeyRefType.Resource
                        ? rptSources.SelectedRows.Count > 0 : _SelKeyInfo.RefType == KeyRefType.Type ? rptSources.SelectedRows.Count == 1 : false);
                    break;
                case CmdIds.Copy:
                    item.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.SourceCopy) && rptSources.SelectedRows.Count > 0;
                    break;
                case CmdIds.Paste:
                    // Paste is enabled only while the clipboard holds URIs.
                    item.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.SourcePaste) && ClipboardManager.ContainsUris();
                    break;
                case CmdIds.Refresh:
                    item.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.NotNullNode);
                    break;
                case CmdIds.History:
                    // History also needs the audit feature to be on and the policy that disables
                    // history reports to be off.
                    item.Enabled = _CmdFlags.HasFlag(MenuCmdFlag.NotNullNode) && _MngRef.FeatureControl.AuditHistory
                        && !GroupPolicies.DisableHistoryReport;
                    break;
            }
        }

        #endregion

        #region Form

        /// <summary>
        /// Layout is suspended while the bars and panes are built. The tree is loaded only after
        /// ResumeLayout.
        /// </summary>
        private void frmResources_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            Icon = GlobalResources.LoadGlbResIcon(1121);
            // Restores the form's saved state, passing 55 and 65 along with the form.
            SettingsManager.RestoreState(this, 55, 65);
            SettingsManager.ApplyTheme(this);

            tvResources.ImageList = ResourceManager.SmallImageList;
            lvProps.SmallImageList = ResourceManager.SmallImageList;

            CmdBar1.Icons = ResourceManager.MenuIcons;
            CmdBar1.EnableActions();
            // Each action is registered once by id; the ribbon or toolbar below and the shortcuts
            // only refer to these ids.
            CmdBar1.AddAction(CmdIds.NewDataResource, "New", String.Empty, ResModule.LoadResMenuString(CmdIds.NewDataResource), true, false, true);
            CmdBar1.AddAction(CmdIds.Delete, "Delete", String.Empty, ResModule.LoadResMenuString(CmdIds.Delete), true, false, true);
            CmdBar1.AddAction(CmdIds.Copy, "Copy", String.Empty, ResModule.LoadResMenuString(CmdIds.Copy), true, false, true);
            CmdBar1.AddAction(CmdIds.Paste, "Paste", String.Empty, ResModule.LoadResMenuString(CmdIds.Paste), true, false, true);
            CmdBar1.AddAction(CmdIds.History, "History Report", String.Empty, ResModule.LoadResMenuString(CmdIds.History), true, false, true);
            CmdBar1.AddAction(CmdIds.Refresh, "Refresh", String.Empty, ResModule.LoadResMenuString(CmdIds.Refresh), true, false, true);
            CmdBar1.AddAction(CmdIds.Filter, "Filter", String.Empty, ResModule.LoadResMenuString(CmdIds.Filter), true, false, true);

            // Both branches create _CmdUri and _CmdFilter, which the rest of the form uses without
            // null checks.
            if (GlobalSettings.RibbonUI)
            {
                RibbonBar ribbon = CmdBar1.AddRibbonBar("Ribbon", RibbonBarOption.Default);
                SettingsManager.ApplyTheme(CmdBar1);

                RibbonTab tab = ribbon.AddTab(309, "&Home", RibbonTabOption.None);

                RibbonGroup group = tab.AddGroup("Resource Management", CmdIds.NewDataResource, RibbonGroupOption.None);
                group.AddEx(XTPControlType.xtpControlButton, CmdIds.NewDataResource);
                group.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete, CommandBarControlOption.BeginGroup);
                group.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.BeginGroup);

                group = tab.AddGroup("Reports", CmdIds.History, RibbonGroupOption.None);
                group.AddEx(XTPControlType.xtpControlButton, CmdIds.History);

                group = tab.AddGroup("Results", 313, RibbonGroupOption.Compact);
                // This edit uses id 0, so it triggers no command handled here.
                _CmdUri = group.AddEx(XTPControlType.xtpControlEdit, 0).AsType<CommandBarEdit>();
                _CmdUri.Width = 250;
                _CmdFilter = group.AddEx(XTPControlType.xtpControlEdit, CmdIds.Filter, CommandBarControlOption.BeginGroup).AsType<CommandBarEdit>();
                _CmdFilter.Width = 250;
            }
            else
            {
                CommandBar bar = CmdBar1.Add("Standard", CommandBarOption.Default);
                bar.AddEx(XTPControlType.xtpControlButton, CmdIds.NewDataResource,
                    CommandBarControlOption.BeginGroup | CommandBarControlOption.IconAndCaption);
                bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Delete, CommandBarControlOption.BeginGroup);
                bar.AddEx(XTPControlType.xtpControlButton, CmdIds.Refresh, CommandBarControlOption.BeginGroup);
                bar.AddEx(XTPControlType.xtpControlButton, CmdIds.History, CommandBarControlOption.BeginGroup);
                _CmdFilter = bar.AddEx(XTPControlType.xtpControlEdit, CmdIds.Filter,
                    CommandBarControlOption.BeginGroup).AsType<CommandBarEdit>();
                _CmdFilter.Width = 250;
                _CmdUri = bar.AddEx(XTPControlType.xtpControlEdit, 0,
                    CommandBarControlOption.BeginGroup | CommandBarControlOption.Stretched).AsType<CommandBarEdit>();
            }

            _CmdFilter.EditIconId = 1780;
            // The buddy button starts visible; ClearDataList hides it on the first list load.
            _CmdFilter.BuddyButtonId = CmdIds.FilterResults;
            _CmdFilter.EditHint = "Type expression to filter results";

            _CmdUri.EditIconId = 1740;
            // The URI box is display-only; the Show methods set its text.
            _CmdUri.ReadOnly = true;
            _CmdUri.TooltipText = "Uri";
            _CmdUri.Text = @"accessor://";

            // Ctrl+N maps to NewDataResource, which is enabled only in Type view.
            CmdBar1.AddShortcut(Keys.Control, Keys.N, CmdIds.NewDataResource);
            CmdBar1.AddShortcut(Keys.Control, Keys.C, CmdIds.Copy);
            CmdBar1.AddShortcut(Keys.Control, Keys.V, CmdIds.Paste);
            CmdBar1.AddShortcut(Keys.Control, Keys.Delete, CmdIds.Delete);
            CmdBar1.AddShortcut(Keys.F5, CmdIds.Refresh);

            CmdBar1.StatusBar.AddPane(0, StatusPaneOption.Stretch);
            CmdBar1.StatusBar.AddPane(1, 120, StatusPaneOption.None);
            CmdBar1.StatusBar.Visible = true;

            // Popup bar that rptSources_MouseUpEvent fills on each right-click.
            _CmdPopup = CmdBar1.Add("Shortcut", XTPBarPosition.xtpBarPopup);

            DkPane1.SetCommandBars(CmdBar1.GetDispatch());
            DkPane1.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable | PaneOptions.PaneNoCaption;
            DkPane1.Options.HideClient = true;

            // Pane ids 1 and 2 here match the ids in DkPane1_AttachPaneEvent, which hosts the tree
            // in the first and the client panel in the second.
            Pane foldersPane = DkPane1.CreatePane(1, 200, 100, DockingDirection.DockLeftOf, null);
            foldersPane.Title = "Folders";
            foldersPane.MinTrackSize.Width = 200;
            foldersPane.Select();

            // Docked to the right of the folders pane.
            Pane clientPane = DkPane1.CreatePane(2, 500, 100, DockingDirection.DockRightOf, DkPane1.get_Panes(1));
            clientPane.MinTrackSize.Width = 500;
            clientPane.Select();

            DkPane2.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable | PaneOptions.PaneNoHideable |
                PaneOptions.PaneNoFloatable | PaneOptions.PaneNoDockable;
            DkPane2.Options.HideClient = true;

            // Pane 1 hosts the report list; pane 2 is the details pane that ShowDataGrid and
            // SetDataGridTitle refer to by id.
            Pane sourcesPane = DkPane2.CreatePane(1, 200, 100, DockingDirection.DockTopOf, null);
            sourcesPane.Title = "Sources";
            sourcesPane.Options = PaneOptions.PaneNoCaption;
            sourcesPane.MinTrackSize.Height = 100;
            sourcesPane.Select();

            Pane detailsPane = DkPane2.CreatePane(2, 200, 100, DockingDirection.DockBottomOf, DkPane2.get_Panes(1));
            detailsPane.Title = "Details";
            detailsPane.MinTrackSize.Height = 100;
            detailsPane.Select();

            DkPane3.PaintManager.DrawSingleTab = true;
            DkPane3.Options.DefaultPaneOptions = PaneOptions.PaneNoCloseable | PaneOptions.PaneNoHideable |
                PaneOptions.PaneNoFloatable | PaneOptions.PaneNoCaption | PaneOptions.PaneNoDockable;
            DkPane3.Options.HideClient = true;

            // Data and Properties panes. The second is attached to the first below, so they share
            // one area as tabs.
            Pane dataPane = DkPane3.CreatePane(1, 200, 100, DockingDirection.DockTopOf, null);
            dataPane.Title = "Data";
            dataPane.MinTrackSize.Height = 100;
            dataPane.Select();

            Pane propertiesPane = DkPane3.CreatePane(2, 200, 100, DockingDirection.DockBottomOf, null);
            propertiesPane.Title = "Properties";
            propertiesPane.MinTrackSize.Height = 100;
            propertiesPane.Select();

            DkPane3.AttachPane(DkPane3.get_Panes(2), DkPane3.get_Panes(1));
            // The Data tab is the one selected at start.
            DkPane3.SelectPane(1);

            // Saved layouts are restored after the panes exist, so they replace the defaults set
            // above.
            SettingsManager.RestoreState(DkPane1);
            SettingsManager.RestoreState(DkPane2);
            SettingsManager.RestoreState(DkPane3);

            rptSources.AllowEdit = false;
            rptSources.Icons = ResourceManager.ReportIcons;
            // Custom item drawing is enabled, which makes rptSources_DrawItem run for filter
            // highlighting.
            rptSources.SetCustomDraw(XTPReportCustomDraw.xtpCustomDrawItem);

            // These runtime settings replace the designer ones; for example column auto-sizing
            // changes from AllCells to None.
            dgData.AllowDrop = false;
            dgData.AllowUserToAddRows = false;
            dgData.AllowUserToDeleteRows = false;
            dgData.AllowUserToOrderColumns = true;
            dgData.AllowUserToResizeColumns = true;
            dgData.AllowUserToResizeRows = false;
            dgData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            dgData.BorderStyle = BorderStyle.Fixed3D;
            dgData.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dgData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgData.GridColor = ControlPaint.LightLight(SystemColors.GrayText);
            dgData.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgData.ReadOnly = true;
            dgData.ShowCellToolTips = true;
            dgData.ShowCellErrors = true;
            dgData.ShowRowErrors = true;
            dgData.StandardTab = true;

            // Runs after DkPane2 has pane 2, because SetDataGridTitle writes that pane's title.
            ClearDataGrid();
            // The details pane starts closed.
            DkPane2.ClosePane(2);

            // Unsubscribed in FormClosing.
            SettingsManager.OnChange += SettingsManager_OnChange;

            ResumeLayout();

            // Selecting the root while the tree is built raises AfterSelect, which fills the list
            // and needs _CmdUri and _CmdFilter to exist.
            LoadDBResources();
            tvResources.Select();
        }

        private void DkPane1_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            switch (e.item.Id)
            {
                case 1:
                    // Hands the native window handle of a WinForms control to the pane with the
                    // matching id, so that pane displays the control.
                    e.item.Handle = tvResources.Handle.ToInt32();
                    break;
                case 2:
                    e.item.Handle = pnlClient.Handle.ToInt32();
                    break;
            }
        }

        private void DkPane2_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            switch (e.item.Id)
            {
                case 1:
                    // Pane ids match those created on DkPane2 in Load: list on top, details below.
                    e.item.Handle = rptSources.Handle.ToInt32();
                    break;
                case 2:
                    e.item.Handle = pnlData.Handle.ToInt32();
                    break;
            }
        }

        private void DkPane3_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            switch (e.item.Id)
            {
                case 1:
                    // Pane ids match those created on DkPane3: data grid and property list.
                    e.item.Handle = dgData.Handle.ToInt32();
                    break;
                case 2:
                    e.item.Handle = lvProps.Handle.ToInt32();
                    break;
            }
        }

        private void frmResources_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is hidden first; then the column, pane and form state is saved.
            Hide();

            // Uses the same condition as ShowColumns, so the folder layout is saved only when it
            // is the one shown.
            if (_SelView == FOLDER_COLUMNS && rptSources.Columns.Count > 0)
            {
                SettingsManager.SaveState(rptSources.GetStateKey(_SelView), rptSources);
            }

            // Pairs with the subscription in Load.
            SettingsManager.OnChange -= SettingsManager_OnChange;

            SettingsManager.SaveState(DkPane1);
            SettingsManager.SaveState(DkPane2);
            SettingsManager.SaveState(DkPane3);
            SettingsManager.SaveState(this);
        }

        private void frmResources_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Gives focus back to the owner form, if there is one.
            if (Owner != null)
            {
                Owner.Activate();
            }
        }

        private void rptSources_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            // Passes the key data from the event to SelectRow.
            rptSources.SelectRow(e.GetKeyData());
        }

        private void SettingsManager_OnChange(object sender, SettingEventArgs e)
        {
            SuspendLayout();

            // Only a change of visual theme is handled; other setting keys leave the form as it
            // is.
            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this);
                    break;
            }

            ResumeLayout();
        }

        /// <summary>
        /// Updates resource nodes in place rather than clearing the tree, then rebuilds the list
        /// for the current view.
        /// </summary>
        private void RefreshResources()
        {
            if (_IsBusy)
            {
                return;
            }

            // Set before the try, so an early return on a busy flag never reaches the finally
            // block that clears it.
            _IsBusy = true;

            try
            {
                using (new WaitCursor())
                {
                    tvResources.BeginUpdate();

                    // Resets the manager's resource lists so that GetResources returns fresh data.
                    _MngRef.ResetQuickLists(QuickType.Resources);

                    // In Resource view the tree is not touched; only the sources list is reloaded.
                    if (_SelKeyInfo.RefType != KeyRefType.Resource)
                    {
                        // Types for which GetResources returns null are skipped, just as in
                        // LoadDBResources.
                        foreach (AccessType type in _MngRef.AccessTypes.Where(type => _MngRef.GetResources(type.Id) != null))
                        {
                            NodeItems items = _MngRef.GetResources(type.Id);
                            // Finds the type node by the same Type key that LoadDBResources gives
                            // it.
                            TreeNode parentNode = tvResources.Nodes[0].FindNode(KeyInfo.GetKey(KeyRefType.Type, type.Id, type.Accessor), true);

                            if (items != null)
                            {
                                foreach (NodeItem rc in items)
                                {
                                    string itemKey = KeyInfo.GetKey(KeyRefType.Resource, type.Id, rc.Name);
                                    string itemUri = UriBase.GetUri(MetaType.AccessTypes, type.Name, rc.Name);
                                    TreeNode node = parentNode.FindNode(itemKey, false);

                                    // An existing node keeps its place; its text and its icon are
                                    // updated, and the icon reflects whether Read and Execute are
                                    // both granted.
                                    if (node != null)
                                    {
                                        node.Text = rc.Name;

                                        if (PolicyControl.HasPermission(itemUri, Permission.Read | Permission.Execute))
                                        {
                                            node.ImageKey = "1123";
                                            node.SelectedImageKey = "1123";
                                        }
                                        else
                                        {
                                            node.ImageKey = "1131";
                                            node.SelectedImageKey = "1131";
                                        }
                                    }
                                    else
                                    {
                                        // A resource without a node gets one, with the same key
                                        // and icon rule as LoadDBResources.
                                        if (PolicyControl.HasPermission(itemUri, Permission.Read | Permission.Execute))
                                        {
                                            parentNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.Resource, type.Id, rc.Name), rc.Name, "1123", "1123");
                                        }
                                        else
                                        {
                                            parentNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.Resource, type.Id, rc.Name), rc.Name, "1131", "1131");
                                        }
                                    }
                                }

                                // Stale nodes are looked for only when the counts differ. Nodes
                                // whose code is not among the items are removed until the counts
                                // match. Example: five nodes and three items means two stale nodes
                                // are removed, and the loop then stops.
                                if (parentNode.Nodes.Count != items.Count)
                                {
                                    foreach (TreeNode tn in parentNode.FindNodes(KeyRefType.Resource, false).Where(tn => !items.Contains(KeyInfo.GetCode(tn.Name))))
                                    {
                                        tn.Remove();
                                        if (parentNode.Nodes.Count == items.Count) { break; }
                                    }
                                }
                            }
                            else
                            {
                                parentNode.Nodes.Clear();
                            }
                        }

                        // Refresh nodes in sources view...

                        if (_SelKeyInfo.RefType == KeyRefType.Type)
                        {
                            // In Type view, running AfterSelect again on the saved node rebuilds
                            // the resource list from the refreshed data.
                            tvResources_AfterSelect(tvResources, new TreeViewEventArgs(_SelNode));
                        }
                    }
                    else
                    {
                        // In Resource view, the same call reloads the sources list.
                        tvResources_AfterSelect(tvResources, new TreeViewEventArgs(_SelNode));
                    }

                    tvResources.EndUpdate();
                }
            }
            finally
            {
                // Reset even if anything above throws, so later refreshes still run.
                _IsBusy = false;
            }
        }

        /// <summary>
        /// Rebuilds the whole tree: a root, one node per access type that has a resource list, and
        /// one child per resource. The child's icon depends on whether Read and Execute are both
        /// granted.
        /// </summary>
        private void LoadDBResources()
        {
            tvResources.BeginUpdate();
            tvResources.Nodes.Clear();
            TreeNode root = tvResources.Nodes.Add("1121", "Resources", "1121", "1121");

            foreach (AccessType type in _MngRef.AccessTypes.Where(type => _MngRef.GetResources(type.Id) != null))
            {
                // Type nodes are keyed by type id and accessor, the key RefreshResources searches
                // for.
                TreeNode parentNode = root.Nodes.Add(KeyInfo.GetKey(KeyRefType.Type, type.Id, type.Accessor), type.Name, "1122", "1122");
                NodeItems items = _MngRef.GetResources(type.Id);

                if (items != null)
                {
                    foreach (NodeItem rc in items)
                    {
                        string itemUri = UriBase.GetUri(MetaType.AccessTypes, type.Name, rc.Name);

                        if (PolicyControl.HasPermission(itemUri, Permission.Read | Permission.Execute))
                        {
                            parentNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.Resource, type.Id, rc.Name), rc.Name, "1123", "1123");
                        }
                        else
                        {
                            parentNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.Resource, type.Id, rc.Name), rc.Name, "1131", "1131");
                        }
                    }
                }
            }

            root.Expand();
            // Selecting the root raises AfterSelect, which fills the list and sets the command
            // flags.
            tvResources.SelectedNode = root;
            tvResources.EndUpdate();
        }

        #endregion

        #endregion

        //////////////////////////////////////////////////////////////////////////

        #region Properties

        private PolicyControl PolicyControl
        {
            // Permission checks use the manager's policy control.
            get { return _MngRef.PolicyControl; }
        }

        private DialogsManager Dialogs
        {
            // Returns the manager itself, typed as a DialogsManager.
            get { return _MngRef; }
        }

        #endregion
    }
}
