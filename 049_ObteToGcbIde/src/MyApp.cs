/*
 * Starts and runs the IDE process. Main sets up visual styles, crash recovery, settings and the
 * optional splash screen, then builds the application object, the IdeCom and IdeApp providers and
 * the IdeManager, and hands control to the Visual Basic application framework. The framework
 * creates frmIde through OnCreateMainForm and shuts down once that form closes. Static properties
 * expose the shared objects to the rest of the IDE, most of them by forwarding to IdeApp.
 * Exceptions reaching the UI thread, the thread-exception hook or the AppDomain are logged and
 * shown in a dialog until shutdown begins.
 */
#region using

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ObteTo.Gcb.API;
using ObteTo.Gcb.Extensibility;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;

#endregion

namespace ObteTo.Gcb.Ide
{
    internal class MyApp : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
    {
        #region MyApp Private Properties

        [EditorBrowsable(EditorBrowsableState.Never)]
        private static frmSplash _SplashScreen;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private static bool _IsDisconnecting;

        /// <summary>
        /// Set by MyApp_Shutdown. Once it is true, the exception handlers still log but show no
        /// dialog.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static bool _IsShuttingDown;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private static IdeManager _IdeManager;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private static frmIde _IdeMain;

        /// <summary>
        /// Both providers are created in Main. Reading IdeApp, IdeCom or any property that forwards
        /// to them before then throws a NullReferenceException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static ThreadSafeObjectProvider<IdeAppImpl> _IdeApp;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private static ThreadSafeObjectProvider<IdeComImpl> _IdeCom;

        /// <summary>
        /// Kept so Main can call Run on the instance it built, once initialization has succeeded.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static MyApp _MyApp;

        #endregion

        #region MyApp Public Shared Properties

        internal static IdeComImpl IdeCom
        {
            get { return _IdeCom.GetInstance(); }
        }

        internal static IdeAppImpl IdeApp
        {
            get { return _IdeApp.GetInstance(); }
        }

        internal static frmIde IdeMain
        {
            get { return _IdeMain; }
        }

        internal static IdeManager IdeManager
        {
            get { return _IdeManager; }
        }

        internal static IdeWindows IdeWindows
        {
            get { return IdeCom.Windows; }
        }

        public static ServerUri ServerUri
        {
            get { return IdeApp.ServerUri; }
        }

        public static System.Version VersionInfo
        {
            get { return IdeApp.VersionInfo; }
        }

        public static Gdm.API.GdmBaseActions API
        {
            get { return IdeApp.API; }
        }

        public static GcbActions GcbAPI
        {
            get { return IdeApp.GcbAPI; }
        }

        public static ReadOnlyPropertyItems ServerInfo
        {
            get { return IdeApp.ServerInfo; }
        }

        public static LicenseControl LicenseControl
        {
            get { return IdeApp.LicenseControl; }
        }

        public static FeatureControl FeatureControl
        {
            get { return IdeApp.FeatureControl; }
        }

        public static PolicyControl PolicyControl
        {
            get { return IdeApp.PolicyControl; }
        }

        public static GcbManager Manager
        {
            get { return IdeApp.Manager; }
        }

        public static IManagedActions ManagedAPI
        {
            get { return IdeApp.ManagedAPI; }
        }

        public static DialogsManager Dialogs
        {
            get { return IdeApp.Dialogs; }
        }

        public static bool Connected
        {
            // Connected and Listening are read through the Gdm.Extensibility.IdeApp interface
            // rather than through IdeAppImpl directly.
            get { return ((Gdm.Extensibility.IdeApp)IdeApp).Connected; }
        }

        public static bool Listening
        {
            get { return ((Gdm.Extensibility.IdeApp)IdeApp).Listening; }
        }

        public static ConnectionStatus ServerStatus
        {
            get { return IdeApp.ServerStatus; }
        }

        public static ConnectionStatus SocketStatus
        {
            get { return IdeApp.SocketStatus; }
        }

        #endregion

        #region MyApp Public Shared Methods

        public static void ShowSplashScreen()
        {
            // Check if a splash screen is not already being displayed
            if (_SplashScreen != null) return;

            // Create, show, and repaint splash screen
            _SplashScreen = new frmSplash();
            _SplashScreen.Show();
            // Lets the new form paint now, because the startup work that follows in Main runs on
            // this same thread before any message loop exists.
            Application.DoEvents();
        }

        public static void HideSplashScreen()
        {
            // Check if the splash screen is currently being displayed
            if (_SplashScreen == null) return;

            // Dispose the splash screen
            _SplashScreen.Dispose();
            // Clearing the field after disposal lets ShowSplashScreen create a fresh form later.
            _SplashScreen = null;
        }

        #endregion

        #region MyApp Exceptions

        /// <summary>
        ///     Standard unhandled exception
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyApp_UnhandledException(object sender, Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs e)
        {
            // Logged before the shutdown check, so the exception is recorded even when no dialog
            // is shown.
            Logger.Add(LoggingLevel.Critical, e.Exception);

            // If shutting down then we leave quietly ourselves....
            if (_IsShuttingDown) return;

            try
            {
                TaskDialog.Show("Unhandled Exception",
                                ResModule.LoadResString(428),
                                e.Exception,
                                TaskDialogIcon.ShieldErrorRedBar,
                                TaskDialogButton.OK,
                                null,
                                null);
            }
            catch (Exception ex)
            {
                // If showing the dialog throws, the dialog exception is shown instead of the
                // original one.
                TaskDialog.Show("Unhandled Exception",
                                ResModule.LoadResString(428),
                                ex,
                                TaskDialogIcon.ShieldErrorRedBar,
                                TaskDialogButton.OK,
                                null,
                                null);
            }
            finally
            {
                // Keeps the application running after every exception reported here. This includes
                // the wrapped ones from the other two handlers, whose args are built with
                // exitApplication set to true.
                e.ExitApplication = false;
            }
        }

        /// <summary>
        /// Signature used to marshal InvokeApplication_ThreadException onto the main form's thread.
        /// </summary>
        private delegate void InvokeThreadException(object sender, ThreadExceptionEventArgs e);

        private void InvokeApplication_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.Add(LoggingLevel.Critical, e.Exception);

            // If shutting down then we leave quietly ourselves....
            if (_IsShuttingDown) return;

            // When raised off the main form's thread, the handler calls itself again through
            // Invoke on that thread, so the dialog is created there. Otherwise it wraps the
            // exception in the framework's unhandled-exception args and reuses
            // MyApp_UnhandledException.
            if (_IdeMain != null && _IdeMain.InvokeRequired)
                _IdeMain.Invoke(new InvokeThreadException(InvokeApplication_ThreadException), sender, e);
            else
                MyApp_UnhandledException(sender, new Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs(true, e.Exception));
        }

        private void MyApp_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // This is the method the constructor subscribes to Application.ThreadException and the
            // shutdown handler removes.
            InvokeApplication_ThreadException(sender, e);
        }

        private void MpApp_DomainException(object sender, UnhandledExceptionEventArgs e)
        {
            // Uses "as" so that a non-Exception object does not throw at this point.
            Logger.Add(LoggingLevel.Critical, e.ExceptionObject as Exception);

            // If shutting down then we leave quietly ourselves....
            if (_IsShuttingDown) return;

            try
            {
                // The direct cast throws InvalidCastException for a non-Exception object, and the
                // catch then reports that cast exception instead.
                var ex = (Exception)e.ExceptionObject;
                MyApp_UnhandledException(sender, new Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs(true, ex));
            }
            catch (Exception ex)
            {
                MyApp_UnhandledException(sender, new Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs(true, ex));
            }
        }

        #endregion

        public static bool IsDisconnecting
        {
            get { return _IsDisconnecting; }
            set { _IsDisconnecting = value; }
        }

        public static bool IsShuttingDown
        {
            get { return _IsShuttingDown; }
            set { _IsShuttingDown = value; }
        }

        private void MyApp_Shutdown(object sender, EventArgs e)
        {
            // Set first, so any exception raised during the remaining shutdown steps is only
            // logged.
            _IsShuttingDown = true;
            IdeAppEvents.RaiseOnShutdown();
            // Detaches the two handlers added in the constructor, while the framework's own
            // UnhandledException subscription stays in place.
            Application.ThreadException -= MyApp_ThreadException;
            AppDomain.CurrentDomain.UnhandledException -= MpApp_DomainException;
            IdeRecovery.Current.Unregister();
            Logger.DisablePrimaryExceptions();
        }

        protected override void OnCreateMainForm()
        {
            // The framework calls this when Run starts. The form is stored in _IdeMain before the
            // startup event is raised, so handlers of that event can already read IdeMain.
            _IdeMain = new frmIde();
            MainForm = _IdeMain;
            IdeAppEvents.RaiseOnStartup();
        }

        public MyApp() : base(Microsoft.VisualBasic.ApplicationServices.AuthenticationMode.Windows)
        {
            // Initialize Logger and capture (primary) exceptions
            SaveMySettingsOnExit = false; // False = No App Settings...
            // Closing frmIde ends the application, which raises Shutdown.
            ShutdownStyle = Microsoft.VisualBasic.ApplicationServices.ShutdownMode.AfterMainFormCloses; // Close when main form exits...
            // Exception logging is enabled before the handlers are attached, and both the
            // AppDomain and the Windows Forms thread-exception events are routed to this instance.
            Logger.EnablePrimaryExceptions();
            Shutdown += MyApp_Shutdown;
            UnhandledException += MyApp_UnhandledException;
            AppDomain.CurrentDomain.UnhandledException += MpApp_DomainException;
            Application.ThreadException += MyApp_ThreadException;
        }

        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                try
                {
                    // Visual styles and the text rendering default must be set before any window,
                    // including the splash, is created.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    // Start IDE recovery...
                    IdeRecovery.Current.Register(args);
                    ClickOnce.SetAddRemoveProgramsIcon("Ixdevia CurveBuilder");

                    // Initialize settings early on so we can and do pick up settings so as to initialize Logger as early on as possible.
                    SettingsManager.Initialize(new CustomSettings
                                               {
                                                   VisualTheme = VisualTheme.Standard,
                                                   ColorScheme = ColorScheme.RoyalBlue,
                                                   Xml = ResModule.LoadResData("SETTINGS")
                                               });

                    // Show the splash screen
                    if (!Gdm.Base.CommandLineArgs.Current.IsOff("splash")) ShowSplashScreen();

                    // Instantiate application
                    _MyApp = new MyApp();
                    // The providers are created before IdeApp is initialized and before IdeManager
                    // receives both instances, because those steps read them through GetInstance.
                    _IdeCom = new ThreadSafeObjectProvider<IdeComImpl>();
                    _IdeApp = new ThreadSafeObjectProvider<IdeAppImpl>();

                    // Create instance of full application...
                    _IdeApp.GetInstance().Initialize();

                    // IdeManager is initialized through IHandler with the IdeCom and IdeApp
                    // instances, only after IdeApp's own Initialize has run.
                    _IdeManager = new IdeManager();
                    ((IHandler)_IdeManager).Initialize(_IdeCom.GetInstance(), _IdeApp.GetInstance());
                }
                catch (Exception ex)
                {
                    // Restart Scenario: Application recovery allows us to cope with an app crash;
                    //                   else rethrow to run the error handling code...
                    if (!GdmGlobals.IsClickOnce) throw;
                    // In a ClickOnce install, a failed start is written to a ClickOnceGCB log file
                    // in the logger's folder: the message, the formatted exception and a restart
                    // note, each stamped with the time. A new process of this executable is then
                    // started, and this one returns without calling Run.
                    var clickOnceLog = new Microsoft.VisualBasic.Logging.Log("ClickOnceGCB");
                    var traceListener = clickOnceLog.DefaultFileLogWriter;
                    traceListener.AutoFlush = true;
                    traceListener.CustomLocation = Logger.Location;
                    traceListener.Location = Microsoft.VisualBasic.Logging.LogFileLocation.Custom;
                    traceListener.BaseFileName = "ClickOnceGCB";
                    clickOnceLog.WriteEntry(DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + clickOnceLog.DefaultFileLogWriter.Delimiter + "Error initializing ClickOnceGCB" + ex.Message, TraceEventType.Critical);
                    clickOnceLog.WriteEntry(DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + clickOnceLog.DefaultFileLogWriter.Delimiter + ex.GetFormattedException(true, 3), TraceEventType.Critical);
                    clickOnceLog.WriteEntry(DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + clickOnceLog.DefaultFileLogWriter.Delimiter + "Restarting GCB", TraceEventType.Critical);
                    Process.Start(Assembly.GetExecutingAssembly().Location);
                    return;
                }

                // Start the application...
                _MyApp.Run(args);
            }
            catch (Exception ex)
            {
                // Anything thrown by initialization outside ClickOnce, or escaping Run, is logged
                // as critical here, and Main then returns.
                Logger.Add(LoggingLevel.Critical, ex.GetFormattedException(true, 3));
            }
        }
    }
}
