/*
 * Runs the notification client as a single-instance Windows Forms application. Main builds the
 * application object and the IdeAppImpl provider, initializes the bridge, then starts the message
 * loop, during which OnCreateMainForm creates frmIde and hands it to the bridge. The static
 * properties expose the bridge's managers, its connection state and the flags the bridge reads
 * back. Exceptions from the application model, the Windows Forms thread hook and the AppDomain all
 * end in one handler, which logs them, shows a dialog and keeps the application alive.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using Microsoft.VisualBasic.ApplicationServices;
using Ixbetia.WinACL;
using UnhandledExceptionEventArgs = Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs;

namespace ObteTo.Gdm.Notifications
{
    /// <summary>
    /// APPLICATION MAIN OBJECT
    /// </summary>
    internal class MyApp : WindowsFormsApplicationBase
    {
        /// <summary>
        /// Filled in by Main before Run, so IdeApp, and every property that forwards to it, can
        /// only be read after that point.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static ThreadSafeObjectProvider<IdeAppImpl> _IdeApp;

        internal static IdeAppImpl IdeApp
        {
            get { return _IdeApp.GetInstance(); }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static MyApp _MyApp = null;

        /// <summary>
        /// Null until OnCreateMainForm has assigned MainForm; the cast assumes the main form is
        /// always a frmIde.
        /// </summary>
        internal new static frmIde IdeMain
        {
            get { return (frmIde)_MyApp.MainForm; }
        }

        /// <summary>
        /// This and the following static properties each read from IdeApp and return whatever the
        /// bridge reports at the moment of the call.
        /// </summary>
        public static ObteTo.Gdm.API.ServerUri ServerUri
        {
            get { return IdeApp.ServerUri; }
        }

        public static Version VersionInfo
        {
            get { return IdeApp.VersionInfo; }
        }

        public static ObteTo.Gdm.API.GdmActions API
        {
            get { return IdeApp.API; }
        }

        public static ObteTo.Gdm.Base.ReadOnlyPropertyItems ServerInfo
        {
            get { return IdeApp.ServerInfo; }
        }

        public static ObteTo.Gdm.API.LicenseControl LicenseControl
        {
            get { return IdeApp.LicenseControl; }
        }


        public static ObteTo.Gdm.API.FeatureControl FeatureControl
        {
            get { return IdeApp.FeatureControl; }
        }

        public static ObteTo.Gdm.API.PolicyControl PolicyControl
        {
            get { return IdeApp.PolicyControl; }
        }

        public static ObteTo.Gdm.Data.IManagedDataActions ManagedAPI
        {
            get { return IdeApp.ManagedAPI; }
        }

        public static ObteTo.Gdm.Extensibility.ToolsManager Tools
        {
            get { return IdeApp.Tools; }
        }

        public static ObteTo.Gdm.Transforms.TransformManager Transforms
        {
            get { return IdeApp.Transforms; }
        }

        public static ObteTo.Gdm.Security.SecurityManager Security
        {
            get { return IdeApp.Security; }
        }

        public static ObteTo.Gdm.Data.DataManager Data
        {
            get { return IdeApp.Data; }
        }

        public static ObteTo.Gdm.Types.TypesManager Types
        {
            get { return IdeApp.Types; }
        }

        public static ObteTo.Gdm.Dialogs.DialogsManager Dialogs
        {
            get { return IdeApp.Dialogs; }
        }

        public static bool Connected
        {
            get { return IdeApp.Connected; }
        }

        public static bool Listening
        {
            get { return IdeApp.Listening; }
        }

        public static ObteTo.Gdm.API.ConnectionStatus ServerStatus
        {
            get { return IdeApp.ServerStatus; }
        }

        public static ObteTo.Gdm.API.ConnectionStatus SocketStatus
        {
            get { return IdeApp.SocketStatus; }
        }

        

        private void MyApp_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Logger.Add(LoggingLevel.Critical, e.Exception);

            // Once shutdown has started, the exception is only logged and no dialog is shown.
            if (IsShuttingDown) return;

            try
            {
                // If this dialog itself throws, a second dialog reports that new exception instead
                // of the original.
                TaskDialog.Show("Unhandled Exception", ResModule.LoadResString(103), e.Exception,
                    TaskDialogIcon.Stop, TaskDialogButton.OK);
            }
            catch (Exception ex)
            {
                TaskDialog.Show("Unhandled Exception", ResModule.LoadResString(103), ex, TaskDialogIcon.Stop,
                    TaskDialogButton.OK);
            }
            finally
            {
                // Runs on every path through the try, so the application model is told not to exit
                // after an unhandled exception.
                e.ExitApplication = false;
            }
        }

        private void InvokeApplication_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Logger.Add(LoggingLevel.Critical, e.Exception);

            if (IsShuttingDown) return;

            // Exceptions raised off the UI thread are passed to the main form's thread with
            // Invoke, which waits until the handler has run there, so the dialog is shown on the
            // form's thread.
            if (IdeMain != null && IdeMain.InvokeRequired)
            {
                IdeMain.Invoke(new InvokeThreadException(InvokeApplication_ThreadException), new object[] { sender, e });
                return;
            }
            // Wraps the exception so it takes the application model's unhandled-exception path;
            // that handler overrides the exit request passed here with false.
            MyApp_UnhandledException(sender, new UnhandledExceptionEventArgs(true, e.Exception));
        }

        private void MyApp_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            InvokeApplication_ThreadException(sender, e);
        }

        private delegate void InvokeThreadException(object sender, System.Threading.ThreadExceptionEventArgs e);

        private void MpApp_DomainException(object sender, System.UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception; the as cast logs null for such objects,
            // while the direct cast below throws and the catch reports the cast failure instead.
            Logger.Add(LoggingLevel.Critical, e.ExceptionObject as Exception);

            if (IsShuttingDown) return;

            try
            {
                MyApp_UnhandledException(sender, new UnhandledExceptionEventArgs(true, (Exception) e.ExceptionObject));
            }
            catch (Exception ex)
            {
                MyApp_UnhandledException(sender, new UnhandledExceptionEventArgs(true, ex));
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private static bool _IsDisconnecting = false;

        public static bool IsDisconnecting
        {
            get { return _IsDisconnecting; }
            set { _IsDisconnecting = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private static bool _IsShuttingDown = false;

        /// <summary>
        /// Also returned by IdeAppImpl.IsShuttingDown; MyApp_Shutdown sets it to true and the
        /// exception handlers check it.
        /// </summary>
        public static bool IsShuttingDown
        {
            get { return _IsShuttingDown; }
            set { _IsShuttingDown = value; }
        }

        private void MyApp_Shutdown(object sender, EventArgs e)
        {
            _IsShuttingDown = true;
            // Detaches the thread and AppDomain handlers; the application model's
            // UnhandledException handler stays attached but returns after logging because of the
            // flag set above.
            Application.ThreadException -= MyApp_ThreadException;
            AppDomain.CurrentDomain.UnhandledException -= MpApp_DomainException;
        }

        private void MyApp_Startup(object sender, StartupEventArgs e)
        {
            // Startup continues normally unless group policy disables the notifications service;
            // in that case an error dialog is shown and setting Cancel stops the application
            // before the main form is created.
            if (!GroupPolicies.DisableNotificationsService) return;
            
            ErrorDialog.Show(GenericError.FeatureDenied, 
                    TaskDialogIcon.None, TaskDialogButton.OK);
            e.Cancel = true;
        }

        private void MyApp_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
        {
            var args = new CommandLineArgs(e.CommandLine);

            // Runs in the first instance with a later launch's command line: /kill closes the main
            // form, and because ShutdownStyle is AfterMainFormCloses this ends the running
            // instance; any other launch just shows a balloon tip.
            if (args.IsSpecified("/kill"))
            {
                IdeMain.Close();
                return;
            }

            IdeMain.ShowBalloonTip(ResModule.LoadResString(106));
        }

        /// <summary>
        /// OVERRIDE MAIN FORM CREATION
        /// </summary>
        protected override void OnCreateMainForm()
        {
            MainForm = new frmIde();
            // Must follow the MainForm assignment, since the bridge keeps only the first
            // synchronizing object it receives.
            IdeApp.SetSynchronizingObject(MainForm);
        }

        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // The constructor registers the event handlers and settings, and the provider must
                // exist before IdeApp is read by Initialize and later by OnCreateMainForm.
                _MyApp = new MyApp();
                _IdeApp = new ThreadSafeObjectProvider<IdeAppImpl>();

                IdeApp.Initialize();

                _MyApp.Run(args);
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Critical, ex);
            }
        }

        public MyApp() :
            base(AuthenticationMode.Windows)
        {
            // With a single instance, a second launch is redirected to MyApp_StartupNextInstance
            // in the running copy instead of starting a new one; settings are not saved on exit.
            IsSingleInstance = true;
            SaveMySettingsOnExit = false;
            ShutdownStyle = ShutdownMode.AfterMainFormCloses;
            Shutdown += MyApp_Shutdown;
            Startup += MyApp_Startup;
            StartupNextInstance += MyApp_StartupNextInstance;
            UnhandledException += MyApp_UnhandledException;
            AppDomain.CurrentDomain.UnhandledException += MpApp_DomainException;
            Application.ThreadException += MyApp_ThreadException;

            SettingsManager.Initialize(new CustomSettings()
                                       {
                                           VisualTheme = VisualTheme.Colorful,
                                           ColorScheme = ColorScheme.Automatic
                                       });
        }
    }
}
