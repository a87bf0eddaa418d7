/*
 * Hosts the IDE's entry point and its process-wide state on the Visual Basic application
 * framework. Main sets up visual styles, crash recovery, settings, an optional splash screen and,
 * on a first ClickOnce run, plugin registry entries. It then builds the MyApp instance and the
 * shared IdeCom, IdeApp and IdeManager objects before Run starts the message loop. Run calls
 * OnCreateMainForm, which creates frmIde, so IdeMain, IdeExplorer and IdeFolders can't be used
 * before that. Four exception hooks lead into one handler that logs, shows a dialog unless
 * shutdown has begun, and keeps the process alive.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Ixbetia.WinACL;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.Win32;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Extensibility;
using Windows = ObteTo.Gdm.Extensibility.IdeWindows;
using Version = System.Version;

namespace ObteTo.Gdm.Ide
{
    /// <SUMMARY>
    ///     Microsoft My Application Framework.
    /// </SUMMARY>
    internal class MyApp : WindowsFormsApplicationBase
    {
        #region Shutdown

        /// <summary>
        /// Matches the thread-exception handler's signature so that the handler can be re-invoked
        /// on the main form's UI thread through Control.Invoke.
        /// </summary>
        private delegate void InvokeThreadException(object sender, ThreadExceptionEventArgs e);

        /// <summary>
        /// Uses Windows authentication, skips saving settings on exit, and ends the process when
        /// the main form closes. Handlers attach here, so failures that happen in Main before
        /// construction are caught only by Main's own try blocks.
        /// </summary>
        public MyApp() : base(AuthenticationMode.Windows)
        {
            this.SaveMySettingsOnExit = false;
            this.ShutdownStyle = ShutdownMode.AfterMainFormCloses;
            Logger.EnablePrimaryExceptions();

            this.Shutdown += MyApp_Shutdown;
            this.UnhandledException += MyApp_UnhandledException;
            // The domain and thread hooks cover failures outside the framework's
            // UnhandledException event; MyApp_Shutdown detaches these two.
            AppDomain.CurrentDomain.UnhandledException += MpApp_DomainException;
            Application.ThreadException += MyApp_ThreadException;
        }
        #endregion

        #region Startup
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread. The inner try covers
        /// initialization, whose failures lead to a logged restart under ClickOnce. The outer catch
        /// only logs failures, including those raised during Run.
        /// </summary>
        [STAThread()]
        static void Main(string[] args)
        {
            try
            {
                try
                {

                    // Both calls must come before any window exists, including the splash screen;
                    // SetCompatibleTextRenderingDefault throws once a window has been created.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    IdeRecovery.Current.Register(args);

                    SettingsManager.Initialize(new CustomSettings { VisualTheme = VisualTheme.Colorful, ColorScheme = ColorScheme.Automatic });

                    // The splash screen appears unless the command line turns "splash" off.
                    if (!ObteTo.Gdm.Base.CommandLineArgs.Current.IsOff("splash"))
                        ShowSplashScreen();
                
                    // Plugin registry entries are written only on a first ClickOnce launch; the
                    // Plugins class reads the same Plugins key when it is constructed.
                    if (GdmGlobals.IsClickOnceFirstRun)
                    { RegisterPlugins(); ClickOnce.SetAddRemoveProgramsIcon("Ixdevia DataManager");  }

                    // Constructing MyApp here attaches the exception and shutdown handlers. IdeApp
                    // is initialized before IdeManager receives both the IdeCom and the IdeApp
                    // instances.
                    _MyApp = new MyApp();
                    _IdeCom = new ThreadSafeObjectProvider<IdeComImpl>();
                    _IdeApp = new ThreadSafeObjectProvider<IdeAppImpl>();
                    _IdeApp.GetInstance().Initialize();
                    _IdeManager = new IdeManager();
                    ((IHandler)_IdeManager).Initialize(_IdeCom.GetInstance(), _IdeApp.GetInstance());
                }
                catch (Exception exp) 
                {
                    // Under ClickOnce the failure is written as three critical entries to a
                    // dedicated log file in the Logger's folder. A new process is then started
                    // from the executing assembly, and this one returns without running. Outside
                    // ClickOnce the exception is rethrown to the outer catch, which only logs it.
                    if (GdmGlobals.IsClickOnce) {
                    
                    Microsoft.VisualBasic.Logging.Log myLogger = new Microsoft.VisualBasic.Logging.Log("ClickOnceGDM");
                    {
                        myLogger.DefaultFileLogWriter.AutoFlush = true;
                        myLogger.DefaultFileLogWriter.CustomLocation = Logger.Location;
                        myLogger.DefaultFileLogWriter.Location = Microsoft.VisualBasic.Logging.LogFileLocation.Custom;
                        myLogger.DefaultFileLogWriter.BaseFileName = "ClickOnceGDM";
                         // Each entry begins with a day-month-year timestamp and the log writer's
                         // delimiter.
                         var errorMessage = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") +
                                        myLogger.DefaultFileLogWriter.Delimiter + "Error initializing ClickOnceGDM" + exp.Message;
                        myLogger.WriteEntry(errorMessage, TraceEventType.Critical);

                        errorMessage = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") +
                                        myLogger.DefaultFileLogWriter.Delimiter + ObteTo.Gdm.Core.CoreExtensions.GetFormattedException(exp, true, 3);
                        myLogger.WriteEntry(errorMessage, TraceEventType.Critical);             
                        errorMessage = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") +
                                        myLogger.DefaultFileLogWriter.Delimiter + "Restarting GDM";
                        myLogger.WriteEntry(errorMessage, TraceEventType.Critical);
                        Process.Start(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    }
                    return;
                    }
                    else throw;
                }

                // Blocks until the application shuts down, which with AfterMainFormCloses happens
                // when frmIde closes.
                _MyApp.Run(args);
            }
            catch (Exception exp)
            { Logger.Add(LoggingLevel.Primary, ObteTo.Gdm.Core.CoreExtensions.GetFormattedException(exp, true, 3)); }
		}

        /// <summary>
        /// Writes fixed entries under the current user's Plugins and Monitors keys. CreateSubKey
        /// opens a key that exists or creates it, so running this again overwrites the same values
        /// instead of adding entries.
        /// </summary>
        static void RegisterPlugins()
        {
            void register_plugin(string key, string assemblyName, string className, string name, string descrption)
            {
                var reg = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ObteTo\GDM6\Plugins\" + key);
                // A null key skips only this entry; the other registrations still go ahead.
                if (reg == null)
                    return;

                reg.SetValue("AssemblyName", assemblyName);
                reg.SetValue("ClassName", className);
                reg.SetValue("Name", name);
                reg.SetValue("Description", descrption);
                // Plugins are written with Flags 1 and monitors with Flags 0; Plugins.Update later
                // rewrites each plugin's Flags from GetFlags.
                reg.SetValue("Flags", 1);
                reg.Close();
            }

            void register_monitor(string key, string assemblyName, string className, string name, string descrption)
            {
                var reg = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ObteTo\GDM6\Monitors\" + key);
                if (reg == null)
                    return;
                reg.SetValue("AssemblyName", assemblyName);
                reg.SetValue("ClassName", className);
                reg.SetValue("Name", name);
                reg.SetValue("Description", descrption);
                reg.SetValue("Flags", 0);
                reg.Close();
            }
            register_plugin("Intelligence", "ObteTo.Gdm.Intelligence.dll",
                "ObteTo.Gdm.Intelligence.GdmPlugin", "Veldelia IntelliGence",
                "Artificial Intelligence module incorporating business rules management " + 
                "and natural language interpretation and processing.");
            
            register_plugin("DataContent", "ObteTo.Gdm.DataContent.dll",
                "ObteTo.Gdm.DataContent.GdmPlugin", "Veldelia DataContent",
                "Data content management, including license management.");

            register_plugin("QualityManager", "ObteTo.Gdm.QualityManager.dll",
                "ObteTo.Gdm.QualityManager.GdmPlugin", "Veldelia QualityManager",
                "Data Quality Management.");

            register_plugin("Workflow", "ObteTo.Gdm.Workflow.dll",
                "ObteTo.Gdm.Workflow.GdmPlugin", "Veldelia Workflow",
                "Flexible and robust framework for creating, coordinating, and monitoring business processes.");

            register_monitor("HistoryMonitor", "ObteTo.Gdm.Workflow.dll",
                "ObteTo.Gdm.Workflow.HistoryMonitor", "History Monitor",
                "Workflow History Monitor");

            register_monitor("DataMonitor", "ObteTo.Gdm.DataContent.dll",
                "ObteTo.Gdm.DataContent.DataMonitor", "Data Monitor",
                "Monitors all dataloads scheduled");
        }
        #endregion

        #region Startup-related Fields

        /// <summary>
        /// Holds the splash form while it is shown; null means no splash screen is up.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static frmSplash _SplashScreen;

        /// <summary>
        /// A second call while the splash is up does nothing. DoEvents processes pending messages
        /// so the splash paints before the message loop starts.
        /// </summary>
        public static void ShowSplashScreen()
        {
            if (_SplashScreen != null)
                return;

            _SplashScreen = new frmSplash();
            _SplashScreen.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Disposing closes the form, and clearing the field lets ShowSplashScreen create a new one
        /// later.
        /// </summary>
        public static void HideSplashScreen()
        {
            if (_SplashScreen == null)
                return;
            
            _SplashScreen.Dispose();
            _SplashScreen = null;
        }
        #endregion


        [EditorBrowsable(EditorBrowsableState.Never)]
        private static bool _IsDisconnecting;

        /// <summary>
        /// Set when shutdown begins; from then on every exception handler still logs but returns
        /// before showing a dialog.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static bool _IsShuttingDown;

        // Startup-related Fields
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static IdeManager _IdeManager;

        /// <summary>
        /// Assigned only in OnCreateMainForm, so it stays null from startup until Run creates the
        /// main form.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static frmIde _IdeMain;

        /// <summary>
        /// Created in Main; the IdeApp and IdeCom properties dereference these providers, so
        /// reading them before Main sets the fields throws.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static ThreadSafeObjectProvider<IdeAppImpl> _IdeApp;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private static ThreadSafeObjectProvider<IdeComImpl> _IdeCom;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private static MyApp _MyApp;

        #region Namespace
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

        /// <summary>
        /// Reads through IdeMain, so it throws a NullReferenceException before the main form
        /// exists.
        /// </summary>
        internal static frmExplorer IdeExplorer
        {
            get { return _IdeMain.IdeExplorer; }
        }

        internal static FolderManager IdeFolders
        {
            get { return _IdeMain.IdeFolders; }
        }

        /// <summary>
        /// Resolves through IdeCom, while the properties below all forward to the IdeApp instance.
        /// </summary>
        internal static Windows IdeWindows
        {
            get { return IdeCom.Windows; }
        }

        /// <summary>
        /// Each of these reads asks the provider for the IdeApp instance and returns that object's
        /// member.
        /// </summary>
        public static ServerUri ServerUri
        {
            get { return IdeApp.ServerUri; }
        }

        public static Version VersionInfo
        {
            get { return IdeApp.VersionInfo; }
        }

        public static GdmActions API
        {
            get { return IdeApp.API; }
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

        public static ObteTo.Gdm.Data.IManagedDataActions ManagedAPI
        {
            get { return IdeApp.ManagedAPI; }
        }

        public static ToolsManager Tools
        {
            get { return IdeApp.Tools; }
        }

        public static TransformManager Transforms
        {
            get { return IdeApp.Transforms; }
        }

        public static SecurityManager Security
        {
            get { return IdeApp.Security; }
        }

        public static DataManager Data
        {
            get { return IdeApp.Data; }
        }

        public static TypesManager Types
        {
            get { return IdeApp.Types; }
        }

        public static DialogsManager Dialogs
        {
            get { return IdeApp.Dialogs; }
        }

        /// <summary>
        /// Plugin licence and permission checks both depend on this being true.
        /// </summary>
        public static bool Connected
        {
            get { return IdeApp.Connected; }
        }

        public static bool Listening
        {
            get { return IdeApp.Listening; }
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
        #region Events | Startup

        /// <summary>
        /// Common end point for all four exception hooks. If showing the dialog itself throws, the
        /// dialog is shown again for that new exception. The finally block then sets
        /// ExitApplication to false, so the framework keeps the application running. During
        /// shutdown the early return comes before the try, leaving ExitApplication unchanged.
        /// </summary>
        private void MyApp_UnhandledException(object sender, Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs e)
        {
            Logger.Add(LoggingLevel.Primary, e.Exception);
            if (_IsShuttingDown)
                return;

            try
            {
                Ixbetia.WinACL.TaskDialog.Show("Unhandled Exception", ResModule.LoadResString(428), e.Exception, 
                                                    TaskDialogIcon.Error);

            }
            catch (Exception exp)
            {
                Ixbetia.WinACL.TaskDialog.Show("Unhandled Exception", ResModule.LoadResString(428), exp,
                                                    TaskDialogIcon.Error);
            }
            finally
            { e.ExitApplication = false; }
        }

        /// <summary>
        /// When called off the UI thread while the main form exists, it re-enters itself on the
        /// form's thread through Invoke and returns. On the UI thread it wraps the exception in
        /// framework arguments with ExitApplication set to true, which the common handler then
        /// clears.
        /// </summary>
        private void InvokeApplication_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.Add(LoggingLevel.Primary, e.Exception);
            if (_IsShuttingDown)
                return;

            if (_IdeMain != null && _IdeMain.InvokeRequired)
            {
                _IdeMain.Invoke(new InvokeThreadException(InvokeApplication_ThreadException), sender, e);
                return;
            }

            MyApp_UnhandledException(sender, new Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs(
                true, e.Exception));
        }

        /// <summary>
        /// Application.ThreadException entry point; all the work happens in
        /// InvokeApplication_ThreadException.
        /// </summary>
        private void MyApp_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            InvokeApplication_ThreadException(sender, e);
        }

        /// <summary>
        /// ExceptionObject need not be an Exception. The as-cast used for logging doesn't throw,
        /// but the explicit cast below throws InvalidCastException in that case, and the catch then
        /// shows that exception instead.
        /// </summary>
        private void MpApp_DomainException(object sender, System.UnhandledExceptionEventArgs e)
        {
            Logger.Add(LoggingLevel.Primary, e.ExceptionObject as System.Exception);
            if (_IsShuttingDown)
                return;

            try
            {
                MyApp_UnhandledException(sender, new Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs(true,
                (System.Exception)e.ExceptionObject));
            }
            catch (Exception exp)
            {
                MyApp_UnhandledException(sender, new Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs(true, exp));
            }
        }

        #endregion

        #region Application

        /// <summary>
        /// Plain static flags that code outside this class can set; setting IsShuttingDown early
        /// also silences exception dialogs.
        /// </summary>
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

        #endregion

        #region Events

        /// <summary>
        /// The shutdown flag is set first, so exceptions raised by shutdown subscribers are logged
        /// without dialogs. The thread and domain hooks are then detached and the recovery
        /// registration removed. Primary exception logging, which the constructor enabled, is
        /// turned off last.
        /// </summary>
        private void MyApp_Shutdown(object sender, EventArgs e)
        {
            _IsShuttingDown = true;
            IdeAppEvents.RaiseOnShutdown();

            Application.ThreadException -= MyApp_ThreadException;
            AppDomain.CurrentDomain.UnhandledException -= MpApp_DomainException;
            
            IdeRecovery.Current.Unregister();
            Logger.DisablePrimaryExceptions();
        }

        /// <summary>
        /// The framework calls this during Run. The field is set before the startup event, so
        /// startup subscribers can already reach the form through IdeMain.
        /// </summary>
        protected override void OnCreateMainForm()
        {
            _IdeMain = new frmIde();
            MainForm = _IdeMain;
            IdeAppEvents.RaiseOnStartup();
        }

        #endregion

    }
}
