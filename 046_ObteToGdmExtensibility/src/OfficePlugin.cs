using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.UI;
using Microsoft.Office.Core;
using ObroVik.MSO;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Implements the base class for an Office interop plugin component.
	/// </summary>
	public abstract class OfficePlugin : IOfficePlugin, IOfficeMsgHandler
	{
        /// <summary>
        /// These three are set only by Initialize; until then the forwarding properties below throw
        /// NullReferenceException.
        /// </summary>
        private IdeOffice _IdeOffice;
        private IdeApp _IdeApp;
		private IPluginInfo _Info;
		private bool _Initialized;

		/// <summary>
		/// Gets the plugin's IDE application instance.
		/// </summary>
		[Browsable(false)]
		protected internal virtual IdeApp IdeApp => _IdeApp;
		[Browsable(false)]
		protected internal bool HasIdeApp => _IdeApp != null;

		///<inheritdoc/>
		[Browsable(false)]
		public virtual CommonDialogs Dialogs => _IdeApp.Dialogs;

		/// <summary>
		/// Gets the plugin's IDE office instance.
		/// </summary>
		[Browsable(false)]
		protected internal virtual IdeOffice IdeOffice => _IdeOffice;
		[Browsable(false)]
		protected internal bool HasIdeOffice => _IdeOffice != null;

		///<inheritdoc/>
		[Browsable(false)]
		public object HostApp => _IdeOffice.HostApp;

		///<inheritdoc/>
		[Browsable(false)]
		public CommandBars CommandBars => _IdeOffice.CommandBars;

		///<inheritdoc/>
		[Browsable(false)]
		public IContainer Components => _IdeOffice.Components;
		///<inheritdoc/>
		[Browsable(false)]
		public ImageList SmallImageList => _IdeOffice.SmallImageList;
		///<inheritdoc/>
		[Browsable(false)]
		public ImageList LargeImageList => _IdeOffice.LargeImageList;

		///<inheritdoc/>
		[Browsable(false)]
		public OBDELIXRibbonTab HomeRibbonTab => _IdeOffice.HomeRibbonTab;
		///<inheritdoc/>
		[Browsable(false)]
		public OBDELIXRibbonGroup ServerRibbonGroup => _IdeOffice.ServerRibbonGroup;
		///<inheritdoc/>
		[Browsable(false)]
		public OBDELIXRibbonGroup DataRibbonGroup => _IdeOffice.DataRibbonGroup;
		///<inheritdoc/>
		[Browsable(false)]
		public OBDELIXRibbonGroup ToolsRibbonGroup => _IdeOffice.ToolsRibbonGroup;

		/// <summary>
		/// The explicit interface entry routes to the overridable handler.
		/// </summary>
		void IOfficeMsgProcessor.ProcessMessage(object sender, OfficeMsgEventArgs e)
		{
			ProcessMessage(sender, e);
		}
		/// <summary>
		/// Processes data sent from message sender component.
		/// </summary>
		/// <param name="sender">Specifies the sender category.</param>
		/// <param name="e">Specifies the data associated with the message sender component.</param>
		protected internal virtual void ProcessMessage(object sender, OfficeMsgEventArgs e)
		{
			// Messages not listed here, such as the connection and notification codes, are
			// ignored.
			switch (e.Msg)
			{
				case OfficeMsg.ExecFunction:
					// WParam must match the type expected for each message, or the cast throws
					// InvalidCastException.
					ExecFunction(sender, (OfficeFunctionEventArgs)e.WParam);
					break;
				case OfficeMsg.CmdBarsUpdate:
					CommandBarsUpdate(sender, (MsgEventArgs)e.WParam);
					break;
				case OfficeMsg.CmdActionExecute:
					CommandActionExecute(sender, (OfficeCmdActionEventArgs)e.WParam);
					break;
				case OfficeMsg.CmdActionUpdate:
					CommandActionUpdate(sender, (OfficeCmdActionEventArgs)e.WParam);
					break;
				case OfficeMsg.SettingsChanged:
					SettingsChanged(sender, (SettingEventArgs)e.WParam);
					break;
			}
		}

        OfficeMsgEventArgs IOfficeMsgDispatcher.SendMessage(object sender, Type recipient, OfficeMsgEventArgs e)
        {
            return SendIdeMessage(sender, recipient, e);
        }
        /// <summary>
        /// Sends a message to a specified plugin child component.
        /// </summary>
        /// <param name="sender">Specifies the sender component.</param>
        /// <param name="recipient">Specifies the recipient component.</param>
        /// <param name="e">Specifies the data associated with the message.</param>
        protected internal OfficeMsgEventArgs SendIdeMessage(object sender, Type recipient, OfficeMsgEventArgs e)
        {
            // Before Initialize, or with no IdeOffice, messages are not sent and the arguments
            // come back unchanged.
            if (_IdeOffice != null)
            {
                return _IdeOffice.SendMessage(sender, recipient, e);
            }
            return e;
        }
        OfficeMsgEventArgs IOfficeMsgDispatcher.SendMessage(object sender, OfficeMsgEventArgs e)
        {
            return SendIdeMessage(sender, e);
        }
        /// <summary>
        /// Sends a message to all plugin child components.
        /// </summary>
        /// <param name="sender">Specifies the sender component.</param>
        /// <param name="e">Specifies the data associated with the message.</param>
        protected internal OfficeMsgEventArgs SendIdeMessage(object sender, OfficeMsgEventArgs e)
        {
            // Same guard as the targeted overload.
            if (_IdeOffice != null)
            {
                return _IdeOffice.SendMessage(sender, e);
            }
            return e;
        }

        /// <summary>
        /// Called after receiving the <see cref="OfficeMsg.ExecFunction"/> message.
        /// </summary>
        /// <param name="sender">Specifies the sender component.</param>
        /// <param name="e">Specifies the data associated with the message.</param>
        protected virtual void ExecFunction(object sender, OfficeFunctionEventArgs e)
		{
		}
		/// <summary>
		/// Called after receiving the <see cref="OfficeMsg.SettingsChanged"/> message.
		/// </summary>
		/// <param name="sender">Specifies the sender component.</param>
		/// <param name="e">Specifies the data associated with the message.</param>
		protected virtual void SettingsChanged(object sender, SettingEventArgs e)
		{
		}
		/// <summary>
		/// Called after receiving the <see cref="OfficeMsg.CmdBarsUpdate"/> message.
		/// </summary>
		/// <param name="sender">Specifies the sender component.</param>
		/// <param name="e">Specifies the data associated with the message.</param>
		protected virtual void CommandBarsUpdate(object sender, MsgEventArgs e)
		{
		}
		/// <summary>
		/// Called after receiving the <see cref="OfficeMsg.CmdActionExecute"/> message.
		/// </summary>
		/// <param name="sender">Specifies the sender component.</param>
		/// <param name="e">Specifies the data associated with the message.</param>
		protected virtual void CommandActionExecute(object sender, OfficeCmdActionEventArgs e)
		{
		}
		/// <summary>
		/// Called after receiving the <see cref="OfficeMsg.CmdActionUpdate"/> message.
		/// </summary>
		/// <param name="sender">Specifies the sender component.</param>
		/// <param name="e">Specifies the data associated with the message.</param>
		protected virtual void CommandActionUpdate(object sender, OfficeCmdActionEventArgs e)
		{
		}

		/// <summary>
		/// Whether or not the plugin is initialized.
		/// </summary>
		public virtual bool Initialized => _Initialized;

		IPluginInfo IOfficePlugin.Info => Info;
		[Browsable(false)]
		protected internal virtual IPluginInfo Info => _Info;

		string IOfficePlugin.BuildVersion => BuildVersion;
		protected internal virtual string BuildVersion => null;

		System.DateTime IOfficePlugin.BuildDate => BuildDate;
		protected internal virtual System.DateTime BuildDate => default;

		void IOfficePlugin.Initialize(IdeOffice ideOffice, IdeApp ideApp, IPluginInfo info)
		{
			Initialize(ideOffice, ideApp, info);
		}
		/// <summary>
		/// Called by Add-On on startup via SharedAddIn.
		/// </summary>
		private void Initialize(IdeOffice ideOffice, IdeApp ideApp, IPluginInfo info)
		{
            // All references are stored before OnInitialize, so overrides can use IdeOffice,
            // IdeApp and Info.
            _IdeOffice = ideOffice;
            _IdeApp = ideApp;
            _Info = info;
			// Initialized already reads true inside OnInitialize.
			_Initialized = true;
			OnInitialize();
		}
		/// <summary>
		/// Raises the <see cref="Initialize(IdeOffice, IdeApp, IPluginInfo)"/> method.
		/// </summary>
		protected virtual void OnInitialize()
		{
		}

		void IOfficePlugin.Uninitialize()
		{
			Uninitialize();
		}
		/// <summary>
		/// Called by Add-On on shutdown via SharedAddIn.
		/// </summary>
		private void Uninitialize()
		{
			// OnUninitialize runs while Initialized is still true; the flag drops only after it
			// returns. The references are kept, so shared resources remain reachable.
			OnUninitialize();
			_Initialized = false;
		}
		/// <summary>
		/// Raises the <see cref="Uninitialize"/> method.
		/// </summary>
		protected virtual void OnUninitialize()
		{
		}

		void IDisposable.Dispose()
		{
			Dispose();
		}
		/// <summary>
		/// The base class owns nothing to release.
		/// </summary>
		protected virtual void Dispose()
		{
		}

		void IOfficePlugin.InitializeRibbon()
		{
			InitializeRibbon();
		}
		protected virtual void InitializeRibbon()
		{
		}

		void IOfficePlugin.UninitializeRibbon()
		{
			UninitializeRibbon();
		}
		protected virtual void UninitializeRibbon()
		{
		}

		bool IOfficePlugin.CanConnect(IdeApp ideApp)
		{
			return CanConnect(ideApp);
		}
		/// <summary>
		/// Returns a <see cref="bool"/> value indicating whether this Office plugin can be connected to the given <see cref="IdeApp"/>.
		/// </summary>
		/// <param name="ideApp">Specifies an <see cref="IdeApp"/> instance to connect to.</param>
		protected virtual bool CanConnect(IdeApp ideApp)
		{
			// By default every plugin accepts any IdeApp; override to refuse a connection.
			return true;
		}

		void IOfficePlugin.OnStartup()
		{
			OnStartup();
		}
		/// <summary>
		/// Called just after the constructor (new).
		/// </summary>
		/// <remarks>
		/// These methods are called by OnConnection and OnDisconnection in SharedAddIn.
		/// </remarks>
		protected abstract void OnStartup();

		void IOfficePlugin.OnShutdown(int reason)
		{
			OnShutdown(reason);
		}
		/// <summary>
		/// Called just before dereferencing.
		/// </summary>
		/// <remarks>
		/// These methods are called by OnConnection and OnDisconnection in SharedAddIn.
		/// </remarks>
		protected abstract void OnShutdown(int reason);
	}
}
