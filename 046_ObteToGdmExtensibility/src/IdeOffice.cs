using ObteTo.Gdm.UI;
using Microsoft.Office.Core;
using ObroVik.MSO;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// An integrated development environment for Office add-ins. This class must be inherited by a host component (add-on).
	/// </summary>
	/// <remarks>
	/// A host component (add-on) simply provides variables that expose its integrated development environment
	/// as well as its ribbons and remote components. It must also register its data provider with <see
	/// cref="IdeEnvironment.DataProvider"/> and its recent files provider with <see
	/// cref="IdeEnvironment.RecentFiles"/>.<para> A host component (add-on) simplifies the development of
	/// Office-based components by reducing the number of repetitive tasks needed to be done in each component.
	/// For instance, it provides default "About" and "Services" dialogs for each component. </para>
	/// </remarks>
	public abstract class IdeOffice : IOffice,
		IOfficeMsgDispatcher
	{
		/// <summary>
		/// Null when this environment is itself the host. Otherwise every shared resource is copied
		/// from it in Initialize.
		/// </summary>
		private readonly IdeOffice _Host;
		private object _HostApp;
		private CommandBars _CommandBars;
		private IContainer _Components;
		private ImageList _SmallImageList;
		private ImageList _LargeImageList;
		private OBDELIXRibbonTab _HomeRibbonTab;
		private OBDELIXRibbonGroup _ServerRibbonGroup;
		private OBDELIXRibbonGroup _DataRibbonGroup;
		private OBDELIXRibbonGroup _ToolsRibbonGroup;

        /// <summary>
        /// The explicit interface implementation routes to the overridable method, so derived hosts
        /// supply the real dispatch.
        /// </summary>
        OfficeMsgEventArgs IOfficeMsgDispatcher.SendMessage(object sender, OfficeMsgEventArgs e)
        {
            return SendMessage(sender, e);
        }
        /// <summary>
        /// Sends a message to all plugin child components.
        /// </summary>
        /// <param name="sender">Specifies the sender component.</param>
        /// <param name="e">Specifies the data associated with the message.</param>
        protected internal virtual OfficeMsgEventArgs SendMessage(object sender, OfficeMsgEventArgs e)
        {
            // The base implementation delivers nothing and returns the arguments unchanged; a
            // derived host must override this to reach plugins.
            return e;
        }

        OfficeMsgEventArgs IOfficeMsgDispatcher.SendMessage(object sender, Type recipient, OfficeMsgEventArgs e)
        {
            return SendMessage(sender, recipient, e);
        }
        /// <summary>
        /// Sends a message to a specified plugin child component.
        /// </summary>
        /// <param name="sender">Specifies the sender component.</param>
        /// <param name="recipient">Specifies the recipient component.</param>
        /// <param name="e">Specifies the data associated with the message.</param>
        protected internal virtual OfficeMsgEventArgs SendMessage(object sender, Type recipient, OfficeMsgEventArgs e)
        {
            // As above, there is no delivery in the base class.
            return e;
        }

        /// <summary>
        /// Gets the host that owns this component.
        /// </summary>
        /// <value>The host that owns this component.</value>
        /// <remarks>
        /// The host should be set by the component's constructor.
        /// </remarks>
        public virtual object HostApp
        {
            get => _HostApp;
            protected internal set => _HostApp = value;
        }
        public virtual CommandBars CommandBars
        {
            get => _CommandBars;
            protected internal set => _CommandBars = value;
        }
        public virtual IContainer Components
        {
            get => _Components;
            protected internal set => _Components = value;
        }
        public virtual ImageList SmallImageList
        {
            get => _SmallImageList;
            protected internal set => _SmallImageList = value;
        }
        public virtual ImageList LargeImageList
        {
            get => _LargeImageList;
            protected internal set => _LargeImageList = value;
        }

        public virtual OBDELIXRibbonTab HomeRibbonTab
        {
            get => _HomeRibbonTab;
            protected internal set => _HomeRibbonTab = value;
        }
        public virtual OBDELIXRibbonGroup ServerRibbonGroup
        {
            get => _ServerRibbonGroup;
            protected internal set => _ServerRibbonGroup = value;
        }
        public virtual OBDELIXRibbonGroup DataRibbonGroup
        {
            get => _DataRibbonGroup;
            protected internal set => _DataRibbonGroup = value;
        }
        public virtual OBDELIXRibbonGroup ToolsRibbonGroup
        {
            get => _ToolsRibbonGroup;
            protected internal set => _ToolsRibbonGroup = value;
        }

        /// <summary>
        /// Whether or not the integrated development environment and its framework is disconnecting.
        /// </summary>
        public virtual bool IsDisconnecting => false;
        /// <summary>
        /// Whether or not the integrated development environment and its framework is shuting down.
        /// </summary>
        public virtual bool IsShuttingDown => false;

        /// <summary>
        /// Sets the text to display in the status bar.
        /// </summary>
        /// <param name="text">Specifies the text.</param>
        public virtual void SetStatusText(string text)
        {
        }
        /// <summary>
        /// Clears the text displayed in the status bar.
        /// </summary>
        public virtual void ClearStatusText()
		{
			SetStatusText(string.Empty);
        }

        /// <summary>
        /// Whether or not there is a host component (add-on).
        /// </summary>
        protected bool HasHost => _Host != null;
        /// <summary>
        /// Gets the host component (add-on).
        /// </summary>
        protected IdeOffice Host => _Host;

        /// <summary>
        /// Called from the constructor, so overrides run before the derived constructor body and
        /// field initializers of the derived class still apply.
        /// </summary>
        internal virtual void Initialize()
		{
			// Without a host, nothing is copied; the derived component must set these properties
			// itself after construction.
			if (_Host == null)
			{
				return;
			}

			// integrated development environment:
			_HostApp = _Host.HostApp;
			// Fields are assigned directly, not through the virtual setters, so setter side
			// effects in derived classes do not run here.
			_CommandBars = _Host.CommandBars;

			// components:
			_Components = _Host.Components;
			// The image lists are shared with the host, not copied, so changes to them are seen by
			// every component using the host.
			_SmallImageList = _Host.SmallImageList;
			_LargeImageList = _Host.LargeImageList;

			// toolbars:
			_HomeRibbonTab = _Host.HomeRibbonTab;
			// The ribbon groups are the host's own instances; controls added by a plugin appear in
			// the host's tab.
			_ServerRibbonGroup = _Host.ServerRibbonGroup;
			_DataRibbonGroup = _Host.DataRibbonGroup;
			_ToolsRibbonGroup = _Host.ToolsRibbonGroup;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IdeOffice"/> class.
		/// </summary>
		/// <remarks>
		/// If there is no host component (add-on), manually provide instance variables after construction.
		/// </remarks>
		protected IdeOffice() : this(null)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="IdeOffice"/> class.
		/// </summary>
		/// <param name="host">Specifies the host component (add-on).</param>
		protected IdeOffice(IdeOffice host)
		{
			_Host = host;
			// Initialize must run after _Host is assigned, since it reads every value from the
			// host.
			Initialize();
		}
	}
}
