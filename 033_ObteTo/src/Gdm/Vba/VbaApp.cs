/*
 * Serves as the COM entry point for scripts: construction sets up Windows Forms rendering,
 * settings, the IDE app object and a command-line parser, and the properties then hand out
 * sub-objects owned by that IDE app. The Tools, Data, Types, API and Version getters first call
 * Connect(null) when not connected, while the other getters never connect. Connect takes a server
 * from its argument, the command line or a selection dialog, stamps client name and version, and
 * connects the IDE app. The _AutoConnect flag links these: once Connect gets an argument or
 * Disconnect runs, the lazy getters stop trying to connect.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Vba
{
    /// <summary>
    /// With no class interface, COM clients see only the members of _VbaApp; the fixed Guid is the
    /// class identity that registered clients look up, so it must not change.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaApp))]
    [Guid("8314736E-D150-4020-B9BD-C97FEEC9F600")]
    public class VbaApp : IDisposable, _VbaApp
    {
        #region -- Fields --

        private readonly IdeAppImpl _IdeApp;
        /// <summary>
        /// Not readonly because SetCommandLineArgs, SetCommandLineParams and RemoveCommandLineArg
        /// replace the whole parser object instead of editing it.
        /// </summary>
        private CommandLineArgs _CommandLineArgs;
        /// <summary>
        /// Stays true until Connect gets a non-null argument or Disconnect is called; while true, a
        /// call without a server falls back to the command line and then to the dialog.
        /// </summary>
        private bool _AutoConnect = true;

        #endregion // Fields 
        #region -- Constructors --

        public VbaApp()
        {
            // SetCompatibleTextRenderingDefault throws if a window already exists in the process,
            // which can happen inside a running host; the failure is ignored so construction
            // continues.
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            catch {}

            // custom settings
            var customSettings = new CustomSettings();
            customSettings.VisualTheme = VisualTheme.Colorful;
            customSettings.ColorScheme = ColorScheme.Automatic;
            customSettings.Key = "Scripting";

            // initialize settings manager
            SettingsManager.Initialize(customSettings);

            // get reference to ide app object
            _IdeApp = new ThreadSafeObjectProvider<IdeAppImpl>().GetInstance();
            _IdeApp.Initialize();

            // command line args
            _CommandLineArgs = new CommandLineArgs();
        }

        #endregion
        #region -- Interface: Properties --

        #region * Specialized *

        /// <summary>
        /// Example: on first access with no server on the command line, the server dialog opens; if
        /// the user cancels, nothing connects, the tools object is still returned, and the next
        /// access asks again because _AutoConnect is still true.
        /// </summary>
        public VbaTools Tools { get { if (this.Connected == false) Connect(null); return _IdeApp.VbaTools; } }
        public VbaData Data { get { if (this.Connected == false) Connect(null); return _IdeApp.VbaData; } }
        public VbaTypes Types { get { if (this.Connected == false) Connect(null); return _IdeApp.VbaTypes; } }
        public GdmActions API { get { if (this.Connected == false) Connect(null); return _IdeApp.API; } }

        #endregion // Specialized 
        #region * Misc *

        public string Version { get { if (this.Connected == false) Connect(null); return _IdeApp.Version; } }
        public bool Connected { get { return _IdeApp.Connected; } }

        #endregion // Misc
        #region * Simplified *

        /// <summary>
        /// These getters never connect, so they work before a server is chosen.
        /// </summary>
        public VbaDialogs Dialogs { get { return _IdeApp.VbaDialogs; } }
        public VbaGlobals Globals { get { return _IdeApp.VbaGlobals; } }
        public VbaConstants Constants { get { return _IdeApp.VbaConstants; } }
        public VbaInstances Instances { get { return _IdeApp.VbaInstances; } }
        public VbaRegistry Registry { get { return _IdeApp.VbaRegistry; } }
        public VbaFileIO FileIO { get { return _IdeApp.VbaFileIO; } }
        public VbaConvertor Convertor { get { return _IdeApp.VbaConvertor; } }
        public VbaFtpClient FtpClient { get { return _IdeApp.VbaFtpClient; } }
        public VbaZipClient ZipClient { get { return _IdeApp.VbaZipClient; } }
        public VbaMailMessage MailMessage { get { return _IdeApp.VbaMailMessage; } }
        public VbaLogger Logger { get { return _IdeApp.VbaLogger; } }

        #endregion // Simplified
        #endregion
        #region -- Interface: Methods --

        public VbaLogger CreateLogger(string name, string location)
        {
            return VbaLogger.CreateLogger(name, location);
        }

        #region * Command Line Args *

        public bool IsCommandLineArgOff(string param)
        {
            return _CommandLineArgs.IsOff(param);
        }

        public bool IsCommandLineArgOn(string param)
        {
            return _CommandLineArgs.IsOn(param);
        }

        public bool IsCommandLineArgSpecified(string param, bool partial = false)
        {
            return _CommandLineArgs.IsSpecified(param, partial);
        }

        public string GetCommandLineArgValue(string param, bool partial = false)
        {
            return _CommandLineArgs.GetParamValue(param, partial);
        }

        public bool HasCommandLineServer()
        {
            return _CommandLineArgs.HasCommandLineServer();
        }

        public ServerUri GetCommandLineServer()
        {
            return new ServerUri(_CommandLineArgs.GetCommandLineServer());
        }

        public StringCollection CommandLineArgs
        {
            // Built from a new array on each read, so editing the returned collection leaves the
            // stored arguments unchanged; use SetCommandLineParams or RemoveCommandLineArg to
            // change them.
            get { return new StringCollection(_CommandLineArgs.Arguments.ToArray()); }
        }

        public void SetCommandLineArgs(string args)
        {
            _CommandLineArgs = new CommandLineArgs(args);
        }

        public void SetCommandLineParams(params string[] @params)
        {
            _CommandLineArgs = new CommandLineArgs(@params);
        }

        /// <summary>
        /// Rebuilds the parser from the remaining arguments, so anything parsed from the removed
        /// entry, such as a command-line server, no longer applies.
        /// </summary>
        public void RemoveCommandLineArg(int index)
        {
            StringCollection args = new StringCollection();
            args.FromArray(_CommandLineArgs.Arguments.ToArray());
            args.RemoveAt(index);
            SetCommandLineParams(args.ToArray());
        }

        #endregion
        #region * Misc *

        internal IdeAppImpl IdeApp { get { return _IdeApp; } }

        #endregion // Misc
        #region * Simplified *

        public ServerUri ServerUri { get { return _IdeApp.ServerUri; } }
        /// <summary>
        /// Unlike API, these do not trigger Connect; while the IDE app has no API object they
        /// report false and null.
        /// </summary>
        public bool HasException { get { return (_IdeApp.API == null ? false : _IdeApp.API.HasException); } }
        public ExceptionEventArgs Exception { get { return _IdeApp.API == null ? null : _IdeApp.API.Exception; } }

        public void Connect(object uri = null)
        {
            ServerUri serverUri = null;

            if (uri != null)
            {
                // A string is parsed into a new ServerUri and a ServerUri is cloned, so setting
                // client name and version below leaves the caller's object untouched; any other
                // type yields no server.
                switch (uri)
                {
                    case var _ when uri is string:
                        serverUri = new ServerUri(Convert.ToString(uri));
                        break;

                    case ServerUri value:
                        serverUri = value.Clone();
                        break;

                    default:
                        serverUri = null;
                        break;
                }

                // Any non-null argument, even one of an unrecognised type, turns automatic
                // selection off for later calls.
                _AutoConnect = false;
            }

            if ((serverUri == null) && (_AutoConnect == true))
            {
                if (HasCommandLineServer() == true)
                {
                    serverUri = GetCommandLineServer();
                }
                else
                {
                    // Only an OK result supplies a server; any other result leaves the method
                    // returning without connecting.
                    if (_IdeApp.Dialogs.ShowSelectServer(true) == DialogResult.OK)
                        serverUri = _IdeApp.Dialogs.SelServerUri;
                }
            }

            if (serverUri != null)
            {
                serverUri.ClientName = "TelvinoScripting";
                serverUri.ClientVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                _IdeApp.Connect(serverUri);
            }
        }

        public void Disconnect()
        {
            _IdeApp.Disconnect();
            // Clearing the flag stops the lazy getters from reconnecting or showing the dialog
            // after an explicit disconnect, while Connect with an argument still works.
            _AutoConnect = false;
        }

        #endregion // Simplified
        #endregion
        #region -- Interface IDisposable Methods --

        public void Dispose()
        {
            _IdeApp.Dispose();
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
