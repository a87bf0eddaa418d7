// Stand-in for the Office add-in host framework (ObroVik.MSO): the COM add-in module that Office
// loads, its Excel application events and its command bar (context menu) components. Office and
// COM registration can't be had here: a host (examples/ExcelHost) makes Office's calls on the
// module itself (connection, startup complete, a ribbon control's action, disconnection), and
// each does what the framework does with the module. Only these calls and the members the
// suite's code calls are declared; the host raises no Excel application events.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.MSO
{
	[Flags]
	public enum OBDELIXOfficeHostApp
	{
		ohaNone = 0,
		ohaExcel = 0x1
	}

	public enum OBDELIXMsoButtonStyle
	{
		obdelixMsoButtonAutomatic = 0,
		obdelixMsoButtonIcon = 1,
		obdelixMsoButtonCaption = 2,
		obdelixMsoButtonIconAndCaption = 3
	}

	public delegate void OBDELIXEvents_EventHandler(object sender, EventArgs e);

	public delegate void OBDELIXClick_EventHandler(object sender);

	public delegate void OBDELIXHostActiveObject_EventHandler(object sender, object hostObj);

	public delegate void OBDELIXHostBeforeAction_EventHandler(object sender, OBDELIXHostBeforeActionEventArgs e);

	/// <summary>
	/// An action the host is about to take on HostObject (e.g. closing a workbook); setting
	/// Cancel stops it.
	/// </summary>
	public class OBDELIXHostBeforeActionEventArgs : EventArgs
	{
		private readonly object hostObject;
		private bool cancel;

		public OBDELIXHostBeforeActionEventArgs(object hostObject, bool cancel)
		{
			this.hostObject = hostObject;
			this.cancel = cancel;
		}

		public object HostObject
		{
			get { return this.hostObject; }
		}

		public bool Cancel
		{
			get { return this.cancel; }
			set { this.cancel = value; }
		}
	}

	/// <summary>
	/// Base of an Office add-in. The module created last is CurrentInstance until disposed;
	/// HostApplication is the Office application object once the host has started the add-in.
	/// </summary>
	[ToolboxItem(false)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class OBDELIXAddinModule : Component
	{
		private static OBDELIXAddinModule currentInstance;
		private object hostApplication;
		private string addinName = string.Empty;
		private string description = string.Empty;
		private string nameSpace = string.Empty;
		private bool registerForAllUsers;
		private OBDELIXOfficeHostApp supportedApps = OBDELIXOfficeHostApp.ohaNone;

		public event OBDELIXEvents_EventHandler AddinInitialize;
		public event OBDELIXEvents_EventHandler AddinStartupComplete;
		public event OBDELIXEvents_EventHandler AddinFinalize;

		public OBDELIXAddinModule()
		{
			currentInstance = this;
		}

		public static OBDELIXAddinModule CurrentInstance
		{
			get { return currentInstance; }
		}

		public object HostApplication
		{
			get { return this.hostApplication; }
		}

		public string AddinName
		{
			get { return this.addinName; }
			set { this.addinName = value ?? string.Empty; }
		}

		public string Description
		{
			get { return this.description; }
			set { this.description = value ?? string.Empty; }
		}

		public string Namespace
		{
			get { return this.nameSpace; }
			set { this.nameSpace = value ?? string.Empty; }
		}

		public bool RegisterForAllUsers
		{
			get { return this.registerForAllUsers; }
			set { this.registerForAllUsers = value; }
		}

		public OBDELIXOfficeHostApp SupportedApps
		{
			get { return this.supportedApps; }
			set { this.supportedApps = value; }
		}

		public virtual IContainer GetContainer()
		{
			return null;
		}

		/// <summary>
		/// Called once the host has set HostApplication.
		/// </summary>
		protected virtual void OnHostApplicationInitialized()
		{
		}

		/// <summary>
		/// Office connects the add-in (IDTExtensibility2.OnConnection): the module gets the host
		/// application and raises AddinInitialize.
		/// </summary>
		public void OnConnection(object application)
		{
			this.hostApplication = application;
			OnHostApplicationInitialized();
			AddinInitialize?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Office has finished starting (IDTExtensibility2.OnStartupComplete).
		/// </summary>
		public void OnStartupComplete()
		{
			AddinStartupComplete?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Office calls back when a ribbon control is clicked, with the control's Id: the module's
		/// button or split button of that Id raises OnClick. An Id the module has not does nothing.
		/// </summary>
		public void OnRibbonAction(IRibbonControl control, bool pressed)
		{
			foreach (IComponent component in GetContainer().Components)
			{
				OBDELIXRibbonControl ribbonControl = component as OBDELIXRibbonControl;
				if (ribbonControl != null && ribbonControl.Id == control.Id)
				{
					ribbonControl.RaiseOnClick(control, pressed);
					return;
				}
			}
		}

		/// <summary>
		/// Office unloads the add-in (IDTExtensibility2.OnDisconnection): the module raises
		/// AddinFinalize, lets go of the host application and is disposed.
		/// </summary>
		public void OnDisconnection()
		{
			AddinFinalize?.Invoke(this, EventArgs.Empty);
			this.hostApplication = null;
			Dispose();
		}

		/// <summary>
		/// COM registration of the add-in for Office; not available in this stand-in.
		/// </summary>
		public static void OBDELIXRegister(Type t)
		{
		}

		public static void OBDELIXUnregister(Type t)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && currentInstance == this)
			{
				currentInstance = null;
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Excel application events, raised by the host.
	/// </summary>
	[ToolboxItem(false)]
	public class OBDELIXExcelAppEvents : Component
	{
		public event OBDELIXHostActiveObject_EventHandler WorkbookOpen;
		public event OBDELIXHostActiveObject_EventHandler WorkbookActivate;
		public event OBDELIXHostActiveObject_EventHandler WorkbookDeactivate;
		public event OBDELIXHostBeforeAction_EventHandler WorkbookBeforeClose;
		public event EventHandler CommandBarsUpdate;

		public OBDELIXExcelAppEvents()
		{
		}

		public OBDELIXExcelAppEvents(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}
		}
	}

	/// <summary>
	/// Base of the command bar components (context menus and their controls).
	/// </summary>
	[ToolboxItem(false)]
	public abstract class OBDELIXCommandBarComponent : Component
	{
		private bool temporary;
		private int updateCounter;

		protected OBDELIXCommandBarComponent(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		public bool Temporary
		{
			get { return this.temporary; }
			set { this.temporary = value; }
		}

		public int UpdateCounter
		{
			get { return this.updateCounter; }
			set { this.updateCounter = value; }
		}
	}

	[ToolboxItem(false)]
	public abstract class OBDELIXCommandBarControl : OBDELIXCommandBarComponent
	{
		private string caption = string.Empty;
		private string controlTag = string.Empty;

		protected OBDELIXCommandBarControl(IContainer container) : base(container)
		{
		}

		public string Caption
		{
			get { return this.caption; }
			set { this.caption = value ?? string.Empty; }
		}

		public string ControlTag
		{
			get { return this.controlTag; }
			set { this.controlTag = value ?? string.Empty; }
		}
	}

	public class OBDELIXCommandBarControlCollection : Collection<OBDELIXCommandBarControl>
	{
	}

	[ToolboxItem(false)]
	public class OBDELIXCommandBarButton : OBDELIXCommandBarControl
	{
		private ImageList imageList;
		private int image = -1;
		private Color imageTransparentColor = Color.Transparent;
		private OBDELIXMsoButtonStyle style = OBDELIXMsoButtonStyle.obdelixMsoButtonAutomatic;

		public event OBDELIXClick_EventHandler Click;

		public OBDELIXCommandBarButton(IContainer container) : base(container)
		{
		}

		public ImageList ImageList
		{
			get { return this.imageList; }
			set { this.imageList = value; }
		}

		public int Image
		{
			get { return this.image; }
			set { this.image = value; }
		}

		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set { this.imageTransparentColor = value; }
		}

		public OBDELIXMsoButtonStyle Style
		{
			get { return this.style; }
			set { this.style = value; }
		}
	}

	[ToolboxItem(false)]
	public class OBDELIXCommandBarPopup : OBDELIXCommandBarControl
	{
		private readonly OBDELIXCommandBarControlCollection controls = new OBDELIXCommandBarControlCollection();
		private string descriptionText = string.Empty;

		public OBDELIXCommandBarPopup(IContainer container) : base(container)
		{
		}

		public OBDELIXCommandBarControlCollection Controls
		{
			get { return this.controls; }
		}

		public string DescriptionText
		{
			get { return this.descriptionText; }
			set { this.descriptionText = value ?? string.Empty; }
		}
	}

	/// <summary>
	/// Controls added to one of the host's context menus, named by CommandBarName (e.g. "Cell").
	/// </summary>
	[ToolboxItem(false)]
	public class OBDELIXContextMenu : OBDELIXCommandBarComponent
	{
		private readonly OBDELIXCommandBarControlCollection controls = new OBDELIXCommandBarControlCollection();
		private string commandBarName = string.Empty;
		private string commandBarTag = string.Empty;
		private OBDELIXOfficeHostApp supportedApp = OBDELIXOfficeHostApp.ohaNone;
		private OBDELIXOfficeHostApp supportedApps = OBDELIXOfficeHostApp.ohaNone;

		public OBDELIXContextMenu(IContainer container) : base(container)
		{
		}

		public OBDELIXCommandBarControlCollection Controls
		{
			get { return this.controls; }
		}

		public string CommandBarName
		{
			get { return this.commandBarName; }
			set { this.commandBarName = value ?? string.Empty; }
		}

		public string CommandBarTag
		{
			get { return this.commandBarTag; }
			set { this.commandBarTag = value ?? string.Empty; }
		}

		public OBDELIXOfficeHostApp SupportedApp
		{
			get { return this.supportedApp; }
			set { this.supportedApp = value; }
		}

		public OBDELIXOfficeHostApp SupportedApps
		{
			get { return this.supportedApps; }
			set { this.supportedApps = value; }
		}
	}
}
