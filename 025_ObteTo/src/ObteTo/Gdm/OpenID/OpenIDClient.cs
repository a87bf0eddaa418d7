/*
 * Wraps an IdentityModel OidcClient to sign a user in to an OpenID Connect provider through an
 * embedded browser, keep the access token fresh and hand it out as OpenIDToken or OpenIDUserToken
 * objects. A successful login stores a LoginResult and schedules a one-shot timer. The timer's
 * refresh stores a RefreshTokenResult, which then wins over the login result, and schedules the
 * next run. An expired token or an invalid_grant error drops both results and stops the timer.
 * Errors are captured in Exception rather than thrown, and a static sync provider shared by all
 * instances supplies the owner window and receives login, refresh and logout notifications.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using IdentityModel.Client;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using IdentityModel.OidcClient.Results;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ObteTo.Gdm.OpenID
{
    [DebuggerStepThrough()]
    public class OpenIDClient : IException
    {
        /// <summary>
        /// Held only inside AutoLogin, so two threads that ask for a token at once don't both start
        /// a login.
        /// </summary>
        private readonly object _TaskMutex = new object();
        /// <summary>
        /// Static, so one provider set through SetSyncProvider serves every OpenIDClient instance;
        /// every use except the Invoke family checks it for null.
        /// </summary>
        private static IOpenIDSyncProvider _SyncProvider;

        private readonly OidcClientOptions _Options;
        private readonly OpenIDConfig _Config;

        /// <summary>
        /// Last error from a login, refresh or logout; each of those async operations clears it on
        /// entry, so it reflects only the most recent call.
        /// </summary>
        private Exception _Exception;
        private OidcClient _Client;
        private LoginResult _LoginResult;
        /// <summary>
        /// Once set, it takes precedence over _LoginResult for the access token, the expiry and the
        /// refresh token used in the next refresh; a new successful login sets it back to null.
        /// </summary>
        private RefreshTokenResult _RefreshResult;
        /// <summary>
        /// One-shot timer (period Timeout.Infinite) that StartRefreshTimer re-creates after every
        /// successful refresh.
        /// </summary>
        private System.Threading.Timer _RefreshTimer;

        //------------------------------------ PROPERTY
        [CLSCompliant(false)]
        public LoginResult LoginResult
        {
            get { return _LoginResult; }
        }

        //------------------------------------ PROPERTY
        [CLSCompliant(false)]
        public RefreshTokenResult RefreshResult
        {
            get { return _RefreshResult; }
        }

        //------------------------------------ PROPERTY
        [CLSCompliant(false)]
        protected BrowserResult BrowserResult
        {
            // Null when the options hold no browser, or when the last login left no result on it.
            get { return ((EmbeddedBrowser)_Options.Browser)?.Result; }
        }

        //------------------------------------ PROPERTY
        public HttpStatusCode StatusCode
        {
            // Reads the browser's Error text as a number; LoginAsync uses it to describe the
            // failure only when the browser reported BrowserResultType.HttpError.
            get { return (HttpStatusCode)CoreGlobals.ParseInteger(BrowserResult?.Error); }
        }

        //------------------------------------ PROPERTY
        private string _Username;
        public string Username
        {
            get { return _Username; }
        }

        //------------------------------------ PROPERTY
        public string AccessToken
        {
            // The refreshed token is preferred, because after a refresh the login's token is
            // stale.
            get { return _RefreshResult?.AccessToken ?? _LoginResult?.AccessToken; }
        }

        //------------------------------------ PROPERTY
        public int ExpiresIn
        {
            get { return (int)GetExpiresIn(DateInterval.Second); }
        }

        //------------------------------------ METHOD
        public long GetExpiresIn(DateInterval interval)
        {
            // Measured from now to the expiry of the newest token, the refresh result if any and
            // otherwise the login result; with neither it returns 0.
            if (_RefreshResult != null) return (int)DateAndTime.DateDiff(interval, DateTime.Now, _RefreshResult.AccessTokenExpiration.LocalDateTime, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
            if (_LoginResult != null) return (int)DateAndTime.DateDiff(interval, DateTime.Now, _LoginResult.AccessTokenExpiration.LocalDateTime, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
            return 0;
        }

        //------------------------------------ PROPERTY
        public bool IsExpired
        {
            get
            {
                // DateTime.Now is compared with the token's DateTimeOffset expiry; with no token
                // at all it reports not expired, which AutoLogin pairs with its own null check.
                if (_RefreshResult != null) return DateTime.Now > _RefreshResult.AccessTokenExpiration;
                if (_LoginResult != null) return DateTime.Now > _LoginResult.AccessTokenExpiration;
                return false;
            }
        }

        //------------------------------------ METHOD
        public OpenIDToken GetToken()
        {
            // A login can happen here, so the token is built from the state after any new sign-in.
            AutoLogin();
            return new OpenIDToken(this);
        }

        //------------------------------------ METHOD
        public OpenIDUserToken GetUserToken()
        {
            AutoLogin();
            return new OpenIDUserToken(this);
        }

        //------------------------------------ METHOD
        public Task<Microsoft.Web.Services3.Security.Tokens.SecurityToken> GetUserTokenAsync()
        {
            // As GetUserToken (a login when needed) off the calling thread, for ServerUri's async token provider.
            return Task.Run<Microsoft.Web.Services3.Security.Tokens.SecurityToken>(() => GetUserToken());
        }

        //------------------------------------ METHOD

        /// <summary>
        /// Refreshes the access token.
        /// </summary>
        /// <returns>False if is unable to refresh the token, True otherwise</returns>
        public bool RefreshToken()
        {
            // Logs in first if needed; success is read from _Exception once CoreGlobals.RunSync
            // returns, since RefreshTokenAsync reports errors only there.
            AutoLogin();
            CoreGlobals.RunSync(RefreshTokenAsync);
            return _Exception == null;
        }

        //------------------------------------ METHOD
        private async void RefreshTokenAsync(object state)
        {
            // TimerCallback overload used by _RefreshTimer; it only forwards to the Task-returning
            // refresh.
            await RefreshTokenAsync();
        }

        //------------------------------------ METHOD
        public async Task RefreshTokenAsync()
        {
            ClearException();

            // With no client or no prior login there is nothing to refresh, so it returns with no
            // exception set.
            if (_Client == null || _LoginResult == null)
                return;

            try
            {
                AppLogger.Add("Refreshing OpenID token...");
                // The newest refresh token is used, since a refresh may hand out a new one in
                // place of the login's.
                var result = await _Client.RefreshTokenAsync(_RefreshResult?.RefreshToken ?? _LoginResult.RefreshToken);
                if (!result.IsError)
                {
                    _RefreshResult = result;
                    AppLogger.Add("Successfully refreshed OpenID token");
                    // Keys ending in "Token" are filtered out with an ordinal, case-sensitive
                    // match, so AccessToken, RefreshToken and IdentityToken never reach the log.
                    AppLogger.Add($"OpenID.Refresh: {GetRefreshProperties().Where(p => !p.Key.EndsWith("Token", StringComparison.Ordinal)).Select(p => $"{p.Key}: {p.Value}").Join(", ")}");
                    // Schedules the next refresh from the new expiry.
                    StartRefreshTimer(true);
                    _SyncProvider?.OnRefresh();
                }
                else
                {
                    _Exception = new Exception(result.Error);
                    AppLogger.Add(_Exception, "OpenID.RefreshTokenAsync");
                    // An expired access token or a rejected refresh token (invalid_grant) cannot
                    // be recovered by retrying, so the session is dropped; any other error retries
                    // straight away through StartRefreshTimer(false).
                    if (IsExpired || result.Error.IndexOf("invalid_grant", StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        AppLogger.Add($"Aborting refreshing OpenID token and entering into standby mode...");
                        // Abort and enter into standby mode
                        KillRefreshTimer();
                        // Clearing both results makes the next GetToken or GetUserToken call log
                        // in again through AutoLogin when the config allows it.
                        ResetLoginInfo();
                    }
                    else
                        StartRefreshTimer(false);
                }
            }
            catch (Exception ex)
            {
                _Exception = ex;
                AppLogger.Add(ex, "OpenID.RefreshTokenAsync");
                // _LoginResult was non-null on entry, so unless another call cleared it in the
                // meantime, any exception here puts the client into standby.
                if (IsExpired || _LoginResult != null)
                {
                    AppLogger.Add($"Aborting refreshing OpenID token and entering into standby mode...");
                    // Abort and enter into standby mode
                    KillRefreshTimer();
                    ResetLoginInfo();
                }
            }
        }

        //------------------------------------ METHOD
        private void StartRefreshTimer(bool expiry)
        {
            // Only one pending refresh is kept; any earlier timer is disposed before a new one is
            // made.
            KillRefreshTimer();

            // With expiry false, no timer is scheduled: it refreshes again at once through
            // RefreshToken.
            if (expiry)
            {
                var count = ExpiresIn;
                // Under 100 seconds left, no timer is set and the next token request relies on
                // AutoLogin.
                if (count < 100) return;
                var hours = (int)GetExpiresIn(DateInterval.Hour);
                // Shorter-lived tokens wait for a larger share of their lifetime. Example: 3000
                // seconds left and at most one hour reported gives 3000*70/100 = 2100 seconds, and
                // the timer fires 60 seconds sooner, after 2,040,000 ms.
                if (hours <= 1) count = (count * 70) / 100; // Refresh 30% early
                else if (hours <= 2) count = (count * 50) / 100; // Refresh 50% early
                else if (hours <= 3) count = (count * 40) / 100; // Refresh 60% early
                else if (hours <= 4) count = (count * 30) / 100; // Refresh 70% early
                else if (hours <= 6) count = (count * 20) / 100; // Refresh 80% early
                else count = (count * 10) / 100; // Refresh 90% early
                AppLogger.Add($"Refreshing OpenID token in {TimeSpan.FromSeconds(count)}");
                // The 60-second margin is taken off only the due time; the logged delay shows the
                // value before that margin.
                _RefreshTimer = new System.Threading.Timer(RefreshTokenAsync, null, (count - 60) * 1000, Timeout.Infinite);
            }
            else
                RefreshToken();
        }

        //------------------------------------ METHOD
        private void KillRefreshTimer()
        {
            _RefreshTimer?.Dispose();
            _RefreshTimer = null;
        }
        
        //------------------------------------ METHOD
        private void AutoLogin()
        {
            lock (_TaskMutex)
            {
                // Nothing to do when auto-login is off or a login is held that has not expired.
                if (!_Config.AutoLogin || (_LoginResult != null && !IsExpired)) return;
                AppLogger.Add("Auto logging into OpenID...");
                // The owner window comes from the sync provider, or else the active form, so the
                // login dialog has a parent even on calls from non-UI code.
                if (_LoginResult == null || IsExpired)
                    CoreGlobals.RunSync(() => LoginAsync(_SyncProvider?.GetOwner() ?? Form.ActiveForm, true));
            }
        }

        //------------------------------------ METHOD
        public void Login(IWin32Window owner, bool modeless)
        {
            // Blocking wrapper over LoginAsync(owner, modeless), run through CoreGlobals.RunSync.
            CoreGlobals.RunSync(() => LoginAsync(owner, modeless));
        }
        public async Task LoginAsync(IWin32Window owner, bool modeless)
        {
            // The browser is swapped on _Options, the object the client was built from, so this
            // login uses the given owner window.
            _Options.Browser = new EmbeddedBrowser() { ModalDialog = modeless, Owner = owner };
            await LoginAsync();
        }

        //------------------------------------ METHOD
        public void Login()
        {
            CoreGlobals.RunSync(LoginAsync);
        }

        //------------------------------------ METHOD
        public async Task LoginAsync()
        {
            ClearException();
            // After the constructor and after Reset a client always exists, so this guard matters
            // only if _Client was never set.
            if (_Client == null) return;

            try
            {
                AppLogger.Add("Logging into OpenID: " + _Config.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Join(", "));
                // The IdpHint parameter is sent on the front channel only when the config names
                // one; otherwise no extra parameters are added.
                _LoginResult = await _Client.LoginAsync(new LoginRequest
                {
                    BrowserDisplayMode = DisplayMode.Visible,
                    FrontChannelExtraParameters = !String.IsNullOrEmpty(_Config.IdpHint) ? new Parameters { { "IdpHint", _Config.IdpHint } } : null
                });

                // The username is cleared before the result is checked, so a failed login leaves
                // Username null rather than showing the previous user.
                ResetProperties();
                if (!_LoginResult.IsError)
                {
                    // A fresh login makes any earlier refresh result stale, and AccessToken and
                    // IsExpired read the refresh result first.
                    _RefreshResult = null;
                    SyncProperties();
                    AppLogger.Add("Successfully logged in to OpenID");
                    AppLogger.Add($"OpenID.Login: {GetLoginProperties().Where(p => !p.Key.EndsWith("Token", StringComparison.Ordinal)).Select(p => $"{p.Key}: {p.Value}").Join(", ")}");
                    AppLogger.Add($"OpenID.Provider: {GetProviderProperties().Select(p => $"{p.Key}: {p.Value}").Join(", ")}");
                    StartRefreshTimer(true);
                    _SyncProvider?.OnLogin(this);
                }
                else if (BrowserResult != null && BrowserResult.ResultType != BrowserResultType.UserCancel)
                {
                    _Exception = new Exception(BrowserResult.ResultType == BrowserResultType.HttpError ? StatusCode.GetStatusText() : _LoginResult.Error);
                    AppLogger.Add(_Exception, "OpenID.LoginAsync");
                }
                // Puts back a modal browser with no owner, so an owner passed to LoginAsync(owner,
                // modeless) applies to that one login; when an exception is thrown this line is
                // skipped and the custom browser stays.
                _Options.Browser = new EmbeddedBrowser() { ModalDialog = true };
            }
            catch (Exception ex)
            {
                _Exception = ex;
                AppLogger.Add(ex, "OpenID.LoginAsync");
                // _LoginResult is assigned before most throwing steps, so a failure after the
                // login call returns usually lands in standby and clears it again.
                if (IsExpired || _LoginResult != null)
                {
                    AppLogger.Add($"Aborting logging into OpenID and entering into standby mode...");
                    // Abort and enter into standby mode
                    KillRefreshTimer();
                    ResetLoginInfo();
                }
            }
        }

        //------------------------------------ METHOD
        public void Logout()
        {
            // Blocking wrapper over LogoutAsync through CoreGlobals.RunSync.
            CoreGlobals.RunSync(LogoutAsync);
        }

        //------------------------------------ METHOD
        public async Task LogoutAsync()
        {
            ClearException();
            // Logout is skipped when there is no session. With no client or no login, Reset is
            // not run.
            if (_Client == null || _LoginResult == null) return;

            try
            {
                // The identity token is passed as a hint so the provider can end the matching
                // session; the hidden display mode keeps the logout from showing a window.
                await _Client.LogoutAsync(new LogoutRequest { BrowserDisplayMode = DisplayMode.Hidden, IdTokenHint = _LoginResult.IdentityToken });
                AppLogger.Add("Successfully logged out from OpenID");
                // Observers are notified only when the provider call did not throw.
                _SyncProvider?.OnLogout();
            }
            catch (Exception ex)
            {
                _Exception = ex;
                AppLogger.Add(ex, "OpenID.LogoutAsync");
            }
            // Runs whether the logout call succeeded or threw, so local state is always cleared
            // once a session existed.
            Reset();
        }

        //------------------------------------ METHOD
        private void ResetLoginInfo()
        {
            // Dropping both results stands for the "standby mode" in the log messages: IsExpired
            // reports false and AutoLogin sees no login.
            _LoginResult = null;
            _RefreshResult = null;
        }

        //------------------------------------ METHOD
        private void Reset()
        {
            KillRefreshTimer();
            ResetLoginInfo();
            ClearException();
            _Username = null;
            // A new OidcClient is built from the same _Options, so the next login starts from a
            // fresh client.
            _Client = new OidcClient(_Options);
        }

        //------------------------------------ METHOD
        private void SyncProperties()
        {
            // preferred_username is matched case-insensitively; if the claim is missing, Username
            // stays null.
            if (_LoginResult?.User != null)
            _Username = _LoginResult.User.Claims.FirstOrDefault(c => string.Compare(c.Type, "preferred_username", StringComparison.OrdinalIgnoreCase) == 0)?.Value;
        }

        //------------------------------------ METHOD
        private void ResetProperties()
        {
            _Username = null;
        }

        //------------------------------------ METHOD
        public KeyValuePair<string, object>[] GetProperties()
        {
            // Merges the four property groups into one flat array, with each key prefixed by its
            // group (for example "Login::AccessToken") so equal names from different groups stay
            // apart.
            var list = new List<KeyValuePair<string, object>>(50);
            list.AddRange(GetOptionProperties().Select(kv => new KeyValuePair<string, object>($"Options::{kv.Key}", kv.Value)));
            list.AddRange(GetProviderProperties().Select(kv => new KeyValuePair<string, object>($"Provider::{kv.Key}", kv.Value)));
            list.AddRange(GetLoginProperties().Select(kv => new KeyValuePair<string, object>($"Login::{kv.Key}", kv.Value)));
            list.AddRange(GetRefreshProperties().Select(kv => new KeyValuePair<string, object>($"Refresh::{kv.Key}", kv.Value)));
            return list.ToArray();
        }

        //------------------------------------ METHOD
        public IDictionary<string, object> GetLoginProperties()
        {
            // Sorted and case-insensitive, so claims and fixed entries are listed alphabetically
            // and can't differ only by case.
            var result = new SortedDictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (_LoginResult == null) return result;
            result.AddRange(new[]
            {
                new KeyValuePair<string, object>("AccessToken", _LoginResult.AccessToken),
                new KeyValuePair<string, object>("RefreshToken", _LoginResult.RefreshToken),
                new KeyValuePair<string, object>("IdentityToken", _LoginResult.IdentityToken),
                new KeyValuePair<string, object>("AccessTokenExpiration", _LoginResult.AccessTokenExpiration),
                new KeyValuePair<string, object>("AuthenticationTime", _LoginResult.AuthenticationTime),
                new KeyValuePair<string, object>("ExpiresIn", ExpiresIn),
            });
            // User claims are added after the token fields, keyed by claim type.
            if (_LoginResult.User != null) result.AddRange(_LoginResult.User.Claims.Select(claim => new KeyValuePair<string, object>(claim.Type, claim.Value)));
            // Entries whose value is null or a blank string are removed, so only fields the
            // provider actually returned appear.
            result.RemoveRange((from kv in result
                                where kv.Value == null || (kv.Value is string && String.IsNullOrWhiteSpace(kv.Value.ToString()))
                                select kv.Key).ToArray());
            return result;
        }

        //------------------------------------ METHOD
        public IDictionary<string, object> GetRefreshProperties()
        {
            // Returns an empty dictionary when no refresh has happened yet, after the same removal
            // of null and blank entries.
            var result = new SortedDictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (_RefreshResult != null)
                result.AddRange(new[]
                {
                    new KeyValuePair<string, object>("AccessToken", _RefreshResult.AccessToken),
                    new KeyValuePair<string, object>("RefreshToken", _RefreshResult.RefreshToken),
                    new KeyValuePair<string, object>("IdentityToken", _RefreshResult.IdentityToken),
                    new KeyValuePair<string, object>("AccessTokenExpiration", _RefreshResult.AccessTokenExpiration),
                    new KeyValuePair<string, object>("ExpiresIn", _RefreshResult.ExpiresIn),
                });
            result.RemoveRange((from kv in result
                                where kv.Value == null || (kv.Value is string && String.IsNullOrWhiteSpace(kv.Value.ToString()))
                                select kv.Key).ToArray());
            return result;
        }

        //------------------------------------ METHOD
        public IDictionary<string, object> GetProviderProperties()
        {
            // Provider metadata is present only once the client has talked to the provider, for
            // example during login; before that the result is empty.
            var result = new SortedDictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (_Client.Options.ProviderInformation != null)
                result.AddRange(new[] {
                    new KeyValuePair<string, object>("IssuerName", _Client.Options.ProviderInformation.IssuerName),
                    new KeyValuePair<string, object>("AuthorizeEndpoint", _Client.Options.ProviderInformation.AuthorizeEndpoint),
                    new KeyValuePair<string, object>("EndSessionEndpoint", _Client.Options.ProviderInformation.EndSessionEndpoint),
                    new KeyValuePair<string, object>("TokenEndpoint", _Client.Options.ProviderInformation.TokenEndpoint),
                    new KeyValuePair<string, object>("UserInfoEndpoint", _Client.Options.ProviderInformation.UserInfoEndpoint),
                    new KeyValuePair<string, object>("SupportsEndSession", _Client.Options.ProviderInformation.SupportsEndSession),
                    new KeyValuePair<string, object>("SupportsUserInfo", _Client.Options.ProviderInformation.SupportsUserInfo),
                    new KeyValuePair<string, object>("TokenEndPointAuthenticationMethods", _Client.Options.ProviderInformation.TokenEndPointAuthenticationMethods?.Join(",")),
                    new KeyValuePair<string, object>("KeySet", _Client.Options.ProviderInformation.KeySet) });
            result.RemoveRange((from kv in result
                                where kv.Value == null || (kv.Value is string && string.IsNullOrWhiteSpace(kv.Value.ToString()))
                                select kv.Key).ToArray());
            return result;
        }

        //------------------------------------ METHOD
        public IDictionary<string, object> GetOptionProperties()
        {
            var result = new SortedDictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            // The ClientSecret is part of this dictionary; it is empty only when no client exists.
            if (_Client == null) return result;
            result.AddRange(new[] {
                new KeyValuePair<string, object>("ClientId", _Client.Options.ClientId),
                new KeyValuePair<string, object>("ClientSecret", _Client.Options.ClientSecret),
                new KeyValuePair<string, object>("Scope", _Client.Options.Scope),
                new KeyValuePair<string, object>("RedirectUri", _Client.Options.RedirectUri),
                new KeyValuePair<string, object>("PostLogoutRedirectUri", _Client.Options.PostLogoutRedirectUri) });
            // Added apart from the option values; it is 0 when no token is held.
            result.Add("ExpiresIn", ExpiresIn);
            result.RemoveRange((from kv in result
                                where kv.Value == null || (kv.Value is string && string.IsNullOrWhiteSpace(kv.Value.ToString()))
                                select kv.Key).ToArray());
            return result;
        }

        //------------------------------------ PROPERTY
        /// <summary>Returns True if an exception was encountered. Clear with ClearException().</summary>
        /// <seealso cref="IException.Exception">Error capturing property.</seealso>
        /// <seealso cref="IException.ClearException">Clears the exception captured property.</seealso>
        public bool HasException
        {
            get { return _Exception != null; }
        }

        //------------------------------------ PROPERTY
        /// <summary>
        /// Exception captured in the last command.
        /// </summary>
        /// <seealso cref="IException.HasException">Returns True if Exception has an exception.</seealso>
        /// <seealso cref="IException.ClearException">Clears the exception captured property.</seealso>
        Exception IException.Exception
        {
            get { return this.Exception; }
            // Routes the interface's setter through the public property so both share _Exception.
            set { this.Exception = value; }
        }

        //------------------------------------ PROPERTY
        // Type: EXCEPTION
        public Exception Exception
        {
            get { return this._Exception; }
            protected internal set { _Exception = value; }
        }

        //------------------------------------ METHOD
        public void ClearException()
        {
            this._Exception = null;
        }

        //------------------------------------ METHOD
        [DebuggerStepThrough]
        public IAsyncResult BeginInvoke(Delegate method)
        {
            return BeginInvoke(method, null);
        }

        //------------------------------------ METHOD
        [DebuggerStepThrough]
        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            // Forwards to the static sync provider; unlike InvokeRequired, the Invoke family does
            // not check for a missing provider.
            return _SyncProvider.BeginInvoke(method, args);
        }

        //------------------------------------ METHOD
        [DebuggerStepThrough]
        public object EndInvoke(IAsyncResult result)
        {
            return _SyncProvider.EndInvoke(result);
        }

        //------------------------------------ METHOD
        [DebuggerStepThrough]
        public object Invoke(Delegate method)
        {
            return Invoke(method, null);
        }

        //------------------------------------ METHOD
        [DebuggerStepThrough]
        public object Invoke(Delegate method, object[] args)
        {
            return _SyncProvider.Invoke(method, args);
        }

        //------------------------------------ PROPERTY
        public bool InvokeRequired
        {
            // Reports false when no provider is set, so callers run the work directly.
            get { return _SyncProvider != null && _SyncProvider.InvokeRequired; }
        }

        //------------------------------------ METHOD
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void SetSyncProvider(IOpenIDSyncProvider provider)
        {
            // Affects all instances at once, including the owner window the constructor gives the
            // first browser; set it before creating clients for that owner to apply.
            _SyncProvider = provider;
        }

        //------------------------------------ CONSTRUCTOR
        public OpenIDClient() : this(default(OpenIDConfig)) { }

        //------------------------------------ CONSTRUCTOR
        public OpenIDClient(OpenIDConfig config)
        {
            // Browser emulation is set for the app before any embedded browser is created.
            ResModule.SetBrowserEmulation(ResModule.AppName);
            _Config = config;
            // Each config value that is null falls back to a built-in default, so a client can be
            // made from a partly filled config.
            var surrogate = new OidcClientOptions
            {
                Authority = config.Authority ?? "https://login.example/auth/realms/CDS",
                ClientId = config.ClientId ?? "YOUR_CLIENT_ID",
                Scope = config.Scope ?? "openid profile email",
                RedirectUri = config.RedirectUri ?? $"http://localhost/{ResModule.AppName}",
                Browser = new EmbeddedBrowser() { ModalDialog = true, Owner = _SyncProvider?.GetOwner() ?? Form.ActiveForm },
                ClientSecret = config.ClientSecret ?? "YOUR_CLIENT_SECRET",
                Policy = new Policy { RequireAccessTokenHash = false }
            };
            // _Options is kept so LoginAsync can swap the Browser and Reset can build a fresh
            // OidcClient from the same settings.
            _Options = surrogate;
            _Client = new OidcClient(surrogate);
        }
    }
}
