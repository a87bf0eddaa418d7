/*
 * Hosts the scripting executable: Main reads the first command-line switch and either runs an
 * export job, import job or compiled script without UI and exits with a numeric status, opens the
 * script editor window, or writes or removes shell file associations. Before dispatching, Main
 * creates the application object, whose constructor hooks the exception handlers and initializes
 * settings, then creates and initializes the shared IdeAppImpl and the IdeManager. The static
 * forwarding properties work only after that point. Export and import jobs build their own
 * GdmActions from the server named in the job file instead of using the shared instance. Each
 * error handler logs first and shows no dialog once shutdown has begun.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.Win32;
using Ixbetia.WinACL;
using System;
using System.Collections.ObjectModel;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using UnhandledExceptionEventArgs = Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs;

namespace ObteTo.Gdm.Run
{
    /// <summary>
    /// Static entry point and process-wide state; the single instance exists only to own the event
    /// handlers that the constructor subscribes and that ShowIde reaches through _MyApp.
    /// </summary>
    public class MyApp : WindowsFormsApplicationBase
    {
        #region Return Value Constants

        /// <summary>
        /// Process exit codes: Main passes the results of RunExport, RunImport and RunScript
        /// straight to Environment.Exit, so external callers see these numbers.
        /// </summary>
        private const int SCRIPT_SUCCESS = 0;
        private const int SCRIPT_ERROR_UNKNOWN = 1;
        private const int SCRIPT_ERROR_READING = 2;
        private const int SCRIPT_MISSING_ENTRYPOINT = 3;
        private const int SCRIPT_ERROR_BUILDING = 4;
        private const int SCRIPT_ERROR_COMPILING = 5;
        private const int SCRIPT_ERROR_RUNNING = 6;

        #endregion

        #region Declarations

        /// <summary>
        /// Set by Main only after the IDE application and IdeManager exist, so a true value means
        /// the forwarding properties below can be used.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)] private static bool _Initialized;
        /// <summary>
        /// Checked by every exception handler so that no dialog is shown while the application is
        /// closing; set by MyApp_Shutdown and the IsShuttingDown setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)] private static bool _IsShuttingDown;
        [EditorBrowsable(EditorBrowsableState.Never)] private static ReadOnlyCollection<string> _Arguments;
        [EditorBrowsable(EditorBrowsableState.Never)] private static IdeManager _IdeManager;
        [EditorBrowsable(EditorBrowsableState.Never)] private static frmIde _IdeMain;
        /// <summary>
        /// Assigned in Main; until then IdeApp and every property that forwards through it throw a
        /// NullReferenceException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)] private static ThreadSafeObjectProvider<IdeAppImpl> _IdeApp;

        /// <summary>
        /// Held so that the static ShowIde can call the instance handler MyApp_UnhandledException;
        /// Main sets it before any dispatch.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static MyApp _MyApp;

        #endregion

        #region Members

        /// <summary>
        /// Each call goes through the provider's GetInstance, and the properties below all read
        /// through here.
        /// </summary>
        internal static IdeAppImpl IdeApp => _IdeApp.GetInstance();

        internal static IdeManager IdeManager => _IdeManager;

        public static ServerUri ServerUri => IdeApp.ServerUri;

        public static System.Version VersionInfo => IdeApp.VersionInfo;

        public static GdmActions API => IdeApp.API;

        public static ReadOnlyPropertyItems ServerInfo => IdeApp.ServerInfo;

        public static LicenseControl LicenseControl => IdeApp.LicenseControl;

        public static FeatureControl FeatureControl => IdeApp.FeatureControl;

        public static PolicyControl PolicyControl => IdeApp.PolicyControl;

        public static IManagedDataActions ManagedAPI => IdeApp.ManagedAPI;

        public static ToolsManager Tools => IdeApp.Tools;

        public static TransformManager Transforms => IdeApp.Transforms;

        public static SecurityManager Security => IdeApp.Security;

        public static DataManager Data => IdeApp.Data;

        public static TypesManager Types => IdeApp.Types;

        public static DialogsManager Dialogs => IdeApp.Dialogs;

        public static bool Connected => IdeApp.Connected;

        /// <summary>
        /// Reads the flag rather than IdeApp, so it is safe to call before Main has created the IDE
        /// application.
        /// </summary>
        public static bool Initialized => _Initialized;

        /// <summary>
        /// Checks API for null first, so this yields false instead of throwing when no API object
        /// exists.
        /// </summary>
        public static bool HasException => IdeApp.API != null && IdeApp.API.HasException;

        /// <summary>
        /// Null when there is no API object or it holds no exception.
        /// </summary>
        public static ExceptionEventArgs Exception => IdeApp.API?.Exception;

        /// <summary>
        /// Cleared by an explicit Connect(uri) or by Disconnect; while true, a parameterless
        /// Connect falls back to the command-line server or the server selection dialog.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)] private static bool _AutoConnect = true;

        #endregion

        #region Functions

        public static bool HasCommandLineServer() => Base.CommandLineArgs.Current.HasCommandLineServer();

        public static ServerUri GetCommandLineServer() => new ServerUri(Base.CommandLineArgs.Current.GetCommandLineServer());

        public static void Connect() => Connect(null);

        /// <summary>
        /// Accepts a server address string, a registered server name, or a ServerUri; any other
        /// object type resolves to null.
        /// </summary>
        public static void Connect(object uri)
        {
            var serverUri = default(ServerUri);
            if (uri is not null)
            {
                var uriString = uri as string;
                // A string that passes IsServerUri is parsed directly; otherwise it is looked up
                // as a registered server name. A ServerUri argument is cloned before the client
                // fields are set below.
                serverUri = uriString is not null ? ServerUri.IsServerUri(uriString) ? new ServerUri(uriString) : ServerUri.GetRegisteredServer(uriString) : (uri as ServerUri)?.Clone();
                // Any non-null argument disables the fallback, even when it did not resolve.
                // Example: Connect("unknown") yields null here, skips the fallback block and
                // returns without connecting or prompting.
                _AutoConnect = false;
            }

            // Fallback order: a server given on the command line wins; otherwise the user is
            // asked, and cancelling the dialog leaves serverUri null.
            if (serverUri is null && _AutoConnect)
            {
                if (HasCommandLineServer())
                    serverUri = GetCommandLineServer();
                else if (Dialogs.ShowSelectServer() == DialogResult.OK)
                    serverUri = Dialogs.SelServerUri;
            }

            // No server could be determined, so nothing is connected and no error is raised.
            if (serverUri is null)
                return;

            serverUri.ClientName = "GdmScripting";
            serverUri.ClientVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            IdeApp.Connect(serverUri);
        }

        /// <summary>
        /// IdeAppImpl.Disconnect also resets the IDE application state after disconnecting.
        /// </summary>
        public static void Disconnect()
        {
            IdeApp.Disconnect();
            // After this, a parameterless Connect() neither reads the command line nor shows the
            // selection dialog, so it returns without connecting.
            _AutoConnect = false;
        }

        /// <summary>
        /// Runs an export job file without UI. Outcomes: invalid job stays at SCRIPT_ERROR_UNKNOWN
        /// (1), unwritable output file gives 2, failed connection test gives 3, success gives 0,
        /// and any thrown exception is logged and returns 1.
        /// </summary>
        public static int RunExport(string filename)
        {
            // Stays as the result when the job is invalid or an exception is thrown.
            var result = SCRIPT_ERROR_UNKNOWN;

            try
            {
                Logger.Add("Initializing export job...");
                // The job is read from the XML file; ReadAllText throws for a missing or
                // unreadable file, which the outer catch turns into the default result.
                ExportTask exportTask = new();
                exportTask.FromXml(File.ReadAllText(filename));
                // Must run before IsValid is checked, since validity is read after the format is
                // resolved.
                exportTask.ResolveFormat();
                if (exportTask.IsValid)
                {
                    // The output file must be creatable before any server connection is attempted.
                    if (CoreGlobals.TestFileCreate(exportTask.OutputFile))
                    {
                        // The job's own server is tested, not the shared IDE connection; on
                        // failure the out exception is logged below.
                        if (ServiceActions.TestConnection(exportTask.Server, out Exception ex))
                        {
                            Logger.Add("Initializing API...");
                            var api = new GdmActions(exportTask.Server);
                            Logger.Add("Initializing Transforms...");
                            DataManager data = new(api);
                            ((ITransformContext)data).Transforms = new TransformManager(api);
                            Logger.Add("Running export job...");
                            // Adds the scripting and no-UI flags while keeping any options already
                            // stored in the job file.
                            exportTask.Options |= TaskOption.UseScripting | TaskOption.NoUI;
                            ((ITransformContext)data).Transforms.ShowExport(exportTask);
                            result = SCRIPT_SUCCESS;
                        }
                        else
                        {
                            Logger.Add(ex, "RunExport");
                            // A failed connection reuses this code, so a caller cannot tell it
                            // apart from a script without an entry point by the exit code alone.
                            result = SCRIPT_MISSING_ENTRYPOINT; //no connection available
                        }
                    }
                    else
                        result = SCRIPT_ERROR_READING; //can not access output file
                }
            }
            catch (Exception ex)
            {
                // The result stays SCRIPT_ERROR_UNKNOWN (1) here.
                Logger.Add(ex, "TransformManager.RunExport");
            }

            return result;
        }

        /// <summary>
        /// Same flow as RunExport without the output-file check: invalid job gives 1, failed
        /// connection gives 3, success gives 0, and exceptions are logged and give 1.
        /// </summary>
        public static int RunImport(string filename)
        {
            var result = SCRIPT_ERROR_UNKNOWN;

            try
            {
                Logger.Add("Initializing import job...");
                ImportTask importTask = new();
                importTask.FromXml(File.ReadAllText(filename));
                importTask.ResolveFormat();
                if (importTask.IsValid)
                {
                    // Tests the server named in the import job, independent of any connection held
                    // by IdeApp.
                    if (ServiceActions.TestConnection(importTask.Server, out Exception ex))
                    {
                        Logger.Add("Initializing API...");
                        var api = new GdmActions(importTask.Server);
                        Logger.Add("Initializing Transforms...");
                        DataManager data = new(api);
                        ((ITransformContext)data).Transforms = new TransformManager(api);
                        Logger.Add("Running import job...");
                        importTask.Options |= TaskOption.UseScripting | TaskOption.NoUI;
                        ((ITransformContext)data).Transforms.ShowImport(importTask);
                        result = SCRIPT_SUCCESS;
                    }
                    else
                    {
                        Logger.Add(ex, "RunImport");
                        result = SCRIPT_MISSING_ENTRYPOINT; //no connection available
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "RunImport");
            }

            return result;
        }

        /// <summary>
        /// Loads a script file, compiles it in memory and invokes its entry point, mapping each
        /// stage's failure to its own exit code. Example: a file that compiles but has no entry
        /// point returns 3.
        /// </summary>
        private static int RunScript(string filename)
        {
            // Lets pending window messages run before the blocking read and compile steps.
            System.Windows.Forms.Application.DoEvents();

            try
            {
                var script = new VeldeliaScript();
                // Any failure to read or parse the script XML ends here with SCRIPT_ERROR_READING
                // (2).
                try // read script from file
                { script.FromXml(File.ReadAllText(filename)); }
                catch { return SCRIPT_ERROR_READING; } // indicate can not open file 

                CompilerResults result;
                try // setup up script properties
                {
                    // Compiler parameters come from the script's language; only references that
                    // ScriptBase.IsAssembly accepts are added to them.
                    var parms = ScriptBase.GetRunParameters(script.Language);
                    if (script.HasReferences)
                        foreach (var reference in script.References.Where<string>(ScriptBase.IsAssembly))
                            parms.ReferencedAssemblies.Add(reference);

                    // Building yields CompilerResults even when compilation fails; compile errors
                    // are checked in the next block, not caught here.
                    result = ScriptBase.BuildFromCode(parms, script.Language, [script.Code]); // build the code
                }
                catch { return SCRIPT_ERROR_BUILDING; } // indicate that something went wrong building the code where we can not see (not sure how this would even happen)
                try // run the code
                {
                    // Compiler warnings are also listed in Errors, so only real errors return
                    // SCRIPT_ERROR_COMPILING.
                    if (result.Errors.HasErrors)
                        // indicate that the script could not compile
                        return SCRIPT_ERROR_COMPILING;

                    // The entry point is taken from the compiled assembly, so the script must
                    // declare one for anything to run.
                    var entryPoint = result.CompiledAssembly.EntryPoint;
                    if (entryPoint == null)
                        // indicate that the script does not contain an entry point
                        return SCRIPT_MISSING_ENTRYPOINT;

                    // Invoked with no target and no arguments, so the entry point must be static
                    // and take no parameters; one that expects arguments makes Invoke throw, which
                    // returns SCRIPT_ERROR_RUNNING (6).
                    entryPoint.Invoke(null, null);

                    return SCRIPT_SUCCESS; // indicate everything went ok
                }
                catch { return SCRIPT_ERROR_RUNNING; } // indicate that something went wrong running the script
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "RunScript");
            } // this should never happen

            return SCRIPT_ERROR_UNKNOWN; // indicate that an unknown error took place
        }

        /// <summary>
        /// Shows an open dialog and starts the editor for the chosen file. Cancelling, or picking a
        /// file that has neither script extension, opens nothing and still returns SCRIPT_SUCCESS.
        /// </summary>
        private static int ShowBrowseScript()
        {
            Dialogs.Title = "Open Script";
            Dialogs.Filter = ResModule.LoadResString(115);
            Dialogs.FilterIndex = 0;
            if (Dialogs.ShowOpenFile() == DialogResult.OK)
            {
                var filename = Dialogs.Filename;
                // The extension match is case-sensitive, so "Test.GDMCS" matches neither branch
                // and no editor opens.
                if (filename.EndsWith(".gdmcs", StringComparison.Ordinal))
                    ShowIde(filename, ScriptLanguage.CSharp);
                else if (filename.EndsWith(".gdmvb", StringComparison.Ordinal))
                    ShowIde(filename, ScriptLanguage.VB);
            }

            // This is the only return, so the /browse switch always exits with 0.
            return SCRIPT_SUCCESS;
        }

        /// <summary>
        /// Asks IdeManager for a new script's type and file name, then opens the editor; both
        /// returns give SCRIPT_SUCCESS, so the /new switch always exits with 0.
        /// </summary>
        private static int ShowNewScript()
        {
            // A cancelled dialog ends here without opening anything.
            if (IdeManager.ShowNewScript() != DialogResult.OK)
                return SCRIPT_SUCCESS;

            Application.DoEvents();

            var language = IdeManager.SelScriptType;
            var filename = IdeManager.SelFilename;

            // Script types other than C# and VB fall through without opening an editor.
            switch (language)
            {
                case ScriptType.CSharp:
                    ShowIde(filename, ScriptLanguage.CSharp);
                    break;
                case ScriptType.VB:
                    ShowIde(filename, ScriptLanguage.VB);
                    break;
            }

            return SCRIPT_SUCCESS;
        }

        /// <summary>
        /// Runs the editor form as a message loop on the calling thread; Application.Run blocks
        /// until the form closes.
        /// </summary>
        private static void ShowIde(string filename = null, ScriptLanguage language = ScriptLanguage.CSharp)
        {
            try
            {
                Application.DoEvents();
                WaitCursor.Show();
                _IdeMain = new(filename, language);
                // _IdeMain is kept so the thread-exception handler can marshal onto this form's
                // thread.
                Application.Run(_IdeMain);
            }
            catch (Exception ex)
            {
                // Reuses the instance handler, so this relies on Main having created _MyApp first.
                _MyApp.MyApp_UnhandledException(null, new UnhandledExceptionEventArgs(true, ex));
            }
        }

        /// <summary>
        /// Writes the shell associations under HKEY_CLASSES_ROOT for the two script extensions and
        /// the generic script extension. Returns false and logs when any write fails, for example
        /// when the process lacks rights to that hive.
        /// </summary>
        private static bool Register()
        {
            try
            {
                // Quoted so that paths containing spaces survive in the shell command lines below.
                var module = "\"" + Assembly.GetExecutingAssembly().Location + "\"";
                var resources = "\"" + Path.Combine(GdmGlobals.BinFolder, "ObteTo.Gdm.Win32.Resources.dll") + "\"";

                #region .gdmcs

                // The extension key's default value names the ProgID key created next, which holds
                // the description, icon and verbs.
                RegistryKey gdmcs1 = Registry.ClassesRoot.CreateSubKey(".gdmcs", RegistryKeyPermissionCheck.ReadWriteSubTree);
                gdmcs1.SetValue(null, "ObteTo.Gdm.Run.Gdmcs", RegistryValueKind.String);
                gdmcs1.Close();

                var gdmcs2 = Registry.ClassesRoot.CreateSubKey("ObteTo.Gdm.Run.Gdmcs", RegistryKeyPermissionCheck.ReadWriteSubTree);
                gdmcs2.SetValue(null, "Veldelia C# Script", RegistryValueKind.String);
                gdmcs2.SetValue("EditFlags", 0, RegistryValueKind.DWord);
                gdmcs2.SetValue("BrowserFlags", 8, RegistryValueKind.DWord);

                var gdmcs3 = gdmcs2.CreateSubKey("DefaultIcon");
                // The suffix after the comma is the icon index inside the resource library; each
                // of the three file types uses a different index.
                gdmcs3.SetValue(null, resources + ",1", RegistryValueKind.String);
                gdmcs3.Close();

                var gdmcs4 = gdmcs2.CreateSubKey("Shell");
                // Makes Run the default verb, so opening the file from the shell runs it instead
                // of editing it.
                gdmcs4.SetValue(null, "Run", RegistryValueKind.String);
                gdmcs4.Close();

                var gdmcs5 = gdmcs2.CreateSubKey("Shell\\Open\\Command");
                // %1 is replaced by the file path and maps to Main's /open branch.
                gdmcs5.SetValue(null, module + " /open \"%1\"", RegistryValueKind.String);
                gdmcs5.Close();

                var gdmcs6 = gdmcs2.CreateSubKey("Shell\\Run\\Command");
                // Maps to Main's /run branch; %* appends any further shell arguments after the
                // file path.
                gdmcs6.SetValue(null, module + " /run \"%1\" %*", RegistryValueKind.String);
                gdmcs6.Close();

                gdmcs2.Close();

                #endregion

                #region .gdmvb

                var gdmvb1 = Registry.ClassesRoot.CreateSubKey(".gdmvb", RegistryKeyPermissionCheck.ReadWriteSubTree);
                gdmvb1.SetValue(null, "ObteTo.Gdm.Run.Gdmvb", RegistryValueKind.String);
                gdmvb1.Close();

                var gdmvb2 = Registry.ClassesRoot.CreateSubKey("ObteTo.Gdm.Run.Gdmvb", RegistryKeyPermissionCheck.ReadWriteSubTree);
                gdmvb2.SetValue(null, "Veldelia VB Script", RegistryValueKind.String);
                gdmvb2.SetValue("EditFlags", 0, RegistryValueKind.DWord);
                gdmvb2.SetValue("BrowserFlags", 8, RegistryValueKind.DWord);

                var gdmvb3 = gdmvb2.CreateSubKey("DefaultIcon");
                gdmvb3.SetValue(null, resources + ",2", RegistryValueKind.String);
                gdmvb3.Close();

                var gdmvb4 = gdmvb2.CreateSubKey("Shell");
                gdmvb4.SetValue(null, "Run", RegistryValueKind.String);
                gdmvb4.Close();

                var gdmvb5 = gdmvb2.CreateSubKey("Shell\\Open\\Command");
                gdmvb5.SetValue(null, module + " /open \"%1\"", RegistryValueKind.String);
                gdmvb5.Close();

                var gdmvb6 = gdmvb2.CreateSubKey("Shell\\Run\\Command");
                gdmvb6.SetValue(null, module + " /run \"%1\" %*", RegistryValueKind.String);
                gdmvb6.Close();

                gdmvb2.Close();

                #endregion

                #region .gdmscript

                var gdmscript1 = Registry.ClassesRoot.CreateSubKey(".gdmscript", RegistryKeyPermissionCheck.ReadWriteSubTree);
                gdmscript1.SetValue(null, "ObteTo.Gdm.Run.GdmScript", RegistryValueKind.String);

                var gdmscript2 = gdmscript1.CreateSubKey("ShellNew", RegistryKeyPermissionCheck.ReadWriteSubTree);
                // Feeds the shell's New menu; Main's /new branch ignores the path argument and
                // takes the file name from the IdeManager dialog.
                gdmscript2.SetValue("Command", module + " /new \"%1\"");
                gdmscript2.Close();

                gdmscript1.Close();

                var gdmscript3 = Registry.ClassesRoot.CreateSubKey("ObteTo.Gdm.Run.GdmScript", RegistryKeyPermissionCheck.ReadWriteSubTree);
                gdmscript3.SetValue(null, "Veldelia Script", RegistryValueKind.String);
                gdmscript3.SetValue("EditFlags", 0, RegistryValueKind.DWord);
                gdmscript3.SetValue("BrowserFlags", 8, RegistryValueKind.DWord);

                var gdmscript4 = gdmscript3.CreateSubKey("DefaultIcon");
                gdmscript4.SetValue(null, resources + ",0", RegistryValueKind.String);
                gdmscript4.Close();

                var gdmscript5 = gdmscript3.CreateSubKey("Shell\\Open\\Command");
                gdmscript5.SetValue(null, module + " /open \"%1\"", RegistryValueKind.String);
                gdmscript5.Close();

                gdmscript3.Close();

                #endregion

                // Reached only if every key was written without an exception.
                return true;
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "Register");
            }

            return false;
        }

        /// <summary>
        /// Removes the C# and VB script keys; the false argument means missing keys do not throw.
        /// </summary>
        private static bool Unregister()
        {
            try
            {
                Registry.ClassesRoot.DeleteSubKeyTree(".gdmcs", false);
                Registry.ClassesRoot.DeleteSubKeyTree("ObteTo.Gdm.Run.Gdmcs", false);
                Registry.ClassesRoot.DeleteSubKeyTree(".gdmvb", false);
                Registry.ClassesRoot.DeleteSubKeyTree("ObteTo.Gdm.Run.Gdmvb", false);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "Unregister");
            }

            return false;
        }

        #endregion

        #region ErrorHandling

        /// <summary>
        /// Central reporting routine that the other exception handlers and ShowIde forward to. It
        /// logs first, then shows a dialog unless shutdown has started or no arguments were passed.
        /// </summary>
        private void MyApp_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Logging runs even when e is null or shutdown has started, which is why it precedes
            // the early return.
            Logger.Add(LoggingLevel.Error, e?.Exception);

            if (_IsShuttingDown || e is null)
                return;

            try
            {
                // If showing the dialog itself throws, the catch reports that exception instead;
                // if that second dialog also throws, it propagates after the finally block runs.
                TaskDialog.Show("Unhandled Exception", ResModule.LoadResString(116), e.Exception);
            }
            catch (Exception ex)
            {
                TaskDialog.Show("Unhandled Exception", ResModule.LoadResString(116), ex);
            }
            finally
            {
                // Runs whether or not a dialog was shown, so exceptions reported through this path
                // never end the application here.
                e.ExitApplication = false; // keep the program alive despite the unhandled exception
            }
        }

        /// <summary>
        /// Delegate type matching InvokeApplication_ThreadException, needed to pass it to
        /// Control.Invoke.
        /// </summary>
        private delegate void InvokeThreadException(object sender, ThreadExceptionEventArgs e);
        /// <summary>
        /// Reports an exception on the editor's UI thread. When called from another thread it
        /// re-invokes itself through _IdeMain, so the exception is logged once on each thread
        /// before the dialog is shown.
        /// </summary>
        private void InvokeApplication_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.Add(LoggingLevel.Error, e.Exception);

            if (_IsShuttingDown)
                return;

            // Without an editor form no marshaling is possible, and the exception is reported on
            // the current thread.
            if (_IdeMain is not null && _IdeMain.InvokeRequired)
            {
                // Invoke blocks until the handler has run on the form's thread; the early return
                // keeps the exception from being reported twice.
                _IdeMain.Invoke(new InvokeThreadException(InvokeApplication_ThreadException), [sender, e]);
                return;
            }

            MyApp_UnhandledException(sender, new UnhandledExceptionEventArgs(true, e.Exception));
        }

        private void MyApp_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            InvokeApplication_ThreadException(sender, e);
        }

        /// <summary>
        /// Handles exceptions that reach the application domain. ExceptionObject is not always an
        /// Exception: logging uses a safe cast, but the direct cast below can throw.
        /// </summary>
        private void MpApp_DomainException(object sender, System.UnhandledExceptionEventArgs e)
        {
            Logger.Add(LoggingLevel.Error, e.ExceptionObject as Exception);

            if (_IsShuttingDown)
                return;

            try
            {
                // A non-Exception object makes this cast throw InvalidCastException, and the catch
                // then reports that cast exception instead.
                MyApp_UnhandledException(sender, new UnhandledExceptionEventArgs(true, (Exception)e.ExceptionObject));
            }
            catch (Exception ex)
            {
                MyApp_UnhandledException(sender, new UnhandledExceptionEventArgs(true, ex));
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Lets other code mark shutdown so the handlers stop showing dialogs.
        /// </summary>
        internal static bool IsShuttingDown
        {
            get => _IsShuttingDown;
            set => _IsShuttingDown = value;
        }

        /// <summary>
        /// Sets the flag before unhooking, so an exception raised meanwhile is only logged.
        /// </summary>
        private void MyApp_Shutdown(object sender, EventArgs e)
        {
            _IsShuttingDown = true;

            System.Windows.Forms.Application.ThreadException -= MyApp_ThreadException;
            AppDomain.CurrentDomain.UnhandledException -= MpApp_DomainException;
        }

        /// <summary>
        /// Hooks every error path: the application's own event, domain-level exceptions and Windows
        /// Forms thread exceptions.
        /// </summary>
        public MyApp() : base(AuthenticationMode.Windows)
        {
            // Settings are handled through SettingsManager.Initialize below, not through the base
            // class's settings saving.
            this.SaveMySettingsOnExit = false;
            this.Shutdown += MyApp_Shutdown;
            this.UnhandledException += MyApp_UnhandledException;
            AppDomain.CurrentDomain.UnhandledException += MpApp_DomainException;
            System.Windows.Forms.Application.ThreadException += MyApp_ThreadException;

            // The default settings XML is loaded from embedded resources under the "SETTINGS" key;
            // the listed hidden key is passed through as-is.
            SettingsManager.Initialize(new()
            {
                VisualTheme = VisualTheme.Black,
                ColorScheme = ColorScheme.Automatic,
                Key = "Scripting",
                Xml = ResModule.LoadResData("SETTINGS"),
                HideKeys = ["Settings.RangePresets"]
            });
        }

        /// <summary>
        /// Windows Forms requires a single-threaded apartment on the UI thread, for dialogs and
        /// shell features alike.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                // Both calls must come before any window is created, which is why they run before
                // any other setup.
                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

                // Kept for the whole run; only the first entry selects the mode and the second
                // names the file.
                _Arguments = new(args);

                // With no arguments the process returns at once, before any application object or
                // connection state is created.
                if (_Arguments.Count == 0)
                    return;

                WaitCursor.Show();

                // Order matters: the application object registers the handlers and is needed by
                // ShowIde, and the IDE application is initialized before IdeManager is created and
                // before the policy check.
                _MyApp = new();
                _IdeApp = new();
                _IdeApp.GetInstance().Initialize();
                _IdeManager = new();
                // Set before the policy check, so Initialized is already true if that check exits.
                _Initialized = true;

                // A group policy disabling scripts ends the process with exit code 0 after showing
                // a denial dialog.
                if (GroupPolicies.DisableVeldeliaScripts)
                {
                    ErrorDialog.Show(GenericError.FeatureDenied);
                    Environment.Exit(0);
                }

                // The switch is compared without regard to case but the extensions below are
                // case-sensitive. Example: "/RUN a.gdmej" runs the export job, while "/run
                // a.GDMEJ" returns as unsupported.
                if (string.Compare(_Arguments[0], "/run", StringComparison.OrdinalIgnoreCase) == 0 && _Arguments.Count > 1)
                {
                    if (!File.Exists(_Arguments[1]))
                        return; // file not there

                    // Export and import job files go through the transform runners; both script
                    // extensions go through RunScript, which takes the language from the script
                    // file.
                    if (_Arguments[1].EndsWith(".gdmej", StringComparison.Ordinal))
                        Environment.Exit(RunExport(_Arguments[1]));
                    else if (_Arguments[1].EndsWith(".gdmij", StringComparison.Ordinal))
                        Environment.Exit(RunImport(_Arguments[1]));
                    else if (_Arguments[1].EndsWith(".gdmcs", StringComparison.Ordinal))
                        Environment.Exit(RunScript(_Arguments[1]));
                    else if (_Arguments[1].EndsWith(".gdmvb", StringComparison.Ordinal))
                        Environment.Exit(RunScript(_Arguments[1]));
                    else
                        return; // not supported
                }
                else if (string.Compare(_Arguments[0], "/open", StringComparison.OrdinalIgnoreCase) == 0 && _Arguments.Count > 1)
                {
                    // As with /run, a missing file or an unknown extension returns quietly;
                    // otherwise ShowIde blocks until the editor closes.
                    if (!File.Exists(_Arguments[1]))
                        return; // file not there

                    if (_Arguments[1].EndsWith(".gdmcs", StringComparison.Ordinal))
                        ShowIde(_Arguments[1], ScriptLanguage.CSharp);
                    else if (_Arguments[1].EndsWith(".gdmvb", StringComparison.Ordinal))
                        ShowIde(_Arguments[1], ScriptLanguage.VB);
                    else
                        return; // not supported
                }
                else if (string.Compare(_Arguments[0], "/new", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The exit code comes from ShowNewScript, which only returns SCRIPT_SUCCESS.
                    Environment.Exit(ShowNewScript());
                }
                else if (string.Compare(_Arguments[0], "/browse", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    Environment.Exit(ShowBrowseScript());
                }
                else if (string.Compare(_Arguments[0], "/show", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    ShowIde();
                }
                else if (string.Compare(_Arguments[0], "/register", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(_Arguments[0], "/reg", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Any exception inside Register or Unregister is logged there and surfaces
                    // here only as exit code 1.
                    Environment.Exit(Register() ? 0 : 1);
                }
                else if (string.Compare(_Arguments[0], "/unregister", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(_Arguments[0], "/unreg", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    Environment.Exit(Unregister() ? 0 : 1);
                }
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex);
            }
        }

        #endregion
    }
}
