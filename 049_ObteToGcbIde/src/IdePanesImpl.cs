/*
 * Builds the IDE's fixed set of docking panes, lays a saved layout over them and saves that layout
 * back. Initialize binds the docking control to the MDI client and command bars and applies the
 * theme before InitPanes creates the panes. Each stock pane id is recorded in _StockIds, which
 * DestroyNonStockPanes uses to remove every other pane after a restore and before a save. The
 * events-pane members do nothing, or return false, while _EventsPane is null.
 */
using System.Windows.Forms;

using XtremeDockingPane;
using ObteTo.Gdm;

using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.Ide
{
	/// <type>Forms</type>
	internal class IdePanesImpl : Gdm.Extensibility.IdePanes
	{
		/// <summary>
		/// Each id is both the pane id and its icon id, and must be listed in _StockIds or the pane
		/// is destroyed on restore and save.
		/// </summary>
		private const int FoldersPaneId = 830;
		private const int TasksPaneId = 831;
		private const int ErrorsPaneId = 836;
		private const int EventsPaneId = 1141;
		private const int CalendarsPaneId = 1405;
		private const int HelpPaneId = 839;
		private const int QuickFindPaneId = 1532;

		public bool IsEventsPaneHidden
		{
			get { return _EventsPane != null && _EventsPane.Hidden; }
		}
		public bool IsEventsPaneClosed
		{
			get { return _EventsPane != null && _EventsPane.Closed; }
		}
		public bool IsEventsPaneShown
		{
			// Only Closed is checked, so a hidden pane still counts as shown, and
			// IsEventsPaneHidden and IsEventsPaneShown can both be true.
			get { return _EventsPane != null && !_EventsPane.Closed; }
		}

		public void ShowEventsPane()
		{
			if (_EventsPane != null)
				DockingPane.ShowPane(_EventsPane.Id);
		}
		public void CloseEventsPane()
		{
			_EventsPane?.Close();
		}
		public void HideEventsPane()
		{
			_EventsPane?.Hide();
		}

		private Pane _EventsPane;
		public Pane EventsPane
		{
			get { return _EventsPane; }
			protected set { _EventsPane = value; }
		}

		readonly System.Collections.Generic.List<int> _StockIds = new
			System.Collections.Generic.List<int>(5);


		public IdePanesImpl(AxXtremeDockingPane.AxDockingPane dockingPane)
			: base(dockingPane)
		{ }

		///<summary>Initializes the panes</summary>
		private void InitPanes()
		{
			// These ids must be in place before DestroyNonStockPanes runs later in this method, or
			// every pane would be treated as non-stock.
			_StockIds.Add(FoldersPaneId);
			_StockIds.Add(TasksPaneId);
			_StockIds.Add(ErrorsPaneId);
			_StockIds.Add(EventsPaneId);
			_StockIds.Add(CalendarsPaneId);
			_StockIds.Add(HelpPaneId);
			_StockIds.Add(QuickFindPaneId);

			// Folders pane
			FoldersPane = DockingPane.CreatePane(FoldersPaneId, 280, 200, DockingDirection.DockLeftOf, null);
			FoldersPane.Title = "Folders";
			FoldersPane.IconId = FoldersPaneId;
			FoldersPane.Options = PaneOptions.PaneHasMenuButton;
			FoldersPane.MinTrackSize.Width = 150;
			FoldersPane.MinTrackSize.Height = 150;
			FoldersPane.MaxTrackSize.Width = 470;
			FoldersPane.Select();

			// Task Manager pane
			TaskPane = DockingPane.CreatePane(TasksPaneId, 280, 200, DockingDirection.DockBottomOf, FoldersPane);
			// The Task Manager pane is docked below the Folders pane, so Folders must be created
			// first.
			TaskPane.Title = "Task Manager";
			TaskPane.IconId = TasksPaneId;
			TaskPane.MinTrackSize.Width = 150;
			TaskPane.MinTrackSize.Height = 150;
			TaskPane.MaxTrackSize.Width = 470;
			TaskPane.Select();

			// Error List pane
			ErrorListPane = DockingPane.CreatePane(ErrorsPaneId, 150, 100, DockingDirection.DockBottomOf, null);
			ErrorListPane.Title = "Error List";
			ErrorListPane.IconId = ErrorsPaneId;
			ErrorListPane.MinTrackSize.Width = 150;
			ErrorListPane.MinTrackSize.Height = 100;
			ErrorListPane.Select();
			// Every pane is created, then closed at once, except Folders and Task Manager, so
			// those two are the only panes open by default until a restored layout says otherwise.
			ErrorListPane.Close();

			// Events pane
			_EventsPane = DockingPane.CreatePane(EventsPaneId, 150, 100, DockingDirection.DockBottomOf, null);
			_EventsPane.Title = "Active Events";
			_EventsPane.IconId = EventsPaneId;
			_EventsPane.MinTrackSize.Width = 150;
			_EventsPane.MinTrackSize.Height = 100;
			_EventsPane.Select();
			_EventsPane.Close();

			// Calendars pane
			CalendarsPane = DockingPane.CreatePane(CalendarsPaneId, 150, 100, DockingDirection.DockRightOf, null);
			CalendarsPane.Title = "Calendars";
			CalendarsPane.IconId = CalendarsPaneId;
			CalendarsPane.MinTrackSize.Width = 238;
			CalendarsPane.MinTrackSize.Height = 347;
			CalendarsPane.Select();
			CalendarsPane.Close();

			// Documentation pane
			DocViewPane = DockingPane.CreatePane(HelpPaneId, 225, 200, DockingDirection.DockRightOf, null);
			DocViewPane.Title = "Documentation";
			DocViewPane.IconId = HelpPaneId;
			DocViewPane.MinTrackSize.Width = 150;
			DocViewPane.MinTrackSize.Height = 100;
			DocViewPane.Select();
			DocViewPane.Close();

			// Quick Find/Replace pane
			QuickFindPane = DockingPane.CreatePane(QuickFindPaneId, 275, 200, DockingDirection.DockRightOf, null);
			QuickFindPane.Title = "Quick Find/Replace";
			QuickFindPane.IconId = QuickFindPaneId;
			QuickFindPane.MinTrackSize.Width = 275;
			QuickFindPane.MinTrackSize.Height = 312;
			QuickFindPane.Select();
			QuickFindPane.Close();

			// Restore Layout
			Gdm.Settings.SettingsManager.RestoreState(DockingPane);

			// Drops any pane from the restored layout whose id is not a stock id.
			DestroyNonStockPanes();

			// Associate panes again after restoring layout
			FoldersPane = DockingPane.FindPane(FoldersPaneId);
			// Every pane reference is looked up again by id, so each field points at the pane that
			// exists after the restore rather than the one created above.
			TaskPane = DockingPane.FindPane(TasksPaneId);
			ErrorListPane = DockingPane.FindPane(ErrorsPaneId);
			_EventsPane = DockingPane.FindPane(EventsPaneId);
			CalendarsPane = DockingPane.FindPane(CalendarsPaneId);
			DocViewPane = DockingPane.FindPane(HelpPaneId);
			QuickFindPane = DockingPane.FindPane(QuickFindPaneId);

			// close events pane unless running the extended version
			if (!CommandLineArgs.Current.IsExtendedVersion)
				CloseEventsPane();
		}

		///<summary>Initializes the theme and menu icons</summary>
		private void InitResources(System.Windows.Forms.MdiClient mdiClient, AxXtremeCommandBars.AxCommandBars cmdBars)
		{
			// docking pane is bound to the MDI client
			DockingPane.SetMDIClient(mdiClient.Handle.ToInt32());
			// The command bars are passed as their COM dispatch object, since the docking control
			// takes no managed wrapper.
			DockingPane.SetCommandBars(cmdBars.GetDispatch());

			// update theme again (to update the graphic manager)
			UpdateTheme();
		}

		///<summary>Destroys the non-stock panes</summary>
		private void DestroyNonStockPanes()
		{ // destroy non-stock panes ...
			// Any exception ends the sweep with no error, leaving the panes not yet visited in
			// place.
			try
			{
				// Indexing is 1-based and PanesCount is read again on each pass. When a pane is
				// destroyed, the next one shifts into slot i, so i-- makes the loop look at that
				// slot again. For panes 830, 999, 831: at i=2, 999 is destroyed, i drops to 1 then
				// rises to 2, and 831 is checked.
				for (int i = 1; i <= DockingPane.PanesCount; i++)
				{
					Pane pane = DockingPane.get_Panes(i);

					if (!_StockIds.Contains(pane.Id))
					{
						DockingPane.DestroyPane(pane);
						i--; // adjust index
					}
				}
			}
			catch
			{
			}
		}

		///<summary>Saves the panes layout</summary>
		public void SaveState()
		{
			// close all non-stock panes
			DestroyNonStockPanes();

			// save state
			Gdm.Settings.SettingsManager.SaveState(DockingPane);
		}

		///<summary>Updates the panes to the currently selected theme</summary>
		public void UpdateTheme()
		{
			// InitResources calls this once the command bars are attached, so the theme also
			// reaches them.
			Gdm.Settings.SettingsManager.ApplyTheme(DockingPane);
		}

		///<summary>Initializes the panes</summary>
		public void Initialize(System.Windows.Forms.MdiClient mdiClient, AxXtremeCommandBars.AxCommandBars cmdBars)
		{
			Logger.Add("Initializing Docking Panes...");

			// initialize resource strings, icons and theme
			InitResources(mdiClient, cmdBars);

			// initialize docking panes
			InitPanes();
		}

		///<summary>Unitializes the panes</summary>
		public void Uninitialize()
		{
			Logger.Add("Uninitializing Docking Panes...");

			// The base class does the actual teardown after the log entry.
			base.Uninitialize();
		}
	}
}
