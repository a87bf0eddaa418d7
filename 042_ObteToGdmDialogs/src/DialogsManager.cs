/*
 * DialogsManager opens the server connection dialogs and keeps the server the user last connected
 * with. The select-server overloads funnel into the ServerUri overload. That overload lets
 * OnConnection subscribers replace the uri, then tests the connection. On success it stores the
 * uri in SelServerUri, raises OnConnection again and moves the server to the top of the recent
 * list. Export and import ask for a file through the inherited save or open dialog when no usable
 * name is given, then pass the file to frmImpExpServers. Store can be assigned once, and the store
 * members read through it.
 */
namespace ObteTo.Gdm.Dialogs
{
    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Settings;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    public class DialogsManager : CommonDialogs, IStoreContext, IStoreBase
    {
        #region Private Properties

        /// <summary>
        /// Backing store read by the IStoreContext and IStoreBase members; it stays null until
        /// Store is first assigned.
        /// </summary>
        private IStoreBase _Store;
        /// <summary>
        /// Set to an empty ServerUri when a register or select form opens and by Reset, and to the
        /// tested uri after a successful connection.
        /// </summary>
        private ServerUri _SelServerUri;

        #endregion

        #region Public Methods

        public DialogResult ShowRegisterServers(IWin32Window owner = null)
        {
            // With server registration disabled by group policy, an error is shown and Abort is
            // returned without opening the form.
            if (GroupPolicies.DisableServerRegistrations)
            {
                ErrorDialog.Show(GenericError.FeatureDenied);
                return DialogResult = DialogResult.Abort;
            }
            WaitCursor.Show();
            // Clears any earlier selection before the form, which receives this manager, runs.
            _SelServerUri = new ServerUri();
            // Without an owner the application's active form is used, which is null when none of
            // its forms is active.
            if (owner is null)
                owner = Form.ActiveForm;
            using (var frm = new frmConnection(this, frmConnection.Kind.Create))
                return DialogResult = frm.ShowDialog(owner);
        }

        public virtual DialogResult ShowSelectServer(IWin32Window owner = null)
        {
            WaitCursor.Show();
            _SelServerUri = new ServerUri();
            if (owner is null)
                owner = Form.ActiveForm;
            using (var frm = new frmConnection(this, frmConnection.Kind.Select))
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// Only when automatic is true and the AutoConnect setting is on (default false) is the
        /// default registered server tried directly; otherwise the selection form opens.
        /// </summary>
        public DialogResult ShowSelectServer(bool automatic, IWin32Window owner = null)
        {
            if (automatic && SettingsManager.GetValueAsBoolean("AutoConnect", false))
                return ShowSelectServer(GetDefaultServer(), owner);
            return ShowSelectServer(owner);
        }

        public DialogResult ShowSelectServer(string uri, IWin32Window owner = null)
        {
            // An empty or null string passes a null ServerUri, which the ServerUri overload turns
            // into the plain selection form.
            if (String.IsNullOrEmpty(uri))
                return ShowSelectServer(default(ServerUri), owner);
            // A string that UriBase.IsUri accepts is parsed as a uri; anything else is matched
            // against registered server names ignoring case, first match winning. No match yields
            // null, so the selection form opens.
            var server = UriBase.IsUri(uri) ? new ServerUri(uri) :
                            GetAllServers().Select(sv => new ServerUri(sv)).FirstOrDefault(p => String.Compare(p.Name, uri, StringComparison.OrdinalIgnoreCase) == 0);
            return ShowSelectServer(server, owner);
        }

        public DialogResult ShowSelectServer(ServerUri uri, IWin32Window owner = null)
        {
            // A null uri opens the interactive selection form instead of testing a connection.
            if (uri is null)
                return ShowSelectServer(owner);
            using (var frm = new WaitCursor())
            {
                // The first event carries the true flag and is raised before the test; a handler
                // that sets Update swaps in UpdateUri, so the replaced uri is the one tested and
                // stored.
                var e = new ConnectionEventArgs(uri, true);
                RaiseOnConnection(e);
                if (e.Update)
                    uri = e.UpdateUri;
                // On failure the uri's AbortOnFailure parameter decides: Abort is returned and
                // stored, or the selection form opens as a fallback and its result is returned.
                // The exception from the test is not used here.
                if (!ServiceActions.TestConnection(uri, out var exception))
                    return uri.GetParameterAsBoolean("AbortOnFailure") ? (DialogResult = DialogResult.Abort) : ShowSelectServer(owner);
                SelServerUri = uri;
                // The second event lacks the true flag and is raised only after the connection
                // test has passed and SelServerUri is set.
                RaiseOnConnection(new ConnectionEventArgs(uri));
                ServerList.UpdateRecentList(uri.Name);
            }
            // This path returns OK and sets the DialogResult property.
            return DialogResult = DialogResult.OK;
        }

        public DialogResult ShowExportServers(IWin32Window owner = null)
            => ShowExportServers(null, owner);

        public DialogResult ShowExportServers(string filename, IWin32Window owner = null)
            => ShowExportServers(new ServerList(), filename, owner);

        internal DialogResult ShowExportServers(ServerList servers, string filename, IWin32Window owner = null)
        {
            // An empty name, or one naming no existing file, brings up the save dialog with the
            // XML filter; cancelling it returns Cancel without opening the form.
            if (string.IsNullOrEmpty(filename) || !System.IO.File.Exists(filename))
            {
                Title = "Export";
                Filter = ResModule.LoadResString(379);
                DefaultExt = ".xml";
                FilterIndex = 0;
                if (ShowSaveFile() != DialogResult.OK)
                    return DialogResult = DialogResult.Cancel;
                filename = Filename;
            }
            WaitCursor.Show();
            if (owner is null)
                owner = Form.ActiveForm;
            // The form gets the ServerList built by the public overload together with the chosen
            // file name.
            using (var frm = new frmImpExpServers(this, servers, filename, frmImpExpServers.Kind.Export))
                return DialogResult = frm.ShowDialog(owner);
        }

        public DialogResult ShowImportServers(IWin32Window owner = null)
            => ShowImportServers(null, owner);

        public DialogResult ShowImportServers(string filename, IWin32Window owner = null)
            => ShowImportServers(new ServerList(), filename, owner);

        internal DialogResult ShowImportServers(ServerList servers, string filename, IWin32Window owner = null)
        {
            // The token %PREVIOUS_VERSIONS%, compared ignoring case, is accepted without a file
            // check; any other name must name an existing file, otherwise the open dialog appears.
            if (string.IsNullOrEmpty(filename) || (string.Compare("%PREVIOUS_VERSIONS%", filename, StringComparison.OrdinalIgnoreCase) != 0 && !System.IO.File.Exists(filename)))
            {
                Title = "Import";
                Filter = ResModule.LoadResString(379);
                DefaultExt = ".xml";
                FilterIndex = 0;
                if (ShowOpenFile() != DialogResult.OK)
                    return DialogResult = DialogResult.Cancel;
                filename = Filename;
            }
            WaitCursor.Show();
            if (owner is null)
                owner = Form.ActiveForm;
            using (var frm = new frmImpExpServers(this, servers, filename, frmImpExpServers.Kind.Import))
                return DialogResult = frm.ShowDialog(owner);
        }

        public void ShowServerInfo(ReadOnlyPropertyItems serverInfo, IWin32Window owner = null)
        {
            // When the HideServerUrls policy is on, the method returns at once and no form is
            // shown.
            if (GroupPolicies.HideServerUrls)
                return;
            WaitCursor.Show();
            if (owner is null)
                owner = Form.ActiveForm;
            using (var frm = new frmServerInfo(serverInfo))
                frm.ShowDialog(owner);
            return;
        }

        public void ShowLicenseInfo(LicenseControl licenseControl, IWin32Window owner = null)
        {
            WaitCursor.Show();
            if (owner is null)
                owner = Form.ActiveForm;
            using (var frm = new frmLicenseInfo(licenseControl))
                frm.ShowDialog(owner);
            return;
        }

        /// <summary>Shows the licence agreement text only (Close).</summary>
        public DialogResult ShowAgreement(string agreement, IWin32Window owner = null)
            => ShowAgreement(agreement, true, owner);

        /// <summary>
        /// Shows the licence agreement; unless readOnly the user accepts it (OK) or declines it
        /// (Cancel).
        /// </summary>
        public DialogResult ShowAgreement(string agreement, bool readOnly, IWin32Window owner = null)
        {
            // The agreement form's result is returned but not stored in DialogResult, unlike the
            // server dialogs.
            if (owner is null)
                owner = Form.ActiveForm;
            using (var frm = new frmAgreement(agreement, readOnly))
                return frm.ShowDialog(owner);
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Handlers are kept in a plain list in subscription order; adding the same handler twice
        /// makes it run twice, and remove drops only its first occurrence.
        /// </summary>
        public event ConnectionEventHandler OnConnection
        {
            add { e_OnConnection.Add(value); }
            remove { e_OnConnection.Remove(value); }
        }
        List<ConnectionEventHandler> e_OnConnection = new List<ConnectionEventHandler>();

        #endregion

        #region Internal Class - Event Handlers

        protected internal void RaiseOnConnection(ConnectionEventArgs e)
            => RaiseOnConnection(this, e);

        /// <summary>
        /// Handlers run one by one with the given sender, null entries skipped; an exception from a
        /// handler propagates and the later handlers are not called.
        /// </summary>
        protected internal void RaiseOnConnection(object sender, ConnectionEventArgs e)
            => e_OnConnection?.ForEach(h => h?.Invoke(sender, e));

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Create a <see cref="ServerUri"/> object for the specified Server name, null
        /// will be returned if the Server name is not registered in settings.
        /// </summary>
        /// <param name="name">Name of the registered Server.</param>
        /// <returns>Return a <see cref="ServerUri"/> for the specified Server name, null if not found.</returns>
        public ServerUri GetServer(string name) => new ServerList().GetServer(name);

        /// <summary>
        /// Create a <see cref="ServerUri"/> object for the default registered Server.
        /// </summary>
        /// <returns>Return a <see cref="ServerUri"/> for the default registered Server.</returns>
        public ServerUri GetDefaultServer() => new ServerList().GetDefaultServer();

        /// <summary>
        /// Returns all the registered Server Urls.
        /// </summary>
        public IEnumerable<string> GetAllServers()
            => ServerList.GetAllServerUris();

        /// <summary>
        /// Static counterpart of GetAllServers, used where no manager instance exists; both read
        /// ServerList.GetAllServerUris.
        /// </summary>
        public static IEnumerable<string> GetServerList()
            => ServerList.GetAllServerUris();

        public static IEnumerable<string> GetRecentServerNames()
            => ServerList.GetRecentList();

        public static IEnumerable<string> GetRecentServerList()
            => ServerList.GetRecentServers();

        /// <summary>
        /// If successful this operation moves the Server referenced by 'name' argument to
        /// being first the Server listed as the last recently used Server in the list of
        /// all registered Server.
        /// </summary>
        /// <param name="name">Name of the Server.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void UpdateRecentList(string name)
            => ServerList.UpdateRecentList(name);

        /// <summary>
        /// Clear all the Server Urls in the last recetly used Server list registered in settings.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ClearRecentList()
            => ServerList.ClearRecentList();

        /// <summary>
        /// Update registered Server with the password provided.
        /// </summary>
        /// <param name="uri">A <see cref="ServerUri"/> structure defining server and credentials.</param>
        /// <returns>Returns true if successfully updated, false otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool UpdateServerPassword(ServerUri uri)
            => new ServerList().UpdatePassword(uri);

        /// <summary>
        /// A <see cref="ServerUri"/> structure defining server and credentials
        /// that successfully connected with. 
        /// </summary>
        public ServerUri SelServerUri
        {
            get => _SelServerUri;
            protected internal set => _SelServerUri = value;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetFirstServer(string uri) => ServerList.SetFirstServer(uri);

        #endregion

        #region Implemented Interface - IStoreContext

        bool IStoreContext.HasStore => HasStore;
        protected internal bool HasStore => !(_Store is null);
        IStoreBase IStoreContext.Store
        {
            get => Store;
            set => Store = value;
        }

        /// <summary>
        /// The setter only acts while no store is held: the first non-null store is kept, and later
        /// assignments, including null, are ignored.
        /// </summary>
        protected internal IStoreBase Store
        {
            get => _Store;
            set { if (_Store is null) _Store = value; }
        }

        StoreBase IStoreBase.AppStore => AppStore;
        /// <summary>
        /// Without a store, AppStore and ServerStore are null and HasAppStore and HasServerStore
        /// are false.
        /// </summary>
        protected internal StoreBase AppStore => HasStore ? _Store.AppStore : default;

        bool IStoreBase.HasAppStore => HasAppStore;
        protected internal bool HasAppStore => HasStore && _Store.HasAppStore;

        bool IStoreBase.HasServerStore => HasServerStore;
        protected internal bool HasServerStore => HasStore && _Store.HasServerStore;

        StoreBase IStoreBase.ServerStore => ServerStore;
        protected internal StoreBase ServerStore => HasStore ? _Store.ServerStore : default;

        #endregion

        #region CommonDialog Methods

        /// <summary>
        /// Declared with new, so a call made through a CommonDialogs reference runs only the base
        /// Reset and leaves the selected server as it was.
        /// </summary>
        public new void Reset()
        {
            _SelServerUri = new ServerUri();
            base.Reset();
        }

        /// <summary>
        /// Hides the base property so that outside code can read the result while only this
        /// assembly and derived classes set it.
        /// </summary>
        public new DialogResult DialogResult
        {
            get => base.DialogResult;
            protected internal set => base.DialogResult = value;
        }

        #endregion
    }
}
