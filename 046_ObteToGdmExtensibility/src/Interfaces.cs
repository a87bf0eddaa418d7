using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using ObroVik.MSO;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Excel functionality.
    /// </summary>
    public interface IExcel
    {
        /// <summary>
        /// Gets an <see cref="Microsoft.Office.Interop.Excel._Application"/> object from where all Excel related tasks begin.
        /// </summary>
        _Application ExcelApp { get; }
    }

	/// <summary>
	/// Exposes interfaces for notification of Office events.
	/// </summary>
    public delegate void OfficeEventHandler(object sender, MsgEventArgs e);

    /// <summary>
    /// Method that handles a message event.
    /// </summary>
    public delegate void OfficeMsgEventHandler(object sender, OfficeMsgEventArgs e);

    /// <summary>
    /// Specifies Office messaging options
    /// </summary>
    [Flags]
    public enum OfficeMsgOption
    {
        /// <summary>
        /// Indicates that no option is specified.
        /// </summary>
        None = 0x0000,

        /// <summary>
        /// Indicates that the data may be sent to plugins owned by this host.
        /// </summary>
        OwnedPlugins = 0x0001,
        /// <summary>
        /// Indicates that the data may be sent to plugins owned by other host components.
        /// </summary>
        ExternalPlugins = 0x0002,
        /// <summary>
        /// This is the union of OwnedPlugins and ExternalPlugins (1 | 2 = 3).
        /// </summary>
        AllRecipients = 0x0003,

        /// <summary>
        /// Indicates that the data should be sent after waiting for all currently queued data to process.
        /// </summary>
        Direct = 0x0004,
        /// <summary>
        /// Indicates asynchronous calls should be ignored and that the call should be solely synchronous.
        /// </summary>
        ForceSend = 0x0008,
    }

    /// <summary>
    /// Specifies Office messages.
    /// </summary>
    public enum OfficeMsg : int
    {
        /// <summary>
        /// Codes 0x01 to 0x07 are the workbook, sheet and command-bar group. ExcelPlugin handles
        /// the workbook and sheet ones, and OfficePlugin handles CmdBarsUpdate and ExecFunction.
        /// </summary>
        CmdBarsUpdate = 0x0001,
        WorkbookOpen = 0x0002,
        WorkbookActivate = 0x0003,
        WorkbookDeactivate = 0x0004,
        WorkbookBeforeClose = 0x0005,
        RefreshSheets = 0x0006,
        ExecFunction = 0x0007,

        /// <summary>
        /// Codes from 0x65 on form the connection, settings and command group. Of these,
        /// OfficePlugin handles SettingsChanged and both CmdAction messages.
        /// </summary>
        Connected = 0x0065,
        Disconnected = 0x0066,
        ServerStatus = 0x0067,
        SocketStatus = 0x0068,
        SettingsChanged = 0x0069,
        PoliciesChanged = 0x006A,
        Subscribed = 0x006B,
        Unsubscribed = 0x006C,
        Notification = 0x006D,
        RelayNotification = 0x006E,
        CmdActionExecute = 0x006F,
        CmdActionUpdate = 0x0070,
        /// <summary>The host tells a plugin which region is active (MsgEventArgs of range, selected).</summary>
        ActiveStatus = 0x0071
    }

    #region handlers

    /// <summary>
    /// Both overloads return the arguments, so a sender can read back what recipients changed.
    /// </summary>
    public interface IOfficeMsgDispatcher
    {
        /// <summary>
        /// Sends a message without any data to all plugin child components.
        /// </summary>
        /// <param name="sender">Specifies the sender component.</param>
        /// <param name="e">Specifies the data associated with the message.</param>
        OfficeMsgEventArgs SendMessage(object sender, OfficeMsgEventArgs e);
        /// <summary>
        /// Sends a message without any data to a specified plugin child component.
        /// </summary>
        /// <param name="sender">Specifies the sender component.</param>
        /// <param name="recipient">Specifies the recipient component.</param>
        /// <param name="e">Specifies the data associated with the message.</param>
        OfficeMsgEventArgs SendMessage(object sender, Type recipient, OfficeMsgEventArgs e);
    }
    public interface IOfficeMsgProcessor
    {
        /// <summary>
        /// Processes data sent from message sender component.
        /// </summary>
        /// <param name="sender">Specifies the sender category.</param>
        /// <param name="e">Specifies the data associated with the message sender component.</param>
        void ProcessMessage(object sender, OfficeMsgEventArgs e);
    }
    #endregion
    #region interfaces
    /// <summary>
    /// A component enabled with messaging capabilities.
    /// </summary>
    public interface IOfficeMsgHandler : IOfficeMsgProcessor, IOfficeMsgDispatcher
    {
    }
    /// <summary>
    /// Defines interface methods and properties for components or toolbars.
    /// </summary>
    public interface IOffice
    {
        object HostApp { get; }
        CommandBars CommandBars { get; }
        IContainer Components { get; }
        ImageList SmallImageList { get; }
        ImageList LargeImageList { get; }
        OBDELIXRibbonTab HomeRibbonTab { get; }
        OBDELIXRibbonGroup ServerRibbonGroup { get; }
        OBDELIXRibbonGroup DataRibbonGroup { get; }
        OBDELIXRibbonGroup ToolsRibbonGroup { get; }
    }

    #endregion

    /// <summary>
    /// Defines interface methods and properties for Office plugin components.
    /// </summary>
    public interface IOfficePlugin : IOffice, IOfficeMsgHandler, IDisposable
	{
		void OnStartup();
		void OnShutdown(int reason);

		bool CanConnect(IdeApp ideApp);
		/// <summary>
		/// The host calls this at startup. For Excel plugins, IExcelPlugin.Initialize also stores
		/// the IdeExcel before reaching this.
		/// </summary>
		void Initialize(IdeOffice ideOffice, IdeApp ideApp, IPluginInfo info);
		void Uninitialize();

		IPluginInfo Info { get; }
		DateTime BuildDate { get; }
		string BuildVersion { get; }

		void InitializeRibbon();
		void UninitializeRibbon();
	}
	/// <summary>
	/// Defines interface methods and properties for Excel interop plugin components.
	/// </summary>
	public interface IExcelPlugin : IOfficePlugin, IExcel
	{
		/// <summary>
		/// This Excel-specific overload stores the IdeExcel and then calls the general Initialize
		/// with the same arguments.
		/// </summary>
		void Initialize(IdeExcel ideExcel, IdeApp ideApp, IPluginInfo info);
	}
}
