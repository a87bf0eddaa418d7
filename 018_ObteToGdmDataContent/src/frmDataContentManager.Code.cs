/*
 * The data content manager window builds a folder tree of the manager's data suppliers, their
 * contents and each content's sets, and an item list that shows what the selected folder holds.
 * Tree node names carry keys made by KeyInfo.GetKey from kind, id and code; selecting a node
 * parses the key back, and ListItems fills the list, whose records keep their API object in Tag.
 * Commands, double-clicks and keys lead to the two wizards, to deleting an input file or to
 * RefreshLists, which resets the types, rebuilds the tree and reselects the previous key. A second
 * list collects users picked through the security dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using XtremeCommandBars;
using XtremeReportControl;
using DataContentSet = ObteTo.Gdm.API.DataContentSet;

namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// The data content manager's state and handlers (its designer part stands in
    /// frmDataContentManager.cs): a folder tree of the data suppliers, their contents and the
    /// contents' sets; the item list shows what the selected folder holds (a supplier's contents,
    /// a content's sets and input files); the command bar's New/Open/Delete/Refresh make, edit
    /// (through the data file wizard) or delete input files and read the lists again, and its
    /// Data Content Wizard makes or changes suppliers, contents, data sets and packages.
    /// </summary>
    internal partial class frmDataContentManager
    {
        /// <summary>
        /// Set once by the constructor; every handler reaches the types, policies, API and security
        /// through it, so it must be set before Load fills the tree.
        /// </summary>
        private readonly DataContentManager _Manager;

        /// <summary>The command that opens the data content wizard (suppliers, contents, data sets, packages).</summary>
        internal const int ContentWizardCommand = 103502;

        public frmDataContentManager(DataContentManager manager)
        {
            // InitializeComponent creates the controls the handlers use; the manager is stored
            // right after, before the Load event can run FillFolders.
            InitializeComponent();
            _Manager = manager;
        }

        private void frmDataContentManager_Load(object sender, EventArgs e)
        {
            // Each command's id is what CmdBar1_Execute and CmdBar1_UpdateEvent switch on; New and
            // Edit share the data file wizard.
            CmdBar1.ActiveMenuBar.Controls.Add(XTPControlType.xtpControlButton, CmdIds.New, "&New Input File", false, false);
            CmdBar1.ActiveMenuBar.Controls.Add(XTPControlType.xtpControlButton, CmdIds.Open, "&Edit Input File", false, false);
            CmdBar1.ActiveMenuBar.Controls.Add(XTPControlType.xtpControlButton, CmdIds.Delete, "&Delete Input File", false, false);
            CmdBar1.ActiveMenuBar.Controls.Add(XTPControlType.xtpControlButton, CmdIds.Refresh, "&Refresh", false, false);
            CmdBar1.ActiveMenuBar.Controls.Add(XTPControlType.xtpControlButton, ContentWizardCommand, "Data &Content Wizard", false, false);
            // Column indexes 0..2 match the order in which AddRecord adds name, code and kind to
            // each record.
            rptItems.Columns.Add(0, "Name", 200, true);
            rptItems.Columns.Add(1, "Code", 100, true);
            rptItems.Columns.Add(2, "Kind", 100, true);
            FillFolders();
        }

        /// <summary>The folder tree: each supplier, its contents, and each content's sets.</summary>
        internal void FillFolders()
        {
            // The tree is cleared and rebuilt in full on each call, with drawing suspended between
            // BeginUpdate and EndUpdate.
            tvFolders.BeginUpdate();
            tvFolders.Nodes.Clear();
            foreach (DataSupplier supplier in _Manager.Types.DataSuppliers)
            {
                // The key given here is what tvFolders_AfterSelect reads back from the node's
                // Name, and what RefreshLists and rptItems_RowDblClick search for.
                var node = tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.DataSupplier, supplier.Id, supplier.Code), supplier.Name);
                tvFolders.Nodes.Add(node);
                // A supplier with null Contents still gets its node, just without children.
                if (supplier.Contents == null)
                    continue;
                foreach (API.DataContent content in supplier.Contents)
                {
                    var child = tvFolders.CreateNode(KeyInfo.GetKey(KeyRefType.DataContent, content.Id, content.Code), content.Name);
                    node.Nodes.Add(child);
                    if (content.HasSets)
                        foreach (DataContentSet set in content.Sets)
                            child.Nodes.Add(CreateDataSetNode(set));
                }
            }
            tvFolders.EndUpdate();
        }

        private void tvFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ListItems(new KeyInfo(e.Node.Name));
        }

        /// <summary>Lists what the folder of the key holds: a supplier's contents, a content's sets and input files.</summary>
        internal void ListItems(KeyInfo key)
        {
            // Old records are dropped first, so a key of any other kind leaves the list empty,
            // since the switch has no default.
            rptItems.Records.DeleteAll();
            switch (key.RefType)
            {
                case KeyRefType.DataSupplier:
                    // An unknown id or a supplier without contents lists nothing.
                    var supplier = _Manager.Types.DataSuppliers.Find(key.Id);
                    if (supplier?.Contents != null)
                        foreach (API.DataContent content in supplier.Contents)
                            AddRecord(content.Name, content.Code, "Content", content);
                    break;
                case KeyRefType.DataContent:
                    // FindContent looks the content up by id alone; when nothing is found, the
                    // list stays empty.
                    var found = _Manager.Types.DataSuppliers.FindContent(key.Id);
                    if (found == null)
                        break;
                    // Sets come first, then input files, each tagged with its own object so
                    // SelectedFile can tell them apart.
                    if (found.HasSets)
                        foreach (DataContentSet set in found.Sets)
                            AddRecord(set.Name, set.Code, "Set", set);
                    if (found.Files != null)
                        foreach (DataContentFile file in found.Files)
                            AddRecord(file.Name, file.Code, "Input File", file);
                    break;
            }
            rptItems.Populate();
        }

        private void AddRecord(string name, string code, string kind, object tag)
        {
            var rc = rptItems.Records.Add();
            rc.AddItem(name);
            rc.AddItem(code);
            rc.AddItem(kind);
            rc.Tag = tag;
        }

        internal DataContentFile SelectedFile()
        {
            // Exactly one selected row whose Tag is a DataContentFile gives the file; no row,
            // several rows, or a content or set row gives null, which disables Edit and Delete.
            return rptItems.SelectedRows.Count == 1 ? rptItems.SelectedRows[0].Record.Tag as DataContentFile : null;
        }

        /// <summary>Opens the data file wizard; after OK the lists are read again.</summary>
        internal void ShowWizard()
        {
            // New, Edit and a double-click on a file row all land here; the wizard receives only
            // the manager, and the lists are reread only on OK.
            using (var wizard = new frmDataFileWizard(_Manager))
                if (wizard.ShowDialog(this) == DialogResult.OK)
                    RefreshLists();
        }

        /// <summary>Opens the data content wizard; after OK the lists are read again.</summary>
        internal void ShowContentWizard()
        {
            using (var wizard = new frmWizard(_Manager))
                if (wizard.ShowDialog(this) == DialogResult.OK)
                    RefreshLists();
        }

        internal void DeleteSelectedFile()
        {
            var file = SelectedFile();
            if (file == null)
                return;
            // The policy check comes before the question, so a user without delete rights sees the
            // denial naming the file's uri and no prompt.
            if (!_Manager.PolicyControl.CanDelete(file.Uri))
            {
                ErrorDialog.Show(GenericError.DeleteDenied, file.Uri);
                return;
            }
            if (TaskDialog.Show("Delete the input file '" + file.Name + "'?", TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null) != TaskDialogButton.Yes)
                return;
            // The lists are reread only when the API reports that the delete succeeded.
            if (_Manager.API.DeleteDataContentFile(file.Id))
                RefreshLists();
        }

        internal void RefreshLists()
        {
            // The selected node's key is kept because FillFolders clears every node.
            var selected = tvFolders.SelectedNode?.Name;
            // The manager's types are reset before the tree is rebuilt from them.
            _Manager.Types.Reset();
            FillFolders();
            // Nodes.Find searches every level for the saved key, and setting the node raises
            // AfterSelect, which relists its items; when the folder is gone, FirstOrDefault gives
            // null and nothing is selected.
            if (selected != null)
                tvFolders.SelectedNode = tvFolders.Nodes.Find(selected, true).FirstOrDefault();
        }

        private void CmdBar1_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            switch (e.control.Id)
            {
                case CmdIds.New:
                case CmdIds.Open:
                    ShowWizard();
                    break;
                case CmdIds.Delete:
                    DeleteSelectedFile();
                    break;
                case CmdIds.Refresh:
                    RefreshLists();
                    break;
                case ContentWizardCommand:
                    ShowContentWizard();
                    break;
            }
        }

        private void CmdBar1_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            // Only Edit and Delete are updated here, enabled while SelectedFile finds a single
            // input file row.
            switch (e.control.Id)
            {
                case CmdIds.Open:
                case CmdIds.Delete:
                    e.control.Enabled = SelectedFile() != null;
                    break;
            }
        }

        private void CmdBar1_ControlNotify(object sender, AxXtremeCommandBars._DCommandBarsEvents_ControlNotifyEvent e)
        {
        }

        /// <summary>
        /// Pane id 1 gets the folder tree's window handle and every other id gets the client
        /// panel's, passed as a 32-bit integer.
        /// </summary>
        private void DkPane1_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            // The folder tree and the client panel are the two panes.
            e.item.Handle = e.item.Id == 1 ? tvFolders.Handle.ToInt32() : pnlClient.Handle.ToInt32();
        }

        private void rptItems_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e)
        {
            // A file row opens the data file wizard; a content row selects its folder, whose
            // AfterSelect then lists the content's sets and files; any other row does nothing.
            if (e.row.Record.Tag is DataContentFile)
                ShowWizard();
            else if (e.row.Record.Tag is API.DataContent content)
                tvFolders.SelectedNode = tvFolders.Nodes.Find(KeyInfo.GetKey(KeyRefType.DataContent, content.Id, content.Code), true).FirstOrDefault();
        }

        private void rptItems_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void rptItems_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            // The Delete key takes the same path as the Delete command, policy check and
            // confirmation included.
            if (e.keyCode == (short)Keys.Delete)
                DeleteSelectedFile();
        }

        private void rptItems_KeyUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyUpEvent e)
        {
            // F5 is read on key up and refreshes the lists.
            if (e.keyCode == (short)Keys.F5)
                RefreshLists();
        }

        private void rptItems_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
        {
        }

        private void rptItems_DrawItem(object sender, AxXtremeReportControl._DReportControlEvents_DrawItemEvent e)
        {
        }

        private void DetailsPanel_MouseClick(object sender, MouseEventArgs e)
        {
            pnlClient.Focus();
        }

        private void tbManager_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void rptUsers_SelectionChanged(object sender, EventArgs e)
        {
            // Remove is enabled only while users are selected.
            tbRemoveUser.Enabled = rptUsers.SelectedRows.Count > 0;
        }

        private void rptUsers_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            if (e.keyCode == (short)Keys.Delete)
                RemoveSelectedUsers();
        }

        private void rptUsers_MouseUpEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseUpEvent e)
        {
        }

        private void tsDataUserCmds_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Add goes through the security manager's multi-select user dialog; after OK, each
            // user in SelUsers becomes a row with its username and the user in Tag.
            if (e.ClickedItem == tbRemoveUser)
                RemoveSelectedUsers();
            else if (e.ClickedItem == tbAddUser && _Manager.Security.ShowSelectUser(SelectOption.MultiSelect, this) == DialogResult.OK)
            {
                foreach (User user in _Manager.Security.SelUsers)
                {
                    var rc = rptUsers.Records.Add();
                    rc.AddItem(user.Username);
                    rc.Tag = user;
                }
                rptUsers.Populate();
            }
        }

        private void RemoveSelectedUsers()
        {
            // The selected records are copied to a list first, so the loop does not walk the
            // selection it is changing; Populate then redraws.
            foreach (var rc in rptUsers.SelectedRows.Cast<ReportRow>().Select(rw => rw.Record).ToList())
                rptUsers.Records.RemoveAt(rc.Index);
            rptUsers.Populate();
        }

        private void frmDataContentManager_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void frmDataContentManager_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
