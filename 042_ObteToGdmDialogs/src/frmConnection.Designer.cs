using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using AxXtremeReportControl;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.OpenID;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using Ixbetia.WinAPI;
using XtremeCommandBars;
using XtremeReportControl;
using Application = System.Windows.Forms.Application;

namespace ObteTo.Gdm.Dialogs
{
    partial class frmConnection
    {
        internal System.Windows.Forms.PictureBox pbBanner;
        internal System.Windows.Forms.Panel pnlLogin;
        internal System.Windows.Forms.Panel pnlCmds;
        internal System.Windows.Forms.TabPage tpRegistrations;
        internal System.Windows.Forms.TabPage tpLogin;
        internal System.Windows.Forms.TabPage tpAdvanced;
        internal System.Windows.Forms.GroupBox gbDetails;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.Label Label10;
        internal System.Windows.Forms.Label Label11;
        internal System.Windows.Forms.Label Label12;
        internal System.Windows.Forms.Label Label13;
        internal System.Windows.Forms.Label Label14;
        internal Ixbetia.WinACL.Separator Separator1;
        internal Ixbetia.WinACL.Separator Separator2;
        internal Ixbetia.WinACL.Separator Separator3;
        internal System.Windows.Forms.Label lblCompressionInfo;
        internal System.Windows.Forms.Panel pnlInfo;
        internal System.Windows.Forms.Label lblInfo;
        internal System.Windows.Forms.PictureBox pbInfo;
        internal System.Windows.Forms.TabControl tbPages;
        internal AxXtremeReportControl.AxReportControl rptServers;
        internal System.Windows.Forms.CheckBox chkShowNextTime;
        internal System.Windows.Forms.CheckBox chkShowDialog;
        internal System.Windows.Forms.Button btnOptions;
        internal System.Windows.Forms.Button btnConnect;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.Button btnNew;
        internal System.Windows.Forms.Button btnTest;
        internal System.Windows.Forms.Button btnDefault;
        internal System.Windows.Forms.TextBox txtServer;
        internal System.Windows.Forms.TextBox txtName;
        internal System.Windows.Forms.TextBox txtProxyPort;
        internal System.Windows.Forms.TextBox txtProxyServer;
        internal System.Windows.Forms.NumericUpDown udTimeout;
        internal System.Windows.Forms.TextBox txtPassword;
        internal System.Windows.Forms.TextBox txtUsername;
        internal System.Windows.Forms.TextBox txtProxy;
        internal System.Windows.Forms.TextBox txtPort;
        internal System.Windows.Forms.CheckBox chkCompression;
        private readonly System.Drawing.Image _Logo = GlobalResources.LoadGlbResImage(8, ImageSize.Image48);
        private System.Windows.Forms.Panel pnlServers;
        internal System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbType;
        internal System.Windows.Forms.Label label15;
        internal Ixbetia.WinACL.Separator separator4;
        internal System.Windows.Forms.Label lblImport;
        internal System.Windows.Forms.Label lblExport;
        internal System.Windows.Forms.Button btnExport;
        internal System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.ProgressBar pbStatus;
        internal System.Windows.Forms.Button btnClone;
        private System.Windows.Forms.ComboBox cmbColor;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.PictureBox pbFilter;
        private ToolButton tbClearFilter;
        private ImageList.ImageCollection CloseStrip => (_CloseStrip ?? (_CloseStrip = GlobalResources.NewImageStrip(GlobalResources.LoadGlbResImage("CLOSE_STRIP", ImageSize.Image16)))).Images;

        private async void btnConnect_Click(System.Object sender, System.EventArgs e)
        {
            if (_ViewMode < 2)
            {
                var uri = GetSelUri();
                if (!ValidateAuthenticationMethod(uri, _ViewMode == 1))
                    return;

                GdmExtensions.Disable(rptServers);
                btnConnect.Enabled = false;
                btnOptions.Enabled = false;
                btnTest.Enabled = false;
                chkShowNextTime.Enabled = false;

                DisableControls();

                if (uri.AuthenticationMethod.IsFederated())
                {
                    StartMarquee();
                    btnCancel.Enabled = false;

                    OpenIDConfig config = OpenIDConfig.GetConfig(GetServerUriWithKcIdpHint(uri));
                    OpenIDClient client = new OpenIDClient(config);
                    await client.LoginAsync();

                    if (client.HasException)
                    {
                        StopMarquee();
                        if (client.HasException)
                            uri.ShowError(client.Exception, TaskDialogButton.OK, this);
                        GdmExtensions.Enable(rptServers);
                        EnableControls();
                        chkShowNextTime.Enabled = true;
                        btnConnect.Enabled = true;
                        btnTest.Enabled = true;
                        btnOptions.Enabled = !GroupPolicies.DisableServerRegistrations;
                        btnCancel.Enabled = true;
                        _Closing = false;
                        return;
                    }

                    uri.Username = client.Username;
                    uri.SetSecurityTokenProvider(u => client.GetUserToken());
                    uri.SetSecurityTokenProviderAsync(u => client.GetUserTokenAsync());
                    HelpManager.SetCompany(config.IdpHint);
                    btnCancel.Enabled = true;
                }

                if (TestServer(ref uri))
                {
                    _Closing = true;
                    CancelStatusUpdate();
                    SetCloseState(false);
                    btnCancel.Enabled = false;
                    _MngRef.SelServerUri = uri;
                    var args = new ConnectionEventArgs(uri);
                    _MngRef.RaiseOnConnection(args);
                    StopMarquee();
                    SetCloseState(true);
                    if (args.Update && args.UpdateUri != null)
                    {
                        uri.Password = args.UpdateUri.Password;
                        _Servers.Update(_Servers.IndexOfName((string) rptServers.SelectedRows[0].Record.Tag), uri);
                    }
                    else if (args.Cancel)
                    {
                        GdmExtensions.Enable(rptServers);
                        chkShowNextTime.Enabled = true;
                        btnConnect.Enabled = true;
                        btnTest.Enabled = true;
                        btnOptions.Enabled = !GroupPolicies.DisableServerRegistrations;
                        btnCancel.Enabled = true;
                        EnableControls();
                        _Closing = false;
                        return;
                    }

                    ServerList.UpdateRecentList(uri.Name);
                }
                else
                {
                    GdmExtensions.Enable(rptServers);
                    chkShowNextTime.Enabled = true;
                    btnConnect.Enabled = true;
                    btnTest.Enabled = true;
                    btnOptions.Enabled = !GroupPolicies.DisableServerRegistrations;
                    EnableControls();
                    _Closing = false;
                    return;
                }
            }
            else if (_ViewMode == 2)
            {
                _MngRef.SelServerUri = GetSelUri();
            }

            _Servers.ProxyServer = Strings.Trim(txtProxyServer.Text);
            _Servers.ProxyPort = Convert.ToInt32(Conversion.Val(txtProxyPort.Text));
            _Servers.Timeout = Convert.ToInt32(udTimeout.Value);
            _Servers.EnableCompression = chkCompression.Checked;
            _Servers.ShowConnectionDialog = _ViewMode == 2 ? chkShowDialog.Checked : chkShowNextTime.Checked;
            _Servers.Save();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            Abort();
            CancelConnect();
            StopMarquee();
        }

        private async void btnTest_Click(System.Object sender, System.EventArgs e)
        {
            var uri = GetSelUri();
            if (!ValidateAuthenticationMethod(uri, true))
                return;

            GdmExtensions.Disable(rptServers);
            btnConnect.Enabled = false;
            DisableControls();

            OpenIDClient client = null;
            if (uri.AuthenticationMethod.IsFederated())
            {
                StartMarquee();
                btnCancel.Enabled = false;

                OpenIDConfig config = OpenIDConfig.GetConfig(GetServerUriWithKcIdpHint(uri));
                client = new OpenIDClient(config);
                await client.LoginAsync();

                if (client.HasException)
                {
                    StopMarquee();
                    if (client.HasException)
                        uri.ShowError(client.Exception, TaskDialogButton.OK, this);
                    GdmExtensions.Enable(rptServers);
                    EnableControls();
                    btnConnect.Enabled = true;
                    btnCancel.Enabled = true;
                    return;
                }

                uri.Username = client.Username;
                uri.SetSecurityTokenProvider(u => client.GetUserToken());
                uri.SetSecurityTokenProviderAsync(u => client.GetUserTokenAsync());
                btnCancel.Enabled = true;
            }

            if (TestServer(ref uri))
            {
                ConnectionEventArgs args = new ConnectionEventArgs(uri, true);
                _MngRef.RaiseOnConnection(args);
                if (!args.Cancel)
                {
                    StopMarquee();
                    TaskDialog.Show(ResModule.LoadResString(331), ResModule.LoadResString(333, uri.Name, uri.ShortBuildVersion,
                        uri.BuildDate.IsMissing() ? "N/A" : uri.BuildDate.ToString()), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
                }
            }

            // logout of IdentityProvider
            if (client != null)
            {
                await client.LogoutAsync();
                if (client.HasException)
                {
                    Logger.Add(client.Exception, "OpenID.TestLogout");
                }
            }

            StopMarquee();
            EnableControls();
            GdmExtensions.Enable(rptServers);
            btnConnect.Enabled = true;
        }

        private void btnSave_Click(System.Object sender, System.EventArgs e)
        {
            var uri = GetSelUri();
            if (!ValidateAuthenticationMethod(uri, true))
                return;

            txtName.Text = uri.Name;
            txtServer.Text = GetServerUriWithKcIdpHint(uri);
            txtUsername.Text = Strings.Trim(uri.Username);
            txtPassword.Text = uri.Password;
            cmbType.SelectByData(uri.AuthenticationMethod);
            cmbColor.SelectedIndex = cmbColor.IndexOfItem(uri.Color, true);
            if (cmbColor.SelectedIndex == -1)
                cmbColor.SelectedIndex = 0;

            if ((!string.IsNullOrEmpty(Strings.Trim(txtProxy.Text))))
            {
                uri.ProxyServer = Strings.Trim(txtProxy.Text);
                uri.ProxyPort = Convert.ToInt32(Conversion.Val(txtPort.Text));
            }
            else
            {
                uri.ProxyServer = null;
                uri.ProxyPort = 0;
            }

            txtFilter.Clear();

            if (rptServers.SelectedRows.Count == 0)
            {
                if (!_Servers.Exist(uri.Name))
                {
                    _Servers.Add(uri);
                    var rc = rptServers.Records.Add();
                    rc.AddItem(string.Empty).Icon = 900;
                    rc.AddItem(uri.Name).SetForeColor(string.IsNullOrEmpty(uri.Color) ? SystemColors.WindowText : SettingsManager.GetSchemeColor(uri.Color));
                    rc.AddItem(uri.GetServerUri());
                    rc.AddItem((short) 32767);
                    rc.Tag = uri.Name;
                    rptServers.Populate();
                    var row = rptServers.Rows.FindRow(rc);
                    row.Selected = true;
                    row.EnsureVisible();
                    rptServers.FocusedRow = row;
                    rptServers.Select();
                }
                else
                {
                    ResModule.LoadResString(329, uri.Name).ShowError();
                    return;
                }
            }
            else
            {
                ReportRecord rcd = (ReportRecord) rptServers.SelectedRows[0].Record;
                var index = _Servers.IndexOfName(rcd.Tag.ToString());
                if (!_Servers.Exist(uri.Name, index))
                {
                    _Servers.Update(index, uri);

                    rcd[1].Value = uri.Name;
                    rcd[1].SetForeColor(string.IsNullOrEmpty(uri.Color) ? SystemColors.WindowText : SettingsManager.GetSchemeColor(uri.Color));
                    rcd[2].Value = uri.GetServerUri();
                    rcd.Tag = uri.Name;
                    rptServers.Populate();
                    rptServers.Select();
                }
                else
                {
                    ResModule.LoadResString(329, uri.Name).ShowError();
                    return;
                }
            }
      
            btnConnect.Enabled = true;
            rptServers_SelectionChanged(null, null);
            TestServerStatus();
        }

        private bool ValidateAuthenticationMethod(ServerUri uri, bool focus)
        {
            var method = cmbType.GetSelData(AuthenticationMethod.Windows);
            if (method == AuthenticationMethod.Windows || method.IsFederated() ||
                uri.IsUserSet && (method != AuthenticationMethod.Veldelia || uri.IsPasswordSet))
                return true;

            TaskDialog.Show(ResModule.LoadResString(367), TaskDialogIcon.Error, TaskDialogButton.OK, null, null);
            if (!focus)
                return false;

            if (!uri.IsUserSet)
                txtUsername.Select();
            else if (!uri.IsPasswordSet)
                txtPassword.Select();
            return false;
        }

        private void btnDelete_Click(System.Object sender, System.EventArgs e)
        {
            if (rptServers.SelectedRows.Count != 1)
                return;

            var srw = rptServers.SelectedRows[0];
            var index = _Servers.IndexOfName(srw.Record.Tag.ToString());
            var uri = new ServerUri(_Servers[index]);

            if (ResModule.LoadResString(330, uri.Name).ShowWarning() != TaskDialogButton.Yes)
                return;

            ServerList.RemoveRecentList(uri.Name);
            if (index == _Servers.GetDefaultIndex())
                _Servers.SetDefaultIndex(-1);
            _Servers.RemoveAt(index);
            _Servers.Update();
            rptServers.RemoveRowEx(srw);
            rptServers.Populate();

            if (rptServers.SelectedRows.Count > 0)
            {
                btnConnect.Enabled = true;
                rptServers_SelectionChanged(null, null);
            }
            else
            {
                btnNew.PerformClick();
                btnConnect.Enabled = _ViewMode == 2;
            }
        }

        private void btnDefault_Click(System.Object sender, System.EventArgs e)
        {
            if (rptServers.SelectedRows.Count != 1)
                return;

            var rc = rptServers.SelectedRows[0].Record;
            var name = rc.Tag as string;
            var index = _Servers.IndexOfName(name);
            if (_Servers.GetDefaultIndex() > -1)
                foreach (ReportRecord record1 in rptServers.Records)
                    (record1 as ReportRecord)[1].Bold = false;

            if (string.Compare(_Servers.DefaultName, name, StringComparison.OrdinalIgnoreCase) != 0)
            {
                rc[1].Bold = true;
                _Servers.SetDefaultIndex(index);
                btnDefault.Text = "Unset De&fault";
            }
            else
            {
                _Servers.SetDefaultIndex(-1);
                btnDefault.Text = "Set De&fault";
            }

            rptServers.Populate();
            btnConnect.Enabled = true;
        }

        private void btnClone_Click(System.Object sender, System.EventArgs e)
        {
            rptServers.SelectedRows.DeleteAll();
            txtName.Text = rptServers.FocusedRow != null
                ? _Servers.GetServer(rptServers.FocusedRow.Record.Tag.ToString())
                      .Name + " - Copy"
                : string.Empty;
            txtName.Select();
        }

        private void btnNew_Click(System.Object sender, System.EventArgs e)
        {
            if (!txtFilter.Focused)
                txtFilter.Clear();
            rptServers.SelectedRows.DeleteAll();
            txtServer.Text = new ServerUri().GetServerUri();
            txtName.Text = null;
            txtUsername.Text = null;
            txtPassword.Text = null;
            txtProxy.Text = null;
            txtPort.Text = "0";
            cmbColor.SelectByData(Color.Transparent);
            cmbType.SelectByData(AuthenticationMethod.Windows);
            btnClone.Enabled = false;
            btnSave.Enabled = false;
            btnDelete.Enabled = false;
            btnTest.Enabled = false;
            btnDefault.Enabled = false;
            btnDefault.Text = "Set De&fault";

            if (txtFilter.Focused) return;
            txtServer.Select();
            txtServer.SelectionStart = txtServer.TextLength;
        }

        private void btnExport_Click(System.Object sender, System.EventArgs e)
        {
            _MngRef.ShowExportServers(this);
        }

        private void btnImport_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            var selCmd = 0;
            if (e.Location.X > btnImport.Width - 18)
            {
                var cbCmd = _MngRef.CmdPopup;
                cbCmd.Clear();
                cbCmd.AddEx(XTPControlType.xtpControlButton, 2131, "From &File...");
                cbCmd.AddEx(XTPControlType.xtpControlButton, 1207, "From &Previous Versions...");
                var pt = tpAdvanced.PointToScreen(new Point(btnImport.Left, btnImport.Bottom));
                selCmd = Math.Abs(cbCmd.ShowPopup(XTPTrackPopupFlags.TPM_RETURNCMD, pt.X, pt.Y));
                cbCmd.Clear();
                if (selCmd == 0)
                    return;
            }

            if (_MngRef.ShowImportServers(_Servers, selCmd == 1207 ? "%PREVIOUS_VERSIONS%" : null, this) ==
                DialogResult.OK)
                LoadServers();
        }

        private void btnOptions_Click(System.Object sender, System.EventArgs e)
        {
            if (OptionsTimer != null)
            {
                OptionsTimer.Tick -= OptionsTimer_Tick;
                OptionsTimer.Dispose();
                OptionsTimer = null;
            }

            SetViewMode(_ViewMode == 0 ? 1 : 0);
        }

        private void DisableControls()
        {
            _CtlsState = new Dictionary<Control, bool>();
            foreach (var ctl in gbDetails.Controls
                .Cast<Control>()
                .Where(ctl => ctl is TextBox || ctl is Button || ctl is ComboBox))
            {
                _CtlsState.Add(ctl, ctl.Enabled);
                ctl.Enabled = false;
            }
            _CtlsState.Add(txtFilter, txtFilter.Enabled);
            txtFilter.Enabled = false;
        }

        private void EnableControls()
        {
            if (_CtlsState == null)
                return;
            foreach (var ctl in _CtlsState.Keys)
                ctl.Enabled = _CtlsState[ctl];
            _CtlsState = null;
        }

        private bool TestServer(ref ServerUri uri)
        {
            Exception exception = null;
            WaitCursor.Show();
            StartMarquee();

            if (TestConnection(ref uri, ref exception))
            {
                Invoke(new Action<ServerUri, KeyValuePair<string, KeyValuePair<HttpStatusCode, Exception>>>(
                    UpdateServerStatus),
                    uri, // successful connection so may be changed
                    new KeyValuePair<string, KeyValuePair<HttpStatusCode, Exception>>(uri.GetUri(),
                        new KeyValuePair<HttpStatusCode, Exception>(HttpStatusCode.OK, exception)));
                return true;
            }

            StopMarquee();
            Invoke(new Action<ServerUri, KeyValuePair<string, KeyValuePair<HttpStatusCode, Exception>>>(
                UpdateServerStatus),
                uri,
                new KeyValuePair<string, KeyValuePair<HttpStatusCode, Exception>>(uri.GetUri(),
                    new KeyValuePair<HttpStatusCode, Exception>((HttpStatusCode) 0, exception)));
            uri.ShowError(exception, TaskDialogButton.OK, this);
            return false;
        }

        private bool TestConnection(ref ServerUri uri, ref Exception exception)
        {
            CancelConnect();
            CancelButton = null;
            btnCancel.DialogResult = DialogResult.None;
            _Aborted = false; // Reset abort flag.
            _TestUri = null;
            _TestException = null;

            var args = new ConnectionEventArgs(uri, true);
            _MngRef.RaiseOnConnection(args);
            if (args.Update)
                uri = args.UpdateUri;
            ConnectThread = new BackgroundWorker {WorkerSupportsCancellation = true};
            ConnectThread.DoWork += ConnectThread_DoWork;
            ConnectThread.RunWorkerCompleted += ConnectThread_RunWorkerCompleted;
            ConnectThread.RunWorkerAsync(uri.Clone());
            while (ConnectThread != null && ConnectThread.IsBusy)
            {
                if (GdmExtensions.IsPressed(Keys.Escape))
                {
                    _Aborted = true;
                    break;
                }
                Application.DoEvents();
            }

            CancelConnect();
            if (_TestUri != null)
            {
                uri = _TestUri;
                return true;
            }
            exception = _TestException;
            return false;
        }

        private void ConnectThread_DoWork(System.Object sender, DoWorkEventArgs e)
        {
            if (ConnectThread.CancellationPending || _Aborted)
                return;
            ServerUri uri = (ServerUri) e.Argument;
            if (ServiceActions.TestConnection(uri, out Exception ex))
                e.Result = uri;            // test Ok so use new URI.
            else
                e.Result = ex;
        }

        private void ConnectThread_RunWorkerCompleted(System.Object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result == null)
                return;

            if (e.Result is Exception)
                _TestException = (Exception) e.Result;
            else if (e.Result is ServerUri)
                _TestUri = (ServerUri) e.Result;
        }

        private void CancelConnect()
        {
            if (ConnectThread != null)
            {
                if (ConnectThread.IsBusy)
                {
                    _Aborted = true;
                    ConnectThread.CancelAsync();
                    System.Windows.Forms.Application.DoEvents();
                }

                ConnectThread.DoWork -= ConnectThread_DoWork;
                ConnectThread.RunWorkerCompleted -= ConnectThread_RunWorkerCompleted;
                ConnectThread.Dispose();
                ConnectThread = null;
            }

            btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = btnCancel;
        }

        private void TestServerStatus(TriState state = TriState.Default)
        {
            if (!_AutoCheck || _ViewMode == 2 || _Closing)
                return;

            List<string> items = new List<string>();
            HashSet<string> range = new HashSet<string>();
            if (state == TriState.True || state == TriState.Default)
                items.AddRange(rptServers.SelectedRows.Cast<ReportRow>().Select(rw => _Servers[_Servers.IndexOfName(rw.Record.Tag.ToString())]).Where(sv => range.Add(sv)));
            if (state == TriState.Default)
                items.AddRange(_Servers.Where(sv => range.Add(sv)));
            if (items.Count == 0)
                return;

            Application.DoEvents();
            StatusThread = new BackgroundWorker {WorkerSupportsCancellation = true};
            StatusThread.DoWork += StatusThread_DoWork;
            StatusThread.RunWorkerAsync(items);
        }

        private void StatusThread_DoWork(System.Object sender, DoWorkEventArgs e)
        {
            if (StatusThread.CancellationPending)
                return;

            try
            {
                foreach (string sv in (List<string>) e.Argument)
                {
                    ServerUri uri = new ServerUri(sv);
                    HttpWebRequest req = (HttpWebRequest) WebRequest.Create(uri.GetServerUrl());
                    req.Method = "HEAD";
                    req.Credentials = CredentialCache.DefaultCredentials;
   
                    if (uri.IsProxySet)
                        req.Proxy = new WebProxy(uri.ProxyServer, uri.ProxyPort);
                    else if (uri.BypassDefaultProxy)
                        req.Proxy = new WebProxy();

                    if (_Closing)
                        break;

                    req.BeginGetResponse(UpdateServerStatus,
                        new KeyValuePair<string, HttpWebRequest>(sv, req));
                }
            }
            catch (Exception ex)
            {
                // Add error logging.
                Logger.Add(ex, "frmConnection_StatusThread_DoWork");
            }
        }

        private void CancelStatusUpdate()
        {
            if (StatusThread == null)
                return;

            if (StatusThread.IsBusy)
            {
                StatusThread.CancelAsync();
                Application.DoEvents();
            }

            StatusThread.DoWork -= StatusThread_DoWork;
            StatusThread.Dispose();
            StatusThread = null;
        }

        /// <summary>
        /// This method is called on a different thread, so cannot manipulate UI.
        /// </summary>
        private void UpdateServerStatus(IAsyncResult result)
        {
            try
            {
                var data = (KeyValuePair<string, HttpWebRequest>) result.AsyncState;
                try
                {
                    if (!result.IsCompleted || _Closing)
                        return;
                    HttpWebResponse response = (HttpWebResponse) data.Value.EndGetResponse(result);
                    if (!_Closing)
                        Invoke(new Action<ServerUri, KeyValuePair<string, KeyValuePair<HttpStatusCode, Exception>>>(
                            UpdateServerStatus),
                            new ServerUri(data.Key),
                            new KeyValuePair<string, KeyValuePair<HttpStatusCode, Exception>>(data.Key,
                                new KeyValuePair<HttpStatusCode, Exception>(response.StatusCode, null)));
                    response.Close();
                }
                catch (Exception ex)
                {
                    Logger.Add(ex, "frmConnection_UpdateServerStatus");
                    if (!_Closing)
                        Invoke(new Action<ServerUri, KeyValuePair<string, KeyValuePair<HttpStatusCode, Exception>>>(
                            UpdateServerStatus),
                            new ServerUri(data.Key),
                            new KeyValuePair<string, KeyValuePair<HttpStatusCode, Exception>>(data.Key,
                                new KeyValuePair<HttpStatusCode, Exception>(0, ex)));
                }
            }
            catch (Exception ex)
            {
                // Add error logging.
                Logger.Add(ex, "frmConnection_UpdateServerStatus");
            }
        }

        /// <summary>
        /// This method is called Invoke, so that it is thread safe.
        /// </summary>
        private void UpdateServerStatus(ServerUri uri,
            KeyValuePair<string, KeyValuePair<HttpStatusCode, Exception>> data)
        {
            if (!_AutoCheck || _ViewMode == 2)
                return;
            try
            {
                if (_Servers.IndexOf(data.Key, true) <= -1)
                    return;
                var record = rptServers.Records.Cast<ReportRecord>().FirstOrDefault(rc =>
                    string.Compare(UriBase.GetParameter(data.Key, "Name"), rc.Tag.ToString(), StringComparison.OrdinalIgnoreCase) == 0);
                if (record == null) return;

                KeyValuePair<HttpStatusCode, Exception> code = data.Value;
                if (code.Value == null)
                    record[0].Icon = 900;
                else
                {
                    switch (code.Value.GetAPIError())
                    {
                        case APIErrors.SERVER_NOT_FOUND:
                        case APIErrors.CANNOT_RESOLVE_REMOTE_NAME:
                        case APIErrors.OPERATION_TIME_OUT:
                        case APIErrors.REQUEST_ABORTED_CANCELED:
                            // Problem (NameResolutionFailure), HostNotFound (CannotConnectToServer), No Internet Connection
                            record[0].Icon = 923;
                            break;
                        default:
                            record[0].Icon = 900;
                            break;
                    }
                }
                rptServers.Redraw();
            }
            catch (Exception ex)
            {
                // Add error logging.
                Logger.Add(ex, "frmConnection_UpdateServerStatus");
            }
        }

        private void Abort()
        {
            _Aborted = true;
            Application.DoEvents();
        }

        private void StartMarquee()
        {
            if (_ViewMode == 2 || pbStatus.Style == ProgressBarStyle.Marquee)
                return;
            pbStatus.Style = ProgressBarStyle.Marquee;
        }

        private void StopMarquee()
        {
            if (pbStatus.Style == ProgressBarStyle.Blocks)
                return;
            pbStatus.Style = ProgressBarStyle.Blocks;
            pbStatus.Value = 0;
        }

        private void txtServer_LostFocus(System.Object sender, System.EventArgs e)
        {
            var uri = new ServerUri(Strings.Trim(txtServer.Text));

            var server = uri.GetUri();
            txtServer.Text = server;
            if (string.IsNullOrEmpty(Strings.Trim(txtName.Text)) &&
                string.Compare(server, "http://", StringComparison.OrdinalIgnoreCase) != 0 &&
                string.Compare(server, "https://", StringComparison.OrdinalIgnoreCase) != 0)
                txtName.Text = uri.Server;
        }

        private void txtPassword_GotFocus(object sender, System.EventArgs e)
        {
            txtPassword.SelectAll();
            GdmGlobals.EditFilter.Attach(txtPassword, EditFilterType.Custom,
                "[A-Z][a-z][0-9] `~!@#$%^*()_+-={}|[]\\:\";'<>?,./");
        }
        private void txtName_GotFocus(object sender, System.EventArgs e)
        {
            GdmGlobals.EditFilter.Attach(txtName, EditFilterType.Custom, InputFilterServerName);
        }

        private void txtName_TextChanged(object sender, System.EventArgs e)
        {
            btnSave.Enabled = true;
            btnTest.Enabled = true;
        }

        private void rptServers_KeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
        {
            GdmExtensions.SelectRow(rptServers, e.GetKeyData());
            if (_ViewMode != 2 && e.GetKeyCode() == Keys.Return && btnConnect.Enabled)
                btnConnect.PerformClick();
        }

        private void rptServers_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
        {
            if (btnConnect.Enabled)
                btnConnect.PerformClick();
        }

        private void rptServers_SelectionChanged(object sender, System.EventArgs e)
        {
            if (tbPages.SelectedTab.Equals(tpRegistrations))
            {
                if (rptServers.SelectedRows.Count == 1)
                {
                    var index = _Servers.IndexOfName(rptServers.SelectedRows[0].Record.Tag.ToString());
                    ServerUri v = new ServerUri(_Servers[index]);
                    txtName.Text = v.Name;
                    txtServer.Text = GetServerUriWithKcIdpHint(v);
                    txtUsername.Text = v.Username;
                    txtPassword.Text = v.Password;
                    cmbColor.SelectByItem(v.Color, true);
                    if (cmbColor.SelectedIndex == -1)
                        cmbColor.SelectedIndex = 0;
                    if (v.IsProxySet)
                    {
                        txtProxy.Text = v.ProxyServer;
                        txtPort.Text = v.ProxyPort.ToString();
                    }
                    else
                    {
                        txtProxy.Text = null;
                        txtPort.Text = "0";
                    }

                    cmbType.SelectByData(v.AuthenticationMethod);
                    btnDefault.Enabled = true;
                    btnDefault.Text = string.Compare(_Servers.DefaultName, v.Name, StringComparison.OrdinalIgnoreCase) == 0 ? "Unset De&fault" : "Set De&fault";
                }
                else
                {
                    btnNew.PerformClick();
                }
            }

            btnSave.Enabled = false;
            btnDelete.Enabled = btnClone.Enabled = rptServers.SelectedRows.Count == 1;
            if (_ViewMode != 2)
                btnConnect.Enabled = rptServers.SelectedRows.Count == 1;
        }

        private void tbPages_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            tbPages.SuspendLayout();

            // the same data (control) can only span one tab at a time
            if ((tbPages.SelectedTab.Equals(tpLogin) || _ViewMode == 0) && !pnlLogin.Controls.Contains(pnlServers))
            {
                pnlLogin.Controls.Add(pnlServers);
                if (_ViewMode != 0)
                    pnlLogin.Location = new System.Drawing.Point(6, 6);
                pnlServers.Location = new System.Drawing.Point(0, 0);
                pnlServers.Width = pnlLogin.Width;
            }
            else if (tbPages.SelectedTab.Equals(tpRegistrations) && !tpRegistrations.Controls.Contains(pnlServers))
            {
                tpRegistrations.Controls.Add(pnlServers);
                pnlServers.Location = new System.Drawing.Point(6, 6);
            }

            tbPages.ResumeLayout();
            rptServers.Select();
            rptServers.Focus();
            rptServers_SelectionChanged(null, null);
        }

        private void cmbType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var method = cmbType.GetSelData(AuthenticationMethod.Windows);
            if (method == AuthenticationMethod.Veldelia ||
                method == AuthenticationMethod.IpAddress)
            {
                txtUsername.Enabled = true;
                txtPassword.Enabled = true;
            }
            else
            {
                txtUsername.Enabled = false;
                txtPassword.Enabled = false;
            }

            btnSave.Enabled = true;
            btnTest.Enabled = true;
        }

        private void udTimeout_ValueChanged(System.Object sender, System.EventArgs e)
        {
            if (_ViewMode != 2)
                return;
            pnlInfo.Visible = true;
            btnConnect.Enabled = true;
        }

        private void chkShowDialog_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (_ViewMode == 2)
                btnConnect.Enabled = true;
        }

        private void rptServers_KeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
        {
            frmConnection_KeyUp(this, new KeyEventArgs(e.GetKeyData()));
        }

        private void frmConnection_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
                TestServerStatus();
        }

        private void rptServers_MouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
        {
            if (e.GetMouseButtons() != MouseButtons.Right)
                return;
            if (rptServers.HitTest(e.x, e.y).GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
                _MngRef.ShowSelectColumns(rptServers);
        }

        private void rptServers_DrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
        {
            rptServers.HighlightFilter(e);
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            tbClearFilter.Visible = txtFilter.TextLength > 0;
            rptServers.ApplyFilter(txtFilter.Text);
        }

        private void tbClearFilter_Click(object sender, EventArgs e)
        {
            txtFilter.Clear();
        }

        private void txtFilter_EnabledChanged(object sender, EventArgs e)
        {
            pbFilter.Enabled =
                tbClearFilter.Enabled = txtFilter.Enabled;
            pbFilter.BackColor =
                tbClearFilter.BackColor = txtFilter.Enabled ? txtFilter.BackColor : Control.DefaultBackColor; 
        }

        private void cmbColor_DropDownClosed(object sender, EventArgs e)
        {
            txtName.Select();
        }

        private void cmbColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnSave.Enabled = true;
        }

        private void cmbColor_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index == -1)
                return;

            ItemData id = (ItemData)cmbColor.Items[e.Index];
            Color cl = id.GetData(Color.Empty);
            string tx = cl.Equals(Color.Transparent) ? "None" : id.ToString().AsBrokenWords();
            Rectangle rc = Rectangle.Empty;
            Rectangle txr = Rectangle.Empty;
            if (e.State.HasFlag(DrawItemState.ComboBoxEdit))
            {
                rc.Y = e.Bounds.Y;
                rc.Height = e.Bounds.Height - 1;
                rc.X = e.Bounds.Width - rc.Height + 2;
                rc.Width = rc.Height;
            }
            else
            {
                rc.Y = e.Bounds.Y + 1;
                rc.X = e.Bounds.X + 1;
                rc.Height = e.Bounds.Height - 3;
                rc.Width = rc.Height;
                txr.Y = e.Bounds.Y + 1;
                txr.X += e.Bounds.X + rc.Width + 2;
                txr.Height = e.Bounds.Height - 3;
                txr.Width = e.Bounds.Width - txr.X - 2;
            }

            if (!e.State.HasFlag(DrawItemState.ComboBoxEdit))
            {
                e.DrawBackground();
                TextRenderer.DrawText(e.Graphics, tx, cmbColor.Font, txr,
                    e.State.HasFlag(DrawItemState.Selected) ? SystemColors.HighlightText : cmbColor.ForeColor, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
            }

            if (cl.Equals(Color.Transparent))
            {
                using (SolidBrush br = new SolidBrush(SystemColors.Window))
                    e.Graphics.FillRectangle(br, rc);
                using (Pen dp = new Pen(ControlPaint.Dark(txtName.BackColor, 0f)) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                    e.Graphics.DrawRectangle(dp, rc);
                return;
            }

            using (SolidBrush br = new SolidBrush(cl))
                e.Graphics.FillRectangle(br, rc);
            using (Pen dp = new Pen(ControlPaint.DarkDark(cl)))
                e.Graphics.DrawRectangle(dp, rc);
        }

        private void cmbColor_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 16;
        }

        private void pbBanner_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(_Logo, pbBanner.Width - 60, 10);
        }

        private ServerUri GetSelUri()
        {
            ServerUri uri;
            if (rptServers.SelectedRows.Count == 0 || tbPages.SelectedTab.Equals(tpRegistrations))
            {
                uri = new ServerUri(Strings.Trim(txtServer.Text))
                {
                    Name = Strings.Trim(txtName.Text),
                    AuthenticationMethod = cmbType.GetSelData(AuthenticationMethod.Windows),
                    Username = txtUsername.Enabled ? txtUsername.Text.Trim() : null,
                    Password = txtPassword.Enabled ? txtPassword.Text.Trim() : null,
                    Color = cmbColor.SelectedIndex > 0 ? cmbColor.GetSelItem((string) null) : null
                };

                if (string.IsNullOrEmpty(Strings.Trim(txtProxy.Text)))
                {
                    uri.ProxyServer = Strings.Trim(txtProxyServer.Text);
                    uri.ProxyPort = Convert.ToInt32(Conversion.Val(txtProxyPort.Text));
                }
                else
                {
                    uri.ProxyServer = Strings.Trim(txtProxy.Text);
                    uri.ProxyPort = Convert.ToInt32(Conversion.Val(txtPort.Text));
                }

                uri.Validate();
            }
            else
            {
                var rc = rptServers.SelectedRows.Count == 1 ? rptServers.SelectedRows[0] : rptServers.FocusedRow;
                uri = _Servers.GetServer((string) rc?.Record.Tag) ?? new ServerUri();
            }

            uri.Timeout = Convert.ToInt32(udTimeout.Value) * 1000;
            uri.EnableDecompression = chkCompression.Checked;
            uri.BypassDefaultProxy = _Servers.BypassProxy;
            return uri;
        }

        /// <summary>
        /// Set view mode and perform layout.
        /// </summary>
        private void SetViewMode(System.Int32 viewMode)
        {
            _ViewMode = viewMode;
            SuspendLayout();

            switch (_ViewMode)
            {
                case 0:
                    pnlLogin.Top = tbPages.Top;
                    pnlLogin.Left = tbPages.Left;
                    pnlLogin.Width = tbPages.Width - 2;

                    // Hide tab control.
                    Separator1.Visible = true;
                    btnOptions.Text = "&Options  >>";
                    Controls.Add(pnlLogin);
                    tbPages.Visible = false;

                    Height = pnlLogin.Top + pnlLogin.Bottom + 2;
                    break;
                case 1:
                    Separator1.Visible = false;
                    pnlLogin.Width = tpLogin.Width - pnlLogin.Left - 6;
                    btnOptions.Text = "<<  &Options";
                    tpLogin.Controls.Add(pnlLogin);
                    tbPages.Visible = true;
                    Height = tbPages.Top + tbPages.Bottom;
                    tbPages.SelectedTab = tpRegistrations;
                    break;
                case 2:
                    Text = "Server Registrations";
                    btnConnect.Text = "OK";

                    pbBanner.Visible = false;
                    pbStatus.Visible = false;
                    tbPages.Top = 8;
                    btnOptions.Visible = false;
                    chkShowDialog.Visible = true;

                    // Right justify:
                    btnConnect.Left = btnCancel.Left + (btnOptions.Width - btnCancel.Width);
                    btnCancel.Left = btnOptions.Left + (btnOptions.Width - btnCancel.Width);
                    tbPages.TabPages.Remove(tpLogin);
                    Height -= pbBanner.Height + 6;
                    break;
            }

            tbPages_SelectedIndexChanged(null, null);
            ResumeLayout();
        }

        private void LoadServers()
        {
            rptServers.Records.DeleteAll();
            rptServers.Populate();

            txtProxyServer.Text = _Servers.ProxyServer;
            txtProxyPort.Text = _Servers.ProxyPort.ToString();
            udTimeout.Value = _Servers.Timeout;
            chkCompression.Checked = _Servers.EnableCompression;
            chkShowDialog.Checked = _Servers.ShowConnectionDialog;
            chkShowNextTime.Checked = chkShowDialog.Checked;

            var rns = ServerList.GetRecentList().ToArray();
            ReportRecord rcLast = null;
            foreach (string sv in _Servers)
            {
                ServerUri uri = new ServerUri(sv);
                ReportRecord record = rptServers.Records.Add();
                
                bool dfl = string.Compare(_Servers.DefaultName, uri.Name, StringComparison.OrdinalIgnoreCase) == 0;
                record.AddItem(string.Empty).Icon = 900;
                ReportRecordItem ric = record.AddItem(Strings.Trim(uri.Name));
                ric.Bold = dfl;
                if (!string.IsNullOrEmpty(uri.Color))
                    ric.SetForeColor(SettingsManager.GetSchemeColor(uri.Color));
                record.AddItem(uri.GetServerUri());

                //Find index of recent list.
                int order = Array.IndexOf(rns, uri.Name);
                if (order == -1)
                    order = short.MaxValue;
                record.AddItem(order);
                if (dfl)
                    rcLast = record;
                record.Tag = Strings.Trim(uri.Name);
            }

            if (rns.Length > 0 && rptServers.SortOrder.Count == 0)
                rptServers.SortOrder.Add(rptServers.Columns[3]);


            rptServers.Populate();

            if (rcLast == null)
            {
                string rn = ServerList.GetFirstRecent();
                rcLast = rptServers.Records.Cast<ReportRecord>().FirstOrDefault(rc =>
                    string.Compare(rn, rc.Tag as string, StringComparison.OrdinalIgnoreCase) == 0);
            }

            if (rcLast != null)
            {
                rptServers.SelectedRows.DeleteAll();
                rptServers.FocusedRow = rptServers.Rows.FindRow(rcLast);
                rptServers.FocusedRow.Selected = true;
                rptServers.FocusedRow.EnsureVisible();
            }

            rptServers_SelectionChanged(null, null);
            btnSave.Enabled = false;
        }

        private void SetCloseState(bool state)
        {
            // SC_CLOSE by command, MF_ENABLED or MF_GRAYED.
            WinDeclarations.EnableMenuItem(WinDeclarations.GetSystemMenu(Handle, 0),
                0xF060, state ? 0 : 1);
        }

        private void frmConnection_Shown(object sender, System.EventArgs e)
        {
            Application.DoEvents();
            LoadServers();
            if (_ViewMode == 0 && _Servers.Count == 0 && btnOptions.Enabled)
            {
                btnOptions.Select();
                OptionsTimer = new Timer { Interval = 3000 }; // 3 secs
                OptionsTimer.Tick += OptionsTimer_Tick;
                OptionsTimer.Start();
            }

            TestServerStatus();
        }

        private void frmConnection_Load(System.Object sender, System.EventArgs e)
        {
            SuspendLayout();
            SettingsManager.ApplyTheme(this);
            Icon = GlobalResources.LoadGlbResIcon(2);

            SetViewMode(_ViewMode);
            GlobalResources.AddFieldReqIcon(new Control[] {txtServer, cmbColor});

            pbBanner.BackgroundImage = _MngRef.Banner ??
                                       (AppInfo.Title.Equals("Veldelia Scripting", StringComparison.OrdinalIgnoreCase)
                                            ? GlobalResources.LoadGlbResImage("GSC_CBANNER", ImageSize.Image16)
                                            : GlobalResources.LoadGlbResImage("GDM_CBANNER", ImageSize.Image16));
            pbBanner.BackColor = GlobalSettings.SchemeColor;
            pbStatus.SetBounds(-2, pbBanner.Bottom - 3, Width + 2, 3);

            tbClearFilter.Image = CloseStrip[0];
            tbClearFilter.PressedImage = CloseStrip[2];
            tbClearFilter.HotImage = CloseStrip[1];

            pbFilter.Image = GlobalResources.LoadGlbResImage(1780, ImageSize.Image16);
            
            WinGlobals.SetCueBanner(txtFilter, "Type expression to filter");

            txtFilter.Controls.Add(pbFilter);
            txtFilter.Controls.Add(tbClearFilter);
            pbFilter.Location = new System.Drawing.Point(0, 1);
            pbFilter.Cursor = tbClearFilter.Cursor = Cursors.Arrow;
            tbClearFilter.Location = new System.Drawing.Point(txtFilter.Width - 20, 1);
            WinGlobals.SetExtendedFlags(txtFilter, TextBoxStyle.Margins, 18, 18);

            cmbColor.Cursor = Cursors.Default;
            cmbColor.Items.Add(new ItemData(Color.Transparent.ToString(), Color.Transparent));
            cmbColor.Items.AddRange(SettingsManager.GetColorSchemes().Select(kv => new ItemData(kv.Key.ToString(), kv.Value)).ToArray());
            cmbColor.SelectedIndex = 0;
            cmbColor.Controls.Add(txtName);
            txtName.Location = new System.Drawing.Point(3, 2);
            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            pbInfo.Image = GlobalResources.LoadGlbResImage(1760, ImageSize.Image16);
            lblInfo.Text = ResModule.LoadResString(369);
            lblCompressionInfo.Text = ResModule.LoadResString(368);
            lblImport.Text = ResModule.LoadResString(374);
            lblExport.Text = ResModule.LoadResString(375);
            btnImport.Text = "Import" + Strings.Space(2);
            btnImport.Image = GlobalResources.LoadGlbResImage(1746, ImageSize.Image16);
            btnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;

            txtServer.Text = new ServerUri().GetServerUri();

            WinGlobals.SetExtendedStyle(txtProxyPort, TextBoxStyle.Numeric, true);
            WinGlobals.SetExtendedStyle(txtPort, TextBoxStyle.Numeric, true);

            cmbType.Items.Add(new ItemData(AuthenticationMethod.Windows.GetDescription(),
                AuthenticationMethod.Windows));
            cmbType.Items.Add(new ItemData(AuthenticationMethod.Veldelia.GetDescription(),
                AuthenticationMethod.Veldelia));
            cmbType.Items.Add(new ItemData(AuthenticationMethod.IpAddress.GetDescription(),
                AuthenticationMethod.IpAddress));
            cmbType.Items.Add(new ItemData(AuthenticationMethod.OpenId.GetDescription(),
                AuthenticationMethod.OpenId));
            cmbType.SelectByData(AuthenticationMethod.Windows);

            rptServers.Icons = ResourceManager.ReportIcons;
            rptServers.MultipleSelection = false;
            rptServers.SetCustomDraw(XTPReportCustomDraw.xtpCustomDrawItem);
            rptServers.Columns.Add(0, "Icon", 1700, "Icon", ReportColumnOption.AllowResize);
            rptServers.Columns.Add(1, "Name", 75, ReportColumnOption.AutoSize);
            rptServers.Columns.Add(2, "Url", 100, ReportColumnOption.AutoSize);
            rptServers.Columns.Add(3, "Order", 1700, "Order", ReportColumnOption.None);
            rptServers.Populate();
            SettingsManager.RestoreState(rptServers);
            rptServers.Columns.Find(2).Visible = !GroupPolicies.HideServerUrls;
            _AutoCheck = SettingsManager.GetValueAsBoolean("AutoCheckServerConnections", false);
            btnOptions.Enabled = !GroupPolicies.DisableServerRegistrations;

            // Hide info label.
            pnlInfo.Visible = false;
            ResumeLayout();
        }


        private void frmConnection_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            _Closing = true; // called in other thread.
            CancelStatusUpdate();
            CancelConnect();
            StopMarquee();
            if (OptionsTimer != null)
            {
                OptionsTimer.Stop();
                OptionsTimer.Dispose();
                OptionsTimer = null;
            }
            SettingsManager.SaveState(rptServers);
        }

        private void OptionsTimer_Tick(object sender, EventArgs e)
        {
            OptionsTimer.Stop();
            OptionsTimer.Dispose();
            btnOptions.PerformClick();
        }

        private void frmConnection_HelpRequested(object sender, HelpEventArgs e)
        {
            HelpManager.ShowHelp(_ViewMode == 0 ? "idh_connect" : "idh_server_registrations");
        }

        private void frmConnection_FormClosed(object sender, FormClosedEventArgs e)
        {
            Owner?.Activate();
        }
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;

        [System.Diagnostics.DebuggerStepThrough()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConnection));
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.tbPages = new System.Windows.Forms.TabControl();
            this.tpLogin = new System.Windows.Forms.TabPage();
            this.pnlLogin = new System.Windows.Forms.Panel();
            this.pnlServers = new System.Windows.Forms.Panel();
            this.tbClearFilter = new ToolButton();
            this.pbFilter = new System.Windows.Forms.PictureBox();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.rptServers = new AxXtremeReportControl.AxReportControl();
            this.Label1 = new System.Windows.Forms.Label();
            this.chkShowNextTime = new System.Windows.Forms.CheckBox();
            this.tpRegistrations = new System.Windows.Forms.TabPage();
            this.chkShowDialog = new System.Windows.Forms.CheckBox();
            this.gbDetails = new System.Windows.Forms.GroupBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnClone = new System.Windows.Forms.Button();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.Label14 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.txtProxy = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.Label12 = new System.Windows.Forms.Label();
            this.btnDefault = new System.Windows.Forms.Button();
            this.Label11 = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.Label4 = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.cmbColor = new System.Windows.Forms.ComboBox();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.lblImport = new System.Windows.Forms.Label();
            this.lblExport = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.separator4 = new Ixbetia.WinACL.Separator();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pbInfo = new System.Windows.Forms.PictureBox();
            this.lblCompressionInfo = new System.Windows.Forms.Label();
            this.chkCompression = new System.Windows.Forms.CheckBox();
            this.Label10 = new System.Windows.Forms.Label();
            this.udTimeout = new System.Windows.Forms.NumericUpDown();
            this.Label9 = new System.Windows.Forms.Label();
            this.Separator3 = new Ixbetia.WinACL.Separator();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.txtProxyServer = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.Separator2 = new Ixbetia.WinACL.Separator();
            this.pnlCmds = new System.Windows.Forms.Panel();
            this.btnOptions = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.Separator1 = new Ixbetia.WinACL.Separator();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
            this.tbPages.SuspendLayout();
            this.tpLogin.SuspendLayout();
            this.pnlLogin.SuspendLayout();
            this.pnlServers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptServers)).BeginInit();
            this.tpRegistrations.SuspendLayout();
            this.gbDetails.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udTimeout)).BeginInit();
            this.pnlCmds.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbBanner
            // 
            this.pbBanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pbBanner.BackColor = System.Drawing.Color.White;
            this.pbBanner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbBanner.Location = new System.Drawing.Point(0, 0);
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.Size = new System.Drawing.Size(450, 70);
            this.pbBanner.TabIndex = 0;
            this.pbBanner.TabStop = false;
            this.pbBanner.Paint += new System.Windows.Forms.PaintEventHandler(this.pbBanner_Paint);
            // 
            // tbPages
            // 
            this.tbPages.Controls.Add(this.tpLogin);
            this.tbPages.Controls.Add(this.tpRegistrations);
            this.tbPages.Controls.Add(this.tpAdvanced);
            this.tbPages.Location = new System.Drawing.Point(8, 77);
            this.tbPages.Name = "tbPages";
            this.tbPages.SelectedIndex = 0;
            this.tbPages.Size = new System.Drawing.Size(436, 450);
            this.tbPages.TabIndex = 0;
            this.tbPages.SelectedIndexChanged += new System.EventHandler(this.tbPages_SelectedIndexChanged);
            // 
            // tpLogin
            // 
            this.tpLogin.Controls.Add(this.pnlLogin);
            this.tpLogin.Location = new System.Drawing.Point(4, 22);
            this.tpLogin.Name = "tpLogin";
            this.tpLogin.Padding = new System.Windows.Forms.Padding(3);
            this.tpLogin.Size = new System.Drawing.Size(428, 424);
            this.tpLogin.TabIndex = 0;
            this.tpLogin.Text = "Login";
            this.tpLogin.UseVisualStyleBackColor = true;
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = System.Drawing.Color.Transparent;
            this.pnlLogin.Controls.Add(this.pnlServers);
            this.pnlLogin.Controls.Add(this.chkShowNextTime);
            this.pnlLogin.Location = new System.Drawing.Point(6, 6);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new System.Drawing.Size(416, 215);
            this.pnlLogin.TabIndex = 4;
            // 
            // pnlServers
            // 
            this.pnlServers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlServers.Controls.Add(this.tbClearFilter);
            this.pnlServers.Controls.Add(this.pbFilter);
            this.pnlServers.Controls.Add(this.txtFilter);
            this.pnlServers.Controls.Add(this.rptServers);
            this.pnlServers.Controls.Add(this.Label1);
            this.pnlServers.Location = new System.Drawing.Point(0, 0);
            this.pnlServers.Name = "pnlServers";
            this.pnlServers.Size = new System.Drawing.Size(416, 190);
            this.pnlServers.TabIndex = 3;
            // 
            // tbClearFilter
            // 
            this.tbClearFilter.BackColor = System.Drawing.Color.Transparent;
            this.tbClearFilter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.tbClearFilter.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(221)))), ((int)(((byte)(252)))));
            this.tbClearFilter.CheckedForeColor = System.Drawing.SystemColors.WindowText;
            this.tbClearFilter.CheckedImage = null;
            this.tbClearFilter.DisabledImage = null;
            this.tbClearFilter.FlatStyle = true;
            this.tbClearFilter.HotImage = null;
            this.tbClearFilter.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.tbClearFilter.HoverForeColor = System.Drawing.SystemColors.WindowText;
            this.tbClearFilter.Image = null;
            this.tbClearFilter.InactiveForeColor = System.Drawing.SystemColors.GrayText;
            this.tbClearFilter.Location = new System.Drawing.Point(397, 6);
            this.tbClearFilter.Name = "tbClearFilter";
            this.tbClearFilter.PressedImage = null;
            this.tbClearFilter.Size = new System.Drawing.Size(16, 16);
            this.tbClearFilter.TabIndex = 5;
            this.tbClearFilter.ToolTipText = null;
            this.tbClearFilter.UseVisualStyle = false;
            this.tbClearFilter.Visible = false;
            this.tbClearFilter.Click += new System.EventHandler(this.tbClearFilter_Click);
            // 
            // pbFilter
            // 
            this.pbFilter.Location = new System.Drawing.Point(168, 5);
            this.pbFilter.Name = "pbFilter";
            this.pbFilter.Size = new System.Drawing.Size(16, 16);
            this.pbFilter.TabIndex = 3;
            this.pbFilter.TabStop = false;
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.Location = new System.Drawing.Point(167, 3);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(249, 20);
            this.txtFilter.TabIndex = 2;
            this.txtFilter.EnabledChanged += new System.EventHandler(this.txtFilter_EnabledChanged);
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // rptServers
            // 
            this.rptServers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rptServers.Location = new System.Drawing.Point(0, 28);
            this.rptServers.Name = "rptServers";
            this.rptServers.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptServers.OcxState")));
            this.rptServers.Size = new System.Drawing.Size(416, 160);
            this.rptServers.TabIndex = 1;
            this.rptServers.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rptServers_RowDblClick);
            this.rptServers.SelectionChanged += new System.EventHandler(this.rptServers_SelectionChanged);
            this.rptServers.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptServers_KeyDownEvent);
            this.rptServers.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptServers_KeyUpEvent);
            this.rptServers.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptServers_MouseUpEvent);
            this.rptServers.DrawItem += new AxXtremeReportControl._DReportControlEvents_DrawItemEventHandler(this.rptServers_DrawItem);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(-3, 12);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(46, 13);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Servers:";
            // 
            // chkShowNextTime
            // 
            this.chkShowNextTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowNextTime.AutoSize = true;
            this.chkShowNextTime.Checked = true;
            this.chkShowNextTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowNextTime.Location = new System.Drawing.Point(0, 195);
            this.chkShowNextTime.Name = "chkShowNextTime";
            this.chkShowNextTime.Size = new System.Drawing.Size(206, 17);
            this.chkShowNextTime.TabIndex = 2;
            this.chkShowNextTime.Text = "Sho&w this connection dialog at startup";
            this.chkShowNextTime.UseVisualStyleBackColor = true;
            this.chkShowNextTime.CheckedChanged += new System.EventHandler(this.chkShowDialog_CheckedChanged);
            // 
            // tpRegistrations
            // 
            this.tpRegistrations.Controls.Add(this.chkShowDialog);
            this.tpRegistrations.Controls.Add(this.gbDetails);
            this.tpRegistrations.Location = new System.Drawing.Point(4, 22);
            this.tpRegistrations.Name = "tpRegistrations";
            this.tpRegistrations.Padding = new System.Windows.Forms.Padding(3);
            this.tpRegistrations.Size = new System.Drawing.Size(428, 424);
            this.tpRegistrations.TabIndex = 1;
            this.tpRegistrations.Text = "Registrations";
            this.tpRegistrations.UseVisualStyleBackColor = true;
            // 
            // chkShowDialog
            // 
            this.chkShowDialog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowDialog.AutoSize = true;
            this.chkShowDialog.Checked = true;
            this.chkShowDialog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowDialog.Location = new System.Drawing.Point(6, 406);
            this.chkShowDialog.Name = "chkShowDialog";
            this.chkShowDialog.Size = new System.Drawing.Size(187, 17);
            this.chkShowDialog.TabIndex = 2;
            this.chkShowDialog.Text = "Sho&w connection dialog at startup";
            this.chkShowDialog.UseVisualStyleBackColor = true;
            this.chkShowDialog.Visible = false;
            this.chkShowDialog.CheckedChanged += new System.EventHandler(this.chkShowDialog_CheckedChanged);
            // 
            // gbDetails
            // 
            this.gbDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDetails.Controls.Add(this.txtName);
            this.gbDetails.Controls.Add(this.btnClone);
            this.gbDetails.Controls.Add(this.cmbType);
            this.gbDetails.Controls.Add(this.label2);
            this.gbDetails.Controls.Add(this.txtPort);
            this.gbDetails.Controls.Add(this.Label14);
            this.gbDetails.Controls.Add(this.Label13);
            this.gbDetails.Controls.Add(this.txtProxy);
            this.gbDetails.Controls.Add(this.txtPassword);
            this.gbDetails.Controls.Add(this.txtUsername);
            this.gbDetails.Controls.Add(this.Label12);
            this.gbDetails.Controls.Add(this.btnDefault);
            this.gbDetails.Controls.Add(this.Label11);
            this.gbDetails.Controls.Add(this.btnTest);
            this.gbDetails.Controls.Add(this.btnNew);
            this.gbDetails.Controls.Add(this.btnDelete);
            this.gbDetails.Controls.Add(this.btnSave);
            this.gbDetails.Controls.Add(this.Label4);
            this.gbDetails.Controls.Add(this.txtServer);
            this.gbDetails.Controls.Add(this.Label3);
            this.gbDetails.Controls.Add(this.cmbColor);
            this.gbDetails.Location = new System.Drawing.Point(6, 201);
            this.gbDetails.Name = "gbDetails";
            this.gbDetails.Size = new System.Drawing.Size(415, 202);
            this.gbDetails.TabIndex = 1;
            this.gbDetails.TabStop = false;
            this.gbDetails.Text = "Server details";
            // 
            // txtName
            // 
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtName.Location = new System.Drawing.Point(85, 45);
            this.txtName.MaxLength = 75;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(210, 13);
            this.txtName.TabIndex = 3;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            this.txtName.GotFocus += new System.EventHandler(this.txtName_GotFocus);
            // 
            // btnClone
            // 
            this.btnClone.Enabled = false;
            this.btnClone.Location = new System.Drawing.Point(350, 42);
            this.btnClone.Name = "btnClone";
            this.btnClone.Size = new System.Drawing.Size(60, 24);
            this.btnClone.TabIndex = 16;
            this.btnClone.Text = "&Clone";
            this.btnClone.UseVisualStyleBackColor = true;
            this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(82, 70);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(252, 21);
            this.cmbType.TabIndex = 6;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Typ&e:";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(296, 146);
            this.txtPort.MaxLength = 5;
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(38, 20);
            this.txtPort.TabIndex = 14;
            this.txtPort.Text = "0";
            this.txtPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPort.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // Label14
            // 
            this.Label14.AutoSize = true;
            this.Label14.Location = new System.Drawing.Point(262, 149);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(29, 13);
            this.Label14.TabIndex = 13;
            this.Label14.Text = "P&ort:";
            // 
            // Label13
            // 
            this.Label13.AutoSize = true;
            this.Label13.Location = new System.Drawing.Point(6, 149);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(68, 13);
            this.Label13.TabIndex = 11;
            this.Label13.Text = "Pro&xy server:";
            // 
            // txtProxy
            // 
            this.txtProxy.Location = new System.Drawing.Point(82, 146);
            this.txtProxy.MaxLength = 150;
            this.txtProxy.Name = "txtProxy";
            this.txtProxy.Size = new System.Drawing.Size(176, 20);
            this.txtProxy.TabIndex = 12;
            this.txtProxy.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(82, 121);
            this.txtPassword.MaxLength = 50;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(252, 20);
            this.txtPassword.TabIndex = 10;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            this.txtPassword.GotFocus += new System.EventHandler(this.txtPassword_GotFocus);
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(82, 96);
            this.txtUsername.MaxLength = 50;
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(252, 20);
            this.txtUsername.TabIndex = 8;
            this.txtUsername.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.Location = new System.Drawing.Point(6, 123);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(56, 13);
            this.Label12.TabIndex = 9;
            this.Label12.Text = "&Password:";
            // 
            // btnDefault
            // 
            this.btnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefault.Enabled = false;
            this.btnDefault.Location = new System.Drawing.Point(307, 172);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(102, 24);
            this.btnDefault.TabIndex = 20;
            this.btnDefault.Text = "Set De&fault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.Location = new System.Drawing.Point(6, 99);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(58, 13);
            this.Label11.TabIndex = 7;
            this.Label11.Text = "&Username:";
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTest.Enabled = false;
            this.btnTest.Location = new System.Drawing.Point(195, 172);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(110, 24);
            this.btnTest.TabIndex = 19;
            this.btnTest.Text = "&Test Connection";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(350, 16);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(60, 24);
            this.btnNew.TabIndex = 15;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(350, 94);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(60, 24);
            this.btnDelete.TabIndex = 18;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(350, 68);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(60, 24);
            this.btnSave.TabIndex = 17;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(6, 19);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(55, 13);
            this.Label4.TabIndex = 0;
            this.Label4.Text = "Se&rver url:";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(82, 16);
            this.txtServer.MaxLength = 150;
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(252, 20);
            this.txtServer.TabIndex = 1;
            this.txtServer.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            this.txtServer.LostFocus += new System.EventHandler(this.txtServer_LostFocus);
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(6, 43);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(38, 13);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "&Name:";
            // 
            // cmbColor
            // 
            this.cmbColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColor.FormattingEnabled = true;
            this.cmbColor.ItemHeight = 14;
            this.cmbColor.Location = new System.Drawing.Point(82, 42);
            this.cmbColor.MaxDropDownItems = 12;
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(251, 20);
            this.cmbColor.TabIndex = 4;
            this.cmbColor.TabStop = false;
            this.cmbColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbColor_DrawItem);
            this.cmbColor.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cmbColor_MeasureItem);
            this.cmbColor.SelectedIndexChanged += new System.EventHandler(this.cmbColor_SelectedIndexChanged);
            this.cmbColor.DropDownClosed += new System.EventHandler(this.cmbColor_DropDownClosed);
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.btnExport);
            this.tpAdvanced.Controls.Add(this.btnImport);
            this.tpAdvanced.Controls.Add(this.lblImport);
            this.tpAdvanced.Controls.Add(this.lblExport);
            this.tpAdvanced.Controls.Add(this.label15);
            this.tpAdvanced.Controls.Add(this.separator4);
            this.tpAdvanced.Controls.Add(this.pnlInfo);
            this.tpAdvanced.Controls.Add(this.lblCompressionInfo);
            this.tpAdvanced.Controls.Add(this.chkCompression);
            this.tpAdvanced.Controls.Add(this.Label10);
            this.tpAdvanced.Controls.Add(this.udTimeout);
            this.tpAdvanced.Controls.Add(this.Label9);
            this.tpAdvanced.Controls.Add(this.Separator3);
            this.tpAdvanced.Controls.Add(this.Label8);
            this.tpAdvanced.Controls.Add(this.Label6);
            this.tpAdvanced.Controls.Add(this.Label5);
            this.tpAdvanced.Controls.Add(this.txtProxyPort);
            this.tpAdvanced.Controls.Add(this.txtProxyServer);
            this.tpAdvanced.Controls.Add(this.Label7);
            this.tpAdvanced.Controls.Add(this.Separator2);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Size = new System.Drawing.Size(428, 424);
            this.tpAdvanced.TabIndex = 2;
            this.tpAdvanced.Text = "Advanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(332, 258);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(90, 24);
            this.btnExport.TabIndex = 37;
            this.btnExport.Text = "&Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.Location = new System.Drawing.Point(332, 224);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(90, 24);
            this.btnImport.TabIndex = 36;
            this.btnImport.Text = "&Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnImport_MouseUp);
            // 
            // lblImport
            // 
            this.lblImport.Location = new System.Drawing.Point(12, 224);
            this.lblImport.Name = "lblImport";
            this.lblImport.Size = new System.Drawing.Size(314, 26);
            this.lblImport.TabIndex = 35;
            this.lblImport.Text = "info...";
            // 
            // lblExport
            // 
            this.lblExport.Location = new System.Drawing.Point(12, 258);
            this.lblExport.Name = "lblExport";
            this.lblExport.Size = new System.Drawing.Size(314, 26);
            this.lblExport.TabIndex = 34;
            this.lblExport.Text = "info...";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(3, 204);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(78, 13);
            this.label15.TabIndex = 33;
            this.label15.Text = "Import && Export";
            // 
            // separator4
            // 
            this.separator4.Location = new System.Drawing.Point(82, 212);
            this.separator4.Name = "separator4";
            this.separator4.Size = new System.Drawing.Size(340, 2);
            this.separator4.TabIndex = 32;
            // 
            // pnlInfo
            // 
            this.pnlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlInfo.Controls.Add(this.lblInfo);
            this.pnlInfo.Controls.Add(this.pbInfo);
            this.pnlInfo.Location = new System.Drawing.Point(6, 391);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(416, 18);
            this.pnlInfo.TabIndex = 31;
            this.pnlInfo.Visible = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(22, 2);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(33, 13);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "info...";
            // 
            // pbInfo
            // 
            this.pbInfo.Location = new System.Drawing.Point(0, 0);
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.Size = new System.Drawing.Size(16, 16);
            this.pbInfo.TabIndex = 0;
            this.pbInfo.TabStop = false;
            // 
            // lblCompressionInfo
            // 
            this.lblCompressionInfo.Location = new System.Drawing.Point(31, 156);
            this.lblCompressionInfo.Name = "lblCompressionInfo";
            this.lblCompressionInfo.Size = new System.Drawing.Size(391, 43);
            this.lblCompressionInfo.TabIndex = 11;
            this.lblCompressionInfo.Text = "info...";
            // 
            // chkCompression
            // 
            this.chkCompression.AutoSize = true;
            this.chkCompression.Checked = true;
            this.chkCompression.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCompression.Location = new System.Drawing.Point(15, 139);
            this.chkCompression.Name = "chkCompression";
            this.chkCompression.Size = new System.Drawing.Size(121, 17);
            this.chkCompression.TabIndex = 10;
            this.chkCompression.Text = "Enable &compression";
            this.chkCompression.UseVisualStyleBackColor = true;
            this.chkCompression.CheckedChanged += new System.EventHandler(this.udTimeout_ValueChanged);
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(193, 107);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(47, 13);
            this.Label10.TabIndex = 9;
            this.Label10.Text = "seconds";
            // 
            // udTimeout
            // 
            this.udTimeout.Location = new System.Drawing.Point(134, 105);
            this.udTimeout.Maximum = new decimal(new int[] {
            1800,
            0,
            0,
            0});
            this.udTimeout.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.udTimeout.Name = "udTimeout";
            this.udTimeout.Size = new System.Drawing.Size(53, 20);
            this.udTimeout.TabIndex = 8;
            this.udTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.udTimeout.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.udTimeout.ValueChanged += new System.EventHandler(this.udTimeout_ValueChanged);
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(12, 107);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(101, 13);
            this.Label9.TabIndex = 7;
            this.Label9.Text = "Connection ti&meout:";
            // 
            // Separator3
            // 
            this.Separator3.Location = new System.Drawing.Point(50, 96);
            this.Separator3.Name = "Separator3";
            this.Separator3.Size = new System.Drawing.Size(372, 2);
            this.Separator3.TabIndex = 19;
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(3, 88);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(45, 13);
            this.Label8.TabIndex = 18;
            this.Label8.Text = "Settings";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(12, 63);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(57, 13);
            this.Label6.TabIndex = 2;
            this.Label6.Text = "Proxy po&rt:";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(12, 37);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(68, 13);
            this.Label5.TabIndex = 0;
            this.Label5.Text = "Proxy &server:";
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Location = new System.Drawing.Point(134, 60);
            this.txtProxyPort.MaxLength = 5;
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(53, 20);
            this.txtProxyPort.TabIndex = 3;
            this.txtProxyPort.Text = "0";
            this.txtProxyPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtProxyPort.TextChanged += new System.EventHandler(this.udTimeout_ValueChanged);
            // 
            // txtProxyServer
            // 
            this.txtProxyServer.Location = new System.Drawing.Point(134, 34);
            this.txtProxyServer.MaxLength = 150;
            this.txtProxyServer.Name = "txtProxyServer";
            this.txtProxyServer.Size = new System.Drawing.Size(280, 20);
            this.txtProxyServer.TabIndex = 1;
            this.txtProxyServer.TextChanged += new System.EventHandler(this.udTimeout_ValueChanged);
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(3, 18);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(98, 13);
            this.Label7.TabIndex = 6;
            this.Label7.Text = "Proxy server details";
            // 
            // Separator2
            // 
            this.Separator2.Location = new System.Drawing.Point(105, 26);
            this.Separator2.Name = "Separator2";
            this.Separator2.Size = new System.Drawing.Size(317, 2);
            this.Separator2.TabIndex = 0;
            // 
            // pnlCmds
            // 
            this.pnlCmds.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCmds.Controls.Add(this.btnOptions);
            this.pnlCmds.Controls.Add(this.btnConnect);
            this.pnlCmds.Controls.Add(this.btnCancel);
            this.pnlCmds.Controls.Add(this.Separator1);
            this.pnlCmds.Location = new System.Drawing.Point(8, 529);
            this.pnlCmds.Name = "pnlCmds";
            this.pnlCmds.Size = new System.Drawing.Size(436, 39);
            this.pnlCmds.TabIndex = 1;
            // 
            // btnOptions
            // 
            this.btnOptions.Location = new System.Drawing.Point(345, 11);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(90, 24);
            this.btnOptions.TabIndex = 3;
            this.btnOptions.Text = "<<  &Options";
            this.btnOptions.UseVisualStyleBackColor = true;
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Enabled = false;
            this.btnConnect.Location = new System.Drawing.Point(177, 11);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(80, 24);
            this.btnConnect.TabIndex = 1;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(261, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Separator1
            // 
            this.Separator1.Location = new System.Drawing.Point(1, 3);
            this.Separator1.Name = "Separator1";
            this.Separator1.Size = new System.Drawing.Size(432, 2);
            this.Separator1.TabIndex = 0;
            this.Separator1.Visible = false;
            // 
            // pbStatus
            // 
            this.pbStatus.BackColor = System.Drawing.SystemColors.Control;
            this.pbStatus.Location = new System.Drawing.Point(4, 63);
            this.pbStatus.MarqueeAnimationSpeed = 75;
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(440, 3);
            this.pbStatus.TabIndex = 2;
            // 
            // frmConnection
            // 
            this.AcceptButton = this.btnConnect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 571);
            this.Controls.Add(this.pbStatus);
            this.Controls.Add(this.tbPages);
            this.Controls.Add(this.pbBanner);
            this.Controls.Add(this.pnlCmds);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConnection";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connect";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConnection_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmConnection_FormClosed);
            this.Load += new System.EventHandler(this.frmConnection_Load);
            this.Shown += new System.EventHandler(this.frmConnection_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmConnection_HelpRequested);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(frmConnection_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
            this.tbPages.ResumeLayout(false);
            this.tpLogin.ResumeLayout(false);
            this.pnlLogin.ResumeLayout(false);
            this.pnlLogin.PerformLayout();
            this.pnlServers.ResumeLayout(false);
            this.pnlServers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rptServers)).EndInit();
            this.tpRegistrations.ResumeLayout(false);
            this.tpRegistrations.PerformLayout();
            this.gbDetails.ResumeLayout(false);
            this.gbDetails.PerformLayout();
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udTimeout)).EndInit();
            this.pnlCmds.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
