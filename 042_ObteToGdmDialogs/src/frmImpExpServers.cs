/*
 * Which servers are offered depends on the kind and the file name. An export lists the registered
 * servers with their settings. A file import reads servers and settings from the file. An import
 * from previous versions first lists the stored versions in a combo box. Every listed server
 * starts ticked. OK turns the tick boxes into ServerImpExpOption flags, and the dialog closes only
 * when the import or export reports success.
 */
namespace ObteTo.Gdm.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using ObteTo.Gdm.API;

    /// <summary>
    /// Imports server registrations from a file (or from a previous version's settings) into the
    /// registered list, or exports registered servers to a file. The user ticks the servers and
    /// the options; the work is done by <see cref="ServerList.ImportServers"/> and
    /// <see cref="ServerList.ExportServers"/>.
    /// </summary>
    internal class frmImpExpServers : Form
    {
        internal enum Kind
        {
            Import,
            Export,
        }

        private readonly DialogsManager _MngRef;
        private readonly ServerList _Servers;
        private readonly string _Filename;
        private readonly Kind _Kind;
        private ServerAdvancedSettings _Settings;
        /// <summary>
        /// Used only for imports from previous versions. Only versions that hold at least one
        /// server are listed, in the same order as the combo items, so an index picks the same
        /// entry in both.
        /// </summary>
        private KeyValuePair<string, ServerList>[] _Versions;

        private Label lblInfo;
        private ComboBox cmbVersions;
        private CheckedListBox lstServers;
        private CheckBox chkOverwrite;
        private CheckBox chkSkipPassword;
        private CheckBox chkSettings;
        private Button btnAll;
        private Button btnNone;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// The file name matches the PREVIOUS_VERSIONS marker case-insensitively, and only for an
        /// import; an export to that name is a plain export.
        /// </summary>
        private bool FromPreviousVersions
            => _Kind == Kind.Import && string.Compare(_Filename, ServerList.PREVIOUS_VERSIONS, StringComparison.OrdinalIgnoreCase) == 0;

        private void frmImpExpServers_Load(object sender, EventArgs e)
        {
            // A title from the manager replaces the one set in the constructor.
            if (!string.IsNullOrEmpty(_MngRef.Title))
                Text = _MngRef.Title;
            if (_Kind == Kind.Export)
            {
                // Every registered server is offered, ticked.
                _Settings = _Servers.GetSettings();
                FillServers(_Servers.Cast<string>());
            }
            else if (FromPreviousVersions)
            {
                _Versions = ServerList.ReadServers().Where(kv => kv.Value.Count > 0).ToArray();
                cmbVersions.Items.AddRange(_Versions.Select(kv => (object)kv.Key).ToArray());
                // Selecting index 0 raises SelectedIndexChanged, which fills the list. With no
                // versions the list stays empty and OK stays off.
                if (cmbVersions.Items.Count > 0)
                    cmbVersions.SelectedIndex = 0;
            }
            else
            {
                // The file's advanced settings come back through the out parameter and are used on
                // OK.
                FillServers(ServerList.ReadServers(_Filename, out _Settings));
            }
            UpdateButtons();
        }

        private void cmbVersions_SelectedIndexChanged(object sender, EventArgs e)
        {
            var servers = _Versions[cmbVersions.SelectedIndex].Value;
            _Settings = servers.GetSettings();
            FillServers(servers.Cast<string>());
            UpdateButtons();
        }

        /// <summary>
        /// Clears the list first, then adds every server ticked.
        /// </summary>
        private void FillServers(IEnumerable<string> uris)
        {
            lstServers.Items.Clear();
            foreach (var uri in uris)
                lstServers.Items.Add(new ServerItem(uri), true);
        }

        private void btnAll_Click(object sender, EventArgs e) => CheckAll(true);

        private void btnNone_Click(object sender, EventArgs e) => CheckAll(false);

        /// <summary>
        /// Each SetItemChecked raises ItemCheck, which posts an update as well. The direct call
        /// keeps the buttons right at once.
        /// </summary>
        private void CheckAll(bool check)
        {
            for (var i = 0; i < lstServers.Items.Count; i++)
                lstServers.SetItemChecked(i, check);
            UpdateButtons();
        }

        /// <summary>
        /// ItemCheck fires before the new state is stored, so the update is posted to run
        /// afterwards. Ticking the only server would otherwise still see a CheckedItems count of 0
        /// and leave OK off.
        /// </summary>
        private void lstServers_ItemCheck(object sender, ItemCheckEventArgs e)
            => BeginInvoke(new MethodInvoker(UpdateButtons));

        private void UpdateButtons()
        {
            // OK needs at least one ticked server. All and None need any listed server at all.
            btnOK.Enabled = lstServers.CheckedItems.Count > 0;
            btnAll.Enabled = btnNone.Enabled = lstServers.Items.Count > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var uris = lstServers.CheckedItems.Cast<ServerItem>().Select(item => item.Uri).ToArray();
            if (uris.Length == 0)
                return;
            // Each ticked box adds its flag: Overwrite and Settings ticked give Overwrite |
            // Settings.
            var options = ServerImpExpOption.None;
            if (chkOverwrite.Checked)
                options |= ServerImpExpOption.Overwrite;
            if (chkSkipPassword.Checked)
                options |= ServerImpExpOption.SkipPassword;
            if (chkSettings.Checked)
                options |= ServerImpExpOption.Settings;
            var done = _Kind == Kind.Import ?
                ServerList.ImportServers(uris, _Servers, _Settings, options) :
                ServerList.ExportServers(uris, _Filename, _Settings, options);
            // A failure has been reported by ServerList; the dialog stays open to try again.
            if (!done)
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The list shows the server's name taken from ServerUri, and OK reads the full URI back
        /// from Uri.
        /// </summary>
        private sealed class ServerItem
        {
            public readonly string Uri;
            private readonly string _Name;

            public ServerItem(string uri)
            {
                Uri = uri;
                _Name = new ServerUri(uri).Name;
            }

            public override string ToString() => _Name;
        }

        private void InitializeComponent()
        {
            lblInfo = new Label();
            cmbVersions = new ComboBox();
            lstServers = new CheckedListBox();
            chkOverwrite = new CheckBox();
            chkSkipPassword = new CheckBox();
            chkSettings = new CheckBox();
            btnAll = new Button();
            btnNone = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblInfo.AutoSize = true;
            lblInfo.Location = new Point(8, 10);
            lblInfo.Name = "lblInfo";
            cmbVersions.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbVersions.Location = new Point(8, 30);
            cmbVersions.Name = "cmbVersions";
            cmbVersions.Size = new Size(300, 21);
            cmbVersions.SelectedIndexChanged += cmbVersions_SelectedIndexChanged;
            lstServers.CheckOnClick = true;
            lstServers.IntegralHeight = false;
            lstServers.Location = new Point(8, 58);
            lstServers.Name = "lstServers";
            lstServers.Size = new Size(300, 160);
            lstServers.ItemCheck += lstServers_ItemCheck;
            btnAll.Location = new Point(316, 58);
            btnAll.Name = "btnAll";
            btnAll.Size = new Size(80, 23);
            btnAll.Text = "Select &All";
            btnAll.Click += btnAll_Click;
            btnNone.Location = new Point(316, 87);
            btnNone.Name = "btnNone";
            btnNone.Size = new Size(80, 23);
            btnNone.Text = "Clear A&ll";
            btnNone.Click += btnNone_Click;
            chkOverwrite.AutoSize = true;
            chkOverwrite.Location = new Point(8, 226);
            chkOverwrite.Name = "chkOverwrite";
            chkOverwrite.Text = "&Overwrite servers with the same name";
            chkSkipPassword.AutoSize = true;
            chkSkipPassword.Location = new Point(8, 248);
            chkSkipPassword.Name = "chkSkipPassword";
            chkSkipPassword.Text = "Do not export &passwords";
            chkSettings.AutoSize = true;
            chkSettings.Location = new Point(8, 270);
            chkSettings.Name = "chkSettings";
            chkSettings.Text = "Include advanced &settings";
            btnOK.Location = new Point(235, 300);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(316, 300);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(404, 334);
            Controls.AddRange(new Control[] { lblInfo, cmbVersions, lstServers, btnAll, btnNone, chkOverwrite, chkSkipPassword, chkSettings, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmImpExpServers";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += frmImpExpServers_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// FromPreviousVersions reads _Kind and _Filename, so it is evaluated only after both
        /// fields are set.
        /// </summary>
        public frmImpExpServers(DialogsManager manager, ServerList servers, string filename, Kind kind)
        {
            InitializeComponent();
            _MngRef = manager;
            _Servers = servers;
            _Filename = filename;
            _Kind = kind;
            var previous = FromPreviousVersions;
            Text = kind == Kind.Import ? "Import Server Registrations" : "Export Server Registrations";
            lblInfo.Text = previous ? "Select the version and the servers to import:" :
                           kind == Kind.Import ? "Select the servers to import:" : "Select the servers to export:";
            // The version list is shown only when importing from previous versions; otherwise the
            // server list takes its place.
            cmbVersions.Visible = previous;
            if (!previous)
            {
                // With the version box hidden, the server list moves up into its place and grows
                // by 28 pixels.
                lstServers.Top = cmbVersions.Top;
                lstServers.Height += 28;
            }
            chkSkipPassword.Visible = kind == Kind.Export;
            // On import the password box is hidden, and the settings box moves up to its position.
            chkSettings.Top = kind == Kind.Export ? chkSettings.Top : chkSkipPassword.Top;
        }
    }
}
