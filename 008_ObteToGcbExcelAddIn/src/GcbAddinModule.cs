/*
 * Builds an Excel ribbon tab holding one group of server, data and help commands, and routes their
 * clicks to connection, layout, read, delete and help actions. The constructor creates the
 * controls and fills two image lists from global resources. It then hands the container, image
 * lists, tab and group to MyApp.IdeExcel before assigning button images. One click handler
 * dispatches by control Id: layout, settings and help commands run at once, while the rest connect
 * on demand and then require either no active-instance option or an online server. Internal status
 * methods repaint the connect, server and socket buttons, and a command-bar event enables the
 * group only while a workbook is open. On unload the module unsubscribes, clears cached curves and
 * changes, disconnects and releases the Excel application object.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ObroVik.MSO;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Office;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Ixbetia.WinACL;

namespace ObteTo.Gcb.ExcelAddIn
{
    /// <summary>
    /// The fixed Guid and ProgId are what COM registration in AddinRegister and AddinUnregister
    /// records, so changing them makes Excel treat the module as a different add-in.
    /// </summary>
    [Guid("F09A07F5-295C-4557-8EB4-DD1F79B41EAC")]
    [ProgId("ObteTo.Gcb.ExcelAddIn.AddinModule")]
    public class GcbAddinModule : OBDELIXAddinModule, IGcbAddIn
    {
        #region Fields

        /// <summary>
        /// Owns every ribbon control and image list created in InitializeComponent, is shared with
        /// MyApp.IdeExcel, and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The ribbon tab whose direct groups ChangeButtonState scans when enabling or disabling
        /// commands.
        /// </summary>
        private OBDELIXRibbonTab DGTab;
        /// <summary>
        /// Its caption "Curve Builder Tools" is the text ChangeButtonState matches, so renaming it
        /// stops the workbook-dependent enabling.
        /// </summary>
        private OBDELIXRibbonGroup grpServer;
        private OBDELIXRibbonButton btnConnect;
        /// <summary>
        /// 16x16 image list used by most buttons; images are looked up by their numeric resource
        /// key rendered as a string.
        /// </summary>
        private ImageList imageList1;
        private OBDELIXRibbonButton btnSearch;
        private OBDELIXRibbonButton btnUpload;
        private OBDELIXRibbonButton btnAbout;
        private OBDELIXRibbonButton btnSettings;
        private OBDELIXRibbonButton btnRefresh;
        private OBDELIXRibbonMenu btnLayout;
        private OBDELIXRibbonButton btnProductsLyt;
        private OBDELIXRibbonButton btnCDLyt;
        private OBDELIXRibbonMenu btnReadMenu;
        private OBDELIXRibbonButton btnReadProd;
        private OBDELIXRibbonButton btnReadContract;
        private OBDELIXRibbonMenu btnDelMenu;
        private OBDELIXRibbonButton btnDelProd;
        private OBDELIXRibbonButton btnDelContract;
        private OBDELIXExcelAppEvents obdelixExcelAppEvents1;
        private OBDELIXRibbonSplitButton spltBtnHelp;
        private OBDELIXRibbonMenu obdelixRibbonMenu1;
        private OBDELIXRibbonButton btnHelp;
        private OBDELIXRibbonButton btnTechSupport;
        private OBDELIXRibbonButton btnProdLicensing;
        private OBDELIXRibbonMenuSeparator obdelixRibbonMenuSeparator1;
        private OBDELIXRibbonMenuSeparator obdelixRibbonMenuSeparator2;
        /// <summary>
        /// 32x32 image list holding only the two connect-button images, swapped by
        /// RefreshButtonState.
        /// </summary>
        private ImageList imageList2;
        private OBDELIXRibbonButton btnConvert;
        private OBDELIXRibbonButton btnServerStatus;
        private OBDELIXRibbonButton btnSocketStatus;
        private OBDELIXRibbonSeparator obdelixRibbonSeparator1;
        private OBDELIXRibbonMenu btnFCLyt;
        private OBDELIXRibbonButton btnSingleFCLyt;
        private OBDELIXRibbonButton btnMultipleFCLyt;
        #endregion

        #region Constructor

        public GcbAddinModule()
        {
            // Any failure during startup is logged and swallowed, so Excel still loads the add-in
            // even if the ribbon is only partly set up.
            try
            {
                Logger.Add(LoggingLevel.Information, "Loading GcbRT addin");
                System.Windows.Forms.Application.EnableVisualStyles();
                // Must run first: it creates the image lists and buttons that the next two calls
                // fill and configure.
                InitializeComponent();
                InitializeOfficeComponents();
                InitializeRibbonMenu();
            }
            catch (Exception e)
            {
                Logger.Add(e, "GdmAddinModule");
            }
        }

        #endregion

        #region Methods

        private void InitializeOfficeComponents()
        {
            Logger.Add(LoggingLevel.Information, "Initializing ribbon image lists");
            // Images are added under keys derived from these numbers; every IndexOfKey lookup in
            // this class must use a number that appears in one of these arrays.
            GlobalResources.AddGlbResImages(imageList1, new[] {902, 915, 834, 804, 1868, 560, 903, 1759, 919, 1155, 1235, 1237, 774, 1050, 1059, 1444, 922, 947, 932, 930, 948, 931});
            // Only the two connect-button images are loaded in large size, because btnConnect is
            // the only large control.
            GlobalResources.AddGlbResImages(imageList2, new[] { 902, 915}, ImageSize.Large);

            Logger.Add(LoggingLevel.Information, "Initializing office components");
            // Publishes the ribbon objects so other parts of the program can add controls to this
            // tab and group.
            MyApp.IdeExcel.Components = components;
            MyApp.IdeExcel.SmallImageList = imageList1;
            MyApp.IdeExcel.LargeImageList = imageList2;
            MyApp.IdeExcel.HomeRibbonTab = DGTab;
            MyApp.IdeExcel.ServerRibbonGroup = grpServer;
        }

        /// <summary>
        /// Runs after the image lists are filled; IndexOfKey returns -1 for a key that is absent,
        /// which would leave a button without an image.
        /// </summary>
        private void InitializeRibbonMenu()
        {
            btnConnect.Image = imageList2.Images.IndexOfKey(902.ToString());
            btnSearch.Image = imageList1.Images.IndexOfKey(834.ToString());
            btnRefresh.Image = imageList1.Images.IndexOfKey(804.ToString());
            btnUpload.Image = imageList1.Images.IndexOfKey(560.ToString());
            btnLayout.Image = imageList1.Images.IndexOfKey(1868.ToString());
            btnProductsLyt.Image = imageList1.Images.IndexOfKey(919.ToString());
            btnCDLyt.Image = imageList1.Images.IndexOfKey(1155.ToString());
            btnFCLyt.Image = imageList1.Images.IndexOfKey(1235.ToString());
            btnFCLyt.Image = imageList1.Images.IndexOfKey(1235.ToString());
            btnReadMenu.Image = imageList1.Images.IndexOfKey(1237.ToString());
            btnReadProd.Image = imageList1.Images.IndexOfKey(919.ToString());
            btnReadContract.Image = imageList1.Images.IndexOfKey(1155.ToString());
            btnDelMenu.Image = imageList1.Images.IndexOfKey(774.ToString());
            btnDelProd.Image = imageList1.Images.IndexOfKey(919.ToString());
            btnDelContract.Image = imageList1.Images.IndexOfKey(1155.ToString());
            btnSettings.Image = imageList1.Images.IndexOfKey(903.ToString());
            // The chained assignment gives the split button and its first menu item the same
            // image.
            btnHelp.Image = spltBtnHelp.Image = imageList1.Images.IndexOfKey(1050.ToString());
            btnTechSupport.Image = btnProdLicensing.Image = imageList1.Images.IndexOfKey(1059.ToString());
            btnConvert.Image = imageList1.Images.IndexOfKey(1444.ToString());
            btnServerStatus.Image = imageList1.Images.IndexOfKey(932.ToString());
            btnSocketStatus.Image = imageList1.Images.IndexOfKey(931.ToString());
        }

        protected override void OnHostApplicationInitialized()
        {
            base.OnHostApplicationInitialized();
            // HostApplication is only available once the host has initialized, so it is stored
            // here rather than in the constructor.
            MyApp.IdeExcel.HostApp = this.HostApplication;
        }

        /// <summary>
        /// Creates the container lazily when the base class asks before InitializeComponent has
        /// run.
        /// </summary>
        public override IContainer GetContainer() => components ?? (components = new Container());

        [ComRegisterFunction]
        public static void AddinRegister(Type t)
        {
            OBDELIXRegister(t);
        }

        [ComUnregisterFunction]
        public static void AddinUnregister(Type t)
        {
            OBDELIXUnregister(t);
        }

        /// <summary>
        /// Returns null when the base class's current instance is not a GcbAddinModule.
        /// </summary>
        public static GcbAddinModule CurrentInstance => OBDELIXAddinModule.CurrentInstance as GcbAddinModule;

        /// <summary>
        /// Toggles the connect button between Connect and Disconnect, each with its own large
        /// image, from the manager's current connection state.
        /// </summary>
        internal void RefreshButtonState()
        {
            if (MyApp.Manager.Connected)
            {
                btnConnect.Caption = "Disconnect";
                btnConnect.Image = imageList2.Images.IndexOfKey(915.ToString());
            }
            else
            {
                btnConnect.Caption = "Connect";
                btnConnect.Image = imageList2.Images.IndexOfKey(902.ToString());
            }

        }

        /// <summary>
        /// Online shows one image; when offline, a listening manager that is not disconnecting gets
        /// a different offline image than a manager that is idle or disconnecting.
        /// </summary>
        internal void SetSocketStatus(ConnectionStatus status)
        {
            if (status == ConnectionStatus.Online)
            {
                btnSocketStatus.ScreenTip = "Online";
                btnSocketStatus.Image = imageList1.Images.IndexOfKey(930.ToString());
            }
            else
            {
                if (MyApp.Manager.Listening && !MyApp.Manager.IsDisconnecting)
                {
                    btnSocketStatus.ScreenTip = "Offline";
                    btnSocketStatus.Image = imageList1.Images.IndexOfKey(948.ToString());
                }
                else
                {
                    btnSocketStatus.ScreenTip = "Offline";
                    btnSocketStatus.Image = imageList1.Images.IndexOfKey(931.ToString());
                }
            }
        }

        /// <summary>
        /// The tooltip is built from resource 118 when group policy hides server URLs and from 117,
        /// which also receives the server URI, otherwise.
        /// </summary>
        internal void SetServerStatus(ConnectionStatus status)
        {
            if (status == ConnectionStatus.Online)
            {
                btnServerStatus.Image = imageList1.Images.IndexOfKey(922.ToString());
                btnServerStatus.ScreenTip = GroupPolicies.HideServerUrls
                    ? ResModule.LoadResString(118, "Online", MyApp.Manager.ServerUri.Name, MyApp.Manager.IdeApp.Version)
                    : ResModule.LoadResString(117, "Online", MyApp.Manager.ServerUri.Name, MyApp.Manager.IdeApp.Version, MyApp.Manager.ServerUri.GetServerUri());
            }
            else
            {
                // A live connection whose server dropped is shown as Offline with server details;
                // no connection, or one being torn down, is shown plainly as Not Connected.
                if (MyApp.Manager.Connected && !MyApp.Manager.IsDisconnecting)
                {
                    btnServerStatus.Image = imageList1.Images.IndexOfKey(947.ToString());
                    btnServerStatus.ScreenTip = GroupPolicies.HideServerUrls
                        ? ResModule.LoadResString(118, "Offline", MyApp.Manager.ServerUri.Name, MyApp.Manager.IdeApp.Version)
                        : ResModule.LoadResString(117, "Offline", MyApp.Manager.ServerUri.Name, MyApp.Manager.IdeApp.Version, MyApp.Manager.ServerUri.GetServerUri());
                }
                else
                {
                    btnServerStatus.Image = imageList1.Images.IndexOfKey(932.ToString());
                    btnServerStatus.ScreenTip = "Not Connected";
                }
            }
        }

        #region Click Events

        /// <summary>
        /// Every ribbon button's OnClick is wired to this one handler, which branches on the
        /// component Id set in InitializeComponent.
        /// </summary>
        private void button_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            // The first switch holds commands that work without a server connection and returns
            // before any connect attempt.
            var component = (IADXRibbonComponent)sender;
            switch (component.Id)
            {
                case "btnConnect":
                    btnConnect_OnClick();
                    return;
                case "btnProductsLyt":
                    GcbHandler.DisplayProductLayout();
                    return;
                // The Layout submenu entry and the Single item both open the single-curve layout,
                // and Multiple passes false.
                case "btnFCLyt":
                case "btnSingleFCLyt":
                    GcbHandler.DisplayCurveLayout(true);
                    return;
                case "btnMultipleFCLyt":
                    GcbHandler.DisplayCurveLayout(false);
                    return;
                case "btnSettings":
                    MyApp.Manager.ShowOptions();
                    return;
                case "spltBtnHelp":
                case "btnHelp":
                case "btnTechSupport":
                case "btnProdLicensing":
                case "btnAbout":
                    // Help items are dispatched by caption rather than Id, so the split button
                    // with caption "Help" reaches the same branch as "CurveBuilder Help".
                    btnHelp_OnClick(component.Caption);
                    return;
            }

            // Connects on demand; if the attempt fails, MyApp.Connected stays false and the click
            // does nothing.
            if (!MyApp.Connected)
                MyApp.Connect();

            if (MyApp.Connected)
            {
                // Data commands run when the host app does not need an active instance, or when it
                // does and the server is online.
                if (!MyApp.IdeApp.Options.HasFlag(IdeAppOption.RequiresActiveInstance) ||
                    MyApp.Manager.ServerStatus == ConnectionStatus.Online)
                {
                    switch (component.Id)
                    {
                        case "btnSearch": GcbHandler.Search(); break;
                        case "btnRefresh":
                            GcbHandler.Refresh(); break;
                        case "btnUpload":
                            GcbHandler.Upload(); break;
                        case "btnCDLyt":
                            GcbHandler.DisplayContractLayout(); break;
                        case "btnConvert":
                            GcbHandler.Convert(); break;
                        case "btnReadProd":
                            GcbHandler.ReadProducts(); break;
                        case "btnReadContract":
                            GcbHandler.ReadContracts(); break;
                        case "btnDelProd":
                            GcbHandler.DeleteProducts(); break;
                        case "btnDelContract":
                            GcbHandler.DeleteContracts(); break;
                    }
                }
                else 
                {
                    // Checks are ordered network, then server, then socket, so the user sees the
                    // most basic failing cause first.
                    if (!NetworkStatusMonitor.IsNetworkAvailable())
                        TaskDialog.Show("Network Offline", ResModule.LoadResString(119), TaskDialogIcon.Warning);
                    else if (MyApp.Manager.ServerStatus != ConnectionStatus.Online)
                        TaskDialog.Show("Server Offline", ResModule.LoadResString(120), TaskDialogIcon.Warning);
                    else if (MyApp.Manager.Listening && MyApp.Manager.SocketStatus != ConnectionStatus.Online)
                        TaskDialog.Show("Socket Offline", ResModule.LoadResString(121), TaskDialogIcon.Warning);
                }
            }
        }

        private void btnConnect_OnClick()
        {
            // Clicking while disconnected connects; clicking while connected disconnects and, only
            // if that succeeds, drops subscriptions and cached data.
            if (!MyApp.Connected)
                MyApp.Connect();
            else if (MyApp.Disconnect(false))
            {
                //unsubscribe

                GcbRtd.CurrentInstance?.UnsubscribeUris();
                // Clearing curves and changes after unsubscribing keeps stale data from a previous
                // session from being reused on reconnect.
                MyApp.Curves.Clear();
                MyApp.Changes.Clear();
            }
            // Runs whether the connect or disconnect succeeded or not, so the caption always
            // reflects the real state.
            RefreshButtonState();
        }

        /// <summary>
        /// Caption strings must match the captions set in InitializeComponent exactly; an unmatched
        /// caption does nothing.
        /// </summary>
        private void btnHelp_OnClick(string caption)
        {
            switch (caption)
            {
                case "About CurveBuilder":
                    MyApp.Manager.ShowAbout();
                    break;
                case "CurveBuilder Help":
                case "Help":
                    // Only the help page needs a connection; if connecting fails the help is not
                    // shown.
                    if (!MyApp.Connected)
                    {
                        MyApp.Connect();
                        if (!MyApp.Connected)
                            return;
                    }
                    HelpManager.ShowHelp();
                    break;
                case "Product Licensing":
                    HelpManager.ShowLicensingLink();
                    break;
                case "Technical Support":
                    HelpManager.ShowSupportLink();
                    break;
            }
        }

        #endregion

        #region ADE events

        /// <summary>
        /// Runs when Excel unloads the add-in; the order is unsubscribe, clear caches, disconnect,
        /// then release COM objects.
        /// </summary>
        private void GcbAddinModule_AddinFinalize(object sender, EventArgs e)
        {
            Logger.Add(LoggingLevel.Information, "Unloading GcbRT addin");
            try
            {
                //unsubscribe
                GcbRtd.CurrentInstance?.UnsubscribeUris();
                MyApp.Curves.Clear();
                MyApp.Changes.Clear();

                // Passes true here, whereas the connect button passes false.
                MyApp.Disconnect(true);
                OfficeGlobals.ReleaseObject(MyApp.ExcelApp);
                // Collecting and waiting for finalizers lets released COM wrappers be finalized
                // before the add-in unloads.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Exception while unloading GcbRT addin");
            }
        }
        #endregion

        #region exceldbclient events

        /// <summary>
        /// Fires on Excel command-bar updates and recomputes whether the data commands should be
        /// enabled.
        /// </summary>
        private void obdelixExcelAppEvents1_CommandBarsUpdate(object sender, EventArgs e)
        {
            CommandBars commandBars = null;

            try
            {
                commandBars = MyApp.ExcelApp?.CommandBars;
                if (commandBars == null)
                    return;

                // Enabled only when the first control of the Standard command bar is enabled and
                // at least one workbook is open; for example, closing the last workbook makes
                // Count 0 and disables the group.
                var enabled = commandBars["Standard"].Controls[1].Enabled == true &&
                        MyApp.ExcelApp.Workbooks.Count > 0;

                ChangeButtonState(enabled);
            }
            catch (Exception ex)
            {
                Logger.Add(LoggingLevel.Error, ex, "Exception occurred in the commandbar update event");
            }
            finally
            {
                // The CommandBars reference is released even when the lookup throws, to avoid
                // holding a COM object.
                if (commandBars != null)
                    OfficeGlobals.ReleaseObject(commandBars);
            }
        }

        /// <summary>
        /// change the enabled state of the toolbar buttons dependending on whether there is a workbook loaded or not
        /// </summary>
        /// <param name="state">enabled state</param>
        private void ChangeButtonState(bool state)
        {
            // Only groups captioned "Curve Builder Tools" are touched, and only their direct
            // children; items inside menus follow their parent menu.
            foreach (var item in DGTab.Controls)
            {
                var tab = item.AsType<OBDELIXRibbonGroup>();
                if (tab != null && tab.Caption.Equals("Curve Builder Tools", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var c in tab.Controls)
                    {
                        if (c is OBDELIXRibbonButton)
                        {
                            var btn = c.AsType<OBDELIXRibbonButton>();
                            // Settings stays enabled so options can be changed with no workbook
                            // open, and controls whose Tag is non-zero are left alone.
                            if (btn != null && btn.Tag == 0 && !btn.Caption.Equals("Settings", StringComparison.OrdinalIgnoreCase))
                                btn.Enabled = state;
                        }
                        else if (c is OBDELIXRibbonSplitButton)
                        {
                            var btn = c.AsType<OBDELIXRibbonSplitButton>();
                            // The Help split button is likewise kept enabled regardless of
                            // workbook state.
                            if (btn != null && btn.Tag == 0 && !btn.Caption.Equals("Help", StringComparison.OrdinalIgnoreCase))
                                btn.Enabled = state;
                        }
                        else if (c is OBDELIXRibbonMenu)
                        {
                            var btn = c.AsType<OBDELIXRibbonMenu>();
                            if (btn != null && btn.Tag == 0)
                                btn.Enabled = state;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// execute an action
        /// </summary>
        /// <param name="action">action name (only supports Refresh, Upload, Save, Convert)</param>
        /// <param name="range">Range</param>
        /// <returns>true if succeed otherwise returns false</returns>
        public bool ExecAction(string action, Range range = null)
        {
            // Marks the connect as a first connect before trying, then gives up with false if the
            // manager is still not connected.
            if (!MyApp.Manager.Connected)
            {
                MyApp.Manager._FirstConnect = true;
                MyApp.Manager.Connect();
            }
            if (!MyApp.Manager.Connected)
                return false;

            try
            {
                // An action name not listed here does nothing, yet the method still returns true.
                switch (action)
                {
                    case "Refresh":
                        GcbHandler.Refresh(range);
                        break;
                    case "Upload":
                    case "Save":
                        GcbHandler.Upload(range);
                        break;
                    case "Convert":
                        GcbHandler.Convert(range);
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged with the action name and shown to the user, and the caller
                // receives false.
                Logger.Add(LoggingLevel.Error, ex, $"Exception while executing the action: {action} using macro");
                TaskDialog.Show("Actions", ResModule.LoadResString(206), ex);
            }

            return false;
        }

        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposing the container disposes every ribbon control and image list registered with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DGTab = new OBDELIXRibbonTab(components);
            grpServer = new OBDELIXRibbonGroup(components);
            btnConnect = new OBDELIXRibbonButton(components);
            imageList2 = new ImageList(components);
            btnServerStatus = new OBDELIXRibbonButton(components);
            imageList1 = new ImageList(components);
            btnSocketStatus = new OBDELIXRibbonButton(components);
            obdelixRibbonSeparator1 = new OBDELIXRibbonSeparator(components);
            btnSearch = new OBDELIXRibbonButton(components);
            btnRefresh = new OBDELIXRibbonButton(components);
            btnUpload = new OBDELIXRibbonButton(components);
            btnConvert = new OBDELIXRibbonButton(components);
            btnLayout = new OBDELIXRibbonMenu(components);
            btnProductsLyt = new OBDELIXRibbonButton(components);
            btnCDLyt = new OBDELIXRibbonButton(components);
            btnReadMenu = new OBDELIXRibbonMenu(components);
            btnReadProd = new OBDELIXRibbonButton(components);
            btnReadContract = new OBDELIXRibbonButton(components);
            btnDelMenu = new OBDELIXRibbonMenu(components);
            btnDelProd = new OBDELIXRibbonButton(components);
            btnDelContract = new OBDELIXRibbonButton(components);
            btnSettings = new OBDELIXRibbonButton(components);
            spltBtnHelp = new OBDELIXRibbonSplitButton(components);
            obdelixRibbonMenu1 = new OBDELIXRibbonMenu(components);
            btnHelp = new OBDELIXRibbonButton(components);
            obdelixRibbonMenuSeparator2 = new OBDELIXRibbonMenuSeparator(components);
            btnTechSupport = new OBDELIXRibbonButton(components);
            btnProdLicensing = new OBDELIXRibbonButton(components);
            obdelixRibbonMenuSeparator1 = new OBDELIXRibbonMenuSeparator(components);
            btnAbout = new OBDELIXRibbonButton(components);
            obdelixExcelAppEvents1 = new OBDELIXExcelAppEvents(components);
            btnFCLyt = new OBDELIXRibbonMenu(components);
            btnSingleFCLyt = new OBDELIXRibbonButton(components);
            btnMultipleFCLyt = new OBDELIXRibbonButton(components);
            // 
            // DGTab
            // 
            DGTab.Caption = "Ixdevia";
            DGTab.Controls.Add(grpServer);
            DGTab.Id = "TabObteTo";
            DGTab.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            DGTab.Shared = true;
            // 
            // grpServer
            // 
            grpServer.Caption = "Curve Builder Tools";
            grpServer.Controls.Add(btnConnect);
            grpServer.Controls.Add(btnServerStatus);
            grpServer.Controls.Add(btnSocketStatus);
            grpServer.Controls.Add(obdelixRibbonSeparator1);
            grpServer.Controls.Add(btnSearch);
            grpServer.Controls.Add(btnRefresh);
            grpServer.Controls.Add(btnUpload);
            grpServer.Controls.Add(btnConvert);
            grpServer.Controls.Add(btnLayout);
            grpServer.Controls.Add(btnReadMenu);
            grpServer.Controls.Add(btnDelMenu);
            grpServer.Controls.Add(btnSettings);
            grpServer.Controls.Add(spltBtnHelp);
            grpServer.Id = "obdelixRibbonGroup_a58891c00574448cbf8d1a493ebf0c66";
            grpServer.ImageTransparentColor = System.Drawing.Color.Transparent;
            grpServer.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            // 
            // btnConnect
            // 
            btnConnect.Caption = "Connect";
            btnConnect.Id = "btnConnect";
            btnConnect.ImageList = imageList2;
            btnConnect.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnConnect.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnConnect.Size = OBDELIXRibbonXControlSize.OBDELIXRibbonXControlSizeLarge;
            btnConnect.OnClick += button_OnClick;
            // 
            // imageList2
            // 
            imageList2.ColorDepth = ColorDepth.Depth32Bit;
            imageList2.ImageSize = new System.Drawing.Size(32, 32);
            imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnServerStatus
            // 
            btnServerStatus.Caption = "Server Status";
            btnServerStatus.Id = "obdelixRibbonButton_3e3de555fb4a46c5806c2f665a5f5a9e";
            btnServerStatus.ImageList = imageList1;
            btnServerStatus.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnServerStatus.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnServerStatus.ShowCaption = false;
            // 
            // imageList1
            // 
            imageList1.ColorDepth = ColorDepth.Depth32Bit;
            imageList1.ImageSize = new System.Drawing.Size(16, 16);
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnSocketStatus
            // 
            btnSocketStatus.Caption = "Socket Status";
            btnSocketStatus.Id = "obdelixRibbonButton_bde0809d9275418fa2af8519a57a0acf";
            btnSocketStatus.ImageList = imageList1;
            btnSocketStatus.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnSocketStatus.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnSocketStatus.ShowCaption = false;
            // 
            // obdelixRibbonSeparator1
            // 
            obdelixRibbonSeparator1.Id = "obdelixRibbonSeparator_5665d65c9ac54eb0a4838495124f8e95";
            obdelixRibbonSeparator1.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            // 
            // btnSearch
            // 
            btnSearch.Caption = "Search";
            btnSearch.Id = "btnSearch";
            btnSearch.ImageList = imageList1;
            btnSearch.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnSearch.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnSearch.OnClick += button_OnClick;
            // 
            // btnRefresh
            // 
            btnRefresh.Caption = "Refresh";
            btnRefresh.Id = "btnRefresh";
            btnRefresh.ImageList = imageList1;
            btnRefresh.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnRefresh.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnRefresh.OnClick += button_OnClick;
            // 
            // btnUpload
            // 
            btnUpload.Caption = "Upload";
            btnUpload.Id = "btnUpload";
            btnUpload.ImageList = imageList1;
            btnUpload.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnUpload.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnUpload.OnClick += button_OnClick;
            // 
            // btnConvert
            // 
            btnConvert.Caption = "Convert";
            btnConvert.Id = "btnConvert";
            btnConvert.ImageList = imageList1;
            btnConvert.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnConvert.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnConvert.OnClick += button_OnClick;
            // 
            // btnLayout
            // 
            btnLayout.Caption = "Layout";
            btnLayout.Controls.Add(btnProductsLyt);
            btnLayout.Controls.Add(btnCDLyt);
            btnLayout.Controls.Add(btnFCLyt);
            btnLayout.Id = "btnLayout";
            btnLayout.ImageList = imageList1;
            btnLayout.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnLayout.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            // 
            // btnProductsLyt
            // 
            btnProductsLyt.Caption = "Products";
            btnProductsLyt.Id = "btnProductsLyt";
            btnProductsLyt.ImageList = imageList1;
            btnProductsLyt.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnProductsLyt.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnProductsLyt.OnClick += button_OnClick;
            // 
            // btnCDLyt
            // 
            btnCDLyt.Caption = "Contracts";
            btnCDLyt.Id = "btnCDLyt";
            btnCDLyt.ImageList = imageList1;
            btnCDLyt.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnCDLyt.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnCDLyt.OnClick += button_OnClick;
            // 
            // btnReadMenu
            // 
            btnReadMenu.Caption = "Read";
            btnReadMenu.Controls.Add(btnReadProd);
            btnReadMenu.Controls.Add(btnReadContract);
            btnReadMenu.Id = "btnRead";
            btnReadMenu.ImageList = imageList1;
            btnReadMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnReadMenu.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            // 
            // btnReadProd
            // 
            btnReadProd.Caption = "Products";
            btnReadProd.Id = "btnReadProd";
            btnReadProd.ImageList = imageList1;
            btnReadProd.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnReadProd.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnReadProd.OnClick += button_OnClick;
            // 
            // btnReadContract
            // 
            btnReadContract.Caption = "Contracts";
            btnReadContract.Id = "btnReadContract";
            btnReadContract.ImageList = imageList1;
            btnReadContract.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnReadContract.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnReadContract.OnClick += button_OnClick;
            // 
            // btnDelMenu
            // 
            btnDelMenu.Caption = "Delete";
            btnDelMenu.Controls.Add(btnDelProd);
            btnDelMenu.Controls.Add(btnDelContract);
            btnDelMenu.Id = "btnDelMenu";
            btnDelMenu.ImageList = imageList1;
            btnDelMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnDelMenu.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            // 
            // btnDelProd
            // 
            btnDelProd.Caption = "Products";
            btnDelProd.Id = "btnDelProd";
            btnDelProd.ImageList = imageList1;
            btnDelProd.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnDelProd.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnDelProd.OnClick += button_OnClick;
            // 
            // btnDelContract
            // 
            btnDelContract.Caption = "Contracts";
            btnDelContract.Id = "btnDelContract";
            btnDelContract.ImageList = imageList1;
            btnDelContract.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnDelContract.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnDelContract.OnClick += button_OnClick;
            // 
            // btnSettings
            // 
            btnSettings.Caption = "Settings";
            btnSettings.Id = "btnSettings";
            btnSettings.ImageList = imageList1;
            btnSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnSettings.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnSettings.OnClick += button_OnClick;
            // 
            // spltBtnHelp
            // 
            spltBtnHelp.Caption = "Help";
            spltBtnHelp.Controls.Add(obdelixRibbonMenu1);
            spltBtnHelp.Id = "spltBtnHelp";
            spltBtnHelp.ImageList = imageList1;
            spltBtnHelp.ImageTransparentColor = System.Drawing.Color.Transparent;
            spltBtnHelp.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            spltBtnHelp.ScreenTip = "CurveBuilder Help";
            spltBtnHelp.SuperTip = "Contains commands to display online help for user guide, licensing and technical support ";
            spltBtnHelp.OnClick += button_OnClick;
            // 
            // obdelixRibbonMenu1
            // 
            obdelixRibbonMenu1.Caption = "obdelixRibbonMenu1";
            obdelixRibbonMenu1.Controls.Add(btnHelp);
            obdelixRibbonMenu1.Controls.Add(obdelixRibbonMenuSeparator2);
            obdelixRibbonMenu1.Controls.Add(btnTechSupport);
            obdelixRibbonMenu1.Controls.Add(btnProdLicensing);
            obdelixRibbonMenu1.Controls.Add(obdelixRibbonMenuSeparator1);
            obdelixRibbonMenu1.Controls.Add(btnAbout);
            obdelixRibbonMenu1.Id = "obdelixRibbonMenu_4fb20717988c4fe09081f001d59c19d6";
            obdelixRibbonMenu1.ImageTransparentColor = System.Drawing.Color.Transparent;
            obdelixRibbonMenu1.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            // 
            // btnHelp
            // 
            btnHelp.Caption = "CurveBuilder Help";
            btnHelp.Id = "btnHelp";
            btnHelp.ImageList = imageList1;
            btnHelp.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnHelp.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnHelp.OnClick += button_OnClick;
            // 
            // obdelixRibbonMenuSeparator2
            // 
            obdelixRibbonMenuSeparator2.Id = "obdelixRibbonMenuSeparator_a29d9a55023243abb36b844eb863d8ef";
            obdelixRibbonMenuSeparator2.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            // 
            // btnTechSupport
            // 
            btnTechSupport.Caption = "Technical Support";
            btnTechSupport.Id = "btnTechSupport";
            btnTechSupport.ImageList = imageList1;
            btnTechSupport.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnTechSupport.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnTechSupport.OnClick += button_OnClick;
            // 
            // btnProdLicensing
            // 
            btnProdLicensing.Caption = "Product Licensing";
            btnProdLicensing.Id = "btnProdLicensing";
            btnProdLicensing.ImageList = imageList1;
            btnProdLicensing.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnProdLicensing.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnProdLicensing.OnClick += button_OnClick;
            // 
            // obdelixRibbonMenuSeparator1
            // 
            obdelixRibbonMenuSeparator1.Id = "obdelixRibbonMenuSeparator_5bd0d60164ac47f4b84b048b1f94d216";
            obdelixRibbonMenuSeparator1.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            // 
            // btnAbout
            // 
            btnAbout.Caption = "About CurveBuilder";
            btnAbout.Id = "btnAbout";
            btnAbout.ImageList = imageList1;
            btnAbout.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnAbout.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnAbout.OnClick += button_OnClick;
            // 
            // obdelixExcelAppEvents1
            // 
            obdelixExcelAppEvents1.CommandBarsUpdate += obdelixExcelAppEvents1_CommandBarsUpdate;
            // 
            // btnFCLyt
            // 
            btnFCLyt.Caption = "ForwardCurve";
            btnFCLyt.Controls.Add(btnSingleFCLyt);
            btnFCLyt.Controls.Add(btnMultipleFCLyt);
            btnFCLyt.Id = "btnFCLyt";
            btnFCLyt.ImageList = imageList1;
            btnFCLyt.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnFCLyt.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            // 
            // btnSingleFCLyt
            // 
            btnSingleFCLyt.Caption = "Single";
            btnSingleFCLyt.Id = "btnSingleFCLyt";
            btnSingleFCLyt.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnSingleFCLyt.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnSingleFCLyt.OnClick += button_OnClick;
            // 
            // btnMultipleFCLyt
            // 
            btnMultipleFCLyt.Caption = "Multiple";
            btnMultipleFCLyt.Id = "btnMultipleFCLyt";
            btnMultipleFCLyt.ImageList = imageList1;
            btnMultipleFCLyt.ImageTransparentColor = System.Drawing.Color.Transparent;
            btnMultipleFCLyt.Ribbons = OBDELIXRibbons.OBDELIXRibbon_Excel2007;
            btnMultipleFCLyt.OnClick += button_OnClick;
            // 
            // GcbAddinModule
            // 
            AddinName = "ObteTo.Gcb.ExcelAddIn";
            Namespace = "ObteTo.ExcelAddIns";
            RegisterForAllUsers = true;
            SupportedApps = OBDELIXOfficeHostApp.ohaExcel;
            AddinFinalize += GcbAddinModule_AddinFinalize;

        }

        #endregion

    }
}
