namespace ObteTo.Gdm.Dialogs
{
    using ObteTo.Gdm.API;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm;
    using ObteTo.Gdm.Core;
    using Ixbetia.WinACL;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    public static class DialogsExtensions
    {
        public static bool HasCommandLineServer(this CommandLineArgs args) => args.IsSpecified("ServerUri", true);

        public static string GetCommandLineServer(this CommandLineArgs args)
        {
            // Build server uri from command line parameters
            var uri = new ServerUri();
            // ServerName takes precedence over every other option; when it is given, ServerUri,
            // Port, Timeout, proxy and credential arguments are all ignored.
            if (args.IsSpecified("ServerName", true))
            {
                var name = args.GetParamValue("ServerName", true);
                // Matches the registered server by name ignoring case; the first match wins when
                // names repeat, and no match leaves uri empty.
                uri = DialogsManager.GetServerList().Select(sv => new ServerUri(sv))
                    .FirstOrDefault(p => String.Compare(p.Name, name, StringComparison.OrdinalIgnoreCase) == 0) ?? new ServerUri();
            }
            else
            {
                // Port and Timeout are applied only together with ServerUri, and after SetUri so
                // they override any port or timeout in the uri text.
                if (args.IsSpecified("ServerUri", true))
                {
                    uri.SetUri(args.GetParamValue("ServerUri", true));
                    if (args.IsSpecified("Port", true))
                        uri.Port = Convert.ToInt32(Conversion.Val(args.GetParamValue("Port", true)));
                    if (args.IsSpecified("Timeout", true))
                        uri.Timeout = Convert.ToInt32(Conversion.Val(args.GetParamValue("Timeout", true)));
                }
                // The proxy is applied even without ServerUri, on top of an otherwise empty uri.
                if (args.IsSpecified("ProxyServerUri", true))
                {
                    var proxyUri = new ServerUri(args.GetParamValue("ProxyServerUri", true));
                    uri.ProxyServer = proxyUri.Server;
                    // The proxy uri's own port is the default; an explicit ProxyPort argument
                    // replaces it.
                    uri.ProxyPort = proxyUri.Port;
                    if (args.IsSpecified("ProxyPort", true))
                        uri.ProxyPort = Convert.ToInt32(Conversion.Val(args.GetParamValue("ProxyPort", true)));
                }
                if (args.IsSpecified("Username", true))
                    uri.Username = args.GetParamValue("Username", true);
                if (args.IsSpecified("Password", true))
                    uri.Password = args.GetParamValue("Password", true);
            }

            // Returns the uri as text, so it can be passed to ShowSelectServer(string).
            return uri.GetUri();
        }

        /// <summary>
        /// Shows one connection error message chosen by the API error code; buttons is not used, as
        /// every case shows only OK.
        /// </summary>
        public static TaskDialogButton ShowError(this ServerUri uri, Exception exception, TaskDialogButton buttons = TaskDialogButton.OK, IWin32Window owner = null)
        {
            // A null exception means there is nothing to report, so no dialog is shown and None is
            // returned.
            if (exception is null)
                return TaskDialogButton.None;

            switch (exception.GetAPIError())
            {
                case APIErrors.E_POINTER:
                    return TaskDialog.Show(
                        "Connection Error",
                        ResModule.LoadResString(334, uri.Name),
                        exception,
                        TaskDialogIcon.Error, TaskDialogButton.OK, null, owner);
                // The access denied message includes both the server name and the login id.
                case APIErrors.E_ACCESSDENIED:
                    return TaskDialog.Show(
                        "Connection Error",
                        ResModule.LoadResString(341, uri.Name, uri.LoginId),
                        exception,
                        TaskDialogIcon.Error, TaskDialogButton.OK, null, owner);
                case APIErrors.E_FAIL:
                    return TaskDialog.Show(
                        "Connection Error",
                        ResModule.LoadResString(342, uri.Name),
                        exception,
                        TaskDialogIcon.Error, TaskDialogButton.OK, null, owner);
                case APIErrors.LICENSE_USER_ACCESS:
                    return TaskDialog.Show(
                        "Connection Error",
                        ResModule.LoadResString(335, uri.LoginId),
                        exception,
                        TaskDialogIcon.Error, TaskDialogButton.OK, null, owner);
                // No API error number stands for these (an outside update client's time check, a failed
                // URL open, OpenID sign-in failures raise plain exceptions): they show the default message.
                // case APIErrors.SparkleSystemTimeUpdated:
                //     return TaskDialog.Show(
                //         "Connection Error",
                //         ResModule.LoadResString(337),
                //         exception,
                //         TaskDialogIcon.Error, TaskDialogButton.OK, null, owner);
                // case APIErrors.InternetOpenUrlFailed:
                //     return TaskDialog.Show(
                //         "Connection Error",
                //         ResModule.LoadResString(336),
                //         exception,
                //         TaskDialogIcon.Error, TaskDialogButton.OK, null, owner);
                // case APIErrors.OpenIdAuthenticationFailed:
                //     return TaskDialog.Show(
                //         "Connection Error",
                //         ErrorDialog.GetString(GenericError.OpenIdAuthenticationFailed),
                //         exception,
                //         TaskDialogIcon.Error, TaskDialogButton.OK, null, owner);
                // case APIErrors.OpenIdAuthenticationCancelled:
                //     return TaskDialog.Show(
                //         "Connection Error",
                //         ErrorDialog.GetString(GenericError.OpenIdAuthenticationCancelled),
                //         exception,
                //         TaskDialogIcon.Error, TaskDialogButton.OK, null, owner);
                // case APIErrors.OpenIdAuthenticationTimeout:
                //     return TaskDialog.Show(
                //         "Connection Error",
                //         ErrorDialog.GetString(GenericError.OpenIdAuthenticationTimeout),
                //         exception,
                //         TaskDialogIcon.Error, TaskDialogButton.OK, null, owner);
                case APIErrors.InternetAuthenticationRequired:
                    return TaskDialog.Show(
                        "Connection Error",
                        ResModule.LoadResString(343, uri.Name),
                        exception,
                        TaskDialogIcon.Error, TaskDialogButton.OK, null, owner);
                case APIErrors.InternetProxyAuthenticationRequired:
                    return TaskDialog.Show(
                        "Connection Error",
                        ResModule.LoadResString(344, uri.Name),
                        exception,
                        TaskDialogIcon.Error, TaskDialogButton.OK, null, owner);
                // Any code not listed above falls back to a generic connection error message.
                default:
                    return TaskDialog.Show(
                        "Connection Error",
                        ResModule.LoadResString(338),
                        exception,
                        TaskDialogIcon.Error, TaskDialogButton.OK, null, owner);
            }
        }

        /// <summary>
        /// Shows the text as an error message with OK.
        /// </summary>
        public static TaskDialogButton ShowError(this string text, IWin32Window owner = null)
            => TaskDialog.Show(text, TaskDialogIcon.Error, TaskDialogButton.OK, null, owner);

        /// <summary>
        /// Shows the text as a warning asking Yes or No; the button pressed is returned.
        /// </summary>
        public static TaskDialogButton ShowWarning(this string text, IWin32Window owner = null)
            => TaskDialog.Show(text, TaskDialogIcon.Warning, TaskDialogButton.Yes | TaskDialogButton.No, null, owner);
    }
}
