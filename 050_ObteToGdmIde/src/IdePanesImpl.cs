/*
 * Builds and persists the IDE's docking-pane layout on top of the base pane manager. Initialize
 * first binds the docking control to the MDI client and command bars and applies the theme. It
 * then creates eight panes with default sizes and docking, restores the saved layout, destroys
 * panes whose Id is not in the stock list, and re-fetches every pane reference by command id. The
 * events pane is tracked here rather than in the base, and its state properties read false when it
 * is null. SaveState prunes non-stock panes again before writing the layout.
 */
using AxXtremeCommandBars;
using AxXtremeDockingPane;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using System.Collections.Generic;
using XtremeDockingPane;

namespace ObteTo.Gdm.Ide;

internal class IdePanesImpl : IdePanesExt
{
	/// <summary>
	/// Ids a pane must have to survive DestroyNonStockPanes; filled by InitPanes.
	/// </summary>
	private readonly List<int> _StockIds = new List<int>(5);

	private Pane _EventsPane;

	public bool IsEventsPaneHidden
	{
		get
		{
			Pane eventsPane = _EventsPane;
			if (eventsPane != null)
			{
				return eventsPane.Hidden;
			}
			return false;
		}
	}

	public bool IsEventsPaneClosed
	{
		get
		{
			Pane eventsPane = _EventsPane;
			if (eventsPane != null)
			{
				return eventsPane.Closed;
			}
			return false;
		}
	}

	/// <summary>
	/// Unlike the two properties above, this ignores Hidden: an existing pane that is hidden but
	/// not closed counts as shown.
	/// </summary>
	public bool IsEventsPaneShown
	{
		get
		{
			Pane eventsPane = _EventsPane;
			if (eventsPane == null || eventsPane.Closed)
			{
				return false;
			}
			return true;
		}
	}

	public Pane EventsPane
	{
		get
		{
			return _EventsPane;
		}
		protected set
		{
			_EventsPane = value;
		}
	}

	public void ShowEventsPane()
	{
		if (_EventsPane != null)
		{
			base.DockingPane.ShowPane(_EventsPane.Id);
		}
	}

	public void CloseEventsPane()
	{
		_EventsPane?.Close();
	}

	public void HideEventsPane()
	{
		_EventsPane?.Hide();
	}

	public IdePanesImpl(AxDockingPane dockingPane)
		: base(dockingPane)
	{
	}

	private void InitPanes()
	{
		_StockIds.Add(830);
		_StockIds.Add(831);
		_StockIds.Add(834);
		_StockIds.Add(836);
		_StockIds.Add(1141);
		_StockIds.Add(1405);
		_StockIds.Add(839);
		_StockIds.Add(1532);
		// Folders is docked with no neighbour, and the task pane then docks below it, so Folders
		// must exist first.
		base.FoldersPane = base.DockingPane.CreatePane(CmdIds.FoldersPane, 280, 200, DockingDirection.DockLeftOf, null);
		base.FoldersPane.Title = "Folders";
		base.FoldersPane.IconId = 830;
		base.FoldersPane.Options = PaneOptions.PaneNoCaption;
		base.FoldersPane.MinTrackSize.Width = 150;
		base.FoldersPane.MinTrackSize.Height = 150;
		base.FoldersPane.MaxTrackSize.Width = 470;
		base.FoldersPane.Select();
		base.TaskPane = base.DockingPane.CreatePane(CmdIds.TaskManager, 280, 200, DockingDirection.DockBottomOf, base.FoldersPane);
		base.TaskPane.Title = "Task Manager";
		base.TaskPane.IconId = 831;
		base.TaskPane.MinTrackSize.Width = 150;
		base.TaskPane.MinTrackSize.Height = 150;
		base.TaskPane.MaxTrackSize.Width = 470;
		base.TaskPane.Select();
		base.ErrorListPane = base.DockingPane.CreatePane(CmdIds.ErrorList, 150, 100, DockingDirection.DockBottomOf, null);
		base.ErrorListPane.Title = "Error List";
		base.ErrorListPane.IconId = 836;
		base.ErrorListPane.MinTrackSize.Width = 150;
		base.ErrorListPane.MinTrackSize.Height = 100;
		base.ErrorListPane.Select();
		// Apart from Folders and Task Manager, each pane is selected and then closed, so by
		// default only those two stay open.
		base.ErrorListPane.Close();
		_EventsPane = base.DockingPane.CreatePane(CmdIds.NotificationEvents, 150, 100, DockingDirection.DockBottomOf, null);
		_EventsPane.Title = "Active Events";
		_EventsPane.IconId = 1141;
		_EventsPane.MinTrackSize.Width = 150;
		_EventsPane.MinTrackSize.Height = 100;
		_EventsPane.Select();
		_EventsPane.Close();
		base.SearchPane = base.DockingPane.CreatePane(CmdIds.SearchBar, 225, 200, DockingDirection.DockRightOf, null);
		base.SearchPane.Title = "Search Options";
		base.SearchPane.IconId = 834;
		base.SearchPane.Options = PaneOptions.PaneNoCloseable;
		base.SearchPane.MinTrackSize.Width = 150;
		base.SearchPane.MinTrackSize.Height = 150;
		base.SearchPane.MaxTrackSize.Width = 470;
		base.SearchPane.Select();
		base.SearchPane.Close();
		base.CalendarsPane = base.DockingPane.CreatePane(CmdIds.Calendar, 150, 100, DockingDirection.DockRightOf, null);
		base.CalendarsPane.Title = "Calendars";
		base.CalendarsPane.IconId = 1405;
		base.CalendarsPane.MinTrackSize.Width = 238;
		base.CalendarsPane.MinTrackSize.Height = 347;
		base.CalendarsPane.Select();
		base.CalendarsPane.Close();
		base.DocViewPane = base.DockingPane.CreatePane(CmdIds.ViewDocument, 225, 200, DockingDirection.DockRightOf, null);
		base.DocViewPane.Title = "Documentation";
		base.DocViewPane.IconId = 839;
		base.DocViewPane.MinTrackSize.Width = 150;
		base.DocViewPane.MinTrackSize.Height = 100;
		base.DocViewPane.Select();
		base.DocViewPane.Close();
		base.QuickFindPane = base.DockingPane.CreatePane(CmdIds.QuickFind, 275, 200, DockingDirection.DockRightOf, null);
		base.QuickFindPane.Title = "Quick Find/Replace";
		base.QuickFindPane.IconId = 1532;
		base.QuickFindPane.MinTrackSize.Width = 275;
		base.QuickFindPane.MinTrackSize.Height = 312;
		base.QuickFindPane.Select();
		base.QuickFindPane.Close();
		// References are looked up again below so they point at the panes as they exist after the
		// saved layout is restored and pruned.
		ObteTo.Gdm.Settings.SettingsManager.RestoreState(base.DockingPane);
		DestroyNonStockPanes();
		base.FoldersPane = base.DockingPane.FindPane(CmdIds.FoldersPane);
		base.TaskPane = base.DockingPane.FindPane(CmdIds.TaskManager);
		base.ErrorListPane = base.DockingPane.FindPane(CmdIds.ErrorList);
		_EventsPane = base.DockingPane.FindPane(CmdIds.NotificationEvents);
		base.SearchPane = base.DockingPane.FindPane(CmdIds.SearchBar);
		base.CalendarsPane = base.DockingPane.FindPane(CmdIds.Calendar);
		base.DocViewPane = base.DockingPane.FindPane(CmdIds.ViewDocument);
		base.QuickFindPane = base.DockingPane.FindPane(CmdIds.QuickFind);
		// Outside the extended version the events pane is closed whatever the restored layout
		// says.
		if (!CommandLineArgs.Current.IsExtendedVersion)
		{
			CloseEventsPane();
		}
	}

	private void InitResources(System.Windows.Forms.MdiClient mdiClient, AxCommandBars cmdBars)
	{
		// Runs before InitPanes, so the control is bound to the MDI client and command bars before
		// any pane is created or the layout restored.
		base.DockingPane.SetMDIClient(mdiClient.Handle.ToInt32());
		base.DockingPane.SetCommandBars(cmdBars.GetDispatch());
		UpdateTheme();
	}

	private void DestroyNonStockPanes()
	{
		try
		{
			// Panes are indexed from 1. After a destroy the index steps back so the pane that
			// moves into the freed slot is checked too; e.g. destroying pane 2 of 4 re-checks the
			// new pane 2.
			for (int i = 1; i <= base.DockingPane.PanesCount; i++)
			{
				Pane val = base.DockingPane.Panes[i];
				if (!_StockIds.Contains(val.Id))
				{
					base.DockingPane.DestroyPane(val);
					i--;
				}
			}
		}
		catch
		{
		}
	}

	public void SaveState()
	{
		// Pruning first means the saved layout holds only stock panes, written after
		// CloseSearchPane has been applied.
		DestroyNonStockPanes();
		CloseSearchPane();
		ObteTo.Gdm.Settings.SettingsManager.SaveState(base.DockingPane);
	}

	public void UpdateTheme()
	{
		ObteTo.Gdm.Settings.SettingsManager.ApplyTheme(base.DockingPane);
	}

	public void Initialize(System.Windows.Forms.MdiClient mdiClient, AxCommandBars cmdBars)
	{
		Logger.Add("Initializing Docking Panes...");
		InitResources(mdiClient, cmdBars);
		InitPanes();
	}

	public void Uninitialize()
	{
		Logger.Add("Uninitializing Docking Panes...");
		base.Uninitialize();
	}
}
