/*
 * Runs an Excel COM add-in that builds a ribbon tab and a cell context menu, keeps their enabled
 * state and status icons in step with the server connection, and reacts to workbook events. The
 * constructor builds the designer controls, loads images and shares them through MyApp.IdeExcel;
 * the add-in lifecycle events then set up statuses and the refresh timer, process workbooks
 * already open, and at the end disconnect and release Excel. Each workbook is processed at most
 * once per full name, tracked in _ProcessedWorkbooks, and processing may connect, auto-refresh
 * saved sheets or comment-marked workbooks, and start the shared refresh timer. Ribbon and
 * context-menu clicks are routed by caption into MyApp.Manager.AddInActions, and the public
 * ExecAction and Refresh methods give callers the same actions after connecting on demand.
 * Workbook activation and deactivation remove cached function helpers for workbooks that are no
 * longer open.
 */
using ObroVik.MSO;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using Ixbetia.WinACL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace ObteTo.Gdm.ExcelAddIn
{
    /// <summary>
    /// ProgId and Guid fix the COM identity of this class, so the registration functions below and
    /// the host locate it by these values; changing them breaks existing registrations.
    /// </summary>
    [ProgId("ObteTo.Gdm.ExcelAddIn.AddinModule")]
    [Guid("D57C3137-09DC-4926-AC1B-1F0CE3F8AA74")]
    public class GdmAddinModule : OBDELIXAddinModule, IGdmAddIn
    {
        #region Fields / Properties

        /// <summary>
        /// Static, so every path that starts auto refresh shares one timer. It is a Windows Forms
        /// timer, so Tick runs on the UI thread and calls MyApp.Manager.RefreshTimer.
        /// WorkbookBeforeClose sets it to null, and every caller that enables it first recreates it
        /// through CreateRefreshTimer when it is null.
        /// </summary>
        internal static System.Windows.Forms.Timer RefreshTimer;
        private const string GDM_ADDIN = "{C094D34B-CDE4-4AF8-BE5F-1C9EC8509187}";
        private IContainer components;
        private OBDELIXRibbonTab DGTab;
        private OBDELIXRibbonGroup grpServer;
        private OBDELIXRibbonButton btnConnect;
        private OBDELIXRibbonGroup grpData;
        private OBDELIXRibbonButton btnQuickData;
        private OBDELIXRibbonSplitButton splitBtnData;
        private OBDELIXRibbonMenu obdelixRibbonMenu1;
        private OBDELIXRibbonButton btnData;
        private OBDELIXRibbonButton btnProperties;
        private OBDELIXRibbonButton btnCalendar;
        private OBDELIXRibbonSplitButton splitBtnSave;
        private OBDELIXRibbonMenu obdelixRibbonMenu2;
        private OBDELIXRibbonButton btnSave;
        private OBDELIXRibbonButton btnCreateData;
        private OBDELIXRibbonButton btnCreateModel;
        private OBDELIXRibbonButton btnConvert;
        private OBDELIXRibbonButton btnArray;
        private OBDELIXRibbonButton btnRefresh;
        private OBDELIXRibbonGroup grpTools;
        private OBDELIXRibbonButton btnServers;
        private OBDELIXRibbonButton btnAbout;
        private ImageList imageList1;
        private ImageList imageList2;
        private OBDELIXExcelAppEvents obdelixExcelAppEvents1;
        private OBDELIXRibbonSplitButton spltBtnHelp;
        private OBDELIXRibbonMenu obdelixRibbonMenu3;
        private OBDELIXRibbonButton btnHelp;
        private OBDELIXRibbonButton btnTechSupport;
        private OBDELIXRibbonButton btnProdLicensing;
        private OBDELIXRibbonMenuSeparator obdelixRibbonMenuSeparator1;
        private OBDELIXRibbonMenuSeparator obdelixRibbonMenuSeparator2;
        private OBDELIXRibbonButton btnServerStatus;
        private OBDELIXRibbonButton btnSocketStatus;
        private OBDELIXRibbonSplitButton spltOptions;
        private OBDELIXRibbonMenu obdelixRibbonMenu4;
        private OBDELIXRibbonButton btnGenPref;
        /// <summary>
        /// Full names of workbooks already passed to ProcessWorkbook; startup and the WorkbookOpen
        /// event both check it so a workbook is not auto-refreshed twice, and RemoveFromCache takes
        /// a name out again so reopening that workbook processes it anew.
        /// </summary>
        private readonly StringCollection _ProcessedWorkbooks = new StringCollection();
        #endregion

        public GdmAddinModule()
        {
            // Any failure in these steps is logged and swallowed, so the add-in object is still
            // created, but the steps after the failing one are skipped.
            try
            {
                Logger.Add(LoggingLevel.Verbose, "Loading GDM addin");

                Application.EnableVisualStyles();
                // Order matters: InitializeComponent creates the image lists and ribbon controls
                // that the next two calls fill and read, and InitializeRibbonMenu can only find
                // image keys after InitializeOfficeComponents has added them.
                InitializeComponent();
                InitializeOfficeComponents();
                InitializeRibbonMenu();

                // IntPtr.Size is 8 only in a 64-bit process, so a 32-bit Excel gets no cell
                // context menu.
                if (IntPtr.Size == 8)
                {
                    // Client > 64-bit -> Remote Desktop Services currently doesn't support context menus
                    InitializeContextMenu();
                }

                Logger.Add(LoggingLevel.Verbose, "Initializing plugins...");
                MyApp.Plugins.InitializeAll();
                // These handlers are added last, so an exception thrown by an earlier step goes to
                // the catch below instead.
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                Application.ThreadException += Application_ThreadException;
                Logger.Add(LoggingLevel.Verbose, "Subscribed to AppDomain.CurrentDomain.UnhandledException and Application.ThreadException");

            }
            catch (Exception ex)
            {
                Logger.Add(ex, "GdmAddinModule");
            }
        }

        /// <summary>
        /// Logs the exception and its sender, then throws the same exception again, so it keeps
        /// propagating after being recorded.
        /// </summary>
        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.Add(LoggingLevel.Error, "Application_ThreadException. \n Exception: " + e.Exception + " \n Sender: " + sender);
            throw e.Exception;
        }

        /// <summary>
        /// Logs, then raises a new Exception carrying the original's text when there is one; with a
        /// null exception object it only logs.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Logger.Add(LoggingLevel.Error, "CurrentDomain_UnhandledException. \n Exception: " + e.ExceptionObject + " \n Sender: " + sender);
            if (e.ExceptionObject != null)
                throw new Exception(e.ExceptionObject.ToString());
        }

        /// <summary>Load the image list and menu's required for ribbon menu</summary>
        private void InitializeOfficeComponents()
        {
            // Keys 0 and 1 are set again to the names the designer gave them, so index 1 stays
            // "Array16.png", which btnArray uses directly by index.
            Logger.Add(LoggingLevel.Verbose, "Initializing ribbon image lists");
            imageList1.Images.SetKeyName(0, "Save16.png");
            imageList1.Images.SetKeyName(1, "Array16.png");

            // Adds shared resource images in small size to imageList1 and large size to
            // imageList2; InitializeRibbonMenu and the status methods later look them up by the
            // same numbers as string keys, such as "902".
            GlobalResources.AddGlbResImages(imageList1, new int[]
            {
                1203, 833, 1405, 603, 910, 618, 914, 903, 1759, 804, 768, 1,
                1050, 1059, 922, 947, 932, 930, 948, 931, 1814, 503, 619
            }, ImageSize.Small);

            // Load 32x32 images for top level commands
            GlobalResources.AddGlbResImages(imageList2, new int[] {
                902, 915, 834, 1203, 804, 532}, ImageSize.Large);

            Logger.Add(LoggingLevel.Verbose, "Initializing office components");
            // Publishes the container, both image lists, the tab and the three groups through
            // MyApp.IdeExcel so other code can reach the ribbon built here.
            MyApp.IdeExcel.Components = components;
            MyApp.IdeExcel.SmallImageList = imageList1;
            MyApp.IdeExcel.LargeImageList = imageList2;
            MyApp.IdeExcel.HomeRibbonTab = DGTab;
            MyApp.IdeExcel.ServerRibbonGroup = grpServer;
            MyApp.IdeExcel.DataRibbonGroup = grpData;
            MyApp.IdeExcel.ToolsRibbonGroup = grpTools;
        }

        /// <summary>Assign appropriate image as per list of available resources</summary>
        private void InitializeRibbonMenu()
        {
            // Each IndexOfKey returns the position of the key in the list; a key that was not
            // loaded gives -1 instead of an exception.
            btnConnect.Image = imageList2.Images.IndexOfKey("902");
            btnQuickData.Image = imageList2.Images.IndexOfKey("834");
            splitBtnData.Image = imageList2.Images.IndexOfKey("1203");
            btnRefresh.Image = imageList2.Images.IndexOfKey("804");
            splitBtnSave.Image = imageList2.Images.IndexOfKey("532");

            btnData.Image = imageList1.Images.IndexOfKey("1203");
            btnProperties.Image = imageList1.Images.IndexOfKey("833");
            btnCalendar.Image = imageList1.Images.IndexOfKey("1405");
            btnSave.Image = imageList1.Images.IndexOfKey("503");
            btnCreateData.Image = imageList1.Images.IndexOfKey("619");
            btnCreateModel.Image = imageList1.Images.IndexOfKey("603");
            btnConvert.Image = imageList1.Images.IndexOfKey("910");
            btnServers.Image = imageList1.Images.IndexOfKey("914");
            spltOptions.Image = imageList1.Images.IndexOfKey("903");
            btnGenPref.Image = imageList1.Images.IndexOfKey("1814");

            // Uses index 1 directly instead of a key, which maps to the "Array16.png" entry named
            // in InitializeOfficeComponents.
            btnArray.Image = 1;

            spltBtnHelp.Image = imageList1.Images.IndexOfKey("1050");
            btnHelp.Image = imageList1.Images.IndexOfKey("1050");
            btnTechSupport.Image = imageList1.Images.IndexOfKey("1059");
            btnProdLicensing.Image = imageList1.Images.IndexOfKey("1059");

            btnServerStatus.Image = imageList1.Images.IndexOfKey("932");
            btnSocketStatus.Image = imageList1.Images.IndexOfKey("931");

            // Save and Create Model are hidden when the group policy disables saving, and start
            // disabled in every case; only RefreshButtonState turns them on, once a connection
            // with the save feature exists.
            splitBtnSave.Visible = btnCreateModel.Visible = !GroupPolicies.DisableSaveWorksheetData;
            splitBtnSave.Enabled = btnCreateModel.Enabled = false;
        }

        /// <summary>Add the context menu to the workbook</summary>
        private void InitializeContextMenu()
        {
            // Each command-bar object is created inside components, so disposing the container
            // also disposes the context menu.
            OBDELIXContextMenu contextMenu = new OBDELIXContextMenu(components);
            OBDELIXCommandBarPopup commandBarPopup = new OBDELIXCommandBarPopup(components);
            OBDELIXCommandBarButton refreshBlockBarButton = new OBDELIXCommandBarButton(components);
            OBDELIXCommandBarButton pasteUrisBarButton = new OBDELIXCommandBarButton(components);

            // Images come from imageList1, so this method must run after the small images have
            // been added.
            refreshBlockBarButton.Image = imageList1.Images.IndexOfKey("804");
            pasteUrisBarButton.Image = imageList1.Images.IndexOfKey("768");

            refreshBlockBarButton.Caption = "Refresh Block";
            // ControlTag values give each command-bar control a fixed identity with the host; they
            // are kept constant across loads.
            refreshBlockBarButton.ControlTag = "e51841e8-acbf-4280-88bd-c0d62673a467";
            refreshBlockBarButton.ImageList = imageList1;
            refreshBlockBarButton.ImageTransparentColor = Color.Transparent;
            refreshBlockBarButton.Style = OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            refreshBlockBarButton.Temporary = true;
            refreshBlockBarButton.UpdateCounter = 8;
            // Both buttons share btnCtxtMenu_Click, which uses the clicked button's Caption as the
            // action name, so the captions "Refresh Block" and "Paste Uris" are what select the
            // action.
            refreshBlockBarButton.Click += new OBDELIXClick_EventHandler(btnCtxtMenu_Click);
            pasteUrisBarButton.Caption = "Paste Uris";
            pasteUrisBarButton.ControlTag = "a6e4c374-9801-472d-af65-d64d5cc7f3ef";
            pasteUrisBarButton.ImageList = imageList1;
            pasteUrisBarButton.ImageTransparentColor = Color.Transparent;
            pasteUrisBarButton.Style = OBDELIXMsoButtonStyle.obdelixMsoButtonIconAndCaption;
            pasteUrisBarButton.Temporary = true;
            pasteUrisBarButton.UpdateCounter = 6;
            pasteUrisBarButton.Click += new OBDELIXClick_EventHandler(btnCtxtMenu_Click);

            commandBarPopup.Caption = "Ixdevia";
            commandBarPopup.Controls.Add(refreshBlockBarButton);
            commandBarPopup.Controls.Add(pasteUrisBarButton);
            commandBarPopup.ControlTag = "0aa2c553-9be3-4434-84c9-cffcdd0a595c";
            commandBarPopup.DescriptionText = "Ixdevia context menus to refresh data";
            commandBarPopup.Temporary = true;
            commandBarPopup.UpdateCounter = 3;

            // "Cell" is the command bar shown on a worksheet cell's right-click, so the popup
            // appears there for Excel only.
            contextMenu.CommandBarName = "Cell";
            contextMenu.CommandBarTag = "aa42fb57-1309-4a76-9ec2-c3fb05549aa9";
            contextMenu.Controls.Add(commandBarPopup);
            contextMenu.SupportedApp = OBDELIXOfficeHostApp.ohaExcel;
            contextMenu.SupportedApps = OBDELIXOfficeHostApp.ohaExcel;
            contextMenu.Temporary = true;
            contextMenu.UpdateCounter = 8;
        }
        protected override void OnHostApplicationInitialized()
        {
            // The base call runs first so HostApplication is set before it is passed on to
            // MyApp.IdeExcel.
            base.OnHostApplicationInitialized();
            MyApp.IdeExcel.HostApp = HostApplication;
        }

        public override IContainer GetContainer()
        {
            // Returns the designer container, creating an empty one only if it is still null.
            return components ??= new Container();
        }

        [ComRegisterFunction()] //do not remove/change this function!!!
        static public void AddinRegister(Type t)
        {
            // The registration tool calls this static method with the class type when the assembly
            // is registered for COM; the base helper does the actual registration.
            OBDELIXRegister(t);
        }
        [ComUnregisterFunction()] //do not remove/change this function!!!
        static public void AddinUnregister(Type t)
        {
            // Counterpart called on COM unregistration, passing the same type to the base helper.
            OBDELIXUnregister(t);
        }

        #region Events
        /// <summary>Fetch the current instance of the add-in</summary>
        public static GdmAddinModule CurrentInstance
        {
            get
            {
                // Null when the current OBDELIX instance is not a GdmAddinModule.
                return OBDELIXAddinModule.CurrentInstance as GdmAddinModule;
            }
        }

        private void GdmAddinModule_AddinInitialize(object sender, EventArgs e)
        {
            // Runs when the host loads the add-in: statuses are initialized and the refresh timer
            // is created, which also resets any previous timer reference.
            Logger.Add(LoggingLevel.Verbose, "Addin Initializing...");
            DataHandler.Statuses.Initialize();
            CreateRefreshTimer();

            // Without an Excel application object there are no workbooks to check, so ribbon
            // buttons keep their designer state.
            if (MyApp.ExcelApp == null)
                return;

            Excel.Workbooks workbooks = MyApp.ExcelApp.Workbooks;
            // With no workbook open, the data buttons are disabled until a workbook is activated
            // or command bars update.
            if (workbooks != null && workbooks.Count == 0)
                ChangeButtonState(false);
            // The Workbooks COM object is released as soon as it has been read, whether or not
            // buttons were changed.
            if (workbooks != null)
                OfficeGlobals.ReleaseObject(workbooks);
        }

        /// <summary>
        /// Auto refresh and version update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GdmAddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            // Processes workbooks already open when startup completes, for example those opened
            // from the command line, using the same processed-name check as WorkbookOpen so none
            // is processed twice.
            Excel.Workbooks workbooks = null;
            try
            {
                workbooks = MyApp.ExcelApp.Workbooks;
                // Process all opened workbooks
                for (int i = 1; i <= workbooks.Count; i++)
                {
                    Excel.Workbook wb = workbooks[i];
                    if (!_ProcessedWorkbooks.Contains(((Excel._Workbook)wb).FullName))
                    {
                        ProcessWorkbook(wb);
                        _ProcessedWorkbooks.Add(((Excel._Workbook)wb).FullName);

                        // The workbook reference is released only inside this branch, after its
                        // full name is recorded.
                        OfficeGlobals.ReleaseObject(wb);
                    }
                }
            }
            catch (Exception ex)
            {
                // An error stops the loop at that workbook; workbooks after it are left to the
                // WorkbookOpen event or are not processed.
                Logger.Add(LoggingLevel.Error, ex, "Error while starting the addin");
            }
            finally
            {
                if (workbooks != null)
                    OfficeGlobals.ReleaseObject(workbooks);
            }
        }

        /// <summary>
        /// Shows Disconnect with image "915" while connected and Connect with image "902"
        /// otherwise. Save and Create Model are enabled only when all three hold: connected, the
        /// server's feature control allows saving worksheet data, and enabled is true; for example,
        /// connected with saving allowed but enabled false leaves them disabled.
        /// </summary>
        internal void RefreshButtonState(bool enabled = true)
        {
            if (MyApp.Manager.Connected)
            {
                btnConnect.Caption = "Disconnect";
                btnConnect.Image = imageList2.Images.IndexOfKey("915");
            }
            else
            {
                btnConnect.Caption = "Connect";
                btnConnect.Image = imageList2.Images.IndexOfKey("902");
            }

            splitBtnSave.Enabled = btnCreateModel.Enabled = MyApp.Manager.Connected && MyApp.Manager.FeatureControl.SaveWorksheetData && enabled;
        }

        public void SetSocketStatus(ConnectionStatus status)
        {
            // Three states: online; offline while still listening and not disconnecting, shown
            // with image "948"; otherwise offline with the idle image "931".
            if (status == ConnectionStatus.Online)
            {
                btnSocketStatus.ScreenTip = "Online";
                btnSocketStatus.Image = imageList1.Images.IndexOfKey("930");
            }
            else if (MyApp.Manager.Listening && !MyApp.Manager.IsDisconnecting)
            {
                btnSocketStatus.ScreenTip = "Offline";
                btnSocketStatus.Image = imageList1.Images.IndexOfKey("948");
            }
            else
            {
                btnSocketStatus.ScreenTip = "Offline";
                btnSocketStatus.Image = imageList1.Images.IndexOfKey("931");
            }
        }

        public void SetServerStatus(ConnectionStatus status)
        {
            // Online and connected-but-offline both describe the server through a resource string;
            // when HideServerUrls is set, string 211 is used without the server URI, otherwise
            // string 210 with the URI added.
            if (status == ConnectionStatus.Online)
            {
                btnServerStatus.Image = imageList1.Images.IndexOfKey("922");
                btnServerStatus.ScreenTip = GroupPolicies.HideServerUrls
                    ? ResModule.LoadResString(211, "Online", MyApp.Manager.ServerUri.Name, MyApp.IdeApp.Version)
                    : ResModule.LoadResString(210, "Online", MyApp.Manager.ServerUri.Name, MyApp.IdeApp.Version, MyApp.Manager.ServerUri.GetServerUri());
            }
            else if (MyApp.Manager.Connected && !MyApp.Manager.IsDisconnecting)
            {
                btnServerStatus.Image = imageList1.Images.IndexOfKey("947");
                btnServerStatus.ScreenTip = GroupPolicies.HideServerUrls
                    ? ResModule.LoadResString(211, "Offline", MyApp.Manager.ServerUri.Name, MyApp.IdeApp.Version)
                    : ResModule.LoadResString(210, "Offline", MyApp.Manager.ServerUri.Name, MyApp.IdeApp.Version, MyApp.Manager.ServerUri.GetServerUri());
            }
            else
            {
                // Not connected, or disconnecting: plain text, no server details.
                btnServerStatus.Image = imageList1.Images.IndexOfKey("932");
                btnServerStatus.ScreenTip = "Not Connected";
            }
        }

        #region Ribbon Events
        /// <summary>Event handler for all ribbon buttons</summary>
        public void OnAction(object sender, IRibbonControl control, bool pressed)

        {
            // Every ribbon button is routed here and told apart only by its Caption, so renaming a
            // caption in the designer changes which case runs.
            IADXRibbonComponent btn = (IADXRibbonComponent)sender;
            try
            {
                switch (btn.Caption)
                {
                    case "Options":
                        MyApp.Manager.ShowOptions();
                        break;
                    case "Generate Preferences":
                        MyApp.Manager.AddInActions.ExecAction(btn.Caption, null, null, control);
                        break;
                    case "About DataManager Add-In":
                        MyApp.Manager.ShowAbout();
                        break;
                    case "Help":
                    // Both the split button's caption and the menu item's caption open help, which
                    // needs a connection; if connecting fails the click does nothing more.
                    case "DataManager Add-In Help":
                        if (!MyApp.Connected)
                        {
                            MyApp.Connect();
                            if (!MyApp.Connected)
                                break;
                        }
                        HelpManager.ShowHelp();
                        break;
                    case "Product Licensing":
                        HelpManager.ShowLicensingLink();
                        break;
                    case "Technical Support":
                        HelpManager.ShowSupportLink();
                        break;
                    case "Servers":
                        MyApp.Dialogs.ShowRegisterServers(null);
                        break;
                    // Any other caption is treated as a server action: connect first if needed,
                    // then run the action when the host does not require an active instance or the
                    // server is online.
                    default:
                        if (!MyApp.Connected)
                            MyApp.Connect();

                        if (MyApp.Connected)
                        {
                            if (!MyApp.IdeApp.Options.HasFlag(IdeAppOption.RequiresActiveInstance) || MyApp.Manager.ServerStatus == ConnectionStatus.Online)
                                MyApp.Manager.AddInActions.ExecAction(btn.Caption, null, null, control);
                            else if (!NetworkStatusMonitor.IsNetworkAvailable())
                            {
                                TaskDialog.Show(
                                    "Network Offline",
                                    ResModule.LoadResString(212),
                                    TaskDialogIcon.Warning);
                            }
                            else if (MyApp.Manager.ServerStatus != ConnectionStatus.Online)
                            {
                                TaskDialog.Show(
                                    "Server Offline",
                                    ResModule.LoadResString(213),
                                    TaskDialogIcon.Warning);
                            }
                            else if (MyApp.Manager.Listening && MyApp.Manager.SocketStatus != ConnectionStatus.Online)
                            {
                                TaskDialog.Show(
                                    "Socket Offline",
                                    ResModule.LoadResString(214),
                                    TaskDialogIcon.Warning);
                            }
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error while processing horizontal data for saving");
            }
            finally
            {
                // The sender's COM wrapper is released after every click, including failed ones.
                if (btn != null) OfficeGlobals.ReleaseObject(btn);
            }
        }

        /// <summary>
        /// Toggles the connection: connects when disconnected, otherwise disconnects with false,
        /// then updates the Connect caption and image and the Save buttons.
        /// </summary>
        private void btnConnect_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (!MyApp.Connected)
                MyApp.Connect();
            else
                MyApp.Disconnect(false);
            RefreshButtonState(); // Connect is always enabled. Only other actions require active server instance
        }

        /// <summary>Create timer and assign event</summary>
        private void CreateRefreshTimer()
        {
            // A new timer replaces any earlier one in the static field. Its Tick is bound to
            // MyApp.Manager.RefreshTimer; it starts disabled with 10000 ms (10 seconds) until a
            // refresh path sets a real interval and enables it.
            RefreshTimer = new System.Windows.Forms.Timer();
            RefreshTimer.Tick += new EventHandler(MyApp.Manager.RefreshTimer);
            RefreshTimer.Interval = 10000;
            RefreshTimer.Enabled = false;
        }

        /// <summary>
        /// Release Objects during file closure
        /// </summary>
        internal static void ReleaseObjects()
        {
            // Two collect-and-wait passes: objects whose finalizers run in the first pass can only
            // be reclaimed in the second, which lets COM wrappers left unreferenced be released.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Method called on the context menu button click event
        /// </summary>
        /// <param name="sender"></param>
        private void btnCtxtMenu_Click(object sender)
        {
            // Short-circuit: when already connected Connect is not called; when not connected and
            // Connect returns false, the action is skipped.
            if (!MyApp.Connected && !MyApp.Connect())
                return;

            // The clicked button's caption is the action name; no workbook, range or control is
            // passed.
            MyApp.Manager.AddInActions.ExecAction(((OBDELIXCommandBarButton)sender).Caption, null, null, null);
        }

        private void GdmAddinModule_AddinFinalize(object sender, EventArgs e)
        {
            Logger.Add(LoggingLevel.Verbose, "Unloading GDM addin");
            try
            {
                // Disconnects first so plugins are uninitialized after the server connection is
                // closed, then the Excel application reference is released.
                MyApp.Disconnect(true);

                Logger.Add(LoggingLevel.Verbose, "Uninitializing plugins...");
                MyApp.Plugins.UninitializeAll();

                OfficeGlobals.ReleaseObject(MyApp.ExcelApp);

                // Forces collection so released COM wrappers are finalized before the host unloads
                // the add-in.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Exception while unloading GDM addin");
            }
        }
        #endregion

        #region Ribbon Events

        private void obdelixExcelAppEvents1_WorkbookOpen(object sender, object hostObj)
        {
            // A hostObj that is not a workbook gives null here; the FullName access then throws,
            // which the catch logs.
            Excel.Workbook workbook = hostObj as Excel.Workbook;
            try
            {
                Logger.Add(LoggingLevel.Verbose, "Workbook opened: " + workbook.FullName);

                // Plugins are told about every open before the processed check, so they also see
                // workbooks that are not processed again.
                MyApp.Plugins.SendIdeMessage(new OfficeMsgEventArgs(OfficeMsg.WorkbookOpen, new MsgEventArgs(hostObj, workbook)));
                // Process if not processed earlier
                if (_ProcessedWorkbooks.Contains(workbook.FullName))
                    return;

                ProcessWorkbook(workbook);
                _ProcessedWorkbooks.Add(workbook.FullName);

            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error in the workbook open event");
            }
            finally
            {
                // Released in finally so the reference is freed on both the early return and after
                // an error.
                if (workbook != null) OfficeGlobals.ReleaseObject(workbook);
            }
        }

        /// <summary>Auto refresh operations for the opened workbook</summary>
        /// <param name="wb">Opened workbook</param>
        private void ProcessWorkbook(Excel.Workbook wb)
        {
            // The whole processing runs inside a DefaultCulture scope that is disposed when
            // processing ends.
            using (new DefaultCulture())
            {
                try
                {
                    // Set when a connect attempt in this method leaves MyApp connected; it decides
                    // at the end whether ConnectToGdm is still needed.
                    bool connected = false;
                    ExcelConfig excelConfig = new ExcelConfig(wb);  // Read the configuration information saved in the workbook

                    Cursor.Current = Cursors.WaitCursor;

                    // Auto connect, if set
                    if (OfficeSettings.AutoConnect)
                    {
                        MyApp.Manager.Connect();
                        if (MyApp.Connected)
                            connected = true;
                    }

                    // Type.Missing fills the three optional arguments of Comment.Text so it only
                    // reads the text.
                    Object naValue = Type.Missing;
                    bool comments = false;

                    // Check for the comments in the workbook, if any
                    foreach (Excel.Worksheet sheet in wb.Worksheets)
                    {
                        // A workbook counts as comment-marked when any comment on any worksheet
                        // contains GDM_AUTOREFRESH after trimming and upper-casing, so
                        // "gdm_autorefresh" also matches; the first match stops both loops.
                        for (int i = 1; i <= sheet.Comments.Count; i++)
                        {
                            if (sheet.Comments[i].Text(naValue, naValue, naValue).Trim().ToUpper().Contains("GDM_AUTOREFRESH"))
                            {
                                comments = true;
                                break;
                            }
                        }
                        if (comments)
                            break;
                    }

                    // Refresh happens when the saved config asks for auto refresh or a marker
                    // comment exists; without auto-connect the connection is only opened here,
                    // when one of them is true.
                    if (excelConfig.AutoRefresh | comments)
                    {

                        if (!OfficeSettings.AutoConnect && !MyApp.Manager.Connected)
                        {
                            MyApp.Manager.Connect();
                            if (MyApp.Connected)
                                connected = true;
                        }

                        if (MyApp.Manager.Connected)
                        {
                            if (excelConfig.AutoRefresh)
                            {
                                MyApp.Manager.RefreshOptions = new RefreshDataOptions()
                                {
                                    DataKind = excelConfig.DataKind,
                                    SelExcelConfig = excelConfig,
                                    SelWorkSheets = excelConfig.WorkSheets,
                                    SelRefreshInterval = excelConfig.RefreshIntervalValue
                                };

                                // Update properties only for the worksheets saved
                                // Refreshes only saved individual ranges
                                for (int counter = 1; counter <= wb.Sheets.Count; counter++)
                                {
                                    Excel.Worksheet sheet = wb.Sheets[counter] as Excel.Worksheet;
                                    if (sheet != null && excelConfig.GetSheetState(sheet.Name))
                                    {
                                        Excel.Range usedRange = sheet.UsedRange;
                                        if (usedRange != null)
                                            MyApp.Manager.AddInActions.ExecAction("AutoRefresh Sheets", wb, usedRange);
                                    }
                                }

                                // Set the interval, if mentioned
                                if (excelConfig.RefreshIntervalValue > 0)
                                {
                                    if (RefreshTimer == null)
                                        CreateRefreshTimer();
                                    // The saved interval is in minutes; 5 gives 5 * 60 * 1000 =
                                    // 300000 ms.
                                    RefreshTimer.Interval = excelConfig.RefreshIntervalValue * 60 * 1000; // time in minutes
                                    RefreshTimer.Enabled = true;
                                }
                            }
                            // Refreshes only saved comments
                            if (comments)
                                MyApp.Manager.AddInActions.ExecAction("AutoRefresh", wb);
                        }
                    }

                    // Connected but not by this method's own connect steps, for example a
                    // connection that already existed: the workbook is then linked with
                    // ConnectToGdm when function refresh is on.
                    if (MyApp.Manager.Connected && OfficeSettings.RefreshFunctions)
                    {
                        if (!connected)
                        {
                            ExcelHandler.ConnectToGdm(wb.FullName, true);
                        }
                    }

                    Cursor.Current = Cursors.Default;
                }
                catch (Exception ex)
                {
                    // The wait cursor is reset here as well, because an exception skips the reset
                    // at the end of the try block.
                    Cursor.Current = Cursors.Default;
                    Logger.Add(LoggingLevel.Error, ex, "Exception in the workbook open event");
                }
            }
        }

        private void obdelixExcelAppEvents1_WorkbookActivate(object sender, object hostObj)
        {
            try
            {
                // Activating any workbook re-enables the data buttons, then corrects Connect and
                // Save for the current connection.
                ChangeButtonState(true);
                RefreshButtonState(); // Connect is always enabled. Only other actions require active server instance
                MyApp.Plugins.SendIdeMessage(new OfficeMsgEventArgs(OfficeMsg.WorkbookActivate, new MsgEventArgs(hostObj)));
                CheckGlobalCache();
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Exception in Workbook_Activate event");
            }
        }

        /// <summary>
        /// Check the global cache workbook names and remove the functions back, if workbook is closed
        /// </summary>
        private void CheckGlobalCache()
        {
            Excel.Workbooks workbooks = null;
            try
            {
                // The names are copied into an array first, so RemoveFromCache can delete entries
                // while this loop runs.
                var workbooknames = ExcelHandler.GdmCachedHelpers.GetKeys().ToArray();   // get array of cache workbook names list
                workbooks = MyApp.ExcelApp.Workbooks;  // get all the opened workbooks
                int workbookcount = workbooks.Count;    // get the workbook count to clear the unused functions
                foreach (string workbookName in workbooknames)
                {
                    bool exists = false;
                    for (int j = 1; j <= workbookcount; j++)
                    {
                        // Names are compared ignoring case; a cached name with no matching open
                        // workbook is removed.
                        if (string.Compare(workbooks[j].FullName, workbookName, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                        RemoveFromCache(workbookName);
                }
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Exception while checking the workbooks to clear the global cache");
            }
            finally
            {
                // This method releases the collection directly with Marshal.ReleaseComObject
                // rather than through OfficeGlobals.
                if (workbooks != null)
                    Marshal.ReleaseComObject(workbooks);
            }
        }

        /// <summary>
        /// Clear the local and global cache for a workbook.
        /// </summary>
        /// <param name="workbook">Name of the workbook</param>
        private void RemoveFromCache(string workbook)
        {
            try
            {
                Logger.Add(LoggingLevel.Verbose, "Functions cache for Workbook: " + workbook + " clearing");
                // The helper is disposed before its entry is removed, then the name leaves the
                // processed list so a later open of that workbook is processed again. An error at
                // any step is logged and the rest is skipped.
                ExcelHandler.GdmCachedHelpers[workbook].Dispose();   // Global cache - to clean up the async calls
                ExcelHandler.GdmCachedHelpers.Remove(workbook);
                _ProcessedWorkbooks.Remove(workbook);
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Exception while removing the workbook from cache");
            }
        }

        private void obdelixExcelAppEvents1_WorkbookDeactivate(object sender, Object hostObj)
        {
            // Runs the forced collection before the try, so it happens on every deactivation even
            // if notifying plugins then fails.
            ReleaseObjects();
            try
            {
                MyApp.Plugins.SendIdeMessage(new OfficeMsgEventArgs(OfficeMsg.WorkbookDeactivate, new MsgEventArgs(hostObj)));

                CheckGlobalCache();
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Exception in Workbook_Deactivate event");
            }
        }

        private void obdelixExcelAppEvents1_WorkbookBeforeClose(object sender, OBDELIXHostBeforeActionEventArgs e)
        {
            // When not connected, nothing is done: plugins are not notified and the timer is left
            // as it is.
            if (!MyApp.Manager.Connected) return;
            try
            {
                var args = new MsgEventArgs(e.HostObject);
                MyApp.Plugins.SendIdeMessage(new OfficeMsgEventArgs(OfficeMsg.WorkbookBeforeClose, args));
                // A plugin that marks the message handled decides whether closing is cancelled,
                // and the timer check below is skipped.
                if (args.Handled)
                {
                    e.Cancel = args.Cancel;
                    return;
                }

                // Count still includes the closing workbook, so 1 means the last workbook is
                // closing; only then is the shared timer stopped and cleared.
                if (MyApp.ExcelApp.Workbooks.Count != 1) return;

                // Cancel the auto refresh timer
                if (RefreshTimer == null) return;
                RefreshTimer.Stop();
                RefreshTimer = null;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Exception while closing the workbook");
            }
        }

        private void obdelixExcelAppEvents1_CommandBarsUpdate(object sender, EventArgs e)
        {
            Microsoft.Office.Core.CommandBars cbs = null;
            try
            {
                cbs = MyApp.ExcelApp?.CommandBars;
                if (cbs == null) return;
                Excel.Workbooks workbooks = MyApp.ExcelApp.Workbooks;
                // Buttons are usable only when the first control of the "Standard" command bar is
                // enabled (index 1, 1-based) and at least one workbook is open.
                bool success = cbs["Standard"].Controls[1].Enabled && workbooks.Count > 0;
                OfficeGlobals.ReleaseObject(workbooks);
                ChangeButtonState(success);
                // The same flag also limits the Save buttons through RefreshButtonState, while
                // Connect keeps working.
                RefreshButtonState(success); // If Connect is the only button available for the ribbon, there should be no check
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Exception occurred in the commandbar update event");
            }
            finally
            {
                if (cbs != null) OfficeGlobals.ReleaseObject(cbs);
            }
        }

        /// <summary>
        /// Enable/Disable the ribbon buttons as per the availability of the worksheets. Ignores the tools menu.
        /// </summary>
        /// <param name="state">state as per worksheet availability</param>
        private void ChangeButtonState(bool state)
        {
            // Only direct children of each group are visited, so buttons inside split-button menus
            // keep their state. The "Tools" group is skipped, so Servers, Options and Help stay
            // available.
            foreach (object item in DGTab.Controls)
            {
                if (item.AsType<OBDELIXRibbonGroup>() is not { } group || group.Caption == "Tools") continue;

                foreach (object availableItem in group.Controls)
                {
                    switch (availableItem)
                    {
                        case OBDELIXRibbonButton button:
                            {
                                // Only controls whose Tag is 0 are switched; others keep their
                                // current state. continue and break here both move on to the next
                                // control.
                                if (button.AsType<OBDELIXRibbonButton>() is { } obdelixRibbonButton && obdelixRibbonButton.Tag == 0)
                                    obdelixRibbonButton.Enabled = state;
                                continue;
                            }
                        case OBDELIXRibbonSplitButton button:
                            {
                                if (button.AsType<OBDELIXRibbonSplitButton>() is { } obdelixRibbonSplitButton && obdelixRibbonSplitButton.Tag == 0)
                                    obdelixRibbonSplitButton.Enabled = state;
                                break;
                            }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Caller entry point: sets _FirstConnect before connecting on demand, returns false if no
        /// connection results, otherwise runs the named action on the active workbook with the
        /// optional range. Errors are logged, shown in a dialog and turned into false.
        /// </summary>
        public bool ExecAction(string action, Excel.Range range = null)
        {
            if (!MyApp.Manager.Connected)
            {
                MyApp.Manager._FirstConnect = true;
                MyApp.Manager.Connect();
            }

            if (!MyApp.Manager.Connected)
                return false;

            try
            {
                MyApp.Manager.AddInActions.ExecAction(action, MyApp.ExcelApp.ActiveWorkbook, range);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Exception while executing the action: " + action + " using macro");
                TaskDialog.Show("Actions", ResModule.LoadResString(206), ex, TaskDialogIcon.SecurityError);
            }
            return false;
        }

        /// <summary>
        /// Despite its name, it refreshes only the active workbook: each worksheet's used range is
        /// passed in turn to "AutoRefresh Sheets".
        /// </summary>
        public bool RefreshAllWorkbooks()
        {
            if (!MyApp.Manager.Connected)
            {
                MyApp.Manager._FirstConnect = true;
                MyApp.Manager.Connect();
            }

            if (!MyApp.Manager.Connected)
                return false;

            try
            {
                Excel.Workbook workbook = MyApp.ExcelApp.ActiveWorkbook;
                // The query is deferred; the worksheets are read while the foreach below runs, so
                // errors there reach the same catch.
                var used = from Excel.Worksheet sheet in workbook.Worksheets select sheet.UsedRange;

                foreach (Excel.Range range in used)
                    MyApp.Manager.AddInActions.ExecAction("AutoRefresh Sheets", workbook, range);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error refreshing all workbooks using macro");
                TaskDialog.Show("Workbooks", ResModule.LoadResString(263), ex, TaskDialogIcon.SecurityError);
            }
            return false;
        }

        /// <summary>
        /// With a range, only that range is processed, in properties or data mode from dataKind.
        /// Without one, the active worksheet's config is rewritten to refresh that single sheet,
        /// saved, and data is updated at once.
        /// </summary>
        public bool RefreshActiveSheet(Excel.Range range = null, int refreshInterval = 0, RefreshDataKind dataKind = RefreshDataKind.Data)
        {
            if (!MyApp.Manager.Connected)
            {
                MyApp.Manager._FirstConnect = true;
                MyApp.Manager.Connect();
            }

            if (!MyApp.Manager.Connected) return false;

            try
            {
                Excel.Workbook workbook = MyApp.ExcelApp.ActiveWorkbook;
                if (range != null)
                {
                    // If the range is specified, refresh only the range
                    var regionMode = dataKind == RefreshDataKind.Properties ? RegionMode.Properties : RegionMode.Data;
                    MyApp.Manager.AddInActions.ProcessRange(range, regionMode, true, "Refresh");
                }
                else
                {
                    // Refresh the active sheet else
                    MyApp.Manager.RefreshOptions.Reset();
                    // Only work on Worksheets, not on Charts
                    Excel.Worksheet worksheet = (Excel.Worksheet)(workbook.ActiveSheet);
                    ExcelConfig excelcfg = new ExcelConfig(workbook);
                    excelcfg.SetSheetState(worksheet.Name, true);
                    excelcfg.WorkSheets = true;
                    // Auto refresh is stored as on only for a positive interval; 0 saves the sheet
                    // as a one-time refresh.
                    excelcfg.AutoRefresh = refreshInterval > 0;
                    excelcfg.SheetsValue = worksheet.Name;
                    excelcfg.RefreshIntervalValue = refreshInterval;
                    excelcfg.DataKind = dataKind;
                    excelcfg.AllSheets = false;
                    excelcfg.SaveConfig(workbook); // Save cfg before execaction so that timer interval will be effected on refresh!
                    RefreshDataOptions refreshOptions = new RefreshDataOptions()
                    {
                        SelExcelConfig = excelcfg,
                        SelBlockRefresh = false,
                        DataKind = dataKind,
                        SelWorkSheets = false,
                        SelRefreshInterval = excelcfg.RefreshIntervalValue
                    };
                    MyApp.Manager.RefreshOptions = refreshOptions;
                    MyApp.Manager.AddInActions.UpdateData(workbook, refreshOptions.SelExcelConfig.DataKind); // Force call UpdateData so GdmCachedHelper can reset!
                    if (refreshInterval > 0)
                    {
                        if (RefreshTimer == null)
                            CreateRefreshTimer();
                        // Minutes converted to milliseconds, minus 20000; 2 minutes gives 2 * 60 *
                        // 1000 - 20000 = 100000 ms. With interval 0 the timer is left unchanged.
                        RefreshTimer.Interval = MyApp.Manager.RefreshOptions.SelRefreshInterval * 60 * 1000 - 20000;
                        RefreshTimer.Enabled = true;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error refreshing active sheet using macro");
                TaskDialog.Show("Workbooks", ResModule.LoadResString(263), ex, TaskDialogIcon.SecurityError);
            }
            return false;
        }

        /// <summary>
        /// Only the comment-marker refresh is done here; returns true when connected even if no
        /// marker is found and nothing is refreshed.
        /// </summary>
        public bool RefreshActiveWorkbook()
        {
            if (!MyApp.Manager.Connected)
            {
                MyApp.Manager._FirstConnect = true;
                MyApp.Manager.Connect();
            }

            if (!MyApp.Manager.Connected)
                return false;

            try
            {
                bool comments = false;
                Object naValue = Type.Missing;
                Excel.Workbook workbook = MyApp.ExcelApp.ActiveWorkbook;
                // Check for comments in the active workbook, if Autorefresh is set
                foreach (Excel.Worksheet sheet in workbook.Worksheets)
                {
                    // Same marker scan as ProcessWorkbook: trimmed, upper-cased, first match ends
                    // both loops.
                    for (int i = 1; i <= sheet.Comments.Count; i++)
                    {
                        if (sheet.Comments[i].Text(naValue, naValue, naValue).Trim().ToUpper().Contains("GDM_AUTOREFRESH"))
                        {
                            comments = true;
                            break;
                        }
                    }
                    if (comments)
                        break;
                }
                if (comments)
                    MyApp.Manager.AddInActions.ExecAction("AutoRefresh", workbook, null);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Error refreshing active workbook using macro");
                TaskDialog.Show("Workbooks", ResModule.LoadResString(263), ex, TaskDialogIcon.SecurityError);
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes every ribbon control, image list, context-menu
            // item and the Excel events component created with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call always runs, also when disposing is false or components is null.
            base.Dispose(disposing);
        }

        #region *** Deigner Code ***

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GdmAddinModule));
            DGTab = new OBDELIXRibbonTab(components);
            grpServer = new OBDELIXRibbonGroup(components);
            btnConnect = new OBDELIXRibbonButton(components);
            imageList2 = new ImageList(components);
            btnServerStatus = new OBDELIXRibbonButton(components);
            imageList1 = new ImageList(components);
            btnSocketStatus = new OBDELIXRibbonButton(components);
            grpData = new OBDELIXRibbonGroup(components);
            btnQuickData = new OBDELIXRibbonButton(components);
            splitBtnData = new OBDELIXRibbonSplitButton(components);
            obdelixRibbonMenu1 = new OBDELIXRibbonMenu(components);
            btnData = new OBDELIXRibbonButton(components);
            btnProperties = new OBDELIXRibbonButton(components);
            btnCalendar = new OBDELIXRibbonButton(components);
            splitBtnSave = new OBDELIXRibbonSplitButton(components);
            obdelixRibbonMenu2 = new OBDELIXRibbonMenu(components);
            btnSave = new OBDELIXRibbonButton(components);
            btnCreateData = new OBDELIXRibbonButton(components);
            btnCreateModel = new OBDELIXRibbonButton(components);
            btnConvert = new OBDELIXRibbonButton(components);
            btnArray = new OBDELIXRibbonButton(components);
            btnRefresh = new OBDELIXRibbonButton(components);
            grpTools = new OBDELIXRibbonGroup(components);
            btnServers = new OBDELIXRibbonButton(components);
            spltOptions = new OBDELIXRibbonSplitButton(components);
            obdelixRibbonMenu4 = new OBDELIXRibbonMenu(components);
            btnGenPref = new OBDELIXRibbonButton(components);
            spltBtnHelp = new OBDELIXRibbonSplitButton(components);
            obdelixRibbonMenu3 = new OBDELIXRibbonMenu(components);
            btnHelp = new OBDELIXRibbonButton(components);
            obdelixRibbonMenuSeparator2 = new OBDELIXRibbonMenuSeparator(components);
            btnTechSupport = new OBDELIXRibbonButton(components);
            btnProdLicensing = new OBDELIXRibbonButton(components);
            obdelixRibbonMenuSeparator1 = new OBDELIXRibbonMenuSeparator(components);
            btnAbout = new OBDELIXRibbonButton(components);
            obdelixExcelAppEvents1 = new OBDELIXExcelAppEvents(components);
            // 
            // DGTab
            // 
            DGTab.Caption = "Ixdevia";
            DGTab.Controls.Add(grpServer);
            DGTab.Controls.Add(grpData);
            DGTab.Controls.Add(grpTools);
            DGTab.Id = "TabObteTo";
            DGTab.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            DGTab.Shared = true;
            // 
            // grpServer
            // 
            grpServer.Caption = "Server";
            grpServer.Controls.Add(btnConnect);
            grpServer.Controls.Add(btnServerStatus);
            grpServer.Controls.Add(btnSocketStatus);
            grpServer.Id = "obdelixRibbonGroup_77879ef6d06443a69ead08b22e0570e8";
            grpServer.ImageTransparentColor = Color.Transparent;
            grpServer.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            // 
            // btnConnect
            // 
            btnConnect.Caption = "Connect";
            btnConnect.Id = "obdelixRibbonButton_96482645609b48fcb118eef376037c71";
            btnConnect.ImageList = imageList2;
            btnConnect.ImageTransparentColor = Color.Transparent;
            btnConnect.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnConnect.ScreenTip = "Connect";
            btnConnect.Size = OBDELIXRibbonXControlSize.Large;
            btnConnect.SuperTip = "Connect to the server";
            btnConnect.OnClick += new OBDELIXRibbonOnAction_EventHandler(btnConnect_OnClick);
            // 
            // imageList2
            // 
            imageList2.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            imageList2.TransparentColor = Color.Transparent;
            imageList2.Images.SetKeyName(0, "Save.png");
            imageList2.Images.SetKeyName(1, "RunWorkflow.png");
            // 
            // btnServerStatus
            // 
            btnServerStatus.Caption = "Server Status";
            btnServerStatus.Id = "obdelixRibbonButton_82f49b337f9541d6a384b46038e49ffd";
            btnServerStatus.ImageList = imageList1;
            btnServerStatus.ImageTransparentColor = Color.Transparent;
            btnServerStatus.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnServerStatus.ShowCaption = false;
            // 
            // imageList1
            // 
            imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "Save16.png");
            imageList1.Images.SetKeyName(1, "Array16.png");
            imageList1.Images.SetKeyName(2, "RunQuery16.png");
            imageList1.Images.SetKeyName(3, "NewRiskPosition16.png");
            imageList1.Images.SetKeyName(4, "RiskPositions16.png");
            imageList1.Images.SetKeyName(5, "RiskReports16.png");
            imageList1.Images.SetKeyName(6, "SaveModel16.png");
            // 
            // btnSocketStatus
            // 
            btnSocketStatus.Caption = "Socket Status";
            btnSocketStatus.Id = "obdelixRibbonButton_7637f480facc4084b0e3e6519bd721e7";
            btnSocketStatus.ImageList = imageList1;
            btnSocketStatus.ImageTransparentColor = Color.Transparent;
            btnSocketStatus.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnSocketStatus.ShowCaption = false;
            btnSocketStatus.Visible = false;
            // 
            // grpData
            // 
            grpData.Caption = "Data";
            grpData.Controls.Add(btnQuickData);
            grpData.Controls.Add(splitBtnData);
            grpData.Controls.Add(splitBtnSave);
            grpData.Controls.Add(btnCreateModel);
            grpData.Controls.Add(btnConvert);
            grpData.Controls.Add(btnArray);
            grpData.Controls.Add(btnRefresh);
            grpData.Id = "obdelixRibbonGroup_ff3b8d06b19046dab3d46840fb64cf9f";
            grpData.ImageTransparentColor = Color.Transparent;
            grpData.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            // 
            // btnQuickData
            // 
            btnQuickData.Caption = "Quick Data";
            btnQuickData.Id = "obdelixRibbonButton_7517f4f743ff4c9cabb17535c7023f52";
            btnQuickData.ImageList = imageList2;
            btnQuickData.ImageTransparentColor = Color.Transparent;
            btnQuickData.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnQuickData.ScreenTip = "Quick Data";
            btnQuickData.Size = OBDELIXRibbonXControlSize.Large;
            btnQuickData.SuperTip = "Select models and read timeseries data";
            btnQuickData.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // splitBtnData
            // 
            splitBtnData.Caption = "Data";
            splitBtnData.Controls.Add(obdelixRibbonMenu1);
            splitBtnData.Id = "obdelixRibbonSplitButton_8edeb3c0ce574309901e481ba9b3459a";
            splitBtnData.ImageList = imageList2;
            splitBtnData.ImageTransparentColor = Color.Transparent;
            splitBtnData.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            splitBtnData.ScreenTip = "Select Data";
            splitBtnData.Size = OBDELIXRibbonXControlSize.Large;
            splitBtnData.SuperTip = "Search for models in GDM and retrieve timeSeries data";
            splitBtnData.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // obdelixRibbonMenu1
            // 
            obdelixRibbonMenu1.Caption = "obdelixRibbonMenu1";
            obdelixRibbonMenu1.Controls.Add(btnData);
            obdelixRibbonMenu1.Controls.Add(btnProperties);
            obdelixRibbonMenu1.Controls.Add(btnCalendar);
            obdelixRibbonMenu1.Id = "obdelixRibbonMenu_d0464462c89845938c9df05f344c2ac6";
            obdelixRibbonMenu1.ImageTransparentColor = Color.Transparent;
            obdelixRibbonMenu1.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            // 
            // btnData
            // 
            btnData.Caption = "Select Data";
            btnData.Id = "obdelixRibbonButton_5d06069bbca043e3bf03d576e12dd2ac";
            btnData.ImageList = imageList1;
            btnData.ImageTransparentColor = Color.Transparent;
            btnData.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnData.ScreenTip = "Select Data";
            btnData.SuperTip = "Search for models in GDM and retrieve timeSeries data";
            btnData.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // btnProperties
            // 
            btnProperties.Caption = "Select Properties";
            btnProperties.Id = "obdelixRibbonButton_29a02d21ff144e8996fd00e2402367cf";
            btnProperties.ImageList = imageList1;
            btnProperties.ImageTransparentColor = Color.Transparent;
            btnProperties.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnProperties.ScreenTip = "Select Properties";
            btnProperties.SuperTip = "Search for models in GDM and retrieve model/profile/collection/events/identities properties data";
            btnProperties.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // btnCalendar
            // 
            btnCalendar.Caption = "Select Calendars";
            btnCalendar.Id = "obdelixRibbonButton_e308a3015ff1445ca5dcaee0ff1533b4";
            btnCalendar.ImageList = imageList1;
            btnCalendar.ImageTransparentColor = Color.Transparent;
            btnCalendar.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnCalendar.ScreenTip = "Select Calendars";
            btnCalendar.SuperTip = "Select holiday and rollover calendars";
            btnCalendar.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // splitBtnSave
            // 
            splitBtnSave.Caption = "Save";
            splitBtnSave.Controls.Add(obdelixRibbonMenu2);
            splitBtnSave.Id = "obdelixRibbonSplitButton_9225d550612f444da93b2ac1bed6ac25";
            splitBtnSave.ImageList = imageList2;
            splitBtnSave.ImageTransparentColor = Color.Transparent;
            splitBtnSave.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            splitBtnSave.ScreenTip = "Save";
            splitBtnSave.Size = OBDELIXRibbonXControlSize.Large;
            splitBtnSave.SuperTip = "Save timeseries data or properties data";
            splitBtnSave.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // obdelixRibbonMenu2
            // 
            obdelixRibbonMenu2.Caption = "obdelixRibbonMenu2";
            obdelixRibbonMenu2.Controls.Add(btnSave);
            obdelixRibbonMenu2.Controls.Add(btnCreateData);
            obdelixRibbonMenu2.Id = "obdelixRibbonMenu_9a8d55af683a4dd79d783199af968f77";
            obdelixRibbonMenu2.ImageTransparentColor = Color.Transparent;
            obdelixRibbonMenu2.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            // 
            // btnSave
            // 
            btnSave.Caption = "Save";
            btnSave.Id = "obdelixRibbonButton_33ed0ede375846918281290317242c7d";
            btnSave.ImageList = imageList1;
            btnSave.ImageTransparentColor = Color.Transparent;
            btnSave.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnSave.ScreenTip = "Save";
            btnSave.SuperTip = "Save timeseries data or properties data";
            btnSave.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // btnCreateData
            // 
            btnCreateData.Caption = "Create Data";
            btnCreateData.Id = "obdelixRibbonButton_6590f2f7f6ac4ddda8d59320999a718f";
            btnCreateData.ImageList = imageList1;
            btnCreateData.ImageTransparentColor = Color.Transparent;
            btnCreateData.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnCreateData.ScreenTip = "Create Data";
            btnCreateData.SuperTip = "Create data from the model information provided";
            btnCreateData.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // btnCreateModel
            // 
            btnCreateModel.Caption = "Create Model";
            btnCreateModel.Id = "obdelixRibbonButton_f3f24e00c3b44645b3626d226d06bac9";
            btnCreateModel.ImageList = imageList1;
            btnCreateModel.ImageTransparentColor = Color.Transparent;
            btnCreateModel.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnCreateModel.ScreenTip = "Create Model";
            btnCreateModel.SuperTip = "Create model(s) for a template";
            btnCreateModel.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // btnConvert
            // 
            btnConvert.Caption = "Convert";
            btnConvert.Id = "obdelixRibbonButton_fcecd21ab6c14400b56893da4935e07f";
            btnConvert.ImageList = imageList1;
            btnConvert.ImageTransparentColor = Color.Transparent;
            btnConvert.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnConvert.ScreenTip = "Convert data";
            btnConvert.SuperTip = "Apply conversion for the selected model";
            btnConvert.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // btnArray
            // 
            btnArray.Caption = "Array";
            btnArray.Id = "obdelixRibbonButton_d0a45dfdd1964f9599a4027ab44bb3ba";
            btnArray.ImageList = imageList1;
            btnArray.ImageTransparentColor = Color.Transparent;
            btnArray.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnArray.ScreenTip = "Array";
            btnArray.SuperTip = "Refresh the data of array formula and select the bounds";
            btnArray.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // btnRefresh
            // 
            btnRefresh.Caption = "Refresh";
            btnRefresh.Id = "obdelixRibbonButton_ec8228c6b618452892c778a10c27d16c";
            btnRefresh.ImageList = imageList2;
            btnRefresh.ImageTransparentColor = Color.Transparent;
            btnRefresh.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnRefresh.ScreenTip = "Refresh Gdm data";
            btnRefresh.Size = OBDELIXRibbonXControlSize.Large;
            btnRefresh.SuperTip = "Refresh timeseries data or properties data";
            btnRefresh.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // grpTools
            // 
            grpTools.Caption = "Tools";
            grpTools.Controls.Add(btnServers);
            grpTools.Controls.Add(spltOptions);
            grpTools.Controls.Add(spltBtnHelp);
            grpTools.Id = "obdelixRibbonGroup_5510ce0e09fd49c699c62ac9bf042254";
            grpTools.ImageTransparentColor = Color.Transparent;
            grpTools.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            // 
            // btnServers
            // 
            btnServers.Caption = "Servers";
            btnServers.Id = "obdelixRibbonButton_f9e0a15a557f48f88ce38b17e3bc1d5f";
            btnServers.ImageList = imageList1;
            btnServers.ImageTransparentColor = Color.Transparent;
            btnServers.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnServers.ScreenTip = "Servers";
            btnServers.SuperTip = "Server Registrations";
            btnServers.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // spltOptions
            // 
            spltOptions.Caption = "Options";
            spltOptions.Controls.Add(obdelixRibbonMenu4);
            spltOptions.Id = "obdelixRibbonSplitButton_3ee25053593b4cc48bf0ab060339924b";
            spltOptions.ImageList = imageList1;
            spltOptions.ImageTransparentColor = Color.Transparent;
            spltOptions.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            spltOptions.ScreenTip = "Options";
            spltOptions.SuperTip = "Customize the options";
            spltOptions.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // obdelixRibbonMenu4
            // 
            obdelixRibbonMenu4.Caption = "obdelixRibbonMenu4";
            obdelixRibbonMenu4.Controls.Add(btnGenPref);
            obdelixRibbonMenu4.Id = "obdelixRibbonMenu_8ad4b9a07d4845a49fefdad8f4e3aa59";
            obdelixRibbonMenu4.ImageTransparentColor = Color.Transparent;
            obdelixRibbonMenu4.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            // 
            // btnGenPref
            // 
            btnGenPref.Caption = "Generate Preferences";
            btnGenPref.Id = "obdelixRibbonButton_e753a68dce464fec9311b6d5cbfff5d5";
            btnGenPref.ImageList = imageList1;
            btnGenPref.ImageTransparentColor = Color.Transparent;
            btnGenPref.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnGenPref.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // spltBtnHelp
            // 
            spltBtnHelp.Caption = "Help";
            spltBtnHelp.Controls.Add(obdelixRibbonMenu3);
            spltBtnHelp.Id = "obdelixRibbonSplitButton_87469f6ee45f4afa8da81801db2c8436";
            spltBtnHelp.ImageList = imageList1;
            spltBtnHelp.ImageTransparentColor = Color.Transparent;
            spltBtnHelp.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            spltBtnHelp.ScreenTip = "DataManager Add-In Help";
            spltBtnHelp.SuperTip = "Contains commands to display online help for user guide, licensing and technical support";
            spltBtnHelp.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // obdelixRibbonMenu3
            // 
            obdelixRibbonMenu3.Caption = "obdelixRibbonMenu3";
            obdelixRibbonMenu3.Controls.Add(btnHelp);
            obdelixRibbonMenu3.Controls.Add(obdelixRibbonMenuSeparator2);
            obdelixRibbonMenu3.Controls.Add(btnTechSupport);
            obdelixRibbonMenu3.Controls.Add(btnProdLicensing);
            obdelixRibbonMenu3.Controls.Add(obdelixRibbonMenuSeparator1);
            obdelixRibbonMenu3.Controls.Add(btnAbout);
            obdelixRibbonMenu3.Id = "obdelixRibbonMenu_a027b664d4db4844855eb59e014e0bf7";
            obdelixRibbonMenu3.ImageTransparentColor = Color.Transparent;
            obdelixRibbonMenu3.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            // 
            // btnHelp
            // 
            btnHelp.Caption = "DataManager Add-In Help";
            btnHelp.Id = "obdelixRibbonButton_9e19a161f0724aeca7105fc1205eac40";
            btnHelp.ImageList = imageList1;
            btnHelp.ImageTransparentColor = Color.Transparent;
            btnHelp.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnHelp.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // obdelixRibbonMenuSeparator2
            // 
            obdelixRibbonMenuSeparator2.Id = "obdelixRibbonMenuSeparator_e778f0706dcd4fb2869de823a5c6bed7";
            obdelixRibbonMenuSeparator2.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            // 
            // btnTechSupport
            // 
            btnTechSupport.Caption = "Technical Support";
            btnTechSupport.Id = "obdelixRibbonButton_201415521ca541c18b157785369f3754";
            btnTechSupport.ImageList = imageList1;
            btnTechSupport.ImageTransparentColor = Color.Transparent;
            btnTechSupport.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnTechSupport.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // btnProdLicensing
            // 
            btnProdLicensing.Caption = "Product Licensing";
            btnProdLicensing.Id = "obdelixRibbonButton_f7d3e18d1bef49ed9729620ad85c0bb1";
            btnProdLicensing.ImageList = imageList1;
            btnProdLicensing.ImageTransparentColor = Color.Transparent;
            btnProdLicensing.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnProdLicensing.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // obdelixRibbonMenuSeparator1
            // 
            obdelixRibbonMenuSeparator1.Id = "obdelixRibbonMenuSeparator_0401e6a9331044b38172b04d10d7ef51";
            obdelixRibbonMenuSeparator1.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            // 
            // btnAbout
            // 
            btnAbout.Caption = "About DataManager Add-In";
            btnAbout.Id = "obdelixRibbonButton_fc282707432f4425ace61b67324da6b5";
            btnAbout.ImageList = imageList1;
            btnAbout.ImageTransparentColor = Color.Transparent;
            btnAbout.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            btnAbout.OnClick += new OBDELIXRibbonOnAction_EventHandler(OnAction);
            // 
            // obdelixExcelAppEvents1
            // 
            obdelixExcelAppEvents1.WorkbookOpen += obdelixExcelAppEvents1_WorkbookOpen;
            obdelixExcelAppEvents1.WorkbookActivate += obdelixExcelAppEvents1_WorkbookActivate;
            obdelixExcelAppEvents1.WorkbookDeactivate += obdelixExcelAppEvents1_WorkbookDeactivate;
            obdelixExcelAppEvents1.WorkbookBeforeClose += obdelixExcelAppEvents1_WorkbookBeforeClose;
            obdelixExcelAppEvents1.CommandBarsUpdate += obdelixExcelAppEvents1_CommandBarsUpdate;
            // 
            // OBDELIXAddinModule
            // 
            AddinName = "ObteTo.Gdm.ExcelAddIn";
            Description = "Veldelia DataManager ExcelAdd-In";
            Namespace = "ObteTo.ExcelAddIns";
            RegisterForAllUsers = true;
            SupportedApps = OBDELIXOfficeHostApp.ohaExcel;
            AddinInitialize += new OBDELIXEvents_EventHandler(GdmAddinModule_AddinInitialize);
            AddinStartupComplete += new OBDELIXEvents_EventHandler(GdmAddinModule_AddinStartupComplete);
            AddinFinalize += new OBDELIXEvents_EventHandler(GdmAddinModule_AddinFinalize);
        }
        #endregion
    }
}
