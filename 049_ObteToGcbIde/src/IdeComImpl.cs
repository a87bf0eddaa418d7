/*
 * Gives the IDE command layer typed access to its parts: each property reads or writes the base
 * member and casts it to the IDE's concrete implementation. It also holds the quick find and
 * replace helper, which InitializeShared wires to the command popup of the application's dialogs.
 */
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gcb.Extensibility;
using IdeAppExt = ObteTo.Gcb.Extensibility.IdeAppExt;

namespace ObteTo.Gcb.Ide;

internal class IdeComImpl : IdeCom, IQuickFindContext
{
	private QuickFindReplace _QuickFindReplace;

	public QuickFindReplace QuickFindReplace
	{
		get
		{
			return _QuickFindReplace;
		}
		set
		{
			_QuickFindReplace = value;
		}
	}

	public new IdeForm MdiOwner
	{
		get
		{
			return base.MdiOwner;
		}
		set
		{
			base.MdiOwner = value;
		}
	}

	/// <summary>
	/// The typed getters use explicit casts, so a base member holding some other type throws
	/// InvalidCastException on read, while null comes back as null.
	/// </summary>
	public new IdeMenusImpl Menus
	{
		get
		{
			return (IdeMenusImpl)base.Menus;
		}
		set
		{
			base.Menus = value;
		}
	}

	public new IdePanesImpl Panes
	{
		get
		{
			return (IdePanesImpl)base.Panes;
		}
		set
		{
			base.Panes = value;
		}
	}

	public new IdeTaskPanelImpl TaskPanel
	{
		get
		{
			return (IdeTaskPanelImpl)base.TaskPanel;
		}
		set
		{
			base.TaskPanel = value;
		}
	}

	public new IdeErrorListImpl ErrorList
	{
		get
		{
			return (IdeErrorListImpl)base.ErrorList;
		}
		set
		{
			base.ErrorList = value;
		}
	}

	public new IdeDocViewImpl DocViewer
	{
		get
		{
			return (IdeDocViewImpl)base.DocView;
		}
		set
		{
			base.DocView = value;
		}
	}

	public new IdeCalViewImpl CalViewer
	{
		get
		{
			return (IdeCalViewImpl)base.CalView;
		}
		set
		{
			base.CalView = value;
		}
	}

	public new IdeFoldersImpl Folders
	{
		get
		{
			return (IdeFoldersImpl)base.Folders;
		}
		set
		{
			base.Folders = value;
		}
	}

	public override bool IsDisconnecting
	{
		get
		{
			return MyApp.IsDisconnecting;
		}
	}

	public override bool IsShuttingDown
	{
		get
		{
			return MyApp.IsShuttingDown;
		}
	}

	public void InitializeShared(IdeAppExt ideApp)
	{
		// QuickFindReplace must be assigned before this call, or no setup happens; ideApp.Dialogs
		// must be a CommonDialogs for the cast to succeed.
		if (_QuickFindReplace != null)
		{
			_QuickFindReplace.Initialize(((CommonDialogs)ideApp.Dialogs).CmdPopup);
		}
	}
}
