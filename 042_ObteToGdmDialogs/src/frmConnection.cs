using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AxXtremeReportControl;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Dialogs
{
    partial class frmConnection : Form
    {
        // Server list and last connection.
        private readonly DialogsManager _MngRef;
        private readonly ServerList _Servers;

        // Form view: 0 login only, 1 all pages, 2 registrations only.
        private int _ViewMode;
        private bool _AutoCheck;
        private bool _Aborted;
        private BackgroundWorker ConnectThread;
        private ServerUri _TestUri;
        private Exception _TestException;
        private BackgroundWorker StatusThread;
        private Timer OptionsTimer;
        /// <summary>
        /// Read on status worker threads; once set, status callbacks stop invoking onto the form.
        /// </summary>
        private bool _Closing;
        /// <summary>
        /// Enabled states saved by DisableControls; null means nothing to restore.
        /// </summary>
        private Dictionary<Control, bool> _CtlsState;
        private ImageList _CloseStrip;
        private const string InputFilterServerName = "[A-Z][a-z][0-9]_-. :@#$";

        /// <summary>
        /// What the dialog opens for: selecting a server to connect to (the login view, which
        /// Options widens to all pages), or creating server registrations (registrations only).
        /// The values are the view modes.
        /// </summary>
        internal enum Kind
        {
            Select = 0,
            Create = 2,
        }

        public frmConnection(DialogsManager manager, Kind kind)
            : this(manager, (int)kind)
        {
        }

        public frmConnection(DialogsManager manager, int viewMode)
        {
            InitializeComponent();
            _MngRef = manager;
            _Servers = new ServerList();
            _ViewMode = viewMode;
        }

        /// <summary>
        /// Joins the kc_idp_hint parameter back onto the server URL so the hint survives editing
        /// and federated login. Example: a hint of "corp" gives "&lt;server
        /// url&gt;?kc_idp_hint=corp"; an empty hint returns the bare URL.
        /// </summary>
        private static string GetServerUriWithKcIdpHint(ServerUri serverUri)
        {
            string serverUrl = serverUri.GetServerUri();
            string kcIdpHint = serverUri.GetParameter("kc_idp_hint");
            return string.IsNullOrEmpty(kcIdpHint) ? serverUrl : (serverUrl + "?kc_idp_hint=" + kcIdpHint);
        }
    }
}
