/*
 * Runs a paged wizard that creates or edits a data supplier, a data content, a data set or a data
 * package. A kind's radio button fills the one list of existing items and sets _Pages, and
 * ShowPage shows _Pages[_Page] while hiding every other panel. Leaving the first page with editing
 * ticked loads the chosen item into its field and page; Finish writes the page into that object or
 * a new one and calls Create when its Id is 0, Update otherwise. Contacts and data sets go through
 * the API as soon as they are edited or deleted, while licences and their users change only on the
 * content object in memory. The package page links ticked data sets to a chosen package.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using XtremeReportControl;

namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// The data content wizard's state, pages and handlers (its designer part stands in
    /// frmWizard.Designer.cs). The first page picks what to make or change: a data supplier (with
    /// its contacts), a data content (its data sets, licences with their users, and the
    /// workgroups it is shared with), a data set, or a data package (with the data sets it holds),
    /// new or an existing one; Finish creates or updates it through the manager's API.
    /// </summary>
    public partial class frmWizard
    {
        /// <summary>
        /// Source of the lists and security data, and the API that every save and delete goes
        /// through.
        /// </summary>
        private readonly DataContentManager _Manager;
        /// <summary>
        /// The checked kind; LoadChosen and btnFinish_Click branch on it.
        /// </summary>
        private RadioButton _Option;
        private Panel[] _Pages;
        private int _Page;
        /// <summary>
        /// Items loaded by LoadChosen, one per kind; null means Finish creates a new one.
        /// cmbContent_SelectedIndexChanged clears them all.
        /// </summary>
        private DataSupplier _Supplier;
        /// <summary>
        /// EditLicense can also start this content before any is loaded, so that licences have an
        /// owner.
        /// </summary>
        private API.DataContent _Content;
        private DataContentSet _Set;
        private DataPackage _Package;

        /// <summary>Ticked data set rows (package page) carry this icon in column 1.</summary>
        internal const int Ticked = 0x6A6, Unticked = 0x6A7;

        public frmWizard(DataContentManager manager)
        {
            InitializeComponent();
            _Manager = manager;
        }

        internal Panel[] PagesOf(RadioButton option)
        {
            // pnlInit always comes first; data content has five pages, data set two, data package
            // three, and the supplier kind, the fallback, three.
            if (option == rbDataContent)
                return new[] { pnlInit, pnlDataContent, pnlSetPackage, pnlLicense, pnlSecurity };
            if (option == rdDataset)
                return new[] { pnlInit, pnlDataset };
            if (option == rdDataPackage)
                return new[] { pnlInit, pnlDataPackage, pnlAssociateSetPkg };
            return new[] { pnlInit, pnlSupplier, pnlContacts };
        }

        internal void ShowPage(int page)
        {
            _Page = page;
            // Every panel is walked, not just the kind's pages, so panels left from another kind
            // are hidden too; for example, a data package on page 2 shows only pnlAssociateSetPkg
            // and disables Next, since 2 is its last index.
            foreach (var panel in new[] { pnlInit, pnlSupplier, pnlContacts, pnlDataContent, pnlSetPackage, pnlLicense, pnlQC, pnlSecurity, pnlDataset, pnlDataPackage, pnlAssociateSetPkg })
                panel.Visible = panel == _Pages[page];
            btnBack.Enabled = page > 0;
            btnNext.Enabled = page < _Pages.Length - 1;
            btnFinish.Enabled = page > 0;
        }

        /// <summary>
        /// Fills the pickers once. Policy groups carry the group object itself as item data, which
        /// btnAdd_Click reads back.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            foreach (DataSupplier supplier in _Manager.Types.DataSuppliers)
                cmbSupplier.Items.Add(new ItemData(supplier.Name, supplier.Id));
            // cmbDataset lists contents, because it sets the content a data set belongs to.
            foreach (var content in _Manager.Types.DataSuppliers.GetContents())
                cmbDataset.Items.Add(new ItemData(content.Name, content.Id));
            foreach (DataPackageType type in Enum.GetValues(typeof(DataPackageType)))
                cmbType.Items.Add(type);
            foreach (PolicyGroup group in _Manager.Security.PolicyGroups)
                cmbPolicyGroup.Items.Add(new ItemData(group.Name, group));
            // Setting Checked raises no event if the button is already checked, so the handler is
            // called directly too.
            rdDataSupplier.Checked = true;
            Radio_CheckedChanged(rdDataSupplier, EventArgs.Empty);
        }

        /// <summary>A kind was picked: its existing items are offered for change, and its pages follow.</summary>
        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            var option = (RadioButton)sender;
            // Fires for both the unchecked and the checked button; only the checked one acts.
            if (!option.Checked)
                return;
            _Option = option;
            cmbContent.Items.Clear();
            // One list serves every kind and holds ids of that kind: content ids, data set ids
            // gathered from every content that has sets, package ids, or supplier ids.
            if (option == rbDataContent)
                foreach (var c in _Manager.Types.DataSuppliers.GetContents())
                    cmbContent.Items.Add(new ItemData(c.Name, c.Id));
            else if (option == rdDataset)
                foreach (var c in _Manager.Types.DataSuppliers.GetContents().Where(c => c.HasSets))
                    foreach (DataContentSet s in c.Sets)
                        cmbContent.Items.Add(new ItemData(s.Name, s.Id));
            else if (option == rdDataPackage)
                foreach (DataPackageInfo p in _Manager.Types.DataPackages)
                    cmbContent.Items.Add(new ItemData(p.Name, p.Id));
            else
                foreach (DataSupplier s in _Manager.Types.DataSuppliers)
                    cmbContent.Items.Add(new ItemData(s.Name, s.Id));
            // The first item is preselected; with none, editing is disabled and the wizard can
            // only create.
            if (cmbContent.Items.Count > 0)
                cmbContent.SelectedIndex = 0;
            chkEdit.Enabled = cmbContent.Items.Count > 0;
            chkEdit.Checked = false;
            // Each kind starts in create mode, with the list locked until Edit is ticked.
            cmbContent.Enabled = false;
            _Pages = PagesOf(option);
            ShowPage(0);
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            cmbContent.Enabled = chkEdit.Checked;
        }

        private void cmbContent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Dropping the loaded item means Finish creates a new one unless Next loads the new
            // choice.
            _Supplier = null;
            _Content = null;
            _Set = null;
            _Package = null;
        }

        /// <summary>Leaving the first page loads the existing item chosen into the pages.</summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Loads only when leaving the first page with Edit ticked; going back and pressing
            // Next again reloads and overwrites edits made in the fields.
            if (_Page == 0 && chkEdit.Checked)
                LoadChosen(cmbContent.GetSelData<int>());
            ShowPage(_Page + 1);
        }

        /// <summary>
        /// Fills the kind's page from the item with this id. If none is found, the field stays null
        /// and the page keeps its text, so Finish creates a new item.
        /// </summary>
        internal void LoadChosen(int id)
        {
            if (_Option == rbDataContent)
            {
                _Content = _Manager.API.GetDataContent(id);
                if (_Content == null)
                    return;
                txtDataContentCode.Text = _Content.Code;
                // An existing item's code is shown but locked; Finish never changes Code on a
                // loaded item.
                txtDataContentCode.Enabled = false;
                txtDataContentName.Text = _Content.Name;
                txtDataContentDetails.Text = _Content.Details;
                txtStarRating.Rating = _Content.Importance;
                txtRespQuality.Text = _Content.ResponsibleQuality;
                txtRespOwner.Text = _Content.ResponsibleOwner;
                txtRespLicense.Text = _Content.ResponsibleLicense;
                cmbSupplier.SelectByData(_Content.SupplierId);
                // The lists get (text, subitem, tag) triples; a null sequence just empties the
                // list, as when the content has no sets or licences.
                FillList(lvDataset, _Content.HasSets ? _Content.Sets.Cast<DataContentSet>().Select(s => (s.Name, s.Code, (object)s)) : null);
                FillList(lvLicenses, _Content.HasLicenses ? _Content.Licenses.Cast<DataLicense>().Select(l => (l.Type.ToString(), l.Reference, (object)l)) : null);
            }
            else if (_Option == rdDataset)
            {
                _Set = _Manager.Types.DataSuppliers.FindSet(id);
                if (_Set == null)
                    return;
                txtDatasetCode.Text = _Set.Code;
                txtDatasetCode.Enabled = false;
                txtDatasetName.Text = _Set.Name;
                txtDatasetDetails.Text = _Set.Details;
                cmbDataset.SelectByData(_Set.ContentId);
            }
            else if (_Option == rdDataPackage)
            {
                // Packages are listed as info entries, and a DataPackage is built from the info
                // for editing.
                var info = _Manager.Types.DataPackages.Find(id);
                if (info == null)
                    return;
                _Package = new DataPackage(info);
                txtDataPackageCode.Text = _Package.Code;
                txtDataPackageCode.Enabled = false;
                txtDataPackageName.Text = _Package.Name;
                txtDtPkgDetails.Text = _Package.Details;
                txtMarket.Text = _Package.Market;
                txtCommodity.Text = _Package.Commodity;
                cmbType.SelectedItem = _Package.Type;
            }
            else
            {
                _Supplier = _Manager.Types.DataSuppliers.Find(id);
                if (_Supplier == null)
                    return;
                txtDataSupplierCode.Text = _Supplier.Code;
                txtDataSupplierCode.Enabled = false;
                txtDataSupplierName.Text = _Supplier.Name;
                txtDataSupplierDetails.Text = _Supplier.Details;
                // With no contacts, the null-conditional passes null and the list is simply
                // emptied.
                FillList(lvContacts, _Supplier.Contacts?.Cast<DataContact>().Select(c => (c.FirstName + " " + c.LastName, c.Email, (object)c)));
            }
        }

        /// <summary>
        /// Empties the list, then adds one row per item: text in the first column, sub in the
        /// second, and the object as Tag, which later edits and deletes read.
        /// </summary>
        private static void FillList(ListView list, System.Collections.Generic.IEnumerable<(string, string, object)> items)
        {
            list.Items.Clear();
            if (items == null)
                return;
            foreach (var (text, sub, tag) in items)
                list.Items.Add(new ListViewItem(new[] { text, sub }) { Tag = tag });
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (_Page > 0)
                ShowPage(_Page - 1);
        }

        /// <summary>Builds the item of the chosen kind from its page and creates or updates it.</summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            // Each branch writes the page into the loaded item or a new one; Id 0 marks a new item
            // and picks Create, any other Id picks Update. The item is passed by ref, so the API
            // can replace the variable with the saved object. A failed save keeps the wizard open.
            bool saved;
            if (_Option == rbDataContent)
            {
                // A new content takes its code from the box; a loaded one keeps its own, along
                // with any licences EditLicense put on it.
                var content = _Content ?? new API.DataContent { Code = txtDataContentCode.Text.Trim() };
                content.Name = txtDataContentName.Text.Trim();
                content.Details = txtDataContentDetails.Text;
                content.Importance = txtStarRating.Rating;
                content.ResponsibleQuality = txtRespQuality.Text;
                content.ResponsibleOwner = txtRespOwner.Text;
                content.ResponsibleLicense = txtRespLicense.Text;
                // With no supplier chosen, the content keeps its SupplierId.
                if (cmbSupplier.SelectedItem != null)
                    content.SupplierId = cmbSupplier.GetSelData<int>();
                saved = content.Id == 0 ? _Manager.API.CreateDataContent(ref content) : _Manager.API.UpdateDataContent(ref content);
            }
            else if (_Option == rdDataset)
            {
                var set = _Set ?? new DataContentSet(txtDatasetCode.Text.Trim(), null);
                set.Name = txtDatasetName.Text.Trim();
                set.Details = txtDatasetDetails.Text;
                // With no content chosen, the set keeps its ContentId.
                if (cmbDataset.SelectedItem != null)
                    set.ContentId = cmbDataset.GetSelData<int>();
                saved = set.Id == 0 ? _Manager.API.CreateDataContentSet(ref set) : _Manager.API.UpdateDataContentSet(ref set);
            }
            else if (_Option == rdDataPackage)
            {
                var package = _Package ?? new DataPackage(txtDataPackageCode.Text.Trim(), null);
                package.Name = txtDataPackageName.Text.Trim();
                package.Details = txtDtPkgDetails.Text;
                package.Market = txtMarket.Text;
                package.Commodity = txtCommodity.Text;
                // The combo holds DataPackageType values, so the selected item casts straight
                // back.
                if (cmbType.SelectedItem != null)
                    package.Type = (DataPackageType)cmbType.SelectedItem;
                saved = package.Id == 0 ? _Manager.API.CreateDataPackage(ref package) : _Manager.API.UpdateDataPackage(ref package);
            }
            else
            {
                var supplier = _Supplier ?? new DataSupplier { Code = txtDataSupplierCode.Text.Trim() };
                supplier.Name = txtDataSupplierName.Text.Trim();
                supplier.Details = txtDataSupplierDetails.Text;
                saved = supplier.Id == 0 ? _Manager.API.CreateDataSupplier(ref supplier) : _Manager.API.UpdateDataSupplier(ref supplier);
            }
            if (!saved)
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>A code is required before the wizard goes on.</summary>
        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            // Next needs a code that is not blank and a page after the current one; whitespace
            // alone counts as blank.
            btnNext.Enabled = ((TextBox)sender).Text.Trim().Length > 0 && _Page < _Pages.Length - 1;
        }

        private void txtCode_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        #region Lists

        private void lvContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Edit needs exactly one selected row; Delete works on any number of rows.
            tbEditContact.Enabled = lvContacts.SelectedItems.Count == 1;
            tbDeleteContact.Enabled = lvContacts.SelectedItems.Count > 0;
        }

        private void lvContacts_DoubleClick(object sender, EventArgs e)
        {
            EditContact(lvContacts.SelectedItems.Cast<ListViewItem>().FirstOrDefault());
        }

        /// <summary>Edits a contact of the supplier (a new one for null) in a small field dialog and saves it.</summary>
        internal void EditContact(ListViewItem item)
        {
            // A contact needs an existing supplier to belong to, so nothing happens until one is
            // loaded.
            if (_Supplier == null)
                return;
            // A row's Tag holds its contact; with no row, a new contact linked to the supplier's
            // Id is made.
            var contact = item?.Tag as DataContact ?? new DataContact { SupplierId = _Supplier.Id };
            // The texts come back in this field order, which the assignments below rely on.
            var values = EditFields("Contact", ("First name", contact.FirstName), ("Last name", contact.LastName), ("Email", contact.Email), ("Telephone", contact.Telephone));
            if (values == null)
                return;
            contact.FirstName = values[0];
            contact.LastName = values[1];
            contact.Email = values[2];
            contact.Telephone = values[3];
            // Saved at once through the API; if the save fails, the list is left as it was.
            if (contact.Id == 0 ? !_Manager.API.CreateDataContact(ref contact) : !_Manager.API.UpdateDataContact(ref contact))
                return;
            // A new row gets two empty columns, so SubItems[1] exists before it is set.
            if (item == null)
                lvContacts.Items.Add(item = new ListViewItem(new[] { string.Empty, string.Empty }));
            item.Text = contact.FirstName + " " + contact.LastName;
            item.SubItems[1].Text = contact.Email;
            item.Tag = contact;
        }

        /// <summary>A plain dialog of labelled text boxes; the edited texts, or null when cancelled.</summary>
        internal static string[] EditFields(string title, params (string Label, string Value)[] fields)
        {
            // The using block disposes the form after the texts have been read from its boxes.
            using (var form = new Form { Text = title, StartPosition = FormStartPosition.CenterParent, AutoSize = true, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                // Two columns make each label and its box one row.
                var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
                var boxes = fields.Select(f => new TextBox { Text = f.Value, Width = 240 }).ToArray();
                for (int i = 0; i < fields.Length; i++)
                {
                    grid.Controls.Add(new System.Windows.Forms.Label { Text = fields[i].Label, AutoSize = true });
                    grid.Controls.Add(boxes[i]);
                }
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
                // Right-to-left flow puts the first control added at the right: Cancel is
                // rightmost, with OK beside it.
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                form.Controls.Add(grid);
                form.Controls.Add(buttons);
                // Enter presses OK and Escape presses Cancel.
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // The texts are trimmed and in field order; null means the dialog was cancelled,
                // which every caller checks.
                return form.ShowDialog() == DialogResult.OK ? boxes.Select(b => b.Text.Trim()).ToArray() : null;
            }
        }

        private void lvDataset_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbEditDataset.Enabled = lvDataset.SelectedItems.Count == 1;
            tbDeleteDataset.Enabled = lvDataset.SelectedItems.Count > 0;
        }

        private void lvDataset_DoubleClick(object sender, EventArgs e)
        {
            EditDataset(lvDataset.SelectedItems.Cast<ListViewItem>().FirstOrDefault());
        }

        /// <summary>Edits a data set of the content (a new one for null) and saves it.</summary>
        internal void EditDataset(ListViewItem item)
        {
            // A data set needs a loaded content; a new set is linked to that content's Id.
            if (_Content == null)
                return;
            var set = item?.Tag as DataContentSet ?? new DataContentSet { ContentId = _Content.Id };
            var values = EditFields("Data Set", ("Code", set.Code), ("Name", set.Name), ("Details", set.Details));
            if (values == null)
                return;
            set.Code = values[0];
            set.Name = values[1];
            set.Details = values[2];
            // Saved at once, as contacts are; the row is added or updated only on success.
            if (set.Id == 0 ? !_Manager.API.CreateDataContentSet(ref set) : !_Manager.API.UpdateDataContentSet(ref set))
                return;
            if (item == null)
                lvDataset.Items.Add(item = new ListViewItem(new[] { string.Empty, string.Empty }));
            item.Text = set.Name;
            item.SubItems[1].Text = set.Code;
            item.Tag = set;
        }

        private void lvLicenses_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbEditLicense.Enabled = lvLicenses.SelectedItems.Count == 1;
            tbDeleteLicense.Enabled = lvLicenses.SelectedItems.Count > 0;
            lvUsers.Items.Clear();
            // The users list follows the single selected licence and stays empty with none or
            // several selected. A user id not found among the security users shows as the number.
            if (SelectedLicense() is DataLicense license && license.HasUsers)
                foreach (DataUser user in license.Users)
                    lvUsers.Items.Add(new ListViewItem(_Manager.Security.Users.Find(user.UserId)?.Username ?? user.UserId.ToString()) { Tag = user });
            // Users can be added only while exactly one licence is selected.
            tbAddUser.Enabled = lvLicenses.SelectedItems.Count == 1;
        }

        private void lvLicenses_DoubleClick(object sender, EventArgs e)
        {
            EditLicense(lvLicenses.SelectedItems.Cast<ListViewItem>().FirstOrDefault());
        }

        private DataLicense SelectedLicense()
        {
            // Null unless exactly one licence row is selected.
            return lvLicenses.SelectedItems.Count == 1 ? lvLicenses.SelectedItems[0].Tag as DataLicense : null;
        }

        /// <summary>
        /// Edits a licence of the content (a new one for null); licences are saved with the content
        /// on Finish.
        /// </summary>
        internal void EditLicense(ListViewItem item)
        {
            // A licence needs a content to sit on, so one is started from the code box if none was
            // loaded; Finish then saves this object instead of a fresh one.
            if (_Content == null)
                _Content = new API.DataContent { Code = txtDataContentCode.Text.Trim() };
            var license = item?.Tag as DataLicense ?? new DataLicense { ContentId = _Content.Id };
            var values = EditFields("Licence", ("Reference", license.Reference), ("Quantity", license.Quantity.ToString()), ("Details", license.Details));
            if (values == null)
                return;
            license.Reference = values[0];
            // An unreadable quantity keeps the old value: with 5 stored, "ten" leaves 5 and "12"
            // sets 12.
            license.Quantity = int.TryParse(values[1], out var quantity) ? quantity : license.Quantity;
            license.Details = values[2];
            if (item == null)
            {
                // The content may have no licence collection yet.
                if (_Content.Licenses == null)
                    _Content.Licenses = new DataLicenses();
                _Content.Licenses.Add(license);
                lvLicenses.Items.Add(item = new ListViewItem(new[] { string.Empty, string.Empty }));
            }
            // The type is not edited here; the row shows the licence's current type.
            item.Text = license.Type.ToString();
            item.SubItems[1].Text = license.Reference;
            item.Tag = license;
        }

        private void lvUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbRemoveUser.Enabled = lvUsers.SelectedItems.Count > 0;
        }

        private void lvQuality_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbEditCheck.Enabled = lvQuality.SelectedItems.Count == 1;
            tbDeleteCheck.Enabled = lvQuality.SelectedItems.Count > 0;
        }

        private void lvQuality_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>The list tool bars: new/edit/delete of contacts and data sets, users of a licence.</summary>
        private void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Contacts and data sets are created, changed and deleted through the API at once;
            // licences and users change only on the in-memory content.
            if (e.ClickedItem == tbNewContact)
                EditContact(null);
            else if (e.ClickedItem == tbEditContact)
                EditContact(lvContacts.SelectedItems.Cast<ListViewItem>().FirstOrDefault());
            else if (e.ClickedItem == tbDeleteContact)
            {
                // The selection is copied first because rows are removed while it is walked; a row
                // goes only if its API delete succeeded.
                foreach (var item in lvContacts.SelectedItems.Cast<ListViewItem>().ToList())
                    if (_Manager.API.DeleteDataContact((DataContact)item.Tag))
                        item.Remove();
            }
            else if (e.ClickedItem == tbNewDataset)
                EditDataset(null);
            else if (e.ClickedItem == tbEditDataset)
                EditDataset(lvDataset.SelectedItems.Cast<ListViewItem>().FirstOrDefault());
            else if (e.ClickedItem == tbDeleteDataset)
            {
                foreach (var item in lvDataset.SelectedItems.Cast<ListViewItem>().ToList())
                    if (_Manager.API.DeleteDataContentSet((DataContentSet)item.Tag))
                        item.Remove();
            }
            else if (e.ClickedItem == tbAddLicense)
                EditLicense(null);
            else if (e.ClickedItem == tbEditLicense)
                EditLicense(lvLicenses.SelectedItems.Cast<ListViewItem>().FirstOrDefault());
            else if (e.ClickedItem == tbDeleteLicense)
            {
                foreach (var item in lvLicenses.SelectedItems.Cast<ListViewItem>().ToList())
                {
                    // Licences are taken off the content object only; nothing is deleted through
                    // the API here.
                    _Content.Licenses.Remove((DataLicense)item.Tag);
                    item.Remove();
                }
            }
            else if (e.ClickedItem == tbAddUser && SelectedLicense() is DataLicense license && _Manager.Security.ShowSelectUser(SelectOption.MultiSelect, this) == DialogResult.OK)
            {
                // Reached only with one licence selected and OK from the user picker; users
                // already on the licence with the same id are skipped, so picking twice adds
                // nothing.
                if (license.Users == null)
                    license.Users = new DataUsers();
                foreach (User user in _Manager.Security.SelUsers)
                    if (!license.Users.Cast<DataUser>().Any(u => u.UserId == user.Id))
                        license.Users.Add(new DataUser(0, user.Id));
                // Re-runs the selection handler to refill the users list from the licence.
                lvLicenses_SelectedIndexChanged(lvLicenses, EventArgs.Empty);
            }
            else if (e.ClickedItem == tbRemoveUser && SelectedLicense() is DataLicense owner)
            {
                foreach (var item in lvUsers.SelectedItems.Cast<ListViewItem>().ToList())
                {
                    // Removed from the licence object only.
                    owner.Users.Remove((DataUser)item.Tag);
                    item.Remove();
                }
            }
        }

        #endregion

        #region Workgroups and data sets of a package

        private void cmbPolicyGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Add needs a chosen group.
            btnAdd.Enabled = cmbPolicyGroup.SelectedItem != null;
        }

        /// <summary>Adds the chosen policy group to the groups the content is shared with (once).</summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The combo's data is the PolicyGroup itself, with null as the fallback when nothing
            // is chosen; groups are matched by Id, so each one appears once.
            var group = cmbPolicyGroup.GetSelData<PolicyGroup>(null);
            if (group == null || rptWorkgroups.Records.Cast<ReportRecord>().Any(rc => ((PolicyGroup)rc.Tag).Id == group.Id))
                return;
            var record = rptWorkgroups.Records.Add();
            record.AddItem(group.Name);
            record.Tag = group;
            rptWorkgroups.Populate();
        }

        private void rptWorkgroups_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            if (e.keyCode != (short)Keys.Delete)
                return;
            // Copied first, since records are removed while the selection is walked.
            foreach (var rc in rptWorkgroups.SelectedRows.Cast<ReportRow>().Select(rw => rw.Record).ToList())
                rptWorkgroups.Records.RemoveAt(rc.Index);
            rptWorkgroups.Populate();
        }

        /// <summary>Lists every data set, ticking those the chosen package holds.</summary>
        private void cmbDataPackage_SelectedIndexChanged(object sender, EventArgs e)
        {
            rptDatasets.Records.DeleteAll();
            // With no package chosen, 0 is used as the package id.
            var packageId = cmbDataPackage.SelectedItem == null ? 0 : cmbDataPackage.GetSelData<int>();
            foreach (var content in _Manager.Types.DataSuppliers.GetContents().Where(c => c.HasSets))
                foreach (DataContentSet set in content.Sets)
                {
                    var rc = rptDatasets.Records.Add();
                    rc.AddItem(set.Name);
                    // Ticked when one of the set's dataset packages names this package; the set
                    // itself goes in the Tag.
                    rc.AddItem(string.Empty).Icon = set.HasDatasetPackages && set.DatasetPackages.Cast<DatasetPackage>().Any(p => p.PackageId == packageId) ? Ticked : Unticked;
                    rc.Tag = set;
                }
            rptDatasets.Populate();
        }

        /// <summary>Adds the ticked data sets to the package (a dataset package per set not in it yet).</summary>
        private void btnAddDataset_Click(object sender, EventArgs e)
        {
            // There is nothing to link to without a chosen package.
            if (cmbDataPackage.SelectedItem == null)
                return;
            var packageId = cmbDataPackage.GetSelData<int>();
            foreach (ReportRecord rc in rptDatasets.Records)
            {
                var set = (DataContentSet)rc.Tag;
                // Skips unticked rows and sets already in the package, so unticking never removes
                // a link here.
                if (rc[1].Icon != Ticked || (set.HasDatasetPackages && set.DatasetPackages.Cast<DatasetPackage>().Any(p => p.PackageId == packageId)))
                    continue;
                // The link copies the set's code and name along with the two ids.
                var link = new DatasetPackage { PackageId = packageId, ContentSetId = set.Id, Code = set.Code, Name = set.Name };
                _Manager.API.CreateDatasetPackage(ref link);
            }
        }

        private void rptDatasets_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            if (e.keyCode != (short)Keys.Space)
                return;
            // Space flips the tick of each selected row; the icon is the state that
            // btnAddDataset_Click reads.
            foreach (ReportRow rw in rptDatasets.SelectedRows)
                rw.Record[1].Icon = rw.Record[1].Icon == Ticked ? Unticked : Ticked;
            rptDatasets.Populate();
        }

        private void rptDatasets_MouseDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_MouseDownEvent e)
        {
            var hit = rptDatasets.HitTest(e.x, e.y);
            // Only clicks on a row's column 1, the tick column, toggle it.
            if (hit?.Row == null || hit.Column == null || hit.Column.ItemIndex != 1)
                return;
            hit.Row.Record[1].Icon = hit.Row.Record[1].Icon == Ticked ? Unticked : Ticked;
            rptDatasets.Populate();
        }

        #endregion

        private void frmWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
